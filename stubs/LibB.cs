// Stand-in for the library code only area B's calls use: vector<CString>::clear (the STL template
// on the scan holder's name list) and CDC::FillSolidRect.
internal partial class Module1
{
	/// <summary>vector&lt;CString&gt;::clear (begin +12, end +16): elements destroyed, storage kept.</summary>
	internal static unsafe void b(e1l* vector)
	{
		int* v = (int*)((byte*)vector + 12);
		for (int p = v[0]; p != 0 && p != v[1]; p += 4) kvk((bjy*)p);
		v[1] = v[0];
	}

	/// <summary>CDC::FillSolidRect: the background colour is set and the rect filled opaque (ExtTextOut).</summary>
	internal static unsafe void a(et3* dc, ffp* rect, uint color)
	{
		int hdc = *(int*)((byte*)dc + 4);
		GdiObj d = Gdi.Dc(hdc);
		if (d != null) d.A = (int)color;
		a(hdc, 0, 0, 2u, rect, null, 0u, null);
	}
}
