/*
 * Holds the main window's search results. SYNSET_S (Serbian synsets) and SYNSET_E (English
 * synsets) have one shape, both built by SYNSET_SDataTable under the name passed in. A third
 * table, Dictionary, holds numbered Serbian–English word pairs. No relations join the tables, and
 * the synset rows are SYNSET_SRow objects with no members of their own.
 */
using System;
using System.Collections;
using System.Data;

namespace WNDictAuto
{
	/// <summary>
	/// Tipizirani DataSet glavnog prozora: pronadjeni sinseti srpskog (SYNSET_S) i engleskog
	/// (SYNSET_E) WordNet-a i dvojezicni spisak reci (Dictionary).
	/// </summary>
	public class dsWN : DataSet
	{
		private SYNSET_SDataTable tableSYNSET_S;
		/// <summary>
		/// Uses the same class as the Serbian table; only the name passed to the constructor
		/// differs.
		/// </summary>
		private SYNSET_SDataTable tableSYNSET_E;
		private DataTable tableDictionary;

		public dsWN()
		{
			this.DataSetName = "dsWN";
			tableSYNSET_S = new SYNSET_SDataTable("SYNSET_S");
			this.Tables.Add(tableSYNSET_S);
			tableSYNSET_E = new SYNSET_SDataTable("SYNSET_E");
			this.Tables.Add(tableSYNSET_E);
			tableDictionary = new DataTable("Dictionary");
			tableDictionary.Columns.Add("Rb", typeof(int));
			tableDictionary.Columns.Add("Srp", typeof(string));
			tableDictionary.Columns.Add("Eng", typeof(string));
			this.Tables.Add(tableDictionary);
		}

		public SYNSET_SDataTable SYNSET_S
		{
			get { return tableSYNSET_S; }
		}

		public SYNSET_SDataTable SYNSET_E
		{
			get { return tableSYNSET_E; }
		}

		public DataTable Dictionary
		{
			get { return tableDictionary; }
		}

		/// <summary>
		/// Obe tabele sinseta imaju iste kolone; redovi se mogu obici sa foreach.
		/// </summary>
		public class SYNSET_SDataTable : DataTable, IEnumerable
		{
			public SYNSET_SDataTable(string ime) : base(ime)
			{
				this.Columns.Add("SynsetID", typeof(string));
				this.Columns.Add("LiteralsText", typeof(string));
				this.Columns.Add("Match", typeof(int));
				this.Columns.Add("Hypernym", typeof(string));
				this.Columns.Add("BCS", typeof(int));
			}

			/// <summary>
			/// Returns the Rows enumerator, so foreach over the table yields its DataRows. Adding
			/// or removing rows during such a loop invalidates the enumerator.
			/// </summary>
			public IEnumerator GetEnumerator()
			{
				return this.Rows.GetEnumerator();
			}

			/// <summary>
			/// Together with NewRowFromBuilder, this makes every new row of either synset table a
			/// SYNSET_SRow.
			/// </summary>
			protected override Type GetRowType()
			{
				return typeof(SYNSET_SRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new SYNSET_SRow(builder);
			}
		}

		public class SYNSET_SRow : DataRow
		{
			internal SYNSET_SRow(DataRowBuilder rb) : base(rb) { }
		}
	}
}
