// Stand-in for the renderer (gdi32, cursors, icons, bitmaps, fonts, image lists): plain - calls
// succeed, every handle is a real entry in a small table, nothing is drawn. Text is measured with
// a fixed cell of 8 x 16 pixels (or the selected font's height).
using System.Collections.Generic;

/// <summary>One GDI object, DC, cursor, icon or image list.</summary>
internal sealed class GdiObj
{
	public string Kind; // pen brush font bitmap dc icon cursor imagelist
	public int A, B, C, Wnd, Level; // kind-specific values (size, colour, style); Wnd: a DC's window
	public Dictionary<int, int> Sel = new Dictionary<int, int>(); // a DC's selected object by OBJ_ type
}

internal static unsafe class Gdi
{
	public static readonly Dictionary<int, GdiObj> All = new Dictionary<int, GdiObj>();
	static readonly Dictionary<int, int> wrappers = new Dictionary<int, int>(), stock = new Dictionary<int, int>();
	static int next = 0x01000000;

	public static int New(string kind, int a = 0, int b = 0, int c = 0)
	{
		All[next += 4] = new GdiObj { Kind = kind, A = a, B = b, C = c };
		return next;
	}

	public static GdiObj Get(int h) => All.TryGetValue(h, out GdiObj o) ? o : null;

	public static GdiObj Dc(int h) { GdiObj o = Get(h); return o != null && o.Kind == "dc" ? o : null; }

	/// <summary>A new DC with the stock font, pen and brush selected.</summary>
	public static int NewDc(int hwnd)
	{
		int h = New("dc");
		GdiObj d = All[h];
		d.Wnd = hwnd; d.A = 0xFFFFFF; d.B = 0; d.C = 2; // background colour, text colour, OPAQUE
		d.Sel[6] = Stock(13); d.Sel[1] = Stock(7); d.Sel[2] = Stock(0);
		return h;
	}

	public static int Stock(int index)
	{
		if (!stock.TryGetValue(index, out int h))
			stock[index] = h = New(index <= 5 ? "brush" : index <= 8 ? "pen" : index >= 10 && index <= 17 ? "font" : "palette", index == 17 || index >= 10 && index <= 13 ? -16 : 0);
		return h;
	}

	public static int Kind(string kind) => kind == "pen" ? 1 : kind == "brush" ? 2 : kind == "dc" ? 3 : kind == "palette" ? 5 : kind == "font" ? 6 : kind == "bitmap" ? 7 : 0;

	/// <summary>The CGdiObject-shaped block (handle at +4) the library hands back for a handle.</summary>
	public static int Wrap(int h)
	{
		if (h == 0) return 0;
		if (!wrappers.TryGetValue(h, out int w))
		{
			w = (int)Native.Alloc(8);
			*(int*)(w + 4) = h;
			wrappers[h] = w;
		}
		return w;
	}

	/// <summary>Character height of the DC's font.</summary>
	public static int Height(int hdc)
	{
		GdiObj d = Dc(hdc), f = d != null && d.Sel.TryGetValue(6, out int fh) ? Get(fh) : null;
		int h = f == null ? 16 : System.Math.Abs(f.A);
		return h == 0 ? 16 : h;
	}

	public static int Width(int hdc, int count) => count * (Height(hdc) / 2);

	public static int Len(char* text, int count) => text == null ? 0 : count >= 0 ? count : Cs.Length(text);
}

internal partial class Module1
{
	/// <summary>SelectObject (CDC::SelectGdiObject): the object selected before, as a wrapper block.</summary>
	internal static unsafe int a(int hdc, void* handle)
	{
		GdiObj d = Gdi.Dc(hdc), o = Gdi.Get((int)handle);
		if (d == null || o == null) return 0;
		int kind = Gdi.Kind(o.Kind);
		d.Sel.TryGetValue(kind, out int old);
		d.Sel[kind] = (int)handle;
		return Gdi.Wrap(old);
	}

	/// <summary>CreateCompatibleBitmap.</summary>
	internal static unsafe void* b(int hdc, int width, int height) => (void*)Gdi.New("bitmap", width, height);

	/// <summary>CreateBitmap.</summary>
	internal static unsafe void* a(int width, int height, uint planes, uint bits, void* data) => (void*)Gdi.New("bitmap", width, height, (int)bits);

	/// <summary>CreateFontW: A = height, B = weight.</summary>
	internal static unsafe void* a(int height, int width, int escapement, int orientation, int weight, uint italic, uint underline, uint strikeOut, uint charSet, uint outPrecision, uint clipPrecision, uint quality, uint pitch, char* face) =>
		(void*)Gdi.New("font", height, weight, (int)italic);

	/// <summary>GetStockObject (a stock index), IsWindow (a window), GetBkMode (a DC).</summary>
	internal static unsafe int g(int value)
	{
		if (Host.Get(value) != null) return 1;
		GdiObj d = Gdi.Dc(value);
		if (d != null) return d.C;
		return value >= 0 && value <= 19 ? Gdi.Stock(value) : 0;
	}

	/// <summary>BitBlt.</summary>
	internal static unsafe int a(int hdc, int x, int y, int w, int h, fd3* source, int sx, int sy, uint rop) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>StretchBlt.</summary>
	internal static unsafe int a(int hdc, int x, int y, int w, int h, fd3* source, int sx, int sy, int sw, int sh, uint rop) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>TransparentBlt.</summary>
	internal static unsafe int lag(int hdc, int x, int y, int w, int h, fd3* source, int sx, int sy, int sw, int sh, uint colour) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>TextOutW.</summary>
	internal static unsafe int a(int hdc, int x, int y, char* text, int count) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>ExtTextOutW.</summary>
	internal static unsafe int a(int hdc, int x, int y, uint options, RECT* rect, char* text, uint count, int* dx) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>TabbedTextOutW: the extent, height in the high word.</summary>
	internal static unsafe int a(int hdc, int x, int y, char* text, int count, int tabs, int* positions, int origin) =>
		(Gdi.Height(hdc) << 16) | (Gdi.Width(hdc, Gdi.Len(text, count)) & 0xFFFF);

	/// <summary>DrawTextW: the text height; DT_CALCRECT (0x400) sizes the rect to the text.</summary>
	internal static unsafe int a(int hdc, char* text, int count, RECT* rect, uint format)
	{
		int h = Gdi.Height(hdc);
		if ((format & 0x400u) != 0 && rect != null)
		{
			int* r = (int*)rect;
			r[2] = r[0] + Gdi.Width(hdc, Gdi.Len(text, count));
			r[3] = r[1] + h;
		}
		return h;
	}

	/// <summary>DrawTextExW.</summary>
	internal static unsafe int a(int hdc, char* text, int count, RECT* rect, uint format, ekz* pars) => a(hdc, text, count, rect, format);

	/// <summary>Escape: no escape is implemented, so 0.</summary>
	internal static unsafe int a(int hdc, int escape, int count, sbyte* input, void* output) => 0;

	/// <summary>GetTextMetricsW (TEXTMETRICW, 32-bit layout) from the selected font.</summary>
	internal static unsafe int a(int hdc, dj* metrics)
	{
		if (Gdi.Dc(hdc) == null || metrics == null) return 0;
		int* m = (int*)metrics;
		int height = Gdi.Height(hdc);
		m[0] = height; m[1] = height * 13 / 16; m[2] = height - m[1]; m[3] = 0; m[4] = 0;
		m[5] = height / 2; m[6] = height / 2; m[7] = 400;
		return 1;
	}

	/// <summary>CDC::SetTextColor: on the output DC (+4) and the attribute DC (+8), where GetTextColor reads it.</summary>
	internal static unsafe void SetTextColor(CDC* dc, uint colour)
	{
		for (int at = 4; at <= 8; at += 4)
			if (Gdi.Dc(*(int*)((byte*)dc + at)) is GdiObj d) d.B = (int)colour;
	}

	/// <summary>FillRect.</summary>
	internal static unsafe void a(int hdc, RECT* rect, ad2* brush) { }

	/// <summary>FrameRect.</summary>
	internal static unsafe void b(int hdc, RECT* rect, ad2* brush) { }

	/// <summary>DrawEdge.</summary>
	internal static unsafe int a(int hdc, RECT* rect, uint edge, uint flags) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>DrawFrameControl.</summary>
	internal static unsafe int b(int hdc, RECT* rect, uint type, uint state) => Gdi.Dc(hdc) != null ? 1 : 0;

	/// <summary>LoadImageW: a bitmap (type 0; cx x cy, 16 x 16 by default), icon (1) or cursor (2) entry.</summary>
	internal static unsafe int a(int instance, int id, uint type, int cx, int cy, uint flags) =>
		type == 0 ? Gdi.New("bitmap", cx == 0 ? 16 : cx, cy == 0 ? 16 : cy) : Gdi.New(type == 1 ? "icon" : "cursor", id, cx, cy);

	/// <summary>SaveDC (a DC, the new level) or UpdateWindow (a window).</summary>
	internal static unsafe int h(int handle)
	{
		GdiObj d = Gdi.Dc(handle);
		if (d != null) return ++d.Level;
		Wnd w = Host.Get(handle);
		if (w != null) w.Extra.Remove("invalid");
		return w != null ? 1 : 0;
	}
}
