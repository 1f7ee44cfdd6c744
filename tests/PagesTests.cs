using System.Linq;
using Xunit;

public unsafe class PagesTests
{
	/// <summary>The program's start; returns its main sheet (MainSheet*), the active window for the screen input.</summary>
	static int Start()
	{
		Module1.InitInstance((ClientApp*)Mfc.App);
		// When earlier tests have left main sheets in the host, the one with the highest handle is
		// taken as this start's sheet.
		return Host.Windows.Values.Where(x => x.Owner != 0 && Vt.Table(x.Owner) == SheetClasses.MainSheet).OrderBy(x => x.Handle).Last().Owner;
	}

	/// <summary>
	/// The window handle sits in the object's field at byte 32, the slot Parent in ControlsTests
	/// fills by hand.
	/// </summary>
	static int Hwnd(int obj) => *(int*)(obj + 32);

	static Wnd Ctl(int obj, int id) => Host.Get(Mfc.DlgItem(Hwnd(obj), id));

	/// <summary>The wait dialog made modeless from its template (its OnInitDialog makes it erk).</summary>
	static WaitDialog* Wait()
	{
		WaitDialog* d = Module1.Construct((WaitDialog*)Module1.e(2244u));
		// A 1 from this call, given a null parent, is what a made modeless dialog returns here; J6
		// then checks that erk holds its window.
		Assert.Equal(1, Module1.a((CDialog*)d, Module1.WaitDialogTemplate, (CWnd*)null));
		return d;
	}

	static int At(void* p, int offset) => *(int*)((byte*)p + offset);

	[Fact]
	public void J6_WaitDialog_TimesOutOnEachTickFromTheThird()
	{
		T.Up();
		WaitDialog* d = Wait();
		int h = Hwnd((int)d);
		Assert.Equal(h, Module1.erk);
		Module1.StartWait(d);
		Assert.All(new[] { 4349, 2, 4348 }, id => Assert.False(Ctl((int)d, id).Enabled));
		Assert.Equal(1, SheetClasses.Wait);
		Assert.Contains(Host.Timers, t => t.Hwnd == h && t.Id == 1 && t.Interval == 30000);
		*(int*)((byte*)d + 2240) = 7;
		// 60000 ms is two 30000 ms ticks: the dialog is still waiting, so 2232 stays 0 and 2224
		// stays 1.
		Host.Tick(60000);
		Assert.Equal(0, At(d, 2232));
		Assert.Equal(1, At(d, 2224));
		// The third tick times out: 2240 (preset to 7) is cleared, 2232 becomes 5 and 2224 drops
		// to 0.
		Host.Tick(30000);
		Assert.Equal(0, At(d, 2240));
		Assert.Equal(5, At(d, 2232));
		Assert.Equal(0, At(d, 2224));
		*(int*)((byte*)d + 2232) = 0;
		// 2232 was cleared by hand, so seeing 5 again shows the timeout repeats on each later
		// tick.
		Host.Tick(30000);
		Assert.Equal(5, At(d, 2232));
		Module1.OnFinished(d, 0, 0);
		Assert.Equal(0, SheetClasses.Wait);
		Assert.True(Host.Get(h).Visible);
	}

	[Theory]
	[InlineData(5, 1)]
	[InlineData(0, 0)]
	public void WaitDialog_ResultStoresSuccessAsZeroOrOne(int success, int stored)
	{
		T.Up();
		WaitDialog* d = Wait();
		Module1.StartWait(d);
		// Message 1031 carries the result in lParam; 5 is stored as 1 and 0 as 0, and the same 5/0
		// end state as a timeout follows.
		Host.Send(Hwnd((int)d), 1031, 0, success);
		Assert.Equal(stored, At(d, 2240));
		Assert.Equal(5, At(d, 2232));
		Assert.Equal(0, At(d, 2224));
	}

	[Theory]
	[InlineData(true, 1)]
	[InlineData(false, 0)]
	public void WaitDialog_BusyCursorOnlyWhileWaiting(bool busy, int handled)
	{
		T.Up();
		WaitDialog* d = Wait();
		if (busy) Module1.StartWait(d);
		User.Cursor = 0;
		int h = Hwnd((int)d);
		// WM_SETCURSOR with hit-test 1 and mouse message 0x200; it is handled, and a cursor set,
		// only after StartWait.
		Assert.Equal(handled, Host.Send(h, 0x0020, h, 1 | 0x200 << 16));
		Assert.Equal(busy, User.Cursor != 0);
	}

	[Fact]
	public void WaitDialog_EscDoesNotClose()
	{
		T.Up();
		WaitDialog* d = Wait();
		int h = Hwnd((int)d);
		// Esc goes through the input path from control 4349; the window must stay and never get
		// the "ended" mark.
		Mfc.Input(Ctl((int)d, 4349).Handle, 0x0100, 27, 1);
		Assert.NotNull(Host.Get(h));
		Assert.False(Host.Get(h).Extra.ContainsKey("ended"));
	}

	[Fact]
	public void J7_StatusPages_WorkerListHookAndTimers()
	{
		T.Up();
		int sheet = Start();
		Screen.Input("page 3");
		int page = Sheets.Of(sheet).Pages[3];
		int h = Hwnd(page);
		Assert.Equal(4417, At((void*)page, 668));
		Assert.NotEqual(0, At((void*)page, 428));
		Assert.Equal(page + 444, Ctl(page, 4388).Owner);
		Assert.Contains(Host.Timers, t => t.Hwnd == h && t.Id == 1 && t.Interval == 500);
		Assert.Contains(Host.Timers, t => t.Hwnd == h && t.Id == 2 && t.Interval == 10);
		// Showing page 5 kills both of page 3's timers and zeroes its fields 432 and 436.
		Screen.Input("page 5");
		Assert.DoesNotContain(Host.Timers, t => t.Hwnd == h);
		Assert.Equal(0, At((void*)page, 432));
		Assert.Equal(0, At((void*)page, 436));
		Wnd c = Ctl(page, 4380);
		c.Left = 10; c.Top = 20; c.Right = 110; c.Bottom = 45;
		Host.Get(h).Left = 5; Host.Get(h).Top = 7;
		// The result equals the control's own 10,20,110,45; the page position 5,7 set just before
		// does not shift it.
		int* r = (int*)Module1.GetControlRect((StatusPage*)page, 4380);
		Assert.Equal(new[] { 10, 20, 110, 45 }, new[] { r[0], r[1], r[2], r[3] });
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(3, true)]
	public void StatusPages_DisableControls_ExtendedAlsoDisablesItsControls(int index, bool extended)
	{
		T.Up();
		int sheet = Start();
		Screen.Input("page " + index);
		int page = Sheets.Of(sheet).Pages[index];
		Module1.DisableControls((StatusPage*)page);
		foreach (int id in new[] { 4374, 4375, 4376, 4377, 4378, 4379, 4380, 4382, 4383, 4384, 4385 })
			Assert.False(Ctl(page, id).Enabled);
		// Only the extended page (index 3) also disables 4381.
		Assert.Equal(!extended, Ctl(page, 4381).Enabled);
	}

	[Fact]
	public void J8_CheckAll_FromTheStart()
	{
		T.Up();
		int sheet = Start();
		Screen.Input("page 5");
		CheckAllPage* page = (CheckAllPage*)Sheets.Of(sheet).Pages[5];
		// a caller's inserts: nothing in the files fills the list or the combo
		for (int i = 0; i < 3; i++) Module1.a((CListCtrl*)((byte*)page + 260), 1u, i, Native.Text("row" + i), 0u, 0u, 0, 0);
		// Apply, id 12321, belongs to the sheet, not the page.
		Wnd combo = Ctl((int)page, 4207), list = Ctl((int)page, 4070), apply = Ctl(sheet, 12321);
		for (int i = 0; i < 3; i++)
		{
			Host.Send(combo.Handle, 0x0143, 0, (int)Native.Text("c" + i));
			// Item data is 100 + index, so selecting index 1 later makes p return 101.
			Host.Send(combo.Handle, 0x0151, i, 100 + i);
		}
		// The first check marks all rows (state image 2, 0x2000); the second clears them (state
		// image 1, 0x1000).
		Screen.Input("check 4091");
		Assert.All(list.Items, it => Assert.Equal(0x2000, it.State & 0xF000));
		Screen.Input("check 4091");
		Assert.All(list.Items, it => Assert.Equal(0x1000, it.State & 0xF000));
		// Index 99 does not exist, so nothing is selected and Apply stays off.
		Screen.Input("select 4207 99");
		Assert.False(apply.Enabled);
		Screen.Input("select 4207 1");
		Assert.True(apply.Enabled);
		Assert.Equal(101, (int)Module1.p(page));
		Module1.kbw((CWnd*)page, 1);
		Assert.Equal(1, Ctl((int)page, 4091).Check);
	}

	[Fact]
	public void CheckAll_NoComboSelectionGivesError()
	{
		T.Up();
		int sheet = Start();
		Screen.Input("page 5");
		CheckAllPage* page = (CheckAllPage*)Sheets.Of(sheet).Pages[5];
		// CB_SETCURSEL with -1 leaves no selection, which p reports as -1.
		Host.Send(Ctl((int)page, 4207).Handle, 0x014E, -1, 0);
		Assert.Equal(-1, (int)Module1.p(page));
	}

	[Fact]
	public void CheckAll_OnlyCheckBoxStylesAreSet()
	{
		T.Up();
		Wnd dlg = Host.Create("#32770", 0, 0, 0x90C80000u, "", 0);
		for (uint style = 0; style <= 9; style++) Host.Create("Button", dlg.Handle, 5000 + (int)style, 0x50010000u | style, "", 0);
		Module1.kbw((CWnd*)Mfc.FromHandle(dlg.Handle), 1);
		foreach (Wnd b in Host.Children(dlg.Handle))
			Assert.Equal(b.Id is 5002 or 5003 or 5005 or 5006 ? 1 : 0, b.Check);
		Mfc.Destroy(dlg.Handle);
	}

	/// <summary>Each page's help (ID_HELP) reaches the sheet with the page's id: HtmlHelp HH_HELP_CONTEXT (15); -1 is the sheet's own.</summary>
	[Theory]
	[InlineData(0, 1003)]
	[InlineData(1, 1014)]
	[InlineData(4, 1011)]
	[InlineData(5, 1002)]
	[InlineData(6, 1000)]
	[InlineData(-1, 1006)]
	public void J27_Help_PageIdGoesToSheet(int index, int id)
	{
		T.Up();
		int sheet = Start();
		int target = sheet;
		if (index >= 0)
		{
			Screen.Input("page " + index);
			target = Sheets.Of(sheet).Pages[index];
		}
		int n = HtmlHelp.Requests.Count;
		Host.Send(Hwnd(target), 0x0111, 0xE146, 0);
		HelpRequest r = Assert.Single(HtmlHelp.Requests.Skip(n));
		// The caller is the sheet's window even when the command went to a page.
		Assert.Equal((Hwnd(sheet), "App.chm", 15u, (uint)id), (r.Caller, r.File, r.Command, r.Data));
		Assert.True(Host.Get(HtmlHelp.Window).Visible);
	}

	[Fact]
	public void Help_F1AsksThePageTopicAndInputStaysWithTheSheet()
	{
		T.Up();
		int sheet = Start();
		Screen.Input("page 0");
		int n = HtmlHelp.Requests.Count;
		Screen.Input("key 4104 F1");
		HelpRequest r = Assert.Single(HtmlHelp.Requests.Skip(n));
		// F1 in control 4104 on page 0 asks topic 1003, the same as page 0's ID_HELP.
		Assert.Equal(("App.chm", 1003u), (r.File, r.Data));
		Assert.Equal(Hwnd(sheet), Screen.Top().Handle);
	}

	[Fact]
	public void Help_OffAsksNothing()
	{
		T.Up();
		int sheet = Start();
		*(int*)(sheet + 184) = 0;
		int n = HtmlHelp.Requests.Count;
		// With the sheet's field at 184 zeroed, ID_HELP sends no request.
		Host.Send(Hwnd(sheet), 0x0111, 0xE146, 0);
		Assert.Equal(n, HtmlHelp.Requests.Count);
	}
}
