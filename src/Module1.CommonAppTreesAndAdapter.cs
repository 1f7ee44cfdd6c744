/*
 * Static helpers that read and write fields of native structures at fixed byte offsets through raw
 * pointers. Pointers are stored and loaded as 32-bit ints, so every layout here assumes 4-byte
 * pointers. One wizard-page routine works out a value from two page fields and passes it to b
 * along with an int taken from the sheet. Setters on B1S and E9Y write a field between calls to c
 * and b on an embedded object. Two iterator families (DV7 with FHF_a nodes, D2B with ECW_a nodes)
 * build, compare and read two-word iterators, and release node chains. Allocation helpers pair
 * with the single-pointer release helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Starts at -1. When k on the page, viewed as a window, returns anything other than -1, ~(-1)
	/// turns the result into 0, so the only results are 0 and -1.
	/// </summary>
	internal static unsafe int a(WizardPage* A_0, BSD_COMMONAPP* A_1)
	{
		int num = -1;
		if (k((CWnd*)A_0) != -1)
		{
			num = ~num;
		}
		return num;
	}

	/// <summary>
	/// Views the page as a CWnd and returns whatever kfb returns.
	/// </summary>
	internal static unsafe int ksr(WizardPage* A_0, BSD_COMMONAPP* A_1)
	{
		return kfb((CWnd*)A_0, A_1);
	}

	/// <summary>
	/// Always returns 1, whatever page it is given.
	/// </summary>
	internal static unsafe int ksp(WizardPage* A_0)
	{
		return 1;
	}

	/// <summary>
	/// Picks one of eight values from a mode at offset 164 and a flag at offset 184, then passes it
	/// to b with the sheet's int at offset 32, 1136 and 0. For example, mode 2 with a nonzero flag
	/// sends 3, and mode 3 with a zero flag sends 9. A mode outside 0 to 3 sends nothing.
	/// </summary>
	internal static unsafe void ksq(WizardPage* A_0)
	{
		// The owning sheet pointer sits as an int at offset 156. If it is zero, the method does
		// nothing.
		WizardSheet* ptr = (WizardSheet*)*(int*)((byte*)(void*)A_0 + 156);
		if (ptr != null)
		{
			int num = *(int*)((byte*)(void*)A_0 + 184);
			int num2 = *(int*)((byte*)(void*)A_0 + 164);
			// When the sheet's int at offset 196 equals what a returns for this sheet and page,
			// mode 1 is used whatever offset 164 holds. The result is then 0 or 2.
			if (*(int*)((byte*)ptr + 196) == a(ptr, A_0))
			{
				num2 = 1;
			}
			int num3;
			int num4;
			int num5;
			switch (num2)
			{
			case 0:
			{
				int dKL_UNLOCK_INDICATION_WITH_BUFFER2;
				// In every case, a zero flag at offset 184 picks the first value of the pair and a
				// nonzero flag picks the second.
				if (num == 0)
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER2 = 0;
				}
				else
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER2 = 4;
				}
				int num6 = dKL_UNLOCK_INDICATION_WITH_BUFFER2;
				b(*(int*)((byte*)ptr + 32), 1136u, 0u, num6);
				break;
			}
			case 1:
			{
				int dKL_UNLOCK_INDICATION_WITH_BUFFER;
				if (num == 0)
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER = 0;
				}
				else
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER = 2;
				}
				num5 = dKL_UNLOCK_INDICATION_WITH_BUFFER;
				b(*(int*)((byte*)ptr + 32), 1136u, 0u, num5);
				break;
			}
			case 2:
			{
				int dKL_UNLOCK_INDICATION_WITHOUT_BUFFER;
				if (num == 0)
				{
					dKL_UNLOCK_INDICATION_WITHOUT_BUFFER = 1;
				}
				else
				{
					dKL_UNLOCK_INDICATION_WITHOUT_BUFFER = 3;
				}
				num3 = dKL_UNLOCK_INDICATION_WITHOUT_BUFFER;
				b(*(int*)((byte*)ptr + 32), 1136u, 0u, num3);
				break;
			}
			case 3:
			{
				int dKL_UNLOCK_INDICATION_WITH_BUFFER3;
				if (num == 0)
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER3 = 9;
				}
				else
				{
					dKL_UNLOCK_INDICATION_WITH_BUFFER3 = 5;
				}
				num4 = dKL_UNLOCK_INDICATION_WITH_BUFFER3;
				b(*(int*)((byte*)ptr + 32), 1136u, 0u, num4);
				break;
			}
			}
		}
	}

	/// <summary>
	/// Always returns 1.
	/// </summary>
	internal static unsafe int c(C9L_COMMONAPP* A_0)
	{
		return 1;
	}

	/// <summary>
	/// Passes the CPR embedded at offset 8, together with A_1, to e. It then clears the int at
	/// offset 16 and always reports 1. The overload below does the same steps without a result.
	/// </summary>
	internal static unsafe int b(C9L_COMMONAPP* A_0, CPR_COMMONAPP* A_1)
	{
		e((CPR_COMMONAPP*)((byte*)(void*)A_0 + 8), A_1);
		*(int*)((byte*)(void*)A_0 + 16) = 0;
		return 1;
	}

	internal static unsafe void a(C9L_COMMONAPP* A_0, CPR_COMMONAPP* A_1)
	{
		e((CPR_COMMONAPP*)((byte*)(void*)A_0 + 8), A_1);
		*(int*)((byte*)(void*)A_0 + 16) = 0;
	}

	/// <summary>
	/// Works on the AAU embedded 4 bytes into the object. h returns that same address rather than a
	/// copy.
	/// </summary>
	internal static unsafe void a(B1S_COMMONAPP* A_0, AAU_COMMONAPP* A_1)
	{
		c((AAU_COMMONAPP*)((byte*)(void*)A_0 + 4), A_1);
	}

	internal static unsafe AAU_COMMONAPP* h(B1S_COMMONAPP* A_0)
	{
		return (AAU_COMMONAPP*)((byte*)(void*)A_0 + 4);
	}

	/// <summary>
	/// Returns 1 only when the int at offset 48 is exactly 1. Any other value, including 2, gives
	/// 0. The value is set by the A9P overload of a below.
	/// </summary>
	internal static unsafe int a(B1S_COMMONAPP* A_0)
	{
		return (*(int*)((byte*)(void*)A_0 + 48) == 1) ? 1 : 0;
	}

	internal static unsafe void b(B1S_COMMONAPP* A_0, int A_1)
	{
	}

	internal static unsafe void a(B1S_COMMONAPP* A_0, int A_1)
	{
	}

	/// <summary>
	/// Always returns 0.
	/// </summary>
	internal static unsafe int g(B1S_COMMONAPP* A_0)
	{
		return 0;
	}

	/// <summary>
	/// The EBI, FOB and CGA overloads each read the int at offset 104 of their own structure.
	/// </summary>
	internal static unsafe int a(EBI_COMMONAPP* A_0)
	{
		return *(int*)((byte*)(void*)A_0 + 104);
	}

	internal static unsafe int a(FOB_COMMONAPP* A_0)
	{
		return *(int*)((byte*)(void*)A_0 + 104);
	}

	internal static unsafe int a(CGA_COMMONAPP* A_0)
	{
		return *(int*)((byte*)(void*)A_0 + 104);
	}

	/// <summary>
	/// Gives the PF1 embedded at offset 12 to a and returns the sbyte pointer that a produces.
	/// </summary>
	internal static unsafe sbyte* ksw(CH8_COMMONAPP* A_0)
	{
		return a((PF1_COMMONAPP*)((byte*)(void*)A_0 + 12));
	}

	/// <summary>
	/// Reads byte 29, which a(EV1, BFC) sets. The neighbouring accessors are e for byte 28 and d
	/// for byte 30, and d returns what b writes.
	/// </summary>
	internal static unsafe byte f(EV1_COMMONAPP* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 29);
	}

	internal static unsafe void b(EV1_COMMONAPP* A_0, byte A_1)
	{
		*(byte*)((byte*)(void*)A_0 + 30) = A_1;
	}

	/// <summary>
	/// Stores the A9P value at offset 48. The store is placed between c and b on the object
	/// embedded at offset 52, so b runs only after the new value is in place. The E9Y setters below
	/// follow the same order.
	/// </summary>
	internal static unsafe void a(B1S_COMMONAPP* A_0, A9P_COMMONAPP A_1)
	{
		B1S_COMMONAPP* inner = (B1S_COMMONAPP*)((byte*)(void*)A_0 + 52);
		c((La*)inner);
		*(int*)((byte*)(void*)A_0 + 48) = (int)A_1;
		b((La*)inner);
	}

	internal static unsafe int a(BHV_COMMONAPP* A_0)
	{
		return 1;
	}

	/// <summary>
	/// Returns 1 when the int at offset 12 of the object returned by acx is nonzero, and 0
	/// otherwise.
	/// </summary>
	internal static unsafe int acw()
	{
		return (*(int*)((byte*)acx() + 12) != 0) ? 1 : 0;
	}

	/// <summary>
	/// Ignores its argument and returns abl's check.
	/// </summary>
	internal static unsafe int c(FOB_COMMONAPP* A_0)
	{
		return abl();
	}

	/// <summary>
	/// Follows the pointer stored at offset 4 and returns the address 4 bytes into the object it
	/// points to.
	/// </summary>
	internal static unsafe AAU_COMMONAPP* e(DQG_COMMONAPP* A_0)
	{
		return (AAU_COMMONAPP*)(((byte*)*(int*)((byte*)A_0 + 4)) + 4);
	}

	internal static unsafe void c(CRS_COMMONAPP* A_0)
	{
	}

	internal static unsafe void a(EKM_COMMONAPP* A_0)
	{
		b((CMapStringToPtr*)A_0);
	}

	internal static unsafe int g(E9Y_COMMONAPP* A_0)
	{
		return 1;
	}

	/// <summary>
	/// Passes the CHR embedded at offset 56, with A_1, to e. It then resets offset 100 to 0 between
	/// c and b on the object at offset 32, and reports 1. The void overload below does the same
	/// steps.
	/// </summary>
	internal static unsafe int b(E9Y_COMMONAPP* A_0, CHR_COMMONAPP* A_1)
	{
		e((CHR_COMMONAPP*)((byte*)(void*)A_0 + 56), A_1);
		E9Y_COMMONAPP* inner = (E9Y_COMMONAPP*)((byte*)(void*)A_0 + 32);
		c((La*)inner);
		*(int*)((byte*)(void*)A_0 + 100) = 0;
		b((La*)inner);
		return 1;
	}

	internal static unsafe void a(E9Y_COMMONAPP* A_0, CHR_COMMONAPP* A_1)
	{
		e((CHR_COMMONAPP*)((byte*)(void*)A_0 + 56), A_1);
		E9Y_COMMONAPP* inner = (E9Y_COMMONAPP*)((byte*)(void*)A_0 + 32);
		c((La*)inner);
		*(int*)((byte*)(void*)A_0 + 100) = 0;
		b((La*)inner);
	}

	/// <summary>
	/// Writes offset 4 between c and b on the object at offset 8. The int overload below instead
	/// writes offset 100 using the object at offset 32.
	/// </summary>
	internal static unsafe void a(E9Y_COMMONAPP* A_0, A9P_COMMONAPP A_1)
	{
		E9Y_COMMONAPP* inner = (E9Y_COMMONAPP*)((byte*)(void*)A_0 + 8);
		c((La*)inner);
		*(int*)((byte*)(void*)A_0 + 4) = (int)A_1;
		b((La*)inner);
	}

	internal static unsafe void a(E9Y_COMMONAPP* A_0, int A_1)
	{
		E9Y_COMMONAPP* inner = (E9Y_COMMONAPP*)((byte*)(void*)A_0 + 32);
		c((La*)inner);
		*(int*)((byte*)(void*)A_0 + 100) = A_1;
		b((La*)inner);
	}

	/// <summary>
	/// Runs a on the node viewed as a CHR and returns the same pointer so calls can be chained.
	/// </summary>
	internal unsafe static E9Y_a* b(E9Y_a* A_0)
	{
		a((CHR_COMMONAPP*)A_0);
		return A_0;
	}

	/// <summary>
	/// Calls the four-argument a twice with the same arguments, first with 1 and then with 3.
	/// </summary>
	internal unsafe static void ktb(E9Y_COMMONAPP* A_0, CHR_COMMONAPP* A_1, int A_2)
	{
		a(A_0, A_1, A_2, 1u);
		a(A_0, A_1, A_2, 3u);
	}

	internal static unsafe void a(EKM_COMMONAPP* A_0, __POSITION** A_1, CString* A_2, CHR_COMMONAPP** A_3)
	{
		a((CMapStringToPtr*)A_0, A_1, A_2, (void**)A_3);
	}

	/// <summary>
	/// Stores A_2, as a 32-bit value, into the slot whose address a(A_0, A_1) returns.
	/// </summary>
	internal static unsafe void a(CMapStringToPtr* A_0, char* A_1, void* A_2)
	{
		*(int*)a(A_0, A_1) = (int)A_2;
	}

	/// <summary>
	/// Returns -1 cast to a position when the int at offset 12 of the map is nonzero, and null
	/// otherwise. A null result therefore means there is nothing to enumerate.
	/// </summary>
	internal unsafe static __POSITION* a(CMapStringToPtr* A_0)
	{
		return (__POSITION*)(-((*(int*)((byte*)(void*)A_0 + 12) != 0) ? 1 : 0));
	}

	/// <summary>
	/// Returns 0 without touching anything when t() is 0. Otherwise it clears the ints at offsets
	/// 40 and 44 of the object at offset 64 of ar(), if that pointer is set. It returns 1 even when
	/// the pointer is null.
	/// </summary>
	internal static unsafe int acj()
	{
		if (t() == 0)
		{
			return 0;
		}
		B3V_COMMONAPP* ptr = (b3v*)*(int*)((byte*)ar() + 64);
		if (ptr != null)
		{
			*(int*)((byte*)ptr + 40) = 0;
			*(int*)((byte*)ptr + 44) = 0;
		}
		return 1;
	}

	/// <summary>
	/// Runs abm first, then reports 1 only when all seventeen static fields listed are non-null. A
	/// single null field gives 0.
	/// </summary>
	internal static unsafe int abl()
	{
		abm();
		if (cng != null && cni != null && cm7 != null && cnl != null && cnd != null && cm9 != null && cne != null && cm8 != null && cno != null && cnc != null && cnf != null && cna != null && cnk != null && cnn != null && cnh != null && cnj != null && cnm != null)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns 1 when the int at offset 20 is 0, and 0 otherwise.
	/// </summary>
	internal static unsafe byte s(ECN_COMMONAPP* A_0)
	{
		byte result = (byte)((*(int*)((byte*)(void*)A_0 + 20) == 0) ? 1 : 0);
		return result;
	}

	internal static unsafe void r(ECN_COMMONAPP* A_0)
	{
	}

	/// <summary>
	/// Writes byte 17, which m reads back unchanged.
	/// </summary>
	internal static unsafe void b(ECN_COMMONAPP* A_0, byte A_1)
	{
		*(byte*)((byte*)(void*)A_0 + 17) = A_1;
	}

	internal static unsafe byte e(EV1_COMMONAPP* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 28);
	}

	internal static unsafe byte d(EV1_COMMONAPP* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 30);
	}

	internal static unsafe FD4_COMMONAPP.b c(EV1_COMMONAPP* A_0)
	{
		return (FD4_COMMONAPP.b)3;
	}

	internal static unsafe void a(EV1_COMMONAPP* A_0, BFC_COMMONAPP A_1)
	{
		byte* ptr = (byte*)(void*)A_0 + 29;
		sbyte* intPtr = (sbyte*)ptr;
		bool flag = (int)A_1 == 7;
		*(sbyte*)intPtr = (sbyte)(flag ? 1 : 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool kto(A4K_b* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 4) != 0;
	}

	/// <summary>
	/// Reads offset 24 as unsigned, so a stored -1 comes back as 4294967295.
	/// </summary>
	internal static unsafe uint q(ECN_COMMONAPP* A_0)
	{
		return (uint)(*(int*)((byte*)(void*)A_0 + 24));
	}

	/// <summary>
	/// Writes byte 18. p reads it back normalised, so a stored 5 reads as 1.
	/// </summary>
	internal static unsafe void a(ECN_COMMONAPP* A_0, byte A_1)
	{
		*(byte*)((byte*)(void*)A_0 + 18) = A_1;
	}

	internal static unsafe byte p(ECN_COMMONAPP* A_0)
	{
		return (byte)((((*(byte*)((byte*)(void*)A_0 + 18) != 0) ? 1 : 0) != 0) ? 1 : 0);
	}

	internal static unsafe int o(ECN_COMMONAPP* A_0)
	{
		return *(int*)((byte*)(void*)A_0 + 4);
	}

	/// <summary>
	/// Returns the address of offset 12, not the value stored there.
	/// </summary>
	internal static unsafe void** n(ECN_COMMONAPP* A_0)
	{
		return (void**)((byte*)(void*)A_0 + 12);
	}

	internal static unsafe byte m(ECN_COMMONAPP* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 17);
	}

	/// <summary>
	/// Calls f only when the int at offset 12 is nonzero. It calls e in every case, and always
	/// after f.
	/// </summary>
	internal static unsafe void d(ECN_COMMONAPP* A_0)
	{
		if (*(int*)((byte*)(void*)A_0 + 12) != 0)
		{
			f(A_0);
		}
		e(A_0);
	}

	/// <summary>
	/// Fills a two-word DV7 iterator. The first word is the container's first int, used as the
	/// owner tag, and the second is the head pointer stored at offset 24.
	/// </summary>
	internal static unsafe DV7_COMMONAPP.c* a(DV7_COMMONAPP* A_0, DV7_COMMONAPP.c* A_1)
	{
		*(int*)((byte*)A_1 + 4) = *(int*)((byte*)(void*)A_0 + 24);
		*(int*)A_1 = *(int*)A_0;
		return A_1;
	}

	/// <summary>
	/// Returns true exactly when the value ktq reads at offset 28 is 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool f(DV7_COMMONAPP* A_0)
	{
		return (((*(int*)((byte*)(void*)A_0 + 28) == 0) ? 1 : 0) != 0) ? true : false;
	}

	internal static unsafe DV7_COMMONAPP.c* c(DV7_COMMONAPP.c* A_0)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = 0;
		return A_0;
	}

	/// <summary>
	/// Calls am when the first iterator has a zero owner word or a different owner from the second.
	/// It then tests whether the node words match. For example, owners 0x40 and 0x40 with equal
	/// nodes give true here and false from the a overload below.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(DV7_COMMONAPP.b* A_0, DV7_COMMONAPP.b* A_1)
	{
		uint num = (uint)(*(int*)A_0);
		if (num == 0 || (int)num != *(int*)A_1)
		{
			am();
		}
		return (byte)((*(int*)((byte*)(void*)A_0 + 4) == *(int*)((byte*)(void*)A_1 + 4)) ? 1 : 0) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(DV7_COMMONAPP.b* A_0, DV7_COMMONAPP.b* A_1)
	{
		uint num = (uint)(*(int*)A_0);
		if (num == 0 || (int)num != *(int*)A_1)
		{
			am();
		}
		return ((*(int*)((byte*)(void*)A_0 + 4) == *(int*)((byte*)(void*)A_1 + 4)) ? ((byte)0) : 1) != 0;
	}

	/// <summary>
	/// Packs the key word from A_1 and the ECN pointer value from A_2 into the two words of A_0.
	/// </summary>
	internal static unsafe DRJ_COMMONAPP* a(DRJ_COMMONAPP* A_0, FD4_COMMONAPP.b* A_1, ECN_COMMONAPP** A_2)
	{
		*(int*)A_0 = *(int*)A_1;
		*(int*)((byte*)(void*)A_0 + 4) = *(int*)A_2;
		return A_0;
	}

	/// <summary>
	/// Each of these overloads frees, through t, the pointer held in the structure's first word.
	/// For FHF, FIN, CIG, ECW, A5H and FID, that word is filled by the allocation helpers in this
	/// file.
	/// </summary>
	internal static unsafe void a(EUC_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(Q5_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(FHF_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(FIN_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	/// <summary>
	/// Byte 20 of an FHF_a node. The next accessor returns byte 21, the flag that stops the release
	/// loop.
	/// </summary>
	internal static unsafe sbyte* j(FHF_a* A_0)
	{
		return (sbyte*)((byte*)(void*)A_0 + 20);
	}

	internal static unsafe sbyte* i(FHF_a* A_0)
	{
		return (sbyte*)((byte*)(void*)A_0 + 21);
	}

	/// <summary>
	/// The key starts 12 bytes into the node. The accessors that follow give the link slots at
	/// offsets 0, 4 and 8.
	/// </summary>
	internal static unsafe FD4_COMMONAPP.b* h(FHF_a* A_0)
	{
		return (FD4_COMMONAPP.b*)((byte*)(void*)A_0 + 12);
	}

	internal static unsafe FHF_a** g(FHF_a* A_0)
	{
		return (FHF_a**)A_0;
	}

	internal static unsafe FHF_a** f(FHF_a* A_0)
	{
		return (FHF_a**)((byte*)(void*)A_0 + 4);
	}

	internal static unsafe FHF_a** e(FHF_a* A_0)
	{
		return (FHF_a**)((byte*)(void*)A_0 + 8);
	}

	internal unsafe static uint ktq(DV7_COMMONAPP* A_0)
	{
		return (uint)(*(int*)((byte*)(void*)A_0 + 28));
	}

	/// <summary>
	/// Looks the key up with a, then builds an iterator holding the found node and the container's
	/// owner word. am is called when the container pointer is null.
	/// </summary>
	internal static unsafe DV7_COMMONAPP.c* a(DV7_COMMONAPP* A_0, DV7_COMMONAPP.c* A_1, FD4_COMMONAPP.b* A_2)
	{
		FHF_a* val = a(A_0, A_2);
		*(int*)A_1 = 0;
		*(int*)((byte*)(void*)A_1 + 4) = (int)val;
		if (A_0 == null)
		{
			am();
		}
		*(int*)A_1 = *(int*)A_0;
		return A_1;
	}

	internal static unsafe BN6_COMMONAPP* b(DV7_COMMONAPP* A_0, BN6_COMMONAPP* A_1, FD4_COMMONAPP.b* A_2)
	{
		a(A_0, A_1, A_2);
		return A_1;
	}

	/// <summary>
	/// d returns the head pointer from offset 24. c and b return addresses 8 and 4 bytes into that
	/// head node.
	/// </summary>
	internal static unsafe FHF_a** d(DV7_COMMONAPP* A_0)
	{
		return (FHF_a**)*(int*)((byte*)(void*)A_0 + 24);
	}

	internal static unsafe FHF_a** c(DV7_COMMONAPP* A_0)
	{
		return (FHF_a**)(((byte*)*(int*)((byte*)A_0 + 24)) + 8);
	}

	internal static unsafe FHF_a** b(DV7_COMMONAPP* A_0)
	{
		return (FHF_a**)(((byte*)*(int*)((byte*)A_0 + 24)) + 4);
	}

	internal static unsafe FD4_COMMONAPP.b* a(DRJ_COMMONAPP* A_0)
	{
		return (FD4_COMMONAPP.b*)A_0;
	}

	internal unsafe static void a(CIG_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe E87_COMMONAPP* a(E87_COMMONAPP* A_0)
	{
		return A_0;
	}

	/// <summary>
	/// Orders two keys by their first int with a strict less-than, so equal keys compare false in
	/// both directions.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(EME_COMMONAPP* A_0, FD4_COMMONAPP.b* A_1, FD4_COMMONAPP.b* A_2)
	{
		return ((*(int*)A_1 < *(int*)A_2) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Frees the node through t and does not use the count.
	/// </summary>
	internal static unsafe void a(DAB_COMMONAPP* A_0, FHF_a* A_1, uint A_2)
	{
		t((void*)A_1);
	}

	internal unsafe static void a(DAB_COMMONAPP* A_0, FHF_a* A_1)
	{
	}

	/// <summary>
	/// Same iterator construction as the b overload further down. The node goes in the second word,
	/// and the owner word is copied from A_2, with am called first if A_2 is null.
	/// </summary>
	internal static unsafe DV7_COMMONAPP.c* a(DV7_COMMONAPP.c* A_0, FHF_a* A_1, DV7_COMMONAPP* A_2)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = (int)A_1;
		if (A_2 == null)
		{
			am();
		}
		*(int*)A_0 = *(int*)A_2;
		return A_0;
	}

	/// <summary>
	/// kts and d advance through kty, and ktx and c through kua. Each returns the same iterator for
	/// chaining.
	/// </summary>
	internal static unsafe DV7_COMMONAPP.c* kts(DV7_COMMONAPP.c* A_0)
	{
		kty((DV7_COMMONAPP.b*)A_0);
		return A_0;
	}

	internal unsafe static DV7_COMMONAPP.c* ktx(DV7_COMMONAPP.c* A_0)
	{
		kua((DV7_COMMONAPP.b*)A_0);
		return A_0;
	}

	internal static unsafe DV7_COMMONAPP.b* e(DV7_COMMONAPP.b* A_0)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = 0;
		return A_0;
	}

	internal static unsafe DV7_COMMONAPP.b* d(DV7_COMMONAPP.b* A_0)
	{
		kty(A_0);
		return A_0;
	}

	/// <summary>
	/// Reads the node pointer out of the iterator's second word.
	/// </summary>
	internal static unsafe FHF_a* b(DV7_COMMONAPP.b* A_0)
	{
		return (FHF_a*)*(int*)((byte*)(void*)A_0 + 4);
	}

	internal static unsafe B37_COMMONAPP* a(B37_COMMONAPP* A_0)
	{
		*(int*)A_0 = 0;
		return A_0;
	}

	internal static unsafe DGF_COMMONAPP* a(DGF_COMMONAPP* A_0)
	{
		*(int*)A_0 = 0;
		return A_0;
	}

	internal unsafe static DRJ_COMMONAPP* b(FHF_a* A_0)
	{
		checked
		{
			return (DRJ_COMMONAPP*)((byte*)(void*)A_0 + 12);
		}
	}

	/// <summary>
	/// Returns a fixed value whatever the container holds. ktw returns the same value, and the D2B
	/// counterparts c and kuh return a different fixed value.
	/// </summary>
	internal unsafe static uint a(DV7_COMMONAPP* A_0)
	{
		return 536870911u;
	}

	[SpecialName]
	internal unsafe static E87_COMMONAPP* a(E87_COMMONAPP* A_0, E87_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal static unsafe void a(CJG_COMMONAPP* A_0, FHF_a** A_1)
	{
	}

	internal static unsafe DV7_COMMONAPP.b* a(DV7_COMMONAPP.b* A_0, FHF_a* A_1, DV7_COMMONAPP* A_2)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = (int)A_1;
		if (A_2 == null)
		{
			am();
		}
		*(int*)A_0 = *(int*)A_2;
		return A_0;
	}

	internal static unsafe DV7_COMMONAPP.b* c(DV7_COMMONAPP.b* A_0)
	{
		kua(A_0);
		return A_0;
	}

	internal unsafe static uint ktw(E87_COMMONAPP* A_0)
	{
		return 536870911u;
	}

	/// <summary>
	/// Releases a chain of nodes. For each node whose byte 21 is 0, it first recurses into the link
	/// at offset 8, then steps to the link at offset 0, then frees the node. The next link is read
	/// before t frees the node, so it is never read from freed memory. A node with a nonzero flag
	/// stops the loop and is not freed.
	/// </summary>
	internal static unsafe void a(DV7_COMMONAPP* A_0, FHF_a* A_1)
	{
		FHF_a* val = A_1;
		if (*(sbyte*)((byte*)A_1 + 21) == 0)
		{
			do
			{
				a(A_0, ((FHF_a*)*(int*)((byte*)(void*)val + 8)));
				val = (FHF_a*)*(int*)val;
				t((void*)A_1);
				A_1 = val;
			}
			while (*(sbyte*)((byte*)(void*)val + 21) == 0);
		}
	}

	/// <summary>
	/// Allocates a 4-byte cell with e, stores A_0 in it, and writes the cell's address into A_0's
	/// first word, so the two refer to each other. The done flag makes the finally block hand the
	/// cell back to b only when the store did not complete. A null allocation leaves 0 in A_0.
	/// </summary>
	internal static unsafe FHF_COMMONAPP* a(FHF_COMMONAPP* A_0, EME_COMMONAPP* A_1, E87_COMMONAPP* A_2)
	{
		EME_COMMONAPP eME_COMMONAPP = *A_1;
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	/// <summary>
	/// Copies the pointer from A_2 into A_1. A null destination is skipped without error.
	/// </summary>
	internal static unsafe void a(CJG_COMMONAPP* A_0, FHF_a** A_1, FHF_a** A_2)
	{
		if (A_1 != null)
		{
			*(int*)A_1 = *(int*)A_2;
		}
	}

	internal static unsafe FIN_COMMONAPP* a(FIN_COMMONAPP* A_0, EME_COMMONAPP A_1, E87_COMMONAPP* A_2)
	{
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	internal static unsafe CIG_COMMONAPP* a(CIG_COMMONAPP* A_0, E87_COMMONAPP* A_1)
	{
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	/// <summary>
	/// Supplies a default DWA as the fourth argument and forwards to the four-argument overload.
	/// </summary>
	internal unsafe static void a(DV7_COMMONAPP.b A_0, DV7_COMMONAPP.b A_1, uint* A_2)
	{
		DWA_COMMONAPP dWA_COMMONAPP = default(DWA_COMMONAPP);
		a(A_0, A_1, A_2, dWA_COMMONAPP);
	}

	internal unsafe static void a(FHF_a* A_0)
	{
	}

	internal static unsafe void a(FHF_a** A_0)
	{
	}

	internal static unsafe CJG_COMMONAPP* a(CJG_COMMONAPP* A_0, E87_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal static unsafe DAB_COMMONAPP* a(DAB_COMMONAPP* A_0, E87_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal static unsafe void a(FHF_a** A_0, FHF_a** A_1)
	{
		if (A_0 != null)
		{
			*(int*)A_0 = *(int*)A_1;
		}
	}

	internal static unsafe FFI_COMMONAPP* a(FFI_COMMONAPP* A_0, E87_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal static unsafe DWA_COMMONAPP* a(DWA_COMMONAPP* A_0, DV7_COMMONAPP.b* A_1)
	{
		return A_0;
	}

	internal static unsafe FD4_COMMONAPP.b d(A0H_COMMONAPP* A_0)
	{
		return (FD4_COMMONAPP.b)1;
	}

	/// <summary>
	/// Treats the A0H as an ECN and forwards A_1 with selector 9.
	/// </summary>
	internal static unsafe void a(A0H_COMMONAPP* A_0, int A_1)
	{
		a((ECN_COMMONAPP*)A_0, (FD4_COMMONAPP.d)9, A_1);
	}

	/// <summary>
	/// Reads byte 124, which ktn sets.
	/// </summary>
	internal static unsafe byte c(FBI_COMMONAPP* A_0)
	{
		return *(byte*)((byte*)(void*)A_0 + 124);
	}

	/// <summary>
	/// Copies the string that a reads from A_1's PF1 at offset 12 into the PF1 at offset 36. A null
	/// A_1 leaves the field unchanged.
	/// </summary>
	internal static unsafe void a(FBI_COMMONAPP* A_0, FSE_COMMONAPP* A_1)
	{
		if (A_1 != null)
		{
			a((PF1_COMMONAPP*)((byte*)(void*)A_0 + 36), a((PF1_COMMONAPP*)((byte*)A_1 + 12)));
		}
	}

	internal static unsafe void a(FBI_COMMONAPP* A_0, int A_1)
	{
		*(int*)((byte*)(void*)A_0 + 120) = A_1;
	}

	/// <summary>
	/// Stores A_1 into the PF1 at offset 92 only when it is non-null.
	/// </summary>
	internal static unsafe void a(FBI_COMMONAPP* A_0, sbyte* A_1)
	{
		if (A_1 != null)
		{
			a((PF1_COMMONAPP*)((byte*)(void*)A_0 + 92), A_1);
		}
	}

	/// <summary>
	/// Collapses any nonzero argument to 1 before storing it in byte 124. For example, 256 stores 1
	/// rather than the truncated byte 0.
	/// </summary>
	internal unsafe static void ktn(FBI_COMMONAPP* A_0, uint A_1)
	{
		byte* ptr = (byte*)(void*)A_0 + 124;
		sbyte* intPtr = (sbyte*)ptr;
		int num;
		if (A_1 != 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		bool flag = num != 0;
		*(sbyte*)intPtr = (sbyte)(flag ? 1 : 0);
	}

	internal static unsafe void b(FD4_COMMONAPP* A_0)
	{
	}

	internal static unsafe void a(BNB_COMMONAPP* A_0)
	{
		b((PF1_COMMONAPP*)((byte*)(void*)A_0 + 4));
	}

	/// <summary>
	/// D2B version of the DV7 iterator builder: the owner comes from the first word and the head
	/// pointer from offset 24.
	/// </summary>
	internal static unsafe D2B_COMMONAPP.b* b(D2B_COMMONAPP* A_0, D2B_COMMONAPP.b* A_1)
	{
		*(int*)((byte*)A_1 + 4) = *(int*)((byte*)(void*)A_0 + 24);
		*(int*)A_1 = *(int*)A_0;
		return A_1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool f(D2B_COMMONAPP* A_0)
	{
		return (((*(int*)((byte*)(void*)A_0 + 28) == 0) ? 1 : 0) != 0) ? true : false;
	}

	/// <summary>
	/// Sets the first int of a BNB from A_1 and gives A_2 to b on the PF1 at offset 4.
	/// </summary>
	internal static unsafe BNB_COMMONAPP* a(BNB_COMMONAPP* A_0, int* A_1, PF1_COMMONAPP* A_2)
	{
		*(int*)A_0 = *A_1;
		b((PF1_COMMONAPP*)((byte*)(void*)A_0 + 4), A_2);
		return A_0;
	}

	internal static unsafe D2B_COMMONAPP.b* b(D2B_COMMONAPP.b* A_0)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = 0;
		return A_0;
	}

	/// <summary>
	/// Same owner check as the DV7 comparisons, then tests the node words for equality. The a
	/// overload further down returns the opposite result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool b(D2B_COMMONAPP.c* A_0, D2B_COMMONAPP.c* A_1)
	{
		uint num = (uint)(*(int*)A_0);
		if (num == 0 || (int)num != *(int*)A_1)
		{
			am();
		}
		return (byte)((*(int*)((byte*)(void*)A_0 + 4) == *(int*)((byte*)(void*)A_1 + 4)) ? 1 : 0) != 0;
	}

	internal static unsafe void a(BGL_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(FTA_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(ECW_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe void a(A5H_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	/// <summary>
	/// In ECW_a nodes, byte 45 is the flag that stops the release loop and byte 44 is a second
	/// flag. The BNB value starts at offset 12, and the link slots are at offsets 0, 4 and 8.
	/// </summary>
	internal static unsafe sbyte* j(ECW_a* A_0)
	{
		return (sbyte*)((byte*)(void*)A_0 + 45);
	}

	internal static unsafe int* i(ECW_a* A_0)
	{
		return (int*)((byte*)(void*)A_0 + 12);
	}

	internal static unsafe ECW_a** h(ECW_a* A_0)
	{
		return (ECW_a**)A_0;
	}

	internal static unsafe ECW_a** g(ECW_a* A_0)
	{
		return (ECW_a**)((byte*)(void*)A_0 + 8);
	}

	internal unsafe static uint kue(D2B_COMMONAPP* A_0)
	{
		return (uint)(*(int*)((byte*)(void*)A_0 + 28));
	}

	/// <summary>
	/// Looks up A_2 with a and returns an iterator over the found node and the container's owner
	/// word.
	/// </summary>
	internal static unsafe D2B_COMMONAPP.b* a(D2B_COMMONAPP* A_0, D2B_COMMONAPP.b* A_1, int* A_2)
	{
		ECW_a* val = a(A_0, A_2);
		*(int*)A_1 = 0;
		*(int*)((byte*)(void*)A_1 + 4) = (int)val;
		if (A_0 == null)
		{
			am();
		}
		*(int*)A_1 = *(int*)A_0;
		return A_1;
	}

	/// <summary>
	/// d returns the address of offset 4 in the head node, b returns the head pointer itself, and a
	/// returns the address of offset 8 in the head.
	/// </summary>
	internal static unsafe ECW_a** d(D2B_COMMONAPP* A_0)
	{
		return (ECW_a**)(((byte*)*(int*)((byte*)A_0 + 24)) + 4);
	}

	internal unsafe static int* kud(BNB_COMMONAPP* A_0)
	{
		return (int*)A_0;
	}

	internal static unsafe void a(FID_COMMONAPP* A_0)
	{
		t((void*)*(int*)A_0);
	}

	internal static unsafe WH_COMMONAPP* a(WH_COMMONAPP* A_0)
	{
		return A_0;
	}

	internal static unsafe D2B_COMMONAPP.b* a(D2B_COMMONAPP.b* A_0, ECW_a* A_1, D2B_COMMONAPP* A_2)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = (int)A_1;
		if (A_2 == null)
		{
			am();
		}
		*(int*)A_0 = *(int*)A_2;
		return A_0;
	}

	internal static unsafe D2B_COMMONAPP.b* kui(D2B_COMMONAPP.b* A_0)
	{
		c((D2B_COMMONAPP.c*)A_0);
		return A_0;
	}

	internal static unsafe D2B_COMMONAPP.c* e(D2B_COMMONAPP.c* A_0)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = 0;
		return A_0;
	}

	internal static unsafe ECW_a* b(D2B_COMMONAPP.c* A_0)
	{
		return (ECW_a*)*(int*)((byte*)(void*)A_0 + 4);
	}

	internal static unsafe EH2_COMMONAPP* a(EH2_COMMONAPP* A_0)
	{
		*(int*)A_0 = 0;
		return A_0;
	}

	internal static unsafe CZA_COMMONAPP* a(CZA_COMMONAPP* A_0)
	{
		*(int*)A_0 = 0;
		return A_0;
	}

	internal unsafe static sbyte* f(ECW_a* A_0)
	{
		return (sbyte*)((byte*)(void*)A_0 + 44);
	}

	internal unsafe static ECW_a** e(ECW_a* A_0)
	{
		return (ECW_a**)((byte*)(void*)A_0 + 4);
	}

	internal unsafe static BNB_COMMONAPP* d(ECW_a* A_0)
	{
		return (BNB_COMMONAPP*)((byte*)(void*)A_0 + 12);
	}

	internal unsafe static uint c(D2B_COMMONAPP* A_0)
	{
		return 134217727u;
	}

	internal unsafe static ECW_a** b(D2B_COMMONAPP* A_0)
	{
		return (ECW_a**)*(int*)((byte*)(void*)A_0 + 24);
	}

	internal unsafe static ECW_a** a(D2B_COMMONAPP* A_0)
	{
		return (ECW_a**)(((byte*)*(int*)((byte*)A_0 + 24)) + 8);
	}

	[SpecialName]
	internal unsafe static WH_COMMONAPP* a(WH_COMMONAPP* A_0, WH_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal static unsafe void a(TR_COMMONAPP* A_0, ECW_a* A_1, uint A_2)
	{
		t((void*)A_1);
	}

	internal static unsafe void a(E9Q_COMMONAPP* A_0, ECW_a** A_1)
	{
	}

	internal static unsafe D2B_COMMONAPP.c* a(D2B_COMMONAPP.c* A_0, ECW_a* A_1, D2B_COMMONAPP* A_2)
	{
		*(int*)A_0 = 0;
		*(int*)((byte*)(void*)A_0 + 4) = (int)A_1;
		if (A_2 == null)
		{
			am();
		}
		*(int*)A_0 = *(int*)A_2;
		return A_0;
	}

	internal static unsafe D2B_COMMONAPP.c* d(D2B_COMMONAPP.c* A_0)
	{
		c(A_0);
		return A_0;
	}

	internal unsafe static uint kuh(WH_COMMONAPP* A_0)
	{
		return 134217727u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool a(D2B_COMMONAPP.c* A_0, D2B_COMMONAPP.c* A_1)
	{
		uint num = (uint)(*(int*)A_0);
		if (num == 0 || (int)num != *(int*)A_1)
		{
			am();
		}
		return ((*(int*)((byte*)(void*)A_0 + 4) == *(int*)((byte*)(void*)A_1 + 4)) ? ((byte)0) : 1) != 0;
	}

	[SpecialName]
	internal unsafe static BNB_COMMONAPP* a(BNB_COMMONAPP* A_0, BNB_COMMONAPP* A_1)
	{
		*(int*)A_0 = *(int*)A_1;
		b((PF1_COMMONAPP*)((byte*)(void*)A_0 + 4), (PF1_COMMONAPP*)((byte*)(void*)A_1 + 4));
		return A_0;
	}

	/// <summary>
	/// Same release walk as the FHF_a version, but it stops on byte 45. Before freeing each node,
	/// it runs b on the PF1 at offset 16, which is the BNB at 12 plus 4.
	/// </summary>
	internal static unsafe void a(D2B_COMMONAPP* A_0, ECW_a* A_1)
	{
		ECW_a* val = A_1;
		if (*(sbyte*)((byte*)A_1 + 45) == 0)
		{
			do
			{
				a(A_0, ((ECW_a*)*(int*)((byte*)(void*)val + 8)));
				val = (ECW_a*)*(int*)val;
				BNB_COMMONAPP* ptr = (BNB_COMMONAPP*)((byte*)(void*)A_1 + 12);
				b((PF1_COMMONAPP*)((byte*)(void*)ptr + 4));
				t((void*)A_1);
				A_1 = val;
			}
			while (*(sbyte*)((byte*)(void*)val + 45) == 0);
		}
	}

	/// <summary>
	/// Same allocate, link and roll-back pattern as the FHF helper. The A5H and FID helpers below
	/// repeat it.
	/// </summary>
	internal static unsafe ECW_COMMONAPP* a(ECW_COMMONAPP* A_0, KQ_COMMONAPP* A_1, WH_COMMONAPP* A_2)
	{
		KQ_COMMONAPP kQ_COMMONAPP = *A_1;
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	/// <summary>
	/// Runs b on the node's PF1 at offset 16 without freeing the node. The kup and single-pointer a
	/// overloads do the same.
	/// </summary>
	internal static unsafe void a(TR_COMMONAPP* A_0, ECW_a* A_1)
	{
		BNB_COMMONAPP* ptr = (BNB_COMMONAPP*)((byte*)(void*)A_1 + 12);
		b((PF1_COMMONAPP*)((byte*)(void*)ptr + 4));
	}

	internal static unsafe void a(E9Q_COMMONAPP* A_0, ECW_a** A_1, ECW_a** A_2)
	{
		if (A_1 != null)
		{
			*(int*)A_1 = *(int*)A_2;
		}
	}

	internal unsafe static D2B_COMMONAPP.c* kuj(D2B_COMMONAPP.c* A_0)
	{
		kun(A_0);
		return A_0;
	}

	internal static unsafe A5H_COMMONAPP* a(A5H_COMMONAPP* A_0, KQ_COMMONAPP A_1, WH_COMMONAPP* A_2)
	{
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	internal static unsafe FID_COMMONAPP* a(FID_COMMONAPP* A_0, WH_COMMONAPP* A_1)
	{
		void* ptr = e(4u);
		dft* owner = (dft*)ptr;
		dft* result;
		bool done = false;
		try
		{
			if (ptr != null)
			{
				*(int*)ptr = (int)A_0;
				result = (dft*)ptr;
			}
			else
			{
				result = null;
			}
			done = true;
		}
		finally
		{
			if (!done)
			{
				b((void*)owner, ptr);
			}
		}
		*(int*)A_0 = (int)result;
		return A_0;
	}

	internal unsafe static void a(ECW_a** A_0)
	{
	}

	internal static unsafe E9Q_COMMONAPP* a(E9Q_COMMONAPP* A_0, WH_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal unsafe static TR_COMMONAPP* a(TR_COMMONAPP* A_0, WH_COMMONAPP* A_1)
	{
		return A_0;
	}

	internal unsafe static void a(ECW_a* A_0)
	{
		BNB_COMMONAPP* ptr = (BNB_COMMONAPP*)((byte*)(void*)A_0 + 12);
		b((PF1_COMMONAPP*)((byte*)(void*)ptr + 4));
	}

	internal unsafe static void a(ECW_a** A_0, ECW_a** A_1)
	{
		if (A_0 != null)
		{
			*(int*)A_0 = *(int*)A_1;
		}
	}

	internal static unsafe FFI_COMMONAPP* a(FFI_COMMONAPP* A_0, WH_COMMONAPP* A_1)
	{
		return A_0;
	}

	/// <summary>
	/// Always runs b on the PF1 at offset 16, but frees the node only when bit 0 of A_1 is set. For
	/// example, 3 frees it and 2 does not. The node pointer is returned in both cases.
	/// </summary>
	internal static unsafe void* a(ECW_a* A_0, uint A_1)
	{
		BNB_COMMONAPP* ptr = (BNB_COMMONAPP*)((byte*)(void*)A_0 + 12);
		b((PF1_COMMONAPP*)((byte*)(void*)ptr + 4));
		if ((A_1 & 1u) != 0)
		{
			t((void*)A_0);
		}
		return A_0;
	}

	internal unsafe static void kup(ECW_a* A_0)
	{
		BNB_COMMONAPP* ptr = (BNB_COMMONAPP*)((byte*)(void*)A_0 + 12);
		b((PF1_COMMONAPP*)((byte*)(void*)ptr + 4));
	}

	/// <summary>
	/// Passes the button's int at offset 32, the constant 5637, 0 and the rectangle to a, and
	/// returns a's result.
	/// </summary>
	internal static unsafe int a(CButton* A_0, RECT* A_1)
	{
		return a(*(int*)((byte*)(void*)A_0 + 32), 5637u, 0u, A_1);
	}

	/// <summary>
	/// Maps the handle to a CWnd with j. It forwards A_1 only when that window exists and its int
	/// at offset 32 is nonzero.
	/// </summary>
	internal static unsafe void g(HWND__* A_0, int A_1)
	{
		CWnd* ptr = j(A_0);
		if (ptr != null && *(int*)((byte*)ptr + 32) != 0)
		{
			a(ptr, A_1);
		}
	}
}
