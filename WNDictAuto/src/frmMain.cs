/*
 * Gathers the input files for a run: the Serbian and English WordNet XML files, a bilingual word
 * list, up to three INTEX dictionaries and a GRF template. Files are chosen one by one through
 * file dialogs, or all at once from the application settings. WordNet XML is loaded into the
 * documents held by frm1's ctlSrp and ctlEng, the word list is passed to frm1.CitaDic, and INTEX
 * dictionary lines become rows in the static dataset mydsDictWN. The template text shows in an
 * editable box, and btnNext copies that text into the static strGrafTemplate before closing with
 * OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.IO;
using System.Data.Odbc;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using DictWnSrp;

namespace WNDictAuto
{
	public class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owner form whose controls receive the loaded WordNet documents and word list; it must be
		/// assigned before any load button is used, or those handlers fail on a null reference.
		/// </summary>
		public Form1 frm1;
		/// <summary>
		/// Static, so the INTEX rows added by CitaDic outlive this form instance and accumulate
		/// across every dictionary read.
		/// </summary>
		public static DictWnSrp.dsWN mydsDictWN = new DictWnSrp.dsWN();
		/// <summary>
		/// Count of INTEX slots already claimed, starting at 0; btnIntex_Click raises it by one per
		/// click up to 3.
		/// </summary>
		public static int rbDict;
		/// <summary>
		/// Paths of the INTEX dictionaries, indexed by slot number minus one, so slot 1 is element
		/// 0.
		/// </summary>
		public static string[] strIntexDict = new string[3];
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.Button btnReadWNE;
		public System.Windows.Forms.Button btnReadWNS;
		public System.Windows.Forms.TextBox txtWNE;
		public System.Windows.Forms.TextBox txtWNS;
		public System.Windows.Forms.Label Label2;
		public System.Windows.Forms.Label Label1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btnReadDict;
		private System.Windows.Forms.TextBox txtDict;
		public System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnDefault;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button btnIntex;
		public System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtGrfTempl;
		private System.Windows.Forms.Button btnGrfTempl;
		public System.Windows.Forms.TextBox txtGrafTemplate;
		/// <summary>
		/// Filled only by btnNext_Click, from the template box as edited and extended by
		/// btnRelations_Click.
		/// </summary>
		public static string strGrafTemplate;
		public System.Windows.Forms.Label label7;
		public System.Windows.Forms.TextBox txtIntex1;
		public System.Windows.Forms.TextBox txtIntex2;
		public System.Windows.Forms.TextBox txtIntex3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnRelations;
		private System.ComponentModel.Container components = null;

		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnReadWNE = new System.Windows.Forms.Button();
			this.btnReadWNS = new System.Windows.Forms.Button();
			this.txtWNE = new System.Windows.Forms.TextBox();
			this.txtWNS = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnReadDict = new System.Windows.Forms.Button();
			this.txtDict = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnDefault = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtIntex3 = new System.Windows.Forms.TextBox();
			this.txtIntex2 = new System.Windows.Forms.TextBox();
			this.txtIntex1 = new System.Windows.Forms.TextBox();
			this.txtGrfTempl = new System.Windows.Forms.TextBox();
			this.btnGrfTempl = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.btnIntex = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtGrafTemplate = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnRelations = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnReadWNE);
			this.groupBox1.Controls.Add(this.btnReadWNS);
			this.groupBox1.Controls.Add(this.txtWNE);
			this.groupBox1.Controls.Add(this.txtWNS);
			this.groupBox1.Controls.Add(this.Label2);
			this.groupBox1.Controls.Add(this.Label1);
			this.groupBox1.Location = new System.Drawing.Point(8, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(640, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Select a WordNet files to read:";
			// 
			// btnReadWNE
			// 
			this.btnReadWNE.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReadWNE.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReadWNE.Location = new System.Drawing.Point(576, 48);
			this.btnReadWNE.Name = "btnReadWNE";
			this.btnReadWNE.Size = new System.Drawing.Size(56, 16);
			this.btnReadWNE.TabIndex = 26;
			this.btnReadWNE.Tag = "n";
			this.btnReadWNE.Text = "B&rowse...";
			this.btnReadWNE.Click += new System.EventHandler(this.btnReadWNE_Click);
			// 
			// btnReadWNS
			// 
			this.btnReadWNS.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReadWNS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReadWNS.Location = new System.Drawing.Point(576, 24);
			this.btnReadWNS.Name = "btnReadWNS";
			this.btnReadWNS.Size = new System.Drawing.Size(56, 16);
			this.btnReadWNS.TabIndex = 23;
			this.btnReadWNS.Text = "&Browse...";
			this.btnReadWNS.Click += new System.EventHandler(this.btnReadWNS_Click);
			// 
			// txtWNE
			// 
			this.txtWNE.Location = new System.Drawing.Point(90, 45);
			this.txtWNE.Name = "txtWNE";
			this.txtWNE.Size = new System.Drawing.Size(480, 20);
			this.txtWNE.TabIndex = 25;
			this.txtWNE.Tag = "n";
			this.txtWNE.Text = "";
			// 
			// txtWNS
			// 
			this.txtWNS.Location = new System.Drawing.Point(90, 20);
			this.txtWNS.Name = "txtWNS";
			this.txtWNS.Size = new System.Drawing.Size(480, 20);
			this.txtWNS.TabIndex = 22;
			this.txtWNS.Text = "";
			// 
			// Label2
			// 
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(8, 48);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(88, 16);
			this.Label2.TabIndex = 24;
			this.Label2.Text = "WordNet &ENG:";
			this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Label1
			// 
			this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label1.Location = new System.Drawing.Point(8, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(88, 16);
			this.Label1.TabIndex = 21;
			this.Label1.Text = "WordNet &SRP:";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnReadDict);
			this.groupBox2.Controls.Add(this.txtDict);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Location = new System.Drawing.Point(8, 104);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(640, 48);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Select (Srp-Eng) Dictionery to read (Bilingual word list):";
			// 
			// btnReadDict
			// 
			this.btnReadDict.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnReadDict.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnReadDict.Location = new System.Drawing.Point(576, 24);
			this.btnReadDict.Name = "btnReadDict";
			this.btnReadDict.Size = new System.Drawing.Size(56, 16);
			this.btnReadDict.TabIndex = 32;
			this.btnReadDict.Tag = "v";
			this.btnReadDict.Text = "B&rowse...";
			this.btnReadDict.Click += new System.EventHandler(this.btnReadDict_Click);
			// 
			// txtDict
			// 
			this.txtDict.Location = new System.Drawing.Point(90, 20);
			this.txtDict.Name = "txtDict";
			this.txtDict.Size = new System.Drawing.Size(480, 20);
			this.txtDict.TabIndex = 31;
			this.txtDict.Tag = "v";
			this.txtDict.Text = "";
			// 
			// label3
			// 
			this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label3.Location = new System.Drawing.Point(8, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 30;
			this.label3.Text = "&Dictionary:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnDefault
			// 
			this.btnDefault.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnDefault.Location = new System.Drawing.Point(504, 336);
			this.btnDefault.Name = "btnDefault";
			this.btnDefault.Size = new System.Drawing.Size(72, 24);
			this.btnDefault.TabIndex = 31;
			this.btnDefault.Tag = "v";
			this.btnDefault.Text = "D&efault...";
			this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
			// 
			// btnNext
			// 
			this.btnNext.Location = new System.Drawing.Point(576, 336);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(72, 24);
			this.btnNext.TabIndex = 32;
			this.btnNext.Text = "Next >>>";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtIntex3);
			this.groupBox3.Controls.Add(this.txtIntex2);
			this.groupBox3.Controls.Add(this.txtIntex1);
			this.groupBox3.Controls.Add(this.txtGrfTempl);
			this.groupBox3.Controls.Add(this.btnGrfTempl);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.btnIntex);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Location = new System.Drawing.Point(8, 160);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(640, 152);
			this.groupBox3.TabIndex = 33;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Select INTEX Dictionery(s) to read:";
			// 
			// txtIntex3
			// 
			this.txtIntex3.Location = new System.Drawing.Point(88, 72);
			this.txtIntex3.Name = "txtIntex3";
			this.txtIntex3.Size = new System.Drawing.Size(480, 20);
			this.txtIntex3.TabIndex = 39;
			this.txtIntex3.Text = "";
			// 
			// txtIntex2
			// 
			this.txtIntex2.Location = new System.Drawing.Point(88, 48);
			this.txtIntex2.Name = "txtIntex2";
			this.txtIntex2.Size = new System.Drawing.Size(480, 20);
			this.txtIntex2.TabIndex = 38;
			this.txtIntex2.Text = "";
			// 
			// txtIntex1
			// 
			this.txtIntex1.Location = new System.Drawing.Point(88, 24);
			this.txtIntex1.Name = "txtIntex1";
			this.txtIntex1.Size = new System.Drawing.Size(480, 20);
			this.txtIntex1.TabIndex = 37;
			this.txtIntex1.Text = "";
			// 
			// txtGrfTempl
			// 
			this.txtGrfTempl.Location = new System.Drawing.Point(90, 112);
			this.txtGrfTempl.Name = "txtGrfTempl";
			this.txtGrfTempl.Size = new System.Drawing.Size(480, 20);
			this.txtGrfTempl.TabIndex = 36;
			this.txtGrfTempl.Text = "";
			// 
			// btnGrfTempl
			// 
			this.btnGrfTempl.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnGrfTempl.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnGrfTempl.Location = new System.Drawing.Point(576, 112);
			this.btnGrfTempl.Name = "btnGrfTempl";
			this.btnGrfTempl.Size = new System.Drawing.Size(56, 16);
			this.btnGrfTempl.TabIndex = 35;
			this.btnGrfTempl.Tag = "v";
			this.btnGrfTempl.Text = "B&rowse...";
			this.btnGrfTempl.Click += new System.EventHandler(this.btnGrfTempl_Click);
			// 
			// label6
			// 
			this.label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label6.Location = new System.Drawing.Point(8, 112);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 24);
			this.label6.TabIndex = 33;
			this.label6.Text = "Graf template:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnIntex
			// 
			this.btnIntex.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnIntex.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnIntex.Location = new System.Drawing.Point(576, 32);
			this.btnIntex.Name = "btnIntex";
			this.btnIntex.Size = new System.Drawing.Size(56, 56);
			this.btnIntex.TabIndex = 32;
			this.btnIntex.Tag = "v";
			this.btnIntex.Text = "B&rowse...";
			this.btnIntex.Click += new System.EventHandler(this.btnIntex_Click);
			// 
			// label4
			// 
			this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label4.Location = new System.Drawing.Point(8, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 24);
			this.label4.TabIndex = 30;
			this.label4.Text = "&Dictionary(s) one by one:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtGrafTemplate
			// 
			this.txtGrafTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtGrafTemplate.AutoSize = false;
			this.txtGrafTemplate.Location = new System.Drawing.Point(664, 32);
			this.txtGrafTemplate.Multiline = true;
			this.txtGrafTemplate.Name = "txtGrafTemplate";
			this.txtGrafTemplate.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtGrafTemplate.Size = new System.Drawing.Size(216, 328);
			this.txtGrafTemplate.TabIndex = 35;
			this.txtGrafTemplate.Text = "";
			// 
			// label7
			// 
			this.label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.label7.Location = new System.Drawing.Point(664, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 24);
			this.label7.TabIndex = 36;
			this.label7.Text = "Intex graf template:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Location = new System.Drawing.Point(8, 328);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 32);
			this.panel1.TabIndex = 34;
			// 
			// btnRelations
			// 
			this.btnRelations.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnRelations.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnRelations.Location = new System.Drawing.Point(312, 336);
			this.btnRelations.Name = "btnRelations";
			this.btnRelations.Size = new System.Drawing.Size(136, 24);
			this.btnRelations.TabIndex = 37;
			this.btnRelations.Tag = "v";
			this.btnRelations.Text = "Distinct Relations";
			this.btnRelations.Click += new System.EventHandler(this.btnRelations_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(888, 374);
			this.Controls.Add(this.btnRelations);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtGrafTemplate);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.btnNext);
			this.Controls.Add(this.btnDefault);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox3);
			this.Name = "frmMain";
			this.Text = "frmMain";
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnReadDict_Click(object sender, System.EventArgs e)
		{
			// Displays an OpenFileDialog so the user can select the bilingual dictionary.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
					openFileDialog1.Filter = "Dictionary (*.dic)|*.txt|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.InitialDirectory = Application.StartupPath;
			// The button is disabled when the dialog opens, and this handler does not enable it
			// again.
			btnReadDict.Enabled = false;
			openFileDialog1.Title = "Dictionary " ;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string FileName = openFileDialog1.FileName;
				txtDict.Text = FileName;
				frm1.CitaDic(FileName);
			}
		openFileDialog1.Dispose() ;
		}

		private void btnDefault_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;						

				// All four paths come from app settings keys, and the loads below use the text box
				// values just set.
				txtWNS.Text=(ConfigurationSettings.AppSettings ["wnsrp"]);
				txtWNE.Text=(ConfigurationSettings.AppSettings ["wneng"]);
				txtDict.Text=(ConfigurationSettings.AppSettings ["dict"]);
				txtGrfTempl.Text=(ConfigurationSettings.AppSettings ["grfTempl"]);

				// Steps run in order (English XML, Serbian XML, word list, template), so an
				// exception at any step skips all later ones; XML parse errors show the exception
				// source as the caption.
				frm1.ctlEng.XDocWN.XDoc.Load(txtWNE.Text);
				frm1.ctlSrp.XDocWN.XDoc.Load(txtWNS.Text);

				frm1.CitaDic(txtDict.Text);
				CitaGrfTempl(txtGrfTempl.Text);
				System.Windows.Forms.Cursor.Current = Cursors.Default;						
			}
			catch(XmlException ex)
			{
				MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("File could not be opened or read.Exception: " +  ex.Message);
			}		

		}

		private void btnReadWNS_Click(object sender, System.EventArgs e)
		{
			txtWNS.Text = CitaWN(frm1.ctlSrp);
		}

		private void btnReadWNE_Click(object sender, System.EventArgs e)
		{
			txtWNE.Text = CitaWN(frm1.ctlEng);
		}


		/// <summary>
		/// Returns the chosen path even when loading it failed, and an empty string when the dialog
		/// is cancelled, so the caller's text box can show a file that was not loaded.
		/// </summary>
		private string CitaWN(Kontrole ctl)
		{//cita xml fajl
			string FileName="";
			try
			{
				// Displays an OpenFileDialog so the user can select a File.
				OpenFileDialog openFileDialog1 = new OpenFileDialog();
				openFileDialog1.Filter = "WorldNet (*.xml)|*.xml|All files (*.*)|*.*";
				openFileDialog1.FilterIndex = 1 ;
				openFileDialog1.InitialDirectory = Application.StartupPath;
				openFileDialog1.Title = "WorldNet XML file" ;
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					FileName = openFileDialog1.FileName;

					// The document is replaced only after the user confirms a file; a cancelled
					// dialog leaves the previously loaded document in place.
					ctl.XDocWN.XDoc.Load(FileName);
				}
				// Dispose the openFileDialog1.
				openFileDialog1.Dispose() ;
			}
			catch(XmlException eX)
			{
				MessageBox.Show(eX.Message, eX.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception excp)
			{
				MessageBox.Show("File could not be opened or read.Exception: " +  excp.Message);
			}		
			return FileName;
		}//CitaWN


		private void frmMain_Load(object sender, System.EventArgs e)
		{	
			// Get naslov from app.config for this form
			this.Text=(ConfigurationSettings.AppSettings ["naslov"]);

		}

		private void btnNext_Click(object sender, System.EventArgs e)
		{
			// The template text, including any appended relations, goes into a static field for
			// other forms. The DialogResult ends ShowDialog and hides the form without disposing
			// it, and Form1 is enabled again (Hide alone leaves it disabled under Mono).
			strGrafTemplate=txtGrafTemplate.Text;
			this.DialogResult = DialogResult.OK;	
		}


	/// <summary>
	/// The parameter shadows the static field of the same name; callers pass 1 to 3, because
	/// strIntexDict has three elements and the slot minus one indexes it.
	/// </summary>
	private void ReadDic(int rbDict)
		{	
		// Displays an OpenFileDialog so the user can select Intex dictionary.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();
			openFileDialog1.Filter = "Dictionary (*.dic)|*.dic|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.InitialDirectory = Application.StartupPath;
			openFileDialog1.Title = "Read Intex Dictionary" ;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string FileName = openFileDialog1.FileName;
				TextBox rbDict1Fokus;
				// Slots 1 and 2 map to their own boxes, and any other value falls to the third
				// box.
				switch (rbDict)
				{
					case 1:
						 rbDict1Fokus=txtIntex1;
						 break;
					case 2:
						rbDict1Fokus=txtIntex2;
						break;
					default:
						rbDict1Fokus=txtIntex3;
						break;
				}
				rbDict1Fokus.Text=FileName;
				strIntexDict[rbDict-1]=FileName;
				CitaDic(FileName, rbDict);
			}
			// Dispose the openFileDialog1.
			openFileDialog1.Dispose() ;
		}

		private void CitaDic(string strFileName, int rbDict)
		{
			string theLine;
			System.Data.DataTable tb=mydsDictWN.Dictionary;
			// Row numbers restart at 1 for each file read, so rows from different slots can share
			// a number and are told apart by the slot value.
			int ln=0;
			StreamReader sr=null;
			try
			{
				FileStream aFile =new FileStream(strFileName, FileMode.Open, FileAccess.Read);
				sr =new StreamReader(aFile);
				while( (theLine=sr.ReadLine()) !=null)
				{//			aFile za strFileName citaj u string theLine
					// A line without a comma, or with nothing after it, is skipped.
					string[] theArray = theLine.Split(',') ;
					if (theArray.Length < 2 || theArray[1]=="") continue;
					// Safe to take one character here because the check above rejects an empty
					// second field.
					string POS=theArray[1].Substring(0,1);
					// Each row holds the first character of the second comma field, a row number
					// starting at 1, the first and second fields, and the slot number. For
					// example, the first line "abc,Xyz" in slot 2 adds ("X", 1, "abc", "Xyz", 2).
					tb.Rows.Add(new Object[] {POS,++ln,theArray[0],theArray[1],rbDict});
				}//while
			}
			catch (Exception ex)
			{
				MessageBox.Show("File could not be opened or read.Exception: " +  ex.Message);
			}
			finally
			{
				//sr zatvara i aFile
				if (sr != null)sr.Close();
			}
		}

		private void btnIntex_Click(object sender, System.EventArgs e)
		{
			// The counter is raised before the dialog opens, so the first click reads slot 1 and
			// the fourth click only shows a message box.
			if (rbDict < 3)   ReadDic(++rbDict);
			else MessageBox.Show("Predvidjeno je tri, da li treba vise");
		}

		private void btnGrfTempl_Click(object sender, System.EventArgs e)
		{
		// Displays an OpenFileDialog so the user can select Intex GRF template.
			OpenFileDialog openFileDialog1 = new OpenFileDialog();

			openFileDialog1.Filter = "Dictionary ((*.grf)|*.grf|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1 ;
			openFileDialog1.InitialDirectory = Application.StartupPath;
			openFileDialog1.Title = "Template for Intex GRF file" ;
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string FileName = openFileDialog1.FileName;
				txtGrfTempl.Text=FileName;
				// The file text replaces the template box contents, which discards any relations
				// appended earlier.
				CitaGrfTempl(FileName);
			}
			// Dispose the openFileDialog1.
			openFileDialog1.Dispose() ;

		}

		private void CitaGrfTempl(string strFileName)
		{
			try
			{
				FileStream aFile =new FileStream(strFileName, FileMode.Open, FileAccess.Read);
				StreamReader sr =new StreamReader(aFile);
				// The whole file is read into the box as one string; no parsing of the GRF content
				// happens here.
				txtGrafTemplate.Text=sr.ReadToEnd();
				sr.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show("File could not be opened or read.Exception: " +  ex.Message);
			}
		}//CitaGrfTempl()

		private void btnRelations_Click(object sender, System.EventArgs e)
		{//dodaje relacije iz engleskog! jer je samo engl u celosti hijerarhizovan

			string strIli="";
			// Only the English WordNet document is searched, so it must already be loaded; an
			// empty document yields no nodes and changes nothing.
			XmlNodeList DistinctIliList = this.frm1.ctlEng.XDocWN.XDoc.SelectNodes("//SYNSET/ILR/TYPE");
			foreach (XmlNode ilNode in DistinctIliList)
			{
				strIli=">"+ilNode.InnerText+"<";
				// Each type is wrapped as ">type<" and appended only if that text is not already
				// anywhere in the box. For example, two TYPE nodes both reading hypernym append
				// ">hypernym<" once, and nothing is appended if the loaded template already
				// contains it.
				if(txtGrafTemplate.Text.IndexOf(strIli)==-1)txtGrafTemplate.Text+=strIli;
			}
		}
	}
}
