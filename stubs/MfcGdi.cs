// Stand-in for the MFC/Win32 calls made on plain handles: GetSysColor (sharing a signature with
// CWnd::FromHandle), SendMessage/PostMessage/GetDlgItem/MessageBox on HWNDs typed as pointers,
// AfxFindResourceHandle and CDC::FillSolidRect.
internal partial class Module1
{
	static readonly uint[] sysColors =
	{
		0xC8C8C8, 0x000000, 0xD1B499, 0xDBCDBF, 0xF0F0F0, 0xFFFFFF, 0x646464, 0x000000, 0x000000, 0x000000,
		0xB4B4B4, 0xFCF7F4, 0xABABAB, 0xFF9933, 0xFFFFFF, 0xF0F0F0, 0xA0A0A0, 0x6D6D6D, 0x000000, 0x000000,
		0xFFFFFF, 0x696969, 0xE3E3E3, 0x000000, 0xE1FFFF, 0xB5B5B5, 0xCC6600, 0xEAD1B9, 0xF2E4D7, 0xFF9933, 0xF0F0F0,
	};

	/// <summary>
	/// GetSysColor (a colour index); in GetTabControl(CPropertySheet*) the same signature is CWnd::FromHandle of the
	/// tab control's handle: a live window gives its CWnd's address.
	/// </summary>
	internal static uint j(int value)
	{
		if (Host.Get(value) != null) return (uint)Mfc.FromHandle(value);
		return value >= 0 && value < sysColors.Length ? sysColors[value] : 0u;
	}

	// SendMessage / PostMessage / GetDlgItem / MessageBox with the HWND typed as a pointer
	internal static unsafe int a(HWND__* hwnd, uint msg, uint wParam, int lParam) => a((int)hwnd, msg, wParam, lParam);

	internal static unsafe void b(HWND__* hwnd, uint msg, uint wParam, int lParam) => b((int)hwnd, msg, wParam, lParam);

	internal static unsafe HWND__* a(HWND__* hwnd, uint id) => (HWND__*)Mfc.DlgItem((int)hwnd, (int)id);

	internal static unsafe int a(HWND__* hwnd, char* text, char* caption, uint type) =>
		Mfc.MessageBox(Native.Str(text), Native.Str(caption), type);

	// AfxFindResourceHandle: the module's resource handle serves every resource type
	internal static unsafe void* g(ushort id, int type) => (void*)*(int*)(Afx.State + 12);

	/// <summary>CDC::FillSolidRect: the background colour is set and the rect filled opaque (ExtTextOut).</summary>
	internal static unsafe void a(CDC* dc, RECT* rect, uint color)
	{
		int hdc = *(int*)((byte*)dc + 4);
		GdiObj d = Gdi.Dc(hdc);
		if (d != null) d.A = (int)color;
		a(hdc, 0, 0, 2u, rect, null, 0u, null);
	}
}
