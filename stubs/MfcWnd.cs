// Stand-in for MFC 9's CWnd: the CWnd <-> HWND map, message-map dispatch with reflection to
// child controls, the library classes' default virtuals, subclassing and the CWnd members, and
// CButton::SetCheck.
using System;
using System.Collections.Generic;

/// <summary>
/// The MFC side of the window stand-in. Objects: +0 class table, +32 m_hWnd. Install() hooks the
/// dispatch; a window's messages go to its Owner's message map (GetMessageMap virtual), then to
/// the library class's default behaviour.
/// </summary>
internal static unsafe partial class Mfc
{
	public const uint Reflected = 0xBC00; // WM_REFLECT_BASE: a child's entry for a message its parent reflects
	public static int App { get => Afx.App; set => Afx.App = value; } // the CWinApp* AfxGetApp returns
	/// <summary>Run by DoModal after each pump while the dialog lives; false stops waiting (tests drive the window).</summary>
	public static Func<int, bool> ModalLoop = hwnd => false;
	/// <summary>The answer of a message box (text, caption, type); default: its first button, as Enter would.</summary>
	public static Func<string, string, uint, int> Box = (text, caption, type) => (type & 15) switch { 2 => 3, 3 or 4 => 6, 5 => 4, _ => 1 };
	public static readonly List<string> Boxes = new List<string>();
	static readonly Dictionary<int, int> temps = new Dictionary<int, int>();
	static readonly Stack<Msg> current = new Stack<Msg>();
	static readonly Dictionary<ClassTable, int> maps = new Dictionary<ClassTable, int>();

	static bool installed;

	public static void Install()
	{
		if (installed) return;
		installed = true;
		Controls.Install();
		Host.Dispatch = Dispatch;
	}

	public static void InitWnd(int self, ClassTable t)
	{
		*(int*)self = Vt.Of(t);
		*(int*)(self + 32) = 0;
	}

	/// <summary>The empty message map of a library class (its behaviour is in Default below).</summary>
	public static int Map(ClassTable t)
	{
		if (!maps.TryGetValue(t, out int m)) maps[t] = m = Maps.Make(t.Base != null ? Map(t.Base) : 0);
		return m;
	}

	/// <summary>A child's entry for a message its parent reflects (ON_NOTIFY_REFLECT, ON_CONTROL_REFLECT, ...).</summary>
	public static MapEntry Reflect(uint msg, Handler run, int code = 0) => new MapEntry { Msg = msg + Reflected, Code = code, Run = run };

	public static int Hwnd(void* self) => self == null ? 0 : *(int*)((byte*)self + 32);

	/// <summary>The program's object for its own window, else a temporary CWnd kept per handle; 0 for no window.</summary>
	public static int FromHandle(int hwnd)
	{
		Wnd w = Host.Get(hwnd);
		if (w == null) return 0;
		if (w.Owner != 0) return w.Owner;
		if (!temps.TryGetValue(hwnd, out int t))
		{
			temps[hwnd] = t = (int)Native.Alloc(84);
			InitWnd(t, Lib.CWnd);
			*(int*)(t + 32) = hwnd;
		}
		return t;
	}

	/// <summary>SubclassWindow: the object becomes the window's CWnd.</summary>
	public static int Attach(int self, int hwnd)
	{
		Wnd w = Host.Get(hwnd);
		if (w == null || self == 0) return 0;
		w.Owner = self;
		*(int*)(self + 32) = hwnd;
		Vt.Call(self, "PreSubclassWindow");
		return 1;
	}

	public static int Detach(int self)
	{
		int hwnd = *(int*)(self + 32);
		Wnd w = Host.Get(hwnd);
		if (w != null && w.Owner == self) w.Owner = 0;
		*(int*)(self + 32) = 0;
		return hwnd;
	}

	public static int DlgItem(int hwnd, int id) => User.Child(hwnd, id)?.Handle ?? 0;

	public static void SetFocus(int hwnd)
	{
		int old = Host.Focus;
		if (old == hwnd || Host.Get(hwnd) == null) return;
		Host.Focus = hwnd;
		if (old != 0) Host.Send(old, 0x0008, hwnd, 0);
		Host.Send(hwnd, 0x0007, old, 0);
	}

	/// <summary>DestroyWindow: WM_DESTROY to the window and then its children, WM_NCDESTROY children first, then removal.</summary>
	public static void Destroy(int hwnd)
	{
		if (Host.Get(hwnd) == null) return;
		Host.Send(hwnd, 0x0002, 0, 0);
		foreach (Wnd c in new List<Wnd>(Host.Children(hwnd))) Destroy(c.Handle);
		Host.Send(hwnd, 0x0082, 0, 0);
		Host.Destroy(hwnd);
		temps.Remove(hwnd);
	}

	/// <summary>
	/// Keyboard and mouse input as the message loop delivers it: each window from the target up to
	/// its top-level gets PreTranslateMessage (an MSG block); if none takes it, it is translated
	/// and sent.
	/// </summary>
	public static int Input(int hwnd, uint msg, int wp, int lp)
	{
		int* m = (int*)Native.Alloc(28);
		m[0] = hwnd; m[1] = (int)msg; m[2] = wp; m[3] = lp;
		try
		{
			for (Wnd w = Host.Get(hwnd); w != null; w = Host.Get(w.Parent))
				if (w.Owner != 0 && Vt.Call(w.Owner, "PreTranslateMessage", (int)m) != 0) return 1;
			Module1.b((b1j*)m);
			Module1.a((b1j*)m);
			Host.Pump();
			return 0;
		}
		finally { Native.Free(m); }
	}

	/// <summary>The dialog manager's keys: Enter is the default button (IDOK), Esc is IDCANCEL.</summary>
	public static int DialogKey(int dialog, int* m)
	{
		if (m[1] != 0x0100 || (m[2] != 13 && m[2] != 27)) return 0;
		Wnd target = Host.Get(m[0]);
		if (m[2] == 13 && target != null && target.Class == "Edit" && (target.Style & 0x1004) != 0) return 0; // ES_MULTILINE|ES_WANTRETURN
		int id = m[2] == 27 ? 2 : 1;
		if (m[2] == 13) foreach (Wnd c in Host.Children(dialog)) if (c.Class == "Button" && (c.Style & 15) == 1) id = c.Id; // BS_DEFPUSHBUTTON
		int button = DlgItem(dialog, id);
		if (button != 0 && !Host.Get(button).Enabled) return 1;
		Host.Send(dialog, 0x0111, id, button);
		return 1;
	}

	static int Dispatch(Wnd w, uint msg, int wp, int lp)
	{
		current.Push(new Msg { Hwnd = w.Handle, Message = msg, WParam = wp, LParam = lp });
		try
		{
			int self = w.Owner;
			if (self == 0) return Default(w, msg, wp, lp);
			int code = 0, id = 0, r;
			if (msg == 0x0111)
			{
				code = (ushort)(wp >> 16); id = (ushort)wp;
				if (lp != 0 && ReflectTo(lp, msg, wp, lp, code, out r)) return r;
			}
			else if (msg == 0x004E && lp != 0)
			{
				int* nm = (int*)lp;
				id = nm[1]; code = nm[2];
				if (ReflectTo(nm[0], msg, wp, lp, code, out r)) return r;
			}
			int map = Vt.Call(self, "GetMessageMap");
			if (map != 0 && Maps.Find(map, msg, code, id, out MapEntry e)) return e.Run(self, wp, lp);
			return Base(w, self, msg, wp, lp);
		}
		finally { current.Pop(); }
	}

	/// <summary>OnChildNotify: the child's reflected entry, else the control class's DrawItem/MeasureItem.</summary>
	static bool ReflectTo(int child, uint msg, int wp, int lp, int code, out int r)
	{
		r = 0;
		Wnd c = Host.Get(child);
		if (c == null || c.Owner == 0) return false;
		int self = c.Owner;
		for (int m = Vt.Call(self, "GetMessageMap"); m != 0; m = *(int*)m)
			foreach (MapEntry e in Maps.All[*(int*)(m + 4)])
				if (e.Msg == msg + Reflected && (msg != 0x0111 && msg != 0x004E || e.Code == code))
				{
					r = e.Run(self, wp, lp);
					return true;
				}
		string v = msg == 0x002B ? "DrawItem" : msg == 0x002C ? "MeasureItem" : null;
		if (v == null || Vt.Find(self, v) == null) return false;
		Vt.Call(self, v, lp);
		r = 1;
		return true;
	}

	/// <summary>The library classes' handling of a message the program's map does not take.</summary>
	static int Base(Wnd w, int self, uint msg, int wp, int lp)
	{
		switch (msg)
		{
			case 0x0110: return Vt.Call(self, "OnInitDialog", fallback: 1);
			case 0x0111:
				if (Sheets.Is(self)) return Sheets.Command(self, (ushort)wp);
				if (lp == 0 || (wp >> 16) == 0)
				{
					if ((ushort)wp == 1 && Vt.Find(self, "OnOK") != null) { Vt.Call(self, "OnOK"); return 0; }
					if ((ushort)wp == 2 && Vt.Find(self, "OnCancel") != null) { Vt.Call(self, "OnCancel"); return 0; }
				}
				break;
			case 0x004E:
				if (Sheets.Is(self) && lp != 0 && ((int*)lp)[2] == -551) return Sheets.Select(self, Host.Get(((int*)lp)[0])?.Sel ?? -1); // TCN_SELCHANGE
				break;
			case 0x002B:
			case 0x002C:
				int item = msg == 0x002B ? ((int*)lp)[5] : DlgItem(w.Handle, ((int*)lp)[1]);
				if (ReflectTo(item, msg, wp, lp, 0, out int r)) return r;
				break;
			case 0x0010:
				if (w.Class == "#32770") { Host.Send(w.Handle, 0x0111, 2, 0); return 0; }
				break;
			case 0x0082:
				if (*(int*)(self + 32) == w.Handle) *(int*)(self + 32) = 0;
				w.Owner = 0;
				Vt.Call(self, "PostNcDestroy");
				return 0;
		}
		if (msg >= 0x0400 && msg < 0x0500 && Sheets.Is(self)) return Sheets.Message(self, msg, wp, lp);
		return Default(w, msg, wp, lp);
	}

	/// <summary>DefWindowProc: the window class's own behaviour (the text messages included), else the plain default.</summary>
	public static int Default(Wnd w, uint msg, int wp, int lp)
	{
		int? r = Host.ControlProc(w, msg, wp, lp);
		if (r != null) return r.Value;
		switch (msg)
		{
			case 0x0084: return Controls.Kind(w) == "static" && (w.Style & 0x100) == 0 ? -1 : 1; // WM_NCHITTEST: HTCLIENT; HTTRANSPARENT for a static without SS_NOTIFY
			case 0x0010: Destroy(w.Handle); return 0; // WM_CLOSE
		}
		return 0;
	}

	/// <summary>CWnd::Default: the current message of this window to DefWindowProc.</summary>
	public static int Default(int self)
	{
		Wnd w = Host.Get(*(int*)(self + 32));
		if (w == null || current.Count == 0) return 0;
		Msg m = current.Peek();
		return m.Hwnd == w.Handle ? Default(w, m.Message, m.WParam, m.LParam) : 0;
	}

	public static int MessageBox(string text, string caption, uint type)
	{
		Boxes.Add((caption ?? "") + ": " + text);
		return Box(text, caption, type);
	}
}

/// <summary>The library classes' virtuals: the base behaviours the program's classes fall back on.</summary>
internal static partial class Lib
{
	static unsafe Lib()
	{
		CWnd.V["GetMessageMap"] = (s, a, b, c) => Mfc.Map(CWnd);
		CDialog.V["GetMessageMap"] = (s, a, b, c) => Mfc.Map(CDialog);
		CPropertyPage.V["GetMessageMap"] = (s, a, b, c) => Mfc.Map(CPropertyPage);
		CPropertySheet.V["GetMessageMap"] = (s, a, b, c) => Mfc.Map(CPropertySheet);
		CWnd.V["PreTranslateMessage"] = (s, a, b, c) => 0;
		CWnd.V["PreSubclassWindow"] = (s, a, b, c) => 0;
		CWnd.V["PostNcDestroy"] = (s, a, b, c) => 0;
		CWnd.V["DoDataExchange"] = (s, a, b, c) => 0;
		CDialog.V["OnInitDialog"] = (s, a, b, c) => Dialogs.InitBase(s);
		CDialog.V["OnOK"] = (s, a, b, c) => { if (Dialogs.UpdateData(s, 1) != 0) Dialogs.End(*(int*)(s + 32), 1); return 0; };
		CDialog.V["OnCancel"] = (s, a, b, c) => { Dialogs.End(*(int*)(s + 32), 2); return 0; };
		CDialog.V["DoModal"] = (s, a, b, c) => Mfc.DoModal(s);
		CPropertySheet.V["DoModal"] = (s, a, b, c) => Sheets.DoModal(s);
		CDialog.V["PreTranslateMessage"] = (s, a, b, c) => Mfc.DialogKey(*(int*)(s + 32), (int*)a);
		CPropertyPage.V["OnSetActive"] = (s, a, b, c) => Sheets.PageSetActive(s);
		CPropertyPage.V["OnKillActive"] = (s, a, b, c) => Dialogs.UpdateData(s, 1);
		CPropertyPage.V["OnWizardNext"] = (s, a, b, c) => 0;
		CPropertyPage.V["OnWizardBack"] = (s, a, b, c) => 0;
		CPropertyPage.V["OnWizardFinish"] = (s, a, b, c) => 1;
		CPropertyPage.V["OnApply"] = (s, a, b, c) => { Vt.Call(s, "OnOK"); return 1; };
		CPropertyPage.V["OnQueryCancel"] = (s, a, b, c) => 1;
		CPropertyPage.V["OnOK"] = (s, a, b, c) => 0;
		CPropertyPage.V["OnCancel"] = (s, a, b, c) => 0;
		CPropertyPage.V["PreTranslateMessage"] = (s, a, b, c) => 0;
		CPropertySheet.V["OnInitDialog"] = (s, a, b, c) => 1;
		CPropertySheet.V["PreTranslateMessage"] = (s, a, b, c) => Mfc.DialogKey(*(int*)(s + 32), (int*)a);
		CWinApp.V["InitInstance"] = (s, a, b, c) => 1;
		CWinApp.V["ExitInstance"] = (s, a, b, c) => 0;
	}
}

internal partial class Module1
{
	// CWnd::FromHandle
	internal static unsafe CWnd* j(HWND__* hwnd) => (CWnd*)Mfc.FromHandle((int)hwnd);

	// CWnd::GetDlgItem
	internal static unsafe CWnd* kuv(CWnd* self, int id) => (CWnd*)Mfc.FromHandle(Mfc.DlgItem(Mfc.Hwnd(self), id));

	// CWnd::Default, and the base handlers that run it (OnCreate, OnDestroy, OnSetFocus/OnKillFocus,
	// OnHScroll/OnVScroll, OnMouseLeave)
	internal static unsafe int k(CWnd* self) => Mfc.Default((int)self);

	internal static unsafe int kfb(CWnd* self, bnc* create) => Mfc.Default((int)self);

	internal static unsafe void h(CWnd* self) => Mfc.Default((int)self);

	internal static unsafe void a(CWnd* self, CWnd* other) => Mfc.Default((int)self);

	internal static unsafe void a(CWnd* self, uint code, uint pos, oi* bar) => Mfc.Default((int)self);

	internal static unsafe void b(CWnd* self, uint code, uint pos, oi* bar) => Mfc.Default((int)self);

	internal static unsafe void kzq(CWnd* self) => Mfc.Default((int)self);

	// CWnd::DefWindowProc
	internal static unsafe int kds(CWnd* self, uint msg, uint wParam, int lParam)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		return w == null ? 0 : Mfc.Default(w, msg, (int)wParam, lParam);
	}

	// CWnd::PreTranslateMessage (base): nothing to translate
	internal static unsafe int a(CWnd* self, b1j* msg) => 0;

	// TranslateMessage: a key-down of a character key posts WM_CHAR
	internal static unsafe void b(b1j* msg)
	{
		int* m = (int*)msg;
		int k = m[2];
		if (m[1] == 0x0100 && (k == 8 || k == 13 || k == 27 || k == 32 || k >= 0x30 && k <= 0x5A))
			Host.Post(m[0], 0x0102, k >= 0x41 && k <= 0x5A ? k + 32 : k, m[3]);
	}

	// DispatchMessage
	internal static unsafe int a(b1j* msg)
	{
		int* m = (int*)msg;
		return Host.Send(m[0], (uint)m[1], m[2], m[3]);
	}

	internal static unsafe void kho(CWnd* self) => Mfc.SetFocus(Mfc.Hwnd(self));

	// CWnd::PreSubclassWindow (base): nothing
	internal static unsafe void kzn(CWnd* self) { }

	// CWnd::SubclassWindow
	internal static unsafe int a(CWnd* self, HWND__* hwnd) => Mfc.Attach((int)self, (int)hwnd);

	internal static unsafe int kjl(CWnd* self) => Mfc.Detach((int)self);

	internal static unsafe uint kfk(CWnd* self) => Host.Get(Mfc.Hwnd(self))?.Style ?? 0u;

	internal static unsafe int c(CWnd* self) => Host.Get(Mfc.Hwnd(self))?.Id ?? 0;

	// CWnd::ModifyStyle / ModifyStyleEx (remove, add, SWP flags)
	internal static unsafe int b(CWnd* self, uint remove, uint add, uint flags)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return 0;
		uint style = (w.Style & ~remove) | add;
		if (style == w.Style) return 0;
		w.Style = style;
		w.Visible = (style & 0x10000000u) != 0;
		w.Enabled = (style & 0x08000000u) == 0;
		return 1;
	}

	internal static unsafe int kjm(CWnd* self, uint remove, uint add, uint flags)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return 0;
		uint style = (w.ExStyle & ~remove) | add;
		if (style == w.ExStyle) return 0;
		w.ExStyle = style;
		return 1;
	}

	/// <summary>
	/// EnableWindow; in a(va*, CWnd*) the same signature is SubclassWindow with a window handle, told
	/// apart by the argument being a live window.
	/// </summary>
	internal static unsafe int a(CWnd* self, int value)
	{
		if (value != 0 && value != 1 && Host.Get(value) != null) return Mfc.Attach((int)self, value);
		return d(self, value);
	}

	// CWnd::EnableWindow: returns whether it was disabled before
	internal static unsafe int d(CWnd* self, int enable) => f(Mfc.Hwnd(self), enable);

	// CWnd::ShowWindow: returns whether it was visible before
	internal static unsafe int e(CWnd* self, int cmd) => b((uint)Mfc.Hwnd(self), cmd);

	// CWnd::SetWindowText
	internal static unsafe void a(CWnd* self, char* text) => a(Mfc.Hwnd(self), text);

	// CWnd::MessageBox
	internal static unsafe int a(CWnd* self, char* text, char* caption, uint type) =>
		Mfc.MessageBox(Native.Str(text), Native.Str(caption), type);

	// CWnd::MoveWindow
	internal static unsafe void a(CWnd* self, int x, int y, int width, int height, int repaint)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return;
		w.Left = x; w.Top = y; w.Right = x + width; w.Bottom = y + height;
		Host.Send(w.Handle, 0x0005, 0, (height << 16) | (width & 0xFFFF));
	}

	// CWnd::ScreenToClient(LPRECT)
	internal static unsafe void a(CWnd* self, RECT* rect)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return;
		User.Origin(w, out int x, out int y);
		int* r = (int*)rect;
		r[0] -= x; r[1] -= y; r[2] -= x; r[3] -= y;
	}

	// CWnd::EnableToolTips
	internal static unsafe int kuw(CWnd* self, int enable)
	{
		Wnd w = Host.Get(Mfc.Hwnd(self));
		if (w == null) return 0;
		int was = w.Extra.TryGetValue("tips", out int t) ? t : 0;
		w.Extra["tips"] = enable;
		return was;
	}

	// CDialog::GetThisMessageMap (the program's maps chain to it)
	internal static unsafe tf* av() => (tf*)Mfc.Map(Lib.CDialog);

	/// <summary>CButton::SetCheck (BM_SETCHECK).</summary>
	internal static unsafe void kja(CButton* button, uint state) => a(*(int*)((byte*)button + 32), 241u, state, 0);
}
