using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public unsafe class NetworkListTests
{
	/// <summary>Messages (window, msg, wParam) handed to the program's windows while a test logs them.</summary>
	static readonly List<(int H, uint M, int W)> log = new List<(int, uint, int)>();

	static void Logged(Action act)
	{
		var old = Host.Dispatch;
		log.Clear();
		Host.Dispatch = (w, m, wp, lp) => { log.Add((w.Handle, m, wp)); return old(w, m, wp, lp); };
		try { act(); } finally { Host.Dispatch = old; }
	}

	static uint[] Scans(ci7* holder) => log.Where(l => l.H == *(int*)((byte*)holder + 32) && l.M >= 37778 && l.M <= 37779).Select(l => l.M).ToArray();

	/// <summary>
	/// The start as InitInstance runs it (sheet, scan holder, the pages the files hold), with the
	/// saved profiles (kind, name) the holder has before the sheet shows. Returns the bsf page.
	/// </summary>
	static int Start(out ci7* holder, out int sheet, params (int Kind, string Name)[] saved)
	{
		esr* s = (esr*)Module1.CreateSheetObject();
		holder = Module1.k((ci7*)Module1.e(236u));
		Module1.j(holder, 0);
		foreach (var p in saved) Record((ann*)((byte*)holder + 92), 12, p.Kind, p.Name);
		Module1.AddPages(s);
		int page = Sheets.Of((int)s).Pages[0];
		*(int*)(page + 1516) = (int)holder;
		Module1.kzt((a76*)s);
		sheet = *(int*)((byte*)s + 32);
		return page;
	}

	/// <summary>Appends a record (kind +4, name +8) to a CArray of size-byte dtn (12) or fle (104) records.</summary>
	static byte* Record(void* list, int size, int kind, string name)
	{
		int n = ((int*)list)[2];
		if (size == 12) Module1.a((ann*)list, n + 1, -1); else Module1.a((l1*)list, n + 1, -1);
		byte* r = (byte*)((int*)list)[1] + n * size;
		*(int*)(r + 4) = kind;
		Module1.e((bjy*)(r + 8), Native.Text(name));
		return r;
	}

	static l1* Networks(params (int Kind, string Name)[] nets)
	{
		l1* list = (l1*)Native.Alloc(20);
		foreach (var n in nets) Record(list, 104, n.Kind, n.Name);
		return list;
	}

	static int[] Marks(l1* list) => Enumerable.Range(0, ((int*)list)[2]).Select(i => *(int*)((byte*)Module1.GetAt(list, i) + 52)).ToArray();

	static string[] Names(l1* list) => Enumerable.Range(0, ((int*)list)[2]).Select(i => Cs.Get((byte*)Module1.GetAt(list, i) + 8)).ToArray();

	static Wnd Item(int page, int id) => Host.Get(Mfc.DlgItem(*(int*)(page + 32), id));

	/// <summary>Selects exactly one row as a click does.</summary>
	static void Select(Wnd list, int row)
	{
		for (int i = 0; i < list.Items.Count; i++) if (i != row) Controls.SetState(list, i, 0, 3);
		Controls.SetState(list, row, 3, 3);
	}

	static string[] Texts(Wnd w) => w.Items.Select(i => i.Text).ToArray();

	static atw* Combo(out Wnd w)
	{
		int page = Start(out _, out _, (1, "Home"));
		w = Item(page, 4102);
		return (atw*)(page + 176);
	}

	static void Add(atw* combo, string name, int image = -1, int overlay = -1)
	{
		bjy* s = (bjy*)Native.Alloc(4);
		Module1.e(s, Native.Text(name));
		Module1.AddMruItem(combo, s, image, overlay);
	}

	[Fact]
	public void J2_NetworkListPage_FillsCombo_ScansShowsSelectsAndStops()
	{
		T.Up();
		ci7* holder = null;
		int page = 0, sheet = 0;
		Logged(() =>
		{
			page = Start(out holder, out sheet, (1, "Home"));
			Assert.Equal(new uint[] { 37778 }, Scans(holder));
			Assert.Equal(new[] { "Home" }, Texts(Item(page, 4102)));
			Assert.Equal(Item(page, 4104).Handle, Host.Focus);

			// the networks the holder hands out, shown in 4104; one selected row is handed to the page
			Record((byte*)holder + 140, 104, 1, "Cafe");
			Record((byte*)holder + 140, 104, 1, "Home");
			Module1.c(holder, (l1*)(page + 1476));
			Module1.a((dlz*)(page + 660), (l1*)(page + 1476));
			Assert.Equal(new[] { "Cafe", "Home" }, Texts(Item(page, 4104)));
			Select(Item(page, 4104), 1);
			Assert.Equal(1, *(int*)(page + 1468));
			Assert.True(Item(page, 4105).Enabled);

			Host.Send(*(int*)(page + 32), 0x0111, 0xE146, 0); // ID_HELP
			Assert.Equal(1003u, HtmlHelp.Requests.Last().Data);

			Host.Send(sheet, 0x0465, 1, 0); // PSM_SETCURSEL: leaving stops the scan
			Host.Pump();
			Host.Send(sheet, 0x0465, 0, 0); // coming back scans again; the combo is filled once
			Host.Pump();
			Assert.Equal(new uint[] { 37778, 37779, 37778 }, Scans(holder));
			Assert.Single(Item(page, 4102).Items);
			Host.Send(sheet, 0x0111, 2, 0); // Cancel closes the sheet and the page
			Host.Pump();
		});
		Assert.Equal(new uint[] { 37778, 37779, 37778, 37779 }, Scans(holder));
		Assert.Equal(0, ((int*)(page + 1476))[2]);
	}

	[Theory]
	[InlineData(0, 1, 1)]
	[InlineData(0, 0, 0)] // the selection cleared: no entry
	[InlineData(1, 1, 0)] // while the list reloads (+1804) changes are ignored
	public void NetworkListPage_OnlyOneSelectedRowIsHandedOn(int reloading, int state, int selection)
	{
		T.Up();
		int page = Start(out ci7* holder, out _);
		Module1.a((l1*)(page + 1476), Networks((1, "A"), (1, "B")));
		Module1.a((dlz*)(page + 660), (l1*)(page + 1476));
		Wnd list = Item(page, 4104);
		*(int*)(page + 1804) = reloading;
		Select(list, 1);
		if (state == 0) Controls.SetState(list, 1, 0, 3);
		Assert.Equal(selection, *(int*)(page + 1468));
	}

	[Fact]
	public void J3_SavedProfileMarking_MarksKnownAndStopKillsTimer()
	{
		T.Up();
		ci7* holder = null;
		int sheet = 0;
		Logged(() => Start(out holder, out sheet, (1, "Home"), (2, "Office")));
		byte* h = (byte*)holder;
		foreach (var n in new[] { (1, "Home"), (2, "Home"), (2, "Office"), (1, "Cafe") }) Record(h + 140, 104, n.Item1, n.Item2);
		*(int*)(Module1.GetAt((l1*)(h + 140), 3) + 52) = 1; // a stale mark
		l1* copy = Networks((1, "Old"));
		Module1.c(holder, copy);
		Assert.Equal(new[] { "Home", "Home", "Office", "Cafe" }, Names(copy));
		Assert.Equal(new[] { 1, 0, 1, 0 }, Marks(copy));
		Assert.Equal(new[] { 1, 0, 1, 0 }, Marks((l1*)(h + 140)));

		// the stop handler (leaving the page posts 37779) kills the pending timer once
		int hwnd = *(int*)(h + 32);
		Module1.a(hwnd, 1u, 500u, 0); // SetTimer(1, 500 ms)
		*(int*)(h + 232) = 1;
		Host.Send(sheet, 0x0465, 1, 0);
		Host.Pump();
		Assert.DoesNotContain(Host.Timers, t => t.Hwnd == hwnd);
		Assert.Equal(0, *(int*)(h + 232));
		Assert.Equal(1, *(int*)(h + 220));
		Assert.Equal(32, *(int*)(h + 212) & 32);
	}

	[Theory]
	[InlineData(1, "Scan")]
	[InlineData(0, "Other")]
	[InlineData(2, "Other")]
	public void ScanHolder_HandsOutTheListSelectedAt112(int which, string expected)
	{
		T.Up();
		ci7* holder = Module1.k((ci7*)Module1.e(236u));
		byte* h = (byte*)holder;
		Record(h + 140, 104, 1, "Scan");
		Record(h + 164, 104, 1, "Other");
		*(int*)(h + 112) = which;
		l1* copy = Networks();
		Module1.d(holder, copy);
		Assert.Equal(new[] { expected }, Names(copy));
		l1* other = Networks();
		Module1.b(holder, other); // the +160 list, marked against no saved profiles
		Assert.Equal(new[] { "Other" }, Names(other));
		Assert.Equal(new[] { 0 }, Marks(other));
	}

	/// <summary>A dco window made as CreateWindow would (WM_CREATE); connect allowed at +84.</summary>
	static dco* Connector(int allowed)
	{
		dco* d = Module1.a((dco*)Module1.e(212u));
		Wnd w = Host.Create("dco", 0, 0, 0x40000000u, "", (int)d);
		*(int*)((byte*)d + 32) = w.Handle;
		Assert.Equal(0, Host.Send(w.Handle, 0x0001, 0, 0));
		*(int*)((byte*)d + 84) = allowed;
		return d;
	}

	[Fact]
	public void J4_Connect_CopiesNetworkThenSendsKnownCommand()
	{
		T.Up();
		dco* d = Connector(1);
		byte* net = (byte*)Module1.GetAt(Networks((3, "Home")), 0);
		*(int*)(net + 52) = 1;
		*(int*)(net + 100) = 7;
		Logged(() => Assert.Equal(1, Module1.SelectNetwork(d, (fle*)net, 1)));
		var cmd = Assert.Single(log, l => l.H == *(int*)((byte*)d + 32) && l.M == 0x0111);
		Assert.Equal(4182, cmd.W);
		Assert.Equal("Home", Cs.Get((byte*)d + 100));
		Assert.Equal(3, *(int*)((byte*)d + 96));
		Assert.Equal(7, *(int*)((byte*)d + 192));
	}

	[Theory]
	[InlineData(1, 1, 0, 4180)] // unknown network
	[InlineData(0, 1, 1, 4186)] // connect not allowed
	[InlineData(1, 0, 1, 4186)] // no connect asked
	public void Connect_CommandByRule(int allowed, int connect, int known, int expected)
	{
		T.Up();
		dco* d = Connector(allowed);
		byte* net = (byte*)Module1.GetAt(Networks((1, "Cafe")), 0);
		*(int*)(net + 52) = known;
		Logged(() => Module1.SelectNetwork(d, (fle*)net, connect));
		Assert.Equal(expected, Assert.Single(log, l => l.H == *(int*)((byte*)d + 32) && l.M == 0x0111).W);
	}

	[Fact]
	public void J5_RecentNames_MoveRepeatToTopAndDropLastAtLimit()
	{
		T.Up();
		atw* combo = Combo(out Wnd w);
		Add(combo, "B");
		Add(combo, "A");
		Add(combo, "B");
		Assert.Equal(new[] { "B", "A", "Home" }, Texts(w));
		Assert.Equal(2, *(int*)((byte*)combo + 124));
		for (int i = 0; i < 9; i++) Add(combo, "N" + i);
		Assert.Equal(10, *(int*)((byte*)combo + 124));
		Assert.Equal(new[] { "N8", "N7", "N6", "N5", "N4", "N3", "N2", "N1", "N0", "B", "Home" }, Texts(w));
		Module1.RemoveMruItem(combo, 0);
		Assert.Equal(9, *(int*)((byte*)combo + 124));
		Assert.Equal("N7", w.Items[0].Text);
	}

	[Fact]
	public void RecentNames_ImageOverlayAndHeights()
	{
		T.Up();
		atw* combo = Combo(out Wnd w);
		Add(combo, "A", 3);
		int* data = (int*)w.Items[0].Data;
		Assert.Equal(new[] { 3, -1 }, new[] { data[0], data[1] });
		Assert.Equal(0, *(int*)((byte*)combo + 88)); // no overlay yet: no image size
		Module1.SetItemOverlay(combo, 1, 2);
		Module1.SetItemImage(combo, 0, 5);
		Assert.Equal(2, ((int*)w.Items[1].Data)[1]);
		Assert.Equal(5, data[0]);
		Assert.All(w.Items, i => Assert.Equal(22, i.Height));
		int* measure = (int*)Native.Alloc(24);
		Module1.MeasureItem(combo, (c89*)measure);
		Assert.Equal(new[] { 18, 18 }, new[] { measure[3], measure[4] });
	}

	[Fact]
	public void RecentNames_EnterSendsCommand4105ToParent()
	{
		T.Up();
		atw* combo = Combo(out Wnd w);
		int r = 0;
		Logged(() => { r = Mfc.Input(w.Handle, 0x0100, 13, 1); Host.Pump(); }); // WM_KEYDOWN Enter
		Assert.Equal(1, r);
		Assert.Contains((w.Parent, 0x0111u, 4105), log);
		Logged(() => { Mfc.Input(w.Handle, 0x0100, 40, 1); Host.Pump(); }); // Down: the combo's own
		Assert.DoesNotContain(log, l => l.M == 0x0111);
	}

	[Fact]
	public void RecentNames_SerializeStoresAndLoads()
	{
		T.Up();
		atw* combo = Combo(out Wnd w);
		Add(combo, "Old", 1, 2);
		Add(combo, "New", 4);
		MemoryStream ms = new MemoryStream();
		fz* store = Ar.Make(ms, false);
		Module1.Serialize(combo, store);
		Ar.Close(store);
		Module1.RemoveMruItem(combo, 0);
		Add(combo, "Other");
		fz* load = Ar.Make(new MemoryStream(ms.ToArray()), true);
		Module1.Serialize(combo, load);
		Ar.Close(load);
		Assert.Equal(new[] { "New", "Old", "Home" }, Texts(w));
		Assert.Equal(2, *(int*)((byte*)combo + 124));
		Assert.Equal(new[] { 4, -1, 1, 2 }, new[] { ((int*)w.Items[0].Data)[0], ((int*)w.Items[0].Data)[1], ((int*)w.Items[1].Data)[0], ((int*)w.Items[1].Data)[1] });
	}
}
