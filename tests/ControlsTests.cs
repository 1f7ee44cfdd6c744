// Jobs J9-J14: the program's own controls, each subclassing a stand-in window as DDX_Control would.
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public unsafe class ControlsTests
{
	// A dialog the controls sit in: it logs what reaches it and may edit a bm0 cell through 3003.
	static readonly ClassTable Dlg = new ClassTable { Name = "testdlg", Base = Lib.CDialog };
	static readonly List<string> Log = new List<string>();
	static Action<int> OnCell;
	static int map;

	static Wnd Parent()
	{
		if (map == 0)
		{
			map = Maps.Make(Mfc.Map(Lib.CDialog),
				Maps.On(3003, (s, w, l) => { OnCell?.Invoke(l); return 0; }),
				Maps.Command(77, (s, w, l) => { Log.Add("cmd77"); return 0; }),
				Maps.Command(1, (s, w, l) => { Log.Add("ok"); return 0; }),
				Maps.Notify(77, -1248, (s, w, l) => { Log.Add("dropdown"); return 0; }));
			Dlg.V["GetMessageMap"] = (s, a, b, c) => map;
		}
		Log.Clear();
		OnCell = null;
		int self = (int)Native.Alloc(84);
		Mfc.InitWnd(self, Dlg);
		Wnd p = Host.Create("#32770", 0, 0, 0x50000000u, "", self);
		*(int*)(self + 32) = p.Handle;
		return p;
	}

	static Wnd Control(void* obj, string cls, Wnd parent, int id, int width = 200, int height = 100)
	{
		Wnd w = Host.Create(cls, parent.Handle, id, 0x50000000u, "", 0);
		w.Right = width; w.Bottom = height;
		Mfc.Attach((int)obj, w.Handle);
		return w;
	}

	static void Column(Wnd lv, string text, int width)
	{
		int* c = (int*)Native.Alloc(44);
		c[0] = 6; c[2] = width; c[3] = (int)Native.Text(text);
		Host.Send(lv.Handle, 0x1061, lv.Columns.Count, (int)c);
	}

	static void Row(Wnd lv, string text)
	{
		int* it = (int*)Native.Alloc(60);
		it[0] = 1; it[1] = lv.Items.Count; it[5] = (int)Native.Text(text);
		Host.Send(lv.Handle, 0x104D, 0, (int)it);
	}

	static int* Msg(int hwnd, int msg, int wp) { int* m = (int*)Native.Alloc(28); m[0] = hwnd; m[1] = msg; m[2] = wp; return m; }

	static int Pt(int x, int y) => (y << 16) | x;

	// ---- J9: network list b09/NetworkListControl with header ColumnHeader

	static NetworkListControl* NetList(out Wnd lv)
	{
		NetworkListControl* list = Module1.Construct((NetworkListControl*)Module1.e(464u));
		lv = Control(list, "SysListView32", Parent(), 4104);
		Column(lv, "Name", 120);
		Column(lv, "Signal", 80);
		return list;
	}

	/// <summary>The list's source (SetValue, as the start sets it): a scan holder with the networks (name, kind = security, last BSSID byte) in range; the entries the rows are filled from.</summary>
	static l1* Nets(NetworkListControl* list, params (string Name, int Kind, byte Bssid)[] nets)
	{
		Module1.SetValue(list, (int)T.Scanned(nets.Select(n => $"net {n.Name} 00:00:00:00:00:{n.Bssid:x2} -50 6 {n.Kind}").ToArray()));
		return (l1*)Native.Alloc(20);
	}

	[Fact]
	public void J9_NetworkList_ColumnsSortMarksAndReselect()
	{
		T.Up();
		NetworkListControl* list = NetList(out Wnd lv);
		Wnd hdr = Host.Get(lv.Extra["header"]);
		Assert.Equal((int)list + 284, hdr.Owner);
		// Hiding a column keeps its width for showing it again.
		Module1.a((b09*)list, 1, 0);
		Assert.Equal(0, lv.Columns[1].Width);
		Assert.Equal(0, Module1.h((b09*)list, 1));
		Assert.Equal(1, Module1.a((b09*)list, 1u, 1));
		Assert.Equal(80, lv.Columns[1].Width);
		Assert.Equal(1, Module1.h((b09*)list, 1));
		// No sort column (-1) clears every header's sort mark and keeps the other format bits.
		lv.Columns[0].Format = 0x400 | 1;
		Module1.b((b09*)list, 0, 1);
		Assert.Equal(0x401, lv.Columns[0].Format);
		Module1.b((b09*)list, -1, 0);
		Assert.Equal(1, lv.Columns[0].Format);
		// A refresh keeps the selected network selected in its new row.
		Module1.a(list, Nets(list, ("Home", 1, 0), ("Cafe", 1, 0)));
		Controls.SetState(lv, 1, 3, 3);
		Module1.a(list, Nets(list, ("Cafe", 1, 0), ("Work", 1, 0), ("Home", 1, 0)));
		Assert.Equal(new[] { "Cafe", "Work", "Home" }, lv.Items.Select(r => r.Text));
		Assert.Equal(new[] { 3, 0, 0 }, lv.Items.Select(r => r.State & 3));
		Assert.Equal(2, Module1.j((b09*)list, 2));
	}

	[Theory]
	[InlineData(1, 0, 1, 0, true)] // no BSSIDs: name and kind decide
	[InlineData(1, 5, 1, 5, true)]
	[InlineData(1, 5, 1, 6, false)] // both BSSIDs known and different
	[InlineData(1, 5, 1, 0, true)] // one side without a BSSID
	[InlineData(1, 0, 2, 0, false)] // other kind
	public void J9_Refresh_ReselectsOnlyMatchingNetwork(int kind, byte bssid, int kindAfter, byte bssidAfter, bool selected)
	{
		T.Up();
		NetworkListControl* list = NetList(out Wnd lv);
		Module1.a(list, Nets(list, ("Home", kind, bssid)));
		Controls.SetState(lv, 0, 2, 2);
		Module1.a(list, Nets(list, ("Home", kindAfter, bssidAfter)));
		Assert.Equal(selected ? 2 : 0, lv.Items[0].State & 2);
	}

	[Theory]
	[InlineData(0, 1, 300, 130)] // tracked drag, released: the width moves with the mouse
	[InlineData(0, 1, 100, 0)] // never below 0
	[InlineData(1, 0, 300, 80)] // full drag cancelled (capture lost): the width before comes back
	[InlineData(0, 0, 300, 200)] // tracked drag cancelled: nothing changes
	public void J9_HeaderDrag_CommitOrCancel(int full, int commit, int x, int width)
	{
		T.Up();
		NetworkListControl* list = NetList(out Wnd lv);
		ColumnHeader* hdr = (ColumnHeader*)((byte*)list + 284);
		lv.Columns[1].Width = 200;
		int* d = (int*)hdr; // the drag begun on column 1 (its start is not in the files)
		d[29] = 1; d[30] = 80; d[31] = full; d[32] = 250; d[36] = x;
		if (commit != 0) Module1.a(hdr, 1);
		else Host.Send(Mfc.Hwnd(hdr), 0x0215, 0, lv.Parent);
		Assert.Equal(width, lv.Columns[1].Width);
		Assert.Equal(-1, d[29]);
	}

	// ---- J10: custom-drawn report list bm0

	static int Draw(Wnd lv, int stage, int hdc, int row = 0, int sub = 0)
	{
		int* nm = (int*)Native.Alloc(60);
		nm[0] = lv.Handle; nm[1] = lv.Id; nm[2] = -12; nm[3] = stage; nm[4] = hdc; nm[9] = row; nm[14] = sub;
		return Host.Send(lv.Parent, 0x004E, lv.Id, (int)nm);
	}

	[Fact]
	public void J10_ReportList_CustomDrawColumnsAndEnter()
	{
		T.Up();
		bm0* list = Module1.Construct((bm0*)Module1.e(104u));
		Wnd lv = Control(list, "SysListView32", Parent(), 78);
		Column(lv, "Name", 120);
		Column(lv, "Signal", 80);
		Row(lv, "Home");
		Row(lv, "Work");
		OnCell = l =>
		{
			int* c = (int*)l;
			if (c[35] == 1) { c[21] = 100; c[22] = 50; c[23] = 0x00FF00; } // column 1: a half bar in green
			else { c[27] = 0x123456; c[26] = 0x0000FF; } // column 0: its background and text colour
		};
		int hdc = Gdi.NewDc(lv.Handle);
		Assert.Equal(32, Draw(lv, 1, hdc));
		Assert.Equal(32, Draw(lv, 0x10001, hdc));
		Assert.Equal(4, Draw(lv, 0x30001, hdc, 0, 0));
		Assert.Equal((0x123456, 0x0000FF), (Gdi.Dc(hdc).A, Gdi.Dc(hdc).B));
		Assert.Equal(4, Draw(lv, 0x30001, hdc, 0, 1));
		Assert.Equal((0x00FF00, 0), (Gdi.Dc(hdc).A, Gdi.Dc(hdc).B));
		// The hot row's text is the hot colour; a selected row's in the focused list is white.
		Host.Send(lv.Handle, 0x103C, 0, 0); // LVM_SETHOTITEM
		Draw(lv, 0x30001, hdc, 0, 1);
		Assert.Equal(0xCC6600, Gdi.Dc(hdc).B);
		int* state = (int*)Native.Alloc(60);
		state[3] = state[4] = 2; // LVIS_SELECTED
		Host.Send(lv.Handle, 0x102B, 1, (int)state);
		Mfc.SetFocus(lv.Handle);
		Draw(lv, 0x30001, hdc, 1, 0);
		Assert.Equal(0xFFFFFF, Gdi.Dc(hdc).B);
		// Left and right move the focused column in column mode, kept inside the columns.
		Module1.kjz(list, true);
		Host.Send(lv.Handle, 0x0100, 39, 0);
		Host.Send(lv.Handle, 0x0100, 39, 0);
		Assert.Equal(1, Module1.b(list));
		Host.Send(lv.Handle, 0x0100, 37, 0);
		Assert.Equal(0, Module1.b(list));
		// Enter goes to the list itself; the dialog never turns it into OK.
		Assert.Equal(1, Mfc.Input(lv.Handle, 0x0100, 13, 0));
		Assert.Contains(Host.Queue, m => m.Hwnd == lv.Handle && m.Message == 0x0102 && m.WParam == 13);
		Host.Pump();
		Assert.DoesNotContain("ok", Log);
	}

	[Theory]
	[InlineData(30, 120, 50)]
	[InlineData(150, 120, 200)] // past the maximum: full
	[InlineData(0, 120, 0)]
	public void J10_CellBar_FilledPart(int position, int maximum, int filled)
	{
		T.Up();
		bm0* list = Module1.Construct((bm0*)Module1.e(104u));
		int* item = (int*)Native.Alloc(148), rect = (int*)Native.Alloc(16);
		item[21] = maximum; item[22] = position; rect[2] = 200;
		Assert.Equal(filled, Module1.kjx(list, (bm0.d*)item, (aal*)rect));
	}

	// ---- J11: OwnerDrawButton

	[Fact]
	public void J11_Button_PressReleaseHoverAndDropDown()
	{
		T.Up();
		OwnerDrawButton* b = Module1.Construct((OwnerDrawButton*)Module1.e(176u));
		Wnd w = Control(b, "Button", Parent(), 77, 100, 20);
		int* f = (int*)b;
		Assert.Equal(11u, w.Style & 15); // BS_OWNERDRAW
		Assert.Equal(32, Host.Send(w.Handle, 0x0087, 0, 0) & 0x30); // DLGC_UNDEFPUSHBUTTON
		Host.Send(w.Handle, 0x0201, 1, Pt(10, 5));
		Assert.Equal(1, f[36]);
		Assert.Equal(w.Handle, Host.Focus);
		Host.Send(w.Handle, 0x0202, 0, Pt(10, 5));
		Assert.Equal(0, f[36]);
		Assert.Empty(Log);
		Host.Pump();
		Assert.Equal(new[] { "cmd77" }, Log);
		Host.Send(w.Handle, 0x02A1, 0, 0);
		Assert.Equal(1, f[42]);
		Host.Send(w.Handle, 0x02A3, 0, 0);
		Assert.Equal(0, f[42]);
		// With a drop-down part (its setter is not in the files) a click on it drops down, not presses.
		f[21] = 1;
		Host.Send(w.Handle, 0x0201, 1, Pt(90, 5));
		Assert.Equal(0, f[36]);
		Assert.Equal("dropdown", Log.Last());
		// Enter is taken by the button: the drop-down again, no OK for the dialog.
		Assert.Equal(1, Mfc.Input(w.Handle, 0x0100, 13, 0));
		Host.Pump();
		Assert.Equal(new[] { "cmd77", "dropdown", "dropdown" }, Log);
	}

	// ---- J12: animated Meter/dgt

	[Fact]
	public void J12_Meter_StepsHalfwayToTargetsAndResets()
	{
		T.Up();
		dgt* m = Module1.Construct((dgt*)Module1.e(172u));
		Wnd w = Control(m, "Static", Parent(), 79, 100, 40);
		Host.Send(w.Handle, 0x0001, 0, 0);
		int* f = (int*)m;
		Module1.a((Meter*)m, 7, 10);
		Module1.b((Meter*)m, 3, 50);
		Assert.Equal((10, 50), (f[34], f[35]));
		List<(int, int)> seen = new List<(int, int)>();
		for (int i = 0; i < 7; i++) { Host.Tick(50); seen.Add((f[32], f[33])); }
		Assert.Equal(new[] { (5, 25), (7, 37), (8, 43), (9, 46), (10, 48), (10, 49), (10, 50) }, seen);
		Module1.e((Meter*)m);
		Assert.Equal((0, 0, 0, 0), (f[30], f[31], f[34], f[35]));
		Host.Tick(50);
		Assert.Equal((5, 25), (f[32], f[33]));
		Assert.Contains(Host.Timers, t => t.Hwnd == w.Handle);
		Host.Send(w.Handle, 0x0002, 0, 0); // WM_DESTROY: the animation timer goes
		Assert.DoesNotContain(Host.Timers, t => t.Hwnd == w.Handle);
	}

	[Theory]
	[InlineData(0, 50, 50)] // steps default to 100: the percentage is the target
	[InlineData(20, 50, 10)]
	[InlineData(20, 53, 11)] // rounded
	public void J12_Meter_PercentToSteps(int steps, int percent, int target)
	{
		T.Up();
		Meter* m = Module1.Construct((Meter*)Module1.e(148u));
		((int*)m)[36] = steps;
		Wnd w = Control(m, "Static", Parent(), 79);
		Host.Send(w.Handle, 0x0001, 0, 0);
		Module1.a(m, 1, percent);
		Assert.Equal(target, ((int*)m)[34]);
	}

	// ---- J13: HistoryGraph/cnx

	[Fact]
	public void J13_Graph_HistoryClickCyclesModeAndClear()
	{
		T.Up();
		cnx* g = Module1.Construct((cnx*)Module1.e(144u));
		Wnd w = Control(g, "Static", Parent(), 80);
		e4v* history = (e4v*)((byte*)g + 108);
		int n = Module1.GraphLength;
		for (int v = 1; v <= n + 1; v++) { Module1.b((HistoryGraph*)g, v); Module1.f((HistoryGraph*)g); }
		// Every sample stays until the history is full; then the oldest (1) drops out.
		Assert.Equal(Enumerable.Range(2, n), new Span<int>(Module1.b(history), Module1.a(history)).ToArray());
		Assert.Equal(n + 1, ((int*)g)[26]);
		List<int> modes = new List<int>();
		for (int i = 0; i < 4; i++) { Host.Send(w.Handle, 0x0201, 1, Pt(5, 5)); modes.Add((int)Module1.h((HistoryGraph*)g)); }
		Assert.Equal(new[] { 1, 2, 0, 1 }, modes);
		Module1.c((HistoryGraph*)g);
		Assert.Equal(0, Module1.a(history));
	}

	// ---- J14: TabControl

	static TabControl* Tabs(out Wnd w, params int[] disabled)
	{
		TabControl* t = Module1.Construct((TabControl*)Module1.e(84u));
		w = Control(t, "SysTabControl32", Parent(), 81);
		for (int i = 0; i < 4; i++)
		{
			int* it = (int*)Native.Alloc(28);
			it[0] = 9; it[3] = (int)Native.Text("T" + i); it[6] = disabled.Contains(i) ? 1 : 0;
			Host.Send(w.Handle, 0x133E, i, (int)it);
		}
		Host.Send(w.Handle, 0x130C, 0, 0);
		return t;
	}

	[Fact]
	public void J14_Tabs_ArrowsSkipDisabledTabs()
	{
		T.Up();
		Tabs(out Wnd w, 1);
		Assert.Equal(1, Mfc.Input(w.Handle, 0x0100, 39, 0));
		Assert.Equal(2, w.Sel);
		Mfc.Input(w.Handle, 0x0100, 39, 0);
		Mfc.Input(w.Handle, 0x0100, 39, 0); // at the end: no wrap
		Assert.Equal(3, w.Sel);
		Mfc.Input(w.Handle, 0x0100, 37, 0);
		Mfc.Input(w.Handle, 0x0100, 37, 0);
		Assert.Equal(0, w.Sel);
	}

	[Theory]
	[InlineData(9, false, false, 0, -1)] // Tab without Ctrl: not taken
	[InlineData(9, true, false, 0, 2)] // Ctrl+Tab: next enabled
	[InlineData(9, true, true, 0, 3)] // Ctrl+Shift+Tab: back, wrapping
	[InlineData(34, true, false, 3, 0)] // Ctrl+PgDn wraps to the start
	[InlineData(33, true, false, 2, 0)] // Ctrl+PgUp
	public void J14_Tabs_CtrlShortcuts(int key, bool ctrl, bool shift, int from, int to)
	{
		T.Up();
		TabControl* t = Tabs(out Wnd w, 1);
		Host.Send(w.Handle, 0x130C, from, 0);
		if (ctrl) User.Keys.Add(17);
		if (shift) User.Keys.Add(16);
		try
		{
			Assert.Equal(to >= 0 ? 1 : 0, Module1.HandleShortcut(t, (b1j*)Msg(w.Handle, 0x0100, key)));
			Assert.Equal(to >= 0 ? to : from, w.Sel);
		}
		finally { User.Keys.Remove(17); User.Keys.Remove(16); }
	}
}
