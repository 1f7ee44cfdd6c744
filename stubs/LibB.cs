// Stand-in for the VC9 STL template code instantiated on area B's types that the STL stand-in
// (Stl.cs) does not hold: vector<CString>::clear.
internal partial class Module1
{
	/// <summary>vector&lt;CString&gt;::clear (begin +12, end +16): elements destroyed, storage kept.</summary>
	internal static unsafe void b(e1l* vector)
	{
		int* v = (int*)((byte*)vector + 12);
		for (int p = v[0]; p != 0 && p != v[1]; p += 4) kvk((bjy*)p);
		v[1] = v[0];
	}
}
