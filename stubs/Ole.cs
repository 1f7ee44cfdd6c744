// Stand-in for the oleaut32 calls: BSTRs (a byte length before the text, a NUL after it, in the
// native heap) and VARIANT copies, and the library's start-up of its OLE/COM layer.

internal partial class Module1
{
	/// <summary>SysAllocStringByteLen: length bytes from source (or zeroes when null), then two NUL bytes.</summary>
	internal static unsafe char* b(sbyte* source, uint length)
	{
		byte* block = (byte*)Native.Alloc(length + 6);
		if (block == null) return null;
		*(uint*)block = length;
		if (source != null) System.Buffer.MemoryCopy(source, block + 4, length, length);
		return (char*)(block + 4);
	}

	/// <summary>SysStringByteLen (0 for null).</summary>
	internal static unsafe uint kzu(char* text) => text == null ? 0u : *(uint*)((byte*)text - 4);

	/// <summary>Shortens a BSTR in place to length bytes (never longer than it is).</summary>
	internal static unsafe void kur(char* text, uint length)
	{
		if (text == null || length > kzu(text)) return;
		*(uint*)((byte*)text - 4) = length;
		*(short*)((byte*)text + (length & ~1u)) = 0;
	}

	/// <summary>SysFreeString.</summary>
	internal static unsafe void lap(char* text)
	{
		if (text != null) Native.Free((byte*)text - 4);
	}

	/// <summary>
	/// VariantCopy: clears the target (freeing its BSTR), then copies the 16 bytes; a BSTR (vt 8)
	/// gets its own copy. Arrays (0x2000 without 0x4000) give DISP_E_BADVARTYPE.
	/// </summary>
	internal static unsafe int a(bla* target, bla* source)
	{
		ushort vt = *(ushort*)source;
		if ((vt & 0x6000) == 0x2000) return unchecked((int)0x80020008);
		if ((nint)target == (nint)source) return 0;
		if (*(ushort*)target == 8) lap((char*)*(int*)((byte*)target + 8));
		*(ushort*)target = 0;
		if (vt == 8)
		{
			char* text = (char*)*(int*)((byte*)source + 8);
			char* copy = text == null ? null : b((sbyte*)text, kzu(text));
			if (text != null && copy == null) return unchecked((int)0x8007000E);
			*(long*)((byte*)target + 8) = 0;
			*(int*)((byte*)target + 8) = (int)copy;
			*(ushort*)target = 8;
			return 0;
		}
		System.Buffer.MemoryCopy(source, target, 16, 16);
		return 0;
	}

	/// <summary>The library's start-up of its OLE/COM layer: nothing to set up on the host, so it succeeds.</summary>
	internal static int t() => 1;
}
