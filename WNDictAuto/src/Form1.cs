/*
 * Searches two WordNet XML documents side by side, one per Kontrole object, numbers the synsets
 * that pair up by ID, and saves the Serbian document. Form1_Load must run first: it shows frmMain
 * modally, then gives each side its table, tab controls and grid binding. A search builds an XPath
 * with GenerisiStrPath, and PrikaziPathCvorove runs it on that side's document, adding one row per
 * hit to the side's table and writing synset text to its text box. A bilingual word list read by
 * CitaDic fills grdDict and is filtered by prefix as the user types in either search box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using System.IO; 

namespace WNDictAuto
{
	/// <summary>
	/// Main window of the aligner: the Serbian side (ctlSrp) sits in the left tab control and the
	/// English side (ctlEng) in the right, both filled from the one dsWN data set.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Each Kontrole object holds one side's document (XDocWN), its table (dt) and view (dv),
		/// its grid and its text boxes; the handlers below take the side as a parameter instead of
		/// naming controls directly.
		/// </summary>
		public Kontrole ctlSrp = new Kontrole();
		public Kontrole ctlEng = new Kontrole();
		/// <summary>
		/// One data set holds both sides' synset tables and the Dictionary table, and it is handed
		/// to every frmSynset that is opened.
		/// </summary>
		public dsWN mydsWN = new dsWN();
		private System.Windows.Forms.TabControl tcSrp;
		internal System.Windows.Forms.TextBox txtXMLSrp;
		internal System.Windows.Forms.TextBox txtXMLEng;
		private System.Windows.Forms.TabPage tpTextSrp;
		private System.Windows.Forms.TabControl tcEng;
		private System.Windows.Forms.TabPage tpTextEng;
		private System.Windows.Forms.DataGrid grdWNLitSrp;
		private System.Windows.Forms.DataGrid grdWNLitEng;
		internal System.Windows.Forms.TextBox txtXMLSynsetSrp;
		private System.Windows.Forms.TabPage tpXMLSrp;
		internal System.Windows.Forms.TextBox txtXMLSynsetEng;
		private System.Windows.Forms.TabPage tpXMLEng;
		private System.Windows.Forms.ContextMenu cmnu1;
		private System.Windows.Forms.ContextMenu cmnu2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuSS_Srp;
		private System.Windows.Forms.MenuItem mnuSSH_Srp;
		private System.Windows.Forms.MenuItem mnuSS_Eng;
		private System.Windows.Forms.MenuItem mnuSSH_Eng;
		private System.Windows.Forms.GroupBox grpFiles;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ComboBox cboBCS;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cboPOS;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnMatch;
		private System.Windows.Forms.TextBox txtEng;
		private System.Windows.Forms.TextBox txtSrp;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.Button btnPath;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnTestILR;
		private System.Windows.Forms.CheckBox chkExactMatch;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.DataGrid grdDict;
		private System.Windows.Forms.Button btnIntex;
		private System.Windows.Forms.CheckBox chkFirstHH;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSearchSrp;
		private System.Windows.Forms.TextBox txtSearchEng;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public Form1()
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
			this.components = new System.ComponentModel.Container();
			this.tcSrp = new System.Windows.Forms.TabControl();
			this.tpTextSrp = new System.Windows.Forms.TabPage();
			this.grdWNLitSrp = new System.Windows.Forms.DataGrid();
			this.cmnu1 = new System.Windows.Forms.ContextMenu();
			this.mnuSS_Srp = new System.Windows.Forms.MenuItem();
			this.mnuSSH_Srp = new System.Windows.Forms.MenuItem();
			this.mnuSS_Eng = new System.Windows.Forms.MenuItem();
			this.mnuSSH_Eng = new System.Windows.Forms.MenuItem();
			this.txtXMLSrp = new System.Windows.Forms.TextBox();
			this.tpXMLSrp = new System.Windows.Forms.TabPage();
			this.txtXMLSynsetSrp = new System.Windows.Forms.TextBox();
			this.tcEng = new System.Windows.Forms.TabControl();
			this.tpTextEng = new System.Windows.Forms.TabPage();
			this.grdWNLitEng = new System.Windows.Forms.DataGrid();
			this.txtXMLEng = new System.Windows.Forms.TextBox();
			this.tpXMLEng = new System.Windows.Forms.TabPage();
			this.txtXMLSynsetEng = new System.Windows.Forms.TextBox();
			this.cmnu2 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.grpFiles = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSearchEng = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearchSrp = new System.Windows.Forms.TextBox();
			this.chkFirstHH = new System.Windows.Forms.CheckBox();
			this.btnIntex = new System.Windows.Forms.Button();
			this.chkExactMatch = new System.Windows.Forms.CheckBox();
			this.btnTestILR = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.cboBCS = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cboPOS = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.btnMatch = new System.Windows.Forms.Button();
			this.txtEng = new System.Windows.Forms.TextBox();
			this.txtSrp = new System.Windows.Forms.TextBox();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnPath = new System.Windows.Forms.Button();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grdDict = new System.Windows.Forms.DataGrid();
			this.tcSrp.SuspendLayout();
			this.tpTextSrp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdWNLitSrp)).BeginInit();
			this.tpXMLSrp.SuspendLayout();
			this.tcEng.SuspendLayout();
			this.tpTextEng.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdWNLitEng)).BeginInit();
			this.tpXMLEng.SuspendLayout();
			this.grpFiles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDict)).BeginInit();
			this.SuspendLayout();
			// 
			// tcSrp
			// 
			this.tcSrp.Controls.Add(this.tpTextSrp);
			this.tcSrp.Controls.Add(this.tpXMLSrp);
			this.tcSrp.Dock = System.Windows.Forms.DockStyle.Left;
			this.tcSrp.Location = new System.Drawing.Point(0, 168);
			this.tcSrp.Name = "tcSrp";
			this.tcSrp.SelectedIndex = 0;
			this.tcSrp.Size = new System.Drawing.Size(440, 318);
			this.tcSrp.TabIndex = 19;
			this.tcSrp.SelectedIndexChanged += new System.EventHandler(this.tcSrp_SelectedIndexChanged);
			// 
			// tpTextSrp
			// 
			this.tpTextSrp.Controls.Add(this.grdWNLitSrp);
			this.tpTextSrp.Controls.Add(this.txtXMLSrp);
			this.tpTextSrp.Location = new System.Drawing.Point(4, 22);
			this.tpTextSrp.Name = "tpTextSrp";
			this.tpTextSrp.Size = new System.Drawing.Size(432, 292);
			this.tpTextSrp.TabIndex = 0;
			this.tpTextSrp.Text = "Text";
			// 
			// grdWNLitSrp
			// 
			this.grdWNLitSrp.BackgroundColor = System.Drawing.Color.Silver;
			this.grdWNLitSrp.CaptionVisible = false;
			this.grdWNLitSrp.ContextMenu = this.cmnu1;
			this.grdWNLitSrp.DataMember = "";
			this.grdWNLitSrp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdWNLitSrp.FlatMode = true;
			this.grdWNLitSrp.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdWNLitSrp.Location = new System.Drawing.Point(0, 56);
			this.grdWNLitSrp.Name = "grdWNLitSrp";
			this.grdWNLitSrp.Size = new System.Drawing.Size(432, 236);
			this.grdWNLitSrp.TabIndex = 9;
			this.grdWNLitSrp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseUp);
			this.grdWNLitSrp.Navigate += new System.Windows.Forms.NavigateEventHandler(this.grdWNLitSrp_Navigate);
			// 
			// cmnu1
			// 
			this.cmnu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnuSS_Srp,
																				  this.mnuSSH_Srp,
																				  this.mnuSS_Eng,
																				  this.mnuSSH_Eng});
			this.cmnu1.Popup += new System.EventHandler(this.cmnu1_Popup);
			// 
			// mnuSS_Srp
			// 
			this.mnuSS_Srp.Index = 0;
			this.mnuSS_Srp.Text = "View Synset (Srp)";
			this.mnuSS_Srp.Click += new System.EventHandler(this.mnuSS_Srp_Click);
			// 
			// mnuSSH_Srp
			// 
			this.mnuSSH_Srp.Index = 1;
			this.mnuSSH_Srp.Text = "Show Synset hypernym (Srp)";
			this.mnuSSH_Srp.Click += new System.EventHandler(this.mnuSSH_Srp_Click);
			// 
			// mnuSS_Eng
			// 
			this.mnuSS_Eng.Index = 2;
			this.mnuSS_Eng.Text = "View Synset (Eng)";
			this.mnuSS_Eng.Click += new System.EventHandler(this.mnuSS_Eng_Click);
			// 
			// mnuSSH_Eng
			// 
			this.mnuSSH_Eng.Index = 3;
			this.mnuSSH_Eng.Text = "Show Synset hypernym (Eng)";
			this.mnuSSH_Eng.Click += new System.EventHandler(this.mnuSSH_Eng_Click);
			// 
			// txtXMLSrp
			// 
			this.txtXMLSrp.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtXMLSrp.Location = new System.Drawing.Point(0, 0);
			this.txtXMLSrp.Multiline = true;
			this.txtXMLSrp.Name = "txtXMLSrp";
			this.txtXMLSrp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXMLSrp.Size = new System.Drawing.Size(432, 56);
			this.txtXMLSrp.TabIndex = 8;
			this.txtXMLSrp.Text = "";
			this.txtXMLSrp.TextChanged += new System.EventHandler(this.txtXMLSrp_TextChanged);
			// 
			// tpXMLSrp
			// 
			this.tpXMLSrp.Controls.Add(this.txtXMLSynsetSrp);
			this.tpXMLSrp.Location = new System.Drawing.Point(4, 22);
			this.tpXMLSrp.Name = "tpXMLSrp";
			this.tpXMLSrp.Size = new System.Drawing.Size(432, 292);
			this.tpXMLSrp.TabIndex = 2;
			this.tpXMLSrp.Text = "XML";
			// 
			// txtXMLSynsetSrp
			// 
			this.txtXMLSynsetSrp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtXMLSynsetSrp.Location = new System.Drawing.Point(0, 0);
			this.txtXMLSynsetSrp.Multiline = true;
			this.txtXMLSynsetSrp.Name = "txtXMLSynsetSrp";
			this.txtXMLSynsetSrp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXMLSynsetSrp.Size = new System.Drawing.Size(432, 292);
			this.txtXMLSynsetSrp.TabIndex = 9;
			this.txtXMLSynsetSrp.Text = "";
			// 
			// tcEng
			// 
			this.tcEng.Controls.Add(this.tpTextEng);
			this.tcEng.Controls.Add(this.tpXMLEng);
			this.tcEng.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcEng.Location = new System.Drawing.Point(440, 168);
			this.tcEng.Name = "tcEng";
			this.tcEng.SelectedIndex = 0;
			this.tcEng.Size = new System.Drawing.Size(560, 318);
			this.tcEng.TabIndex = 20;
			this.tcEng.SelectedIndexChanged += new System.EventHandler(this.tcEng_SelectedIndexChanged);
			// 
			// tpTextEng
			// 
			this.tpTextEng.Controls.Add(this.grdWNLitEng);
			this.tpTextEng.Controls.Add(this.txtXMLEng);
			this.tpTextEng.Location = new System.Drawing.Point(4, 22);
			this.tpTextEng.Name = "tpTextEng";
			this.tpTextEng.Size = new System.Drawing.Size(552, 292);
			this.tpTextEng.TabIndex = 0;
			this.tpTextEng.Text = "Text";
			// 
			// grdWNLitEng
			// 
			this.grdWNLitEng.CaptionVisible = false;
			this.grdWNLitEng.ContextMenu = this.cmnu1;
			this.grdWNLitEng.DataMember = "";
			this.grdWNLitEng.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdWNLitEng.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdWNLitEng.Location = new System.Drawing.Point(0, 56);
			this.grdWNLitEng.Name = "grdWNLitEng";
			this.grdWNLitEng.Size = new System.Drawing.Size(552, 236);
			this.grdWNLitEng.TabIndex = 10;
			this.grdWNLitEng.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Grid_MouseUp);
			this.grdWNLitEng.Navigate += new System.Windows.Forms.NavigateEventHandler(this.grdWNLitEng_Navigate);
			// 
			// txtXMLEng
			// 
			this.txtXMLEng.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtXMLEng.Location = new System.Drawing.Point(0, 0);
			this.txtXMLEng.Multiline = true;
			this.txtXMLEng.Name = "txtXMLEng";
			this.txtXMLEng.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXMLEng.Size = new System.Drawing.Size(552, 56);
			this.txtXMLEng.TabIndex = 8;
			this.txtXMLEng.Text = "";
			this.txtXMLEng.TextChanged += new System.EventHandler(this.txtXMLEng_TextChanged);
			// 
			// tpXMLEng
			// 
			this.tpXMLEng.Controls.Add(this.txtXMLSynsetEng);
			this.tpXMLEng.Location = new System.Drawing.Point(4, 22);
			this.tpXMLEng.Name = "tpXMLEng";
			this.tpXMLEng.Size = new System.Drawing.Size(552, 292);
			this.tpXMLEng.TabIndex = 2;
			this.tpXMLEng.Text = "XML";
			// 
			// txtXMLSynsetEng
			// 
			this.txtXMLSynsetEng.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtXMLSynsetEng.Location = new System.Drawing.Point(0, 0);
			this.txtXMLSynsetEng.Multiline = true;
			this.txtXMLSynsetEng.Name = "txtXMLSynsetEng";
			this.txtXMLSynsetEng.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtXMLSynsetEng.Size = new System.Drawing.Size(552, 292);
			this.txtXMLSynsetEng.TabIndex = 10;
			this.txtXMLSynsetEng.Text = "";
			// 
			// cmnu2
			// 
			this.cmnu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.menuItem3,
																				  this.menuItem4,
																				  this.menuItem5});
			this.cmnu2.Popup += new System.EventHandler(this.cmnu2_Popup);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "prvi";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "drugi";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "treci";
			// 
			// grpFiles
			// 
			this.grpFiles.Controls.Add(this.label2);
			this.grpFiles.Controls.Add(this.txtSearchEng);
			this.grpFiles.Controls.Add(this.label1);
			this.grpFiles.Controls.Add(this.txtSearchSrp);
			this.grpFiles.Controls.Add(this.chkFirstHH);
			this.grpFiles.Controls.Add(this.btnIntex);
			this.grpFiles.Controls.Add(this.chkExactMatch);
			this.grpFiles.Controls.Add(this.btnTestILR);
			this.grpFiles.Controls.Add(this.btnSave);
			this.grpFiles.Controls.Add(this.btnClear);
			this.grpFiles.Controls.Add(this.cboBCS);
			this.grpFiles.Controls.Add(this.label6);
			this.grpFiles.Controls.Add(this.cboPOS);
			this.grpFiles.Controls.Add(this.label5);
			this.grpFiles.Controls.Add(this.btnMatch);
			this.grpFiles.Controls.Add(this.txtEng);
			this.grpFiles.Controls.Add(this.txtSrp);
			this.grpFiles.Controls.Add(this.txtPath);
			this.grpFiles.Controls.Add(this.btnSearch);
			this.grpFiles.Controls.Add(this.btnPath);
			this.grpFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.grpFiles.Location = new System.Drawing.Point(0, 0);
			this.grpFiles.Name = "grpFiles";
			this.grpFiles.Size = new System.Drawing.Size(1000, 168);
			this.grpFiles.TabIndex = 4;
			this.grpFiles.TabStop = false;
			this.grpFiles.Text = "Select ....";
			this.grpFiles.Enter += new System.EventHandler(this.grpFiles_Enter);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(816, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 58;
			this.label2.Text = "Search Eng:";
			this.label2.Click += new System.EventHandler(this.label2_Click);
			// 
			// txtSearchEng
			// 
			this.txtSearchEng.Location = new System.Drawing.Point(888, 8);
			this.txtSearchEng.Name = "txtSearchEng";
			this.txtSearchEng.Size = new System.Drawing.Size(56, 20);
			this.txtSearchEng.TabIndex = 57;
			this.txtSearchEng.Text = "";
			this.txtSearchEng.TextChanged += new System.EventHandler(this.txtSearchEng_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(640, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
			this.label1.TabIndex = 56;
			this.label1.Text = "Search Srp:";
			this.label1.Click += new System.EventHandler(this.label1_Click);
			// 
			// txtSearchSrp
			// 
			this.txtSearchSrp.Location = new System.Drawing.Point(712, 8);
			this.txtSearchSrp.Name = "txtSearchSrp";
			this.txtSearchSrp.Size = new System.Drawing.Size(56, 20);
			this.txtSearchSrp.TabIndex = 55;
			this.txtSearchSrp.Text = "";
			this.txtSearchSrp.TextChanged += new System.EventHandler(this.txtSearchSrp_TextChanged);
			// 
			// chkFirstHH
			// 
			this.chkFirstHH.Location = new System.Drawing.Point(264, 56);
			this.chkFirstHH.Name = "chkFirstHH";
			this.chkFirstHH.Size = new System.Drawing.Size(160, 16);
			this.chkFirstHH.TabIndex = 54;
			this.chkFirstHH.Text = "Only First in hierarchy";
			// 
			// btnIntex
			// 
			this.btnIntex.Location = new System.Drawing.Point(320, 128);
			this.btnIntex.Name = "btnIntex";
			this.btnIntex.Size = new System.Drawing.Size(136, 24);
			this.btnIntex.TabIndex = 53;
			this.btnIntex.Text = "View Intex dictionary(s)";
			this.btnIntex.Click += new System.EventHandler(this.btnIntex_Click);
			// 
			// chkExactMatch
			// 
			this.chkExactMatch.Checked = true;
			this.chkExactMatch.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkExactMatch.Location = new System.Drawing.Point(176, 56);
			this.chkExactMatch.Name = "chkExactMatch";
			this.chkExactMatch.Size = new System.Drawing.Size(88, 16);
			this.chkExactMatch.TabIndex = 51;
			this.chkExactMatch.Text = "Exact Match";
			// 
			// btnTestILR
			// 
			this.btnTestILR.Location = new System.Drawing.Point(464, 128);
			this.btnTestILR.Name = "btnTestILR";
			this.btnTestILR.Size = new System.Drawing.Size(56, 24);
			this.btnTestILR.TabIndex = 50;
			this.btnTestILR.Text = "Test ILR";
			this.btnTestILR.Click += new System.EventHandler(this.btnTestILR_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(208, 128);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(104, 24);
			this.btnSave.TabIndex = 49;
			this.btnSave.Text = "&Save WordNet ";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(8, 128);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(88, 24);
			this.btnClear.TabIndex = 47;
			this.btnClear.Text = "Clear tables";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// cboBCS
			// 
			this.cboBCS.Location = new System.Drawing.Point(128, 56);
			this.cboBCS.Name = "cboBCS";
			this.cboBCS.Size = new System.Drawing.Size(40, 21);
			this.cboBCS.TabIndex = 46;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(88, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 16);
			this.label6.TabIndex = 45;
			this.label6.Text = "BCS:";
			// 
			// cboPOS
			// 
			this.cboPOS.Location = new System.Drawing.Point(40, 56);
			this.cboPOS.Name = "cboPOS";
			this.cboPOS.Size = new System.Drawing.Size(40, 21);
			this.cboPOS.TabIndex = 44;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 16);
			this.label5.TabIndex = 43;
			this.label5.Text = "POS:";
			// 
			// btnMatch
			// 
			this.btnMatch.Location = new System.Drawing.Point(104, 128);
			this.btnMatch.Name = "btnMatch";
			this.btnMatch.Size = new System.Drawing.Size(88, 24);
			this.btnMatch.TabIndex = 40;
			this.btnMatch.Text = "Match by ID";
			this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
			// 
			// txtEng
			// 
			this.txtEng.Location = new System.Drawing.Point(160, 80);
			this.txtEng.Name = "txtEng";
			this.txtEng.Size = new System.Drawing.Size(264, 20);
			this.txtEng.TabIndex = 38;
			this.txtEng.Text = "human";
			// 
			// txtSrp
			// 
			this.txtSrp.Location = new System.Drawing.Point(8, 80);
			this.txtSrp.Name = "txtSrp";
			this.txtSrp.Size = new System.Drawing.Size(152, 20);
			this.txtSrp.TabIndex = 37;
			this.txtSrp.Text = "cyovek";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(8, 16);
			this.txtPath.Name = "txtPath";
			this.txtPath.Size = new System.Drawing.Size(416, 20);
			this.txtPath.TabIndex = 35;
			this.txtPath.Text = "//SYNSET[SYNONYM/LITERAL/child::text()=\'posao\']";
			this.txtPath.TextChanged += new System.EventHandler(this.txtPath_TextChanged_1);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(424, 80);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(96, 24);
			this.btnSearch.TabIndex = 36;
			this.btnSearch.Text = "Search by words";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnPath
			// 
			this.btnPath.Location = new System.Drawing.Point(424, 16);
			this.btnPath.Name = "btnPath";
			this.btnPath.Size = new System.Drawing.Size(96, 24);
			this.btnPath.TabIndex = 34;
			this.btnPath.Text = "Search By Path";
			this.btnPath.Click += new System.EventHandler(this.btnPath_Click);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(440, 168);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 318);
			this.splitter1.TabIndex = 24;
			this.splitter1.TabStop = false;
			// 
			// grdDict
			// 
			this.grdDict.BackgroundColor = System.Drawing.SystemColors.Control;
			this.grdDict.CaptionText = "Bilingual word list";
			this.grdDict.DataMember = "";
			this.grdDict.HeaderBackColor = System.Drawing.Color.Tan;
			this.grdDict.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdDict.Location = new System.Drawing.Point(576, 32);
			this.grdDict.Name = "grdDict";
			this.grdDict.Size = new System.Drawing.Size(416, 136);
			this.grdDict.TabIndex = 23;
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1000, 486);
			this.ContextMenu = this.cmnu2;
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.grdDict);
			this.Controls.Add(this.tcEng);
			this.Controls.Add(this.tcSrp);
			this.Controls.Add(this.grpFiles);
			this.Name = "Form1";
			this.Text = "ILReMat";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tcSrp.ResumeLayout(false);
			this.tpTextSrp.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdWNLitSrp)).EndInit();
			this.tpXMLSrp.ResumeLayout(false);
			this.tcEng.ResumeLayout(false);
			this.tpTextEng.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdWNLitEng)).EndInit();
			this.tpXMLEng.ResumeLayout(false);
			this.grpFiles.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdDict)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		/// <summary>
		/// Runs the raw path text against the Serbian document only. Rows are added to ctlSrp.dt,
		/// and the English side is left as it was.
		/// </summary>
		private void btnPath_Click(object sender, System.EventArgs e)
		{
			string strPath = txtPath.Text;
			PrikaziPathCvorove(strPath,ctlSrp);
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			string strPath;
			bool nastavi=true;

			// A lone "*" in either box selects every synset, so it asks first.
			if (ctlEng.txtLit.Text=="*" || ctlSrp.txtLit.Text=="*")
				if (MessageBox.Show("This can take several minutes. Are you sure?","Long Time warning",MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.No)
					nastavi = false;
			
			if (nastavi)
			{
				Cursor.Current=Cursors.WaitCursor;

				// Both sides get the same POS, BCS, exact-match and hierarchy filters, but each
				// side uses its own literal box. The Serbian side is searched first.
				strPath = GenerisiStrPath(ctlSrp.txtLit);
				PrikaziPathCvorove(strPath,ctlSrp);
				
				strPath = GenerisiStrPath(ctlEng.txtLit);
				PrikaziPathCvorove(strPath,ctlEng);
				
				Cursor.Current=Cursors.Default;
			}
		}

		/// <summary>
		/// This builds one XPath predicate from the active filters. With POS "n", exact match on
		/// and text "a,b", the result is //SYNSET[POS='n' and (SYNONYM/LITERAL/text()='a' or
		/// SYNONYM/LITERAL/text()='b')].
		/// </summary>
		private string GenerisiStrPath(TextBox txt)
		{
			string strHelp = txt.Text;
			string[] arr = strHelp.Split(',');
			string sPath = "//SYNSET[";
			int i;
			
			// Each active filter ends with " and ", so the bracketed word test opened below always
			// completes a valid conjunction.
			if(cboPOS.Text != "" )
				sPath = sPath + "POS='" + cboPOS.Text + "' and ";
			
			if(cboBCS.Text != "" )
				sPath = sPath + "BCS='" + cboBCS.Text + "' and ";

			if (chkFirstHH.Checked)
				sPath = sPath + "not(ILR/TYPE='hypernym') and ";

			sPath = sPath + "(";

			// A lone "*" becomes the always-true test 0=0, which selects every synset that passes
			// the other filters.
			if (txt.Text == "*") // Bira sve
				sPath = sPath + "0=0";
			else
			{
				// SYNONYM/. turns the SYNONYM node-set into the string value of its first SYNONYM,
				// so only that synonym's text is tested for a leading '?'.
				if (txt.Text == "?*")
					sPath = sPath + "starts-with(SYNONYM/.,'?')";
				else
				{
					// Each comma-separated word is trimmed and quoted by WordNet.XPathLiteral.
					for (i = arr.GetLowerBound(0); i <= arr.GetUpperBound(0); i++)
					{
						// The exact test compares node-sets, so it is true when any LITERAL text
						// equals the word. The contains test searches only the first SYNONYM's
						// full text. An empty box splits into one empty word, so the exact test
						// looks for an empty literal.
						sPath = sPath
										+ (i>arr.GetLowerBound(0)?" or ":"")
										+ (chkExactMatch.CheckState == CheckState.Checked?"SYNONYM/LITERAL/text()=" + WordNet.XPathLiteral(arr[i].Trim()):"contains(SYNONYM/.," + WordNet.XPathLiteral(arr[i].Trim()) + ")");
					}
				}
			}

			sPath = sPath + ")]";

			return sPath;
		}

		/// <summary>
		/// Writes the path between dashed lines, then one line of text per matching synset. The
		/// text box is replaced on each call, while rows are only appended to the side's table.
		/// </summary>
		private void PrikaziPathCvorove(string strPath,Kontrole ctl)
		{
			StringWriter sw = new StringWriter();
			
			sw.WriteLine("-----");
			sw.WriteLine(strPath);
			sw.WriteLine("----- ");
			try
			{
				if (strPath.Length>0)
				{
					// An empty path skips the query, but the header lines are still written to the
					// text box. An invalid path throws an XPathException, which is caught by the
					// general handler below.
					XmlNodeList nodes = ctl.XDocWN.XDoc.SelectNodes(strPath);
					string strHelp;
					Synset ss;

					foreach (XmlNode node in nodes)
					{
						ss = new Synset(node);
						strHelp = ss.SinsetText();
						// A row is added to the grid's table for every match. Earlier rows are not
						// cleared, so repeated searches add up until Clear tables is used.
						ss.DodajRedTabeliSS(ctl.dt);
					
						if (strHelp !="")
							sw.WriteLine(strHelp);
					}
				}
				// Only the last search's text stays in the box, because Text is overwritten here
				// and not appended.
				ctl.txtXML.Text = sw.ToString();
			} 
			catch(XmlException xmlex)
			{
				MessageBox.Show(xmlex.Message,xmlex.Source,MessageBoxButtons.OK,MessageBoxIcon.Hand); 
			} 
			catch(Exception ex)
			{
				MessageBox.Show("File could not be opened or read."
					+ "Exception: " + ex.Message); 
			}
		}

		private void txtPath_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtXMLSrp_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Binds the side's grid to its view and hooks the view's binding manager, so moving
		/// between rows raises Position_Changed.
		/// </summary>
		private void InitializeBindings(Kontrole ctl)
		{
			ctl.grdWNLit.DataBindings.Clear();
			ctl.grdWNLit.DataSource = ctl.dv;

			// The BindingContext is keyed by the same view object that was set as DataSource, so
			// this returns the manager the grid itself uses.
			BindingManagerBase bm = this.BindingContext[ctl.dv];
			bm.PositionChanged += new EventHandler(Position_Changed);
		}
		
		private void Position_Changed(object sender, System.EventArgs e)
		{
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			frmMain f = new frmMain();

			// The title comes from the app settings key "naslov". frmMain is shown modally first,
			// and its file controls are handed to the Kontrole objects afterwards.
			this.Text = System.Configuration.ConfigurationSettings.AppSettings["naslov"];
			f.frm1 = this;
			f.ShowDialog();

			// The tables must be assigned before Init and InitializeBindings, because binding uses
			// ctl.dv.
			ctlSrp.dt = mydsWN.SYNSET_S;
			ctlEng.dt = mydsWN.SYNSET_E;
			
			// Each side receives frmMain's file text box and read button, one word box from this
			// form, and the side code "S" or "E".
			ctlSrp.Init(f.txtWNS,f.btnReadWNS,txtSrp,"S");
			ctlEng.Init(f.txtWNE,f.btnReadWNE,txtEng,"E");

			ctlSrp.InitTC(tcSrp,tpTextSrp,txtXMLSrp,tpXMLSrp,txtXMLSynsetSrp,grdWNLitSrp);
			ctlEng.InitTC(tcEng,tpTextEng,txtXMLEng,tpXMLEng,txtXMLSynsetEng,grdWNLitEng);

			InitializeBindings(ctlSrp);
			InitializeBindings(ctlEng);
			
			// The grid style is added before any dictionary is loaded. Its mapping name
			// "Dictionary" lets it apply once grdDict is bound to that table. PopuniCboPOSBCS
			// throws if SSKontrole.xml cannot be loaded, and that error occurs inside Load.
			FormatGrdDict();
			PopuniCboPOSBCS();
		}

		/// <summary>
		/// Appends "Serbian;English" lines to the Dictionary table. For example, the line "pas ;
		/// dog" becomes the row {1, "pas", "dog"} after trimming. Fields after the second ';' are
		/// ignored.
		/// </summary>
		public void CitaDic(string strFileName)
		{
			string line = "";
			DataTable dtDict = mydsWN.Dictionary;
			
			// The counter is local, so every file loaded restarts Rb at 1, and rows from earlier
			// files keep their own numbers.
			int i=0;
			StreamReader reader = null;

			try
			{
				FileStream aFile = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
				// Create a reader to read our file:
				reader = new StreamReader(aFile);
				while ((line = reader.ReadLine()) != null)
				{
					string[] str = line.Split(';');
					// The Rb column is filled with a running number that starts at 1. A line
					// without a ';' is skipped.
					if (str.Length < 2) continue;
					dtDict.Rows.Add(new object[]{++i,str[0].Trim(),str[1].Trim()});
				}
			} 
			catch(Exception ex)
			{
				MessageBox.Show("File could not be opened or read.Exception: " + ex.Message); 
			} 
			finally 
			{
				if (reader != null) reader.Close();
				// The bindings are rebuilt in finally, so the grid and text boxes show whatever
				// loaded even when the read fails partway.
				grdDict.DataBindings.Clear();
				grdDict.DataSource = mydsWN;
				grdDict.DataMember = "Dictionary";

				txtSrp.DataBindings.Clear();
				txtSrp.DataBindings.Add(new System.Windows.Forms.Binding("Text",mydsWN,"Dictionary.Srp"));
				
				txtEng.DataBindings.Clear();
				txtEng.DataBindings.Add(new System.Windows.Forms.Binding("Text",mydsWN,"Dictionary.Eng"));
			}

		}

		/// <summary>
		/// Writes a Match code on every English row, and on each Serbian row that pairs with one.
		/// The counters restart on each click, but a Serbian row that finds no partner keeps
		/// whatever code it had before.
		/// </summary>
		private void btnMatch_Click(object sender, System.EventArgs e)
		{
		
			int id=0;
			int id2=0;
			// Match codes fall into three ranges: 1 and up for an English row with a Serbian row
			// of the same ID in the grid, 10001 and up for one found only in the Serbian XML, and
			// -1 and down for one found nowhere. For example, two paired rows get 1 and 2, and the
			// first XML-only row gets 10001.
			int id3=10000;

			XmlNode nodeEng;

			Cursor.Current=Cursors.WaitCursor;
			foreach (DataRow row in mydsWN.SYNSET_E)
			{
				bool nadjen=false;
				// This is a nested scan, so the cost is English rows times Serbian rows. The break
				// stops at the first Serbian row with an equal ID, so each English row gets at
				// most one pair.
				foreach (DataRow rowSrp in mydsWN.SYNSET_S)
				{
					// The two rows are compared by the text of their first column.
					if (rowSrp[0].ToString()==row[0].ToString()) 
					{
						id++;
						rowSrp["Match"]=id;	
						row["Match"]=id;
						nadjen = true;
						break;
					}
				}
				if (!nadjen)
				{
					// The lookup goes to the whole Serbian document, not just the searched rows,
					// so it can find synsets that were never loaded into the grid.
					nodeEng = ctlSrp.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + row["SynsetID"]+ "']");
					if (nodeEng !=null)
					{
						id3++;   
						row["Match"] = id3;	
					}
					else
					{
						id2--;
						row["Match"] = id2;	
					}
				}
			}
			Cursor.Current=Cursors.Default;
		
		}

		/// <summary>
		/// Rebuilds cmnu1 from scratch on each call. The Serbian grid gets Copy and Find and
		/// Replace, the English grid gets Change Picture, and any other source leaves the menu
		/// empty.
		/// </summary>
		protected void MyPopupEventHandler(Object sender, EventArgs e)
		{

			MenuItem miFC = new MenuItem("&Copy");
			MenuItem miFH = new MenuItem("&Find and Replace");
			MenuItem miCSP = new MenuItem("C&hange Picture");
			
			cmnu1.MenuItems.Clear();

			if (cmnu1.SourceControl == grdWNLitSrp)
			{
				cmnu1.MenuItems.Add(miFC);
				cmnu1.MenuItems.Add(miFH);
			}
			else
				if (cmnu1.SourceControl == grdWNLitEng)
				cmnu1.MenuItems.Add(miCSP);
		}

		private void Grid_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid gr = (DataGrid)sender;

			// HitTest maps the mouse point to a grid cell, so the popup text is the clicked cell's
			// value and not the current cell's.
			DataGrid.HitTestInfo hti = gr.HitTest(new Point(e.X,e.Y));
			DataGrid.HitTestType ht = hti.Type;

			// Clicks on headers, captions or empty space show nothing.
			if (ht != DataGrid.HitTestType.Cell)
                return;

			try
			{
				// The horizontal offset puts the popup over the clicked grid. For the English grid
				// it adds the Serbian grid's width, because that grid is docked to its left.
				int pomjerajx = gr.Name =="grdWNLitSrp"? grdWNLitSrp.Width/5:grdWNLitSrp.Width+grdWNLitEng.Width/5;
				
				string s= gr[hti.Row,hti.Column].ToString();
        
				// Only a cell hit reaches this point. The body is wrapped in an empty catch, so an
				// indexer or popup error is dropped and nothing is shown.
				Help.ShowPopup(gr,s,PointToScreen(new Point(e.X+pomjerajx,e.Y+(int)(gr.Top*1.3)+grpFiles.Bottom))); 
			}
			catch
			{
        
			}
    
		}


		/// <summary>
		/// Takes the synset ID from column 0 of the current row and shows that synset's XML in the
		/// side's XML tab.
		/// </summary>
		private void PrikaziSynsetXML(Kontrole ctl)
		{
			int rowIndex = ctl.grdWNLit.CurrentRowIndex;
			// When no row is selected the ID is empty, the lookup finds nothing, and "Not found!"
			// is shown.
			string ss = rowIndex > -1 ? ctl.grdWNLit[rowIndex,0].ToString() : "";
			XmlNode node = ctl.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + ss  + "']");

			if (node !=null) 
				ctl.txtXMLSynset.Text = new Synset(node).StringXMLSynset();
			else
				ctl.txtXMLSynset.Text = "Not found!";

		}

		private void tcSrp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Tab index 1 is the XML page, so the XML is rebuilt each time that tab is opened,
			// from the row current at that moment.
			if(tcSrp.SelectedIndex == 1) PrikaziSynsetXML(ctlSrp);
	
		}

		private void tcEng_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(tcEng.SelectedIndex == 1) PrikaziSynsetXML(ctlEng);
		}

		/// <summary>
		/// Uses the current cell's column as the ID source and looks it up in the side's own
		/// document. It passes through the same path as the other overloads to
		/// OtvoriSynsetForm(string, WordNet).
		/// </summary>
		private void OtvoriSynsetForm(Kontrole ctl)
		{
			int r = ctl.grdWNLit.CurrentRowIndex;
			int c = ctl.grdWNLit.CurrentCell.ColumnNumber;

			string ss = ctl.grdWNLit[r,c].ToString() ;
			OtvoriSynsetForm(ss,ctl.XDocWN);

		}

		/// <summary>
		/// Reads the ID from a fixed column of the side's current row, but looks it up in the
		/// document passed as wn, which can be the other side's document.
		/// </summary>
		private void OtvoriSynsetForm(Kontrole ctl, int kol,WordNet wn)
		{
			int r = ctl.grdWNLit.CurrentRowIndex;
			string ss = ctl.grdWNLit[r,kol].ToString() ;
			OtvoriSynsetForm(ss,wn);

		}


		private void btnSave_Click(object sender, System.EventArgs e)
		{

			// The button stays disabled while the dialog is open and is enabled again whether or
			// not a file was saved.
			btnSave.Enabled = false;
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "WordNet (*.xml)|*.xml|All files (*.*)|*.*";
			saveFileDialog.FilterIndex = 1;
			saveFileDialog.InitialDirectory = Application.StartupPath;
			saveFileDialog.Title = "WordNet XML file";

			if (saveFileDialog.ShowDialog()==DialogResult.OK)
			{
				string p=saveFileDialog.FileName;
				// ObrisiRILR runs on the live document before Save, so its changes stay in memory
				// after saving as well.
				ctlSrp.XDocWN.ObrisiRILR();
				ctlSrp.XDocWN.XDoc.Save(p);
				MessageBox.Show("Gotovo");
			}

			saveFileDialog.Dispose();
			btnSave.Enabled = true;
		}

		private void txtEng_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Same as the overload above, but the lookup always uses the side's own document.
		/// </summary>
		private void OtvoriSynsetForm(Kontrole ctl, int kol)
		{
			int r = ctl.grdWNLit.CurrentRowIndex;
			string ss = ctl.grdWNLit[r,kol].ToString() ;
			OtvoriSynsetForm(ss,ctl.XDocWN);
		}


		private void mnuSS_Srp_Click(object sender, System.EventArgs e)
		{
			// The grid the menu opened on decides whose current row is read, and each menu item
			// fixes the document. For example, View Synset (Eng) opened on the Serbian grid reads
			// column 0 of the Serbian row and looks for that ID in the English document.
			OtvoriSynsetForm(cmnu1.SourceControl==grdWNLitSrp?ctlSrp:ctlEng,0,ctlSrp.XDocWN);
		}

		private void mnuSSH_Srp_Click(object sender, System.EventArgs e)
		{
			// The hypernym items read column 3 instead of column 0 and open that ID as a synset.
			OtvoriSynsetForm(cmnu1.SourceControl==grdWNLitSrp?ctlSrp:ctlEng,3,ctlSrp.XDocWN);
		}

		private void mnuSS_Eng_Click(object sender, System.EventArgs e)
		{
			OtvoriSynsetForm(cmnu1.SourceControl==grdWNLitSrp?ctlSrp:ctlEng,0,ctlEng.XDocWN);
		}

		private void mnuSSH_Eng_Click(object sender, System.EventArgs e)
		{
			OtvoriSynsetForm(cmnu1.SourceControl==grdWNLitSrp?ctlSrp:ctlEng,3,ctlEng.XDocWN);
		}

		private void cmnu2_Popup(object sender, System.EventArgs e)
		{
		
		}

		private void cmnu1_Popup(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Opens a modeless frmSynset for the synset whose ID matches in the given document. The
		/// form shares that document and mydsWN, so its edits act on the same objects this window
		/// uses.
		/// </summary>
		private void OtvoriSynsetForm(string SynsetID,WordNet XDocWN)
		{

			XmlNode node = XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + SynsetID  + "']");

			// The copy is offered for whichever document is passed in, but it is always taken from
			// the English WordNet. If the English side lacks the ID too, AddKopiju receives null.
			if ( node == null && MessageBox.Show("Do you want to a copy of english SYNSET ?","WN Dict Auto",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
			{
				XmlNode nodeEng = ctlEng.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + SynsetID  + "']");
				node = XDocWN.AddKopiju(nodeEng);
			}

			if (node !=null) 
			{
				frmSynset f = new frmSynset();
				f.xDocWN = XDocWN;
				f.mydsWN = mydsWN;
				f.CurrentSynset =  new Synset(node);
				f.Show();
			}
		}

		/// <summary>
		/// Fills the BCS and POS combos from the response texts under each question node. Items are
		/// added without clearing, so a second call would list every value twice.
		/// </summary>
		public void PopuniCboPOSBCS()
		{
			XmlDocument pomXmlDoc = new XmlDocument();
			// SSKontrole.xml is loaded by relative path, so it is resolved against the current
			// working directory. It must contain both BCS and POS question nodes, otherwise node
			// is null and SelectNodes throws.
			pomXmlDoc.Load("SSKontrole.xml");

			XmlNode node = pomXmlDoc.SelectSingleNode("//question[@name='BCS']");

			foreach( XmlNode nodeChild in node.SelectNodes("responses/response"))
				this.cboBCS.Items.Add(nodeChild.InnerText);

			node = pomXmlDoc.SelectSingleNode("//question[@name='POS']");
			foreach( XmlNode nodeChild in node.SelectNodes("responses/response"))
				this.cboPOS.Items.Add(nodeChild.InnerText);
		}
	

		/// <summary>
		/// Empties both side tables so that the next searches start fresh. The Dictionary table and
		/// both XML documents are left as they are.
		/// </summary>
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			ctlSrp.dt.Clear();
			ctlEng.dt.Clear();
		}

		private void grdWNLitSrp_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		
		}


		/// <summary>
		/// F1 shows a fixed hint popup placed relative to the grid's lower right corner. Other keys
		/// do nothing.
		/// </summary>
		private void grdGrid_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DataGrid dg = (DataGrid)sender;
	
			if (e.KeyCode == Keys.F1)
				Help.ShowPopup(dg,"Enter literal to find! F2 - open ILR synset!",PointToScreen(new Point(dg.Right,dg.Bottom+(int)(dg.Height*1.5)))); 
		}



		/// <summary>
		/// Reports every ILR target ID in the Serbian document that has no SYNSET with that ID. An
		/// ID referenced several times is listed once for each reference.
		/// </summary>
		private void btnTestILR_Click(object sender, System.EventArgs e)
		{
			XmlDocument xDoc = ctlSrp.XDocWN.XDoc;
			XmlNodeList nodes = xDoc.SelectNodes("//SYNSET");
			string s = "Ne postoje: ";
			foreach(XmlNode node in nodes)
			{
				// This test reads only the direct text children of ILR. An ILR whose ID sits in a
				// child element is not checked.
				foreach(XmlNode n1 in node.SelectNodes("ILR/child::text()"))
				{
					string id=n1.Value;
					// Each reference starts a full-document search, so the time grows with the
					// number of ILR entries times the size of the document.
					XmlNode n = xDoc.SelectSingleNode("//SYNSET[ID= '" + id + "']");
					if(n==null) s = s + id + " ";
				}
			}
			MessageBox.Show(s);
		}

		/// <summary>
		/// Sets fixed column widths for grdDict: Rb 40 and Srp and Eng 150 each. Columns without a
		/// style here are not shown while this style applies.
		/// </summary>
		private void FormatGrdDict()
		{
			DataGridTableStyle ts = new DataGridTableStyle();
			ts.MappingName = "Dictionary"; 
			DataGridColumnStyle cs;

			cs = new DataGridTextBoxColumn(); 
			cs.MappingName = "Rb"; 
			cs.HeaderText = "Rb";
			cs.Width = 40; 
			ts.GridColumnStyles.Add(cs);

			cs = new DataGridTextBoxColumn(); 
			cs.MappingName = "Srp"; 
			cs.HeaderText = "Srp";
			cs.Width = 150; 
			ts.GridColumnStyles.Add(cs);

			cs = new DataGridTextBoxColumn(); 
			cs.MappingName = "Eng"; 
			cs.HeaderText = "Eng";
			cs.Width = 150; 
			ts.GridColumnStyles.Add(cs);

			grdDict.TableStyles.Add(ts);

		}

		private void grpFiles_Enter(object sender, System.EventArgs e)
		{
		
		}

		private void btnIntex_Click(object sender, System.EventArgs e)
		{
			// A new, independent window is created on every click, so several can be open at the
			// same time.
			frmIntexDict newMDIChild = new frmIntexDict();
			newMDIChild.Show();
		}

		private void txtXMLEng_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void grdWNLitEng_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		
		}

		private void txtPath_TextChanged_1(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// jezik is a column name, "Srp" or "Eng". For example, typing "ku" in the Serbian box
		/// gives the filter "Srp LIKE 'ku%'". An empty box gives LIKE '%', which matches every row
		/// with a non-null value.
		/// </summary>
		private void FilterIBindDict(string jezik,string txt)
		{
			// Quotes are doubled so the search text stays inside the LIKE literal. The trailing %
			// makes this a prefix match, and Sort keeps the result ordered by the searched
			// language.
			string strFilter = jezik + " LIKE '" + txt.Replace("'", "''") + "%'";

			// DefaultView is the table's single shared view, so this filter and sort stay in place
			// until the next search replaces them.
			DataView dv = mydsWN.Dictionary.DefaultView;
			dv.RowFilter = strFilter;
			dv.Sort = jezik;

			grdDict.DataSource = dv;

			txtSrp.DataBindings.Clear();
			// The text boxes are rebound to the filtered view, so they follow the current row of
			// grdDict rather than the unfiltered table.
			txtSrp.DataBindings.Add(new Binding("Text",dv,"Srp"));
			
			txtEng.DataBindings.Clear();
			txtEng.DataBindings.Add(new Binding("Text",dv,"Eng"));
		
		}

		private void txtSearchEng_TextChanged(object sender, System.EventArgs e)
		{
			// This runs on every keystroke, so the filter and both bindings are rebuilt for each
			// character typed.
			FilterIBindDict("Eng",txtSearchEng.Text);
		}

		private void txtSearchSrp_TextChanged(object sender, System.EventArgs e)
		{
			FilterIBindDict("Srp",txtSearchSrp.Text);
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		private void label2_Click(object sender, System.EventArgs e)
		{
		
		}



	}
}
