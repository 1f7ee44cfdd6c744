// Stand-in for MFC 9's CString and its CSimpleStringT view, UTF-16 characters.
using System;

/// <summary>
/// A CString is 4 bytes holding a char* to its characters; the 16-byte header sits just before
/// them in the same Native block: -16 string manager (0), -12 length, -8 alloc length, -4 refs.
/// Every string owns its block (refs 1); the empty string shares Nil (refs -1, never freed).
/// </summary>
internal static unsafe class Cs
{
	static char* nil;

	public static char* Nil
	{
		get
		{
			if (nil == null)
			{
				int* h = (int*)Native.Alloc(20);
				h[3] = -1;
				nil = (char*)(h + 4);
			}
			return nil;
		}
	}

	public static char* P(void* s) { char* p = (char*)*(int*)s; return p == null ? Nil : p; }

	public static int Len(void* s) => *(int*)((byte*)P(s) - 12);

	public static int Cap(char* p) => *(int*)((byte*)p - 8);

	public static string Get(void* s) => new string(P(s), 0, Len(s));

	static char* Block(int cap)
	{
		int* h = (int*)Native.Alloc((uint)(16 + (cap + 1) * 2));
		h[2] = cap;
		h[3] = 1;
		return (char*)(h + 4);
	}

	public static void Free(void* s)
	{
		char* p = (char*)*(int*)s;
		if (p != null && p != nil) Native.Free((byte*)p - 16);
		*(int*)s = (int)Nil;
	}

	/// <summary>Sets s to n characters at src (src may lie inside s's own buffer).</summary>
	public static void Set(void* s, char* src, int n)
	{
		if (src == null || n <= 0) { Free(s); return; }
		char* p = Block(n);
		Buffer.MemoryCopy(src, p, n * 2, n * 2);
		*(int*)((byte*)p - 12) = n;
		Free(s);
		*(int*)s = (int)p;
	}

	public static void Set(void* s, string t)
	{
		fixed (char* c = t) Set(s, c, t?.Length ?? 0);
	}

	/// <summary>GetBuffer: room for at least cap characters, the contents kept.</summary>
	public static char* Buffer0(void* s, int cap)
	{
		char* p = P(s);
		if (cap < 0) Module1.at();
		if (p != nil && Cap(p) >= cap) return p;
		int n = Len(s);
		char* q = Block(Math.Max(cap, n));
		Buffer.MemoryCopy(p, q, n * 2 + 2, n * 2 + 2);
		*(int*)((byte*)q - 12) = n;
		Free(s);
		*(int*)s = (int)q;
		return q;
	}

	public static int Length(char* t) { int n = 0; if (t != null) while (t[n] != 0) n++; return n; }
}

internal partial class Module1
{
	/// <summary>CString::CString().</summary>
	internal static unsafe void kve(CString* s) => *(int*)s = (int)Cs.Nil;

	/// <summary>CString copy constructor.</summary>
	internal static unsafe void kcm(CString* s, CString* src)
	{
		*(int*)s = 0;
		Cs.Set(s, Cs.P(src), Cs.Len(src));
	}

	/// <summary>CString::operator=(const CString&amp;).</summary>
	internal static unsafe void khw(CString* s, CString* src)
	{
		if (s != src) Cs.Set(s, Cs.P(src), Cs.Len(src));
	}

	/// <summary>CString::~CString.</summary>
	internal static unsafe void kvk(CString* s)
	{
		Cs.Free(s);
		*(int*)s = 0;
	}

	/// <summary>CString::operator=(LPCWSTR).</summary>
	internal static unsafe void e(CString* s, char* text) => Cs.Set(s, text, Cs.Length(text));

	/// <summary>CString::operator=(LPCSTR): the narrow text is in the ANSI code page (Kernel.Code(0)).</summary>
	internal static unsafe void kdl(CString* s, sbyte* text)
	{
		int n = 0;
		if (text != null) while (text[n] != 0) n++;
		Cs.Set(s, n == 0 ? "" : Kernel.Code(0).GetString((byte*)text, n));
	}

	/// <summary>CString(LPCWSTR, int length).</summary>
	internal static unsafe void a(char* text, int length, CString* s) => Cs.Set(s, text, length);

	/// <summary>CString::operator+=(const CSimpleStringT&amp;).</summary>
	internal static unsafe void a(CString* s, CSimpleStringT* more)
	{
		int n = Cs.Len(s), m = Cs.Len(more);
		if (m == 0) return;
		char* src = Cs.P(more);
		bool self = (void*)s == more;
		char* p = Cs.Buffer0(s, n + m);
		System.Buffer.MemoryCopy(self ? p : src, p + n, m * 2, m * 2);
		p[n + m] = '\0';
		*(int*)((byte*)p - 12) = n + m;
	}

	/// <summary>CString::Compare: ordinal, &lt;0, 0 or &gt;0.</summary>
	internal static unsafe int kvs(CString* s, char* text) => string.CompareOrdinal(Cs.Get(s), Native.Str(text) ?? "");

	internal static unsafe int kvs(int s, char* text) => kvs((CString*)s, text);

	/// <summary>CString::CompareNoCase (_wcsicmp: both sides lower-cased, then compared; the sign orders a sort).</summary>
	internal static unsafe int kio(CString* s, char* text) => string.CompareOrdinal(Cs.Get(s).ToLowerInvariant(), (Native.Str(text) ?? "").ToLowerInvariant());

	/// <summary>CSimpleStringT::GetString (operator LPCWSTR).</summary>
	internal static unsafe char* e(CSimpleStringT* s) => Cs.P(s);

	internal static unsafe char* kzg(CSimpleStringT* s) => Cs.P(s);

	internal static unsafe int d(CSimpleStringT* s) => Cs.Len(s);

	internal static unsafe bool kze(CSimpleStringT* s) => Cs.Len(s) == 0;

	/// <summary>CSimpleStringT::Empty.</summary>
	internal static unsafe void c(CSimpleStringT* s) => Cs.Free(s);

	/// <summary>GetBuffer(nMinBufferLength).</summary>
	internal static unsafe char* kzd(CSimpleStringT* s, int length) => Cs.Buffer0(s, length);

	internal static unsafe char* b(CSimpleStringT* s, int length) => Cs.Buffer0(s, length);

	/// <summary>ReleaseBuffer(nNewLength): -1 measures up to the terminator.</summary>
	internal static unsafe void c(CSimpleStringT* s, int length)
	{
		char* p = Cs.P(s);
		if (p == Cs.Nil) return;
		if (length < 0) length = Cs.Length(p);
		if (length > Cs.Cap(p)) at();
		p[length] = '\0';
		*(int*)((byte*)p - 12) = length;
	}
}
