/*
 * A Windows Forms tool that loads a WordNet XML file and up to three dictionary files (noun, verb,
 * adjective), then matches each WordNet literal against the dictionary entries of its part of
 * speech. Reading the WordNet file fills XDoc and the XNodes list of literals, and loads myDS only
 * for display in the grid. Each dictionary Browse button appends rows to the shared
 * mydsWN.Dictionary table, tagged with the button's part of speech. Match needs the WordNet file
 * read first. It builds LiteralView and LNotes rows only for parts of speech whose dictionary path
 * is set, then passes the data set, document and node list to frmWNDic.
 */
namespace DictWnSrp {
    #region Using directives

    using System;
    using System.Data;
    using System.IO;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml;

    #endregion

    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public class form1 : System.Windows.Forms.Form {
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnReadVD;
        private System.Windows.Forms.TextBox txtVD;
        public System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnReadAD;
        private System.Windows.Forms.TextBox txtAD;
        /// <summary>
        /// Untyped copy of the WordNet XML, used only to show the SYNSET table in the grid.
        /// </summary>
        private System.Data.DataSet myDS = new System.Data.DataSet();
        /// <summary>
        /// Typed data set shared with frmWNDic. Dictionary rows build up across every dictionary
        /// read, and LiteralView is refilled on each match.
        /// </summary>
        private dsWN mydsWN = new dsWN();
        private XmlDocument XDoc = new XmlDocument();
        private dsWN.LiteralViewDataTable dt;
        /// <summary>
        /// Stays null until a WordNet file loads; btnMatch_Click checks it before doing anything.
        /// </summary>
        private XmlNodeList XNodes;
        private System.Windows.Forms.DataGrid grdWN;
        private System.Windows.Forms.Button btnMatch;
        private System.Windows.Forms.GroupBox grpFiles;
        public System.Windows.Forms.Label Label2;
        public System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Button btnReadWN;
        private System.Windows.Forms.Button btnReadND;
        private System.Windows.Forms.TextBox txtND;
        private System.Windows.Forms.TextBox txtWN;
        protected internal System.Windows.Forms.ProgressBar progbar;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public form1() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(form1));
            this.panel1 = new System.Windows.Forms.Panel();
            this.progbar = new System.Windows.Forms.ProgressBar();
            this.btnMatch = new System.Windows.Forms.Button();
            this.grdWN = new System.Windows.Forms.DataGrid();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.btnReadAD = new System.Windows.Forms.Button();
            this.txtAD = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnReadVD = new System.Windows.Forms.Button();
            this.txtVD = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.btnReadND = new System.Windows.Forms.Button();
            this.btnReadWN = new System.Windows.Forms.Button();
            this.txtND = new System.Windows.Forms.TextBox();
            this.txtWN = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdWN)).BeginInit();
            this.grpFiles.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progbar);
            this.panel1.Controls.Add(this.btnMatch);
            this.panel1.Location = new System.Drawing.Point(8, 144);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(576, 48);
            this.panel1.TabIndex = 0;
            // 
            // progbar
            // 
            this.progbar.BackColor = System.Drawing.SystemColors.Control;
            this.progbar.Location = new System.Drawing.Point(8, 16);
            this.progbar.Name = "progbar";
            this.progbar.Size = new System.Drawing.Size(472, 16);
            this.progbar.Step = 1;
            this.progbar.TabIndex = 7;
            this.progbar.Text = "progbar";
            this.progbar.Click += new System.EventHandler(this.progbar_Click);
            // 
            // btnMatch
            // 
            this.btnMatch.Location = new System.Drawing.Point(488, 8);
            this.btnMatch.Name = "btnMatch";
            this.btnMatch.Size = new System.Drawing.Size(72, 24);
            this.btnMatch.TabIndex = 6;
            this.btnMatch.Text = "Match";
            this.btnMatch.Click += new System.EventHandler(this.btnMatch_Click);
            // 
            // grdWN
            // 
            this.grdWN.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdWN.DataMember = "";
            this.grdWN.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.grdWN.Location = new System.Drawing.Point(0, 200);
            this.grdWN.Name = "grdWN";
            this.grdWN.Size = new System.Drawing.Size(736, 216);
            this.grdWN.TabIndex = 1;
            // 
            // grpFiles
            // 
            this.grpFiles.Controls.Add(this.btnReadAD);
            this.grpFiles.Controls.Add(this.txtAD);
            this.grpFiles.Controls.Add(this.label3);
            this.grpFiles.Controls.Add(this.btnReadVD);
            this.grpFiles.Controls.Add(this.txtVD);
            this.grpFiles.Controls.Add(this.Label2);
            this.grpFiles.Controls.Add(this.Label1);
            this.grpFiles.Controls.Add(this.btnReadND);
            this.grpFiles.Controls.Add(this.btnReadWN);
            this.grpFiles.Controls.Add(this.txtND);
            this.grpFiles.Controls.Add(this.txtWN);
            this.grpFiles.Controls.Add(this.label4);
            this.grpFiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.grpFiles.Location = new System.Drawing.Point(8, 8);
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.Size = new System.Drawing.Size(576, 128);
            this.grpFiles.TabIndex = 2;
            this.grpFiles.TabStop = false;
            this.grpFiles.Text = "Select a WordNet file and its corresponding Dictionery file(s) to read:";
            // 
            // btnReadAD
            // 
            this.btnReadAD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReadAD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReadAD.Location = new System.Drawing.Point(488, 96);
            this.btnReadAD.Name = "btnReadAD";
            this.btnReadAD.Size = new System.Drawing.Size(75, 22);
            this.btnReadAD.TabIndex = 22;
            this.btnReadAD.Tag = "a";
            this.btnReadAD.Text = "B&rowse...";
            this.btnReadAD.Click += new System.EventHandler(this.ReadDic_Click);
            // 
            // txtAD
            // 
            this.txtAD.Location = new System.Drawing.Point(112, 96);
            this.txtAD.Name = "txtAD";
            this.txtAD.ReadOnly = true;
            this.txtAD.Size = new System.Drawing.Size(368, 20);
            this.txtAD.TabIndex = 21;
            this.txtAD.Tag = "a";
            this.txtAD.Text = "";
            // 
            // label3
            // 
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 16);
            this.label3.TabIndex = 17;
            this.label3.Text = "&Verb dictionary:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReadVD
            // 
            this.btnReadVD.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReadVD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReadVD.Location = new System.Drawing.Point(488, 72);
            this.btnReadVD.Name = "btnReadVD";
            this.btnReadVD.Size = new System.Drawing.Size(75, 22);
            this.btnReadVD.TabIndex = 19;
            this.btnReadVD.Tag = "v";
            this.btnReadVD.Text = "B&rowse...";
            this.btnReadVD.Click += new System.EventHandler(this.ReadDic_Click);
            // 
            // txtVD
            // 
            this.txtVD.Location = new System.Drawing.Point(112, 72);
            this.txtVD.Name = "txtVD";
            this.txtVD.ReadOnly = true;
            this.txtVD.Size = new System.Drawing.Size(368, 20);
            this.txtVD.TabIndex = 18;
            this.txtVD.Tag = "v";
            this.txtVD.Text = "";
            // 
            // Label2
            // 
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(8, 48);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(88, 16);
            this.Label2.TabIndex = 13;
            this.Label2.Text = "&Noun dictionary:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label1
            // 
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(8, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(88, 16);
            this.Label1.TabIndex = 10;
            this.Label1.Text = "&WordNet:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnReadND
            // 
            this.btnReadND.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReadND.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReadND.Location = new System.Drawing.Point(488, 48);
            this.btnReadND.Name = "btnReadND";
            this.btnReadND.Size = new System.Drawing.Size(75, 22);
            this.btnReadND.TabIndex = 15;
            this.btnReadND.Tag = "n";
            this.btnReadND.Text = "B&rowse...";
            this.btnReadND.Click += new System.EventHandler(this.ReadDic_Click);
            // 
            // btnReadWN
            // 
            this.btnReadWN.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReadWN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReadWN.Location = new System.Drawing.Point(488, 24);
            this.btnReadWN.Name = "btnReadWN";
            this.btnReadWN.Size = new System.Drawing.Size(75, 22);
            this.btnReadWN.TabIndex = 12;
            this.btnReadWN.Text = "&Browse...";
            this.btnReadWN.Click += new System.EventHandler(this.btnReadWN_Click);
            // 
            // txtND
            // 
            this.txtND.Location = new System.Drawing.Point(112, 48);
            this.txtND.Name = "txtND";
            this.txtND.ReadOnly = true;
            this.txtND.Size = new System.Drawing.Size(368, 20);
            this.txtND.TabIndex = 14;
            this.txtND.Tag = "n";
            this.txtND.Text = "";
            // 
            // txtWN
            // 
            this.txtWN.Location = new System.Drawing.Point(112, 24);
            this.txtWN.Name = "txtWN";
            this.txtWN.ReadOnly = true;
            this.txtWN.Size = new System.Drawing.Size(368, 20);
            this.txtWN.TabIndex = 11;
            this.txtWN.Text = "";
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(8, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 20;
            this.label4.Text = "&Adjective dictionary:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(736, 398);
            this.Controls.Add(this.grpFiles);
            this.Controls.Add(this.grdWN);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "form1";
            this.Text = "WordNet update With Intex Dictionary";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdWN)).EndInit();
            this.grpFiles.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() {
            Application.Run(new form1());
        }

        /// <summary>
        /// Binds the grid to mydsWN's LiteralView table; strFileName is not read.
        /// </summary>
        private void CitanjeUDataSet(string strFileName) {
            grdWN.DataBindings.Clear();
            grdWN.SetDataBinding(mydsWN, "LiteralView");
        }

        private void ReadDic_Click(object sender, System.EventArgs e) {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "Dictionary (*.dic)|*.dic|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.InitialDirectory = Application.StartupPath;
            // The Tag ("n", "v" or "a") picks the path text box and becomes the POS stored with
            // every row. Any tag other than "n" or "v" writes to txtAD.
            Button b = (Button)sender;
            string t = b.Tag.ToString();
            // The button is not re-enabled, even after Cancel, so each dictionary can be chosen
            // only once.
            b.Enabled = false;
            openFileDialog1.Title = "Dictionary - " + t;
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                string file = openFileDialog1.FileName;
                if (t == "n")
                    txtND.Text = file;
                else
                    if (t == "v")
                    txtVD.Text = file;
                else
                    txtAD.Text = file;
                CitaDic(file, t);
            }

            openFileDialog1.Dispose();
        }

        /// <summary>
        /// Appends rows of (POS, row number, literal, note) to mydsWN.Dictionary. On a read error,
        /// rows added before the failure stay. The finally block switches the grid to the
        /// Dictionary table whether or not the read succeeded.
        /// </summary>
        private void CitaDic(string strFileName, string POS) {
            string line;
            DataTable t1 = mydsWN.Dictionary;
            FileStream fs;
            StreamReader sr = null;
            int i = 0;
            try {
                fs = new FileStream(strFileName, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs);
                while ((line = sr.ReadLine()) != null) {
                    string[] word = line.Split(',');
                    // Each line is "literal,note"; a line without a comma is skipped. Row numbers
                    // start at 1 and restart for every file.
                    if (word.Length < 2)
                        continue;
                    // Split breaks on every comma and only the first two parts are kept, so
                    // "a,b,c" stores literal "a" and note "b".
                    t1.Rows.Add(new object[] { POS, i += 1, word[0], word[1] });
                }
            }
            catch (Exception e) {
                MessageBox.Show("File could not be opened or read." +
                    "Exception: " + e.Message);
            }
            finally {
                if (sr != null)
                    sr.Close();
                grdWN.DataBindings.Clear();
                grdWN.DataSource = mydsWN;
                grdWN.DataMember = "Dictionary";
            }
        }

        /// <summary>
        /// Collects the notes of all Dictionary rows whose Literal and POS match exactly. Single
        /// quotes are doubled so an apostrophe cannot break the RowFilter expression. Column 3 (the
        /// note) of each match is joined with "/": notes x and y give "x/y", and no match gives "".
        /// </summary>
        private string findLNOTE(string strLit, string POS) {
            DataView v1 = mydsWN.Dictionary.DefaultView;

            v1.RowFilter = "Literal='" + (strLit ?? "").Replace("'", "''") + "' AND POS='" + (POS ?? "").Replace("'", "''") + "'";
            v1.Sort = "Literal";
            string res = "";
            foreach (DataRowView d in v1) {
                if (res != "")
                    res += "/";
                res += d[3].ToString();
            }
            return res;
        }

        private void btnMatch_Click(object sender, System.EventArgs e) {
            if (XNodes == null) {
                MessageBox.Show("Read a WordNet XML file first.");
                return;
            }
            btnMatch.Enabled = false;
            // LiteralView is cleared before refilling; btnMatch stays disabled afterwards, so this
            // loop runs once per form.
            dt = mydsWN.LiteralView;

            dt.Clear();
            progbar.Minimum = 0;
            // The bar advances once per literal, including skipped ones, so it reaches Maximum
            // when the loop ends.
            progbar.Maximum = XNodes.Count;
            foreach (XmlNode Node in XNodes) {
                // XNodes come from SYNSET/SYNONYM/LITERAL, so the grandparent is the SYNSET, and
                // its POS child decides whether a dictionary is loaded for this literal.
                string POS = Node.ParentNode.ParentNode.SelectSingleNode("POS").InnerText;
                if ((POS == "n" && txtND.Text != "") || (POS == "v" && txtVD.Text != "")
                    || (POS == "a" && txtAD.Text != "")) {
                    XmlNode synset = Node.ParentNode.ParentNode;
                    dsWN.LiteralViewRow dr = mydsWN.LiteralView.NewLiteralViewRow();
                    dr.SynsetID = synset.SelectSingleNode("ID").InnerText;
                    dr.Def = synset.SelectSingleNode("DEF") == null ? "" : synset.SelectSingleNode("DEF").InnerText;
                    // Inner XML is cut before the first <SENSE>, then before the first <LNOTE>,
                    // which leaves only the literal's own text.
                    dr.LiteralText = SkloniTagLiteralu("<LNOTE>", SkloniTagLiteralu("<SENSE>",
                        Node.InnerXml));
                    dr.Sense = Node.SelectSingleNode("SENSE") == null ? "" : Node.SelectSingleNode("SENSE").InnerText;
                    dr.LnoteIn = Node.SelectSingleNode("LNOTE") == null ? "" : Node.SelectSingleNode("LNOTE").InnerText;
                    string litSeDic = dr.LiteralText;
                    // Verb literals drop the word " se" before lookup so the dictionary is searched
                    // for the bare verb.
                    if (POS == "v")
                        litSeDic = System.Text.RegularExpressions.Regex.Replace(litSeDic, @" se\b", "");
                    dr.LnoteDic = findLNOTE(litSeDic, POS);
                    // Splitting "" yields one empty element, so the empty case is tested first:
                    // NoOfLnote becomes 0 and LnoteDic gets the marker "nema". "x/y" gives
                    // NoOfLnote 2.
                    string[] LnoteStr = dr.LnoteDic.Split('/');
                    if (dr.LnoteDic == "") {
                        dr.NoOfLnote = 0;
                        dr.LnoteDic = "nema";
                    }
                    else
                        dr.NoOfLnote = LnoteStr.GetLength(0);
                    // An existing LNOTE other than "" or "nema" is kept. Otherwise the dictionary
                    // value is used when NoOfLnote is 0 or 1, with "nema" when none was found. For
                    // two or more notes it stays "". Example: LnoteIn "", LnoteDic "x/y" gives "".
                    dr.LnoteOut = ((dr.LnoteIn != "nema") && (dr.LnoteIn != "")) ?
                        dr.LnoteIn : ((dr.NoOfLnote < 2) ? dr.LnoteDic : "");
                    mydsWN.LiteralView.AddLiteralViewRow(dr);
                    // Each literal gets a "nema" note row plus one row per dictionary note.
                    // LnoteStr was split before LnoteDic became "nema", so a literal with no match
                    // also gets one empty-note row.
                    mydsWN.LNotes.AddLNotesRow("nema", dr);
                    foreach (string Lnote in LnoteStr)
                        mydsWN.LNotes.AddLNotesRow(Lnote, dr);
                }
                progbar.Value += 1;
            }

            // The dialog gets the same data set, document and node list objects and is shown
            // modally.
            frmWNDic f2 = new frmWNDic();
            f2.mydsWN = mydsWN;
            f2.XDoc = this.XDoc;
            f2.XNodes = this.XNodes;
            f2.ShowDialog();
        }

        /// <summary>
        /// The button is re-enabled only on Cancel or a load failure, so a WordNet file can be
        /// loaded successfully only once.
        /// </summary>
        private void btnReadWN_Click(object sender, System.EventArgs e) {
            btnReadWN.Enabled = false;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "WorldNet (*.xml)|*.xml|All files (*.*)|*.*";
            openFileDialog1.FilterIndex = 1;
            openFileDialog1.InitialDirectory = Application.StartupPath;
            openFileDialog1.Title = "WorldNet XML file";
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                string file = openFileDialog1.FileName;
                try {
                    CitaWNxmlDoc(file);
                }
                catch (Exception ex) {
                    MessageBox.Show("File could not be opened or read." +
                        "Exception: " + ex.Message);
                    btnReadWN.Enabled = true;
                }
            }
            else
                btnReadWN.Enabled = true;

            openFileDialog1.Dispose();
        }

        /// <summary>
        /// The XmlResolver is set to null on both readers, so external DTDs and entities are not
        /// fetched. The file is parsed twice: once into XDoc for the XPath literal list, once into
        /// myDS for the grid. Exceptions go up to btnReadWN_Click. Because XNodes is set before
        /// ReadXml runs, a ReadXml failure still leaves Match usable.
        /// </summary>
        private void CitaWNxmlDoc(string strFileName) {
            XDoc.XmlResolver = null;
            XDoc.Load(strFileName);
            XNodes = XDoc.DocumentElement.SelectNodes("//SYNSET/SYNONYM/LITERAL");

            XmlTextReader xr = new XmlTextReader(strFileName);
            xr.XmlResolver = null;
            try {
                myDS.ReadXml(xr);
            }
            finally {
                // The reader is closed even when ReadXml throws.
                xr.Close();
            }
            grdWN.DataSource = myDS;
            grdWN.DataMember = "SYNSET";
            txtWN.Text = strFileName;
        }

        private void progbar_Click(object sender, System.EventArgs e) {

        }

        /// <summary>
        /// Returns the text before the first occurrence of strTag, or the whole string if the tag
        /// is absent: "pas&lt;LNOTE&gt;x&lt;/LNOTE&gt;" with "&lt;LNOTE&gt;" gives "pas".
        /// </summary>
        private string SkloniTagLiteralu(string strTag, string lit) {
            int i = lit.IndexOf(strTag);
            return i > -1 ? lit.Substring(0, i) : lit;
        }

        private void Form1_Load(object sender, System.EventArgs e) {

        }

    }
}
