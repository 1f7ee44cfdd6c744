// Stand-in for the VC9 STL template members the program instantiates (vector length errors,
// allocators, checked iterators, the map<int,int> tree, vector<CString>::clear) and ATL/CRT helpers.
using System;

/// <summary>std::length_error ("vector&lt;T&gt; too long").</summary>
internal sealed class LengthError : Exception
{
	public LengthError() : base("vector<T> too long") { }
}

internal static unsafe class Tree
{
	/// <summary>Node: +0 left, +4 parent, +8 right, key and value from +12, nil flag at nil.</summary>
	static bool Nil(int n, int nil) => *(sbyte*)(n + nil) != 0;

	/// <summary>Iterator {+0 owner, +4 node} moved to the next node.</summary>
	public static void Inc(void* it, int nil)
	{
		int n = ((int*)it)[1];
		if (((int*)it)[0] == 0 || Nil(n, nil)) { Module1.am(); return; }
		int r = *(int*)(n + 8);
		if (!Nil(r, nil))
		{
			for (n = r; !Nil(*(int*)n, nil); n = *(int*)n) { }
		}
		else
		{
			int p;
			while (!Nil(p = *(int*)(n + 4), nil) && n == *(int*)(p + 8)) n = p;
			n = p;
		}
		((int*)it)[1] = n;
	}

	/// <summary>Moves to the previous node; from the end (the head) to the rightmost.</summary>
	public static void Dec(void* it, int nil)
	{
		int n = ((int*)it)[1];
		if (((int*)it)[0] == 0) { Module1.am(); return; }
		if (Nil(n, nil)) n = *(int*)(n + 8);
		else if (!Nil(*(int*)n, nil))
			for (n = *(int*)n; !Nil(*(int*)(n + 8), nil); n = *(int*)(n + 8)) { }
		else
		{
			int p;
			while (!Nil(p = *(int*)(n + 4), nil) && n == *(int*)p) n = p;
			if (Nil(p, nil)) Module1.am();
			n = p;
		}
		((int*)it)[1] = n;
	}

	/// <summary>_Lbound: the first node whose int key at +12 is not less than key, else the head.</summary>
	public static int Lbound(int head, int key, int nil)
	{
		int found = head;
		for (int n = *(int*)(head + 4); !Nil(n, nil);)
			if (*(int*)(n + 12) < key) n = *(int*)(n + 8);
			else { found = n; n = *(int*)n; }
		return found;
	}

	/// <summary>_Ubound: the first node whose int key at +12 is greater than key, else the head.</summary>
	public static int Ubound(int head, int key, int nil)
	{
		int found = head;
		for (int n = *(int*)(head + 4); !Nil(n, nil);)
			if (key < *(int*)(n + 12)) { found = n; n = *(int*)n; }
			else n = *(int*)(n + 8);
		return found;
	}
}

internal partial class Module1
{
	// vector<T>::_Xlen for the program's element types.
	internal static void b3t() => throw new LengthError();
	internal static void bbr() => throw new LengthError();
	internal static void bbq() => throw new LengthError();
	internal static void bzz() => throw new LengthError();

	/// <summary>allocator&lt;cew&gt;::allocate (8-byte elements).</summary>
	internal static unsafe cew* a(axa* al, uint count)
	{
		if (count > 536870911u) ay();
		return (cew*)e(count * 8u);
	}

	/// <summary>allocator&lt;CWnd*&gt;::allocate.</summary>
	internal static unsafe CWnd** a(dfq* al, uint count)
	{
		if (count > 1073741823u) ay();
		return (CWnd**)e(count * 4u);
	}

	/// <summary>std::copy over cew {CString, int}: the end of the destination range.</summary>
	internal static unsafe cew* b(cew* first, cew* last, cew* dest)
	{
		for (; first != last; first = (cew*)((byte*)first + 8), dest = (cew*)((byte*)dest + 8))
		{
			khw((CString*)dest, (CString*)first);
			*(int*)((byte*)dest + 4) = *(int*)((byte*)first + 4);
		}
		return dest;
	}

	/// <summary>vector&lt;cew&gt;::_Ucopy into raw (zeroed) storage.</summary>
	internal static unsafe cew* b(byl* v, cew* first, cew* last, cew* dest)
	{
		for (; first != last; first = (cew*)((byte*)first + 8), dest = (cew*)((byte*)dest + 8))
		{
			kcm((CString*)dest, (CString*)first);
			*(int*)((byte*)dest + 4) = *(int*)((byte*)first + 4);
		}
		return dest;
	}

	/// <summary>vector&lt;cew&gt;::clear: +12 first, +16 last.</summary>
	internal static unsafe void b(byl* v)
	{
		int* p = (int*)v;
		for (int i = p[3]; i != p[4]; i += 8) kvk((CString*)i);
		p[4] = p[3];
	}

	/// <summary>Checked vector iterators {owner, pointer}: += n elements.</summary>
	internal static unsafe void a(a74* it, int n)
	{
		if (*(int*)it == 0) am();
		*(int*)((byte*)it + 4) += n * 8;
	}

	internal static unsafe void a(ant* it, int n)
	{
		if (*(int*)it == 0) am();
		*(int*)((byte*)it + 4) += n * 4;
	}

	// map<int,int> (c1g: +0 owner word, +24 head node, +28 size; nodes 24 bytes, nil flag at +21).
	internal static unsafe void kna(c1g.b* it) => Tree.Inc(it, 21);
	internal static unsafe void kmy(c1g.b* it) => Tree.Dec(it, 21);

	internal static unsafe ab.a* a(c1g* map, int* key) => (ab.a*)Tree.Lbound(*(int*)((byte*)map + 24), *key, 21);

	/// <summary>clear(): erases every node; on a zeroed map it first makes the head node.</summary>
	internal static unsafe void d(c1g* map)
	{
		int* m = (int*)map;
		if (m[6] == 0)
		{
			m[0] = (int)map;
			m[6] = (int)Native.Alloc(24);
			*(sbyte*)(m[6] + 20) = 1;
			*(sbyte*)(m[6] + 21) = 1;
		}
		else if (*(int*)(m[6] + 4) != m[6]) EraseSubtree(map, (ab.a*)*(int*)(m[6] + 4));
		int* h = (int*)m[6];
		h[0] = h[1] = h[2] = m[6];
		m[7] = 0;
	}

	/// <summary>vector&lt;CString&gt;::clear (begin +12, end +16): elements destroyed, storage kept.</summary>
	internal static unsafe void b(e1l* vector)
	{
		int* v = (int*)((byte*)vector + 12);
		for (int p = v[0]; p != 0 && p != v[1]; p += 4) kvk((CString*)p);
		v[1] = v[0];
	}
}
