// Stand-in for the VC9 STL template members on the program's std::map trees and narrow strings:
// the iterators, bound searches, equal_range and distance of the two trees (DV7: map<FD4.b, ECN*>,
// nodes FHF_a, nil flag +21; D2B: nodes ECW_a, nil flag +45; both: +0 owner word, +24 head node,
// +28 size), and std::string (PF1: +4 buffer or pointer, +20 size, +24 capacity; a zeroed block is
// the empty string).
internal partial class Module1
{
	internal static unsafe void kty(DV7_COMMONAPP.b* it) => Tree.Inc(it, 21);

	internal static unsafe void kua(DV7_COMMONAPP.b* it) => Tree.Dec(it, 21);

	internal static unsafe void c(D2B_COMMONAPP.c* it) => Tree.Inc(it, 45);

	internal static unsafe void kun(D2B_COMMONAPP.c* it) => Tree.Dec(it, 45);

	internal static unsafe FHF_a* a(DV7_COMMONAPP* map, FD4_COMMONAPP.b* key) => (FHF_a*)Tree.Lbound(*(int*)((byte*)map + 24), *(int*)key, 21);

	internal static unsafe ECW_a* a(D2B_COMMONAPP* map, int* key) => (ECW_a*)Tree.Lbound(*(int*)((byte*)map + 24), *key, 45);

	/// <summary>_Eqrange: the pair {owner, lower bound, owner, upper bound}.</summary>
	internal static unsafe void a(DV7_COMMONAPP* map, BN6_COMMONAPP* range, FD4_COMMONAPP.b* key)
	{
		int* r = (int*)range, head = (int*)*(int*)((byte*)map + 24);
		r[0] = r[2] = *(int*)map;
		r[1] = Tree.Lbound((int)head, *(int*)key, 21);
		r[3] = Tree.Ubound((int)head, *(int*)key, 21);
	}

	/// <summary>_Distance for bidirectional iterators: adds the steps from first to last to *count.</summary>
	internal static unsafe void a(DV7_COMMONAPP.b first, DV7_COMMONAPP.b last, uint* count, DWA_COMMONAPP tag)
	{
		for (; a(&first, &last); kty(&first)) ++*count;
	}

	/// <summary>std::string::c_str.</summary>
	internal static unsafe sbyte* a(PF1_COMMONAPP* s) => *(uint*)((byte*)s + 24) < 16u ? (sbyte*)s + 4 : ((sbyte*)*(int*)((byte*)s + 4));

	/// <summary>The destructor's work (_Tidy): the heap buffer goes, the string is empty.</summary>
	internal static unsafe void b(PF1_COMMONAPP* s)
	{
		if (*(uint*)((byte*)s + 24) >= 16u) Native.Free((void*)*(int*)((byte*)s + 4));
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
			*(int*)((byte*)s + 4) = (int)copy;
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
}
