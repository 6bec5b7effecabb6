/*
 * Drives the DictWnSrp forms form1 and frmWNDic through the Ui helper. Each test queues answers
 * for the modal windows that a click will open, then calls the handler by name. Ucitaj loads the
 * sample WordNet and two temporary dictionaries. Uporedi runs Match and works inside the review
 * window before closing it, and the checks then read the dsWN tables or the XML written back. The
 * rule tests call private methods directly; Ui.Poruke is cleared per test and every open form is
 * disposed afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DictWnSrp;
using Xunit;

public class DictWnSrpTests : IDisposable
{
	static readonly string WN = Path.GetFullPath("sample/wnsrp.xml");

	public DictWnSrpTests() { Ui.Poruke.Clear(); }

	public void Dispose()
	{
		// OpenForms is copied first, because disposing a form removes it from that collection
		// while the loop runs.
		foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose();
	}

	static string Fajl(string sadrzaj)
	{
		// A fresh GUID name per call keeps tests apart; the files are not deleted afterwards.
		string p = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".dic");
		File.WriteAllText(p, sadrzaj);
		return p;
	}

	/// <summary>form1 with the sample WordNet and a noun and a verb dictionary, read through their Browse buttons.</summary>
	static form1 Ucitaj()
	{
		form1 f = new form1();
		f.Show();
		// The answer is queued before the click because the file dialog is modal, and the click
		// returns only after the timer has filled it in.
		Ui.Answer(Ui.File(WN));
		Ui.Click(f, "btnReadWN_Click");
		// "rad" appears twice, as N1 and N3, so Match later finds two notes for it.
		Ui.Answer(Ui.File(Fajl("cyovek,N1+Hum\nrad,N1\nrad,N3\nposao,N1\n")));
		// Both dictionary buttons share ReadDic_Click, so the sender button decides which part of
		// speech the file is read as.
		Ui.Call(f, "ReadDic_Click", Ui.Get(f, "btnReadND"), EventArgs.Empty);
		Ui.Answer(Ui.File(Fajl("bojati,V1\n")));
		Ui.Call(f, "ReadDic_Click", Ui.Get(f, "btnReadVD"), EventArgs.Empty);
		return f;
	}

	/// <summary>Clicks Match; the review window that opens is handed to the step and then closed.</summary>
	static dsWN Uporedi(form1 f, Action<frmWNDic> korak)
	{
		// The step runs while the review window is open; closing it lets btnMatch_Click return.
		Ui.Answer(d => { korak((frmWNDic)d); d.Close(); });
		Ui.Click(f, "btnMatch_Click");
		return Ui.Get<dsWN>(f, "mydsWN");
	}

	static DataRow Red(dsWN ds, string literal)
	{
		// The literal is placed between apostrophes in the filter as it stands, and the first
		// matching row is taken.
		return ds.LiteralView.Select("LiteralText='" + literal + "'")[0];
	}

	[Fact]
	public void Form1StartsWithItsIcon()
	{
		form1 f = new form1();
		f.Show();
		Assert.NotNull(f.Icon);
		Assert.Equal("WordNet update With Intex Dictionary", f.Text);
	}

	[Fact]
	public void WordNetBrowseLoadsDocumentAndShowsSynsets()
	{
		form1 f = new form1();
		f.Show();
		// Match before any WordNet is loaded only shows an OK box and leaves the button enabled.
		Ui.Answer(Ui.Box("OK"));
		Ui.Click(f, "btnMatch_Click");
		Assert.True(Ui.Get<Button>(f, "btnMatch").Enabled);
		// A dictionary file is not a WordNet document, so reading it ends in an error box. That
		// box is Poruke[1], because the box answered above was Poruke[0].
		Ui.Answer(Ui.File(Fajl("pas,N1")), Ui.Box("OK"));
		Ui.Click(f, "btnReadWN_Click");
		Assert.StartsWith("File could not be opened or read.", Ui.Poruke[1]);
		Ui.Answer(Ui.File(WN));
		Ui.Click(f, "btnReadWN_Click");
		Assert.Equal(WN, Ui.Get<TextBox>(f, "txtWN").Text);
		Assert.Equal(14, Ui.Get<XmlNodeList>(f, "XNodes").Count);
		DataGrid g = Ui.Get<DataGrid>(f, "grdWN");
		Assert.Equal("SYNSET", g.DataMember);
		Assert.Equal(9, ((DataSet)g.DataSource).Tables["SYNSET"].Rows.Count);
	}

	[Fact]
	public void DictionaryBrowseAddsRowsWithPosAndDisablesButton()
	{
		form1 f = Ucitaj();
		DataTable t = Ui.Get<dsWN>(f, "mydsWN").Dictionary;
		Assert.Equal(5, t.Rows.Count);
		// The second noun line, "rad,N1", gets ordinal 2 and POS "n". DictID stays DBNull because
		// this reader does not set it.
		Assert.Equal(new object[] { "n", 2, "rad", "N1", DBNull.Value }, t.Rows[1].ItemArray);
		Assert.Equal(new object[] { "v", 1, "bojati", "V1", DBNull.Value }, t.Rows[4].ItemArray);
		Assert.False(Ui.Get<Button>(f, "btnReadND").Enabled);
		Assert.True(Ui.Get<Button>(f, "btnReadAD").Enabled);
		Assert.Equal("Dictionary", Ui.Get<DataGrid>(f, "grdWN").DataMember);
	}

	[Fact]
	public void MatchFillsLiteralViewAndOpensReview()
	{
		form1 f = Ucitaj();
		frmWNDic pregled = null;
		dsWN ds = Uporedi(f, d => pregled = d);
		Assert.NotNull(pregled);
		Assert.Equal(13, ds.LiteralView.Rows.Count);
		DataRow rad = Red(ds, "rad"), cyovek = Red(ds, "cyovek"), bojati = Red(ds, "bojati se");
		// Two notes are joined as "N1/N3" and leave LnoteOut empty for the user to choose. A
		// single note, as for cyovek, goes straight to LnoteOut. No note gives "nema" with a count
		// of 0.
		Assert.Equal(new object[] { "N1/N3", 2, "" }, new[] { rad["LnoteDic"], rad["NoOfLnote"], rad["LnoteOut"] });
		Assert.Equal(new object[] { "N1+Hum", 1, "N1+Hum" }, new[] { cyovek["LnoteDic"], cyovek["NoOfLnote"], cyovek["LnoteOut"] });
		Assert.Equal("V1", bojati["LnoteOut"]);
		Assert.Equal(new object[] { "nema", 0, "nema" }, new[] { Red(ds, "organizam")["LnoteDic"], Red(ds, "organizam")["NoOfLnote"], Red(ds, "organizam")["LnoteOut"] });
		Assert.Equal("N1", Red(ds, "posao")["LnoteOut"]);
		// The offered notes start with "nema", followed by the dictionary notes in file order.
		Assert.Equal(new[] { "nema", "N1", "N3" }, Beleske(rad));
		ProgressBar p = Ui.Get<ProgressBar>(f, "progbar");
		Assert.Equal(p.Maximum, p.Value);
	}

	static string[] Beleske(DataRow r)
	{
		DataRow[] d = r.GetChildRows("LiteralView_LNotes");
		string[] s = new string[d.Length];
		for (int i = 0; i < d.Length; i++) s[i] = (string)d[i]["LNote"];
		return s;
	}

	[Fact]
	public void RowFilterListsRowsAndSelectLnoteSetsOutput()
	{
		form1 f = Ucitaj();
		int[] broj = new int[5];
		string[] ponuda = null;
		string izlaz = null, pre = null;
		Uporedi(f, d =>
		{
			ComboBox filter = Ui.Get<ComboBox>(d, "cboFilter");
			// The loop ends on index 0, so setting index 3 afterwards is a real change that
			// refilters the view. broj records how many rows each filter leaves.
			for (int i = 4; i >= 0; i--)
			{
				filter.SelectedIndex = i;
				broj[i] = d.BindingContext[Ui.Get(d, "dv")].Count;
			}
			filter.SelectedIndex = 3;
			Assert.Equal("rad", Ui.Get<TextBox>(d, "txtLiteral").Text);
			Assert.Equal("2", Ui.Get<TextBox>(d, "txtSense").Text);
			Assert.Equal("ENG20-00575741-n", Ui.Get<TextBox>(d, "txtSynsetID").Text);
			ComboBox c = Ui.Get<ComboBox>(d, "cboLNote");
			ponuda = new string[c.Items.Count];
			c.Items.CopyTo(ponuda, 0);
			// Before cboLNote_Click a selection does not reach txtLNoteOut (pre stays ""); after
			// it, the selection does (izlaz becomes "nema").
			c.SelectedIndex = 1;
			pre = Ui.Get<TextBox>(d, "txtLNoteOut").Text;
			Ui.Click(d, "cboLNote_Click");
			c.SelectedIndex = 2;
			izlaz = Ui.Get<TextBox>(d, "txtLNoteOut").Text;
		});
		Assert.Equal(new[] { 13, 9, 3, 1, 3 }, broj);
		// The offer for rad is its two notes, then "nema" and "*".
		Assert.Equal(new[] { "N1", "N3", "nema", "*" }, ponuda);
		Assert.Equal("", pre);
		Assert.Equal("nema", izlaz);
	}

	[Fact]
	public void UpdateSynsetWritesOneLnoteIntoEveryLiteral()
	{
		form1 f = Ucitaj();
		Uporedi(f, d =>
		{
			Ui.Get<ComboBox>(d, "cboFilter").SelectedIndex = 3;
			ComboBox c = Ui.Get<ComboBox>(d, "cboLNote");
			Ui.Click(d, "cboLNote_Click");
			c.SelectedIndex = c.Items.IndexOf("N3");
			// Focus leaves txtLNoteOut before Save, so anything tied to leaving that box runs
			// first.
			Ui.Get<TextBox>(d, "txtLNoteOut").Focus();
			Ui.Get<Button>(d, "btnSave").Focus();
			Ui.Click(d, "btnSave_Click");
		});
		XmlDocument x = Ui.Get<XmlDocument>(f, "XDoc");
		// After saving, each LITERAL has exactly one LNOTE: the chosen N3 for rad, the single note
		// for cyovek, and "nema" where nothing was found.
		foreach (XmlNode l in x.SelectNodes("//LITERAL")) Assert.Single(l.SelectNodes("LNOTE"));
		Assert.Equal("N3", x.SelectSingleNode("//LITERAL[starts-with(.,'rad')]/LNOTE").InnerText);
		Assert.Equal("N1+Hum", x.SelectSingleNode("//LITERAL[starts-with(.,'cyovek')]/LNOTE").InnerText);
		Assert.Equal("nema", x.SelectSingleNode("//LITERAL[starts-with(.,'dobar')]/LNOTE").InnerText);
	}

	// ---------------- rules ----------------

	[Fact]
	public void FindLnoteJoinsNotesOfLiteralAndPos()
	{
		form1 f = new form1();
		DataTable t = Ui.Get<dsWN>(f, "mydsWN").Dictionary;
		t.Rows.Add(new object[] { "n", 1, "o'clock", "N1" });
		t.Rows.Add(new object[] { "n", 2, "o'clock", "N2" });
		t.Rows.Add(new object[] { "v", 3, "o'clock", "V1" });
		// Only rows with POS "n" count, so V1 is left out, and the apostrophe in the literal still
		// matches. An unknown literal gives "".
		Assert.Equal("N1/N2", Ui.Call(f, "findLNOTE", "o'clock", "n"));
		Assert.Equal("", Ui.Call(f, "findLNOTE", "clock", "n"));
	}

	[Fact]
	public void SkloniTagLiteraluCutsAtFirstTagOnly()
	{
		form1 f = new form1();
		// Only the text before the first tag is kept. Without such a tag the whole string returns,
		// and a tag at the very start gives "".
		Assert.Equal("pas", Ui.Call(f, "SkloniTagLiteralu", "<SENSE>", "pas<SENSE>1</SENSE><SENSE>2</SENSE>"));
		Assert.Equal("pas", Ui.Call(f, "SkloniTagLiteralu", "<LNOTE>", "pas"));
		frmWNDic d = new frmWNDic();
		Assert.Equal("", Ui.Call(d, "SkloniTagLiteralu", "<SENSE>", "<SENSE>1</SENSE>"));
	}

	[Fact]
	public void FindOutLnoteTakesLastRowOrNema()
	{
		frmWNDic d = new frmWNDic();
		foreach (string izlaz in new[] { "A", "B" })
		{
			dsWN.LiteralViewRow r = d.mydsWN.LiteralView.NewLiteralViewRow();
			r.SynsetID = "S'1";
			r.LiteralText = "pas";
			r.LnoteOut = izlaz;
			d.mydsWN.LiteralView.AddLiteralViewRow(r);
		}
		// With two rows for the same synset and literal, the later row wins; no matching row gives
		// "nema".
		Assert.Equal("B", Ui.Call(d, "findOutLnote", "S'1", "pas"));
		Assert.Equal("nema", Ui.Call(d, "findOutLnote", "S'1", "macka"));
	}

	[Fact]
	public void DictionaryReaderSkipsLineWithoutComma()
	{
		form1 f = new form1();
		// The line without a comma is skipped, which leaves 2 rows.
		Ui.Call(f, "CitaDic", Fajl("pas,N1\nbez zareza\nmacka,N2\n"), "n");
		Assert.Equal(2, Ui.Get<dsWN>(f, "mydsWN").Dictionary.Rows.Count);
		Ui.Answer(Ui.Box("OK"));
		// A path that does not exist ends in an error box rather than an exception.
		Ui.Call(f, "CitaDic", Fajl("x") + ".nema", "n");
		Assert.StartsWith("File could not be opened or read.", Ui.Poruke[0]);
	}
}
