/*
 * Shows one synset from the loaded XML word net in a tabbed window and lets the user edit it in
 * place. On load the form fills the text and XML views from CurrentSynset, builds a
 * hypernym/hyponym tree and a reverse tree through xDocWN, and then lays out edit controls whose
 * screen positions drive all later editing. The Add and Del buttons find their row by comparing
 * Top values, and Update pairs the literal, sense and note boxes the same way before writing them
 * back into the synset's XML node. The other tabs look up translations in mydsWN's Dictionary
 * table, build an Intex graph from a template, gather semantic markers, and write Intex dictionary
 * files from frmMain's shared tables. Callers must set xDocWN, mydsWN and CurrentSynset before the
 * form loads, as OtvoriSynsetForm does.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace WNDictAuto
{
	public partial class frmSynset : System.Windows.Forms.Form
	{
		/// <summary>
		/// The literal box whose text a dictionary lookup will replace. txtLiteral_KeyUp sets it on
		/// F1, nadjiPrevodZa places the grid next to it, and mnuSelect_Click writes the chosen
		/// value into it.
		/// </summary>
		private TextBox txtPrevodiSe;
		private TextBox txtID;
		private TextBox txtDEF;
		private TextBox txtSEM;
		/// <summary>
		/// These lists and the two combo lists below hold the row controls of repeating fields in
		/// the order they were created, hidden rows included. btnUpdate_Click walks them in that
		/// order, so a row added in the middle of the screen with + is still written after the rows
		/// that existed before it.
		/// </summary>
		private ArrayList txtUSAGE;
		private ArrayList txtSNOTE;
		private ComboBox cboPOS;
		private ArrayList txtLITERAL;
		private ArrayList txtSENSE;
		private ArrayList txtLNOTE;
		/// <summary>
		/// Each ILR combo is bound to Synset objects with ValueMember "ID", so its SelectedValue is
		/// a synset ID while it displays literals.
		/// </summary>
		private ArrayList cboILR;
		private ArrayList cboTYPE;
		private ComboBox cboBCS;
		private TextBox txtSTAMP;
		private TabControl tcSrp;
		private TabPage tpTextSrp;
		internal TextBox txtXMLSrp;
		private TabPage tpDrvoHHSrp;
		private TreeView trvHHSrp;
		private TabPage tpXMLSrp;
		internal TextBox txtXMLSynsetSrp;
		private System.ComponentModel.Container components;
		private TabPage tpEdit;
		private Button btnDelete;
		private Button btnUpdate;
		private TabPage tpDrvoRev;
		private TreeView trvRevHH;
		/// <summary>
		/// The word net document shared with the form that opened this one. Edits change its
		/// XmlDocument directly, and child forms opened from the tree or with F2 receive the same
		/// instance.
		/// </summary>
		public WordNet xDocWN;
		private ContextMenu contextMenu1;
		private MenuItem mnuSelect;
		private MenuItem mnuCancel;
		/// <summary>
		/// Its Dictionary table backs the F1 translation lookup; it is handed unchanged to every
		/// child form.
		/// </summary>
		public dsWN mydsWN;
        #region Global variables...

        /// <summary>
        /// The full width of the control column, split evenly among the ukInRow slots of a row; the
        /// + and - buttons start at this X offset.
        /// </summary>
        private const int CONTROL_WIDTH = 420;
        private const int CONTROL_HEIGHT = 15;
        /// <summary>
        /// This value only decides between a single-line box and a multiline box; a multiline box
        /// is always 40 pixels high, whatever line count comes out.
        /// </summary>
        private const int CHARS_PER_LINE = 65;
        /// <summary>
        /// The height of a combo row and the side of the square + and - buttons; btnDel_Click looks
        /// for neighbouring rows at this plus 5, which is 25 pixels.
        /// </summary>
        private const int HEIGHT_PER_LINE = 20;
        /// <summary>
        /// Its LiteralView and LNotes tables collect the rows that UpariIzWN hands to the
        /// note-picking dialog.
        /// </summary>
        private DictWnSrp.dsWN mydsDictWN;
        /// <summary>
        /// Set on the first UpariIzWN call; once it is not null, the literal view counts as built.
        /// </summary>
        private DictWnSrp.dsWN.LiteralViewDataTable dt;
        private DataGrid grdDict;
		TabPage tpGraph;
		GroupBox groupBox1;
		GroupBox groupBox2;
 		internal TextBox txtGrafOut;
		Button btnSaveGraf;
		Button btnShowGraf;
		TabPage tpSEM;
		GroupBox groupBox3;
		TextBox txtUkSem;
		/// <summary>
		/// The synset being shown. Its Cvor node is changed in place by Update, Delete and the
		/// LNOTE dialog, and it is replaced on load by the node that PopuniRILR returns.
		/// </summary>
		public Synset CurrentSynset;
		DataGrid grdSem;
		DataGrid grdIntex;
		Button btnUpdateIntex;
		Button btnUpdateTable;
		Button btnFindHHSem;
		Button btnGenerate;
		Button btnIntexLit;
		TextBox txtLiterals;
		Button btnNewIntexRow;
		private Button btnLNoteIntex;

        #endregion
		/// <summary>
		/// Releases the designer components when called for managed disposal. btnDelete_Click also
		/// calls this to close the form after it removes the synset.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.tcSrp = new System.Windows.Forms.TabControl();
            this.tpTextSrp = new System.Windows.Forms.TabPage();
            this.txtXMLSrp = new System.Windows.Forms.TextBox();
            this.tpGraph = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtGrafOut = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaveGraf = new System.Windows.Forms.Button();
            this.btnShowGraf = new System.Windows.Forms.Button();
            this.tpEdit = new System.Windows.Forms.TabPage();
            this.btnLNoteIntex = new System.Windows.Forms.Button();
            this.grdDict = new System.Windows.Forms.DataGrid();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuSelect = new System.Windows.Forms.MenuItem();
            this.mnuCancel = new System.Windows.Forms.MenuItem();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.tpXMLSrp = new System.Windows.Forms.TabPage();
            this.txtXMLSynsetSrp = new System.Windows.Forms.TextBox();
            this.tpDrvoHHSrp = new System.Windows.Forms.TabPage();
            this.trvHHSrp = new System.Windows.Forms.TreeView();
            this.tpDrvoRev = new System.Windows.Forms.TabPage();
            this.trvRevHH = new System.Windows.Forms.TreeView();
            this.tpSEM = new System.Windows.Forms.TabPage();
            this.grdIntex = new System.Windows.Forms.DataGrid();
            this.grdSem = new System.Windows.Forms.DataGrid();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnNewIntexRow = new System.Windows.Forms.Button();
            this.btnIntexLit = new System.Windows.Forms.Button();
            this.txtLiterals = new System.Windows.Forms.TextBox();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.btnUpdateIntex = new System.Windows.Forms.Button();
            this.txtUkSem = new System.Windows.Forms.TextBox();
            this.btnUpdateTable = new System.Windows.Forms.Button();
            this.btnFindHHSem = new System.Windows.Forms.Button();
            this.tcSrp.SuspendLayout();
            this.tpTextSrp.SuspendLayout();
            this.tpGraph.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tpEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDict)).BeginInit();
            this.tpXMLSrp.SuspendLayout();
            this.tpDrvoHHSrp.SuspendLayout();
            this.tpDrvoRev.SuspendLayout();
            this.tpSEM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdIntex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSem)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSrp
            // 
            this.tcSrp.Controls.Add(this.tpEdit);
            this.tcSrp.Controls.Add(this.tpDrvoHHSrp);
            this.tcSrp.Controls.Add(this.tpDrvoRev);
            this.tcSrp.Controls.Add(this.tpSEM);
            this.tcSrp.Controls.Add(this.tpGraph);
            this.tcSrp.Controls.Add(this.tpXMLSrp);
            this.tcSrp.Controls.Add(this.tpTextSrp);
            this.tcSrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSrp.Location = new System.Drawing.Point(0, 0);
            this.tcSrp.Name = "tcSrp";
            this.tcSrp.SelectedIndex = 0;
            this.tcSrp.Size = new System.Drawing.Size(616, 294);
            this.tcSrp.TabIndex = 20;
            this.tcSrp.SelectedIndexChanged += new System.EventHandler(this.tcSrp_SelectedIndexChanged);
            // 
            // tpTextSrp
            // 
            this.tpTextSrp.Controls.Add(this.txtXMLSrp);
            this.tpTextSrp.Location = new System.Drawing.Point(4, 22);
            this.tpTextSrp.Name = "tpTextSrp";
            this.tpTextSrp.Size = new System.Drawing.Size(608, 268);
            this.tpTextSrp.TabIndex = 0;
            this.tpTextSrp.Text = "Text";
            // 
            // txtXMLSrp
            // 
            this.txtXMLSrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtXMLSrp.Location = new System.Drawing.Point(0, 0);
            this.txtXMLSrp.Multiline = true;
            this.txtXMLSrp.Name = "txtXMLSrp";
            this.txtXMLSrp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtXMLSrp.Size = new System.Drawing.Size(608, 268);
            this.txtXMLSrp.TabIndex = 8;
            this.txtXMLSrp.Text = "";
            this.txtXMLSrp.TextChanged += new System.EventHandler(this.txtXMLSrp_TextChanged);
            // 
            // tpGraph
            // 
            this.tpGraph.Controls.Add(this.groupBox2);
            this.tpGraph.Controls.Add(this.groupBox1);
            this.tpGraph.Location = new System.Drawing.Point(4, 22);
            this.tpGraph.Name = "tpGraph";
            this.tpGraph.Size = new System.Drawing.Size(608, 268);
            this.tpGraph.TabIndex = 6;
            this.tpGraph.Text = "Intex Graph";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtGrafOut);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 32);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(608, 236);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            // 
            // txtGrafOut
            // 
            this.txtGrafOut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtGrafOut.Location = new System.Drawing.Point(3, 16);
            this.txtGrafOut.Multiline = true;
            this.txtGrafOut.Name = "txtGrafOut";
            this.txtGrafOut.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtGrafOut.Size = new System.Drawing.Size(602, 217);
            this.txtGrafOut.TabIndex = 6;
            this.txtGrafOut.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSaveGraf);
            this.groupBox1.Controls.Add(this.btnShowGraf);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(608, 32);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // btnSaveGraf
            // 
            this.btnSaveGraf.Location = new System.Drawing.Point(224, 8);
            this.btnSaveGraf.Name = "btnSaveGraf";
            this.btnSaveGraf.Size = new System.Drawing.Size(96, 24);
            this.btnSaveGraf.TabIndex = 7;
            this.btnSaveGraf.Text = "Save graph";
            this.btnSaveGraf.Click += new System.EventHandler(this.btnSaveGraf_Click);
            // 
            // btnShowGraf
            // 
            this.btnShowGraf.Location = new System.Drawing.Point(144, 8);
            this.btnShowGraf.Name = "btnShowGraf";
            this.btnShowGraf.Size = new System.Drawing.Size(80, 24);
            this.btnShowGraf.TabIndex = 8;
            this.btnShowGraf.Text = "Show graph";
            this.btnShowGraf.Click += new System.EventHandler(this.btnShowGraf_Click);
            // 
            // tpEdit
            // 
            this.tpEdit.AutoScroll = true;
            this.tpEdit.Controls.Add(this.btnLNoteIntex);
            this.tpEdit.Controls.Add(this.grdDict);
            this.tpEdit.Controls.Add(this.btnDelete);
            this.tpEdit.Controls.Add(this.btnUpdate);
            this.tpEdit.Location = new System.Drawing.Point(4, 22);
            this.tpEdit.Name = "tpEdit";
            this.tpEdit.Size = new System.Drawing.Size(608, 268);
            this.tpEdit.TabIndex = 4;
            this.tpEdit.Text = "Edit Synset ";
            this.tpEdit.Click += new System.EventHandler(this.tpEdit_Click);
            // 
            // btnLNoteIntex
            // 
            this.btnLNoteIntex.Location = new System.Drawing.Point(128, 0);
            this.btnLNoteIntex.Name = "btnLNoteIntex";
            this.btnLNoteIntex.Size = new System.Drawing.Size(200, 24);
            this.btnLNoteIntex.TabIndex = 4;
            this.btnLNoteIntex.Text = "Update LNOTE With Intex Dictionary";
            this.btnLNoteIntex.Click += new System.EventHandler(this.btnLNoteIntex_Click);
            // 
            // grdDict
            // 
            this.grdDict.CaptionVisible = false;
            this.grdDict.ContextMenu = this.contextMenu1;
            this.grdDict.DataMember = "";
            this.grdDict.HeaderBackColor = System.Drawing.Color.Tan;
            this.grdDict.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdDict.Location = new System.Drawing.Point(264, 88);
            this.grdDict.Name = "grdDict";
            this.grdDict.Size = new System.Drawing.Size(288, 104);
            this.grdDict.TabIndex = 3;
            this.grdDict.Visible = false;
            this.grdDict.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdDict_MouseUp);
            this.grdDict.Navigate += new System.Windows.Forms.NavigateEventHandler(this.grdDict_Navigate);
            this.grdDict.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdDict_MouseDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.mnuSelect,
                                                                                         this.mnuCancel});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // mnuSelect
            // 
            this.mnuSelect.Index = 0;
            this.mnuSelect.Text = "&Select";
            this.mnuSelect.Click += new System.EventHandler(this.mnuSelect_Click);
            // 
            // mnuCancel
            // 
            this.mnuCancel.Index = 1;
            this.mnuCancel.Text = "&Cancel, Close";
            this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(64, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(56, 24);
            this.btnDelete.TabIndex = 0;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Location = new System.Drawing.Point(8, 0);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(56, 24);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // tpXMLSrp
            // 
            this.tpXMLSrp.Controls.Add(this.txtXMLSynsetSrp);
            this.tpXMLSrp.Location = new System.Drawing.Point(4, 22);
            this.tpXMLSrp.Name = "tpXMLSrp";
            this.tpXMLSrp.Size = new System.Drawing.Size(608, 268);
            this.tpXMLSrp.TabIndex = 2;
            this.tpXMLSrp.Text = "XML";
            this.tpXMLSrp.Visible = false;
            // 
            // txtXMLSynsetSrp
            // 
            this.txtXMLSynsetSrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtXMLSynsetSrp.Location = new System.Drawing.Point(0, 0);
            this.txtXMLSynsetSrp.Multiline = true;
            this.txtXMLSynsetSrp.Name = "txtXMLSynsetSrp";
            this.txtXMLSynsetSrp.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtXMLSynsetSrp.Size = new System.Drawing.Size(608, 268);
            this.txtXMLSynsetSrp.TabIndex = 9;
            this.txtXMLSynsetSrp.Text = "";
            // 
            // tpDrvoHHSrp
            // 
            this.tpDrvoHHSrp.Controls.Add(this.trvHHSrp);
            this.tpDrvoHHSrp.Location = new System.Drawing.Point(4, 22);
            this.tpDrvoHHSrp.Name = "tpDrvoHHSrp";
            this.tpDrvoHHSrp.Size = new System.Drawing.Size(608, 268);
            this.tpDrvoHHSrp.TabIndex = 1;
            this.tpDrvoHHSrp.Text = "HH Tree";
            this.tpDrvoHHSrp.Visible = false;
            // 
            // trvHHSrp
            // 
            this.trvHHSrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvHHSrp.ImageIndex = -1;
            this.trvHHSrp.Location = new System.Drawing.Point(0, 0);
            this.trvHHSrp.Name = "trvHHSrp";
            this.trvHHSrp.SelectedImageIndex = -1;
            this.trvHHSrp.Size = new System.Drawing.Size(608, 268);
            this.trvHHSrp.TabIndex = 0;
            this.trvHHSrp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvHHSrp_AfterSelect);
            // 
            // tpDrvoRev
            // 
            this.tpDrvoRev.Controls.Add(this.trvRevHH);
            this.tpDrvoRev.Location = new System.Drawing.Point(4, 22);
            this.tpDrvoRev.Name = "tpDrvoRev";
            this.tpDrvoRev.Size = new System.Drawing.Size(608, 268);
            this.tpDrvoRev.TabIndex = 5;
            this.tpDrvoRev.Text = "RevTree";
            // 
            // trvRevHH
            // 
            this.trvRevHH.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trvRevHH.ImageIndex = -1;
            this.trvRevHH.Location = new System.Drawing.Point(0, 0);
            this.trvRevHH.Name = "trvRevHH";
            this.trvRevHH.SelectedImageIndex = -1;
            this.trvRevHH.Size = new System.Drawing.Size(608, 268);
            this.trvRevHH.TabIndex = 1;
            // 
            // tpSEM
            // 
            this.tpSEM.Controls.Add(this.grdIntex);
            this.tpSEM.Controls.Add(this.grdSem);
            this.tpSEM.Controls.Add(this.groupBox3);
            this.tpSEM.Location = new System.Drawing.Point(4, 22);
            this.tpSEM.Name = "tpSEM";
            this.tpSEM.Size = new System.Drawing.Size(608, 268);
            this.tpSEM.TabIndex = 7;
            this.tpSEM.Text = "Intex SEM";
            // 
            // grdIntex
            // 
            this.grdIntex.CaptionText = "Intex literals";
            this.grdIntex.DataMember = "";
            this.grdIntex.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdIntex.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdIntex.Location = new System.Drawing.Point(0, 216);
            this.grdIntex.Name = "grdIntex";
            this.grdIntex.Size = new System.Drawing.Size(608, 52);
            this.grdIntex.TabIndex = 11;
            // 
            // grdSem
            // 
            this.grdSem.CaptionText = "Hyperonym\'s semantics";
            this.grdSem.DataMember = "";
            this.grdSem.Dock = System.Windows.Forms.DockStyle.Top;
            this.grdSem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdSem.Location = new System.Drawing.Point(0, 88);
            this.grdSem.Name = "grdSem";
            this.grdSem.Size = new System.Drawing.Size(608, 128);
            this.grdSem.TabIndex = 9;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnNewIntexRow);
            this.groupBox3.Controls.Add(this.btnIntexLit);
            this.groupBox3.Controls.Add(this.txtLiterals);
            this.groupBox3.Controls.Add(this.btnGenerate);
            this.groupBox3.Controls.Add(this.btnUpdateIntex);
            this.groupBox3.Controls.Add(this.txtUkSem);
            this.groupBox3.Controls.Add(this.btnUpdateTable);
            this.groupBox3.Controls.Add(this.btnFindHHSem);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(608, 88);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // btnNewIntexRow
            // 
            this.btnNewIntexRow.Location = new System.Drawing.Point(0, 56);
            this.btnNewIntexRow.Name = "btnNewIntexRow";
            this.btnNewIntexRow.Size = new System.Drawing.Size(160, 24);
            this.btnNewIntexRow.TabIndex = 14;
            this.btnNewIntexRow.Text = "Copy current Intex row";
            this.btnNewIntexRow.Click += new System.EventHandler(this.btnNewIntexRow_Click);
            // 
            // btnIntexLit
            // 
            this.btnIntexLit.Location = new System.Drawing.Point(0, 32);
            this.btnIntexLit.Name = "btnIntexLit";
            this.btnIntexLit.Size = new System.Drawing.Size(160, 24);
            this.btnIntexLit.TabIndex = 13;
            this.btnIntexLit.Text = "Get Intex data for literals:";
            this.btnIntexLit.Click += new System.EventHandler(this.btnIntexLit_Click);
            // 
            // txtLiterals
            // 
            this.txtLiterals.Location = new System.Drawing.Point(160, 32);
            this.txtLiterals.Name = "txtLiterals";
            this.txtLiterals.Size = new System.Drawing.Size(336, 20);
            this.txtLiterals.TabIndex = 12;
            this.txtLiterals.Text = "";
            // 
            // btnGenerate
            // 
            this.btnGenerate.Location = new System.Drawing.Point(160, 8);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(120, 24);
            this.btnGenerate.TabIndex = 11;
            this.btnGenerate.Text = "Generate SEM string";
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnUpdateIntex
            // 
            this.btnUpdateIntex.Location = new System.Drawing.Point(344, 56);
            this.btnUpdateIntex.Name = "btnUpdateIntex";
            this.btnUpdateIntex.Size = new System.Drawing.Size(152, 24);
            this.btnUpdateIntex.TabIndex = 10;
            this.btnUpdateIntex.Text = "Save Intex files";
            this.btnUpdateIntex.Click += new System.EventHandler(this.btnUpdateIntex_Click);
            // 
            // txtUkSem
            // 
            this.txtUkSem.Location = new System.Drawing.Point(280, 8);
            this.txtUkSem.Name = "txtUkSem";
            this.txtUkSem.Size = new System.Drawing.Size(216, 20);
            this.txtUkSem.TabIndex = 9;
            this.txtUkSem.Text = "";
            // 
            // btnUpdateTable
            // 
            this.btnUpdateTable.Location = new System.Drawing.Point(160, 56);
            this.btnUpdateTable.Name = "btnUpdateTable";
            this.btnUpdateTable.Size = new System.Drawing.Size(160, 24);
            this.btnUpdateTable.TabIndex = 7;
            this.btnUpdateTable.Text = "Update Intex literals table";
            this.btnUpdateTable.Click += new System.EventHandler(this.btnUpdateTable_Click);
            // 
            // btnFindHHSem
            // 
            this.btnFindHHSem.Location = new System.Drawing.Point(0, 8);
            this.btnFindHHSem.Name = "btnFindHHSem";
            this.btnFindHHSem.Size = new System.Drawing.Size(160, 24);
            this.btnFindHHSem.TabIndex = 8;
            this.btnFindHHSem.Text = "Get Hyperonym\'s semantics";
            this.btnFindHHSem.Click += new System.EventHandler(this.btnFindHHSem_Click);
            // 
            // frmSynset
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(616, 294);
            this.Controls.Add(this.tcSrp);
            this.Name = "frmSynset";
            this.Text = "frmSynset";
            this.Load += new System.EventHandler(this.frmSynset_Load);
            this.tcSrp.ResumeLayout(false);
            this.tpTextSrp.ResumeLayout(false);
            this.tpGraph.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tpEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDict)).EndInit();
            this.tpXMLSrp.ResumeLayout(false);
            this.tpDrvoHHSrp.ResumeLayout(false);
            this.tpDrvoRev.ResumeLayout(false);
            this.tpSEM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdIntex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSem)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


		private void txtXMLSrp_TextChanged(object sender, System.EventArgs e)
		{
        }

		private void frmSynset_Load(object sender, System.EventArgs e)
		{
			// The order matters: PopuniRILR must fill in the node before the XML and the trees are
			// built, and the trees come before CreateSS builds the edit fields.
			this.txtXMLSrp.Text = CurrentSynset.SinsetTextILR();
            // The window title shows the synset's literals so that several open synset forms can
            // be told apart.
            this.Text = "Synset: " + CurrentSynset.Literals;            
            // From here on, the node returned by PopuniRILR is the one that every later read and
            // edit uses.
            CurrentSynset.Cvor=xDocWN.PopuniRILR(CurrentSynset.Cvor);
            
            txtXMLSynsetSrp.Text = CurrentSynset.StringXMLSynset();
            //drvoHH
            TreeNode rootNode = xDocWN.DrvoHyper(this.trvHHSrp, CurrentSynset.SinsetTextILR(), CurrentSynset.Cvor);            
            // The tree node for the current synset is shown in red, with its hypernyms above it
            // and its hyponyms below.
            rootNode.ForeColor = Color.Red;
            // Hyponyms are attached under the same root node that DrvoHyper returned, starting at
            // level 0.
            xDocWN.DrvoHypon(this.trvHHSrp, rootNode, CurrentSynset.Cvor,0);
            // The reverse tree fills its own tab and is started with no parent node.
            xDocWN.DrvoRev(trvRevHH, null, CurrentSynset.Cvor);
            // Registers the Dictionary table style on the lookup grid once, before any lookup
            // binds data to it.
            this.FormatGrdDict();
            this.CreateSS();
		}

        private void tcSrp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void ObidjiDrvo(XmlNode xNode, int intLevel, XmlDocument xr)
        {
            XmlNode uNode;
            // Looks up this node's name in the question document and recurses through all of its
            // child nodes, going one level deeper each time.
            uNode = xr.SelectSingleNode("//question/[@name=" + xNode.Name + "]");
            if (uNode != null)
            {
            }

            if (xNode.HasChildNodes)
            {
                foreach (XmlNode cNode in xNode.ChildNodes)
                    ObidjiDrvo(cNode, intLevel + 1, xr);
            }
        }

        #region Pravi kontrole za edit sinseta
        /// <summary>
        /// transforms a nodes into a single control
        /// </summary>
        private void KreiraKontrole(XmlNode myNode, string myTag)
        {
            // Nodes that have no attributes collection, such as text or comment nodes, produce no
            // control at all.
            if (myNode.Attributes != null)
            {
                int nCtl = 1;
                // Only template nodes whose many child reads exactly "true" take their row count
                // from the synset; every other node keeps one control.
                if (myNode.SelectSingleNode("many") != null && myNode.SelectSingleNode("many").InnerText == "true")
                    switch (myNode.Attributes["name"].Value)
                    {
                        case "SENSE":
                        case "LNOTE":
                        case "LITERAL":
                            // SENSE and LNOTE are counted by LITERAL nodes and TYPE by ILR nodes,
                            // so parallel fields always get the same number of rows.
                            nCtl = CurrentSynset.Cvor.SelectNodes("SYNONYM/LITERAL").Count;
                            break;
                        case "ILR":
                        case "TYPE":
                            nCtl = CurrentSynset.Cvor.SelectNodes("ILR").Count;                            
                            break;
                        default:
                            // Any other repeating field is counted by the synset's child elements
                            // that carry the field's own name, so three USAGE elements give three
                            // boxes.
                            nCtl = CurrentSynset.Cvor.SelectNodes(myNode.Attributes["name"].Value).Count;
                            break;
                    }
                // There is always at least one control, even when the synset has no value for the
                // field.
                nCtl = (nCtl == 0) ? 1 : nCtl;

                // The template node must carry a type attribute. Each builder returns the next
                // free position, which is stored back in m_Location so the next template node is
                // placed after it. An unknown type adds nothing and leaves the position unchanged.
                switch (myNode.Attributes["type"].Value)
                {
                    case "dropdown":
                        m_Location = Survey_AddComboBox(myNode, this.tpEdit.Controls, m_Location, myTag, nCtl);
                        break;
                    case "multilist":
                        // List boxes ignore nCtl and always allow several items to be selected.
                        m_Location = Survey_AddListBox(myNode, this.tpEdit.Controls, m_Location, myTag, true);
                        break;
                    case "text":
                        m_Location = Survey_AddTextBox(myNode, this.tpEdit.Controls, m_Location, myTag, nCtl);
                        break;
                    case "radio":
                        m_Location = Survey_AddRadioButtons(myNode, this.tpEdit.Controls, m_Location, myTag);
                        break;
                }
            }
        }

        /// <summary>
        /// The layout cursor shared by all the builders. Because Point is a value type, each
        /// builder works on its own copy and returns the moved position for KreiraKontrole to
        /// store.
        /// </summary>
        private Point m_Location;
        /// <summary>
        /// adds a combo-box control
        /// </summary>
        /// <remarks>
        /// for single line, a combo-box could be used 
        /// </remarks>
        private Point Survey_AddComboBox(XmlNode inNode, Control.ControlCollection inControls, Point location, string tag, int nCtl)
        {
            // A template node with no name attribute gets the name "Test", which matches no list
            // and no field and is read from the synset as the path "Test".
            string myName = ((inNode.Attributes["name"] != null) ? inNode.Attributes["name"].Value : "Test");
            string strPath = "";

            System.Windows.Forms.ComboBox myCombo = new ComboBox();
            // Repeating fields (ILR, TYPE) add the combo to their list, while POS and BCS keep it
            // in a named field; a combo with any other name is stored in neither.
            System.Collections.ArrayList arrComBox = this.arrLstDef(myName);
            if (arrComBox != null) 
                arrComBox.Add(myCombo);
            else 
                this.cboBoxDef(myName, myCombo);
            strPath = this.strPathDef(myName);
            
            myCombo.Text = "";
            myCombo.Name = myName;
            myCombo.Tag = tag;
            // Index 0 reads the first value at the field's path; the extra combos created below
            // read indexes 1 and up.
            myCombo.Text = CurrentSynset.VrednostEtikete(strPath,0);
            myCombo.Height = HEIGHT_PER_LINE;

            // The ILR combo is bound to a one-item list holding the linked synset. When that ID is
            // not found, a "?" before the ID is shown in its place.
            if (myName == "ILR")  //sinhroniyovani comboBox-> ILR synset           
            {
                myCombo.KeyUp += new KeyEventHandler(this.cboILR_KeyUp);
                XmlNode cNodeSin = xDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + myCombo.Text + "']");
                ArrayList myArr = new ArrayList();
                Synset mysin = new Synset(cNodeSin);
                if (mysin.Literals == null) 
                { 
                    mysin.Literals = "?" + myCombo.Text; 
                    mysin.ID = myCombo.Text;
                }
                myArr.Add(mysin);
                myCombo.DataSource = myArr;
                myCombo.DisplayMember = "Literals";
                myCombo.ValueMember = "ID";
            }
            
            // rbInRow is the slot index within a row and ukInRow is the number of slots; with 420
            // wide and ukInRow 2 each control is 210 wide, and slot 1 starts 210 to the right.
            int rbInRow = (inNode.SelectSingleNode("rbInRow") != null) ? int.Parse(inNode.SelectSingleNode("rbInRow").InnerText) : 0;
            int ukInRow = (inNode.SelectSingleNode("ukInRow") != null) ? int.Parse(inNode.SelectSingleNode("ukInRow").InnerText) : 1;
            myCombo.Width = CONTROL_WIDTH / ukInRow;
            
            foreach (XmlNode myResponse in inNode.SelectNodes("responses/response")) 
                myCombo.Items.Add(myResponse.InnerText);

            if (inNode.SelectSingleNode("text") != null)
                location = DodajLabelu(myCombo.Name, inNode, inControls, location);          
            
            myCombo.Location = new Point(location.X + rbInRow * myCombo.Width, location.Y);
            inControls.Add(myCombo);

            // Gives the first row its own + and - pair; DodajButtons returns location unchanged,
            // so Y still marks the first row here.
            location = DodajButtons(inNode, inControls, location, tag);
            
            // The extra rows are spaced 25 pixels apart: with nCtl 3 they sit at Y+25 and Y+50,
            // each reading the value with the same index.
            for (int i = 1; i <= nCtl - 1; i++)
            {
                ComboBox myNextCombo = new ComboBox();
                myNextCombo.Name = inNode.Attributes["name"].Value;
                myNextCombo.Tag = myCombo.Tag;
                myNextCombo.Text = CurrentSynset.VrednostEtikete(strPath, i);
                myNextCombo.Height = HEIGHT_PER_LINE;
                myNextCombo.Width = myCombo.Width;
                myNextCombo.Location = new Point(location.X + rbInRow * myCombo.Width, location.Y + 25 * i);
                if (myName == "ILR")
                {
                    myNextCombo.KeyUp += new KeyEventHandler(this.cboILR_KeyUp);
                    XmlNode cNodeSin = xDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + myNextCombo.Text + "']");
                    ArrayList myArr = new ArrayList();
                    Synset mysin = new Synset(cNodeSin);
                    if (mysin.Literals == null) 
                    { 
                        mysin.Literals = "?" + myNextCombo.Text; 
                        mysin.ID = myNextCombo.Text;
                    }
                    myArr.Add(mysin);
                    myNextCombo.DataSource = myArr;
                    myNextCombo.DisplayMember = "Literals";
                    myNextCombo.ValueMember = "ID";                
                }
                else
                {
                    foreach (XmlNode myResponse in inNode.SelectNodes("responses/response")) 
                        myNextCombo.Items.Add(myResponse.InnerText);
                }

                inControls.Add(myNextCombo);
                // For fields that have no list (POS, BCS), arrComBox is null, so this path only
                // works when the template marks list fields as "many".
                arrComBox.Add(myNextCombo);
                // Each extra row gets its own + and - pair at the same 25-pixel step, and
                // btnAdd_Click and btnDel_Click rely on that step to find a row by its Top.
                DodajButtons(inNode, inControls, new Point(location.X, location.Y + 25 * i), tag);
            }
            // The cursor moves down only when this field fills the last slot of its row (ukInRow -
            // rbInRow == 1), so fields that share a row keep the same Y.
            location.Y = location.Y + (((ukInRow - rbInRow) == 1) ? 25 * nCtl : 0);
            return location;
        }

        /// <summary>
        /// adds a list-box control
        /// </summary>
        /// <remarks>
        /// for single or multi-line, a list-box could be used (set isMultiSelect = true)
        /// </remarks>
        private Point Survey_AddListBox(XmlNode inNode, Control.ControlCollection inControls, Point location, string tag, bool isMultiSelect)
        {
            ListBox myList = new ListBox();
            myList.Text = "";
            myList.Name = inNode.Attributes["name"].Value;
            myList.Tag = tag;
            myList.Width = CONTROL_WIDTH;
            if (isMultiSelect) myList.SelectionMode = SelectionMode.MultiSimple;
            else myList.SelectionMode = SelectionMode.One;
            foreach (XmlNode myResponse in inNode.SelectNodes("responses/response")) myList.Items.Add(myResponse.InnerText);
            myList.Location = location;
            inControls.Add(myList);
            // The cursor moves down by the list's default height plus 10. List boxes are not added
            // to any field list, so btnUpdate_Click never reads them.
            location.Y = location.Y + myList.Height + 10;
            return location;
        }

        /// <summary>
        /// For fields marked many, places + right at the edge of the 420-wide column and - 20
        /// pixels further to the right. The cursor is never moved.
        /// </summary>
        private Point DodajButtons(XmlNode inNode, Control.ControlCollection inControls, Point location, string tag)
        {
            if (inNode.SelectSingleNode("many") != null && inNode.SelectSingleNode("many").InnerText == "true")
            {               
                AddButton("+", "Add", inControls, new Point(location.X + CONTROL_WIDTH, location.Y), tag);
                AddButton("-", "Del", inControls, new Point(location.X + CONTROL_WIDTH + HEIGHT_PER_LINE, location.Y), tag);
            }
            return location;
        }

        /// <summary>
        /// adds a radiobuttons control
        /// </summary>
        /// <remarks>
        /// for multi-line, a list of radio buttons could be used
        /// </remarks>
        private Point Survey_AddRadioButtons(XmlNode inNode, Control.ControlCollection inControls, Point location, string tag)
        {

            // Radio groups are 440 wide. The buttons are stacked from 10 pixels down using each
            // button's default height, and the group's height is that stack plus 5.
            GroupBox myRadioGroupBox = new GroupBox();
            myRadioGroupBox.Text = "";
            myRadioGroupBox.Name = inNode.Attributes["name"].Value;
            myRadioGroupBox.Tag = tag;
            myRadioGroupBox.Width = 440;
            RadioButton myButton;
            Point myPoint = new Point(5, 10);
            foreach (XmlNode myResponse in inNode.SelectNodes("responses/response"))
            {
                myButton = new RadioButton();
                myButton.Text = myResponse.InnerText;
                myButton.Location = myPoint;
                myPoint.Y += myButton.Height;
                myRadioGroupBox.Controls.Add(myButton);
            }
            myRadioGroupBox.Height = myPoint.Y + 5;
            // The label is added unconditionally here, so a radio template node must have a text
            // child.
            location = DodajLabelu(myRadioGroupBox.Name, inNode, inControls, location);
            myRadioGroupBox.Location = location;
            inControls.Add(myRadioGroupBox);
            location.Y = location.Y + myRadioGroupBox.Height + 10;
            return location;
        }

        /// <summary>
        /// adds a text-box control
        /// </summary>
        /// <remarks>
        /// for single or multi-line, a text-box could be used (see the maxCharacters node and CHARS_PER_LINE)
        /// </remarks>
        private Point Survey_AddTextBox(XmlNode inNode, Control.ControlCollection inControls, Point location, string tag, int nCtl)
        {
            
            string myName = ((inNode.Attributes["name"] != null) ? inNode.Attributes["name"].Value : "Test");
            string strPath="";

            System.Windows.Forms.TextBox myText = new TextBox();
            // LITERAL, SENSE, LNOTE, USAGE and SNOTE boxes join their lists; ID, DEF, SEM and
            // STAMP boxes go into single fields through txtBoxDef.
            System.Collections.ArrayList arrTxt = this.arrLstDef(myName);
            if(arrTxt!=null)
                arrTxt.Add(myText);
            else this.txtBoxDef(myName, myText);
            strPath = this.strPathDef(myName);
            
            myText.Text = CurrentSynset.VrednostEtikete(strPath,0);
            myText.Name = myName;
            myText.Tag = tag;
           
            int rbInRow = (inNode.SelectSingleNode("rbInRow") != null) ? int.Parse(inNode.SelectSingleNode("rbInRow").InnerText) : 0;
            int ukInRow = (inNode.SelectSingleNode("ukInRow") != null) ? int.Parse(inNode.SelectSingleNode("ukInRow").InnerText) : 1;
            // Integer division of the row width by the slot count: 420 / 3 gives 140, and slot 2
            // then starts 280 pixels to the right.
            myText.Width = (CONTROL_WIDTH / ukInRow);
            myText.Height = HEIGHT_PER_LINE;
            // When present, maxCharacters sets MaxLength before the line count below is worked out
            // from it.
            if (inNode.SelectSingleNode("maxCharacters") != null)
                myText.MaxLength = int.Parse(inNode.SelectSingleNode("maxCharacters").InnerText);

            // A TextBox's MaxLength is never 0 or less, so in practice this block always runs.
            if (myText.MaxLength > 0)
            {   //determine number of lines to use
                // One extra line for each 65 characters of MaxLength; 100 characters gives 2
                // lines, which makes a 40-pixel multiline box.
                int nLines = 1 + (myText.MaxLength / CHARS_PER_LINE);
                if (nLines == 1)
                {
                    myText.Multiline = false;
                    myText.Height = HEIGHT_PER_LINE;
                }
                else
                {
                    myText.Multiline = true;
                    myText.Height = 40;
                    myText.ScrollBars = ScrollBars.Vertical;
                }

                if (inNode.SelectSingleNode("text") != null)
                    location = DodajLabelu(myText.Name, inNode, inControls, location);
				
                myText.Location = new Point(location.X + rbInRow * myText.Width, location.Y);
                // Only LITERAL boxes get the F1 translation lookup and the F2 sense popup.
                if (myName == "LITERAL")
                    myText.KeyUp += new KeyEventHandler(this.txtLiteral_KeyUp);
                inControls.Add(myText);
				
                location = DodajButtons(inNode, inControls, location, tag);


                for (int i = 1; i <= nCtl - 1; i++)
                {
                    TextBox myNextText = new TextBox();
                    myNextText.Name = inNode.Attributes["name"].Value;
                    myNextText.Text = CurrentSynset.VrednostEtikete(strPath, i);
                    myNextText.Size = myText.Size;
                    // Each extra box sits one box height plus 5 below the previous one; the
                    // Add/Del buttons and the same-Top matching depend on this spacing.
                    myNextText.Location = new Point(location.X + rbInRow * myText.Width, location.Y + (myText.Height + 5) * i);
                    if (myName == "LITERAL")
                        myNextText.KeyUp += new KeyEventHandler(this.txtLiteral_KeyUp);     
                    
                    inControls.Add(myNextText);
                    arrTxt.Add(myNextText);
                    DodajButtons(inNode, inControls, new Point(location.X, location.Y + (myText.Height + 5) * i), tag);
                }

                // The same rule as for combos: the cursor drops by nCtl rows only when this field
                // fills the last slot of its row. Three 20-pixel boxes drop it by 75.
                location.Y = location.Y + (((ukInRow - rbInRow) == 1) ? (myText.Height + 5) * nCtl : 0);
                
            }
            return location;
        }
        #endregion

        #region Definicija svih arrLst, txt-ova i cboxova ss-a
        //funkcije koje definisu sva lista, textbox-ovi i combo-ovi ss-a koje ce mozda biti trebale
        private ArrayList arrLstDef(string Ime)
        {
            // Fields that can repeat map to lists of controls, and null means a single-control
            // field.
            if (Ime == "USAGE") return this.txtUSAGE;
            else if (Ime == "SNOTE") return this.txtSNOTE;
            else if (Ime == "LITERAL") return this.txtLITERAL;
            else if (Ime == "SENSE") return this.txtSENSE;
            else if (Ime == "LNOTE") return this.txtLNOTE;
            else if (Ime == "ILR") return this.cboILR;
            else if (Ime == "TYPE") return this.cboTYPE;           
            else return null;
        }

        /// <summary>
        /// Maps a template field name to the XPath, relative to the synset node, from which its
        /// values are read. Single fields such as ID or DEF use their own name as the path.
        /// </summary>
        private string strPathDef(string Ime)
        {
            // For LITERAL and ILR, child::text() selects only the element's own text and leaves
            // out the nested SENSE/LNOTE or TYPE.
            if (Ime == "LITERAL") return "SYNONYM/LITERAL/child::text()";
            else if (Ime == "SENSE") return "SYNONYM/LITERAL/SENSE";
            else if (Ime == "LNOTE") return "SYNONYM/LITERAL/LNOTE";
            else if (Ime == "ILR") return "ILR/child::text()";
            else if (Ime == "TYPE") return "ILR/TYPE";
            else return Ime;
        }

        /// <summary>
        /// Keeps the one box of each single-value field so that btnUpdate_Click can read DEF, SEM
        /// and STAMP later; any other name is not stored.
        /// </summary>
        private void txtBoxDef(string Ime, TextBox txt)
        {
            switch (Ime)
            {
                case "ID":
                    this.txtID = txt;
                    break;
                case "DEF":
                    this.txtDEF = txt;
                    break;
                case "SEM":
                    this.txtSEM = txt;
                    break;
                case "STAMP":
                    this.txtSTAMP = txt;
                    break;
            }
        }

        /// <summary>
        /// Keeps the single POS and BCS combos by name; any other name is not stored.
        /// </summary>
        private void cboBoxDef(string Ime, ComboBox myCombo)
        {
            switch (Ime)
            {
                case "POS":
                    this.cboPOS = myCombo;
                    break;
                case "BCS":
                    this.cboBCS = myCombo;
                    break;
            }
        }

        /// <summary>
        /// Places a gray label the full width of the column at the cursor and returns the cursor 15
        /// pixels lower, so the control goes right under its label.
        /// </summary>
        private Point DodajLabelu(string Ime, XmlNode inNode, Control.ControlCollection inControls, Point location)
        {
            Label myLabel = new Label();
            myLabel.Name = Ime + "Label";
            myLabel.Text = inNode.SelectSingleNode("text").InnerText;
            myLabel.Height = CONTROL_HEIGHT;
            myLabel.Width = CONTROL_WIDTH;
            myLabel.ForeColor = Color.Gray;
            myLabel.Location = location;
            inControls.Add(myLabel);
            location.Y += myLabel.Height;
			
            return location;
        }

        /// <summary>
        /// Button names are "btn" plus Ime, such as btnAdd; btnAdd_Click relies on this when it
        /// cuts three characters from index 3 to rebuild a copy of a button.
        /// </summary>
        private void AddButton(string Text, string Ime, Control.ControlCollection inControls, Point location, string tag)
        {
            Button myBtn = new Button();
            myBtn.Name = "btn" + Ime;
            myBtn.Height = HEIGHT_PER_LINE;
            myBtn.Width = HEIGHT_PER_LINE;
            myBtn.Tag = tag;
            myBtn.Text = Text;
            myBtn.Location = location;
            // Any Ime other than Add, Del or GoTo gives a button with no click handler.
            switch (Ime)
            { 
                case "Add":                    
                    myBtn.Click += new System.EventHandler(this.btnAdd_Click);
                    break;
                case "Del":
                    myBtn.Click += new System.EventHandler(this.btnDel_Click);
                    break;
                case "GoTo":
                    myBtn.Click += new System.EventHandler(this.btnGoTo_Click); 
                    break;
            }
            inControls.Add(myBtn);
        }
        #endregion

        #region Dogadjaji button-a

        /// <summary>
        /// Adds one row to a repeating field below the clicked + button. Example: with the button
        /// at Top 45, a box at 70 moves to 95, while a box at 48 counts as part of the row and gets
        /// a copy at 48 plus its height plus 5.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Shifts down by 25 every control that sits more than 5 pixels below the clicked
            // button, making space for one new row.
            foreach (Control c in this.tpEdit.Controls)
                if (c.Top - 5 > ((Button)sender).Top) c.Top += 25;
            foreach (Control c in this.tpEdit.Controls)
            {
                // Controls within 5 pixels of the button's Top count as being in its row; each one
                // gets a copy placed beneath it.
                if (Math.Abs(c.Top - ((Button)sender).Top) < 5)
                {
                    string Ime = c.Name;
                    // The copy joins the same list as the original, which makes btnUpdate_Click
                    // write it.
                    ArrayList myArr = arrLstDef(Ime);
                    if (c.GetType() == typeof(System.Windows.Forms.TextBox))
                    {
                        TextBox myText = new TextBox();
                        myText.Name = Ime;
                        myText.Top = c.Top + c.Height + 5;
                        myText.Left = c.Left;
                        myText.Width = c.Width;
                        myText.Height = c.Height;
                        myText.Tag = c.Tag;
                        this.tpEdit.Controls.Add(myText);
                        myArr.Add(myText);
                    }

                    // A copied combo takes the original's items one by one but gets no data
                    // binding, so a new ILR row shows no synset until Enter binds search results
                    // to it.
                    if (c.GetType() == typeof(System.Windows.Forms.ComboBox))
                    {
                        ComboBox myCombo = new ComboBox();
                        myCombo.Name = Ime;
                        myCombo.Top = c.Top + c.Height + 5;
                        myCombo.Left = c.Left;
                        myCombo.Width = c.Width;
                        myCombo.Height = c.Height;
                        myCombo.Tag = c.Tag;
                        if (Ime=="ILR") myCombo.KeyUp += new KeyEventHandler(this.cboILR_KeyUp);

                        ComboBox myRes = (ComboBox)c;
                        for (int i = 0; i <= myRes.Items.Count - 1; i++) myCombo.Items.Add(myRes.Items[i]);

                        this.tpEdit.Controls.Add(myCombo);
                        myArr.Add(myCombo);
                    }
                    // Copied buttons keep their text and handler by cutting "Add" or "Del" out of
                    // the original's name, and they sit 25 pixels lower.
                    if (c.GetType() == typeof(System.Windows.Forms.Button)) 
                        this.AddButton(c.Text, c.Name.Substring(3, 3), 
                            this.tpEdit.Controls, new Point(c.Location.X, c.Location.Y + HEIGHT_PER_LINE +5), c.Tag.ToString());
                }
                this.Refresh();
            }
        }

        /// <summary>
        /// Removes one row of a repeating field by hiding the controls that share the clicked -
        /// button's Top.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            int iBtn = 0;
            // Counts the visible buttons one row above or below this one, 25 pixels away, so the
            // last row that is left can never be removed.
            foreach (Control c in this.tpEdit.Controls)
                if (c.Top == ((Button)sender).Top + HEIGHT_PER_LINE + 5 && c.GetType() == typeof(System.Windows.Forms.Button) && c.Visible || 
                    c.Top == ((Button)sender).Top - HEIGHT_PER_LINE - 5 && c.GetType() == typeof(System.Windows.Forms.Button) && c.Visible) iBtn++;
            if (iBtn > 0)
            {
                foreach (Control c in this.tpEdit.Controls)
                {                  
                    // Example with the button at Top 70: controls above it stay where they are,
                    // controls at exactly 70 are cleared and hidden, and controls below move up 25
                    // to close the gap.
                    if (c.Top < ((Button)sender).Top)
                    { } // samo se jos ide dalje dok se ne pomere svi control-i
                    else if (c.Top == ((Button)sender).Top)
                    {
                        // Rows are hidden and cleared instead of removed, and the controls below
                        // move up by 25; the update skips hidden boxes.
                        if (c.GetType() != typeof(System.Windows.Forms.Button)) c.Text = "";
                        c.Visible = false;
                    }
                    else c.Top -= 25;
                }
            }
        }

        private void btnGoTo_Click(object sender, System.EventArgs e) 
        {
            MessageBox.Show("GoTo");
        }

        private void btnInfo_Click(object sender, System.EventArgs e) { }
        #endregion


        #region Handlers
        private void tpEdit_Click(object sender, System.EventArgs e) { }

        /// <summary>
        /// On an ILR combo, F1 shows a hint, Enter searches for the typed literal, and F2 opens the
        /// selected synset in a new form.
        /// </summary>
        private void cboILR_KeyUp(object sender, KeyEventArgs e) 
        {
            ComboBox myCombo = (ComboBox)sender;
            if (e.KeyCode == Keys.F1)
                System.Windows.Forms.Help.ShowPopup(myCombo, "Enter literal to find! F2 - open ILR synset!",
                    this.PointToScreen(new Point(myCombo.Right,
                    myCombo.Bottom + (int)(myCombo.Height * 1.5))));

            if (e.KeyCode == Keys.Enter)
            {
                // Enter replaces the list with the synsets that NizSinsetova finds for the typed
                // text; the combo shows Literals and stores ID.
                myCombo.DataSource = xDocWN.NizSinsetova(myCombo.Text);
                myCombo.DisplayMember = "Literals";
                myCombo.ValueMember = "ID";
            }

            // F2 needs a bound and selected synset. OtvoriSynsetForm opens nothing when that ID is
            // not in the document.
            if (e.KeyCode == Keys.F2)
                OtvoriSynsetForm(myCombo.SelectedValue.ToString(), this.xDocWN);
        }

        private void txtLiteral_KeyUp(object sender, KeyEventArgs e) 
        {
            TextBox myText = (TextBox)sender;
            if (e.KeyCode == Keys.F1)
            {
                // Remembers which box started the lookup before searching, and strips every "?"
                // from the search text.
                this.txtPrevodiSe = myText;
                nadjiPrevodZa(myText.Text.Replace("?", ""));
            }
            if (e.KeyCode == Keys.F2)
            {
                string strPop = "Used: ";
                // F2 finds every literal in the whole document with exactly this text, quoted by
                // WordNet.XPathLiteral, and lists the SENSE of each one whose synset has the same
                // POS as this one, this synset included.
                XmlNodeList myUsedNode = CurrentSynset.Cvor.OwnerDocument.SelectNodes("//SYNSET/SYNONYM/LITERAL[child::text()=" + WordNet.XPathLiteral(myText.Text) + "]");
                foreach (XmlNode myNode in myUsedNode)
                    if (CurrentSynset.Cvor.SelectSingleNode("POS").InnerText == myNode.SelectSingleNode("../../POS").InnerText ) 
                        strPop += myNode.SelectSingleNode("SENSE").InnerText + "  ";               
                System.Windows.Forms.Help.ShowPopup(myText, strPop,
                    this.PointToScreen(new Point(myText.Right,
                    myText.Bottom + (int)(myText.Height * 1.5))));
            } 
            
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Do you want to DELETE SYNSET ?", "WN Dict Auto",
                   System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) ==
                   System.Windows.Forms.DialogResult.Yes)
            {
                // Takes the synset out of the in-memory document only; nothing is written to disk
                // here.
                CurrentSynset.Cvor.ParentNode.RemoveChild(CurrentSynset.Cvor);
                // Disposing closes the window right after the node is removed, so nothing else in
                // the form runs against the removed synset.
                this.Dispose(); 
            }
        }
        
 #endregion
        #region PopuniTxtovaISinset

        /// <summary>
        /// Does in one step what txtBoxDef, arrLstDef and strPathDef do together: records the box
        /// under its field, appends list fields to their list, and returns the list and the path
        /// through ref. Unknown names leave all three ref values as they were.
        /// </summary>
        private void PopuniTxtSS(string Ime, ref string strPath, ref TextBox myText, ref ArrayList arrLst)
        {
            switch (Ime)
            {
                case "ID":
                    this.txtID = myText;
                    strPath = "ID"; break;
                case "DEF":
                    this.txtDEF = myText;
                    strPath = "DEF"; break;
                case "SEM":
                    this.txtSEM = myText;
                    strPath = "SEM"; break;
                case "USAGE":
                    this.txtUSAGE.Add(myText);
                    arrLst = this.txtUSAGE;
                    strPath = "USAGE"; break;
                case "SNOTE":
                    this.txtSNOTE.Add(myText);
                    arrLst = this.txtSNOTE;
                    strPath = "SNOTE"; break;
                case "LITERAL":
                    this.txtLITERAL.Add(myText);
                    arrLst = this.txtLITERAL;
                    strPath = "SYNONYM/LITERAL/child::text()"; break;
                case "SENSE":
                    this.txtSENSE.Add(myText);
                    arrLst = this.txtSENSE;
                    strPath = "SYNONYM/LITERAL/SENSE"; break;
                case "LNOTE":
                    this.txtLNOTE.Add(myText);
                    arrLst = this.txtLNOTE;
                    strPath = "SYNONYM/LITERAL/LNOTE"; break;
                case "STAMP":
                    this.txtSTAMP = myText;
                    strPath = "STAMP"; break;
                default: break;
            }
        }

        /// <summary>
        /// The combo counterpart of PopuniTxtSS for POS, ILR, TYPE and BCS, returning the XPath
        /// and, for ILR and TYPE, the list through ref.
        /// </summary>
        private void PopuniCboSS(string Ime, ref string strPath, ref ComboBox myCombo, ref ArrayList arrLst)
        {
            switch (Ime)
            {
                case "POS":
                    this.cboPOS = myCombo;
                    strPath = "POS"; break;
                case "ILR":
                    this.cboILR.Add(myCombo);
                    arrLst = this.cboILR;
                    strPath = "ILR/child::text()"; break;
                case "TYPE":
                    this.cboTYPE.Add(myCombo);
                    arrLst = this.cboTYPE;
                    strPath = "ILR/TYPE"; break;
                case "BCS":
                    this.cboBCS = myCombo;
                    strPath = "BCS"; break;
                default: break;
            }
        }	
        #endregion
        #region Dio koji pravi vjestacko drvo
        /// <summary>
        /// Each tree node's Tag is read as a synset ID, so selecting any node, the red root
        /// included, opens that synset in another form.
        /// </summary>
        private void trvHHSrp_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            this.OtvoriSynsetForm(e.Node.Tag.ToString(), xDocWN);

        }

        /// <summary>
        /// Opens a new, independent window that shares this form's document and data set; every
        /// call opens another window. The ID is placed inside single quotes in the XPath, and an
        /// unknown ID opens nothing.
        /// </summary>
        private void OtvoriSynsetForm(string SynsetID, WordNet XDocWN)
        {
            XmlNode nSynset = XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='" + SynsetID + "']");
            if (nSynset != null)
            {
                frmSynset oSynset = new frmSynset();
                oSynset.xDocWN = XDocWN;
                oSynset.mydsWN = mydsWN;
                oSynset.CurrentSynset = new Synset(nSynset);
                oSynset.Show();
            }
        }
        #endregion

        #region Update , Save, Delete  dogadjaji
        /// <summary>
        /// Writes the edit controls back into CurrentSynset.Cvor in memory only. DEF, SEM, USAGE,
        /// SNOTE, literals with their SENSE and LNOTE, ILR with TYPE, and STAMP are written; ID,
        /// POS and BCS are not.
        /// </summary>
        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            PostaviVrednost("DEF", txtDEF);
            PostaviVrednost("SEM", txtSEM);
            
            // Each list is cleared from the node first and then rebuilt only from boxes that are
            // still visible, since btnDel_Click hides rows instead of removing them. Empty USAGE
            // and SNOTE boxes are dropped.
            CurrentSynset.Cvor = xDocWN.ObrisiIzCvora(CurrentSynset.Cvor, "USAGE");
            foreach (TextBox t in txtUSAGE)
                if (t.Visible && t.Text != "")
                    xDocWN.InsertTextNode(xDocWN.XDoc, CurrentSynset.Cvor, "USAGE", t.Text);

            CurrentSynset.Cvor = xDocWN.ObrisiIzCvora(CurrentSynset.Cvor, "SNOTE");
            foreach (TextBox t in txtSNOTE)
                if (t.Visible && t.Text != "") 
                    xDocWN.InsertTextNode(xDocWN.XDoc, CurrentSynset.Cvor, "SNOTE", t.Text);

            CurrentSynset.Cvor = xDocWN.ObrisiIzCvora(CurrentSynset.Cvor, "SYNONYM/LITERAL");
            // New LITERAL elements go under the synset's existing SYNONYM element, which must be
            // present.
            XmlNode nSyn = CurrentSynset.Cvor.SelectSingleNode("SYNONYM");
            XmlNode myChild;
            // Example of the pairing: with literal boxes at Top 40 and 65, the SENSE box at Top 65
            // goes with the second literal.
            foreach (TextBox t in txtLITERAL)
                if (t.Visible) 
                {
                    myChild = xDocWN.InsertTextNode(xDocWN.XDoc, nSyn, "LITERAL", t.Text);
                    // SENSE and LNOTE boxes are matched to a literal by having the same Top. If
                    // none lines up, the literal's own box is returned and its text is written
                    // again.
                    xDocWN.InsertTextNode(xDocWN.XDoc, myChild, "SENSE", OdgovarajuciTextBox(t, this.txtSENSE).Text);
                    xDocWN.InsertTextNode(xDocWN.XDoc, myChild, "LNOTE", OdgovarajuciTextBox(t, this.txtLNOTE).Text);
                }
            
            CurrentSynset.Cvor = xDocWN.ObrisiIzCvora(CurrentSynset.Cvor, "ILR");
            XmlNode mySibling;
            foreach (ComboBox t in cboILR)
                if (t.Visible && t.SelectedValue != null) 
                {
                    // Stores the ID bound to the combo, not its displayed literal text. A combo
                    // with no synset chosen (a new row before Enter) has no SelectedValue and is
                    // dropped.
                    mySibling = xDocWN.InsertTextNode(xDocWN.XDoc, CurrentSynset.Cvor, "ILR",  t.SelectedValue.ToString());
                    xDocWN.InsertTextNode(xDocWN.XDoc, mySibling, "TYPE", OdgovarajuciComboBox(t, this.cboTYPE).Text);
                }
            PostaviVrednost("STAMP", txtSTAMP);
        }

        /// <summary>
        /// Sets a single child element from a box: it is created when missing, replaced when
        /// present, and removed when the box is empty.
        /// </summary>
        private void PostaviVrednost(string Tag, TextBox txt) 
        {
            // Only the first child with this name is touched. Example: no DEF and a box reading
            // "x" creates DEF; an existing DEF and an empty box removes it.
            XmlNode cNodeStay = CurrentSynset.Cvor.SelectSingleNode(Tag);
            if (cNodeStay == null) {
                if (txt.Text != "" && txt.Text != null) xDocWN.InsertTextNode(xDocWN.XDoc, CurrentSynset.Cvor, Tag, txt.Text); 
            }
            else {
                if (txt.Text != "" && txt.Text != null) cNodeStay.InnerText = txt.Text;
                else CurrentSynset.Cvor.RemoveChild(cNodeStay);
            }
        }

        /// <summary>
        /// Returns the last box in the list whose Top equals txt's Top, or txt itself when none
        /// does. Hidden boxes can match too.
        /// </summary>
        private TextBox OdgovarajuciTextBox(TextBox txt, ArrayList arrLst)
        {
            TextBox retTxt = txt;
            foreach (TextBox t in arrLst)
                if (txt.Top == t.Top) retTxt = t;
            return retTxt;
        }

        /// <summary>
        /// Same Top matching as OdgovarajuciTextBox, used to pair each ILR combo with its TYPE
        /// combo.
        /// </summary>
        private ComboBox OdgovarajuciComboBox(ComboBox cbo, ArrayList arrLst)
        {
            ComboBox retCbo = cbo;
            foreach (ComboBox t in arrLst)
                if (cbo.Top == t.Top) retCbo = t;
            return retCbo;
        }

        #endregion

        #region Traze prevode-u novom prozoru
        /// <summary>
        /// The LIKE pattern matches any Eng value that contains the text, so searching "run" also
        /// finds "rerun"; results are sorted by rb.
        /// </summary>
        private void nadjiPrevodZa(string orig)
        {
            try
            {
                // Single quotes in the search text are doubled so they stay inside the LIKE
                // pattern. A filter error shows "No match found!", but an empty result just shows
                // an empty grid.
                DataView myDataView = new DataView(mydsWN.Dictionary, "Eng LIKE '%" + orig.Replace("'", "''") + "%'", "rb", DataViewRowState.CurrentRows);

                grdDict.DataSource = myDataView;
                grdDict.Visible = true;
                grdDict.BringToFront();
                // The grid is placed just below and to the right of the literal box that asked for
                // the lookup, which txtLiteral_KeyUp stores in txtPrevodiSe.
                grdDict.Location = new System.Drawing.Point(txtPrevodiSe.Right, this.txtPrevodiSe.Bottom);
            }
            catch { MessageBox.Show("No match found!"); }
        }

        private void lstDict_SelectedIndexChanged(object sender, System.EventArgs e){}

        /// <summary>
        /// The point where the left button went down on the grid, in the grid's own coordinates.
        /// MoveNow marks a drag in progress between MouseDown and MouseUp.
        /// </summary>
        Point PocTacka;
        Boolean MoveNow = false;

        private void grdDict_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveNow = true;
                PocTacka.X = e.X;
                PocTacka.Y = e.Y;

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// Example: pressing at (10,10) and releasing at (40,25) moves the grid 30 pixels right and
        /// 15 down.
        /// </summary>
        private void grdDict_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && MoveNow)
            {
                // The grid is moved by how far the mouse travelled between press and release,
                // measured in the grid's own coordinates.
                grdDict.Left = grdDict.Left + (e.X - PocTacka.X);
                grdDict.Top = grdDict.Top + (e.Y - PocTacka.Y);
                MoveNow = false;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        private void contextMenu1_Popup(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Shows only Srp (90 pixels) and Eng (120 pixels) when the grid is bound to the Dictionary
        /// table's rows.
        /// </summary>
        private void FormatGrdDict()
        {
            DataGridTableStyle ts1 = new DataGridTableStyle();

            ts1.MappingName = "Dictionary";
            DataGridColumnStyle cs1 = new DataGridTextBoxColumn();
            // Srp is listed first, so it is column 0, the value mnuSelect_Click copies into the
            // literal box.
            cs1.MappingName = "Srp";
            cs1.HeaderText = "Srp";
            cs1.Width = 90;
            ts1.GridColumnStyles.Add(cs1);
            DataGridColumnStyle cs2 = new DataGridTextBoxColumn();
            cs2.MappingName = "Eng";
            cs2.HeaderText = "Eng";
            cs2.Width = 120;
            ts1.GridColumnStyles.Add(cs2);

            grdDict.TableStyles.Add(ts1);
        }

        private void mnuSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.grdDict.Visible = false;
                int i = grdDict.CurrentRowIndex;
                // Copies column 0 of the selected row into the literal box that asked for the
                // lookup; any error is ignored and the grid is still hidden.
                this.txtPrevodiSe.Text = grdDict[i, 0].ToString();
            }
            catch { }
        }

        private void mnuCancel_Click(object sender, System.EventArgs e)
        {
            this.grdDict.Visible = false;
        }

        private void grdDict_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
        {
        }

        #endregion

        #region Intex Graph
        /// <summary>
        /// frmMain.strGrafTemplate must already be loaded; Replace swaps every "&lt;***&gt;" in it,
        /// not just the first.
        /// </summary>
        private void btnShowGraf_Click(object sender, System.EventArgs e)
        {
            // The graph template's "<***>" placeholder is replaced with this synset's graph text.
            this.txtGrafOut.Text = frmMain.strGrafTemplate.Replace("<***>", CurrentSynset.TextZaIntexGraf());

        }

        /// <summary>
        /// Suggests ID.grf in the program's folder. The graph text is written with a trailing
        /// newline, and a file that already exists is overwritten.
        /// </summary>
        private void btnSaveGraf_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Intex (*.grf)|*.grf|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.InitialDirectory = Application.StartupPath;
            saveFileDialog1.FileName = CurrentSynset.ID + ".grf";
            saveFileDialog1.Title = "Intex GRF file";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string mySynsetGrf = saveFileDialog1.FileName;
                // Opening the file happens outside the try, so a path that cannot be opened throws
                // instead of showing the message.
                StreamWriter sw = new StreamWriter(mySynsetGrf);
                try
                {
                    sw.WriteLine(this.txtGrafOut.Text);
                    sw.Close();
                }
                catch (Exception myExc)
                { System.Windows.Forms.MessageBox.Show("File could not be writen.Exception: " + myExc.Message); }
            }
        }

        #endregion

        #region Intex SEM
        /// <summary>
        /// Gives xDocWN.HHSemantika an empty table with Literals and SEM columns to fill for this
        /// synset's node, and binds whatever it returns. txtLiterals then gets each literal quoted,
        /// with doubled quotes, followed by ", ": for O'Neil and dog that is 'O''Neil', 'dog', .
        /// </summary>
        private void btnFindHHSem_Click(object sender, System.EventArgs e)
        {
            DataTable myTable = new DataTable();
            myTable.Columns.Add(new DataColumn("Literals", typeof(string)));
            myTable.Columns.Add(new DataColumn("SEM", typeof(string)));
            this.FormatGrdHHSem();
            grdSem.DataSource = xDocWN.HHSemantika(myTable, CurrentSynset.Cvor);
            this.txtLiterals.Text = "";
            foreach (string r in CurrentSynset.LiteralsArray)
                this.txtLiterals.Text = this.txtLiterals.Text + "'" + r.Replace("'", "''") + "', ";

        }

        /// <summary>
        /// Earlier styles are cleared first so repeated clicks keep a single style. SEM is the
        /// second column, index 1, which btnGenerate_Click reads.
        /// </summary>
        private void FormatGrdHHSem()
        {
            DataGridTableStyle ts1 = new DataGridTableStyle();

            DataGridColumnStyle myLit = new DataGridTextBoxColumn();
            myLit.MappingName = "Literals";
            myLit.HeaderText = "Literals";
            myLit.Width = 380;
            ts1.GridColumnStyles.Add(myLit);

            DataGridColumnStyle mySem = new DataGridTextBoxColumn();
            mySem.MappingName = "SEM";
            mySem.HeaderText = "SEM";
            mySem.Width = 40;
            mySem.ReadOnly = false;
            ts1.GridColumnStyles.Add(mySem);
            grdSem.TableStyles.Clear();
            grdSem.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Needs btnFindHHSem_Click to have bound a DataTable first. Example: rows with SEM Hum,
        /// Conc and Hum give "+Hum+Conc".
        /// </summary>
        private void btnGenerate_Click(object sender, System.EventArgs e)
        {
            this.txtUkSem.Text = "";
            DataTable myTable = (DataTable)grdSem.DataSource;
            grdSem.ReadOnly = false;
            for (int i = 0; i < myTable.Rows.Count; i++)
                if (this.grdSem[i, 1].ToString().Length > 0)
                {
                    // Reads back what has been built so far, so a marker seen in several rows is
                    // added only once. The result always starts with "+", which gives an empty
                    // first item when it is split.
                    string[] mySem = this.txtUkSem.Text.Split(new char[] { '+' });
                    if (Array.IndexOf(mySem, this.grdSem[i, 1].ToString()) == -1)
                        this.txtUkSem.Text += "+" + this.grdSem[i, 1].ToString();
                }
        }

        /// <summary>
        /// Needs btnIntexLit_Click to have bound a DataView first. Each marker is appended to
        /// column 3 unless it is already among the cell's "+" parts: "+Hum+Conc" on "N+Hum" gives
        /// "N+Hum+Conc". Edits go through the view into frmMain.mydsDictWN.Dictionary.
        /// </summary>
        private void btnUpdateTable_Click(object sender, System.EventArgs e)
        {
            //append the generated semantics to each row of grdIntex
            string[] strSem = this.txtUkSem.Text.Split(new char[] { '+' });
            DataView myDataView = (DataView)grdIntex.DataSource;
            for (int k = 0; k < myDataView.Count; k++)
            {
                foreach (string strNewSem in strSem)
                    if (Array.IndexOf(grdIntex[k, 3].ToString().Split(new char[] { '+' }), strNewSem) == -1 && strNewSem.Length > 0)
                        grdIntex[k, 3] = grdIntex[k, 3] + "+" + strNewSem;
            }
        }

        private void btnUpdateIntex_Click(object sender, System.EventArgs e)
        {
            // Runs one save dialog per dictionary, numbered from 1 to frmMain.rbDict, and each
            // IntexSave writes only the rows whose DictID equals that number.
            for (int i = 1; i <= frmMain.rbDict; i++) IntexSave(i);
        }

        /// <summary>
        /// frmMain.strIntexDict holds one path per dictionary at index rbDict minus 1. Each line is
        /// Literal, a comma and LNote, so a row dog / N+Hum is written as "dog,N+Hum".
        /// </summary>
        private void IntexSave(int rbDict)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Dictionary (*.dic)|*.dic|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            // The dialog starts in the folder of the loaded dictionary, with its file name.
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(frmMain.strIntexDict[rbDict - 1]);
            saveFileDialog1.FileName = Path.GetFileName(frmMain.strIntexDict[rbDict - 1]);
            saveFileDialog1.Title = "Save Intex Dictionary";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string myIntexDictionary = saveFileDialog1.FileName;
                // If a DictID is not an integer, the loop stops at that row and shows the message,
                // and the lines written before it stay in the file because finally closes the
                // writer.
                StreamWriter sw = new StreamWriter(myIntexDictionary);
                DataTable myTable = frmMain.mydsDictWN.Dictionary;
                try
                {
                    foreach (DataRow r in myTable.Rows)
                        if (int.Parse(r["DictID"].ToString()) == rbDict)
                            sw.WriteLine(r["Literal"].ToString() + "," + r["LNote"].ToString());
                }
                catch (Exception myExc)
                { System.Windows.Forms.MessageBox.Show("File could not be writen.Exception: " + myExc.Message); }
                finally
                { sw.Close(); }
            }
        }

        private void btnIntexLit_Click(object sender, System.EventArgs e)
        {
            // Builds an IN list from the quoted literals in txtLiterals, each already followed by
            // ", ", so the trailing '' closes the list; with an empty box the filter becomes IN
            // ('') and matches no real literal. Only the second character of the POS string is
            // compared.
            string strFilter = "trim(Literal) IN (" + this.txtLiterals.Text + " '') AND POS='" + this.CurrentSynset.POS().Substring(1, 1) + "'";
            // Sorted by Literal. The view follows later changes to the table, so matching rows
            // added by btnNewIntexRow_Click show up in the grid.
            DataView myDataView = new DataView(frmMain.mydsDictWN.Dictionary, strFilter, "Literal", DataViewRowState.CurrentRows);
            grdIntex.DataSource = myDataView;
        }

        #endregion (Intex SEM)

        #region Find Intex LNOTE
        private void btnNewIntexRow_Click(object sender, System.EventArgs e)
        {
            DataTable myTable = frmMain.mydsDictWN.Dictionary;
            // The grid's current row is the one copied; btnIntexLit_Click must have bound the grid
            // first.
            int rowIndex = grdIntex.CurrentRowIndex;
            string strLiteral = this.grdIntex[rowIndex, 0].ToString();
            int m = myTable.Rows.Count;
            // Column 4 of the selected grid row must hold an integer, or int.Parse throws and no
            // row is added.
            int xPOS = int.Parse(this.grdIntex[rowIndex, 4].ToString());
            // The copied row's second column is set to the table's row count plus one, so with 120
            // rows the new value is 121. The other columns copy columns 2, 3 and 4 of the selected
            // grid row.
            myTable.Rows.Add(new object[] { strLiteral, ++m, this.grdIntex[rowIndex, 2].ToString(), this.grdIntex[rowIndex, 3].ToString(), xPOS });
        }

        private void UpariIzWN()
        {
            XmlNodeList myLits = CurrentSynset.Cvor.SelectNodes("SYNONYM/LITERAL");
            // The literal view is filled only the first time; later clicks reuse the rows built
            // then and do not pick up literals changed since.
            if (dt == null)
            {
                dt = mydsDictWN.LiteralView;
                dt.Clear();
                foreach (XmlNode n in myLits)
                    PopuniLvr(n);
            }

            // set the parameters
            DictWnSrp.frmWNDic myLitNoteDlg = new DictWnSrp.frmWNDic();
            myLitNoteDlg.mydsWN = this.mydsDictWN;
            myLitNoteDlg.XDoc = this.xDocWN.XDoc;
            myLitNoteDlg.XNodes = myLits;
            myLitNoteDlg.ShowDialog();

            this.txtXMLSynsetSrp.Text = CurrentSynset.StringXMLSynset();
            int nLits = txtLITERAL.Count;
            string strLit = "";
            // The LITERAL and LNOTE lists are matched by index, so both must hold the same number
            // of boxes; a literal with no LNOTE node keeps the text already in its box.
            for (int i = 0; i < nLits; i++)
            {
                strLit = ((TextBox)txtLITERAL[i]).Text;
                TextBox myLnote = (TextBox)txtLNOTE[i];
                // The literal is found by its exact text, so a box edited since the last update
                // may match nothing and keep its text.
                XmlNode myLnoteIn = CurrentSynset.Cvor.SelectSingleNode("SYNONYM/LITERAL[child::text()=" + WordNet.XPathLiteral(strLit) + "]/LNOTE");
                if (myLnoteIn != null)
                    myLnote.Text = myLnoteIn.InnerText;
            }
        }

        /// <summary>
        /// Builds one LiteralView row for a LITERAL node, whose grandparent is the synset, and adds
        /// the LNotes rows that belong to it.
        /// </summary>
        private void PopuniLvr(XmlNode XNode)
        {
            DictWnSrp.dsWN.LiteralViewRow myLvr;
            XmlNode myPar = XNode.ParentNode.ParentNode;
            myLvr = mydsDictWN.LiteralView.NewLiteralViewRow();

            // ID and POS are required on the synset; DEF, SENSE and LNOTE fall back to empty text
            // when they are missing.
            myLvr.SynsetID = myPar.SelectSingleNode("ID").InnerText;
            myLvr.Def = (myPar.SelectSingleNode("DEF") == null) ? "" : myPar.SelectSingleNode("DEF").InnerText;
            // Cuts the literal's inner XML at the first SENSE tag and then at the first LNOTE tag,
            // leaving only the literal's own text.
            myLvr.LiteralText = SkloniTagLiteralu("<LNOTE>",
                SkloniTagLiteralu("<SENSE>", XNode.InnerXml));
            myLvr.Sense = (XNode.SelectSingleNode("SENSE") == null) ? "" : XNode.SelectSingleNode("SENSE").InnerText;
            myLvr.LnoteIn = (XNode.SelectSingleNode("LNOTE") == null) ? "" : XNode.SelectSingleNode("LNOTE").InnerText;
            
            string strLit = myLvr.LiteralText;
            string strPos = XNode.ParentNode.ParentNode.SelectSingleNode("POS").InnerText;
            // Verb literals lose the word " se" before the lookup, so "bojati se" is looked up as
            // "bojati".
            if (strPos=="v" || strPos=="V") strLit = System.Text.RegularExpressions.Regex.Replace(strLit, @" se\b", "");
            myLvr.LnoteDic = this.findLNOTE(strLit, strPos);
            // Splitting "" gives one empty item, which is why the empty case is handled apart.
            // "N+Hum/N+Conc" gives two candidates, so NoOfLnote is 2 and LnoteOut stays empty
            // unless the literal already has an LNOTE; with no match, LnoteOut becomes "nema".
            string[] strArr = myLvr.LnoteDic.Split(new char[] { '/' });
            // With no dictionary match, NoOfLnote is set to 0 and the text "nema" stands in, and
            // the "nema" check below treats that the same as no note.
            if (myLvr.LnoteDic == "") 
            {
                myLvr.NoOfLnote = 0;
                myLvr.LnoteDic = "nema";
            }
            else
                myLvr.NoOfLnote = strArr.GetLength(0);

            // An LNOTE already on the literal wins unless it is empty or "nema". Otherwise a
            // dictionary match is used only when there are fewer than two candidates; with two or
            // more the output stays empty so one can be picked.
            myLvr.LnoteOut = (myLvr.LnoteIn != "nema" && myLvr.LnoteIn != "") ? myLvr.LnoteIn : 
                (myLvr.NoOfLnote < 2) ? myLvr.LnoteDic : "";

            mydsDictWN.LiteralView.AddLiteralViewRow(myLvr);                       
            // Every literal always gets a "nema" note row first, followed by one row per
            // dictionary candidate.
            mydsDictWN.LNotes.AddLNotesRow("nema", myLvr);
            
            // strArr was split before LnoteDic was changed, so with no match this loop adds one
            // row with empty text after the "nema" row.
            foreach (string strLnote in strArr) 
                mydsDictWN.LNotes.AddLNotesRow(strLnote, myLvr);
        }

        /// <summary>
        /// Returns the text before the first occurrence of strTag, or all of it when the tag is
        /// absent: "dog&lt;SENSE&gt;1&lt;/SENSE&gt;" cut at "&lt;SENSE&gt;" gives "dog".
        /// </summary>
        private string SkloniTagLiteralu(string strTag, string lit)
        {
            int iInd;
            if ((iInd = lit.IndexOf(strTag)) > -1)
                return lit.Substring(0, iInd);
            else
                return lit;
        }

        private string findLNOTE(string strLit, string POS)
        {
            // Doubles any single quote in the literal so it does not end the filter string early;
            // POS is inserted as given.
            string strFilter = "Literal='" + strLit.Replace("'", "''") + "' AND POS='" + POS + "'";
            // Exact match on Literal and POS in frmMain's shared dictionary table; column 3 of
            // each match, in Literal order, is collected.
            DataView myLnotesView = new DataView(frmMain.mydsDictWN.Dictionary, strFilter, "Literal", DataViewRowState.CurrentRows);
            string strret = "";
            foreach (DataRowView myRowView in myLnotesView)
            {
                // Joins all matches with "/", so two dictionary rows give "a/b", which is split on
                // "/" again by the caller.
                if (strret != "") strret = strret + "/";
                strret = strret + myRowView[3].ToString();
            }
            return strret;
        }
        

		/// <summary>
		/// The Edit tab's LNOTE button runs the whole pairing through UpariIzWN.
		/// </summary>
		private void btnLNoteIntex_Click(object sender, System.EventArgs e)
		{
			UpariIzWN();
		}
        #endregion

    }
    //end class frmSynset
}
//end namespace
