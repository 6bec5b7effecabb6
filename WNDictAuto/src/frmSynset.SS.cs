using System.Collections;
using System.Drawing;
using System.Xml;

namespace WNDictAuto
{
	public partial class frmSynset
	{
		public frmSynset()
		{
			InitializeComponent();
			txtUSAGE = new ArrayList();
			txtSNOTE = new ArrayList();
			txtLITERAL = new ArrayList();
			txtSENSE = new ArrayList();
			txtLNOTE = new ArrayList();
			cboILR = new ArrayList();
			cboTYPE = new ArrayList();
			// Svaka forma ima svoj LiteralView; INTEX recnici se citaju iz frmMain.mydsDictWN.
			mydsDictWN = new DictWnSrp.dsWN();
		}

		/// <summary>
		/// Pravi kontrole kartice Edit Synset po pitanjima iz SSKontrole.xml, ispod dugmadi
		/// Update, Delete i LNOTE.
		/// </summary>
		private void CreateSS()
		{
			XmlDocument xr = new XmlDocument();
			xr.Load("SSKontrole.xml");
			m_Location = new Point(8, 32);
			foreach (XmlNode myNode in xr.SelectNodes("//question"))
				KreiraKontrole(myNode, myNode.Attributes["name"].Value);
		}
	}
}
