/*
 * Shows rows of the shared Dictionary table from frmMain.mydsDictWN, limited to the dictionaries
 * the user ticks. On load, each of the three boxes gets its label from frmMain.strIntexDict, or is
 * disabled if its number is above frmMain.rbDict. Show turns the ticked boxes into a row filter
 * and binds the sorted view to the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WNDictAuto
{
	/// <summary>
	/// Summary description for frmIntexDict.
	/// </summary>
	public class frmIntexDict : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid grdIntex;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.CheckBox chk1;
		private System.Windows.Forms.CheckBox chk2;
		private System.Windows.Forms.CheckBox chk3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmIntexDict()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.grdIntex = new System.Windows.Forms.DataGrid();
			this.chk1 = new System.Windows.Forms.CheckBox();
			this.chk2 = new System.Windows.Forms.CheckBox();
			this.chk3 = new System.Windows.Forms.CheckBox();
			this.btnShow = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdIntex)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnShow);
			this.groupBox1.Controls.Add(this.chk3);
			this.groupBox1.Controls.Add(this.chk2);
			this.groupBox1.Controls.Add(this.chk1);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 0);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(656, 64);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			// 
			// grdIntex
			// 
			this.grdIntex.CaptionText = "Intex literals";
			this.grdIntex.DataMember = "";
			this.grdIntex.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdIntex.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.grdIntex.Location = new System.Drawing.Point(0, 64);
			this.grdIntex.Name = "grdIntex";
			this.grdIntex.Size = new System.Drawing.Size(656, 302);
			this.grdIntex.TabIndex = 12;
			// 
			// chk1
			// 
			this.chk1.Location = new System.Drawing.Point(16, 8);
			this.chk1.Name = "chk1";
			this.chk1.Size = new System.Drawing.Size(528, 16);
			this.chk1.TabIndex = 0;
			this.chk1.Text = "-----------";
			// 
			// chk2
			// 
			this.chk2.Location = new System.Drawing.Point(16, 24);
			this.chk2.Name = "chk2";
			this.chk2.Size = new System.Drawing.Size(528, 16);
			this.chk2.TabIndex = 1;
			this.chk2.Text = "-----------";
			// 
			// chk3
			// 
			this.chk3.Location = new System.Drawing.Point(16, 40);
			this.chk3.Name = "chk3";
			this.chk3.Size = new System.Drawing.Size(528, 16);
			this.chk3.TabIndex = 2;
			this.chk3.Text = "-----------";
			// 
			// btnShow
			// 
			this.btnShow.Location = new System.Drawing.Point(568, 24);
			this.btnShow.Name = "btnShow";
			this.btnShow.Size = new System.Drawing.Size(72, 24);
			this.btnShow.TabIndex = 3;
			this.btnShow.Text = "Show";
			this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
			// 
			// frmIntexDict
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(656, 366);
			this.Controls.Add(this.grdIntex);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmIntexDict";
			this.Text = "frmIntexDict";
			this.Load += new System.EventHandler(this.frmIntexDict_Load);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdIntex)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void btnShow_Click(object sender, System.EventArgs e)
		{
			// This is the table's shared default view, so the filter and sort also apply wherever
			// else it is bound.
			DataView dv = frmMain.mydsDictWN.Dictionary.DefaultView;
			// With boxes 1 and 3 ticked, this builds "DictID IN (1,0,3, 0)"; an unticked box adds
			// 0, so the list is never empty and rows with DictID 0 always pass.
			string flt_exp= "DictID IN (";
			flt_exp+= chk1.Checked? "1,":"0,";
			flt_exp+= chk2.Checked? "2,":"0,";
			flt_exp+= chk3.Checked? "3,":"0,";
			flt_exp+=" 0)";
			dv.RowFilter = flt_exp;
			dv.Sort = "DictID";
			grdIntex.DataSource = dv;
		}

		private void frmIntexDict_Load(object sender, System.EventArgs e)
		{
			for (int i=1; i<4; i++)
			{
				CheckBox chk = (i==1)? chk1:( (i==2)? chk2:chk3 );
				if (i <= frmMain.rbDict)
				{
					chk.Text = i.ToString()+ " " + frmMain.strIntexDict[i-1];
					// A box starts ticked only when its dictionary name is non-empty.
					chk.Checked = (frmMain.strIntexDict[i-1].Length >0);
				}
				else chk.Enabled = false;
			}
		}
	}
}
