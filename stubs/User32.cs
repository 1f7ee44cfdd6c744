// Stand-in for the Windows window system (user32): window functions on the handles of Host's
// window table, messages, timers on the stand-in clock, focus and capture, the keyboard state the
// screen input sets, cursors and icons, rects, and the calls that share a C# signature with them
// (told apart by the kind of handle: window, menu, or GDI object/DC).
using System.Collections.Generic;

internal static unsafe class User
{
	/// <summary>The keyboard: virtual keys held down (GetKeyState reads it; Screen.Input sets it).</summary>
	public static readonly HashSet<int> Keys = new HashSet<int>();
	/// <summary>The current cursor handle (SetCursor).</summary>
	public static int Cursor;

	public static Wnd W(int h) => Host.Get(h);

	public static Wnd Child(int parent, int id)
	{
		foreach (Wnd c in Host.Children(parent)) if (c.Id == id) return c;
		return null;
	}

	/// <summary>The window's top-left corner in screen coordinates.</summary>
	public static void Origin(Wnd w, out int x, out int y)
	{
		x = 0; y = 0;
		for (Wnd p = w; p != null; p = W(p.Parent)) { x += p.Left; y += p.Top; }
	}

	public static void Put(RECT* rect, int l, int t, int r, int b)
	{
		if (rect == null) return;
		int* p = (int*)rect;
		p[0] = l; p[1] = t; p[2] = r; p[3] = b;
	}

	public static int SetTimer(int hwnd, int id, int ms)
	{
		if (W(hwnd) == null) return 0;
		Host.Timers.RemoveAll(t => t.Hwnd == hwnd && t.Id == id);
		Host.Timers.Add(new Timer { Hwnd = hwnd, Id = id, Interval = ms, Due = Host.Clock + ms });
		return id;
	}

	public static void Invalidate(int hwnd)
	{
		Wnd w = W(hwnd);
		if (w != null) w.Extra["invalid"] = 1;
	}

	/// <summary>SendMessage; messages 1 and 2 with a window are the SetTimer calls that share the shape.</summary>
	public static int Send(int hwnd, uint msg, uint wp, int lp)
	{
		Controls.Install();
		if (msg <= 2 && msg != 0 && W(hwnd) != null) return SetTimer(hwnd, (int)msg, (int)wp);
		return Host.Send(hwnd, msg, (int)wp, lp);
	}

	public static void Post(int hwnd, uint msg, int wp, int lp)
	{
		Controls.Install();
		Host.Post(hwnd, msg, wp, lp);
	}
}

internal partial class Module1
{
	// ---- messages
	internal static int a(int hwnd, uint msg, uint wp, int lp) => User.Send(hwnd, msg, wp, lp);

	/// <summary>SendMessage with a text or null lParam; AppendMenuW on a menu handle.</summary>
	internal static unsafe int a(int handle, uint msg, uint wp, char* lp) =>
		Menus.Get(handle) != null ? Menus.Insert(handle, -1, msg, wp, Menus.Text(lp)) : User.Send(handle, msg, wp, (int)lp);

	internal static unsafe int a(int hwnd, uint msg, uint wp, void* lp) => User.Send(hwnd, msg, wp, (int)lp);

	internal static unsafe int a(int hwnd, uint msg, void* wp, void* lp) => User.Send(hwnd, msg, (uint)wp, (int)lp);

	/// <summary>SendMessage with a handle in wParam (STM_SETICON): the previous handle.</summary>
	internal static unsafe dce* a(int hwnd, uint msg, dce* wp, int lp) => (dce*)User.Send(hwnd, msg, (uint)wp, lp);

	internal static unsafe void a(int hwnd, uint msg, void* wp, int lp) => User.Send(hwnd, msg, (uint)wp, lp);

	/// <summary>PostMessage.</summary>
	internal static void b(int hwnd, uint msg, uint wp, int lp) => User.Post(hwnd, msg, (int)wp, lp);

	internal static unsafe void b(int hwnd, uint msg, uint wp, void* lp) => User.Post(hwnd, msg, (int)wp, (int)lp);

	/// <summary>KillTimer.</summary>
	internal static int b(int hwnd, uint id) => Host.Timers.RemoveAll(t => t.Hwnd == hwnd && t.Id == (int)id) > 0 ? 1 : 0;

	// ---- window tree
	/// <summary>GetWindow (GW_HWNDNEXT 2, GW_CHILD 5 ...; commands 0-6), GetDlgItem (an id), GetCurrentObject (a DC).</summary>
	internal static unsafe HWND__* a(int handle, uint value)
	{
		GdiObj d = Gdi.Dc(handle);
		if (d != null) return (HWND__*)(d.Sel.TryGetValue((int)value, out int o) ? o : 0);
		Wnd w = User.W(handle);
		if (w == null) return null;
		if (value > 6) return (HWND__*)(User.Child(handle, (int)value)?.Handle ?? 0);
		List<Wnd> kids = new List<Wnd>(Host.Children(value == 5 ? handle : w.Parent));
		kids.Sort((x, y) => x.Handle.CompareTo(y.Handle));
		if (value == 5) return (HWND__*)(kids.Count > 0 ? kids[0].Handle : 0);
		int i = kids.IndexOf(w);
		int at = value == 0 ? 0 : value == 1 ? kids.Count - 1 : value == 2 ? i + 1 : value == 3 ? i - 1 : -1;
		if (value == 4) return (HWND__*)w.Parent;
		return (HWND__*)(at >= 0 && at < kids.Count ? kids[at].Handle : 0);
	}

	/// <summary>GetDlgItem.</summary>
	internal static unsafe HWND__* d(int dialog, int id) => (HWND__*)(User.Child(dialog, id)?.Handle ?? 0);

	/// <summary>GetParent.</summary>
	internal static unsafe HWND__* i(int hwnd) => (HWND__*)(User.W(hwnd)?.Parent ?? 0);

	/// <summary>GetFocus.</summary>
	internal static unsafe HWND__* ad() => (HWND__*)Host.Focus;

	/// <summary>WindowFromPoint: the deepest visible window whose screen rect holds the point.</summary>
	internal static unsafe HWND__* a(fhg point)
	{
		int x = *(int*)&point, y = *((int*)&point + 1), found = 0;
		foreach (Wnd w in Host.Windows.Values)
		{
			if (!w.Visible) continue;
			User.Origin(w, out int l, out int t);
			if (x >= l && y >= t && x < l + w.Right - w.Left && y < t + w.Bottom - w.Top && (found == 0 || w.Parent == found)) found = w.Handle;
		}
		return (HWND__*)found;
	}

	/// <summary>GetWindowLongW: GWL_STYLE -16, GWL_EXSTYLE -20, GWL_ID -12, GWL_USERDATA -21, GWL_HWNDPARENT -8.</summary>
	internal static int e(int hwnd, int index)
	{
		Wnd w = User.W(hwnd);
		if (w == null) return 0;
		return index == -16 ? (int)w.Style : index == -20 ? (int)w.ExStyle : index == -12 ? w.Id : index == -21 ? w.UserData : index == -8 ? w.Parent : 0;
	}

	/// <summary>InvalidateRect(hwnd, NULL, erase) (CWnd::Invalidate: index 0 is the null rect); LineTo on a DC.</summary>
	internal static int a(int hwnd, int index, int value)
	{
		if (Gdi.Dc(hwnd) != null) return 1;
		User.Invalidate(hwnd);
		return User.W(hwnd) != null ? 1 : 0;
	}

	// ---- state
	/// <summary>EnableWindow: nonzero when the window was disabled before.</summary>
	internal static int f(int hwnd, int enable)
	{
		Wnd w = User.W(hwnd);
		if (w == null) return 0;
		bool was = w.Enabled;
		if (was != (enable != 0)) { w.Enabled = enable != 0; if (w.Enabled) w.Style &= ~0x08000000u; else w.Style |= 0x08000000u; Host.Send(hwnd, 0x000A, w.Enabled ? 1 : 0, 0); }
		if (!w.Enabled && Host.Focus == hwnd) Host.Focus = 0;
		return was ? 0 : 1;
	}

	internal static unsafe int f(HWND__* hwnd, int enable) => f((int)hwnd, enable);

	/// <summary>ShowWindow: nonzero when the window was visible before; WM_SHOWWINDOW when that changes.</summary>
	internal static int b(uint hwnd, int show)
	{
		Wnd w = User.W((int)hwnd);
		if (w == null) return 0;
		bool was = w.Visible;
		w.Visible = show != 0;
		if (w.Visible) w.Style |= 0x10000000u; else w.Style &= ~0x10000000u;
		if (w.Visible && w.Parent == 0 && show != 4 && show != 8) Host.Active = w.Handle;
		if (was != w.Visible) Host.Send(w.Handle, 0x0018, w.Visible ? 1 : 0, 0);
		return was ? 1 : 0;
	}

	/// <summary>GetKeyState (a virtual key: high bit while held) or IsWindowVisible (a window).</summary>
	internal static int k(int value)
	{
		Wnd w = value > 255 ? User.W(value) : null;
		if (w != null) { for (; w != null; w = User.W(w.Parent)) if (!w.Visible) return 0; return 1; } // every ancestor visible
		return User.Keys.Contains(value) ? unchecked((short)0x8000) : 0;
	}

	/// <summary>IsWindowEnabled (a window), GetTextColor (a DC), a wrapper block for a menu (CMenu::FromHandle).</summary>
	internal static int c(int handle)
	{
		if (Menus.Get(handle) != null) return Gdi.Wrap(handle);
		GdiObj d = Gdi.Dc(handle);
		if (d != null) return d.B;
		if (handle < 0) throw new System.Runtime.InteropServices.COMException("AtlThrow", handle);
		Wnd w = User.W(handle);
		return w != null && w.Enabled ? 1 : 0;
	}

	/// <summary>GetMenuItemCount (a menu), GetTextColor (a DC), SetCursor (a cursor), SetFocus (a window: the previous focus).</summary>
	internal static int b(int handle)
	{
		Menu m = Menus.Get(handle);
		if (m != null) return m.Items.Count;
		GdiObj d = Gdi.Get(handle);
		if (d != null && d.Kind == "dc") return d.B;
		if (d != null && d.Kind == "cursor") { int was = User.Cursor; User.Cursor = handle; return was; } // SetCursor
		if (User.W(handle) == null) return -1;
		int old = Host.Focus;
		Mfc.SetFocus(handle);
		return old;
	}

	/// <summary>IsMenu, IsWindow, or a wrapper block for an image list (CImageList::FromHandle).</summary>
	internal static int a(int handle)
	{
		if (Menus.Get(handle) != null || User.W(handle) != null) return 1;
		GdiObj o = Gdi.Get(handle);
		return o == null ? 0 : o.Kind == "imagelist" ? Gdi.Wrap(handle) : 1;
	}

	/// <summary>GetDC (a window), GetBkColor (a DC).</summary>
	internal static int e(int handle)
	{
		GdiObj d = Gdi.Dc(handle);
		if (d != null) return d.A;
		return User.W(handle) != null || handle == 0 ? Gdi.NewDc(handle) : 0;
	}

	/// <summary>
	/// GetSubMenu (a menu), IsDlgButtonChecked (a window and an id), ReleaseDC (a window and a DC),
	/// GetDeviceCaps (a DC: LOGPIXELSX/Y 96, HORZRES 1024, VERTRES 768, BITSPIXEL 32, PLANES 1).
	/// </summary>
	internal static int a(int handle, int value)
	{
		Menu m = Menus.Get(handle);
		if (m != null) return Menus.Sub(m, value);
		if (Gdi.Dc(value) != null) return Gdi.All.Remove(value) ? 1 : 0;
		if (Gdi.Dc(handle) != null)
			return value == 88 || value == 90 ? 96 : value == 8 ? 1024 : value == 10 ? 768 : value == 12 ? 32 : value == 14 ? 1 : value == 24 ? -1 : 0;
		Wnd c = User.Child(handle, value);
		return c == null ? 0 : c.Check;
	}

	/// <summary>CheckDlgButton (a dialog), CreatePen (style, width, colour).</summary>
	internal static unsafe void* a(int handle, int value, uint state)
	{
		if (User.W(handle) == null) return (void*)Gdi.New("pen", handle, value, (int)state);
		Wnd c = User.Child(handle, value);
		if (c != null) User.Send(c.Handle, 0x00F1, state, 0);
		return null;
	}

	/// <summary>EndDialog: keeps the result in Wnd.Result and hides the dialog.</summary>
	internal static int c(int dialog, int result)
	{
		if (User.W(dialog) == null) return 0;
		Dialogs.End(dialog, result);
		return 1;
	}

	/// <summary>SetWindowTextW.</summary>
	internal static unsafe int a(int hwnd, char* text) => User.Send(hwnd, 0x000C, 0, (int)text);

	// ---- rects and points
	/// <summary>GetClientRect (a window), DrawFocusRect (a DC).</summary>
	internal static unsafe int a(int handle, RECT* rect)
	{
		Wnd w = User.W(handle);
		if (w == null) return Gdi.Dc(handle) != null ? 1 : 0;
		User.Put(rect, 0, 0, w.Right - w.Left, w.Bottom - w.Top);
		return 1;
	}

	/// <summary>GetWindowRect (a window, screen coordinates), RectVisible (a DC).</summary>
	internal static unsafe int b(int handle, RECT* rect)
	{
		Wnd w = User.W(handle);
		if (w == null) return Gdi.Dc(handle) != null ? 1 : 0;
		User.Origin(w, out int x, out int y);
		User.Put(rect, x, y, x + w.Right - w.Left, y + w.Bottom - w.Top);
		return 1;
	}

	/// <summary>ClientToScreen.</summary>
	internal static unsafe int a(int hwnd, fhg* point)
	{
		Wnd w = User.W(hwnd);
		if (w == null || point == null) return 0;
		User.Origin(w, out int x, out int y);
		((int*)point)[0] += x; ((int*)point)[1] += y;
		return 1;
	}

	/// <summary>ScreenToClient.</summary>
	internal static unsafe int b(int hwnd, fhg* point)
	{
		Wnd w = User.W(hwnd);
		if (w == null || point == null) return 0;
		User.Origin(w, out int x, out int y);
		((int*)point)[0] -= x; ((int*)point)[1] -= y;
		return 1;
	}

	/// <summary>InvalidateRect.</summary>
	internal static unsafe int a(int hwnd, RECT* rect, int erase)
	{
		User.Invalidate(hwnd);
		return User.W(hwnd) != null ? 1 : 0;
	}

	/// <summary>InvalidateRect (the CWnd::InvalidateRect path).</summary>
	internal static unsafe int lac(int hwnd, RECT* rect, int erase) => a(hwnd, rect, erase);

	/// <summary>RedrawWindow(hwnd, NULL, NULL, flags).</summary>
	internal static int a(int hwnd, int rect, int region, uint flags)
	{
		User.Invalidate(hwnd);
		if ((flags & 0x100u) != 0) h(hwnd);
		return User.W(hwnd) != null ? 1 : 0;
	}

	/// <summary>GetComboBoxInfo: COMBOBOXINFO (cbSize, rcItem, rcButton, stateButton, hwndCombo +40, hwndItem +44, hwndList +48).</summary>
	internal static unsafe int a(int hwnd, c07* info)
	{
		Wnd w = User.W(hwnd);
		if (w == null || info == null) return 0;
		int* p = (int*)info;
		int cx = w.Right - w.Left;
		User.Put((RECT*)(p + 1), 0, 0, cx, 20);
		User.Put((RECT*)(p + 5), cx - 18, 0, cx, 20);
		p[9] = 0; p[10] = hwnd;
		Wnd edit = null;
		foreach (Wnd k in Host.Children(hwnd)) if (k.Class.ToLowerInvariant() == "edit") edit = k;
		p[11] = edit?.Handle ?? 0; p[12] = 0;
		return 1;
	}
}

internal partial class Module1
{
	// ---- rect helpers (RECT: left, top, right, bottom)
	/// <summary>CopyRect.</summary>
	internal static unsafe int a(RECT* target, RECT* source)
	{
		if (target == null || source == null) return 0;
		*(Rc*)target = *(Rc*)source;
		return 1;
	}

	/// <summary>InflateRect.</summary>
	internal static unsafe int a(RECT* rect, int dx, int dy)
	{
		Rc* r = (Rc*)rect;
		r->L -= dx; r->T -= dy; r->R += dx; r->B += dy;
		return 1;
	}

	/// <summary>OffsetRect.</summary>
	internal static unsafe int b(RECT* rect, int dx, int dy)
	{
		Rc* r = (Rc*)rect;
		r->L += dx; r->T += dy; r->R += dx; r->B += dy;
		return 1;
	}

	/// <summary>PtInRect.</summary>
	internal static unsafe int a(RECT* rect, fhg point)
	{
		Rc* r = (Rc*)rect;
		int x = *(int*)&point, y = *((int*)&point + 1);
		return x >= r->L && x < r->R && y >= r->T && y < r->B ? 1 : 0;
	}

	/// <summary>IntersectRect: 0 and an empty rect when they do not meet.</summary>
	internal static unsafe int a(RECT* target, RECT* first, RECT* second)
	{
		Rc a1 = *(Rc*)first, b1 = *(Rc*)second;
		Rc r = new Rc { L = System.Math.Max(a1.L, b1.L), T = System.Math.Max(a1.T, b1.T), R = System.Math.Min(a1.R, b1.R), B = System.Math.Min(a1.B, b1.B) };
		if (r.Empty) r = default;
		*(Rc*)target = r;
		return r.Empty ? 0 : 1;
	}

	/// <summary>UnionRect.</summary>
	internal static unsafe int b(RECT* target, RECT* first, RECT* second)
	{
		Rc a1 = *(Rc*)first, b1 = *(Rc*)second;
		Rc r = a1.Empty ? b1 : b1.Empty ? a1 : new Rc { L = System.Math.Min(a1.L, b1.L), T = System.Math.Min(a1.T, b1.T), R = System.Math.Max(a1.R, b1.R), B = System.Math.Max(a1.B, b1.B) };
		*(Rc*)target = r;
		return r.Empty ? 0 : 1;
	}

	/// <summary>SubtractRect: the first rect, cut only where the second covers a whole side of it.</summary>
	internal static unsafe int c(RECT* target, RECT* first, RECT* second)
	{
		Rc r = *(Rc*)first, s = *(Rc*)second;
		if (s.T <= r.T && s.B >= r.B) { if (s.L <= r.L && s.R > r.L) r.L = System.Math.Min(s.R, r.R); else if (s.R >= r.R && s.L < r.R) r.R = System.Math.Max(s.L, r.L); }
		else if (s.L <= r.L && s.R >= r.R) { if (s.T <= r.T && s.B > r.T) r.T = System.Math.Min(s.B, r.B); else if (s.B >= r.B && s.T < r.B) r.B = System.Math.Max(s.T, r.T); }
		if (r.Empty) r = default;
		*(Rc*)target = r;
		return r.Empty ? 0 : 1;
	}
}

internal struct Rc
{
	public int L, T, R, B;
	public bool Empty => R <= L || B <= T;
}

internal partial class Module1
{
	// ---- cursors and icons
	/// <summary>LoadCursorW by id (the instance does not matter).</summary>
	internal static unsafe int d(void* instance, int id) => Gdi.New("cursor", id);

	internal static unsafe dce* d(void* instance, ushort id) => (dce*)Gdi.New("cursor", id);

	internal static unsafe dce* d(void* instance, char* name) => (dce*)Gdi.New("cursor", (int)name <= 0xFFFF ? (int)name : 0);

	/// <summary>LoadIconW by id.</summary>
	internal static unsafe dce* b(void* instance, ushort id) => (dce*)Gdi.New("icon", id);

	/// <summary>GetObjectW: BITMAP (24 bytes) for a bitmap, LOGFONTW (92) for a font; the bytes written.</summary>
	internal static unsafe int a(int handle, int size, void* data)
	{
		GdiObj o = Gdi.Get(handle);
		if (o == null) return 0;
		int* p = (int*)data;
		if (o.Kind == "bitmap")
		{
			if (p == null) return 24;
			if (size < 24) return 0;
			p[0] = 0; p[1] = o.A; p[2] = o.B; p[3] = (o.A * (o.C == 0 ? 32 : o.C) + 15) / 16 * 2;
			((short*)p)[8] = 1; ((short*)p)[9] = (short)(o.C == 0 ? 32 : o.C); p[5] = 0;
			return 24;
		}
		if (o.Kind == "font")
		{
			if (p == null) return 92;
			if (size < 92) return 0;
			new System.Span<byte>(p, 92).Clear();
			p[0] = o.A; p[4] = o.B == 0 ? 400 : o.B; ((byte*)p)[20] = (byte)o.C;
			return 92;
		}
		if (o.Kind == "pen" && p != null && size >= 16) { p[0] = o.A; p[1] = o.B; p[2] = 0; p[3] = o.C; return 16; }
		if (o.Kind == "brush" && p != null && size >= 12) { p[0] = o.B; p[1] = o.A; p[2] = 0; return 12; }
		return 0;
	}

	/// <summary>DrawIcon (CDC::DrawIcon: x, y, icon): nothing is drawn.</summary>
	internal static unsafe int a(int hdc, int x, int y, dce* icon) => Gdi.Dc(hdc) != null && icon != null ? 1 : 0;
}

internal partial class Module1
{
	/// <summary>GetDCEx: a DC for the window (the clip region and flags change nothing here).</summary>
	internal static unsafe int a(int hwnd, ayc* region, uint flags) => e(hwnd);
}
