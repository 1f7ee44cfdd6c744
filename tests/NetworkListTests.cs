/*
 * Tests that drive the program's network-list page, its scan holder, a connect command window and
 * the recent-names combo through a simulated host. Run swaps Mfc.ModalLoop so that InitInstance's
 * modal loop consumes scripted steps: input lines are run by Screen.Input and actions run as
 * checks in the middle of the run. Helpers read native memory at fixed byte offsets from the page,
 * holder, combo and records, so they break if those layouts shift. The static log and host hooks
 * are shared, so each test calls T.Up first, and every hook is restored in a finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

public unsafe class NetworkListTests
{
	/// <summary>Messages (window, msg, wParam) handed to the program's windows while a test logs them.</summary>
	static readonly List<(int H, uint M, int W)> log = new List<(int, uint, int)>();

	/// <summary>
	/// The wrapper chains to the previous dispatcher, so windows still get every message. The
	/// finally restores it even when an assertion inside act throws.
	/// </summary>
	static void Logged(Action act)
	{
		var old = Host.Dispatch;
		log.Clear();
		Host.Dispatch = (w, m, wp, lp) => { log.Add((w.Handle, m, wp)); return old(w, m, wp, lp); };
		try { act(); } finally { Host.Dispatch = old; }
	}

	/// <summary>
	/// The program's start (InitInstance) with its modal loop fed as the Program feeds it: each step
	/// an input line run by Screen.Input, or a check. No network is in range before.
	/// </summary>
	static void Run(params object[] steps)
	{
		// The step index n is captured by the loop closure. It counts each call that consumed a
		// step, so the check after the run can tell whether the loop ended early.
		var old = Mfc.ModalLoop;
		int n = 0;
		Adapter.Networks.Clear();
		Mfc.ModalLoop = h =>
		{
			// Returning false ends the modal loop. With three steps, the fourth call returns false
			// and InitInstance returns.
			if (n >= steps.Length) return false;
			object step = steps[n++];
			// The result of Screen.Input decides whether the loop goes on, so a closing input such
			// as "click 2" can end the run before later steps.
			if (step is string line) return Screen.Input(line);
			((Action)step)();
			return true;
		};
		try { Module1.InitInstance((ClientApp*)Mfc.App); }
		finally { Mfc.ModalLoop = old; }
		// This fails if the program left its loop before all steps ran. In that case n stays below
		// steps.Length.
		Assert.Equal(steps.Length, n);
	}

	/// <summary>The Networks page (NetworkListPage) of the running sheet.</summary>
	static int Page() => Host.Get(Screen.Find(Screen.Top(), 4104).Parent).Owner;

	/// <summary>
	/// The holder pointer is stored as an int at page+1516.
	/// </summary>
	static ScanHolder* Holder(int page) => (ScanHolder*)*(int*)(page + 1516);

	/// <summary>
	/// A scan counts as running while any host timer belongs to the window handle stored at
	/// holder+32.
	/// </summary>
	static bool Scanning(ScanHolder* holder) => Host.Timers.Any(t => t.Hwnd == *(int*)((byte*)holder + 32));

	/// <summary>Appends a record (kind +4, name +8) to a CArray of size-byte dtn (12) or fle (104) records.</summary>
	static byte* Record(void* list, int size, int kind, string name)
	{
		// The count is read from byte offset 8 and the data pointer from offset 4. The data
		// pointer is read only after the grow call, so it is the pointer that call leaves.
		// Example: a second 104-byte record has n=1, so it starts at data+104, with its kind at
		// data+108 and its name at data+112.
		int n = ((int*)list)[2];
		if (size == 12) Module1.a((ann*)list, n + 1, -1); else Module1.a((l1*)list, n + 1, -1);
		byte* r = (byte*)((int*)list)[1] + n * size;
		*(int*)(r + 4) = kind;
		Module1.e((CString*)(r + 8), Native.Text(name));
		return r;
	}

	static l1* Networks(params (int Kind, string Name)[] nets)
	{
		// The 20-byte header starts with the layout Record reads: data pointer at +4 and count at
		// +8.
		l1* list = (l1*)Native.Alloc(20);
		foreach (var n in nets) Record(list, 104, n.Kind, n.Name);
		return list;
	}

	/// <summary>
	/// The mark is the int at +52 of each 104-byte record. Names reads the string at +8.
	/// </summary>
	static int[] Marks(l1* list) => Enumerable.Range(0, ((int*)list)[2]).Select(i => *(int*)((byte*)Module1.GetAt(list, i) + 52)).ToArray();

	static string[] Names(l1* list) => Enumerable.Range(0, ((int*)list)[2]).Select(i => Cs.Get((byte*)Module1.GetAt(list, i) + 8)).ToArray();

	/// <summary>
	/// Controls are looked up as dialog items of the window whose handle the page keeps at +32.
	/// </summary>
	static Wnd Item(int page, int id) => Host.Get(Mfc.DlgItem(*(int*)(page + 32), id));

	static string[] Texts(Wnd w) => w.Items.Select(i => i.Text).ToArray();

	/// <summary>The page's recent-names combo, filled as the page's first activation fills it, from a saved profile "Home".</summary>
	static RecentNamesCombo* Combo(out Wnd w)
	{
		int page = 0;
		Run((Action)(() => page = Page()));
		// Control 4102 is the combo window whose items Texts reads. The saved "Home" entry appears
		// in it after the names added later.
		w = Item(page, 4102);
		ann* saved = (ann*)Native.Alloc(20);
		Record(saved, 12, 1, "Home");
		Module1.a((RecentNamesCombo*)(page + 176), (int)saved);
		return (RecentNamesCombo*)(page + 176);
	}

	static void Add(RecentNamesCombo* combo, string name, int image = -1, int overlay = -1)
	{
		// Image and overlay default to -1, which is what the data of a new item holds when none is
		// given.
		CString* s = (CString*)Native.Alloc(4);
		Module1.e(s, Native.Text(name));
		Module1.AddMruItem(combo, s, image, overlay);
	}

	[Fact]
	public void J2_NetworkListPage_ScansShowsSelectsAndStops()
	{
		T.Up();
		int page = 0;
		// The tick of 5000 lets the scan results reach the list. After "page 1", the same tick
		// adds nothing because the scan has stopped. Back on "page 0", a tick of 2000 brings
		// "Work" in.
		Run("net Home 02:00:00:00:00:01 -50 6 2", "net Cafe 02:00:00:00:00:02 -80 11 0", "tick 5000", (Action)(() =>
		{
			page = Page();
			Assert.Equal(new[] { "Home", "Cafe" }, Texts(Item(page, 4104)));
			Assert.Equal(Item(page, 4104).Handle, Host.Focus);
		}), "select 4104 1", (Action)(() =>
		{
			Assert.Equal(1, *(int*)(page + 1468)); // one selected row: its network is handed to the page
			Assert.Equal("Cafe", Cs.Get((byte*)Module1.klm((l1*)(page + 1476), 1) + 8));
			Assert.True(Item(page, 4105).Enabled);
			// 0x0111 is WM_COMMAND. The page answers ID_HELP with a help request whose data is
			// 1003.
			Host.Send(*(int*)(page + 32), 0x0111, 0xE146, 0); // ID_HELP
			Assert.Equal(1003u, HtmlHelp.Requests.Last().Data);
		}), "page 1", "net Work 02:00:00:00:00:03 -60 1 0", "tick 5000", (Action)(() =>
		{
			Assert.False(Scanning(Holder(page))); // leaving the page stops the scan
			Assert.Equal(2, Item(page, 4104).Items.Count);
		}), "page 0", "tick 2000", (Action)(() => Assert.Equal(new[] { "Home", "Cafe", "Work" }, Texts(Item(page, 4104)))), "click 2");
		// Cancel ends the run through "click 2", and the stop it posts only runs when the host
		// queue is pumped.
		Host.Pump(); // the stop the closing page posted
		Assert.False(Scanning(Holder(page))); // Cancel closed the page: the scan stops
		Assert.Null(Host.Get(*(int*)(page + 32)));
		// Closing the page empties its network list at +1476, so the count at +8 is 0.
		Assert.Equal(0, ((int*)(page + 1476))[2]);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)] // the selection cleared: no entry
	[InlineData(2, 0)] // the next results reload the list: the row stays selected, no entry is handed on
	public void NetworkListPage_OnlyOneSelectedRowIsHandedOn(int after, int selection)
	{
		T.Up();
		int page = 0;
		Run("net A 02:00:00:00:00:01 -50 6 0", "net B 02:00:00:00:00:02 -50 6 0", "tick 2000", "select 4104 1", (Action)(() =>
		{
			page = Page();
			// Clearing state bit 2 on row 1 deselects it. With after=2, a tick of 1000 delivers
			// the next results instead.
			if (after == 1) Controls.SetState(Item(page, 4104), 1, 0, 3);
			if (after == 2) Host.Tick(1000);
		}));
		Assert.Equal(selection, *(int*)(page + 1468));
		// Only after=1 clears the row's bit 2. With after=2, the row stays selected (bit 2 set)
		// while the count at +1468 is 0.
		Assert.Equal(after == 1 ? 0 : 2, Item(page, 4104).Items[1].State & 2);
	}

	[Fact]
	public void J3_SavedProfileMarking_MarksKnownAndStopKillsTimer()
	{
		T.Up();
		int page = 0;
		Run((Action)(() =>
		{
			page = Page();
			// The two 12-byte records go straight into the saved-profile list at holder+92.
			Record((byte*)Holder(page) + 92, 12, 2, "Home"); // saved profiles: the files load none
			Record((byte*)Holder(page) + 92, 12, 0, "Office");
		}), "net Home 02:00:00:00:00:01 -50 6 2", "net Home 02:00:00:00:00:02 -50 6 0", "net Office 02:00:00:00:00:03 -70 1 0", "net Cafe 02:00:00:00:00:04 -80 11 0", "tick 2000");
		byte* h = (byte*)Holder(page);
		Assert.Equal(new[] { "Home", "Home", "Office", "Cafe" }, Names((l1*)(page + 1476)));
		// Only one of the two "Home" rows is marked, so a matching name alone does not mark a row.
		// The page's list and the holder's list at +140 carry the same marks.
		Assert.Equal(new[] { 1, 0, 1, 0 }, Marks((l1*)(page + 1476)));
		Assert.Equal(new[] { 1, 0, 1, 0 }, Marks((l1*)(h + 140)));

		// the stop handler (leaving the page posts 37779) kills the pending timer once
		Assert.True(Scanning((ScanHolder*)h));
		// Leaving the page runs the stop handler synchronously here. After it, the timer is gone
		// and the holder fields asserted below hold 0, 1 and bit 32.
		Screen.Input("page 1");
		Assert.False(Scanning((ScanHolder*)h));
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
		int page = 0;
		Run("net Scan 02:00:00:00:00:01 -50 6 0", "tick 2000", (Action)(() => page = Page()));
		byte* h = (byte*)Holder(page);
		Record(h + 164, 104, 1, "Other"); // a list nothing fills
		*(int*)(h + 112) = which;
		// An empty list receives the copy, so Names shows only what was handed out.
		l1* copy = Networks();
		Module1.d((ScanHolder*)h, copy);
		Assert.Equal(new[] { expected }, Names(copy));
		l1* other = Networks();
		Module1.b((ScanHolder*)h, other); // the +160 list, marked against no saved profiles
		Assert.Equal(new[] { "Other" }, Names(other));
		Assert.Equal(new[] { 0 }, Marks(other));
	}

	/// <summary>A ConnectCommandWindow window made as CreateWindow would (WM_CREATE); connect allowed at +84.</summary>
	static ConnectCommandWindow* Connector(int allowed)
	{
		ConnectCommandWindow* d = Module1.a((ConnectCommandWindow*)Module1.e(212u));
		// 0x40000000 is WS_CHILD. The handle is stored at +32 before WM_CREATE (0x0001) is sent,
		// and a return of 0 means creation goes on.
		Wnd w = Host.Create("ConnectCommandWindow", 0, 0, 0x40000000u, "", (int)d);
		*(int*)((byte*)d + 32) = w.Handle;
		Assert.Equal(0, Host.Send(w.Handle, 0x0001, 0, 0));
		*(int*)((byte*)d + 84) = allowed;
		return d;
	}

	[Fact]
	public void J4_Connect_CopiesNetworkThenSendsKnownCommand()
	{
		T.Up();
		ConnectCommandWindow* d = Connector(1);
		// Kind 3, the mark at +52 and the int at +100 are the fields SelectNetwork copies to +96,
		// the name at +100 and +192.
		byte* net = (byte*)Module1.GetAt(Networks((3, "Home")), 0);
		*(int*)(net + 52) = 1;
		*(int*)(net + 100) = 7;
		Logged(() => Assert.Equal(1, Module1.SelectNetwork(d, (fle*)net, 1)));
		// Exactly one WM_COMMAND must reach the connector's own window. 4182 is the command for a
		// known network with connect asked and allowed.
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
		ConnectCommandWindow* d = Connector(allowed);
		byte* net = (byte*)Module1.GetAt(Networks((1, "Cafe")), 0);
		*(int*)(net + 52) = known;
		Logged(() => Module1.SelectNetwork(d, (fle*)net, connect));
		Assert.Equal(expected, Assert.Single(log, l => l.H == *(int*)((byte*)d + 32) && l.M == 0x0111).W);
	}

	[Fact]
	public void J5_RecentNames_MoveRepeatToTopAndDropLastAtLimit()
	{
		T.Up();
		RecentNamesCombo* combo = Combo(out Wnd w);
		Add(combo, "B");
		Add(combo, "A");
		Add(combo, "B");
		// Adding "B" again moves it to the top instead of duplicating it. The count at +124
		// excludes the saved "Home", so it is 2.
		Assert.Equal(new[] { "B", "A", "Home" }, Texts(w));
		Assert.Equal(2, *(int*)((byte*)combo + 124));
		for (int i = 0; i < 9; i++) Add(combo, "N" + i);
		Assert.Equal(10, *(int*)((byte*)combo + 124));
		// At the limit of 10, the oldest name, "A", is dropped, while "Home" stays below the
		// recent names.
		Assert.Equal(new[] { "N8", "N7", "N6", "N5", "N4", "N3", "N2", "N1", "N0", "B", "Home" }, Texts(w));
		Module1.RemoveMruItem(combo, 0);
		Assert.Equal(9, *(int*)((byte*)combo + 124));
		Assert.Equal("N7", w.Items[0].Text);
	}

	[Fact]
	public void RecentNames_ImageOverlayAndHeights()
	{
		T.Up();
		RecentNamesCombo* combo = Combo(out Wnd w);
		Add(combo, "A", 3);
		// Each item's data holds two ints: the image first, then the overlay.
		int* data = (int*)w.Items[0].Data;
		Assert.Equal(new[] { 3, -1 }, new[] { data[0], data[1] });
		// The int at +88 is 0 until an overlay is set. After one is set, every item is 22 high and
		// MeasureItem writes 18 into the fourth and fifth ints of the buffer.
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
		RecentNamesCombo* combo = Combo(out Wnd w);
		int r = 0;
		// 13 is Enter. The handler returns 1, and the pump delivers the 4105 command to the parent
		// window. Down (40) is left to the combo and sends no command.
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
		RecentNamesCombo* combo = Combo(out Wnd w);
		Add(combo, "Old", 1, 2);
		Add(combo, "New", 4);
		MemoryStream ms = new MemoryStream();
		CArchive* store = Ar.Make(ms, false);
		Module1.Serialize(combo, store);
		Ar.Close(store);
		Module1.RemoveMruItem(combo, 0);
		Add(combo, "Other");
		// Loading replaces the names added after storing. "Other" disappears, the stored order and
		// count come back, and each item's image and overlay are restored.
		CArchive* load = Ar.Make(new MemoryStream(ms.ToArray()), true);
		Module1.Serialize(combo, load);
		Ar.Close(load);
		Assert.Equal(new[] { "New", "Old", "Home" }, Texts(w));
		Assert.Equal(2, *(int*)((byte*)combo + 124));
		Assert.Equal(new[] { 4, -1, 1, 2 }, new[] { ((int*)w.Items[0].Data)[0], ((int*)w.Items[0].Data)[1], ((int*)w.Items[1].Data)[0], ((int*)w.Items[1].Data)[1] });
	}
}
