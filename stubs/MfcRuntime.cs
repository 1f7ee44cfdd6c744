// Stand-in for MFC's CRuntimeClass blocks (DYNCREATE, IsKindOf, AfxClassInit), the AFX
// exceptions (as C# exceptions), the module state, the current-thread object and its library state
// block, and CMemFile's runtime class.
using System;
using System.Collections.Generic;

/// <summary>
/// A CRuntimeClass block (28 bytes, from Native.Alloc): +0 class name (UTF-16 char*), +4 object
/// size, +8 schema (0xFFFF), +12 factory index + 1 into Rt.Factories (0 = not DYNCREATE),
/// +16 base class acv*, +20 next class registered by AfxClassInit.
/// </summary>
internal static unsafe class Rt
{
	public static readonly List<Func<int>> Factories = new List<Func<int>>();
	static readonly Dictionary<string, int> byName = new Dictionary<string, int>();
	static int first;

	/// <summary>The class's block, built once per name; create returns a new object (as int) or is null.</summary>
	public static acv* Make(string name, int size, Func<int> create, acv* baseClass)
	{
		if (byName.TryGetValue(name, out int b)) return (acv*)b;
		int* p = (int*)Native.Alloc(28);
		p[0] = (int)Native.Text(name);
		p[1] = size;
		p[2] = 0xFFFF;
		if (create != null) { Factories.Add(create); p[3] = Factories.Count; }
		p[4] = (int)baseClass;
		byName[name] = (int)p;
		return (acv*)p;
	}

	public static string Name(acv* c) => c == null ? null : Native.Str((char*)*(int*)c);

	public static acv* Base(acv* c) => c == null ? null : ((acv*)*(int*)((byte*)c + 16));

	/// <summary>CRuntimeClass::CreateObject: 0 when the class is not DYNCREATE.</summary>
	public static int Create(acv* c)
	{
		int f = c == null ? 0 : *(int*)((byte*)c + 12);
		return f > 0 ? Factories[f - 1]() : 0;
	}

	/// <summary>CRuntimeClass::IsDerivedFrom.</summary>
	public static bool Derived(acv* c, acv* of)
	{
		for (; c != null; c = Base(c)) if (c == of) return true;
		return false;
	}

	/// <summary>The object's class through its GetRuntimeClass virtual.</summary>
	public static acv* Of(int obj) => (acv*)Vt.Call(obj, "GetRuntimeClass");

	public static bool IsKindOf(int obj, acv* c) => Derived(Of(obj), c);

	/// <summary>AfxClassInit: links the class into the module's list once.</summary>
	public static void Init(acv* c)
	{
		for (int p = first; p != 0; p = *(int*)(p + 20)) if (p == (int)c) return;
		*(int*)((byte*)c + 20) = first;
		first = (int)c;
	}

	public static acv* Find(string name)
	{
		for (int p = first; p != 0; p = *(int*)(p + 20)) if (Name((acv*)p) == name) return (acv*)p;
		return byName.TryGetValue(name, out int b) ? (acv*)b : null;
	}
}

/// <summary>An AFX exception (CException and kin) thrown by the stand-in.</summary>
internal class AfxException : Exception
{
	public AfxException(string what) : base(what) { }
}

/// <summary>CInvalidArgException (AfxThrowInvalidArgException).</summary>
internal sealed class InvalidArgException : AfxException
{
	public InvalidArgException() : base("invalid argument") { }
}

/// <summary>CMemoryException (AfxThrowMemoryException).</summary>
internal sealed class MemoryException : AfxException
{
	public MemoryException() : base("out of memory") { }
}

/// <summary>CArchiveException: Cause 2 = readOnly, 3 = endOfFile, 4 = writeOnly, 5 = badIndex, 6 = badClass, ...</summary>
internal sealed class ArchiveException : AfxException
{
	public readonly int Cause;
	public ArchiveException(int cause) : base("archive error " + cause) => Cause = cause;
}

/// <summary>COleException (AfxThrowOleException) with its HRESULT.</summary>
internal sealed class OleException : AfxException
{
	public readonly int Code;
	public OleException(int hr) : base("OLE error 0x" + hr.ToString("X8")) => Code = hr;
}

/// <summary>The CRT's _invalid_parameter_noinfo (the process would end).</summary>
internal sealed class InvalidParameterException : Exception
{
	public InvalidParameterException() : base("invalid parameter") { }
}

/// <summary>The module state (AFX_MODULE_STATE) and the library classes' runtime blocks.</summary>
internal static unsafe class Afx
{
	static byte* state, thread;

	/// <summary>AFX_MODULE_STATE: +4 m_pCurrentWinApp, +8 instance handle, +12 resource handle.</summary>
	public static byte* State
	{
		get
		{
			if (state == null)
			{
				state = (byte*)Native.Alloc(64);
				*(int*)(state + 8) = *(int*)(state + 12) = 0x400000;
			}
			return state;
		}
	}

	/// <summary>The CWinApp* (AfxGetApp reads State + 4).</summary>
	public static int App { get => *(int*)(State + 4); set => *(int*)(State + 4) = value; }

	/// <summary>CWinApp's help file path: the program's name with the HtmlHelp extension.</summary>
	public static readonly string HelpFile = typeof(Afx).Assembly.GetName().Name + ".chm";

	/// <summary>AfxGetThread: the app (a CWinThread) when there is one, else a plain thread block.</summary>
	public static byte* Thread => App != 0 ? (byte*)App : thread != null ? thread : thread = (byte*)Native.Alloc(256);

	public static void ThrowOle(int hr) => throw new OleException(hr);

	public static acv* Lib(string name, int size, string baseName)
	{
		acv* b = baseName == null ? null : Rt.Find(baseName);
		if (baseName != null && b == null) b = Lib(baseName, 0, baseName == "CObject" ? null : "CObject");
		return Rt.Make(name, size, null, b);
	}
}

internal partial class Module1
{
	/// <summary>AfxThrowInvalidArgException.</summary>
	internal static void at() => throw new InvalidArgException();

	/// <summary>AfxThrowMemoryException.</summary>
	internal static void ay() => throw new MemoryException();

	/// <summary>_invalid_parameter_noinfo.</summary>
	internal static void am() => throw new InvalidParameterException();

	/// <summary>AfxThrowArchiveException(cause, fileName).</summary>
	internal static unsafe void a(int cause, sbyte* name) => throw new ArchiveException(cause);

	/// <summary>AfxGetModuleState.</summary>
	internal static unsafe byte* ax() => Afx.State;

	/// <summary>AfxGetThread.</summary>
	internal static unsafe byte* ar() => Afx.Thread;

	/// <summary>AfxClassInit.</summary>
	internal static unsafe void lab(acv* c) => Rt.Init(c);

	// RUNTIME_CLASS of the library bases the program's classes derive from.
	internal static unsafe acv* ah() => Afx.Lib("CWnd", 84, "CCmdTarget");
	internal static unsafe acv* w() => Afx.Lib("CStatic", 84, "CWnd");
	internal static unsafe acv* x() => w();
	internal static unsafe acv* y() => w();
	internal static unsafe acv* aw() => Afx.Lib("CDialog", 116, "CWnd");
	internal static unsafe acv* ak() => Afx.Lib("CPropertySheet", 172, "CWnd");
	internal static unsafe acv* al() => Afx.Lib("CPropertyPage", 136, "CDialog");
	internal static unsafe acv* an() => Afx.Lib("CTabCtrl", 84, "CWnd");
	internal static unsafe acv* b7u() => Afx.Lib("CWinApp", 196, "CCmdTarget");

	/// <summary>RUNTIME_CLASS(CMemFile).</summary>
	internal static unsafe acv* k() => Afx.Lib("CMemFile", 0, "CFile");

	/// <summary>The thread's library state block (+4 the running thread).</summary>
	static unsafe byte* threadState;

	internal static unsafe byte* acx()
	{
		if (threadState == null)
		{
			threadState = (byte*)Native.Alloc(64);
			*(int*)(threadState + 4) = (int)ar();
		}
		return threadState;
	}
}
