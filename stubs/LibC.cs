// Stand-in for the library template members only area C's files use: the iterators of the two
// std::map trees of M11 (DV7, nil flag at +21; D2B, nil flag at +45), the narrow std::string
// (PF1: +4 buffer or pointer, +20 size, +24 capacity; a zeroed block is the empty string),
// the lock bracket La and CMemFile's runtime class.
internal partial class Module1
{
	internal static unsafe void kty(DV7_COMMONAPP.b* it) => Tree.Inc(it, 21);

	internal static unsafe void kua(DV7_COMMONAPP.b* it) => Tree.Dec(it, 21);

	internal static unsafe void c(D2B_COMMONAPP.c* it) => Tree.Inc(it, 45);

	internal static unsafe void kun(D2B_COMMONAPP.c* it) => Tree.Dec(it, 45);

	/// <summary>std::string::c_str.</summary>
	internal static unsafe sbyte* a(PF1_COMMONAPP* s) => *(uint*)((byte*)s + 24) < 16u ? (sbyte*)s + 4 : ((sbyte*)*(int*)((byte*)s + 4));

	/// <summary>The destructor's work (_Tidy): the heap buffer goes, the string is empty.</summary>
	internal static unsafe void b(PF1_COMMONAPP* s)
	{
		if (*(uint*)((byte*)s + 24) >= 16u) Native.Free(((void*)*(int*)((byte*)s + 4)));
		*(int*)((byte*)s + 4) = 0;
		*(int*)((byte*)s + 20) = 0;
		*(int*)((byte*)s + 24) = 15;
	}

	/// <summary>assign(const char*).</summary>
	internal static unsafe void a(PF1_COMMONAPP* s, sbyte* text)
	{
		int n = 0;
		while (text != null && text[n] != 0) n++;
		sbyte* copy = (sbyte*)Native.Alloc((uint)n + 1u);
		for (int i = 0; i < n; i++) copy[i] = text[i];
		b(s);
		if (n >= 16)
		{
			*(int*)((byte*)s + 4) = (int)(copy);
			*(int*)((byte*)s + 24) = n;
		}
		else
		{
			for (int i = 0; i <= n; i++) ((sbyte*)s + 4)[i] = copy[i];
			Native.Free(copy);
		}
		*(int*)((byte*)s + 20) = n;
	}

	/// <summary>operator=(const string&amp;).</summary>
	internal static unsafe void b(PF1_COMMONAPP* s, PF1_COMMONAPP* other)
	{
		if (s != other) a(s, a(other));
	}

	/// <summary>The lock bracket around a shared field: one thread runs the program here, so there is nothing to wait for.</summary>
	internal static unsafe void c(La* lk) { }

	internal static unsafe void b(La* lk) { }

	/// <summary>RUNTIME_CLASS(CMemFile).</summary>
	internal static unsafe acv* k() => Afx.Lib("CMemFile", 0, "CFile");
}
