// Stand-in for the Windows window manager's state and for the MFC dispatch tables: the window
// table, the posted-message queue, timers and the stand-in clock, focus and capture, and the
// registries that hold the program's class tables (vtables) and message maps as native blocks
// whose first int indexes a managed table.
using System;
using System.Collections.Generic;

/// <summary>One window: a control, dialog, page or sheet.</summary>
internal sealed class Wnd
{
	public int Handle, Parent, Id, Owner; // Owner: the program's CWnd* for this window, 0 if none
	public string Class = "", Text = "";
	public uint Style, ExStyle;
	public int Left, Top, Right, Bottom;
	public bool Visible, Enabled = true;
	public List<Item> Items = new List<Item>();
	public List<Item> Columns = new List<Item>();
	public int Sel = -1, Check, Limit;
	public int UserData, Result;
	public Dictionary<string, int> Extra = new Dictionary<string, int>();
}

/// <summary>One item of a list box, combo box, list view row, header item, tab or menu item.</summary>
internal sealed class Item
{
	public string Text = "";
	public int Data, Height, State, Image, Width, Id, Format, SubMenu;
	public List<string> Sub = new List<string>();
}

internal struct Msg
{
	public int Hwnd;
	public uint Message;
	public int WParam, LParam;
}

internal sealed class Timer
{
	public int Hwnd, Id, Interval;
	public long Due;
}

internal static class Host
{
	public static readonly Dictionary<int, Wnd> Windows = new Dictionary<int, Wnd>();
	public static readonly Queue<Msg> Queue = new Queue<Msg>();
	public static readonly List<Timer> Timers = new List<Timer>();
	public static long Clock;
	public static int Focus, Capture, Active;
	static int nextHandle = 0x10000;

	/// <summary>Runs a control's own behaviour for a message; null when the control does not handle it.</summary>
	public static Func<Wnd, uint, int, int, int?> ControlProc = (w, m, wp, lp) => null;

	/// <summary>Hands a message to the window's CWnd through the program's message map (set by the MFC stand-in).</summary>
	public static Func<Wnd, uint, int, int, int> Dispatch = (w, m, wp, lp) => 0;

	public static Wnd Get(int hwnd) => Windows.TryGetValue(hwnd, out Wnd w) ? w : null;

	public static Wnd Create(string cls, int parent, int id, uint style, string text, int owner)
	{
		Wnd w = new Wnd { Handle = nextHandle += 4, Class = cls, Parent = parent, Id = id, Style = style, Text = text ?? "", Owner = owner };
		w.Visible = (style & 0x10000000u) != 0;
		w.Enabled = (style & 0x08000000u) == 0;
		Windows[w.Handle] = w;
		return w;
	}

	public static IEnumerable<Wnd> Children(int parent)
	{
		foreach (Wnd w in Windows.Values) if (w.Parent == parent) yield return w;
	}

	public static void Destroy(int hwnd)
	{
		List<Wnd> kids = new List<Wnd>(Children(hwnd));
		foreach (Wnd k in kids) Destroy(k.Handle);
		Windows.Remove(hwnd);
		Timers.RemoveAll(t => t.Hwnd == hwnd);
		if (Focus == hwnd) Focus = 0;
		if (Capture == hwnd) Capture = 0;
	}

	public static int Send(int hwnd, uint msg, int wParam, int lParam)
	{
		Wnd w = Get(hwnd);
		if (w == null) return 0;
		int? r = ControlProc(w, msg, wParam, lParam);
		return r ?? Dispatch(w, msg, wParam, lParam);
	}

	public static void Post(int hwnd, uint msg, int wParam, int lParam) =>
		Queue.Enqueue(new Msg { Hwnd = hwnd, Message = msg, WParam = wParam, LParam = lParam });

	/// <summary>Delivers every posted message, then returns.</summary>
	public static void Pump()
	{
		while (Queue.Count > 0)
		{
			Msg m = Queue.Dequeue();
			Send(m.Hwnd, m.Message, m.WParam, m.LParam);
		}
	}

	/// <summary>Advances the stand-in clock, firing WM_TIMER for each timer that falls due.</summary>
	public static void Tick(int ms)
	{
		long end = Clock + ms;
		while (true)
		{
			Timer next = null;
			foreach (Timer t in Timers) if (t.Due <= end && (next == null || t.Due < next.Due)) next = t;
			if (next == null) break;
			Clock = next.Due;
			next.Due += Math.Max(1, next.Interval);
			Send(next.Hwnd, 0x0113, next.Id, 0);
			Pump();
		}
		Clock = end;
	}
}

/// <summary>A virtual function of the program's classes: (this, arg1, arg2, arg3) -> result.</summary>
internal delegate int Virtual(int self, int a, int b, int c);

/// <summary>A class table: the virtuals a class holds itself; the rest come from its base.</summary>
internal sealed class ClassTable
{
	public string Name;
	public ClassTable Base;
	public Dictionary<string, Virtual> V = new Dictionary<string, Virtual>();
	public int Block;
}

/// <summary>
/// The class tables. A constructor writes Vt.Of(table) at offset 0 of its object; Vt.Find walks
/// from the object's class to its bases for a virtual by name (GetRuntimeClass, GetMessageMap,
/// OnInitDialog, DoDataExchange, PreTranslateMessage, OnSetActive, OnKillActive, OnWizardNext,
/// OnWizardBack, OnWizardFinish, Serialize, PreSubclassWindow, MeasureItem, DrawItem, OnOK,
/// OnCancel, Destroy, ...).
/// </summary>
internal static unsafe class Vt
{
	public static readonly List<ClassTable> All = new List<ClassTable>();

	public static int Of(ClassTable table)
	{
		if (table.Block == 0)
		{
			All.Add(table);
			int* block = (int*)Native.Alloc(8);
			block[0] = All.Count - 1;
			table.Block = (int)block;
		}
		return table.Block;
	}

	public static ClassTable Table(int self)
	{
		if (self == 0) return null;
		int block = *(int*)self;
		if (block == 0) return null;
		int index = *(int*)block;
		return index >= 0 && index < All.Count && All[index].Block == block ? All[index] : null;
	}

	public static Virtual Find(int self, string name)
	{
		for (ClassTable t = Table(self); t != null; t = t.Base)
			if (t.V.TryGetValue(name, out Virtual v)) return v;
		return null;
	}

	/// <summary>Calls a virtual if the object's class has one; otherwise returns fallback.</summary>
	public static int Call(int self, string name, int a = 0, int b = 0, int c = 0, int fallback = 0)
	{
		Virtual v = Find(self, name);
		return v != null ? v(self, a, b, c) : fallback;
	}
}

/// <summary>A message-map handler: (this, wParam, lParam) -> result.</summary>
internal delegate int Handler(int self, int wParam, int lParam);

internal struct MapEntry
{
	public uint Msg;
	public int Code, First, Last;
	public Handler Run;
}

/// <summary>
/// Message maps as native blocks {int base map, int index of the entry list}. The program's
/// getters build theirs once with Maps.Make; the stand-in's dispatch walks them with Maps.Find.
/// WM_COMMAND matches Code = HIWORD(wParam) and First..Last = LOWORD(wParam); WM_NOTIFY matches
/// the NMHDR's code and idFrom; other messages match Msg alone (Code and the id range 0).
/// </summary>
internal static unsafe class Maps
{
	public static readonly List<MapEntry[]> All = new List<MapEntry[]>();

	public static int Make(int baseMap, params MapEntry[] entries)
	{
		All.Add(entries);
		int* block = (int*)Native.Alloc(8);
		block[0] = baseMap;
		block[1] = All.Count - 1;
		return (int)block;
	}

	public static MapEntry On(uint msg, Handler run) => new MapEntry { Msg = msg, Run = run };

	public static MapEntry Command(int id, Handler run, int code = 0) => new MapEntry { Msg = 0x0111, Code = code, First = id, Last = id, Run = run };

	public static MapEntry Notify(int id, int code, Handler run) => new MapEntry { Msg = 0x004E, Code = code, First = id, Last = id, Run = run };

	public static bool Find(int map, uint msg, int code, int id, out MapEntry found)
	{
		for (int m = map; m != 0; m = *(int*)m)
		{
			foreach (MapEntry e in All[*(int*)(m + 4)])
			{
				if (e.Msg != msg) continue;
				if (msg == 0x0111 || msg == 0x004E)
				{
					if (e.Code != code || id < e.First || id > e.Last) continue;
				}
				found = e;
				return true;
			}
		}
		found = default;
		return false;
	}
}

/// <summary>A dialog or page template: the caption and the controls (class, id, style, text).</summary>
internal sealed class Template
{
	public string Caption = "";
	public List<(string Class, int Id, uint Style, string Text)> Controls = new List<(string, int, uint, string)>();

	public Template Add(string cls, int id, uint style = 0x50000000u, string text = "")
	{
		Controls.Add((cls, id, style, text));
		return this;
	}
}

/// <summary>The program's dialog templates by id, registered by Module1.LoadResources.</summary>
internal static class Templates
{
	public static readonly Dictionary<int, Template> All = new Dictionary<int, Template>();
	static bool loaded;

	public static Template Get(int id)
	{
		if (!loaded)
		{
			loaded = true;
			Module1.LoadResources();
		}
		return All.TryGetValue(id, out Template t) ? t : null;
	}
}

/// <summary>
/// The class tables of the library classes that the program's classes derive from. The MFC
/// stand-in fills their virtuals; the program's tables name them as Base.
/// </summary>
internal static partial class Lib
{
	public static readonly ClassTable CObject = new ClassTable { Name = "CObject" };
	public static readonly ClassTable CCmdTarget = new ClassTable { Name = "CCmdTarget", Base = CObject };
	public static readonly ClassTable CWinApp = new ClassTable { Name = "CWinApp", Base = CCmdTarget };
	public static readonly ClassTable CWnd = new ClassTable { Name = "CWnd", Base = CCmdTarget };
	public static readonly ClassTable CDialog = new ClassTable { Name = "CDialog", Base = CWnd };
	public static readonly ClassTable CPropertyPage = new ClassTable { Name = "CPropertyPage", Base = CDialog };
	public static readonly ClassTable CPropertySheet = new ClassTable { Name = "CPropertySheet", Base = CWnd };
	public static readonly ClassTable CButton = new ClassTable { Name = "CButton", Base = CWnd };
	public static readonly ClassTable CStatic = new ClassTable { Name = "CStatic", Base = CWnd };
	public static readonly ClassTable CEdit = new ClassTable { Name = "CEdit", Base = CWnd };
	public static readonly ClassTable CListBox = new ClassTable { Name = "CListBox", Base = CWnd };
	public static readonly ClassTable CComboBox = new ClassTable { Name = "CComboBox", Base = CWnd };
	public static readonly ClassTable CListCtrl = new ClassTable { Name = "CListCtrl", Base = CWnd };
	public static readonly ClassTable CHeaderCtrl = new ClassTable { Name = "CHeaderCtrl", Base = CWnd };
	public static readonly ClassTable CTabCtrl = new ClassTable { Name = "CTabCtrl", Base = CWnd };
}
