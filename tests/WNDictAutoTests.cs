/*
 * Drives WNDictAuto as a user would. Pokreni creates Form1 and queues actions for the modal
 * frmMain it opens when shown; the steps run there, after Default when asked, before Next hands
 * control back. The frmMain, Form1 and frmSynset tests click handlers through Ui and check the
 * dsWN tables, the WordNet XML documents and the controls. The rule tests at the end load the
 * sample WordNet files into WordNet objects and call their methods with no form. frmMain keeps
 * dictionary slots, paths and the INTEX dictionary in static fields, so the constructor resets
 * them.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using WNDictAuto;
using Xunit;

public class WNDictAutoTests : IDisposable
{
	public WNDictAutoTests()
	{
		// These fields are static; without the reset, a dictionary read in an earlier test would
		// still be present here.
		frmMain.rbDict = 0;
		frmMain.strIntexDict = new string[3];
		frmMain.mydsDictWN.Clear();
		Ui.Poruke.Clear();
	}

	public void Dispose()
	{
		// OpenForms is copied first, because disposing a form changes that collection.
		foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose();
	}

	/// <summary>
	/// Gives absolute paths, so the text boxes can be compared with what the file dialog received.
	/// </summary>
	static string Uzorak(string ime) { return Path.GetFullPath(Path.Combine("sample", ime)); }

	static string Privremen(string sadrzaj)
	{
		string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dic");
		// With null, only a unique path is returned and no file is created; the save tests write
		// to that path.
		if (sadrzaj != null) File.WriteAllText(p, sadrzaj);
		return p;
	}

	/// <summary>Starts Form1 as the program does: frmMain runs the steps (after Default when asked) and Next.</summary>
	static Form1 Pokreni(bool podrazumevano, params Action<frmMain>[] koraci)
	{
		Form1 f = new Form1();
		// Queued before Show, because showing Form1 opens frmMain modally, and Show returns only
		// after Next.
		Ui.Answer(d =>
		{
			// Default runs first, so the steps can change what it set.
			if (podrazumevano) Ui.Click(d, "btnDefault_Click");
			foreach (Action<frmMain> k in koraci) k((frmMain)d);
			Ui.Click(d, "btnNext_Click");
		});
		f.Show();
		return f;
	}

	static Form1 Pokreni() { return Pokreni(true); }

	static Action<frmMain> Intex(string fajl)
	{
		// The answer is queued inside the step, because the file dialog opens from within frmMain,
		// which is itself a modal window the timer is serving.
		return d => { Ui.Answer(Ui.File(fajl)); Ui.Click(d, "btnIntex_Click"); };
	}

	static T Poslednja<T>() where T : Form
	{
		T r = null;
		// Forms are visited in OpenForms order and the last visible one of type T is kept, so this
		// is expected to be the newest such window. It returns null when there is none.
		foreach (Form f in Application.OpenForms) if (f is T && f.Visible) r = (T)f;
		return r;
	}

	/// <summary>Opens frmSynset from Form1 as View Synset does.</summary>
	static frmSynset Sinset(Form1 f, string id, Kontrole ctl = null)
	{
		// Opens the synset from the Serbian WordNet unless another Kontrole is passed in.
		Ui.Call(f, "OtvoriSynsetForm", id, (ctl ?? f.ctlSrp).XDocWN);
		return Poslednja<frmSynset>();
	}

	/// <summary>
	/// Gets the i-th control of a row list, such as txtLITERAL, which the form keeps in an
	/// ArrayList.
	/// </summary>
	static T Polje<T>(object f, string ime, int i) { return (T)Ui.Get<ArrayList>(f, ime)[i]; }

	// ---------------- frmMain ----------------

	[Fact]
	public void BrowseLoadsBothWordNets()
	{
		frmMain m = null;
		Form1 f = Pokreni(false, d =>
		{
			m = d;
			Ui.Answer(Ui.File(Uzorak("wnsrp.xml")));
			Ui.Click(d, "btnReadWNS_Click");
			Ui.Answer(Ui.File(Uzorak("wneng.xml")));
			Ui.Click(d, "btnReadWNE_Click");
		});
		Assert.Equal(Uzorak("wnsrp.xml"), m.txtWNS.Text);
		Assert.Equal(Uzorak("wneng.xml"), m.txtWNE.Text);
		// The Serbian sample holds 9 synsets and the English one holds 10.
		Assert.Equal(9, f.ctlSrp.XDocWN.XDoc.SelectNodes("//SYNSET").Count);
		Assert.Equal(10, f.ctlEng.XDocWN.XDoc.SelectNodes("//SYNSET").Count);
	}

	[Fact]
	public void DictionaryBrowseFillsWordListAndBoxesFollowRow()
	{
		Form1 f = Pokreni(false, d => { Ui.Answer(Ui.File(Uzorak("srpeng.txt"))); Ui.Click(d, "btnReadDict_Click"); });
		Assert.Equal(11, f.mydsWN.Dictionary.Rows.Count);
		Assert.Equal("Dictionary", Ui.Get<DataGrid>(f, "grdDict").DataMember);
		// Moving the Dictionary currency to position 3 makes the bound text boxes show the fourth
		// pair.
		f.BindingContext[f.mydsWN, "Dictionary"].Position = 3;
		Assert.Equal("radnik", Ui.Get<TextBox>(f, "txtSrp").Text);
		Assert.Equal("worker", Ui.Get<TextBox>(f, "txtEng").Text);
	}

	[Fact]
	public void IntexBrowseFillsThreeSlotsThenRefusesFourth()
	{
		string d2 = Privremen("kuca,N2\n"), d3 = Privremen("ici,V5\n");
		frmMain m = null;
		// Three dictionaries fill the three slots; a fourth click only shows a question box.
		Pokreni(false, d => m = d, Intex(Uzorak("intex.dic")), Intex(d2), Intex(d3),
			d => { Ui.Answer(Ui.Box("OK")); Ui.Click(d, "btnIntex_Click"); });
		DataTable t = frmMain.mydsDictWN.Dictionary;
		// Rows from all three files go into one table, 10 in all. DictID records the slot: 1 for
		// the first file and 3 for the third. Here POS is the upper-case "N".
		Assert.Equal(10, t.Rows.Count);
		Assert.Equal(new object[] { "N", 1, "cyovek", "N1+Hum", 1 }, t.Rows[0].ItemArray);
		Assert.Equal(new object[] { "V", 1, "ici", "V5", 3 }, t.Rows[9].ItemArray);
		Assert.Equal(d2, m.txtIntex2.Text);
		// strIntexDict keeps the three paths in slot order.
		Assert.Equal(new[] { Uzorak("intex.dic"), d2, d3 }, frmMain.strIntexDict);
		Assert.Equal("Predvidjeno je tri, da li treba vise", Ui.Poruke[0]);
	}

	[Fact]
	public void GrafTemplateBrowseShowsTemplate()
	{
		frmMain m = null;
		Pokreni(false, d => { m = d; Ui.Answer(Ui.File(Uzorak("template.grf"))); Ui.Click(d, "btnGrfTempl_Click"); });
		// The template text goes both into the text box and into the static strGrafTemplate.
		Assert.Equal(File.ReadAllText(Uzorak("template.grf")), m.txtGrafTemplate.Text);
		Assert.Equal(m.txtGrafTemplate.Text, frmMain.strGrafTemplate);
	}

	[Fact]
	public void DefaultShowsConfiguredPathsAndLoadsFiles()
	{
		frmMain m = null;
		Form1 f = Pokreni(true, d => m = d);
		// Default shows the configured relative paths while loading the same files as the Browse
		// tests.
		Assert.Equal("sample/wnsrp.xml", m.txtWNS.Text);
		Assert.Equal("sample/wneng.xml", m.txtWNE.Text);
		Assert.Equal("WordNet SRP - ENG", m.Text);
		Assert.Equal(9, f.ctlSrp.XDocWN.XDoc.SelectNodes("//SYNSET").Count);
		Assert.Equal(10, f.ctlEng.XDocWN.XDoc.SelectNodes("//SYNSET").Count);
		Assert.Equal(11, f.mydsWN.Dictionary.Rows.Count);
		Assert.StartsWith("#Unigraph", m.txtGrafTemplate.Text);
	}

	[Fact]
	public void DistinctRelationsAppendsEachEnglishTypeOnce()
	{
		// Even after two clicks, each English relation type (here hypernym and holo_part) is
		// appended to the template only once.
		Pokreni(true, d => { Ui.Click(d, "btnRelations_Click"); Ui.Click(d, "btnRelations_Click"); });
		Assert.EndsWith("<***>\" 300 200 1 1 \n>hypernym<>holo_part<", frmMain.strGrafTemplate);
	}

	[Fact]
	public void NextLeavesForm1ReadyAndEnabled()
	{
		Form1 f = Pokreni();
		Assert.True(f.Enabled);
		Assert.Equal("WordNet SRP - ENG", f.Text);
		// Each grid's table style maps to one of the two synset tables.
		Assert.Equal("SYNSET_S", Ui.Get<DataGrid>(f, "grdWNLitSrp").TableStyles[0].MappingName);
		Assert.Equal("SYNSET_E", Ui.Get<DataGrid>(f, "grdWNLitEng").TableStyles[0].MappingName);
		Assert.Equal(new object[] { "n", "v", "a", "b" }, new ArrayList(Ui.Get<ComboBox>(f, "cboPOS").Items).ToArray());
		Assert.Equal(3, Ui.Get<ComboBox>(f, "cboBCS").Items.Count);
	}

	// ---------------- Form1 ----------------

	[Fact]
	public void SearchByPathAddsRowsAndText()
	{
		Form1 f = Pokreni();
		Ui.Click(f, "btnPath_Click");
		Assert.Equal(1, f.mydsWN.SYNSET_S.Rows.Count);
		// After a path search, Match is still DBNull. The other columns give the ID, the literals
		// with their senses, the hypernym ID and BCS 2.
		Assert.Equal(new object[] { "ENG20-00575741-n", "posao:1, rad:2", DBNull.Value, "ENG20-00407535-n", 2 }, f.mydsWN.SYNSET_S.Rows[0].ItemArray);
		Assert.Contains("$[n] posao:1, rad:2", Ui.Get<TextBox>(f, "txtXMLSrp").Text);
	}

	[Fact]
	public void SearchByWordsFillsBothGridsWithFilters()
	{
		Form1 f = Pokreni();
		TextBox srp = Ui.Get<TextBox>(f, "txtSrp"), eng = Ui.Get<TextBox>(f, "txtEng");
		// Words are comma separated on both sides, and BCS 2 narrows each side to one synset.
		srp.Text = "cyovek,ruka";
		eng.Text = "human,hand";
		Ui.Get<ComboBox>(f, "cboBCS").Text = "2";
		Ui.Click(f, "btnSearch_Click");
		Assert.Equal("ENG20-05220461-n", f.mydsWN.SYNSET_S.Rows[0]["SynsetID"]);
		Assert.Equal(1, f.mydsWN.SYNSET_S.Rows.Count);
		Assert.Equal(1, f.mydsWN.SYNSET_E.Rows.Count);
		Ui.Click(f, "btnClear_Click");
		Ui.Get<ComboBox>(f, "cboBCS").Text = "";
		// "*" with chkFirstHH asks for confirmation before searching. No leaves the tables empty;
		// Yes fills three synsets on each side.
		Ui.Get<CheckBox>(f, "chkFirstHH").Checked = true;
		srp.Text = "*";
		eng.Text = "*";
		Ui.Answer(Ui.Box("No"));
		Ui.Click(f, "btnSearch_Click");
		Assert.Equal("This can take several minutes. Are you sure?", Ui.Poruke[0]);
		Assert.Equal(0, f.mydsWN.SYNSET_S.Rows.Count);
		Ui.Answer(Ui.Box("Yes"));
		Ui.Click(f, "btnSearch_Click");
		Assert.Equal(3, f.mydsWN.SYNSET_S.Rows.Count);
		Assert.Equal(3, f.mydsWN.SYNSET_E.Rows.Count);
	}

	[Fact]
	public void MatchByIdGivesThreeRangesOfCodes()
	{
		Form1 f = Pokreni();
		Ui.Get<TextBox>(f, "txtSrp").Text = "cyovek";
		Ui.Get<TextBox>(f, "txtEng").Text = "human,work,worker,hand";
		Ui.Click(f, "btnSearch_Click");
		// Match sets a code on the rows: here the English synsets get 1, 10001, 10002 or -1, and
		// the Serbian one gets 1. The test checks only these values.
		Ui.Click(f, "btnMatch_Click");
		var kod = new Hashtable();
		foreach (DataRow r in f.mydsWN.SYNSET_E) kod[r["SynsetID"]] = r["Match"];
		Assert.Equal(1, kod["ENG20-02472987-n"]);
		Assert.Equal(10001, kod["ENG20-05220461-n"]);
		Assert.Equal(10002, kod["ENG20-00575741-n"]);
		Assert.Equal(-1, kod["ENG20-09828216-n"]);
		Assert.Equal(1, f.mydsWN.SYNSET_S.Rows[0]["Match"]);
	}

	[Fact]
	public void ClearTablesEmptiesBothGrids()
	{
		Form1 f = Pokreni();
		Ui.Click(f, "btnSearch_Click");
		Assert.NotEqual(0, f.mydsWN.SYNSET_E.Rows.Count);
		Ui.Click(f, "btnClear_Click");
		Assert.Equal(0, f.mydsWN.SYNSET_S.Rows.Count + f.mydsWN.SYNSET_E.Rows.Count);
	}

	[Fact]
	public void SaveWordNetWritesDocumentWithoutRilr()
	{
		Form1 f = Pokreni();
		// PopuniRILR adds reverse links to the loaded document; the saved file must not contain
		// them.
		f.ctlSrp.XDocWN.PopuniRILR(f.ctlSrp.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='ENG20-00001740-n']"));
		Assert.NotNull(f.ctlSrp.XDocWN.XDoc.SelectSingleNode("//RILR"));
		string p = Privremen(null);
		// Two answers are queued in order: the save dialog, then the "Gotovo" box shown once
		// writing is done.
		Ui.Answer(Ui.File(p), Ui.Box("OK"));
		Ui.Click(f, "btnSave_Click");
		XmlDocument x = new XmlDocument();
		x.Load(p);
		Assert.Equal(9, x.SelectNodes("//SYNSET").Count);
		Assert.Null(x.SelectSingleNode("//RILR"));
		Assert.Equal("Gotovo", Ui.Poruke[0]);
		Assert.True(Ui.Get<Button>(f, "btnSave").Enabled);
	}

	[Fact]
	public void TestIlrListsIdsThatPointNowhere()
	{
		Form1 f = Pokreni();
		XmlNode n = f.ctlSrp.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='ENG20-00407535-n']");
		// Removes a synset that another synset points to. btnTestILR_Click then reports each such
		// ID followed by a space.
		n.ParentNode.RemoveChild(n);
		Ui.Answer(Ui.Box("OK"));
		Ui.Click(f, "btnTestILR_Click");
		Assert.Equal("Ne postoje: ENG20-00407535-n ", Ui.Poruke[0]);
	}

	[Fact]
	public void SearchSrpAndEngFilterWordListByPrefix()
	{
		Form1 f = Pokreni();
		Ui.Get<TextBox>(f, "txtSearchSrp").Text = "po";
		DataView v = (DataView)Ui.Get<DataGrid>(f, "grdDict").DataSource;
		// Typing a prefix filters the word list at once and moves the bound boxes to the first
		// match.
		Assert.Equal(2, v.Count);
		Assert.Equal("posao", Ui.Get<TextBox>(f, "txtSrp").Text);
		Ui.Get<TextBox>(f, "txtSearchEng").Text = "wor";
		// The count grows from 2 to 3, so the English prefix does not narrow the Serbian filter
		// further.
		Assert.Equal(3, v.Count);
		Assert.Equal("work", Ui.Get<TextBox>(f, "txtEng").Text);
	}

	[Fact]
	public void XmlTabShowsSelectedSynsetOrNotFound()
	{
		Form1 f = Pokreni();
		TabControl tc = Ui.Get<TabControl>(f, "tcSrp");
		tc.SelectedIndex = 1;
		// With nothing found, the XML tab shows "Not found!"; after the path search it shows the
		// selected synset's XML.
		Assert.Equal("Not found!", Ui.Get<TextBox>(f, "txtXMLSynsetSrp").Text);
		tc.SelectedIndex = 0;
		Ui.Click(f, "btnPath_Click");
		tc.SelectedIndex = 1;
		Assert.StartsWith("<SYNSET>", Ui.Get<TextBox>(f, "txtXMLSynsetSrp").Text);
		Assert.Contains("<ID>ENG20-00575741-n</ID>", Ui.Get<TextBox>(f, "txtXMLSynsetSrp").Text);
	}

	[Fact]
	public void ContextMenuOpensSynsetAndOffersEnglishCopy()
	{
		Form1 f = Pokreni();
		Ui.Get<TextBox>(f, "txtEng").Text = "worker";
		Ui.Click(f, "btnSearch_Click");
		// Opens the selected English synset in frmSynset.
		Ui.Click(f, "mnuSSH_Eng_Click");
		Assert.Equal("ENG20-02472987-n", Poslednja<frmSynset>().CurrentSynset.ID);
		Ui.Answer(Ui.Box("Yes"));
		// On the Serbian side the form offers to copy the English synset. With Yes, the copy joins
		// the Serbian document, its literals marked with "?" and given a STAMP.
		Ui.Click(f, "mnuSS_Srp_Click");
		frmSynset s = Poslednja<frmSynset>();
		Assert.Equal("Do you want to a copy of english SYNSET ?", Ui.Poruke[0]);
		Assert.Same(f.ctlSrp.XDocWN, s.xDocWN);
		Assert.Equal("?worker:1", s.CurrentSynset.Literals);
		Assert.NotNull(s.CurrentSynset.Cvor.SelectSingleNode("STAMP"));
		// "?*" finds the copies whose literals are still marked.
		Ui.Click(f, "btnClear_Click");
		// The copy can then be found by "?*".
		Ui.Get<TextBox>(f, "txtSrp").Text = "?*";
		Ui.Click(f, "btnSearch_Click");
		Assert.Equal("ENG20-09828216-n", f.mydsWN.SYNSET_S.Rows[0]["SynsetID"]);
		Assert.Equal(1, f.mydsWN.SYNSET_S.Rows.Count);
	}

	[Fact]
	public void IntexDictionaryFormShowsTickedDictionaries()
	{
		Form1 f = Pokreni(true, Intex(Uzorak("intex.dic")), Intex(Privremen("kuca,N2\n")));
		Ui.Click(f, "btnIntex_Click");
		frmIntexDict d = Poslednja<frmIntexDict>();
		CheckBox c1 = Ui.Get<CheckBox>(d, "chk1"), c2 = Ui.Get<CheckBox>(d, "chk2");
		Assert.Equal("1 " + Uzorak("intex.dic"), c1.Text);
		// The third slot is empty, so its box is disabled. Unticking the second box leaves only
		// the 8 rows of intex.dic.
		Assert.False(Ui.Get<CheckBox>(d, "chk3").Enabled);
		c2.Checked = false;
		Ui.Click(d, "btnShow_Click");
		Assert.Equal(8, ((DataView)Ui.Get<DataGrid>(d, "grdIntex").DataSource).Count);
	}

	// ---------------- frmSynset ----------------

	[Fact]
	public void EditSynsetAddHideUpdateAndDelete()
	{
		Form1 f = Pokreni();
		frmSynset s = Sinset(f, "ENG20-02472987-n");
		Assert.Equal("ljudsko bicye", Ui.Get<TextBox>(s, "txtDEF").Text);
		Assert.Equal("n", Ui.Get<ComboBox>(s, "cboPOS").Text);
		Assert.Equal("svaki cyovek", Polje<TextBox>(s, "txtUSAGE", 0).Text);
		TextBox lit1 = Polje<TextBox>(s, "txtLITERAL", 1);
		Button plus = null;
		foreach (Control c in Ui.Get<TabPage>(s, "tpEdit").Controls)
			if (c.Text == "+" && c.Top == lit1.Top) plus = c as Button;
		// "+" on a literal row adds a row, giving three literals. "-" on the first literal hides
		// it rather than removing it.
		Ui.Call(s, "btnAdd_Click", plus, EventArgs.Empty);
		Assert.Equal(3, Ui.Get<ArrayList>(s, "txtLITERAL").Count);
		TextBox lit2 = Polje<TextBox>(s, "txtLITERAL", 2);
		lit2.Text = "lice";
		Polje<TextBox>(s, "txtSENSE", 2).Text = "4";
		Polje<TextBox>(s, "txtLNOTE", 2).Text = "N2";
		Button minus = null;
		foreach (Control c in Ui.Get<TabPage>(s, "tpEdit").Controls)
			if (c.Text == "-" && c.Top == Polje<TextBox>(s, "txtLITERAL", 0).Top) minus = c as Button;
		Ui.Call(s, "btnDel_Click", minus, EventArgs.Empty);
		Assert.False(Polje<TextBox>(s, "txtLITERAL", 0).Visible);
		foreach (Control c in Ui.Get<TabPage>(s, "tpEdit").Controls)
			if (c.Text == "+" && c.Top == Polje<ComboBox>(s, "cboILR", 0).Top) plus = c as Button;
		// "+" on the relation row adds a second ILR box, which is left empty.
		Ui.Call(s, "btnAdd_Click", plus, EventArgs.Empty);
		Assert.Equal(2, Ui.Get<ArrayList>(s, "cboILR").Count);
		Ui.Get<TextBox>(s, "txtDEF").Text = "osoba";
		// Update writes only the visible literals, "osoba" and "lice", and only the filled
		// relation, so one ILR remains.
		Ui.Click(s, "btnUpdate_Click");
		XmlNode n = s.CurrentSynset.Cvor;
		Assert.Equal("osoba", n.SelectSingleNode("DEF").InnerText);
		Assert.Equal(new[] { "osoba", "lice" }, Tekstovi(n.SelectNodes("SYNONYM/LITERAL/child::text()")));
		// A LITERAL's own text joins its child texts, hence "lice4N2" from the literal, sense and
		// note.
		Assert.Equal("4", n.SelectSingleNode("SYNONYM/LITERAL[.='lice4N2']/SENSE").InnerText);
		Assert.Equal("ENG20-00002086-n", n.SelectSingleNode("ILR[TYPE='hypernym']/child::text()").Value);
		Assert.Single(n.SelectNodes("ILR"));
		// Delete asks first; with Yes, the synset is removed from the Serbian document.
		Ui.Answer(Ui.Box("Yes"));
		Ui.Click(s, "btnDelete_Click");
		Assert.Null(f.ctlSrp.XDocWN.XDoc.SelectSingleNode("//SYNSET[ID='ENG20-02472987-n']"));
	}

	static string[] Tekstovi(XmlNodeList l)
	{
		string[] r = new string[l.Count];
		for (int i = 0; i < l.Count; i++) r[i] = l[i].Value;
		return r;
	}

	[Fact]
	public void F1LooksUpWordListAndSelectCopiesWord()
	{
		Form1 f = Pokreni();
		// Opening this synset brings up a question box, which is answered Yes here.
		Ui.Answer(Ui.Box("Yes"));
		frmSynset s = Sinset(f, "ENG20-09828216-n");
		TextBox lit = Polje<TextBox>(s, "txtLITERAL", 0);
		// F1 in a literal box shows the word list directly to its right.
		Ui.Call(s, "txtLiteral_KeyUp", lit, new KeyEventArgs(Keys.F1));
		DataGrid g = Ui.Get<DataGrid>(s, "grdDict");
		Assert.True(g.Visible);
		Assert.Equal(lit.Right, g.Left);
		// Dragging from (5,5) to (25,15) moves the grid by the x difference: 25 − 5 = 20 pixels.
		Ui.Call(s, "grdDict_MouseDown", g, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
		Ui.Call(s, "grdDict_MouseUp", g, new MouseEventArgs(MouseButtons.Left, 1, 25, 15, 0));
		Assert.Equal(lit.Right + 20, g.Left);
		// Select copies the chosen word into the literal box and hides the list; Cancel only hides
		// it.
		Ui.Click(s, "mnuSelect_Click");
		Assert.Equal("radnik", lit.Text);
		Assert.False(g.Visible);
		Ui.Call(s, "txtLiteral_KeyUp", lit, new KeyEventArgs(Keys.F1));
		Ui.Click(s, "mnuCancel_Click");
		Assert.False(g.Visible);
	}

	[Fact]
	public void EnterInIlrListsSynsetsAndF2OpensOne()
	{
		Form1 f = Pokreni();
		frmSynset s = Sinset(f, "ENG20-05220461-n");
		ComboBox ilr = Polje<ComboBox>(s, "cboILR", 0);
		ilr.Text = "cyovek";
		// Enter lists the synsets whose literals match the typed word and selects that synset's
		// ID; F2 then opens it in a new form.
		Ui.Call(s, "cboILR_KeyUp", ilr, new KeyEventArgs(Keys.Enter));
		Assert.Equal("ENG20-02472987-n", ilr.SelectedValue);
		Ui.Call(s, "cboILR_KeyUp", ilr, new KeyEventArgs(Keys.F2));
		frmSynset o = Poslednja<frmSynset>();
		Assert.NotSame(s, o);
		Assert.Equal("ENG20-02472987-n", o.CurrentSynset.ID);
		// The opened form has the word list too: F1 on "person" finds its two translations.
		Polje<TextBox>(o, "txtLITERAL", 0).Text = "person";
		Ui.Call(o, "txtLiteral_KeyUp", Polje<TextBox>(o, "txtLITERAL", 0), new KeyEventArgs(Keys.F1));
		Assert.Equal(2, ((DataView)Ui.Get<DataGrid>(o, "grdDict").DataSource).Count);
		// No unexpected window appeared during these steps.
		Assert.Empty(Ui.Poruke);
	}

	[Fact]
	public void UpdateLnoteWithIntexWritesChosenNotes()
	{
		Form1 f = Pokreni(true, Intex(Uzorak("intex.dic")));
		frmSynset s = Sinset(f, "ENG20-00575741-n");
		// In the review window opened by btnLNoteIntex_Click, the second literal gets N3, then
		// Save is clicked and the window closed.
		Ui.Answer(d =>
		{
			BindingManagerBase bm = d.BindingContext[Ui.Get(d, "dv")];
			bm.Position = 1;
			ComboBox izbor = Ui.Get<ComboBox>(d, "cboLNote");
			Ui.Click(d, "cboLNote_Click");
			izbor.SelectedIndex = izbor.Items.IndexOf("N3");
			Ui.Get<TextBox>(d, "txtLNoteOut").Focus();
			Ui.Get<Button>(d, "btnSave").Focus();
			Ui.Click(d, "btnSave_Click");
			d.Close();
		});
		Ui.Click(s, "btnLNoteIntex_Click");
		// The first literal gets the single note found for it, N1, and the chosen N3 reaches the
		// second box and the XML view.
		Assert.Equal("N1", Polje<TextBox>(s, "txtLNOTE", 0).Text);
		Assert.Equal("N3", Polje<TextBox>(s, "txtLNOTE", 1).Text);
		Assert.Contains("<LITERAL>rad<SENSE>2</SENSE><LNOTE>N3</LNOTE></LITERAL>", Ui.Get<TextBox>(s, "txtXMLSynsetSrp").Text);
	}

	[Fact]
	public void HHTreeAndRevTreeShowHypernymChain()
	{
		Form1 f = Pokreni();
		frmSynset s = Sinset(f, "ENG20-02472987-n");
		TreeNode koren = Ui.Get<TreeView>(s, "trvHHSrp").Nodes[0];
		// The tree starts at entitet; the current synset is shown in red, with a linked synset
		// beneath it.
		Assert.Equal("*[n] entitet:1", koren.Text);
		TreeNode ja = koren.Nodes[0].Nodes[0];
		Assert.Equal(System.Drawing.Color.Red, ja.ForeColor);
		Assert.Equal("H*[n] cyovek:1, osoba:1", ja.Text);
		Assert.Equal("HM$[n] ruka:1, sxaka:1", ja.Nodes[0].Text);
		TreeNode rev = Ui.Get<TreeView>(s, "trvRevHH").Nodes[0];
		Assert.Equal("ENG20-00001740-n", rev.Nodes[0].Nodes[0].Tag);
		Ui.Get<TabControl>(s, "tcSrp").SelectedIndex = 1;
		// Selecting a tree node while tab 1 is shown opens that synset in a new frmSynset.
		Ui.Get<TreeView>(s, "trvHHSrp").SelectedNode = koren;
		Assert.Equal("ENG20-00001740-n", Poslednja<frmSynset>().CurrentSynset.ID);
		// DrvoHypon1 finds hyponyms by their hypernym ILR wherever it stands, and tags each with its own ID.
		WordNet wn = f.ctlSrp.XDocWN;
		XmlNode ruka = wn.XDoc.SelectSingleNode("//SYNSET[ID='ENG20-05220461-n']");
		// Moving the hypernym ILR behind holo_part checks that DrvoHypon1 does not depend on the
		// ILR's position.
		ruka.InsertAfter(ruka.SelectSingleNode("ILR[TYPE='hypernym']"), ruka.SelectSingleNode("ILR[TYPE='holo_part']"));
		TreeNode deo = wn.DrvoHypon1(new TreeView(), new TreeNode(), wn.XDoc.SelectSingleNode("//SYNSET[ID='ENG20-05216365-n']"), 0);
		Assert.Equal("ENG20-05220461-n", deo.Nodes[0].Tag);
		// A synset with no hyponyms gives a node with no children.
		Assert.Empty(wn.DrvoHypon1(new TreeView(), new TreeNode(), s.CurrentSynset.Cvor, 0).Nodes);
	}

	[Fact]
	public void IntexSemFillsChainGeneratesAndSavesDictionaries()
	{
		// Works on a temporary copy of intex.dic, so the later save changes no sample file.
		string dic = Privremen(File.ReadAllText(Uzorak("intex.dic")));
		Form1 f = Pokreni(true, Intex(dic));
		frmSynset s = Sinset(f, "ENG20-02472987-n");
		Ui.Get<TabControl>(s, "tcSrp").SelectedIndex = 3;
		Ui.Click(s, "btnFindHHSem_Click");
		DataTable sem = (DataTable)Ui.Get<DataGrid>(s, "grdSem").DataSource;
		// The chain has three levels, top first, so the last row holds this synset's own code,
		// "Hum".
		Assert.Equal(3, sem.Rows.Count);
		Assert.Equal("Hum", sem.Rows[2]["SEM"]);
		Assert.Equal("'cyovek', 'osoba', ", Ui.Get<TextBox>(s, "txtLiterals").Text);
		Ui.Click(s, "btnGenerate_Click");
		// The generated codes collect the SEM values of the chain in order.
		Assert.Equal("+Conc+Anim+Hum", Ui.Get<TextBox>(s, "txtUkSem").Text);
		Ui.Click(s, "btnIntexLit_Click");
		DataGrid g = Ui.Get<DataGrid>(s, "grdIntex");
		Assert.Equal(2, ((DataView)g.DataSource).Count);
		Ui.Click(s, "btnUpdateTable_Click");
		// Update adds only the codes the note lacks: "N1+Hum" becomes "N1+Hum+Conc+Anim", with no
		// second "+Hum".
		Assert.Equal("N1+Hum+Conc+Anim", g[0, 3]);
		g.CurrentRowIndex = 1;
		Ui.Click(s, "btnNewIntexRow_Click");
		// The selected literal becomes a new row at the end of the shared dictionary, with the
		// next ordinal 9 and slot 1.
		Assert.Equal(new object[] { "N", 9, "osoba", "N3+Hum+Conc+Anim", 1 }, frmMain.mydsDictWN.Dictionary.Rows[8].ItemArray);
		string izlaz = Privremen(null);
		Ui.Answer(Ui.File(izlaz));
		Ui.Click(s, "btnUpdateIntex_Click");
		string[] redovi = File.ReadAllLines(izlaz);
		// The saved dictionary holds all nine rows, written as "literal,note".
		Assert.Equal(9, redovi.Length);
		Assert.Equal("cyovek,N1+Hum+Conc+Anim", redovi[0]);
	}

	[Fact]
	public void IntexGraphFillsTemplateAndSaves()
	{
		Form1 f = Pokreni();
		frmSynset s = Sinset(f, "ENG20-05216365-n");
		Ui.Click(s, "btnShowGraf_Click");
		// A multiword literal is written as one group, as in "(<deo><tela>)".
		Assert.Contains("\"(<deo><tela>)\" 300 200 1 1", Ui.Get<TextBox>(s, "txtGrafOut").Text);
		string p = Privremen(null);
		Ui.Answer(Ui.File(p));
		Ui.Click(s, "btnSaveGraf_Click");
		// The saved file ends with one line break after the text.
		Assert.Equal(Ui.Get<TextBox>(s, "txtGrafOut").Text + Environment.NewLine, File.ReadAllText(p));
	}

	[Fact]
	public void XmlTabShowsReverseLinks()
	{
		Form1 f = Pokreni();
		frmSynset s = Sinset(f, "ENG20-02472987-n");
		Assert.Contains("   <RILR>\n      ENG20-05220461-n\n      <TYPE>holo_part</TYPE>\n   </RILR>", Ui.Get<TextBox>(s, "txtXMLSynsetSrp").Text.Replace("\r", ""));
	}

	// ---------------- rules ----------------

	static WordNet Ucitan(string fajl)
	{
		// Creates a WordNet object whose XDoc is loaded directly, with no form involved.
		WordNet wn = new WordNet();
		wn.XDoc.Load(Uzorak(fajl));
		return wn;
	}

	static XmlNode Cvor(WordNet wn, string id) { return wn.XDoc.SelectSingleNode("//SYNSET[ID='" + id + "']"); }

	[Fact]
	public void SynsetTextMarksSenseBcsAndHypernym()
	{
		WordNet wn = Ucitan("wnsrp.xml");
		// Init and SinsetTextILR return the synset text with its marks, as the expected strings
		// show. Hypernym reads the ID of the hypernym ILR.
		Assert.Equal("entitet:1***** ", new Synset(Cvor(wn, "ENG20-00001740-n")).Init());
		Synset ruka = new Synset(Cvor(wn, "ENG20-05220461-n"));
		Assert.Equal("HM$[n] ruka:1, sxaka:1", ruka.SinsetTextILR());
		Assert.Equal("ENG20-05216365-n", ruka.Hypernym);
		Assert.Equal("<ruka>+<sxaka>", ruka.TextZaIntexGraf());
		// A literal of more than one word becomes one bracketed group, and the literals are joined
		// with "+".
		Assert.Equal("(<bojati><se>)+(<plasxiti><se>)", new Synset(Cvor(wn, "ENG20-01761120-v")).TextZaIntexGraf());
		// An index past the last matching node gives "".
		Assert.Equal("", ruka.VrednostEtikete("SYNONYM/LITERAL/SENSE", 2));
		XmlNode bez = Cvor(wn, "ENG20-01148283-a");
		// Without BCS, SinsetText has no leading marks. In the table row BCS becomes -1, while
		// Match and Hypernym stay DBNull for this synset.
		bez.RemoveChild(bez.SelectSingleNode("BCS"));
		Synset dobar = new Synset(bez);
		Assert.Equal("[a] dobar:1", dobar.SinsetText());
		DataTable t = new WNDictAuto.dsWN().SYNSET_S;
		dobar.DodajRedTabeliSS(t);
		Assert.Equal(new object[] { "ENG20-01148283-a", "dobar:1", DBNull.Value, DBNull.Value, -1 }, t.Rows[0].ItemArray);
	}

	[Fact]
	public void SearchByWordsBuildsXPathFromFilters()
	{
		Form1 f = Pokreni();
		TextBox txt = new TextBox();
		Func<string, string> put = s => { txt.Text = s; return (string)Ui.Call(f, "GenerisiStrPath", txt); };
		Ui.Get<ComboBox>(f, "cboPOS").Text = "n";
		// The POS and each word become conditions, with the words joined by "or".
		Assert.Equal("//SYNSET[POS='n' and (SYNONYM/LITERAL/text()='a' or SYNONYM/LITERAL/text()='b')]", put("a,b"));
		Ui.Get<ComboBox>(f, "cboPOS").Text = "";
		Ui.Get<ComboBox>(f, "cboBCS").Text = "1";
		Ui.Get<CheckBox>(f, "chkFirstHH").Checked = true;
		Ui.Get<CheckBox>(f, "chkExactMatch").Checked = false;
		// With exact match off, contains is used. chkFirstHH adds not(ILR/TYPE='hypernym'), so
		// only synsets without a hypernym are found.
		Assert.Equal("//SYNSET[BCS='1' and not(ILR/TYPE='hypernym') and (contains(SYNONYM/.,'a'))]", put("a"));
		Ui.Get<ComboBox>(f, "cboBCS").Text = "";
		Ui.Get<CheckBox>(f, "chkFirstHH").Checked = false;
		// "*" gives the always-true (0=0), and "?*" looks for literals starting with "?".
		Assert.Equal("//SYNSET[(0=0)]", put("*"));
		Assert.Equal("//SYNSET[(starts-with(SYNONYM/.,'?'))]", put("?*"));
	}

	[Fact]
	public void AddKopijuCopiesSynsetWithMissingHypernyms()
	{
		WordNet srp = Ucitan("wnsrp.xml"), eng = Ucitan("wneng.xml");
		// Removes two synsets of the hypernym chain, so AddKopiju has to copy them as well.
		foreach (string id in new[] { "ENG20-02472987-n", "ENG20-00002086-n" })
			srp.XDoc.DocumentElement.RemoveChild(Cvor(srp, id));
		// The copy lives in the Serbian document, with its literals prefixed by "?" and one STAMP.
		XmlNode kopija = srp.AddKopiju(Cvor(eng, "ENG20-09828216-n"));
		Assert.Same(srp.XDoc, kopija.OwnerDocument);
		Assert.Equal("?worker", kopija.SelectSingleNode("SYNONYM/LITERAL/child::text()").Value);
		Assert.Single(kopija.SelectNodes("STAMP"));
		Assert.Equal("?person", Cvor(srp, "ENG20-02472987-n").SelectSingleNode("SYNONYM/LITERAL/child::text()").Value);
		Assert.Equal("?organism", Cvor(srp, "ENG20-00002086-n").SelectSingleNode("SYNONYM/LITERAL/child::text()").Value);
		// Hypernyms are copied until an existing synset is reached, so entitet stays single.
		Assert.Single(srp.XDoc.SelectNodes("//SYNSET[ID='ENG20-00001740-n']"));
		XmlNode pecat = eng.XDoc.CreateElement("STAMP");
		pecat.InnerText = "staro";
		Cvor(eng, "ENG20-01148283-a").AppendChild(pecat);
		// An existing STAMP is replaced rather than kept beside a new one; a null synset returns
		// null.
		XmlNode dobar = srp.AddKopiju(Cvor(eng, "ENG20-01148283-a"));
		Assert.Single(dobar.SelectNodes("STAMP"));
		Assert.NotEqual("staro", dobar.SelectSingleNode("STAMP").InnerText);
		Assert.Null(srp.AddKopiju(null));
	}

	[Fact]
	public void PopuniRilrRebuildsReverseLinks()
	{
		WordNet wn = Ucitan("wnsrp.xml");
		XmlNode entitet = Cvor(wn, "ENG20-00001740-n");
		wn.PopuniRILR(entitet);
		// After two calls there are still three RILR nodes, so each call rebuilds the links rather
		// than adding to them.
		wn.PopuniRILR(entitet);
		XmlNodeList r = entitet.SelectNodes("RILR");
		Assert.Equal(new[] { "ENG20-00002086-n", "ENG20-05216365-n", "ENG20-00407535-n" }, Tekstovi(entitet.SelectNodes("RILR/child::text()")));
		Assert.Equal("hypernym", r[0].SelectSingleNode("TYPE").InnerText);
		// ObrisiRILR removes every RILR from the document.
		wn.ObrisiRILR();
		Assert.Null(wn.XDoc.SelectSingleNode("//RILR"));
	}

	[Fact]
	public void HHSemantikaListsChainFromTopAndSkipsBrokenOne()
	{
		WordNet wn = Ucitan("wnsrp.xml");
		DataTable t = new DataTable();
		t.Columns.Add("Literals");
		t.Columns.Add("SEM");
		// Rows run from the top of the chain down, with the synset itself last and an empty SEM.
		wn.HHSemantika(t, Cvor(wn, "ENG20-00575741-n"));
		Assert.Equal(3, t.Rows.Count);
		Assert.Equal(new object[] { "*[n] entitet:1", "Conc" }, t.Rows[0].ItemArray);
		Assert.Equal(new object[] { "H$[n] posao:1, rad:2", "" }, t.Rows[2].ItemArray);
		// Removing a middle synset breaks the chain, and then no rows are added at all.
		wn.XDoc.DocumentElement.RemoveChild(Cvor(wn, "ENG20-00407535-n"));
		t.Clear();
		wn.HHSemantika(t, Cvor(wn, "ENG20-00575741-n"));
		Assert.Equal(0, t.Rows.Count);
	}

	[Fact]
	public void FileReadersSkipLineWithoutSeparator()
	{
		Form1 f = new Form1();
		string p = Privremen("pas;dog\nbez\nmacka;cat\n");
		// Form1.CitaDic splits each line on ';' and skips a line without one.
		f.CitaDic(p);
		Assert.Equal(2, f.mydsWN.Dictionary.Rows.Count);
		// frmMain.CitaDic splits on ',', skips blank lines and lines without a comma, and stores
		// the slot number 2 as DictID.
		Ui.Call(new frmMain(), "CitaDic", Privremen("pas,N1\nbez\n\nmacka,N2\n"), 2);
		Assert.Equal(new object[] { "N", 1, "pas", "N1", 2 }, frmMain.mydsDictWN.Dictionary.Rows[0].ItemArray);
		Assert.Equal(2, frmMain.mydsDictWN.Dictionary.Rows.Count);
		Assert.Empty(Ui.Poruke);
		File.Delete(p);
		Ui.Answer(Ui.Box("OK"));
		// A deleted file gives an error box instead of an exception.
		f.CitaDic(p);
		Assert.StartsWith("File could not be opened or read.Exception: ", Ui.Poruke[0]);
	}
}
