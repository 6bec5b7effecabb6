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
		frmMain.rbDict = 0;
		frmMain.strIntexDict = new string[3];
		frmMain.mydsDictWN.Clear();
	}

	public void Dispose()
	{
		foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose();
	}

	/// <summary>Starts Form1 as the program does; frmMain is answered with Default and Next.</summary>
	static Form1 Pokreni(params Action<frmMain>[] koraci)
	{
		Form1 f = new Form1();
		Ui.Answer(d =>
		{
			Ui.Click(d, "btnDefault_Click");
			foreach (Action<frmMain> k in koraci) k((frmMain)d);
			Ui.Click(d, "btnNext_Click");
		});
		f.Show();
		return f;
	}

	static frmSynset Sinset(string id, string fajl = "sample/wnsrp.xml")
	{
		WordNet wn = new WordNet();
		wn.XDoc.Load(fajl);
		frmSynset f = new frmSynset();
		f.xDocWN = wn;
		f.mydsWN = new WNDictAuto.dsWN();
		f.CurrentSynset = new Synset(wn.XDoc.SelectSingleNode("//SYNSET[ID='" + id + "']"));
		f.Show();
		return f;
	}

	[Fact]
	public void SynsetFormShowsLiteralBoxesWithSenseAndLnoteBeside()
	{
		frmSynset f = Sinset("ENG20-02472987-n");
		ArrayList lit = Ui.Get<ArrayList>(f, "txtLITERAL"), sense = Ui.Get<ArrayList>(f, "txtSENSE"), lnote = Ui.Get<ArrayList>(f, "txtLNOTE");
		Assert.Equal(new[] { "cyovek", "osoba" }, new[] { ((TextBox)lit[0]).Text, ((TextBox)lit[1]).Text });
		Assert.Equal(2, sense.Count);
		Assert.Equal(2, lnote.Count);
		for (int i = 0; i < 2; i++)
		{
			Assert.Equal(((TextBox)lit[i]).Top, ((TextBox)sense[i]).Top);
			Assert.Equal(((TextBox)lit[i]).Top, ((TextBox)lnote[i]).Top);
		}
		Assert.Equal("N3", ((TextBox)lnote[1]).Text);
		Assert.Equal("ENG20-00002086-n", ((ComboBox)Ui.Get<ArrayList>(f, "cboILR")[0]).SelectedValue);
		Assert.Equal("hypernym", ((ComboBox)Ui.Get<ArrayList>(f, "cboTYPE")[0]).Text);
	}

	[Fact]
	public void StartShowsFrmMainThenFormatsForm1()
	{
		Form1 f = Pokreni();
		Assert.Equal("WordNet SRP - ENG", f.Text);
		Assert.Equal("SYNSET_S", Ui.Get<DataGrid>(f, "grdWNLitSrp").TableStyles[0].MappingName);
		Assert.Equal("SYNSET_E", Ui.Get<DataGrid>(f, "grdWNLitEng").TableStyles[0].MappingName);
		Assert.Equal(4, Ui.Get<ComboBox>(f, "cboPOS").Items.Count);
		Assert.Equal(3, Ui.Get<ComboBox>(f, "cboBCS").Items.Count);
		Assert.Contains("<***>", frmMain.strGrafTemplate);
	}
}
