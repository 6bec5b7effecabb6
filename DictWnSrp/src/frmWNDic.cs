/*
 * A Windows Forms editor that lists rows of the LiteralView table in a grid and in bound text
 * boxes, and writes a chosen LNOTE value back into XML nodes. Picking a row filter binds every
 * control to the table's default view and filters it. Each move of the current row rebuilds the
 * LNOTE choice list from the row's dictionary notes. Once the user clicks that list, the chosen
 * entry is copied into LnoteOut. The update button walks XNodes and replaces each node's LNOTE
 * child with the LnoteOut found for its synset ID and literal text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;


namespace DictWnSrp
{
	/// <summary>
	/// Summary description for frmWNDic.
	/// </summary>
	public class frmWNDic : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the LiteralView table that the grid, the filters and the save lookup all read.
		/// </summary>
		public dsWN mydsWN = new dsWN();
		/// <summary>
		/// Used only to create the LNOTE elements during a save.
		/// </summary>
		public XmlDocument XDoc = new System.Xml.XmlDocument();
		/// <summary>
		/// Not assigned in this class. It must be set from outside before the update button is
		/// pressed.
		/// </summary>
		public XmlNodeList XNodes;
		/// <summary>
		/// Null until the first filter choice assigns the table's default view.
		/// </summary>
		private DataView dv;
		/// <summary>
		/// Gates the write from the LNOTE combo into txtLNoteOut; see
		/// cboLNote_SelectedIndexChanged.
		/// </summary>
		public bool cboClick=false;
		private System.Windows.Forms.GroupBox grpLiteral;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.ComboBox cboLNote;
		private System.Windows.Forms.TextBox txtNoOfLNotes;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtSense;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtLiteral;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DataGrid grdWN;
		private System.Windows.Forms.TextBox txtLNoteIn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLNoteDic;
		private System.Windows.Forms.TextBox txtLNoteOut;
		private System.Windows.Forms.Button btnSave;

		protected internal System.Windows.Forms.ProgressBar progbar;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox cboFilter;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtDef;
		private System.Windows.Forms.TextBox txtSynsetID;
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.Container components = null;

		public frmWNDic()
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

		private void InitializeComponent()
		{
			this.grpLiteral = new System.Windows.Forms.GroupBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cboFilter = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.progbar = new System.Windows.Forms.ProgressBar();
			this.btnSave = new System.Windows.Forms.Button();
			this.txtLNoteOut = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLNoteDic = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.cboLNote = new System.Windows.Forms.ComboBox();
			this.txtNoOfLNotes = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtLNoteIn = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtSense = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtLiteral = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.grdWN = new System.Windows.Forms.DataGrid();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtDef = new System.Windows.Forms.TextBox();
			this.txtSynsetID = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.grpLiteral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdWN)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpLiteral
			// 
			this.grpLiteral.Controls.Add(this.groupBox1);
			this.grpLiteral.Controls.Add(this.cboFilter);
			this.grpLiteral.Controls.Add(this.label3);
			this.grpLiteral.Controls.Add(this.progbar);
			this.grpLiteral.Controls.Add(this.btnSave);
			this.grpLiteral.Controls.Add(this.txtLNoteOut);
			this.grpLiteral.Controls.Add(this.label2);
			this.grpLiteral.Controls.Add(this.txtLNoteDic);
			this.grpLiteral.Controls.Add(this.label1);
			this.grpLiteral.Controls.Add(this.label11);
			this.grpLiteral.Controls.Add(this.cboLNote);
			this.grpLiteral.Controls.Add(this.txtNoOfLNotes);
			this.grpLiteral.Controls.Add(this.label10);
			this.grpLiteral.Controls.Add(this.txtLNoteIn);
			this.grpLiteral.Controls.Add(this.label9);
			this.grpLiteral.Controls.Add(this.txtSense);
			this.grpLiteral.Controls.Add(this.label8);
			this.grpLiteral.Controls.Add(this.txtLiteral);
			this.grpLiteral.Controls.Add(this.label7);
			this.grpLiteral.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grpLiteral.Location = new System.Drawing.Point(0, 318);
			this.grpLiteral.Name = "grpLiteral";
			this.grpLiteral.Size = new System.Drawing.Size(696, 168);
			this.grpLiteral.TabIndex = 5;
			this.grpLiteral.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(8, 120);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(720, 8);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			// 
			// cboFilter
			// 
			this.cboFilter.Location = new System.Drawing.Point(144, 136);
			this.cboFilter.Name = "cboFilter";
			this.cboFilter.Size = new System.Drawing.Size(152, 21);
			this.cboFilter.TabIndex = 23;
			this.cboFilter.SelectedIndexChanged += new System.EventHandler(this.cboFilter_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label3.Location = new System.Drawing.Point(8, 136);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 16);
			this.label3.TabIndex = 22;
			this.label3.Text = "Row Filter";
			// 
			// progbar
			// 
			this.progbar.BackColor = System.Drawing.SystemColors.Control;
			this.progbar.Location = new System.Drawing.Point(528, 136);
			this.progbar.Name = "progbar";
			this.progbar.Size = new System.Drawing.Size(160, 24);
			this.progbar.Step = 1;
			this.progbar.TabIndex = 21;
			this.progbar.Text = "progbar";
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(408, 136);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(112, 24);
			this.btnSave.TabIndex = 20;
			this.btnSave.Text = "&Update synset";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// txtLNoteOut
			// 
			this.txtLNoteOut.Location = new System.Drawing.Point(464, 80);
			this.txtLNoteOut.Name = "txtLNoteOut";
			this.txtLNoteOut.Size = new System.Drawing.Size(224, 20);
			this.txtLNoteOut.TabIndex = 19;
			this.txtLNoteOut.Text = "";
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label2.Location = new System.Drawing.Point(464, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(224, 16);
			this.label2.TabIndex = 18;
			this.label2.Text = "LNote Output (WordNet)";
			// 
			// txtLNoteDic
			// 
			this.txtLNoteDic.Location = new System.Drawing.Point(192, 80);
			this.txtLNoteDic.Name = "txtLNoteDic";
			this.txtLNoteDic.Size = new System.Drawing.Size(272, 20);
			this.txtLNoteDic.TabIndex = 17;
			this.txtLNoteDic.Text = "";
			// 
			// label1
			// 
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Location = new System.Drawing.Point(192, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(272, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "LNote(s) Dictionary";
			// 
			// label11
			// 
			this.label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.label11.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.label11.Location = new System.Drawing.Point(464, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(224, 16);
			this.label11.TabIndex = 13;
			this.label11.Text = "Select LNote ";
			// 
			// cboLNote
			// 
			this.cboLNote.Location = new System.Drawing.Point(464, 32);
			this.cboLNote.Name = "cboLNote";
			this.cboLNote.Size = new System.Drawing.Size(224, 21);
			this.cboLNote.TabIndex = 12;
			this.cboLNote.Click += new System.EventHandler(this.cboLNote_Click);
			this.cboLNote.SelectedIndexChanged += new System.EventHandler(this.cboLNote_SelectedIndexChanged);
			// 
			// txtNoOfLNotes
			// 
			this.txtNoOfLNotes.Location = new System.Drawing.Point(368, 32);
			this.txtNoOfLNotes.Name = "txtNoOfLNotes";
			this.txtNoOfLNotes.Size = new System.Drawing.Size(96, 20);
			this.txtNoOfLNotes.TabIndex = 11;
			this.txtNoOfLNotes.Text = "";
			// 
			// label10
			// 
			this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label10.Location = new System.Drawing.Point(368, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 16);
			this.label10.TabIndex = 10;
			this.label10.Text = "NoOfLNotes";
			// 
			// txtLNoteIn
			// 
			this.txtLNoteIn.Location = new System.Drawing.Point(8, 80);
			this.txtLNoteIn.Name = "txtLNoteIn";
			this.txtLNoteIn.Size = new System.Drawing.Size(184, 20);
			this.txtLNoteIn.TabIndex = 9;
			this.txtLNoteIn.Text = "";
			// 
			// label9
			// 
			this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label9.Location = new System.Drawing.Point(8, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(184, 16);
			this.label9.TabIndex = 8;
			this.label9.Text = "LNote Input (WordNet)";
			// 
			// txtSense
			// 
			this.txtSense.Location = new System.Drawing.Point(192, 32);
			this.txtSense.Name = "txtSense";
			this.txtSense.ReadOnly = true;
			this.txtSense.Size = new System.Drawing.Size(176, 20);
			this.txtSense.TabIndex = 7;
			this.txtSense.Text = "";
			// 
			// label8
			// 
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label8.Location = new System.Drawing.Point(192, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(176, 16);
			this.label8.TabIndex = 6;
			this.label8.Text = "Sense";
			// 
			// txtLiteral
			// 
			this.txtLiteral.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtLiteral.ForeColor = System.Drawing.SystemColors.Highlight;
			this.txtLiteral.Location = new System.Drawing.Point(8, 32);
			this.txtLiteral.Name = "txtLiteral";
			this.txtLiteral.ReadOnly = true;
			this.txtLiteral.Size = new System.Drawing.Size(184, 20);
			this.txtLiteral.TabIndex = 5;
			this.txtLiteral.Text = "";
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label7.Location = new System.Drawing.Point(8, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(184, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "Literal";
			// 
			// grdWN
			// 
			this.grdWN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grdWN.DataMember = "";
			this.grdWN.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdWN.Location = new System.Drawing.Point(0, 64);
			this.grdWN.Name = "grdWN";
			this.grdWN.Size = new System.Drawing.Size(784, 256);
			this.grdWN.TabIndex = 4;
			this.grdWN.Navigate += new System.Windows.Forms.NavigateEventHandler(this.grdWN_Navigate);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.txtDef);
			this.groupBox2.Controls.Add(this.txtSynsetID);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Location = new System.Drawing.Point(0, 0);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(696, 64);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			// 
			// label6
			// 
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label6.Location = new System.Drawing.Point(136, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(552, 16);
			this.label6.TabIndex = 19;
			this.label6.Text = "Def";
			// 
			// txtDef
			// 
			this.txtDef.Location = new System.Drawing.Point(136, 32);
			this.txtDef.Name = "txtDef";
			this.txtDef.ReadOnly = true;
			this.txtDef.Size = new System.Drawing.Size(552, 20);
			this.txtDef.TabIndex = 18;
			this.txtDef.Text = "";
			// 
			// txtSynsetID
			// 
			this.txtSynsetID.Location = new System.Drawing.Point(8, 32);
			this.txtSynsetID.Name = "txtSynsetID";
			this.txtSynsetID.ReadOnly = true;
			this.txtSynsetID.Size = new System.Drawing.Size(128, 20);
			this.txtSynsetID.TabIndex = 17;
			this.txtSynsetID.Text = "";
			// 
			// label5
			// 
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Location = new System.Drawing.Point(8, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(128, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "Synset";
			// 
			// frmWNDic
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 486);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.grpLiteral);
			this.Controls.Add(this.grdWN);
			this.Name = "frmWNDic";
			this.Text = "WordNet Synset (LNote) update With Intex Dictionary";
			this.Load += new System.EventHandler(this.frmWNDic_Load);
			this.grpLiteral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdWN)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void btnFirst_Click(object sender, System.EventArgs e)
		{
			// Binding positions start at 0, so 1 selects the second row.
			BindingContext[mydsWN, "LiteralView"].Position = 1;
		}

		private void LiteralView_PositionChanged()
		{
		}
		
		/// <summary>
		/// Each control's bindings are cleared before one is added. Without that, a second call
		/// would add a second binding for the same Text property, and the framework throws on that.
		/// </summary>
		private void InitializeBindings()
		{
			
			grdWN.DataBindings.Clear();
			this.grdWN.DataSource = dv;
						
			
			txtSynsetID.DataBindings.Clear ();
            txtSynsetID.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"SynsetID" ) );
			
			txtDef.DataBindings.Clear ();
            txtDef.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"Def" ) );
						

			txtLiteral.DataBindings.Clear ();
            txtLiteral.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"LiteralText" ) );
			
			

			txtSense.DataBindings.Clear ();
            txtSense.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"Sense" ) );
			
			txtLNoteDic.DataBindings.Clear ();
            txtLNoteDic.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"LnoteDic" ) );
			
			txtNoOfLNotes.DataBindings.Clear ();
            txtNoOfLNotes.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"NoOfLnote" ) );
			
			txtLNoteIn.DataBindings.Clear ();
            txtLNoteIn.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"LnoteIn" ) );
			
			txtLNoteOut.DataBindings.Clear ();
            txtLNoteOut.DataBindings.Add(
				new Binding( 
				"Text", 
				dv, 
				"LnoteOut" ) );
			// For the same view the same currency manager comes back. Removing the handler before
			// adding it keeps exactly one subscription across repeated calls.
			BindingManagerBase myCurrencyManager = BindingContext[dv]; 
            myCurrencyManager.PositionChanged -= 
				new EventHandler(Position_Changed); 
            myCurrencyManager.PositionChanged += 
				new EventHandler(Position_Changed); 
			// Filled once here for the current row, because rebinding need not raise
			// PositionChanged.
			PopuniCboLNote();
		}

		private void Position_Changed(object sender, EventArgs e)
		{
			// Runs on every row change, so the choice list always follows the current row.
			PopuniCboLNote();
		}
		
		private void PopuniCboLNote()
		{

			// Cleared before the DataSource is replaced, so the selection events raised by
			// rebinding do not overwrite txtLNoteOut. Only a later user click lets a selection
			// write back.
			cboClick=false;
			string strLNote;
			strLNote = (txtLNoteDic.Text=="nema" ? "nema":txtLNoteDic.Text + "/nema")+"/*";
			cboLNote.DataSource =  strLNote.Split('/');
			cboLNote.DisplayMember = "LNote";
			// The "/" on both sides makes the search match a whole segment. If LnoteOut is not
			// among the choices, "*" is shown instead.
			cboLNote.Text = ("/" + strLNote).IndexOf("/" + txtLNoteOut.Text + "/")==(-1) ?"*": txtLNoteOut.Text;
		}
		
		

		private void frmWNDic_Load(object sender, System.EventArgs e)
		{
			
			// Each entry's index is the case number tested in cboFilter_SelectedIndexChanged, so
			// the order must not change.
			cboFilter.DataSource = new string[]{"All", "Not found in dictionary", "Exactly one match","More then one","Different LNOTE in dictionary and in WordNet"};
			cboFilter.DisplayMember= "Filter";
			FormatGrd();
		}

		
		/// <summary>
		/// Once a matching table style is present, only these six columns show. SynsetID and Def
		/// appear only in the text boxes above the grid.
		/// </summary>
		private void FormatGrd()
		{
			
			DataGridTableStyle dtstyle;
			dtstyle=new DataGridTableStyle();
			// Must equal the bound table name, or the grid ignores this style and shows default
			// columns.
			dtstyle.MappingName = "LiteralView";
			DataGridColumnStyle col=new DataGridTextBoxColumn();
			col.MappingName = "LiteralText";
			col.HeaderText = "Literal Text";
			col.Width = 170;
			dtstyle.GridColumnStyles.Add(col);

			col=new DataGridTextBoxColumn();
			col.MappingName = "Sense";
			col.HeaderText = "Sense";
			col.Width = 80;
			dtstyle.GridColumnStyles.Add(col);

			col=new DataGridTextBoxColumn();
			col.MappingName = "LnoteDic";
			col.HeaderText = "Lnote from Dict";
			col.Width = 100;
			dtstyle.GridColumnStyles.Add(col);

			col=new DataGridTextBoxColumn();
			col.MappingName = "NoOfLnote";
			col.HeaderText = "NoOfLnote";
			col.Width = 70;
			dtstyle.GridColumnStyles.Add(col);

			col=new DataGridTextBoxColumn();
			col.MappingName = "LnoteIn";
			col.HeaderText = "LnoteIn";
			col.Width = 100;
			dtstyle.GridColumnStyles.Add(col);

			col=new DataGridTextBoxColumn();
			col.MappingName = "LnoteOut";
			col.HeaderText = "LnoteOut";
			col.Width = 100;
			dtstyle.GridColumnStyles.Add(col);

			grdWN.TableStyles.Add(dtstyle);
			// Keeps the grid on LiteralView rows rather than letting it follow links to related
			// tables.
			grdWN.AllowNavigation = false;
		}

		private void cboLNote_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The write happens only once the user has clicked the combo; programmatic selection
			// changes leave LnoteOut untouched.
			if (cboLNote.SelectedIndex>-1 && cboClick)
				txtLNoteOut.Text = cboLNote.Text;
		}

		private void cboLNote_Click(object sender, System.EventArgs e)
		{
			// Set on each click and cleared again whenever PopuniCboLNote rebuilds the list.
			this.cboClick=true;
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			
			progbar.Minimum = 0 ;
			progbar.Value = 0;
			// XNodes must be assigned before saving. The bar advances one step per node.
			progbar.Maximum = XNodes.Count;
			// Every node is processed. A node that has no matching row in LiteralView gets "nema".
			foreach(XmlNode xNode in XNodes)
			{
				
				//find out appropriate LNOTE out
				//remove existing LNOTE
				//insert new LNOTE
				XmlNode LnoteNode = xNode.SelectSingleNode("LNOTE");
				// Only the first LNOTE child is removed before the new one is appended as the last
				// child.
				if (LnoteNode!=null)
					xNode.RemoveChild(LnoteNode);
				// Each node is expected two levels below a synset that has an ID child; any other
				// shape throws here.
				XmlNode xNodeSYNSET = xNode.ParentNode.ParentNode;
				string SynsetID = xNodeSYNSET.SelectSingleNode("ID").InnerText;
				// The lookup key is the node's inner XML cut before the first <SENSE>, then before
				// any <LNOTE>. For example, "dog<SENSE>1</SENSE>" gives "dog".
				string LiteralText=SkloniTagLiteralu("<LNOTE>", SkloniTagLiteralu("<SENSE>",xNode.InnerXml));
				// The new LNOTE holds either the matching row's LnoteOut or "nema".
				InsertTextNode(xNode, "LNOTE", findOutLnote(SynsetID, LiteralText));
				progbar.Value +=1;
			}
		}

		/// <summary>
		/// Appends &lt;strTag&gt;strText&lt;/strTag&gt; as the last child of xNode.
		/// </summary>
		private void InsertTextNode(XmlNode xNode, string strTag, string strText)
		{
			// The element comes from XDoc and the text from the node's own document. Both must be
			// the same document, or AppendChild throws.
			XmlNode xNodeLNote = XDoc.CreateElement(strTag);
			xNodeLNote.AppendChild(xNode.OwnerDocument.CreateTextNode(strText));
			xNode.AppendChild(xNodeLNote);
		}

		private string findOutLnote(string SynsetID, string LiteralText )
		{
			string s;
			DataView dvTemp;
			string strLnote;
			// Single quotes are doubled because the DataView filter syntax quotes strings with '.
			s="SynsetID='" + (SynsetID ?? "").Replace("'", "''") + "' AND LiteralText='" + (LiteralText ?? "").Replace("'", "''") + "'";
			// A separate view on the table, so the grid's current RowFilter does not limit the
			// lookup. CurrentRows includes edited and added rows and skips deleted ones.
			dvTemp =new DataView(mydsWN.Tables["LiteralView"], s, "", DataViewRowState.CurrentRows);
			// Any match found below overwrites this value, so an empty string is returned only
			// when the matching row's LnoteOut is itself empty.
			strLnote="";
			// No matching row writes "nema", the same marker the choice list uses.
			if (dvTemp.Count==0)
				strLnote="nema";
			else
			{
				// With several matching rows, the last one's LnoteOut wins.
				foreach (DataRowView drv in dvTemp)
					strLnote=drv["LnoteOut"].ToString();
			}
			return strLnote;
		}

		/// <summary>
		/// Returns the text before strTag. For example, "&lt;LNOTE&gt;" in
		/// "cat&lt;LNOTE&gt;x&lt;/LNOTE&gt;" gives "cat".
		/// </summary>
		private string SkloniTagLiteralu (string strTag, string lit)
			{
				int i2;
				// Ordinal position of the first occurrence. If the tag is absent, the text is
				// returned unchanged.
				i2 = lit.IndexOf(strTag);
				if (i2>-1)
					return lit.Substring(0, i2); else return lit;
		}

		private void grdWN_Navigate(object sender, System.Windows.Forms.NavigateEventArgs ne)
		{
		}

		private void cboFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every filter change rebinds all controls to the table's default view before the row
			// filter is applied.
			dv=mydsWN.LiteralView.DefaultView;
			// Binding comes first, so the view is filtered in place and the bound controls follow
			// it.
			InitializeBindings();
			switch (cboFilter.SelectedIndex)
			{
				case (0):
					dv.RowFilter="";
					break;
				case (3):
					// Lists rows where the dictionary gave two or more notes.
					dv.RowFilter="NoOfLnote >1 ";
					break;
				case (4):
					// Rows with an empty database note are left out, so only real disagreements
					// are listed.
					dv.RowFilter="LnoteIn <> LnoteOut AND LnoteIn <> ''";
					break;
				default:
					// Covers filter indexes 1 and 2, which become NoOfLnote=0 ("Not found") and
					// NoOfLnote=1 ("Exactly one").
					dv.RowFilter="NoOfLnote="+(cboFilter.SelectedIndex-1).ToString();
					break;
			}
			// The grid is bound again to the filtered view, after InitializeBindings has already
			// set it once.
			grdWN.DataBindings.Clear();
			this.grdWN.DataSource = dv;
		}



	}
}
