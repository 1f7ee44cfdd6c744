using System;
using System.Collections.Generic;

/// <summary>Named values kept per handle (duh's helpers).</summary>
internal static class HandleProps
{
	public static readonly Dictionary<(int, string), uint> All = new Dictionary<(int, string), uint>();
}

internal partial class Module1
{
	// chr, csu, AAU: 44-byte plain records (E9Y keeps a chr at +56 before its int at +100, B1S an
	// AAU at +4 before +48); CPR: 8 bytes (C9L +8 before +16). Copies and compares are bytewise.
	internal static unsafe void a(chr* item) => new Span<byte>(item, sizeof(chr)).Clear();

	internal static unsafe void c(chr* target, chr* source) => Buffer.MemoryCopy(source, target, sizeof(chr), sizeof(chr));

	internal static unsafe int b(chr* left, chr* right) => new ReadOnlySpan<byte>(left, sizeof(chr)).SequenceEqual(new ReadOnlySpan<byte>(right, sizeof(chr))) ? 1 : 0;

	internal static unsafe void c(csu* target, csu* source) => Buffer.MemoryCopy(source, target, sizeof(csu), sizeof(csu));

	internal static unsafe int b(csu* left, csu* right) => new ReadOnlySpan<byte>(left, sizeof(csu)).SequenceEqual(new ReadOnlySpan<byte>(right, sizeof(csu))) ? 1 : 0;

	internal static unsafe void c(AAU_COMMONAPP* target, AAU_COMMONAPP* source) => Buffer.MemoryCopy(source, target, sizeof(AAU_COMMONAPP), sizeof(AAU_COMMONAPP));

	internal static unsafe CPR_COMMONAPP* e(CPR_COMMONAPP* target, CPR_COMMONAPP* source)
	{
		*target = *source;
		return target;
	}

	/// <summary>Hands E9Y a record: the record at +56 and count at +100 (under the +32 lock), then the state at +4 (ktb passes 1, then 3).</summary>
	internal static unsafe void a(E9Y_COMMONAPP* item, chr* record, int count, uint state)
	{
		a(item, record);
		a(item, count);
		a(item, (A9P_COMMONAPP)state);
	}

	// ECN, one request: +4 id, +12 its result buffer, +17/+18 flags, +20 status (0 = none), +24 value (-1 = none).
	/// <summary>Frees the result buffer.</summary>
	internal static unsafe void f(ECN_COMMONAPP* item)
	{
		Native.Free((void*)*(int*)((byte*)item + 12));
		*(int*)((byte*)item + 12) = 0;
	}

	/// <summary>Back to the unanswered state.</summary>
	internal static unsafe void e(ECN_COMMONAPP* item)
	{
		*(short*)((byte*)item + 17) = 0;
		*(int*)((byte*)item + 20) = 0;
		*(int*)((byte*)item + 24) = -1;
	}

	/// <summary>Records the answer: status and value.</summary>
	internal static unsafe void a(ECN_COMMONAPP* item, FD4_COMMONAPP.d status, int value)
	{
		*(int*)((byte*)item + 20) = (int)status;
		*(int*)((byte*)item + 24) = value;
	}

	// The Windows version the stand-in reports (6.1): qd the major number, x1 Vista or later, x5 7 or later.
	internal static int qd() => 6;

	internal static int x1() => qd() >= 6 ? 1 : 0;

	internal static int x5() => x1();

	/// <summary>Today's date in the user's long format (o7 falls back to the short one).</summary>
	internal static unsafe char* o8()
	{
		int n = a(1024u, 2u, 0, 0, 0, 0);
		if (n <= 0) return null;
		char* text = (char*)e((uint)n * 2u);
		if (text != null) a(1024u, 2u, 0, 0, text, n);
		return text;
	}

	/// <summary>
	/// Data in place under name: mode 1 (a(byte*, uint*, uint, char*), room up to capacity) or 0
	/// (a(byte*, uint*, char*), capacity = *size).
	/// Nothing calls either wrapper, so what it does to the bytes is unknown: they stay as they are;
	/// 1 when *size fits capacity, else 0.
	/// </summary>
	internal static unsafe int a(int mode, byte* data, uint* size, uint capacity, char* name) => *size <= capacity ? 1 : 0;

	// duh's helpers: values named by a CString, kept per handle.
	internal static unsafe uint b(int handle, CString* name) => HandleProps.All.TryGetValue((handle, Cs.Get(name)), out uint v) ? v : 0u;

	internal static unsafe int c(int handle, CString* name) => HandleProps.All.Remove((handle, Cs.Get(name))) ? 1 : 0;

	internal static unsafe byte a(int handle, CString* name) => (byte)(HandleProps.All.ContainsKey((handle, Cs.Get(name))) ? 1 : 0);

	internal static unsafe int a(int handle, CString* name, ushort low, ushort high)
	{
		HandleProps.All[(handle, Cs.Get(name))] = (uint)(high << 16 | low);
		return 1;
	}
}
