// The program's own list, meter, scan and page classes: class tables, constructors, message maps, runtime
// classes and the members the files call but do not hold: bm0, OwnerDrawButton, Meter/dgt, d3l, ScanHolder, NetworkListPage, RecentNamesCombo,
// ConnectCommandWindow, eod, StatusPage, cqr, vn, drb and the records dtn, eak, fle, dum.
using System.Runtime.InteropServices;

/// <summary>These classes' tables and message maps (each map built once).</summary>
internal static unsafe class ListClasses
{
	public static readonly ClassTable NetworkListPage = new ClassTable { Name = "NetworkListPage", Base = SheetClasses.BasePage };
	public static readonly ClassTable StatusPage = new ClassTable { Name = "StatusPage", Base = SheetClasses.BasePage };
	public static readonly ClassTable ScanHolder = new ClassTable { Name = "ScanHolder", Base = Lib.CWnd };
	public static readonly ClassTable RecentNamesCombo = new ClassTable { Name = "RecentNamesCombo", Base = Lib.CComboBox };
	public static readonly ClassTable ConnectCommandWindow = new ClassTable { Name = "ConnectCommandWindow", Base = Lib.CWnd };
	public static readonly ClassTable Cqr = new ClassTable { Name = "cqr", Base = Lib.CListCtrl };
	public static readonly ClassTable OwnerDrawButton = new ClassTable { Name = "OwnerDrawButton", Base = Lib.CButton };
	public static readonly ClassTable Bm0 = new ClassTable { Name = "bm0", Base = Lib.CListCtrl };
	public static readonly ClassTable Meter = new ClassTable { Name = "Meter", Base = Lib.CWnd };
	public static readonly ClassTable Dgt = new ClassTable { Name = "dgt", Base = Meter };
	public static int bew, bdv, bdw, bcu, bcr, bbs, bao, a9l, a9k, a9j, a8k;

	static ListClasses()
	{
		NetworkListPage.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bao();
		NetworkListPage.V["GetRuntimeClass"] = (s, a, b, c) => (int)Module1.byt();
		NetworkListPage.V["DoDataExchange"] = (s, a, b, c) => { Module1.DoDataExchange((NetworkListPage*)s, (fsw*)a); return 0; };
		NetworkListPage.V["OnSetActive"] = (s, a, b, c) => Module1.OnSetActive((NetworkListPage*)s);
		NetworkListPage.V["OnKillActive"] = (s, a, b, c) => Module1.OnKillActive((NetworkListPage*)s);
		StatusPage.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.a8k();
		StatusPage.V["DoDataExchange"] = (s, a, b, c) => { Module1.DoDataExchange((StatusPage*)s, (fsw*)a); return 0; };
		StatusPage.V["OnInitDialog"] = (s, a, b, c) => Module1.OnInitDialog((StatusPage*)s);
		StatusPage.V["OnSetActive"] = (s, a, b, c) => Module1.OnSetActive((StatusPage*)s);
		StatusPage.V["OnKillActive"] = (s, a, b, c) => Module1.OnKillActive((StatusPage*)s);
		StatusPage.V["Destroy"] = (s, a, b, c) => { Module1.Destroy((StatusPage*)s); return 0; };
		ScanHolder.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bbs();
		RecentNamesCombo.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.a9l();
		RecentNamesCombo.V["GetRuntimeClass"] = (s, a, b, c) => (int)Module1.a9n();
		RecentNamesCombo.V["PreSubclassWindow"] = (s, a, b, c) => { Module1.InitializeBase((RecentNamesCombo*)s); return 0; };
		RecentNamesCombo.V["PreTranslateMessage"] = (s, a, b, c) => Module1.PreTranslateMessage((RecentNamesCombo*)s, (b1j*)a);
		RecentNamesCombo.V["MeasureItem"] = (s, a, b, c) => { Module1.MeasureItem((RecentNamesCombo*)s, (c89*)a); return 0; };
		RecentNamesCombo.V["Serialize"] = (s, a, b, c) => { Module1.Serialize((RecentNamesCombo*)s, (CArchive*)a); return 0; };
		ConnectCommandWindow.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.a9j();
		Cqr.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.a((cqr*)s);
		OwnerDrawButton.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bew();
		OwnerDrawButton.V["PreSubclassWindow"] = (s, a, b, c) => { Module1.d((OwnerDrawButton*)s); return 0; };
		OwnerDrawButton.V["PreTranslateMessage"] = (s, a, b, c) => Module1.a((OwnerDrawButton*)s, (b1j*)a);
		Bm0.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bdv();
		Bm0.V["PreSubclassWindow"] = (s, a, b, c) => { Module1.kkc((bm0*)s); return 0; };
		Bm0.V["PreTranslateMessage"] = (s, a, b, c) => Module1.a((bm0*)s, (b1j*)a);
		Meter.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bcu();
		Dgt.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bcr();
	}

	/// <summary>lParam as a CPoint.</summary>
	public static eu2 Pt(int l)
	{
		eu2 p = default;
		Module1.a(&p, l);
		return p;
	}
}

internal partial class Module1
{
	// ---- OwnerDrawButton ----

	internal static unsafe eyf* bew() => (eyf*)Once(ref ListClasses.bew, () => Maps.Make(Mfc.Map(Lib.CButton),
		Maps.On(0x0087, (s, w, l) => (int)c((OwnerDrawButton*)s)), // WM_GETDLGCODE
		Maps.On(0x0201, (s, w, l) => { c((OwnerDrawButton*)s, (uint)w, ListClasses.Pt(l)); return 0; }), // WM_LBUTTONDOWN
		Maps.On(0x0202, (s, w, l) => { b((OwnerDrawButton*)s, (uint)w, ListClasses.Pt(l)); return 0; }), // WM_LBUTTONUP
		Maps.On(0x02A1, (s, w, l) => b((OwnerDrawButton*)s, (uint)w, l)), // WM_MOUSEHOVER
		Maps.On(0x02A3, (s, w, l) => a((OwnerDrawButton*)s, (uint)w, l)), // WM_MOUSELEAVE
		Maps.On(0x0007, (s, w, l) => { b((OwnerDrawButton*)s, (CWnd*)Mfc.FromHandle(w)); return 0; }), // WM_SETFOCUS
		Maps.On(0x0008, (s, w, l) => { a((OwnerDrawButton*)s, (CWnd*)Mfc.FromHandle(w)); return 0; }))); // WM_KILLFOCUS

	/// <summary>OwnerDrawButton (176 bytes): +84 has a drop-down part, +144 pressed, +148 swallow a click, +156 default button, +168 hover.</summary>
	internal static unsafe OwnerDrawButton* Construct(OwnerDrawButton* self)
	{
		Mfc.InitWnd((int)self, ListClasses.OwnerDrawButton);
		return self;
	}

	/// <summary>The drop-down part: the square at the right end of the client area, as tall as the button.</summary>
	internal static unsafe int a(OwnerDrawButton* button, eu2 point)
	{
		Wnd w = Host.Get(*(int*)((byte*)button + 32));
		if (w == null) return 0;
		int x = *(int*)&point, y = *((int*)&point + 1), width = w.Right - w.Left, height = w.Bottom - w.Top;
		return x >= width - height && x < width && y >= 0 && y < height ? 1 : 0;
	}

	/// <summary>The drop-down: the parent gets BCN_DROPDOWN (NMBCDROPDOWN with the button's client rect), as a split button sends it.</summary>
	internal static unsafe void b(OwnerDrawButton* button)
	{
		int hwnd = *(int*)((byte*)button + 32);
		Wnd w = Host.Get(hwnd);
		if (w == null) return;
		int* nm = (int*)Native.Alloc(28);
		nm[0] = hwnd; nm[1] = w.Id; nm[2] = -1248; nm[5] = w.Right - w.Left; nm[6] = w.Bottom - w.Top;
		Host.Send(w.Parent, 0x004E, w.Id, (int)nm);
		Native.Free(nm);
	}

	// ---- bm0: custom-drawn report list ----

	internal static unsafe eyf* bdv() => (eyf*)Once(ref ListClasses.bdv, () => Maps.Make(Mfc.Map(Lib.CListCtrl),
		Mfc.Reflect(0x004E, (s, w, l) => { int r = 0; f((bm0*)s, (b32*)l, &r); return r; }, -12), // NM_CUSTOMDRAW
		Maps.On(0x0100, (s, w, l) => { a((bm0*)s, (uint)w, (uint)l & 0xFFFF, (uint)l >> 16); return 0; }), // WM_KEYDOWN
		Maps.On(0x020A, (s, w, l) => a((bm0*)s, (uint)(ushort)w, (short)(w >> 16), ListClasses.Pt(l))))); // WM_MOUSEWHEEL

	/// <summary>bm0 (104 bytes): +84 int, +88 column mode, +92 focused column, +96 font name, +100 the cell block bm0.d (148 bytes, text at +0).</summary>
	internal static unsafe bm0* Construct(bm0* self)
	{
		Mfc.InitWnd((int)self, ListClasses.Bm0);
		kve((CString*)((byte*)self + 96));
		*(int*)((byte*)self + 100) = (int)Native.Alloc(148);
		return self;
	}

	/// <summary>The cell's rect: LVM_GETSUBITEMRECT with LVIR_BOUNDS; sub-item 0 is cut to the first column's width.</summary>
	internal static unsafe void a(bm0* list, bm0.d* item, aal* rect)
	{
		a(list, d(item), kjp(item), 0, (RECT*)rect);
	}

	static unsafe int a(bm0* list, int row, int column, int code, RECT* rect)
	{
		int hwnd = *(int*)((byte*)list + 32);
		int* r = (int*)rect;
		r[0] = code; r[1] = column;
		int ok = a(hwnd, 4152u, (uint)row, rect); // LVM_GETSUBITEMRECT
		if (column == 0 && code == 0) r[2] = r[0] + d((CListCtrl*)list, 0); // the column's width
		return ok;
	}

	/// <summary>
	/// Hit test through LVM_SUBITEMHITTEST: row and column of the point (in client coordinates);
	/// the flag at +9 is "on the item", the one at +8 "inside the cell's bar". False when no row is hit.
	/// </summary>
	internal static unsafe bool a(bm0* list, fhg* point, int* row, int* column, bool* onItem, bool* onBar)
	{
		int* hit = (int*)Native.Alloc(24);
		hit[0] = *(int*)point; hit[1] = *((int*)point + 1);
		a(*(int*)((byte*)list + 32), 4153u, 0u, (RECT*)hit); // LVM_SUBITEMHITTEST
		*row = hit[3]; *column = hit[4];
		*onItem = hit[3] >= 0 && (hit[2] & 14) != 0;
		*onBar = false;
		if (hit[3] >= 0)
		{
			int* rect = (int*)Native.Alloc(16);
			if (c(list, a(list, hit[3], hit[4]), (aal*)rect, false))
				*onBar = hit[0] >= rect[0] && hit[0] < rect[2] && hit[1] >= rect[1] && hit[1] < rect[3];
			Native.Free(rect);
		}
		Native.Free(hit);
		return *row >= 0;
	}

	/// <summary>
	/// Paints one cell: its block (the parent may change it with 3003), the background, the bar
	/// (colour +92, its unfilled part +96, both unset by default) and the text in the cell's format
	/// and text colour.
	/// </summary>
	internal static unsafe void a(bm0* list, int row, int column, CDC* dc)
	{
		bm0.d* item = a(list, row, column);
		int* rect = (int*)Native.Alloc(16);
		a(list, item, (aal*)rect);
		a(list, dc, (RECT*)rect, a(list, item, false));
		int* bar = (int*)Native.Alloc(16);
		if (c(list, item, (aal*)bar, true))
		{
			int filled = kjx(list, item, (aal*)bar);
			int right = bar[2];
			bar[2] = bar[0] + filled;
			a(list, dc, (RECT*)bar, (uint)*(int*)((byte*)item + 92) == 4278190080u ? j(13) : (uint)*(int*)((byte*)item + 92));
			bar[0] = bar[2]; bar[2] = right;
			a(list, dc, (RECT*)bar, (uint)*(int*)((byte*)item + 96) == 4278190080u ? uint.MaxValue : (uint)*(int*)((byte*)item + 96));
		}
		Native.Free(bar);
		if (d((CSimpleStringT*)item) == 0)
		{
			// The text comes from the control unless the parent set one: LVM_GETITEMTEXTW.
			int* lv = (int*)Native.Alloc(60);
			char* text = (char*)Native.Alloc(520);
			lv[2] = column; lv[5] = (int)text; lv[6] = 260;
			a(*(int*)((byte*)list + 32), 4211u, (uint)row, (RECT*)lv);
			e((CString*)item, text);
			Native.Free(text);
			Native.Free(lv);
		}
		rect[0] += 4;
		SetTextColor(dc, a(list, item, false, false));
		a(*(int*)((byte*)dc + 4), e((CSimpleStringT*)item), -1, (RECT*)rect, (uint)*(int*)((byte*)item + 16));
		Native.Free(rect);
	}

	/// <summary>
	/// Invalidates the visible part of rows first..last: the whole row when column is below 0, else
	/// that cell; kind is the LVIR_ code of the part (0 bounds, 1 icon, 2 label, 3 select bounds).
	/// </summary>
	internal static unsafe void a(bm0* list, int first, int last, int column, int kind, int erase)
	{
		if (!a(list, &first, &last)) return;
		int hwnd = *(int*)((byte*)list + 32);
		int* rect = (int*)Native.Alloc(16);
		for (int row = first; row <= last; row++)
		{
			if (column < 0)
			{
				rect[0] = kind;
				a(hwnd, 4110u, (uint)row, (RECT*)rect); // LVM_GETITEMRECT
			}
			else a(list, row, column, kind, (RECT*)rect);
			a(hwnd, (RECT*)rect, erase);
		}
		Native.Free(rect);
	}

	/// <summary>Moves the focused column, kept inside the header's columns.</summary>
	internal static unsafe void b(bm0* list, int column)
	{
		int header = a(*(int*)((byte*)list + 32), 4127u, 0u, 0); // LVM_GETHEADER
		int count = a(header, 4608u, 0u, 0); // HDM_GETITEMCOUNT
		if (column >= count) column = count - 1;
		if (column < 0) column = 0;
		*(int*)((byte*)list + 92) = column;
	}

	/// <summary>The column's alignment as DrawText flags: LVCFMT_RIGHT gives DT_RIGHT, LVCFMT_CENTER DT_CENTER.</summary>
	internal static unsafe int d(bm0* list, int column)
	{
		int* lvc = (int*)Native.Alloc(44);
		lvc[0] = 1; // LVCF_FMT
		int format = a(*(int*)((byte*)list + 32), 4191u, (uint)column, (RECT*)lvc) != 0 ? lvc[1] & 3 : 0; // LVM_GETCOLUMNW
		Native.Free(lvc);
		return format == 1 ? 2 : format == 2 ? 1 : 0;
	}

	// d3l: a window that paints its own background
	internal static unsafe eyf* bdw() => (eyf*)Once(ref ListClasses.bdw, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0014, (s, w, l) => a((d3l*)s, d(w))))); // WM_ERASEBKGND

	// ---- Meter/dgt: animated meter ----

	internal static unsafe eyf* bcu() => (eyf*)Once(ref ListClasses.bcu, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0001, (s, w, l) => a((Meter*)s, (bnc*)l)), // WM_CREATE
		Maps.On(0x0002, (s, w, l) => { f((Meter*)s); return 0; }), // WM_DESTROY
		Maps.On(0x000F, (s, w, l) => { kke((Meter*)s); return 0; }), // WM_PAINT
		Maps.On(0x0113, (s, w, l) => a((Meter*)s, (uint)w, l)))); // WM_TIMER

	internal static unsafe eyf* bcr() => (eyf*)Once(ref ListClasses.bcr, () => Maps.Make((int)bcu(),
		Maps.On(0x0001, (s, w, l) => a((dgt*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { kkf((dgt*)s); return 0; }),
		Maps.On(0x000F, (s, w, l) => { kkg((dgt*)s); return 0; })));

	internal static unsafe acv* bcv() => Rt.Make("Meter", 148, null, bcw());

	/// <summary>Meter (148 bytes): +120/+124 values, +128/+132 positions now, +136/+140 their targets, +144 steps (0: 100). dgt (172) adds +168.</summary>
	internal static unsafe Meter* Construct(Meter* self)
	{
		Mfc.InitWnd((int)self, ListClasses.Meter);
		return self;
	}

	internal static unsafe dgt* Construct(dgt* self)
	{
		Mfc.InitWnd((int)self, ListClasses.Dgt);
		return self;
	}

	/// <summary>
	/// OnCreate: the value area (+88) is the client rect, the bar area (+104) its lower half; the
	/// steps (+144) default to 100 and timer 1 drives the animation every 50 ms.
	/// </summary>
	internal static unsafe int a(Meter* meter, bnc* create)
	{
		if (k((CWnd*)meter) == -1) return -1;
		int hwnd = *(int*)((byte*)meter + 32);
		Wnd w = Host.Get(hwnd) ?? new Wnd();
		int* r = (int*)((byte*)meter + 88);
		r[2] = r[6] = w.Right - w.Left; r[3] = r[7] = w.Bottom - w.Top; r[5] = r[3] / 2;
		if (*(int*)((byte*)meter + 144) == 0) *(int*)((byte*)meter + 144) = 100;
		a(hwnd, 1u, 50u, 0);
		return 0;
	}

	/// <summary>OnDestroy: the animation timer goes with the window.</summary>
	internal static unsafe void f(Meter* meter)
	{
		b(*(int*)((byte*)meter + 32), 1u);
		h((CWnd*)meter);
	}

	/// <summary>OnPaint: the renderer draws nothing, so painting only validates the window.</summary>
	internal static unsafe void kke(Meter* meter)
	{
		k((CWnd*)meter);
	}

	// ---- ScanHolder: scan-result holder ----

	internal static unsafe eyf* bbs() => (eyf*)Once(ref ListClasses.bbs, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0001, (s, w, l) => a((ScanHolder*)s, (bnc*)l)), // WM_CREATE
		Maps.On(0x0002, (s, w, l) => { f((ScanHolder*)s); return 0; }), // WM_DESTROY
		Maps.On(37778, (s, w, l) => k((ScanHolder*)s, (uint)w, l)), // start scan
		Maps.On(37779, (s, w, l) => c((ScanHolder*)s, (uint)w, l)), // stop scan
		Maps.On(0x0113, (s, w, l) => { OnTimer((ScanHolder*)s); return 0; }))); // WM_TIMER

	/// <summary>Constructor (236 bytes): a CWnd; the lists at +92, +116, +136, +160, +184 start empty.</summary>
	internal static unsafe ScanHolder* k(ScanHolder* self)
	{
		Mfc.InitWnd((int)self, ListClasses.ScanHolder);
		return self;
	}

	/// <summary>Creates the holder's hidden window under parent; returns its handle.</summary>
	internal static unsafe int j(ScanHolder* self, int parent)
	{
		Wnd w = Host.Create("ScanHolder", parent, 0, 0x40000000u, "", (int)self);
		*(int*)((byte*)self + 32) = w.Handle;
		Host.Send(w.Handle, 0x0001, 0, 0);
		return w.Handle;
	}

	/// <summary>Runs after the stop handler has recorded its event; the files give it no further work.</summary>
	internal static unsafe void c(ScanHolder* self)
	{
	}

	/// <summary>
	/// Attaches a window that the scan timer tells (37780) of new results. +184 cannot hold them: the
	/// files clear it as a vector of CStrings (g, b(e1l*)); they are kept in the 20 bytes at +116, which
	/// the files never read, as a CArray of CWnd*.
	/// </summary>
	internal static unsafe void a(ScanHolder* self, CWnd* page)
	{
		int value = (int)page;
		Add((al9*)((byte*)self + 116), &value);
	}

	/// <summary>The page (second) lets go of the holder when it is destroyed: it is no longer told.</summary>
	internal static unsafe void b(ScanHolder* self, CWnd* page)
	{
		al9* attached = (al9*)((byte*)self + 116);
		for (int index = GetCount(attached) - 1; index >= 0; index--)
			if (*GetAt(attached, index) == (int)page) RemoveAt(attached, index, 1);
	}

	internal static unsafe void b(int hwnd, uint message, ScanHolder* wParam, int lParam) => Host.Post(hwnd, message, (int)wParam, lParam);

	// ---- NetworkListPage: network list page ----

	internal static unsafe eyf* bao() => (eyf*)Once(ref ListClasses.bao, () => Maps.Make((int)bys(),
		Maps.On(0x0001, (s, w, l) => OnCreate((NetworkListPage*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { OnDestroy((NetworkListPage*)s); return 0; }),
		Maps.Notify(4104, -101, (s, w, l) => { int r = 0; OnItemChanged((NetworkListPage*)s, (b32*)l, &r); return r; }), // LVN_ITEMCHANGED
		Maps.On(37780, (s, w, l) => { ReloadEntries((NetworkListPage*)s); return 0; }), // the scan holder's new results
		Maps.Command(IdHelp, (s, w, l) => { ShowHelp((NetworkListPage*)s); return 0; })));

	internal static unsafe acv* byt() => Rt.Make("NetworkListPage", 1808, () => (int)CreateObject(), PageRt());

	/// <summary>
	/// Constructor (1808 bytes): page template 4098; the recent-names combo (+176), the controls the
	/// DDX binds, the list (+660), the entries (+1476, empty), first-activation flag (+1800) set.
	/// The scan holder (+1516) is attached by whoever creates it.
	/// </summary>
	internal static unsafe NetworkListPage* v(NetworkListPage* self)
	{
		a((BasePage*)self, 4098u, 0u, 56u);
		*(int*)self = Vt.Of(ListClasses.NetworkListPage);
		f((RecentNamesCombo*)((byte*)self + 176));
		Mfc.InitWnd((int)self + 324, Lib.CStatic);
		Mfc.InitWnd((int)self + 408, Lib.CButton);
		Mfc.InitWnd((int)self + 576, Lib.CStatic);
		Construct((NetworkListControl*)((byte*)self + 660));
		Mfc.InitWnd((int)self + 1124, Lib.CEdit);
		Mfc.InitWnd((int)self + 1208, Lib.CButton);
		Mfc.InitWnd((int)self + 1292, Lib.CButton);
		*(int*)((byte*)self + 1800) = 1;
		return self;
	}

	/// <summary>Sets the selection (+1468) and enables the command button 4105 only while one is chosen.</summary>
	internal static unsafe void a(NetworkListPage* self, int selection)
	{
		*(int*)((byte*)self + 1468) = selection;
		if (*(int*)((byte*)self + 1208 + 32) != 0) d((CWnd*)((byte*)self + 1208), selection != 0 ? 1 : 0);
	}

	/// <summary>The entry of the one selected row, or null: the selection follows it.</summary>
	internal static unsafe void a(NetworkListPage* self, eak* entry) => a(self, entry != null ? 1 : 0);

	/// <summary>Leaving for good: the entries are released.</summary>
	internal static unsafe void klx(NetworkListPage* self) => a((l1*)((byte*)self + 1476), 0, -1);

	// ---- RecentNamesCombo ----

	internal static unsafe eyf* a9l() => (eyf*)Once(ref ListClasses.a9l, () => Maps.Make(Mfc.Map(Lib.CComboBox),
		Maps.On(0x0002, (s, w, l) => { Destroy((RecentNamesCombo*)s); return 0; }))); // WM_DESTROY

	internal static unsafe acv* ab() => Afx.Lib("CComboBox", 84, "CWnd");

	internal static unsafe acv* a9n() => Rt.Make("RecentNamesCombo", 148, () => (int)CreateComboObject(), ab());

	/// <summary>Constructor (148 bytes): a combo; the recent names start at item 0, at most 10 (+128), images 16 x 16 (+140, +144).</summary>
	internal static unsafe RecentNamesCombo* f(RecentNamesCombo* self)
	{
		Mfc.InitWnd((int)self, ListClasses.RecentNamesCombo);
		*(int*)((byte*)self + 128) = 10;
		*(int*)((byte*)self + 140) = 16;
		*(int*)((byte*)self + 144) = 16;
		return self;
	}

	/// <summary>Fills the combo with the names of a CArray of 12-byte saved profiles (its address as int).</summary>
	internal static unsafe void a(RecentNamesCombo* self, int profiles)
	{
		for (int i = 0; i < GetCount((ann*)profiles); i++)
		{
			dtn* p = GetAt((ann*)profiles, i);
			InsertItem(self, -1, (CString*)((byte*)p + 8), -1, -1);
		}
	}

	/// <summary>After the recent names change (the count); the files show no more work for it.</summary>
	internal static unsafe void a(RecentNamesCombo* self, int changed, int count)
	{
	}

	/// <summary>Stores the recent names: count, then per name its length, characters, image and overlay.</summary>
	internal static unsafe void c(RecentNamesCombo* self, CArchive* archive)
	{
		int count = *(int*)((byte*)self + 124), first = *(int*)((byte*)self + 120), hwnd = *(int*)((byte*)self + 32);
		a(archive, (uint)count);
		for (int i = first; i < first + count; i++)
		{
			int length = a(hwnd, 329u, (uint)i, 0); // CB_GETLBTEXTLEN
			char* text = (char*)Native.Alloc((uint)(length + 1) * 2);
			a(hwnd, 328u, (uint)i, (int)text); // CB_GETLBTEXT
			int* data = (int*)a(hwnd, 336u, (uint)i, 0);
			a(archive, (uint)length);
			kzy(archive, text, (uint)length * 2);
			kzy(archive, data, 8);
			Native.Free(text);
		}
	}

	/// <summary>Loads what c stored: the names go in again oldest first, so the order comes back.</summary>
	internal static unsafe void b(RecentNamesCombo* self, CArchive* archive)
	{
		c(self);
		int count = (int)e(archive);
		int* item = (int*)Native.Alloc((uint)count * 12 + 4);
		CString* text = (CString*)Native.Alloc(4);
		kve(text);
		for (int i = 0; i < count; i++)
		{
			int length = (int)e(archive);
			char* chars = b((CSimpleStringT*)text, length);
			a(archive, chars, (uint)length * 2);
			c((CSimpleStringT*)text, length);
			a(archive, &item[i * 3 + 1], 8u);
			item[i * 3] = (int)Native.Text(Native.Str(e((CSimpleStringT*)text)));
		}
		for (int i = count - 1; i >= 0; i--)
		{
			e(text, (char*)item[i * 3]);
			AddMruItem(self, text, item[i * 3 + 1], item[i * 3 + 2]);
			Native.Free((void*)item[i * 3]);
		}
		kvk(text);
		Native.Free(text);
		Native.Free(item);
	}

	/// <summary>Removes every recent name.</summary>
	internal static unsafe void c(RecentNamesCombo* self)
	{
		while (*(int*)((byte*)self + 124) > 0) RemoveMruItem(self, 0);
	}


	// ---- ConnectCommandWindow ----

	internal static unsafe eyf* a9j() => (eyf*)Once(ref ListClasses.a9j, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0001, (s, w, l) => OnCreate((ConnectCommandWindow*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { Destroy((ConnectCommandWindow*)s); return 0; })));

	/// <summary>Constructor (212 bytes): a CWnd holding a copy of the chosen network (+92).</summary>
	internal static unsafe ConnectCommandWindow* a(ConnectCommandWindow* self)
	{
		Mfc.InitWnd((int)self, ListClasses.ConnectCommandWindow);
		b((fle*)((byte*)self + 92));
		return self;
	}

	// ---- eod: page with a text ----
	internal static unsafe eyf* a9k() => (eyf*)Once(ref ListClasses.a9k, () => Maps.Make((int)bys()));

	// ---- StatusPage: status/settings pages 4373, 4386, 4417 ----

	internal static unsafe eyf* a8k() => (eyf*)Once(ref ListClasses.a8k, () => Maps.Make((int)bys(),
		Maps.Command(IdHelp, (s, w, l) => { NotifyParent((StatusPage*)s); return 0; })));

	/// <summary>Constructor (672 bytes): page template pageId, the three bound controls, the list hook (+444), then Initialize.</summary>
	internal static unsafe StatusPage* a(StatusPage* self, int pageId, int option)
	{
		a((BasePage*)self, (uint)pageId, 0u, 56u);
		*(int*)self = Vt.Of(ListClasses.StatusPage);
		Mfc.InitWnd((int)self + 176, Lib.CButton);
		Mfc.InitWnd((int)self + 260, Lib.CButton);
		Mfc.InitWnd((int)self + 344, Lib.CButton);
		Mfc.InitWnd((int)self + 444, ListClasses.Cqr);
		Initialize(self, pageId, option);
		return self;
	}

	/// <summary>Page 4417's extra set-up; the files give it no body.</summary>
	internal static unsafe void b(StatusPage* self)
	{
	}

	/// <summary>Page 4417's set-up with the option kept at +664; the files give it no body.</summary>
	internal static unsafe void b(StatusPage* self, int option)
	{
	}

	/// <summary>The extended-mode controls: the list 4388 and 4381, which DisableControls leaves out.</summary>
	internal static unsafe void f(StatusPage* self)
	{
		CWnd* list = kuv((CWnd*)self, 4388);
		if (list != null) d(list, 0);
		CWnd* other = kuv((CWnd*)self, 4381);
		if (other != null) d(other, 0);
	}

	/// <summary>The worker StatusPage starts; the files show only its 256-byte block, so nothing is kept.</summary>
	internal static unsafe drb* a(drb* self, int owner, int extended) => self;

	/// <summary>The current object handed to the worker.</summary>
	internal static unsafe int b(vn* item) => (int)item;

	/// <summary>Releases an item of cjz's list: its destructor when it has one, else the block.</summary>
	internal static unsafe void kgc(vn* item)
	{
		Virtual v = Vt.Find((int)item, "Destroy");
		if (v != null) v((int)item, 1, 0, 0);
		else t(item);
	}

	// ---- cqr: the list hooked by StatusPage ----

	/// <summary>The message StatusPage forwards to its list (wParam, lParam); the files give it no body.</summary>
	internal static unsafe int a(cqr* self, uint wParam, int lParam) => 0;

	internal static unsafe void a(cqr.b* entry) => kvk((CString*)((byte*)entry + 4));

	// ---- records ----

	/// <summary>dtn (12 bytes): +4 kind, +8 name.</summary>
	internal static unsafe dtn* d(dtn* self)
	{
		kve((CString*)((byte*)self + 8));
		return self;
	}

	internal static unsafe void e(dtn* self) => kvk((CString*)((byte*)self + 8));

	/// <summary>eak (100 bytes): a dtn and plain fields.</summary>
	internal static unsafe eak* b(eak* self)
	{
		d((dtn*)self);
		return self;
	}

	internal static unsafe void a(eak* self) => e((dtn*)self);

	/// <summary>Copy: the dtn part, then the plain fields from +12.</summary>
	internal static unsafe void a(eak* target, eak* source)
	{
		a((dtn*)target, (dtn*)source);
		System.Buffer.MemoryCopy((byte*)source + 12, (byte*)target + 12, 88, 88);
	}

	/// <summary>fle (104 bytes): an eak and an int at +100.</summary>
	internal static unsafe fle* b(fle* self)
	{
		b((eak*)self);
		return self;
	}

	internal static unsafe void a(dum* self) => kvk((CString*)((byte*)self + 4));

	/// <summary>dzf (24 bytes: +0 state, +4 CArray of bl2): the state given after a merge.</summary>
	internal static unsafe void a(dzf* self, int state) => *(int*)self = state;
}
