using System;
using System.Runtime.InteropServices;

/// <summary>
/// Class tables of the MainSheet, the BasePage and its pages CheckAllPage/bdk, the WaitDialog, the dialogs
/// bxf/crr, the ClientApp, the HistoryGraph/cnx, the TabControl and the
/// network list control b09/NetworkListControl with its header eo9/ColumnHeader.
/// </summary>
internal static unsafe class SheetClasses
{
	public static readonly ClassTable BasePage = new ClassTable { Name = "BasePage", Base = Lib.CPropertyPage };
	public static readonly ClassTable MainSheet = new ClassTable { Name = "MainSheet", Base = Lib.CPropertySheet };
	public static readonly ClassTable CheckAllPage = new ClassTable { Name = "CheckAllPage", Base = BasePage };
	public static readonly ClassTable Bdk = new ClassTable { Name = "bdk", Base = BasePage };
	public static readonly ClassTable WaitDialog = new ClassTable { Name = "WaitDialog", Base = Lib.CDialog };
	public static readonly ClassTable Bxf = new ClassTable { Name = "bxf", Base = Lib.CDialog };
	public static readonly ClassTable Crr = new ClassTable { Name = "crr", Base = Lib.CDialog };
	public static readonly ClassTable ClientApp = new ClassTable { Name = "ClientApp", Base = Lib.CWinApp };
	public static readonly ClassTable HistoryGraph = new ClassTable { Name = "HistoryGraph", Base = Lib.CWnd };
	public static readonly ClassTable Cnx = new ClassTable { Name = "cnx", Base = HistoryGraph };
	public static readonly ClassTable TabControl = new ClassTable { Name = "TabControl", Base = Lib.CTabCtrl };
	public static readonly ClassTable B09 = new ClassTable { Name = "b09", Base = Lib.CListCtrl };
	public static readonly ClassTable NetworkListControl = new ClassTable { Name = "NetworkListControl", Base = B09 };
	public static readonly ClassTable Eo9 = new ClassTable { Name = "eo9", Base = Lib.CHeaderCtrl };
	public static readonly ClassTable ColumnHeader = new ClassTable { Name = "ColumnHeader", Base = Eo9 };

	/// <summary>Wait-cursor nesting set by a(a13): 1 begins, 0 ends.</summary>
	public static int Wait;

	static SheetClasses()
	{
		BasePage.V["GetRuntimeClass"] = (s, a, b, c) => (int)Module1.PageRt();
		BasePage.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bys();
		BasePage.V["OnInitDialog"] = (s, a, b, c) => Module1.Activate((BasePage*)s);
		BasePage.V["Destroy"] = (s, a, b, c) => { Module1.d((BasePage*)s); return 0; };
		MainSheet.V["GetRuntimeClass"] = (s, a, b, c) => (int)Module1.SheetRt();
		MainSheet.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.byw();
		MainSheet.V["Destroy"] = (s, a, b, c) => { Module1.DestroyText((d3w*)(s + 184)); return 0; };
		CheckAllPage.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.blu();
		CheckAllPage.V["DoDataExchange"] = (s, a, b, c) => { Module1.a((CheckAllPage*)s, (fsw*)a); return 0; };
		CheckAllPage.V["OnKillActive"] = (s, a, b, c) => Module1.g((CheckAllPage*)s);
		Bdk.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bhv();
		Bdk.V["DoDataExchange"] = (s, a, b, c) => { Module1.a((bdk*)s, (fsw*)a); return 0; };
		WaitDialog.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("WaitDialog", 2244, null, Module1.GetWaitDialogBaseClass());
		WaitDialog.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.cb3();
		WaitDialog.V["DoDataExchange"] = (s, a, b, c) => { Module1.DoDataExchange((WaitDialog*)s, (fsw*)a); return 0; };
		WaitDialog.V["OnInitDialog"] = (s, a, b, c) => Module1.InitWait((WaitDialog*)s);
		WaitDialog.V["OnCancel"] = (s, a, b, c) => { Module1.OnCancel((WaitDialog*)s); return 0; };
		Bxf.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("bxf", 116, null, Module1.GetMainDialogBaseClass());
		Bxf.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.ca1();
		Bxf.V["DoDataExchange"] = (s, a, b, c) => { Module1.DoDataExchange((bxf*)s, (fsw*)a); return 0; };
		Bxf.V["OnInitDialog"] = (s, a, b, c) => Module1.OnInitDialog((bxf*)s);
		Crr.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("crr", 124, null, Module1.GetPanelBaseClass());
		Crr.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.b90();
		Crr.V["DoDataExchange"] = (s, a, b, c) => { Module1.DoDataExchange((crr*)s, (fsw*)a); return 0; };
		Crr.V["Destroy"] = (s, a, b, c) => { Module1.kvk((CString*)(s + 116)); Module1.kvk((CString*)(s + 120)); return 0; };
		ClientApp.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("ClientApp", 204, null, Module1.GetPageBaseClass());
		ClientApp.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.b8v();
		HistoryGraph.V["GetRuntimeClass"] = (s, a, b, c) => (int)Module1.bmx();
		HistoryGraph.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bmw();
		HistoryGraph.V["Destroy"] = (s, a, b, c) => { Module1.b((e4v*)(s + 108), 0, -1); return 0; };
		Cnx.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("cnx", 144, null, Module1.bmv());
		Cnx.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bmt();
		TabControl.V["GetRuntimeClass"] = (s, a, b, c) => (int)Rt.Make("TabControl", 84, null, Module1.GetTabBaseClass());
		TabControl.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.b4s();
		TabControl.V["PreTranslateMessage"] = (s, a, b, c) => Module1.PreTranslateKey((TabControl*)s, (b1j*)a);
		B09.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bfv();
		B09.V["PreSubclassWindow"] = (s, a, b, c) => { Module1.HookHeader((b09*)s); return 0; };
		B09.V["Destroy"] = (s, a, b, c) => { Module1.a((a6y*)(s + 188), 0, -1); return 0; };
		Eo9.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bfx();
		ColumnHeader.V["GetMessageMap"] = (s, a, b, c) => (int)Module1.bfw();
	}
}

internal partial class Module1
{
	// ---- runtime-class getters ----

	internal static unsafe acv* PageRt() => Rt.Make("BasePage", 176, () => (int)CreatePageObject(), PageClassInfo());

	internal static unsafe acv* SheetRt() => Rt.Make("MainSheet", 228, () => (int)CreateSheetObject(), SheetClassInfo());

	internal static unsafe acv* bmx() => Rt.Make("HistoryGraph", 128, null, bmy());

	internal static unsafe acv* ap() => Afx.Lib("CObject", 4, null);

	// ---- message maps ----

	static int mBasePage, mMainSheet, mCheckAllPage, mBdk, mWaitDialog, mBxf, mCrr, mClientApp, mHistoryGraph, mCnx, mTabControl, mB09, mEo9, mColumnHeader, mD42, mCbe, mBad, mCqr, mAi6;

	/// <summary>ID_HELP: the pages' and the sheet's help command.</summary>
	const int IdHelp = 0xE146;

	internal static unsafe eyf* bys() => (eyf*)Once(ref mBasePage, () => Maps.Make(Mfc.Map(Lib.CPropertyPage),
		Maps.On(0x0002, (s, w, l) => { DestroyPage((BasePage*)s); return 0; })));

	internal static unsafe eyf* byw() => (eyf*)Once(ref mMainSheet, () => Maps.Make(Mfc.Map(Lib.CPropertySheet),
		Maps.On(0x0001, (s, w, l) => OnCreate((MainSheet*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { DestroySheet((MainSheet*)s); return 0; }),
		Maps.Command(IdHelp, (s, w, l) => { Finish((MainSheet*)s); return 0; })));

	/// <summary>BN_CLICKED of 4091 (+176) checks every row when the box is now checked (BM_GETCHECK), else clears them; CBN_SELCHANGE of 4207 marks the page changed.</summary>
	internal static unsafe eyf* blu() => (eyf*)Once(ref mCheckAllPage, () => Maps.Make((int)bys(),
		Maps.Command(IdHelp, (s, w, l) => { k((CheckAllPage*)s); return 0; }),
		Maps.Command(4091, (s, w, h) => { if (a(*(int*)(s + 176 + 32), 0xF0u, 0u, 0) != 0) l((CheckAllPage*)s); else m((CheckAllPage*)s); return 0; }),
		Maps.Command(4207, (s, w, h) => { o((CheckAllPage*)s); return 0; }, 1)));

	internal static unsafe eyf* bhv() => (eyf*)Once(ref mBdk, () => Maps.Make((int)bys(),
		Maps.Command(IdHelp, (s, w, l) => { c((bdk*)s); return 0; })));

	/// <summary>1031 is the result message erk receives (timeout: success 0).</summary>
	internal static unsafe eyf* cb3() => (eyf*)Once(ref mWaitDialog, () => Maps.Make(Mfc.Map(Lib.CDialog),
		Maps.On(0x0002, (s, w, l) => { OnDestroy((WaitDialog*)s); return 0; }),
		Maps.On(0x0020, (s, w, l) => OnSetCursor((WaitDialog*)s, j((HWND__*)w), (uint)(l & 0xFFFF), (uint)l >> 16)),
		Maps.On(0x0113, (s, w, l) => { OnTimer((WaitDialog*)s, (uint)w); return 0; }),
		Maps.On(1031, (s, w, l) => OnResult((WaitDialog*)s, (uint)w, l))));

	internal static unsafe eyf* ca1() => (eyf*)Once(ref mBxf, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	internal static unsafe eyf* b90() => (eyf*)Once(ref mCrr, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	internal static unsafe eyf* b8v() => (eyf*)Once(ref mClientApp, () => Maps.Make(Mfc.Map(Lib.CWinApp)));

	internal static unsafe eyf* bmw() => (eyf*)Once(ref mHistoryGraph, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0201, (s, w, l) => { a((HistoryGraph*)s, (uint)w, ListClasses.Pt(l)); return 0; })));

	internal static unsafe eyf* bmt() => (eyf*)Once(ref mCnx, () => Maps.Make((int)bmw(),
		Maps.On(0x0201, (s, w, l) => { a((cnx*)s, (uint)w, ListClasses.Pt(l)); return 0; })));

	internal static unsafe eyf* b4s() => (eyf*)Once(ref mTabControl, () => Maps.Make(Mfc.Map(Lib.CTabCtrl)));

	internal static unsafe eyf* bfv() => (eyf*)Once(ref mB09, () => Maps.Make(Mfc.Map(Lib.CListCtrl),
		Maps.On(0x0101, (s, w, l) => { a((b09*)s, (uint)w, (uint)(l & 0xFFFF), (uint)l >> 16); return 0; }),
		Maps.On(0x0002, (s, w, l) => { c((b09*)s); return 0; })));

	internal static unsafe eyf* bfx() => (eyf*)Once(ref mEo9, () => Maps.Make(Mfc.Map(Lib.CHeaderCtrl)));

	internal static unsafe eyf* bfw() => (eyf*)Once(ref mColumnHeader, () => Maps.Make((int)bfx(),
		Maps.On(0x0002, (s, w, l) => { c((ColumnHeader*)s); return 0; }),
		Maps.On(0x0215, (s, w, l) => { a((ColumnHeader*)s, j((HWND__*)l)); return 0; })));

	internal static unsafe eyf* bgw() => (eyf*)Once(ref mD42, () => Maps.Make(Mfc.Map(Lib.CWnd)));

	internal static unsafe eyf* biu() => (eyf*)Once(ref mCbe, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	internal static unsafe eyf* biw() => (eyf*)Once(ref mBad, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	internal static unsafe eyf* bjv() => (eyf*)Once(ref mCqr, () => Maps.Make(Mfc.Map(Lib.CWnd),
		Maps.On(0x0101, (s, w, l) => { a((cqr*)s, (uint)w, (uint)(l & 0xFFFF), (uint)l >> 16); return 0; }),
		Maps.On(0x0002, (s, w, l) => { b((cqr*)s); return 0; })));

	internal static unsafe eyf* cdc() => (eyf*)Once(ref mAi6, () => Maps.Make(Mfc.Map(Lib.CDialog)));

	// ---- BasePage: the base property page (176 bytes) ----

	/// <summary>CPropertyPage(template, caption) with PROPSHEETPAGE size psp; +136 the wrapper list, +164 initialised.</summary>
	internal static unsafe BasePage* a(BasePage* self, uint template, uint caption, uint psp)
	{
		Mfc.InitPage((int)self, (int)template, SheetClasses.BasePage, (int)caption);
		d((fby*)((byte*)self + 136));
		*(int*)((byte*)self + 164) = 0;
		return self;
	}

	internal static unsafe int c(BasePage* self) => Activate(self);

	internal static unsafe void kfh(BasePage* self) => DestroyPage(self);

	/// <summary>Destructor: the wrapper list's items and nodes go.</summary>
	internal static unsafe void d(BasePage* self)
	{
		b((fby*)((byte*)self + 136));
		c((fby*)((byte*)self + 136));
	}

	/// <summary>Releases every control wrapper of the list (unsubclassing a live one) and empties it.</summary>
	internal static unsafe void b(fby* list)
	{
		for (int n = *(int*)((byte*)list + 4); n != 0; n = *(int*)n)
		{
			va* item = (va*)*(int*)(n + 8);
			if (item == null) continue;
			if (Mfc.Hwnd(item) != 0) kjl((CWnd*)item);
			t(item);
		}
		c((CPtrList*)list);
	}

	// ---- MainSheet: the main property sheet (228 bytes) ----

	/// <summary>
	/// +172, +176 states, +180 the current object the pages read, +184 the help holder d3w
	/// {int enabled, CString file}: help is on from the start, in the application's help file.
	/// </summary>
	internal static unsafe MainSheet* s(MainSheet* self)
	{
		Mfc.InitSheet((int)self, SheetClasses.MainSheet);
		kve((CString*)((byte*)self + 188));
		Cs.Set((byte*)self + 188, Afx.HelpFile);
		*(int*)((byte*)self + 184) = 1;
		return self;
	}

	/// <summary>Help for topic id: HtmlHelp HH_HELP_CONTEXT through the sheet's d3w.</summary>
	internal static unsafe void a(MainSheet* self, uint id)
	{
		a((d3w*)((byte*)self + 184), (HWND__*)Mfc.Hwnd(self), 15u, id);
	}

	/// <summary>Brings the sheet forward: ShowWindow(SW_SHOW) shows it and makes the top-level window active.</summary>
	internal static unsafe void f(MainSheet* self) => b((uint)Mfc.Hwnd(self), 5);

	/// <summary>+224 the managed-object holder (the files attach none).</summary>
	internal static unsafe dw3* d(MainSheet* self) => (dw3*)*(int*)((byte*)self + 224);

	internal static unsafe cuy h(dw3* holder)
	{
		IntPtr p = *(IntPtr*)((byte*)holder + 8);
		return p == IntPtr.Zero ? null : GCHandle.FromIntPtr(p).Target as cuy;
	}

	/// <summary>Adds the pages the files hold: NetworkListPage, then the given pages (StatusPage 4373/4386/4417, fo4, ...), then CheckAllPage and bdk.</summary>
	internal static unsafe void AddPages(MainSheet* sheet, params int[] pages)
	{
		a((CPropertySheet*)sheet, (CPropertyPage*)CreateObject());
		foreach (int p in pages) a((CPropertySheet*)sheet, (CPropertyPage*)p);
		a((CPropertySheet*)sheet, (CPropertyPage*)Construct((CheckAllPage*)e(428u)));
		a((CPropertySheet*)sheet, (CPropertyPage*)Construct((bdk*)e(300u)));
	}

	// ---- CheckAllPage (428 bytes), bdk: page (300 bytes) ----

	internal const int CheckAllPageTemplate = 4521, BdkTemplate = 4522, WaitDialogTemplate = 4523, BxfTemplate = 4524, CrrTemplate = 4525;

	/// <summary>+176 control 4091, +260 list view 4070, +344 combo 4207.</summary>
	internal static unsafe CheckAllPage* Construct(CheckAllPage* self)
	{
		a((BasePage*)self, CheckAllPageTemplate, 0u, 56u);
		*(int*)self = Vt.Of(SheetClasses.CheckAllPage);
		Mfc.InitWnd((int)self + 176, Lib.CWnd);
		Mfc.InitWnd((int)self + 260, Lib.CListCtrl);
		Mfc.InitWnd((int)self + 344, Lib.CComboBox);
		return self;
	}

	/// <summary>Marks the page changed or unchanged in the sheet (PSM_CHANGED / PSM_UNCHANGED).</summary>
	internal static unsafe void a(CheckAllPage* self, int changed)
	{
		int page = Mfc.Hwnd(self);
		Wnd w = Host.Get(page);
		if (w != null) Host.Send(w.Parent, changed != 0 ? 0x468u : 0x46Du, page, 0);
	}

	internal static unsafe bdk* Construct(bdk* self)
	{
		a((BasePage*)self, BdkTemplate, 0u, 56u);
		*(int*)self = Vt.Of(SheetClasses.Bdk);
		return self;
	}

	// ---- WaitDialog (2244 bytes), bxf, crr ----

	/// <summary>+128 the axt member (holds nothing the files read), +2224..+2240 the wait state.</summary>
	internal static unsafe WaitDialog* Construct(WaitDialog* self, int parent = 0)
	{
		Mfc.InitDialog((int)self, WaitDialogTemplate, SheetClasses.WaitDialog, parent);
		return self;
	}

	/// <summary>The wait dialog receives 1031 itself: erk is its window from creation on.</summary>
	internal static unsafe int InitWait(WaitDialog* self)
	{
		d((CDialog*)self);
		erk = Mfc.Hwnd(self);
		return 1;
	}

	internal static unsafe void b(axt* member) { }

	internal static unsafe void a(a13 code) => SheetClasses.Wait = (int)code;

	/// <summary>The handle of the most recently initialised main dialog (bxf), and the window 1031 goes to.</summary>
	internal static int era, erk;

	internal static unsafe bxf* Construct(bxf* self, int parent = 0)
	{
		Mfc.InitDialog((int)self, BxfTemplate, SheetClasses.Bxf, parent);
		return self;
	}

	/// <summary>+116 and +120 the two texts.</summary>
	internal static unsafe crr* Construct(crr* self, int parent = 0)
	{
		Mfc.InitDialog((int)self, CrrTemplate, SheetClasses.Crr, parent);
		kve((CString*)((byte*)self + 116));
		kve((CString*)((byte*)self + 120));
		return self;
	}

	// ---- ClientApp: the application (204 bytes) ----

	/// <summary>+196 bhc*, +200 bkh*: set by the start.</summary>
	internal static unsafe ClientApp* Construct(ClientApp* self)
	{
		*(int*)self = Vt.Of(SheetClasses.ClientApp);
		return self;
	}

	// ---- HistoryGraph/cnx ----

	/// <summary>Samples the history keeps (f drops the oldest for each new one); the files give no count, 60 is chosen here.</summary>
	internal const int GraphLength = 60;

	/// <summary>
	/// HistoryGraph (128 bytes): +84, +88 ints, +92 current value, +96 mode, +100 short, +104 shown value,
	/// +108 the int history (CArray). cnx (144) adds +140.
	/// </summary>
	internal static unsafe HistoryGraph* Construct(HistoryGraph* self)
	{
		Mfc.InitWnd((int)self, SheetClasses.HistoryGraph);
		b((e4v*)((byte*)self + 108), GraphLength, -1);
		return self;
	}

	internal static unsafe cnx* Construct(cnx* self)
	{
		Construct((HistoryGraph*)self);
		*(int*)self = Vt.Of(SheetClasses.Cnx);
		return self;
	}

	/// <summary>Shows value (the previous shown value is passed first).</summary>
	internal static unsafe void a(HistoryGraph* self, int shown, int value)
	{
		*(int*)((byte*)self + 104) = value;
	}

	/// <summary>Paint: nothing is drawn by the plain renderer; the default handling validates.</summary>
	internal static unsafe void kgl(HistoryGraph* self) => k((CWnd*)self);

	internal static unsafe void kgm(HistoryGraph* self) => k((CWnd*)self);

	// ---- TabControl: tab control that skips disabled tabs ----

	internal static unsafe TabControl* Construct(TabControl* self)
	{
		Mfc.InitWnd((int)self, SheetClasses.TabControl);
		return self;
	}

	/// <summary>A tab is disabled when its item's lParam (TCIF_PARAM) is nonzero.</summary>
	static unsafe bool TabEnabled(TabControl* self, int tab)
	{
		bag* item = (bag*)Native.Alloc(28);
		*(int*)item = 8;
		GetItem((a4w*)self, tab, item);
		bool on = *(int*)((byte*)item + 24) == 0;
		Native.Free(item);
		return on;
	}

	/// <summary>The enabled tab before current (wrapping to the end when wrap is set), or -1.</summary>
	internal static unsafe int a(TabControl* self, int current, int wrap)
	{
		int n = GetItemCount((a4w*)self);
		for (int i = current - 1; i >= 0; i--) if (TabEnabled(self, i)) return i;
		if (wrap != 0) for (int i = n - 1; i > current; i--) if (TabEnabled(self, i)) return i;
		return -1;
	}

	/// <summary>The enabled tab after current (wrapping to the start when wrap is set), or -1.</summary>
	internal static unsafe int b(TabControl* self, int current, int wrap)
	{
		int n = GetItemCount((a4w*)self);
		for (int i = current + 1; i < n; i++) if (TabEnabled(self, i)) return i;
		if (wrap != 0) for (int i = 0; i < current && i < n; i++) if (TabEnabled(self, i)) return i;
		return -1;
	}

	/// <summary>Selects tab as a click would: TCN_SELCHANGING (a nonzero answer keeps the tab), select, TCN_SELCHANGE.</summary>
	internal static unsafe void a(TabControl* self, uint tab)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return;
		int* nm = (int*)Native.Alloc(12);
		nm[0] = w.Handle;
		nm[1] = w.Id;
		nm[2] = -552;
		if (Host.Send(w.Parent, 0x004E, w.Id, (int)nm) == 0)
		{
			SetCurrentTab((a4w*)self, (int)tab);
			nm[2] = -551;
			Host.Send(w.Parent, 0x004E, w.Id, (int)nm);
		}
		Native.Free(nm);
	}

	// ---- b09/NetworkListControl: network list control (460/464 bytes), eo9/ColumnHeader: its header (152 bytes) ----

	/// <summary>
	/// +188 the rows' keys (CArray of 76-byte b09.b, row i = key i), +240/+244 sort column and
	/// direction, +280 header hooked, +284 the ColumnHeader.
	/// </summary>
	internal static unsafe b09* Construct(b09* self)
	{
		Mfc.InitWnd((int)self, SheetClasses.B09);
		*(int*)((byte*)self + 240) = -1;
		Construct((ColumnHeader*)((byte*)self + 284));
		return self;
	}

	internal static unsafe NetworkListControl* Construct(NetworkListControl* self)
	{
		Construct((b09*)self);
		*(int*)self = Vt.Of(SheetClasses.NetworkListControl);
		return self;
	}

	/// <summary>+116 the column being dragged (-1 none), +120 its width before, +124 full drag, +128 start x, +144 x now.</summary>
	internal static unsafe ColumnHeader* Construct(ColumnHeader* self)
	{
		Mfc.InitWnd((int)self, SheetClasses.ColumnHeader);
		*(int*)((byte*)self + 116) = -1;
		return self;
	}

	/// <summary>PreSubclassWindow: the list's header is subclassed by the member at +284.</summary>
	internal static unsafe void HookHeader(b09* self)
	{
		kzn((CWnd*)self);
		int header = Host.Send(Mfc.Hwnd(self), 0x101F, 0, 0);
		if (header != 0 && Mfc.Hwnd((byte*)self + 284) == 0)
		{
			a((CWnd*)((byte*)self + 284), (HWND__*)header);
			*(int*)((byte*)self + 280) = 1;
		}
	}

	/// <summary>
	/// Takes the networks from the list's source (+460, the scan holder), then fills the rows from them
	/// (text = name, item data = index); the rows selected before stay selected.
	/// </summary>
	internal static unsafe void a(NetworkListControl* self, l1* entries)
	{
		c((ScanHolder*)*(int*)((byte*)self + 460), entries);
		a6y* keep = (a6y*)Native.Alloc(20);
		a6y* rows = (a6y*)((byte*)self + 188);
		int r = -1, n = 0;
		while ((r = a((CListCtrl*)self, r, 2)) >= 0 && r < *(int*)((byte*)rows + 8))
		{
			a(keep, n + 1, -1);
			b(a(keep, n++), a(rows, r));
		}
		b((b09*)self);
		int count = GetCount(entries);
		a(rows, count, -1);
		for (int i = 0; i < count; i++)
		{
			b09.b* key = a(rows, i);
			fle* f = GetAt(entries, i); // the key from the network: name +4 (fle +8), kind +8 (fle +4), BSSID +24
			khw((CString*)((byte*)key + 4), (CString*)((byte*)f + 8));
			*(int*)((byte*)key + 8) = *(int*)((byte*)f + 4);
			System.Buffer.MemoryCopy((byte*)f + 24, (byte*)key + 24, 6, 6);
			a((CListCtrl*)self, 5u, i, e((CSimpleStringT*)((byte*)key + 4)), 0u, 0u, 0, i);
		}
		kik((b09*)self, keep);
		a(keep, 0, -1);
		Native.Free(keep);
	}

	/// <summary>Removes every row and its key.</summary>
	internal static unsafe void b(b09* self)
	{
		b((CListCtrl*)self);
		a((a6y*)((byte*)self + 188), 0, -1);
	}

	/// <summary>The row's item data (the network's index), -1 for no row.</summary>
	internal static unsafe int j(b09* self, int row)
	{
		if (row < 0) return -1;
		int* item = (int*)Native.Alloc(60);
		item[0] = 4;
		item[1] = row;
		int r = Host.Send(Mfc.Hwnd(self), 0x104B, 0, (int)item) != 0 ? item[8] : -1;
		Native.Free(item);
		return r;
	}

	/// <summary>The row whose item data is data, searching after start (-1: from the top); -1 if none.</summary>
	internal static unsafe int b(b09* self, uint data, int start)
	{
		int* find = (int*)Native.Alloc(24);
		find[0] = 1;
		find[2] = (int)data;
		int r = Host.Send(Mfc.Hwnd(self), 0x1053, start, (int)find);
		Native.Free(find);
		return r;
	}

	/// <summary>Clears the sort mark (HDF_SORTUP/HDF_SORTDOWN) of header item index.</summary>
	internal static unsafe void a(eo9* self, int index)
	{
		int* item = (int*)Native.Alloc(48);
		item[0] = 4;
		if (a((es1*)self, index, (d6r*)item) != 0)
		{
			item[5] &= ~0x600;
			kid((es1*)self, index, (d6r*)item);
		}
		Native.Free(item);
	}

	static unsafe int HeaderItem(ColumnHeader* self, int index, int mask, int field, int value, bool set)
	{
		int* item = (int*)Native.Alloc(48);
		item[0] = mask;
		item[field] = value;
		int r = (set ? kid((es1*)self, index, (d6r*)item) : a((es1*)self, index, (d6r*)item)) != 0 ? item[field] : 0;
		Native.Free(item);
		return r;
	}

	/// <summary>The column's state {enabled, saved width, 0}, made on first use for an existing column.</summary>
	internal static unsafe ColumnHeader.a* d(ColumnHeader* self, int index)
	{
		int state = HeaderItem(self, index, 8, 6, 0, false);
		if (state == 0 && index >= 0 && index < a((es1*)self))
		{
			state = (int)a((ColumnHeader.a*)e(12u), e(self, index), 0, 1);
			a(self, index, (uint)state);
		}
		return (ColumnHeader.a*)state;
	}

	internal static unsafe void a(ColumnHeader* self, int index, uint state) => HeaderItem(self, index, 8, 6, (int)state, true);

	internal static unsafe int e(ColumnHeader* self, int index) => HeaderItem(self, index, 1, 1, 0, false);

	internal static unsafe void b(ColumnHeader* self, int index, int width) => HeaderItem(self, index, 1, 1, width, true);

	/// <summary>The drag tracker line is drawn and erased by inversion; the plain renderer keeps nothing of it.</summary>
	internal static unsafe void kii(ColumnHeader* self) { }

	// ---- records and arrays of these classes ----

	// The element destructor of the records below: their one CString sits at +4.
	static unsafe void KeyD(int p) => kvk((CString*)(p + 4));

	/// <summary>CArray&lt;int&gt; SetSize and SetAtGrow.</summary>
	internal static unsafe void b(e4v* self, int n, int grow) => Coll.SetSize(self, n, grow, 4, null);

	internal static unsafe void kgq(e4v* self, int index, int value) => *(int*)Coll.Grow(self, index, 4, null) = value;

	internal static unsafe void a(eza* self, int n, int grow) => Coll.SetSize(self, n, grow, 4, null);

	internal static unsafe void a(eza* self, int index, int* value) { int v = *value; *(int*)Coll.Grow(self, index, 4, null) = v; }

	/// <summary>bl2: a 36-byte record of plain fields (flags +4, BSSID +12).</summary>
	internal static unsafe void a(bl2* target, bl2* source) => Buffer.MemoryCopy(source, target, 36, 36);

	internal static unsafe void b(e7w* self, int n, int grow) => Coll.SetSize(self, n, grow, 36, null);

	internal static unsafe void a(e7w* self, int index, bl2* value)
	{
		byte* copy = stackalloc byte[36];
		Buffer.MemoryCopy(value, copy, 36, 36);
		a((bl2*)Coll.Grow(self, index, 36, null), (bl2*)copy);
	}

	/// <summary>b09.b (76 bytes): a network's key, CString name at +4, the rest plain.</summary>
	internal static unsafe void b(b09.b* target, b09.b* source)
	{
		*(int*)target = *(int*)source;
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		Buffer.MemoryCopy((byte*)source + 8, (byte*)target + 8, 68, 68);
	}

	/// <summary>CArrays of b09.b (76), cqr.b (8: int, CString +4) and dum (36: int, CString +4, ints).</summary>
	internal static unsafe void a(a6y* self, int n, int grow) => Coll.SetSize(self, n, grow, 76, &KeyD);

	internal static unsafe void a(bdx* self, int n, int grow) => Coll.SetSize(self, n, grow, 8, &KeyD);

	internal static unsafe void a(flv* self, int n, int grow) => Coll.SetSize(self, n, grow, 36, &KeyD);

	/// <summary>Destructors of records whose fields the files never read: nothing to release.</summary>
	internal static unsafe void a(fj6* item) { }

	internal static unsafe void a(fs1* item) { }

	/// <summary>The service's readiness probe for WaitUntilReady: 0 once it reports ready.</summary>
	internal static unsafe int kde(fhk* service) => IsReady(service) != 0 ? 0 : 4812;

	/// <summary>~CByteArray.</summary>
	internal static unsafe void khj(CByteArray* self) => a(self, 0, -1);

	/// <summary>xq (16 bytes): four CStrings.</summary>
	internal static unsafe void a(xq* self)
	{
		for (int i = 0; i < 16; i += 4) kvk((CString*)((byte*)self + i));
	}

	internal static unsafe void b(xq* target, xq* source)
	{
		for (int i = 0; i < 16; i += 4) kcm((CString*)((byte*)target + i), (CString*)((byte*)source + i));
	}

	internal static unsafe void a(xq* first, xq* last, fr2* allocator, ey7 tag)
	{
		for (; first != last; first = (xq*)((byte*)first + 16)) a(first);
	}

	internal static unsafe void a(uint first, int last, fr2* allocator, ey7 tag) => a((xq*)first, (xq*)last, allocator, tag);

	internal static unsafe xq* a(fr2* allocator, uint count)
	{
		if (count > 268435455u) ay();
		return (xq*)e(count * 16u);
	}

	internal static unsafe CString* a(awt* allocator, uint count)
	{
		if (count > 1073741823u) ay();
		return (CString*)e(count * 4u);
	}

	/// <summary>Checked iterators {owner, pointer}: += n elements of 16 (xq) or 4 (CString) bytes.</summary>
	internal static unsafe void a(b2f* it, int n) => *(int*)((byte*)it + 4) += n * 16;

	internal static unsafe void a(ctt* it, int n) => *(int*)((byte*)it + 4) += n * 4;
}
