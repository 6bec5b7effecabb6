/*
 * Holds a WordNet XML document and builds WinForms trees and a table from the links between its
 * SYNSET elements, finding each linked synset by ID with an XPath search over the whole document.
 * ILR children point from a synset to another synset's ID. DrvoHyper, DrvoRev and HHSemantika
 * follow the hypernym ILR links upward. DrvoHypon goes down through RILR reverse links, which
 * PopuniRILR must fill in first, while DrvoHypon1 finds hyponyms by searching ILR text directly.
 * AddKopiju imports synsets from another document along with their missing hypernyms, and many
 * methods catch every exception and return what they built so far.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Collections;
using System.IO;
using System.Drawing;
namespace WNDictAuto
{
	public class WordNet
	{
		/// <summary>
		/// Depth limit for DrvoHypon: a call with Dubina 0 raises it to 1 and adds one level of
		/// children, and the nested call then fails the test 1 &lt; 1.
		/// </summary>
		private const int _MaxDubina=1;
		/// <summary>
		/// DrvoHypon adds at most 17 RILR children per node, because the loop breaks after the 17th
		/// is added.
		/// </summary>
		private const int _MaxBrHypo=17;
		private XmlDocument _XDoc  ;

		public string Language;
		public WordNet() 
		{ 
			_XDoc = new XmlDocument();
		}
		

		#region Properties 
		public XmlDocument XDoc
		{
			get{ return _XDoc; }
		}
		#endregion

		/// <summary>
		/// Recursion climbs first: the hypernym's tree node is built and attached before this node
		/// is added under it, so the returned node sits at the end of a chain from a synset with no
		/// hypernym down to sNode. If the hypernym ID is not found, tn is returned without a
		/// parent.
		/// </summary>
		public TreeNode DrvoHyper(TreeView trvHH, string str, XmlNode sNode)
		{
			TreeNode tn =new TreeNode();
			try{
					tn.Text=str;
					// The Tag keeps the synset ID so a selected tree node can be mapped back to
					// its SYNSET.
					tn.Tag=sNode.SelectSingleNode("ID").InnerText;
					tn.ForeColor=Color.Blue;
					if(sNode.SelectSingleNode("ILR[TYPE='hypernym']") !=null) //educiranje u medju-cvor
					{
						//pronalazenje hyponim-hyper.. sinsetova
						XmlNode nd=_XDoc.SelectSingleNode("//SYNSET[ID='" + NadjiHypernym(sNode) + "']");
						if(nd!=null)
							DrvoHyper(trvHH, NadjiSinsetText(nd),  nd).Nodes.Add(tn);
					}
					else
						trvHH.Nodes.Add(tn);
					tn.Expand();
			}
			catch {	}
			return tn;
		}

		/// <summary>
		/// Returns the target ID text of the first hypernym ILR; with no such ILR, SelectSingleNode
		/// gives null and .Value throws, so callers test for the ILR first.
		/// </summary>
		public string NadjiHypernym(XmlNode sNode)
		{
			return sNode.SelectSingleNode("ILR[TYPE='hypernym']/child::text()").Value;
		}
		public string NadjiSinsetText(XmlNode sNode){return new Synset(sNode).SinsetTextILR();}
		public string NadjiSinsetText(string ID){return NadjiSinsetText(_XDoc.SelectSingleNode("//SYNSET[ID='" + ID + "']"));}

		
		public TreeNode DrvoHypon(TreeView trvHH, TreeNode tNode, XmlNode sNode, int Dubina)
		{
			//sNode: SYNONSET
			//tNode: TreeNode koji pokazuje na dati SYNSET, odnosno 
			//med cvorove samo u Hypero-baziranom DrvoHH
			//izmedju 2 nd postoji odredjeni relacioni kriterijum:  RILR, HoloMEr, Hypon....
			try{
				if(Dubina< _MaxDubina)
				{
					Dubina++;
					int BrHypoInd=0;
					// Each RILR text is the ID of a synset that links to this one; it is resolved
					// to its SYNSET and shown in green.
					foreach(XmlNode rNd in sNode.SelectNodes("RILR/child::text()")) // za svaki RILR samo ID tek pa 
						{
							BrHypoInd++;
							XmlNode nd=_XDoc.SelectSingleNode("//SYNSET[ID='" + rNd.Value + "']");
							Synset synsetNode=new Synset(nd);
							TreeNode tn=new TreeNode(synsetNode.SinsetTextILR());
							tn.ForeColor=Color.Green;
							tn.Tag=synsetNode.ID;
							tNode.Nodes.Add(tn);
							DrvoHypon(trvHH, tn, rNd, Dubina);
							if(BrHypoInd >= _MaxBrHypo)	break;
						}
				}
			}
			catch{}
			return tNode;
			
		}

		/// <summary>
		/// Adds sNode under tNode, or at the tree root when tNode is null, then recurses into every
		/// hypernym ILR. It returns tNode rather than the new node, so a null tNode gives null
		/// back.
		/// </summary>
		public TreeNode DrvoRev(TreeView trvHH, TreeNode tNode, XmlNode sNode)
		{
			try
			{
				Synset snode = new Synset(sNode);
				TreeNode tn=new TreeNode( snode.SinsetTextILR());
				tn.ForeColor=Color.BlueViolet;
				tn.Tag=snode.ID;
				if(tNode==null) trvHH.Nodes.Add(tn); else tNode.Nodes.Add(tn);
				foreach(XmlNode rNd in sNode.SelectNodes("ILR[TYPE='hypernym']/child::text()"))
				{
					XmlNode nd=_XDoc.SelectSingleNode("//SYNSET[ID= '" + rNd.Value + "']");
					DrvoRev(trvHH, tn, nd);
				}
			}
			catch{}
			return tNode;
		}

		/// <summary>
		/// Recursing to the hypernym before adding its own row puts rows in order from the topmost
		/// ancestor down to sNode. Each row is the synset text and its SEM text, or "" when SEM is
		/// absent.
		/// </summary>
		public DataTable HHSemantika(DataTable dt, XmlNode sNode)
		{
			string str=NadjiSinsetText(sNode);string strSem="";
			try
			{
				if(sNode.SelectSingleNode("SEM")!=null)
					strSem = sNode.SelectSingleNode("SEM").InnerText;
				if(sNode.SelectSingleNode("ILR[TYPE='hypernym']") !=null)
				{
					XmlNode nd=_XDoc.SelectSingleNode("//SYNSET[ID='" + NadjiHypernym(sNode) + "']");
					if(nd!=null)
					{
						HHSemantika(dt, nd);
						dt.Rows.Add(new object[]{str,strSem});
					}
				}
				else
					dt.Rows.Add(new object[]{str,strSem});
			}
			catch {	}
			return dt;
		}


		/// <summary>
		/// Rebuilds the reverse links: old RILR children are removed, then every ILR anywhere whose
		/// text equals this ID adds an RILR here. For example, if synset B has an ILR pointing to A
		/// with TYPE hypernym, A gets an RILR with text B and TYPE hypernym.
		/// </summary>
		public XmlNode PopuniRILR(XmlNode sNode)
		{
			//Stara saema: ILR[TYPE='...']  Nova sema: ILR[child::text() != '']
			try
			{
				string posID=sNode.SelectSingleNode("ID").InnerText ;
				sNode = ObrisiIzCvora(sNode , "RILR");
				XmlNodeList nodeList=_XDoc.SelectNodes("//SYNSET/ILR[child::text()= '" + posID  + "']" );
				foreach(XmlNode nd in nodeList)
				{
					string strPID=nd.ParentNode.SelectSingleNode("ID").InnerText ;
					string strType=nd.SelectSingleNode("TYPE").InnerText ;
					XmlNode rSynNode=InsertTextNode(_XDoc , sNode, "RILR", strPID); 
					InsertTextNode(_XDoc , rSynNode, "TYPE", strType); 
				}
			}
			catch{}
			return sNode ;
		}

		public XmlNode ObrisiIzCvora(XmlNode sNode, string strPath)
		{
			XmlNodeList nl=sNode.SelectNodes(strPath);
			foreach(XmlNode nd in nl)
				nd.ParentNode.RemoveChild(nd);
			return sNode;
		}

		/// <summary>
		/// Deep-imports fromNode under the document root, prefixes its literals with "?", and sets
		/// STAMP to the machine name, user and today's date. Each hypernym missing here is copied
		/// from the source document recursively, so the missing part of the chain comes along. A
		/// null fromNode is returned as null.
		/// </summary>
		public XmlNode AddKopiju(XmlNode fromNode)
		{
			XmlNode newNode=fromNode;
			try{
				if(fromNode!=null)
				{
					newNode=_XDoc.ImportNode(fromNode,true);
					//preoznaciti kao prenet
					foreach(XmlNode ndText in newNode.SelectNodes("SYNONYM/LITERAL/child::text()"))
						ndText.Value= "?"+ndText.Value;
					XmlNode root =_XDoc.DocumentElement;
					root.AppendChild(newNode);
					//dodavanje etikete:  STAMP 
					XmlNode stampNode=newNode.SelectSingleNode("STAMP");
					if(stampNode==null)
						InsertTextNode(_XDoc,newNode, "STAMP",Environment.MachineName +" "+ Environment.UserName + " " + DateTime.Today)	;
					else
						stampNode.InnerText=Environment.MachineName +" "+ Environment.UserName + " " + DateTime.Today;
					foreach(XmlNode hNode in newNode.SelectNodes("ILR[TYPE='hypernym']/child::text()"))
					{
						string hID=hNode.Value;
						XmlNode hN=_XDoc.SelectSingleNode("//SYNSET[ID= '" + hID + "']");
						if(hN==null)
						{
							// If the source document lacks this ID too, AddKopiju(null) does
							// nothing and the chain ends here.
							XmlNode pM=fromNode.OwnerDocument.SelectSingleNode("//SYNSET[ID= '" + hID + "']");
							AddKopiju(pM);
						}
					}
				}
			}
			catch{MessageBox.Show("greska");};
			return newNode;
		}

		/// <summary>
		/// Removes RILR elements from all synsets, undoing every PopuniRILR call.
		/// </summary>
		public void  ObrisiRILR()
		{ 
			try
			{
			
				XmlNodeList nodes=_XDoc.SelectNodes("//SYNSET/RILR");
				foreach (XmlNode nd in nodes)
					nd.ParentNode.RemoveChild(nd);
			}
			catch {};
		}
		/// <summary>
		/// AppendChild only accepts the element when xNode belongs to xDoc.
		/// </summary>
		public XmlElement InsertTextNode(XmlDocument xDoc, XmlNode xNode, string strTag, string strText)
		{
			XmlElement elm=xDoc.CreateElement(strTag);
			elm.AppendChild(xDoc.CreateTextNode(strText));
			xNode.AppendChild(elm);
			return elm;
		}

		public TreeNode DrvoHypon1(TreeView trvHH, TreeNode tNode, XmlNode sNode, int Dubina)
		{
			//sNode: SYNONSET
			//tNode: TreeNode koji pokazuje na dati SYNSET, odnosno 
			//med cvorove samo u Hypero-baziranom DrvoHH
			//izmedju 2 nd postoji odredjeni relacioni kriterijum:  RILR, HoloMEr, Hypon....
			try{
				if(Dubina< _MaxDubina)
				{
					Dubina++;
					string posID=sNode.SelectSingleNode("ID").InnerText;
					// starts-with is needed because an ILR's string value joins its ID text with
					// the text of its TYPE child, so an equality test against the ID alone would
					// not match.
					XmlNodeList nodeList=_XDoc.SelectNodes("//SYNSET[ILR[TYPE='hypernym' and starts-with(.,\""+posID+"\")]]");
					foreach ( XmlNode nd in nodeList)
					{
						//sinsetovi koji imaju hypernym ne hypo
						Synset synsetNode=new Synset(nd);
						TreeNode tn=new TreeNode(synsetNode.SinsetTextILR());
						tn.ForeColor=Color.Green;
						tn.Tag=synsetNode.ID;
						tNode.Nodes.Add(tn);
						// Dubina already equals _MaxDubina here, so this call adds no further
						// levels.
						DrvoHypon(trvHH, tn, nd, Dubina);
					}
				}
			}
			catch{}
			return tNode;
			
		}
        /// <summary>
        /// Collects a Synset for each SYNSET that has a literal exactly equal to literal. An empty
        /// literal gives an empty list.
        /// </summary>
        public ArrayList NizSinsetova(string literal)
        {
            ArrayList ssList = new ArrayList();
            string xpth = "//SYNSET[SYNONYM/LITERAL/child::text()=" + XPathLiteral(literal) + "]";

            try
            {
                if (literal.Length > 0)
                {
                    XmlNodeList nList = _XDoc.SelectNodes(xpth);
                    foreach (XmlNode nd in nList)
                    {
                        Synset ss = new Synset(nd);
                        ss.SinsetText();
                        ssList.Add(ss);
                    }
                }
            }
            catch (XmlException xmlEx)
            { MessageBox.Show(xmlEx.Message, xmlEx.Source, MessageBoxButtons.OK, MessageBoxIcon.Stop); }
            catch (Exception ex)
            { MessageBox.Show("File could not be opened or read." + "Exception: " + ex.Message); }

            return ssList;
        }

        /// <summary>
        /// XPath 1.0 string literals have no escape character, so the quote style is chosen to fit
        /// the value. For a'b"c the output is concat('a',"'",'b"c').
        /// </summary>
        public static string XPathLiteral(string value)
        {
            if (value == null) value = "";
            if (value.IndexOf('\'') == -1) return "'" + value + "'";
            if (value.IndexOf('"') == -1) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }
    }
}
