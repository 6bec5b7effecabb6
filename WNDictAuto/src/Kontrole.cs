/*
 * Keeps the WinForms controls of one split pane together with the WordNet object, table and view
 * behind them, so the pane can be wired up as a unit. The constructor creates the WordNet object.
 * Then one of the Init overloads sets its language, stores the text boxes and takes the table's
 * default view. InitTC stores the tab pages, XML boxes and grid, and gives the grid a table style.
 * The caller must assign dt before Init, because both overloads read dt.DefaultView. Init must run
 * before InitTC, because the style's mapping name is built from the language.
 */
using System.Data;
using System.Windows.Forms;
using WNDictAuto;

namespace WNDictAuto
{
	
	/// <summary>
	/// Inicijalizacija kontrola koje se koriste u split paru
	/// </summary>
	public class Kontrole
	{
		public System.Windows.Forms.TextBox		txtWN;
		public System.Windows.Forms.Button		btnReadWN;
		public System.Windows.Forms.TextBox		txtLit;

		public System.Windows.Forms.TabControl	tc;
		public System.Windows.Forms.TabPage		tpText;
		public System.Windows.Forms.TabPage		tpXML;

		public System.Windows.Forms.TextBox		txtXML;
		public System.Windows.Forms.TextBox		txtXMLSynset;

		public System.Windows.Forms.DataGrid	grdWNLit;

		/// <summary>
		/// Table the pane's view is drawn from; it must be set by the caller before Init.
		/// </summary>
		public DataTable	dt;
		/// <summary>
		/// Created in the constructor; its Language becomes part of the grid style's mapping name.
		/// </summary>
		public WordNet		XDocWN;

		public DataView		dv;
//-----------------------------------------------------------------
	public Kontrole()
	{
		XDocWN = new WordNet();
	}

//-----------------------------------------------------------------
	public void Init(System.Windows.Forms.TextBox _txtWN, System.Windows.Forms.Button _btnReadWN, System.Windows.Forms.TextBox _txtLit, string _Jezik )
	{
		XDocWN.Language = _Jezik;
		this.txtWN		= _txtWN;
		this.btnReadWN	= _btnReadWN;
		this.txtLit		= _txtLit;
		// DefaultView is a single shared view per table, so a filter or sort set through dv also
		// applies to any other binding of dt.DefaultView.
		dv				= dt.DefaultView;
	}

//-----------------------------------------------------------------
	public void Init(System.Windows.Forms.TextBox _txtLit, string _Jezik )
	{
		// Overload for a pane with only the literal box; txtWN and btnReadWN keep whatever they
		// held before.
		XDocWN.Language = _Jezik;
		this.txtLit = _txtLit;
		dv = dt.DefaultView;
	}

//-----------------------------------------------------------------
	public void InitTC(System.Windows.Forms.TabControl _tc,
		System.Windows.Forms.TabPage		_tpText,
		System.Windows.Forms.TextBox		_txtXML,
		System.Windows.Forms.TabPage		_tpXML,
		System.Windows.Forms.TextBox		_txtXMLSynset,
		System.Windows.Forms.DataGrid		_grdWNLit	 )
	{
		tc = _tc;
		tpText = _tpText;
		tpXML = _tpXML;

		txtXML=_txtXML;
		txtXMLSynset=_txtXMLSynset;

		grdWNLit=_grdWNLit;
		// Reads XDocWN.Language, so the language set by Init decides which table this style
		// applies to.
		FormatGrdWN();
	}

//-----------------------------------------------------------------
	private void FormatGrdWN()
	{
		// Format Data grid
		DataGridTableStyle ts = new DataGridTableStyle();
		// The style only takes effect when the grid shows a table with exactly this name; for
		// example, a language of "en" targets a table named SYNSET_en.
		ts.MappingName = "SYNSET_" + XDocWN.Language;

		DataGridColumnStyle colSynsetID		= new DataGridTextBoxColumn();
		DataGridColumnStyle ColLiteralsText	= new DataGridTextBoxColumn();
		DataGridColumnStyle colmatch		= new DataGridTextBoxColumn();
		DataGridColumnStyle colIDHypernim	= new DataGridTextBoxColumn();
		DataGridColumnStyle colBCS			= new DataGridTextBoxColumn();

		// Once these column styles are added, the grid shows only these five columns, matched by
		// column name and sized in pixels.
		colSynsetID.MappingName="SynsetID";
		colSynsetID.HeaderText="SynsetID";
		colSynsetID.Width = 113;
		ts.GridColumnStyles.Add( colSynsetID );

		ColLiteralsText.MappingName="LiteralsText";
		ColLiteralsText.HeaderText="LiteralsText";
		ColLiteralsText.Width = 150;
		ts.GridColumnStyles.Add( ColLiteralsText );

		colmatch.MappingName = "Match";
		colmatch.HeaderText  = "Match";
		colmatch.Width = 40;
		ts.GridColumnStyles.Add( colmatch );

		colIDHypernim.MappingName = "Hypernym";
		colIDHypernim.HeaderText  = "Hypernym";
		colIDHypernim.Width = 113;
		ts.GridColumnStyles.Add( colIDHypernim );

		colBCS.MappingName = "BCS";
		colBCS.HeaderText  = "BCS";
		colBCS.Width = 40;
		ts.GridColumnStyles.Add( colBCS );

		// The collection rejects a second style with the same mapping name, so InitTC should run
		// only once per grid and language.
		this.grdWNLit.TableStyles.Add(ts);
	}

//------------------------------------------------------------------
	public void DodajRed( dsWN.SYNSET_SRow sr )
	{
	}

}
}
