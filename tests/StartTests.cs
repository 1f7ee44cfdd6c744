/*
 * Starts the app through InitInstance and checks the sheet: the last tab control with id 12320 has
 * seven named tabs, the first "Networks", and a window 4104 sits on a page beside it.
 */
using System.Linq;
using Xunit;

public unsafe class StartTests
{
	[Fact]
	public void J1_Start_ShowsSheetWithPages()
	{
		T.Up();
		Module1.InitInstance((ClientApp*)Mfc.App);
		Wnd tab = Host.Windows.Values.Last(w => w.Id == 12320 && w.Class == "SysTabControl32");
		Assert.Equal(7, tab.Items.Count);
		Assert.Equal("Networks", tab.Items[0].Text);
		Assert.All(tab.Items, it => Assert.NotEmpty(it.Text));
		Assert.Contains(Host.Windows.Values, w => w.Id == 4104 && w.Parent != 0 && Host.Get(w.Parent).Parent == tab.Parent);
	}
}
