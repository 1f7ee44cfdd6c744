// Stand-in for kernel32: events, mutexes and standard-stream handles, critical sections, the last
// error, Sleep on the stand-in clock, modules and their exports, text conversion, message text,
// date formatting, the debug output and the lock bracket around a shared field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

/// <summary>A kernel object behind a handle: "event", "mutex" or "std".</summary>
internal sealed class KObject
{
	public string Kind;
	public bool Manual, Signaled;
	public int Owner, Count;
}

internal static unsafe class Kernel
{
	public static readonly Dictionary<int, KObject> Handles = new Dictionary<int, KObject>();
	public static readonly Dictionary<int, object> Sections = new Dictionary<int, object>();
	/// <summary>The libraries LoadLibrary can find, by file name, with their exports.</summary>
	public static readonly Dictionary<string, Func<Dictionary<string, nint>>> Libraries =
		new Dictionary<string, Func<Dictionary<string, nint>>>(StringComparer.OrdinalIgnoreCase) { [Adapter.Library] = Adapter.Exports };
	public static readonly Dictionary<string, int> Modules = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
	static readonly Dictionary<int, Dictionary<string, nint>> exports = new Dictionary<int, Dictionary<string, nint>>();
	static readonly List<nint> procs = new List<nint>();
	public static readonly List<string> Debug = new List<string>();
	/// <summary>System message texts FormatMessage knows, by error code.</summary>
	public static readonly Dictionary<uint, string> Messages = new Dictionary<uint, string>
	{
		[0] = "The operation completed successfully.", [2] = "The system cannot find the file specified.",
		[5] = "Access is denied.", [6] = "The handle is invalid.", [87] = "The parameter is incorrect.",
		[122] = "The data area passed to a system call is too small.", [126] = "The specified module could not be found.",
		[127] = "The specified procedure could not be found.", [234] = "More data is available.",
	};
	public static int LastError;
	public static Func<DateTime> Now = () => DateTime.Now;
	public const int Exe = 0x400000;
	static int next = 0x70000000, nextModule = 0x10000000;

	public static int Add(KObject o)
	{
		lock (Handles) { Handles[next += 4] = o; return next; }
	}

	public static KObject Get(int h)
	{
		lock (Handles) return Handles.TryGetValue(h, out KObject o) ? o : null;
	}

	public static int Fail(int error, int result = 0) { LastError = error; return result; }

	public static int Event(bool manual, bool signaled) => Add(new KObject { Kind = "event", Manual = manual, Signaled = signaled });

	/// <summary>Sets (SetEvent) or clears (ResetEvent) an event; 0 when h is no event.</summary>
	public static int Set(int h, bool signaled)
	{
		KObject o = Get(h);
		if (o == null || o.Kind != "event") return Fail(6);
		lock (o) { o.Signaled = signaled; Monitor.PulseAll(o); }
		return 1;
	}

	/// <summary>WaitForSingleObject: 0 signalled (or mutex taken), 258 timeout, 0xFFFFFFFF bad handle.</summary>
	public static uint Wait(int h, uint ms)
	{
		KObject o = Get(h);
		if (o == null || o.Kind == "std") return (uint)Fail(6, -1);
		int me = Environment.CurrentManagedThreadId;
		long end = ms == uint.MaxValue ? long.MaxValue : Environment.TickCount64 + ms;
		lock (o)
		{
			while (o.Kind == "event" ? !o.Signaled : o.Owner != 0 && o.Owner != me)
			{
				long left = end - Environment.TickCount64;
				if (left <= 0) return 258u;
				Monitor.Wait(o, left > int.MaxValue ? Timeout.Infinite : (int)left);
			}
			if (o.Kind == "event") { if (!o.Manual) o.Signaled = false; }
			else { o.Owner = me; o.Count++; }
		}
		return 0u;
	}

	public static int Release(int h)
	{
		KObject o = Get(h);
		if (o == null || o.Kind != "mutex") return Fail(6);
		lock (o)
		{
			if (o.Owner != Environment.CurrentManagedThreadId) return Fail(288);
			if (--o.Count == 0) { o.Owner = 0; Monitor.PulseAll(o); }
		}
		return 1;
	}

	public static int Close(int h)
	{
		lock (Handles) if (Handles.Remove(h)) return 1;
		return Fail(6);
	}

	/// <summary>LoadLibrary: a library the stand-in knows gets a module handle; repeated loads share it.</summary>
	public static int Load(string name)
	{
		string file = File(name ?? "");
		if (Modules.TryGetValue(file, out int h)) return h;
		if (!Libraries.TryGetValue(file, out var table)) return Fail(126);
		Modules[file] = h = nextModule += 0x10000;
		exports[h] = table();
		return h;
	}

	/// <summary>A module's file name: the path dropped, ".dll" added when it has no extension.</summary>
	public static string File(string name)
	{
		string file = System.IO.Path.GetFileName(name.Replace('\\', '/'));
		return file.Contains('.') ? file : file + ".dll";
	}

	/// <summary>GetProcAddress: an export's code (an index into the managed table, never an address), 0 if none.</summary>
	public static int ProcAddress(int module, string name)
	{
		if (!exports.TryGetValue(module, out var table)) return Fail(6);
		if (!table.TryGetValue(name, out nint fn)) return Fail(127);
		procs.Add(fn);
		return 0x7F000000 + procs.Count * 4;
	}

	/// <summary>The function pointer behind a code from ProcAddress (0 for 0).</summary>
	public static nint Proc(int code) => code == 0 ? 0 : procs[(code - 0x7F000004) / 4];

	/// <summary>ANSI code pages (CP_ACP, CP_OEMCP, CP_THREAD_ACP) are taken as Latin-1; 65001 is UTF-8.</summary>
	public static Encoding Code(uint page) => page == 65001 ? Encoding.UTF8 : Encoding.Latin1;

	/// <summary>Copies text plus NUL into a size-char buffer; size 0 asks for the length. Win32 counting.</summary>
	public static int Out(string text, char* buffer, int size)
	{
		if (size == 0) return text.Length + 1;
		if (size < text.Length + 1) return Fail(122);
		for (int i = 0; i < text.Length; i++) buffer[i] = text[i];
		buffer[text.Length] = '\0';
		return text.Length + 1;
	}
}

internal partial class Module1
{
	static unsafe CString* cvhBlock;

	/// <summary>The lock wr() holds: a block with its mutex handle at +4.</summary>
	internal static unsafe int* cvu = Lock();

	/// <summary>The two caches wr() empties: a pointer list (28 bytes, zeroed = empty) and a string.</summary>
	internal static unsafe CPtrList* cvc = (CPtrList*)Native.Alloc(28);

	internal static unsafe CString* cvh
	{
		get
		{
			if (cvhBlock == null) kve(cvhBlock = (CString*)Native.Alloc(4));
			return cvhBlock;
		}
	}

	static unsafe int* Lock()
	{
		int* block = (int*)Native.Alloc(8);
		block[1] = Kernel.Add(new KObject { Kind = "mutex" });
		return block;
	}

	/// <summary>WaitForSingleObject.</summary>
	internal static uint WaitForSingleObject(int handle, uint ms) => Kernel.Wait(handle, ms);

	internal static int CloseHandle(int handle) => Kernel.Close(handle);

	internal static int ResetEvent(int handle) => Kernel.Set(handle, false);

	internal static int ReleaseMutex(int handle) => Kernel.Release(handle);

	/// <summary>CloseHandle of a handle held as a number.</summary>
	internal static void i(uint handle) => Kernel.Close((int)handle);

	/// <summary>CloseHandle of a handle held as a pointer.</summary>
	internal static unsafe void g(void* handle) => Kernel.Close((int)handle);

	/// <summary>CreateEventW(attributes, manual reset, initial state, name): unnamed events only.</summary>
	internal static unsafe void* a(int attributes, int manual, int initial, int name) =>
		name != 0 ? (void*)Kernel.Fail(120) : (void*)Kernel.Event(manual != 0, initial != 0);

	/// <summary>GetLastError.</summary>
	internal static uint ao() => (uint)Kernel.LastError;

	/// <summary>Sleep: advances the stand-in clock; no message is delivered meanwhile.</summary>
	internal static void kwy(uint ms) => Host.Clock += ms;

	/// <summary>GetStdHandle(-10/-11/-12); one handle per stream, -1 for any other number.</summary>
	internal static unsafe void* lah(uint which)
	{
		if (which < 0xFFFFFFF4u || which > 0xFFFFFFF6u) return (void*)Kernel.Fail(87, -1);
		string kind = "std"; // Count holds the stream number
		lock (Kernel.Handles)
			foreach (var p in Kernel.Handles) if (p.Value.Kind == kind && p.Value.Count == (int)which) return (void*)p.Key;
		return (void*)Kernel.Add(new KObject { Kind = kind, Count = (int)which });
	}

	/// <summary>InitializeCriticalSection.</summary>
	internal static unsafe void a(e4* section) { lock (Kernel.Sections) Kernel.Sections[(int)section] = new object(); }

	/// <summary>EnterCriticalSection (re-entrant for the owning thread).</summary>
	internal static unsafe void c(e4* section)
	{
		object o;
		lock (Kernel.Sections) o = Kernel.Sections[(int)section];
		Monitor.Enter(o);
	}

	/// <summary>LeaveCriticalSection.</summary>
	internal static unsafe void b(e4* section)
	{
		object o;
		lock (Kernel.Sections) o = Kernel.Sections[(int)section];
		Monitor.Exit(o);
	}

	/// <summary>GetModuleHandleW: null gives the program's own module.</summary>
	internal static unsafe int k(char* name)
	{
		if (name == null) return Kernel.Exe;
		return Kernel.Modules.TryGetValue(Kernel.File(new string(name)), out int h) ? h : Kernel.Fail(126);
	}

	/// <summary>LoadLibraryW.</summary>
	internal static unsafe int l(char* name) => Kernel.Load(Native.Str(name));

	/// <summary>OutputDebugStringW.</summary>
	internal static unsafe void n(char* text) => Kernel.Debug.Add(Native.Str(text) ?? "");

	/// <summary>MultiByteToWideChar; length -1 includes the NUL; size 0 asks for the count.</summary>
	internal static unsafe int a(uint page, uint flags, sbyte* source, int length, char* target, int size)
	{
		if (source == null) return Kernel.Fail(87);
		if (length < 0) { length = 0; while (source[length] != 0) length++; length++; }
		string text = Kernel.Code(page).GetString((byte*)source, length);
		if (size == 0) return text.Length;
		if (size < text.Length) return Kernel.Fail(122);
		for (int i = 0; i < text.Length; i++) target[i] = text[i];
		return text.Length;
	}

	/// <summary>WideCharToMultiByte with no output buffer (size query).</summary>
	internal static unsafe int a(uint page, uint flags, char* source, int length, int target, int size, int defaultChar, int usedDefault) =>
		a(page, flags, source, length, (sbyte*)target, size, defaultChar, usedDefault);

	/// <summary>WideCharToMultiByte; unmappable characters become '?'.</summary>
	internal static unsafe int a(uint page, uint flags, char* source, int length, sbyte* target, int size, int defaultChar, int usedDefault)
	{
		if (source == null) return Kernel.Fail(87);
		if (length < 0) { length = 0; while (source[length] != 0) length++; length++; }
		byte[] bytes = Kernel.Code(page).GetBytes(new string(source, 0, length));
		if (size == 0) return bytes.Length;
		if (size < bytes.Length) return Kernel.Fail(122);
		for (int i = 0; i < bytes.Length; i++) target[i] = (sbyte)bytes[i];
		return bytes.Length;
	}

	/// <summary>
	/// IsTextUnicode(data, length, null): a UTF-16LE byte-order mark, or an even length whose high
	/// bytes are mostly zero while no low byte is, counts as Unicode.
	/// </summary>
	internal static unsafe int a(byte* data, int length, int result)
	{
		if (data == null || length < 2) return 0;
		if (data[0] == 0xFF && data[1] == 0xFE) return 1;
		if (data[0] == 0xFE && data[1] == 0xFF || (length & 1) != 0) return 0;
		int chars = length / 2, high = 0;
		for (int i = 0; i < chars; i++)
		{
			if (data[2 * i] == 0) return 0;
			if (data[2 * i + 1] == 0) high++;
		}
		return high * 2 >= chars ? 1 : 0;
	}

	/// <summary>
	/// FormatMessageW: FROM_STRING (0x400) or FROM_SYSTEM (0x1000, the texts in Kernel.Messages);
	/// inserts %1..%99 take the 4-byte argument slots as strings unless IGNORE_INSERTS (0x200);
	/// ALLOCATE_BUFFER (0x100) stores a new block at *buffer. Returns the length without the NUL.
	/// </summary>
	internal static unsafe uint a(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, sbyte** arguments)
	{
		string format;
		if ((flags & 0x400) != 0) format = Native.Str((char*)source);
		else if ((flags & 0x1000) != 0 && Kernel.Messages.TryGetValue(messageId, out string m)) format = m + "\r\n";
		else return (uint)Kernel.Fail(317);
		StringBuilder s = new StringBuilder();
		for (int i = 0; i < format.Length; i++)
		{
			char ch = format[i];
			if (ch != '%' || i + 1 == format.Length || (flags & 0x200) != 0 && char.IsDigit(format[i + 1])) { s.Append(ch); continue; }
			ch = format[++i];
			if (ch == '0') break;
			if (ch == 'n') s.Append("\r\n");
			else if (ch == 'r') s.Append('\r');
			else if (ch == 't') s.Append('\t');
			else if (!char.IsDigit(ch)) s.Append(ch);
			else
			{
				int n = ch - '0';
				if (i + 1 < format.Length && char.IsDigit(format[i + 1])) n = n * 10 + format[++i] - '0';
				string spec = "s";
				if (i + 1 < format.Length && format[i + 1] == '!') { int e = format.IndexOf('!', i + 2); spec = format.Substring(i + 2, e - i - 2); i = e; }
				int slot = arguments == null ? 0 : ((int*)arguments)[n - 1];
				s.Append(spec.EndsWith("s") ? Native.Str((char*)slot) : spec.EndsWith("x") ? slot.ToString("x") : spec.EndsWith("X") ? slot.ToString("X") : spec.EndsWith("u") ? ((uint)slot).ToString() : slot.ToString());
			}
		}
		if ((flags & 0x100) != 0)
		{
			char* block = (char*)Native.Alloc((uint)Math.Max(s.Length + 1, (int)size) * 2);
			*(int*)buffer = (int)block;
			buffer = block;
			size = (uint)s.Length + 1;
		}
		return Kernel.Out(s.ToString(), buffer, (int)size) == 0 ? 0u : (uint)s.Length;
	}

	/// <summary>GetDateFormatW size query (no buffer).</summary>
	internal static unsafe int a(uint locale, uint flags, int date, int format, int buffer, int size) =>
		a(locale, flags, date, format, (char*)buffer, size);

	/// <summary>
	/// GetDateFormatW(locale, flags, SYSTEMTIME* or 0 for today, picture or 0, buffer, size): the
	/// user's short date (DATE_LONGDATE 2: long date). Returns chars with the NUL.
	/// </summary>
	internal static unsafe int a(uint locale, uint flags, int date, int format, char* buffer, int size)
	{
		DateTime when = Kernel.Now();
		if (date != 0)
		{
			ushort* t = (ushort*)date;
			when = new DateTime(t[0], t[1], t[3]);
		}
		DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
		string picture = format != 0 ? new string((char*)format) : (flags & 2) != 0 ? info.LongDatePattern : info.ShortDatePattern;
		return Kernel.Out(when.ToString(picture, info), buffer, size);
	}

	/// <summary>The lock bracket around a shared field: one thread runs the program here, so there is nothing to wait for.</summary>
	internal static unsafe void c(La* lk) { }

	internal static unsafe void b(La* lk) { }
}
