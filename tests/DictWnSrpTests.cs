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
	public void Dispose()
	{
		foreach (Form f in new ArrayList(Application.OpenForms)) f.Dispose();
	}

	[Fact]
	public void Form1StartsWithItsIcon()
	{
		form1 f = new form1();
		f.Show();
		Assert.NotNull(f.Icon);
		Assert.Equal("WordNet update With Intex Dictionary", f.Text);
	}
}
