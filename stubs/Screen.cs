// Stand-in for the display, mouse and keyboard: prints the visible window tree as text and runs
// input lines (click, select, type, key, check, page, tick, show, close) against the controls of
// the active top-level window; "net NAME BSSID RSSI CHANNEL SECURITY" puts a network in the adapter's range.
using System;
using System.Collections.Generic;
using System.Text;

internal static unsafe class Screen
{
	static readonly Dictionary<string, int> vk = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
	{
		["Left"] = 37, ["Right"] = 39, ["Up"] = 38, ["Down"] = 40, ["Enter"] = 13, ["Esc"] = 27, ["Tab"] = 9, ["PgUp"] = 33, ["PgDn"] = 34, ["Space"] = 32, ["Delete"] = 46, ["F1"] = 112,
	};

	static List<Wnd> Sorted(IEnumerable<Wnd> ws)
	{
		List<Wnd> l = new List<Wnd>(ws);
		l.Sort((a, b) => a.Handle.CompareTo(b.Handle));
		return l;
	}

	/// <summary>Host.Active if it is a live visible window, else the last visible top-level window.</summary>
	public static Wnd Top()
	{
		Wnd a = Host.Get(Host.Active);
		if (a != null && a.Visible) { while (a.Parent != 0 && Host.Get(a.Parent) != null) a = Host.Get(a.Parent); return a; }
		Wnd last = null;
		foreach (Wnd w in Sorted(Host.Windows.Values)) if (w.Parent == 0 && w.Visible) last = w;
		return last;
	}

	/// <summary>The visible control with the id in the window's tree, depth first.</summary>
	public static Wnd Find(Wnd root, int id)
	{
		if (root == null) return null;
		foreach (Wnd c in Sorted(Host.Children(root.Handle)))
		{
			if (!c.Visible) continue;
			if (c.Id == id) return c;
			Wnd f = Find(c, id);
			if (f != null) return f;
		}
		return null;
	}

	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		foreach (Wnd w in Sorted(Host.Windows.Values))
		{
			if (w.Parent != 0 || !w.Visible) continue;
			sb.Append("[").Append(w.Text).Append("]").Append(w.Handle == Host.Active ? " (active)" : "").Append('\n');
			Tree(sb, w, 1);
		}
		return sb.ToString();
	}

	static void Tree(StringBuilder sb, Wnd p, int depth)
	{
		foreach (Wnd c in Sorted(Host.Children(p.Handle)))
		{
			if (!c.Visible) continue;
			string k = Controls.Kind(c);
			sb.Append(' ', depth * 2).Append(c.Class).Append(' ').Append(c.Id);
			if (c.Text.Length > 0) sb.Append(" \"").Append((c.Style & 0x20u) != 0 && k == "edit" ? new string('*', c.Text.Length) : c.Text).Append('"');
			if (!c.Enabled) sb.Append(" disabled");
			if (k == "btn" && c.Check != 0) sb.Append(c.Check == 2 ? " indeterminate" : " checked");
			if (Host.Focus == c.Handle) sb.Append(" focused");
			if (c.Sel >= 0 && (k == "lb" || k == "cb" || k == "cbex" || k == "tab")) sb.Append(" selected=").Append(c.Sel);
			sb.Append('\n');
			if (k == "lv" && c.Columns.Count > 0)
			{
				sb.Append(' ', depth * 2 + 2).Append("|");
				foreach (Item col in c.Columns) sb.Append(' ').Append(col.Text).Append(" |");
				sb.Append('\n');
			}
			if (k == "lb" || k == "cb" || k == "cbex" || k == "lv" || k == "tab" || k == "sb")
				for (int i = 0; i < c.Items.Count; i++)
				{
					Item it = c.Items[i];
					sb.Append(' ', depth * 2 + 2).Append(i).Append(": ").Append(it.Text);
					foreach (string s in it.Sub) sb.Append(" | ").Append(s);
					if (k == "lv" && (it.State & 2) != 0 || k != "lv" && i == c.Sel && k != "sb") sb.Append(" *");
					if (k == "lv" && (it.State & 0xF000) == 0x2000) sb.Append(" [x]");
					sb.Append('\n');
				}
			Tree(sb, c, depth + 1);
		}
	}

	/// <summary>Runs one input line, then delivers the posted messages; false on "close".</summary>
	public static bool Input(string line)
	{
		Controls.Install();
		string[] p = (line ?? "").Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return true;
		Wnd top = Top(), c = p.Length > 1 && int.TryParse(p[1], out int id) ? Find(top, id) : null;
		switch (p[0].ToLowerInvariant())
		{
			case "close": return false;
			case "show": Console.Write(Show()); break;
			case "tick": Host.Tick(int.Parse(p[1])); break;
			case "net": if (!Adapter.Add(line.Trim())) Console.WriteLine("refused: net NAME BSSID RSSI CHANNEL SECURITY"); break;
			case "click":
			case "check":
				if (c == null || !c.Enabled) { Console.WriteLine("no enabled control " + (p.Length > 1 ? p[1] : "")); break; }
				if (Controls.Kind(c) == "btn") Controls.Click(c); else Controls.Command(c, 0);
				break;
			case "select":
				{
					if (c == null || p.Length < 3) break;
					int n = int.Parse(p[2]);
					string k = Controls.Kind(c);
					if (k == "lv")
					{
						for (int i = 0; i < c.Items.Count; i++) if (i != n) Controls.SetState(c, i, 0, 3);
						Controls.SetState(c, n, 3, 3);
					}
					else if (k == "tab")
					{
						int* nm = (int*)Native.Alloc(12);
						nm[0] = c.Handle; nm[1] = c.Id; nm[2] = -552; // TCN_SELCHANGING
						Host.Send(c.Parent, 0x004E, c.Id, (int)nm);
						// The new tab is taken even when the parent answers TCN_SELCHANGING with
						// nonzero, unlike a real tab control, where that answer keeps the old tab
						// selected.
						c.Sel = n;
						nm[2] = -551; // TCN_SELCHANGE
						Host.Send(c.Parent, 0x004E, c.Id, (int)nm);
						Native.Free(nm);
					}
					else if (n >= 0 && n < c.Items.Count)
					{
						Host.Send(c.Handle, k == "lb" ? 0x0186u : 0x014Eu, n, 0);
						Controls.Command(c, 1); // LBN_SELCHANGE / CBN_SELCHANGE
					}
					break;
				}
			case "type":
				{
					if (c == null) break;
					string text = p.Length > 2 ? p[2] : "";
					if (c.Limit > 0 && text.Length > c.Limit) text = text.Substring(0, c.Limit);
					char* t = Native.Text(text);
					// The whole text is replaced in one WM_SETTEXT, followed by one change
					// notification, unlike real typing, which edits at the caret one WM_CHAR at a
					// time.
					Host.Send(c.Handle, 0x000C, 0, (int)t);
					Native.Free(t);
					c.Extra["modified"] = 1;
					Controls.Command(c, Controls.Kind(c) == "cb" || Controls.Kind(c) == "cbex" ? 5 : 0x300); // CBN_EDITCHANGE / EN_CHANGE
					break;
				}
			case "key":
				{
					if (c == null || p.Length < 3) break;
					string name = p[2];
					List<int> held = new List<int>();
					while (true)
					{
						if (name.StartsWith("Shift+", StringComparison.OrdinalIgnoreCase)) { held.Add(16); name = name.Substring(6); }
						else if (name.StartsWith("Ctrl+", StringComparison.OrdinalIgnoreCase)) { held.Add(17); name = name.Substring(5); }
						else break;
					}
					int key = vk.TryGetValue(name, out int v) ? v : name.Length == 1 ? char.ToUpperInvariant(name[0]) : 0;
					if (key == 112) // F1 in a dialog: the help command (ID_HELP) goes to the page that holds the control, else the sheet
					{
						int d = c.Parent;
						while (d != top.Handle && Host.Get(d).Parent != top.Handle) d = Host.Get(d).Parent;
						Host.Send(d, 0x0111, 0xE146, 0);
						break;
					}
					// Shift and Ctrl are only marked as held for GetKeyState; no key-down or
					// key-up messages are sent for the modifiers themselves, unlike a real
					// keyboard.
					foreach (int h in held) User.Keys.Add(h);
					Host.Focus = c.Handle;
					Mfc.Input(c.Handle, 0x0100, key, 1);
					Host.Pump();
					Mfc.Input(c.Handle, 0x0101, key, unchecked((int)0xC0000001));
					foreach (int h in held) User.Keys.Remove(h);
					break;
				}
			case "page":
				if (top != null && p.Length > 1) Host.Send(top.Handle, 0x0465, int.Parse(p[1]), 0); // PSM_SETCURSEL
				break;
			default: Console.WriteLine("unknown input: " + line); break;
		}
		Host.Pump();
		return true;
	}
}
