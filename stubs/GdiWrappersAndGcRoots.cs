// Stand-in for the MFC GDI wrapper calls and Win32 calls the files make: CDC and CGdiObject
// from a handle, Attach and DeleteObject, the indirect GDI creators, LoadBitmap, ReleaseCapture,
// and the gcroot handle table behind the program's managed-object holders.
using System.Collections.Generic;

internal static class GcRoots
{
	public static readonly List<object> All = new List<object> { null };
}

internal partial class Module1
{
	static readonly Dictionary<int, int> dcs = new Dictionary<int, int>();

	/// <summary>CDC::FromHandle: a CDC block with m_hDC at +4 and m_hAttribDC at +8.</summary>
	internal static unsafe CDC* d(int hdc)
	{
		if (hdc == 0) return null;
		if (!dcs.TryGetValue(hdc, out int dc))
		{
			dc = (int)Native.Alloc(12);
			*(int*)(dc + 4) = hdc;
			*(int*)(dc + 8) = hdc;
			dcs[hdc] = dc;
		}
		return (CDC*)dc;
	}

	/// <summary>CGdiObject::FromHandle (a font, brush or bitmap wrapper with the handle at +4).</summary>
	internal static unsafe void* n(void* handle) => (void*)Gdi.Wrap((int)handle);

	/// <summary>CGdiObject::Attach.</summary>
	internal static unsafe int a(CGdiObject* self, void* handle)
	{
		*(int*)((byte*)self + 4) = (int)handle;
		return handle != null ? 1 : 0;
	}

	/// <summary>CGdiObject::DeleteObject.</summary>
	internal static unsafe int kgg(CGdiObject* self)
	{
		int h = *(int*)((byte*)self + 4);
		*(int*)((byte*)self + 4) = 0;
		return h != 0 && Gdi.All.Remove(h) ? 1 : 0;
	}

	/// <summary>CMenu::Attach.</summary>
	internal static unsafe int a(CMenu* self, int menu)
	{
		*(int*)((byte*)self + 4) = menu;
		return menu != 0 ? 1 : 0;
	}

	/// <summary>GetObject through a handle held as a pointer.</summary>
	internal static unsafe int a(void* handle, int size, void* data) => a((int)handle, size, data);

	/// <summary>CreateFontIndirect: LOGFONT lfHeight +0, lfWeight +16, lfItalic +20.</summary>
	internal static unsafe int a(cau* font) => Gdi.New("font", *(int*)font, *(int*)((byte*)font + 16), *(byte*)((byte*)font + 20));

	/// <summary>CreateBrushIndirect: LOGBRUSH lbStyle +0, lbColor +4.</summary>
	internal static unsafe int a(e8j* brush) => Gdi.New("brush", *(int*)((byte*)brush + 4), *(int*)brush);

	/// <summary>CreatePalette.</summary>
	internal static unsafe int a(cph* palette) => Gdi.New("palette");

	/// <summary>CreateCompatibleDC.</summary>
	internal static unsafe fd3* f(fd3* hdc) => (fd3*)Gdi.NewDc(Gdi.Dc((int)hdc)?.Wnd ?? 0);

	/// <summary>CDC::Attach.</summary>
	internal static unsafe int a(CDC* self, fd3* hdc)
	{
		*(int*)((byte*)self + 4) = (int)hdc;
		*(int*)((byte*)self + 8) = (int)hdc;
		return hdc != null ? 1 : 0;
	}

	/// <summary>GetTextMetrics on a DC held as a pointer.</summary>
	internal static unsafe int a(fd3* hdc, dj* metrics) => a((int)hdc, metrics);

	/// <summary>GetBkColor.</summary>
	internal static uint q(int hdc) => (uint)(Gdi.Dc(hdc)?.A ?? -1);

	/// <summary>LoadBitmap.</summary>
	internal static unsafe int a(void* instance, ushort id) => Gdi.New("bitmap", 16, 16);

	/// <summary>ReleaseCapture.</summary>
	internal static int af()
	{
		int had = Host.Capture;
		Host.Capture = 0;
		return had != 0 ? 1 : 0;
	}

	/// <summary>std::string::c_str: the text is inline at +4 while the capacity at +24 is under 16.</summary>
	internal static unsafe sbyte* a(jf* s) => a((PF1_COMMONAPP*)s);

	/// <summary>The managed object behind a gcroot handle.</summary>
	internal static cuy h(uint handle) => handle < (uint)GcRoots.All.Count ? GcRoots.All[(int)handle] as cuy : null;

	/// <summary>The managed object behind a gcroot handle.</summary>
	internal static bar b(uint handle) => handle < (uint)GcRoots.All.Count ? GcRoots.All[(int)handle] as bar : null;
}
