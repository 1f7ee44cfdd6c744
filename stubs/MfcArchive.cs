// Stand-in for MFC's CArchive over a host stream (a file or memory): counts, raw transfers,
// string lengths and ReadObject.
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// A CArchive is a 64-byte Native block: +0 index into Ar.All (the managed stream and the
/// objects and classes already read), +24 mode (bit 0 set = loading, as the call sites test).
/// </summary>
internal static unsafe class Ar
{
	sealed class State
	{
		public Stream S;
		public List<int> Loaded = new List<int> { 0 };
	}

	static readonly List<State> all = new List<State>();

	/// <summary>An archive over s; load = reading (CArchive::load).</summary>
	public static CArchive* Make(Stream s, bool load)
	{
		all.Add(new State { S = s });
		int* p = (int*)Native.Alloc(64);
		p[0] = all.Count - 1;
		p[6] = load ? 1 : 0;
		return (CArchive*)p;
	}


	/// <summary>The bytes written so far to a memory archive.</summary>
	public static byte[] Bytes(CArchive* ar) => ((MemoryStream)Get(ar).S).ToArray();

	/// <summary>CArchive::Close plus the destructor: flushes, closes the stream and frees the block.</summary>
	public static void Close(CArchive* ar)
	{
		State st = Get(ar);
		st.S.Flush();
		if (!(st.S is MemoryStream)) st.S.Dispose();
		all[*(int*)ar] = null;
		Native.Free(ar);
	}

	static State Get(CArchive* ar) => all[*(int*)ar];

	static bool Loading(CArchive* ar) => (((int*)ar)[6] & 1) != 0;

	public static void Write(CArchive* ar, void* p, uint n)
	{
		if (Loading(ar)) throw new ArchiveException(2); // readOnly
		Get(ar).S.Write(new ReadOnlySpan<byte>(p, (int)n));
	}

	public static uint Read(CArchive* ar, void* p, uint n)
	{
		if (!Loading(ar)) throw new ArchiveException(4); // writeOnly
		Span<byte> span = new Span<byte>(p, (int)n);
		int got = 0, k;
		while (got < n && (k = Get(ar).S.Read(span.Slice(got))) > 0) got += k;
		return (uint)got;
	}

	/// <summary>
	/// SerializeElements of count records of size bytes holding a CString at offset text: the plain
	/// bytes (the string's slot as 0), then the string as WriteString stores it. Returns the plain
	/// bytes moved (count * size when whole).
	/// </summary>
	public static uint Records(CArchive* ar, void* items, uint count, int size, int text)
	{
		byte* rec = stackalloc byte[size];
		for (uint i = 0; i < count; i++)
		{
			byte* p = (byte*)items + i * size;
			if (!Loading(ar))
			{
				Buffer.MemoryCopy(p, rec, size, size);
				*(int*)(rec + text) = 0;
				Write(ar, rec, (uint)size);
				Module1.WriteString(ar, (CString*)(p + text));
				continue;
			}
			if (Read(ar, rec, (uint)size) != size) return i * (uint)size;
			*(int*)(rec + text) = *(int*)(p + text);
			Buffer.MemoryCopy(rec, p, size, size);
			uint n = Take<byte>(ar);
			bool wide = false;
			if (n == 0xFF && (n = Take<ushort>(ar)) == 0xFFFE) { wide = true; n = Take<byte>(ar); if (n == 0xFF) n = Take<ushort>(ar); }
			if (n == 0xFFFF) n = Take<uint>(ar);
			byte[] chars = new byte[wide ? n * 2 : n];
			fixed (byte* c = chars) if (chars.Length != 0 && Read(ar, c, (uint)chars.Length) != chars.Length) throw new ArchiveException(3);
			Cs.Set(p + text, wide ? System.Text.Encoding.Unicode.GetString(chars) : System.Text.Encoding.Latin1.GetString(chars));
		}
		return count * (uint)size;
	}

	public static void Put<T>(CArchive* ar, T v) where T : unmanaged => Write(ar, &v, (uint)sizeof(T));

	public static T Take<T>(CArchive* ar) where T : unmanaged
	{
		T v = default;
		if (Read(ar, &v, (uint)sizeof(T)) != sizeof(T)) throw new ArchiveException(3);
		return v;
	}

	/// <summary>
	/// CArchive::ReadObject: a WORD tag 0 = null; 0xFFFF = a new class (WORD schema, WORD name
	/// length, the name in 8-bit characters) followed by a new object; 0x8000|i = a new object of
	/// the class read as item i; any other i = the object read as item i. Items count from 1.
	/// </summary>
	public static int ReadObject(CArchive* ar, acv* required)
	{
		State st = Get(ar);
		ushort tag = Take<ushort>(ar);
		if (tag == 0) return 0;
		acv* cls;
		if (tag == 0xFFFF)
		{
			Take<ushort>(ar);
			char[] name = new char[Take<ushort>(ar)];
			for (int i = 0; i < name.Length; i++) name[i] = (char)Take<byte>(ar);
			cls = Rt.Find(new string(name));
			if (cls == null) throw new ArchiveException(6);
			st.Loaded.Add((int)cls);
		}
		else if ((tag & 0x8000) != 0)
		{
			int i = tag & 0x7FFF;
			if (i >= st.Loaded.Count) throw new ArchiveException(5);
			cls = (acv*)st.Loaded[i];
		}
		else
		{
			if (tag >= st.Loaded.Count) throw new ArchiveException(5);
			int known = st.Loaded[tag];
			if (required != null && !Rt.IsKindOf(known, required)) throw new ArchiveException(6);
			return known;
		}
		if (required != null && !Rt.Derived(cls, required)) throw new ArchiveException(6);
		int obj = Rt.Create(cls);
		if (obj == 0) throw new ArchiveException(6);
		st.Loaded.Add(obj);
		Vt.Call(obj, "Serialize", (int)ar);
		return obj;
	}
}

internal partial class Module1
{
	/// <summary>CArchive::WriteCount: a WORD below 0xFFFF, else 0xFFFF and a DWORD.</summary>
	internal static unsafe void a(CArchive* ar, uint count)
	{
		if (count < 0xFFFF) Ar.Put(ar, (ushort)count);
		else { Ar.Put(ar, (ushort)0xFFFF); Ar.Put(ar, count); }
	}

	/// <summary>CArchive::ReadCount.</summary>
	internal static unsafe uint e(CArchive* ar)
	{
		ushort w = Ar.Take<ushort>(ar);
		return w != 0xFFFF ? w : Ar.Take<uint>(ar);
	}

	/// <summary>CArchive::Write.</summary>
	internal static unsafe void kzy(CArchive* ar, void* data, uint size) => Ar.Write(ar, data, size);

	internal static unsafe void kzy(CArchive* ar, uint* data, uint size) => Ar.Write(ar, data, size);

	/// <summary>CArchive::Read: the number of bytes read (short at the end of the stream).</summary>
	internal static unsafe uint a(CArchive* ar, void* data, uint size) => Ar.Read(ar, data, size);

	internal static unsafe uint a(CArchive* ar, uint* data, uint size) => Ar.Read(ar, data, size);

	/// <summary>
	/// AfxWriteStringLength: for wide text a byte 0xFF and a WORD 0xFFFE first; then the length as
	/// a byte below 0xFF, else 0xFF and a WORD below 0xFFFE, else 0xFFFF and a DWORD.
	/// </summary>
	internal static unsafe void a(CArchive* ar, uint length, int unicode)
	{
		if (unicode != 0) { Ar.Put(ar, (byte)0xFF); Ar.Put(ar, (ushort)0xFFFE); }
		if (length < 0xFF) { Ar.Put(ar, (byte)length); return; }
		Ar.Put(ar, (byte)0xFF);
		if (length < 0xFFFE) { Ar.Put(ar, (ushort)length); return; }
		Ar.Put(ar, (ushort)0xFFFF);
		Ar.Put(ar, length);
	}

	/// <summary>SerializeElements of an int array given by address.</summary>
	internal static unsafe void kgr(CArchive* ar, int values, int count) => kgr(ar, (int*)values, count);

	/// <summary>CArchive::ReadObject (operator &gt;&gt; for a CObject*).</summary>
	internal static unsafe int b(CArchive* ar, acv* required) => Ar.ReadObject(ar, required);
}
