// Stand-in for the library members M11 and M12 call: the std::map trees' bound searches, equal_range
// and distance (DV7: map<FD4.b, ECN*>, nodes FHF_a, nil flag +21; D2B: nodes ECW_a, nil flag +45;
// both: +0 owner word, +24 head node, +28 size), CButton::SetCheck, the thread's library state block
// and the library's start-up call.
internal partial class Module1
{
	/// <summary>The thread's library state block (+4 the running thread).</summary>
	static unsafe byte* threadState;

	internal static unsafe FHF_a* a(DV7_COMMONAPP* map, FD4_COMMONAPP.b* key) => (FHF_a*)Tree.Lbound(*(int*)((byte*)map + 24), *(int*)key, 21);

	internal static unsafe ECW_a* a(D2B_COMMONAPP* map, int* key) => (ECW_a*)Tree.Lbound(*(int*)((byte*)map + 24), *key, 45);

	/// <summary>_Eqrange: the pair {owner, lower bound, owner, upper bound}.</summary>
	internal static unsafe void a(DV7_COMMONAPP* map, BN6_COMMONAPP* range, FD4_COMMONAPP.b* key)
	{
		int* r = (int*)range, head = ((int*)*(int*)((byte*)map + 24));
		r[0] = r[2] = *(int*)map;
		r[1] = Tree.Lbound((int)head, *(int*)key, 21);
		r[3] = Tree.Ubound((int)head, *(int*)key, 21);
	}

	/// <summary>_Distance for bidirectional iterators: adds the steps from first to last to *count.</summary>
	internal static unsafe void a(DV7_COMMONAPP.b first, DV7_COMMONAPP.b last, uint* count, DWA_COMMONAPP tag)
	{
		for (; a(&first, &last); kty(&first)) ++*count;
	}

	/// <summary>CButton::SetCheck (BM_SETCHECK).</summary>
	internal static unsafe void kja(e3y* button, uint state) => a(*(int*)((byte*)button + 32), 241u, state, 0);

	internal static unsafe byte* acx()
	{
		if (threadState == null)
		{
			threadState = (byte*)Native.Alloc(64);
			*(int*)(threadState + 4) = (int)ar();
		}
		return threadState;
	}

	/// <summary>The library's start-up of its OLE/COM layer: nothing to set up on the host, so it succeeds.</summary>
	internal static int t() => 1;
}
