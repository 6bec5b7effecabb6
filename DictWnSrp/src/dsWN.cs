/*
 * Holds the data of the dictionary-matching step in one DataSet. The Dictionary table keeps the
 * dictionary entries that were read. The LiteralView table has one row per literal with the notes
 * found for it, and the LNotes table keeps the notes offered for each literal. LiteralView is
 * typed, so callers create a row with NewLiteralViewRow, fill its properties and add it with
 * AddLiteralViewRow. Each LNotes row points back to its literal through LiteralViewID. All three
 * tables are added before the relation is made, because the relation needs both of its columns to
 * belong to tables of this DataSet.
 */
using System;
using System.Data;

namespace DictWnSrp
{
	/// <summary>
	/// Tipizirani DataSet: INTEX recnik (Dictionary), literali WordNet-a sa pronadjenim
	/// LNOTE-ovima (LiteralView) i ponudjeni LNOTE-ovi svakog literala (LNotes).
	/// </summary>
	public class dsWN : DataSet
	{
		private DataTable tableDictionary;
		private LiteralViewDataTable tableLiteralView;
		private LNotesDataTable tableLNotes;

		public dsWN()
		{
			this.DataSetName = "dsWN";
			tableDictionary = new DataTable("Dictionary");
			tableDictionary.Columns.Add("POS", typeof(string));
			tableDictionary.Columns.Add("Rb", typeof(int));
			tableDictionary.Columns.Add("Literal", typeof(string));
			tableDictionary.Columns.Add("LNote", typeof(string));
			tableDictionary.Columns.Add("DictID", typeof(int));
			this.Tables.Add(tableDictionary);
			tableLiteralView = new LiteralViewDataTable();
			this.Tables.Add(tableLiteralView);
			tableLNotes = new LNotesDataTable();
			this.Tables.Add(tableLNotes);
			// The relation creates constraints by default. It puts a unique constraint on
			// LiteralView.LiteralViewID and a foreign key on LNotes, so an LNotes row must name an
			// ID that exists in LiteralView. GetChildRows("LiteralView_LNotes") then lists the
			// notes of one literal.
			this.Relations.Add("LiteralView_LNotes", tableLiteralView.Columns["LiteralViewID"], tableLNotes.Columns["LiteralViewID"]);
		}

		public DataTable Dictionary
		{
			get { return tableDictionary; }
		}

		public LiteralViewDataTable LiteralView
		{
			get { return tableLiteralView; }
		}

		public LNotesDataTable LNotes
		{
			get { return tableLNotes; }
		}

		public class LiteralViewDataTable : DataTable
		{
			public LiteralViewDataTable() : base("LiteralView")
			{
				DataColumn colID = this.Columns.Add("LiteralViewID", typeof(int));
				// Each new row takes the next ID starting at 1 (1, 2, 3, and so on), and the
				// relation uses that ID as the parent key.
				colID.AutoIncrement = true;
				colID.AutoIncrementSeed = 1;
				this.Columns.Add("SynsetID", typeof(string));
				this.Columns.Add("Def", typeof(string));
				this.Columns.Add("LiteralText", typeof(string));
				this.Columns.Add("Sense", typeof(string));
				this.Columns.Add("LnoteIn", typeof(string));
				this.Columns.Add("LnoteDic", typeof(string));
				this.Columns.Add("NoOfLnote", typeof(int));
				this.Columns.Add("LnoteOut", typeof(string));
			}

			public LiteralViewRow NewLiteralViewRow()
			{
				return (LiteralViewRow)this.NewRow();
			}

			public void AddLiteralViewRow(LiteralViewRow row)
			{
				this.Rows.Add(row);
			}

			/// <summary>
			/// Together with NewRowFromBuilder, this makes NewRow build LiteralViewRow objects,
			/// which is what lets the cast in NewLiteralViewRow succeed.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(LiteralViewRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new LiteralViewRow(builder);
			}
		}

		/// <summary>
		/// The getters cast the column value directly. A column that was never set holds DBNull,
		/// and reading its property throws InvalidCastException.
		/// </summary>
		public class LiteralViewRow : DataRow
		{
			internal LiteralViewRow(DataRowBuilder rb) : base(rb) { }

			public string SynsetID { get { return (string)this["SynsetID"]; } set { this["SynsetID"] = value; } }
			public string Def { get { return (string)this["Def"]; } set { this["Def"] = value; } }
			public string LiteralText { get { return (string)this["LiteralText"]; } set { this["LiteralText"] = value; } }
			public string Sense { get { return (string)this["Sense"]; } set { this["Sense"] = value; } }
			public string LnoteIn { get { return (string)this["LnoteIn"]; } set { this["LnoteIn"] = value; } }
			public string LnoteDic { get { return (string)this["LnoteDic"]; } set { this["LnoteDic"] = value; } }
			public int NoOfLnote { get { return (int)this["NoOfLnote"]; } set { this["NoOfLnote"] = value; } }
			public string LnoteOut { get { return (string)this["LnoteOut"]; } set { this["LnoteOut"] = value; } }
		}

		public class LNotesDataTable : DataTable
		{
			public LNotesDataTable() : base("LNotes")
			{
				this.Columns.Add("LNote", typeof(string));
				this.Columns.Add("LiteralViewID", typeof(int));
			}

			/// <summary>
			/// Dodaje ponudjeni LNOTE kao dete datog reda LiteralView.
			/// </summary>
			public void AddLNotesRow(string LNote, LiteralViewRow parent)
			{
				// Copies the parent's LiteralViewID into the new row. Because of the foreign key,
				// the parent row must already be in LiteralView.
				this.Rows.Add(new object[] { LNote, parent["LiteralViewID"] });
			}
		}
	}
}
