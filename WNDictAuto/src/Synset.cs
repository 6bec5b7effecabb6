using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Collections;
using System.IO;
namespace WNDictAuto 
{
	/// <summary>
	/// Klasa koja enkasulira pozovu sinseta, dat preko <SYNSET> cvora u 
	/// XmlDokumentu. 
	/// </summary>
	/// <remarks>
	///  Svi podaci o sinsetu se dobijaju iz ovog cvora.
	/// </remarks>
	public class Synset
	{
		/// <summary>
		///    cvor  u koji je dat ovaj sinset 
		/// </summary>
		private XmlNode _Node;
		private string _literals;
		private string _ID;
		private string _hypernym;
		private int _BCS;
		public ArrayList LiteralsArray=new ArrayList();
		/// <summary>
		/// Konstruktor
		/// </summary>
		public Synset()	{	}

		/// <summary>
		/// A null node leaves all fields unset; Init runs only for a real node.
		/// </summary>
		public Synset(XmlNode xNode)
		{ 
			_Node=xNode;
			if(_Node!=null) 
				Init();
		}
		public XmlNode Cvor{ get{return _Node;} set{_Node=value;} }

		public string VredEtikete(string etiketa)
		{
			// Returns "" when the tag is missing, so callers never see null.
			return (_Node.SelectSingleNode(etiketa)!=null)?_Node.SelectSingleNode(etiketa).InnerText:"";
		}
		/// <summary>
		/// BCS 1, 2 and 3 map to "*", "$" and "%", and any other value maps to nothing.
		/// </summary>
		public string SenseMarker(){
            string bcs  = VredEtikete("BCS");
			return (bcs=="1")?"*":(bcs=="2")?"$": (bcs=="3")?"%":"";
		}
		public string POS(){ return "["+VredEtikete("POS")+"]";}
		/// <summary>
		/// Inicijalizuje literale iz svih sinonimskih cvorova, kao i hyperonim; da bi mogao da se prikaze citav sinset sa strelicom ka hyperonimu
		/// </summary>
		public string Init()
		{
			string synset_text = "";
			// Literals are joined with ", ", each followed by ":sense" when a SENSE child exists,
			// for example "pas:1, ker:2". Plain text parts are also collected in LiteralsArray.
			XmlNodeList synonim_nodes = _Node.SelectNodes("SYNONYM/LITERAL");
			if (synonim_nodes != null)
			foreach (XmlNode ndLit in synonim_nodes)
			{
				synset_text += (synset_text != "")?", ":"";
				foreach (XmlNode nd in ndLit.ChildNodes)
					if(nd.Name=="#text") 
						{synset_text +=nd.Value; LiteralsArray.Add(nd.Value);}
					else synset_text += (nd.Name=="SENSE")?":"+nd.InnerXml:"";
			}
			try
			{	_ID			= _Node.SelectSingleNode("ID").InnerText ;
				_literals	= synset_text;
				// _BCS is -1 when the BCS tag is absent, and a non-numeric value throws and is
				// reported in a message box.
				_BCS =(_Node.SelectSingleNode("BCS") != null) ? short.Parse(_Node.SelectSingleNode("BCS").InnerText) : -1;
				// A synset without a hypernym ILR gets "*****" appended to the returned text only,
				// not to _literals.
				if(_Node.SelectSingleNode("ILR[TYPE='hypernym']")!=null)
					_hypernym =_Node.SelectSingleNode("ILR[TYPE='hypernym']/child::text()").Value;
				else
					synset_text +="***** " ;//u slucaju da je Entity
			}
			catch (XmlException xmlEx){ MessageBox.Show(xmlEx.Message, xmlEx.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop);}
			catch(Exception ex){ MessageBox.Show("Exception: " + ex.Message);}
			return synset_text ;

		}

		/// <summary>
		/// Each ILR type is prefixed as a code: hypernym gives H, holo_part gives M, any other type
		/// appears in brackets.
		/// </summary>
		public string SinsetTextILR()
		{
			string s= "";
			try
			{
				foreach (XmlNode iLR in Cvor.SelectNodes("ILR/TYPE"))
					s +=(iLR.InnerText=="hypernym")?"H":(iLR.InnerText=="holo_part")?"M":"["+iLR.InnerText+"]";
			}// hypernym, holo_part
			catch{}
            return s + SinsetText();
		}
		public string SinsetText()
		{
			return SenseMarker() + POS() +  " " + _literals;
		}

		/// <summary>
		/// Tekst za graficki izgled strukture bez gusenja sinonima u jedan cvor
		/// </summary>
		public string TextZaIntexGraf()
		{
			string sinset_text = "";
			XmlNodeList synonim_nodes = _Node.SelectNodes("SYNONYM/LITERAL");
			if (synonim_nodes == null) return "";
			foreach (XmlNode ndLit in synonim_nodes)
			{
				sinset_text += (sinset_text != "")?"+":"";
				foreach (XmlNode nd in ndLit.ChildNodes)
					if(nd.Name=="#text") 
					{
						string str=nd.Value ;
						if(str.IndexOf(" ")==-1)
                            sinset_text = sinset_text + "<" + str + ">";
						else
                            sinset_text = sinset_text + "(<" + str.Replace(" ", "><")+ ">)";
					}
			}
			return sinset_text;
		}


		public void DodajRedTabeliSS(DataTable dt)
		{ 
			try
			{
				DataRow dr=dt.NewRow();
				dr["SynsetID"]			= _ID;
				dr["LiteralsText"]		= _literals;
				if(_hypernym!=null)
					dr["Hypernym"]			= _hypernym;
				dr["BCS"]				= _BCS;
				dt.Rows.Add(dr);
			}
			catch{}
		}

		/// <summary>
		/// Returns the text of the idx-th node (zero-based) matching path, or "" when there are
		/// fewer matches.
		/// </summary>
		public string VrednostEtikete(string path, int idx)
		{
			
			int iBrojac=0;
			string str="";
			try
			{
				XmlNodeList nSemList=_Node.SelectNodes(path);
				foreach (XmlNode node in nSemList)
					if(iBrojac++ == idx)
						str= (node.Name=="#text")?node.Value:node.InnerText;
			}
			catch{}
			return str;
		}
		#region Properties 
		public string ID
		{
			get {return _ID;}
			set {_ID=value;}
		}
		public string Literals
		{
			get { return this._literals; }
			set { _literals = value; }
		}
		public string Hypernym
		{
			get { return this._hypernym; }
			set { _hypernym = value; }
		}
		#endregion                         // END Properties      

		/// <summary>
		/// Pretvara Cvor klase u string kako bi se moglo dodati u listu izmenjenih i obradjenih ssetova
		/// </summary>
		public string StringXMLSynset()
		{
			StringWriter str = new StringWriter();
			str.WriteLine("<"+_Node.Name+">");
			foreach (XmlNode nd in _Node.ChildNodes)
			{
				if( (nd.Name=="SYNONYM")|| (nd.Name=="ILR") || (nd.Name=="RILR"))
				{
					str.WriteLine("   <" + nd.Name + ">");
					foreach (XmlNode litNode in nd.ChildNodes)
						str.WriteLine("      " + litNode.OuterXml );
					str.WriteLine("   </" + nd.Name + ">");
				}
				else str.WriteLine("   "+nd.OuterXml);
			}
			str.WriteLine("</" + _Node.Name  +">" );
			return str.ToString();

		}
	}
}
