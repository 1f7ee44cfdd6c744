// Stand-in for the behaviour of the Windows common and standard controls (user32/comctl32): list
// box, combo box (and the extended combo), edit, button, static, list view, header, tab control,
// status bar, progress bar, tooltip, and the property-sheet messages; plus the text messages every
// window answers. Structs (LVITEMW, LVCOLUMNW, HDITEMW, TCITEMW, COMBOBOXEXITEMW, NMLISTVIEW) are
// read and written at their 32-bit offsets. What a control does not handle returns null, so
// Host.Send hands it to the program's window (Host.Dispatch).
using System;
using System.Collections.Generic;

internal static unsafe class Controls
{
	static bool installed;

	public static void Install()
	{
		if (installed) return;
		installed = true;
		Host.ControlProc = Proc;
	}

	public static string Kind(Wnd w)
	{
		string c = w.Class.ToLowerInvariant();
		if (c.Contains("listview")) return "lv";
		if (c.Contains("header")) return "hdr";
		if (c.Contains("tabcontrol")) return "tab";
		if (c.Contains("comboboxex")) return "cbex";
		if (c.Contains("combobox")) return "cb";
		if (c.Contains("listbox")) return "lb";
		if (c.Contains("status")) return "sb";
		if (c.Contains("progress")) return "pb";
		if (c.Contains("tooltip")) return "tt";
		if (c == "edit" || c.Contains("richedit")) return "edit";
		if (c == "button") return "btn";
		if (c == "static") return "static";
		return "wnd";
	}

	static int X(Wnd w, string k, int d = 0) => w.Extra.TryGetValue(k, out int v) ? v : d;

	static string Str(int p) => Native.Str((char*)p);

	/// <summary>Copies text to a caller's buffer (cap characters with the NUL; cap &lt; 0 = no limit): the length copied.</summary>
	public static int Copy(string s, int buf, int cap = -1)
	{
		if (buf == 0) return s.Length;
		int n = cap < 0 ? s.Length : Math.Max(0, Math.Min(s.Length, cap - 1));
		char* p = (char*)buf;
		for (int i = 0; i < n; i++) p[i] = s[i];
		if (cap != 0) p[n] = '\0';
		return n;
	}

	public static void Command(Wnd w, int code)
	{
		if (w.Parent != 0) Host.Send(w.Parent, 0x0111, (code << 16) | (w.Id & 0xFFFF), w.Handle);
	}

	/// <summary>Sends the parent LVN_ITEMCHANGED (-101) with an NMLISTVIEW built in native memory.</summary>
	public static void Changed(Wnd w, int row, int oldState, int newState)
	{
		if (w.Parent == 0 || oldState == newState) return;
		int* nm = (int*)Native.Alloc(44);
		nm[0] = w.Handle; nm[1] = w.Id; nm[2] = -101; nm[3] = row; nm[4] = 0;
		nm[5] = newState; nm[6] = oldState; nm[7] = 8; nm[10] = row >= 0 && row < w.Items.Count ? w.Items[row].Data : 0;
		Host.Send(w.Parent, 0x004E, w.Id, (int)nm);
		Native.Free(nm);
	}

	/// <summary>Sets a list-view row's state under mask, notifying the parent.</summary>
	public static void SetState(Wnd w, int row, int state, int mask)
	{
		if (row < 0 || row >= w.Items.Count) return;
		Item it = w.Items[row];
		int old = it.State, now = (old & ~mask) | (state & mask);
		if ((mask & 1) != 0 && (now & 1) != 0) foreach (Item o in w.Items) if (o != it) o.State &= ~1;
		it.State = now;
		if ((now & 2) != 0 && (X(w, "ex") & 4) == 0 && (w.Style & 4) != 0) // LVS_SINGLESEL
			for (int i = 0; i < w.Items.Count; i++) if (i != row && (w.Items[i].State & 2) != 0) SetState(w, i, 0, 2);
		if ((now & 2) != 0) w.Extra["mark"] = row;
		Changed(w, row, old, now);
	}

	public static int? Proc(Wnd w, uint m, int wp, int lp)
	{
		switch (m)
		{
			case 0x000C: w.Text = Str(lp) ?? ""; if (Kind(w) == "edit") w.Extra["modified"] = 0; return 1; // WM_SETTEXT (clears an edit's modify flag)
			case 0x000D: return Copy(w.Text, lp, wp); // WM_GETTEXT
			case 0x000E: return w.Text.Length; // WM_GETTEXTLENGTH
			case 0x000B: w.Extra["redraw"] = wp; return 0; // WM_SETREDRAW
			case 0x0030: w.Extra["font"] = wp; return 0; // WM_SETFONT
			case 0x0031: return X(w, "font"); // WM_GETFONT
			case 0x0080: { int old = X(w, wp != 0 ? "bigicon" : "icon"); w.Extra[wp != 0 ? "bigicon" : "icon"] = lp; return old; } // WM_SETICON
			case 0x0028: // WM_NEXTDLGCTL: lParam 1 = wParam is the control
				if (lp != 0 && Host.Get(wp) != null) Module1.b(wp);
				return 0;
		}
		if (m >= 0x0465 && m <= 0x0476) return Sheet(w, m, wp, lp);
		switch (Kind(w))
		{
			case "lb": return List(w, m, wp, lp, false);
			case "cb": return List(w, m, wp, lp, true);
			case "cbex": return ComboEx(w, m, wp, lp);
			case "edit": return Edit(w, m, wp, lp);
			case "btn": return Button(w, m, wp, lp);
			case "static": if (m == 0x0170 || m == 0x0172) { int old = X(w, "image"); w.Extra["image"] = m == 0x0170 ? wp : lp; return old; } return null; // STM_SETICON/SETIMAGE
			case "lv": return ListView(w, m, wp, lp);
			case "hdr": return Header(w, m, wp, lp);
			case "tab": return Tab(w, m, wp, lp);
			case "sb": return Status(w, m, wp, lp);
			case "pb": return Progress(w, m, wp, lp);
			case "tt": return Tip(w, m, wp, lp);
		}
		return null;
	}

	// ---- property sheet (PSM_*): kept on the sheet window; page changes go on to the sheet's CWnd
	static int? Sheet(Wnd w, uint m, int wp, int lp)
	{
		if (w.Owner != 0 && Sheets.Is(w.Owner)) return null; // an MFC sheet: Sheets.Message answers
		switch (m)
		{
			case 0x0470: w.Extra["wizbuttons"] = lp; return 0; // PSM_SETWIZBUTTONS
			case 0x0468: w.Extra["changed"] = 1; return 0; // PSM_CHANGED
			case 0x046D: w.Extra["changed"] = 0; return 0; // PSM_UNCHANGED
			case 0x046B: w.Extra["canceltoclose"] = 1; return 0;
			case 0x046F: w.Text = Str(lp) ?? w.Text; return 0; // PSM_SETTITLE
			case 0x0473: w.Extra["finishtext"] = 1; return 0; // PSM_SETFINISHTEXT
			case 0x0474: // PSM_GETTABCONTROL
				foreach (Wnd c in Host.Children(w.Handle)) if (Kind(c) == "tab") return c.Handle;
				return null;
		}
		return null; // PSM_SETCURSEL, PSM_PRESSBUTTON, ...: the sheet's own window
	}

	// ---- list box (LB_*) and combo box (CB_*)
	static int? List(Wnd w, uint m, int wp, int lp, bool combo)
	{
		List<Item> it = w.Items;
		if (combo) m = m switch
		{
			0x143 => 0x180, 0x144 => 0x182, 0x146 => 0x18B, 0x147 => 0x188, 0x148 => 0x189, 0x149 => 0x18A, 0x14A => 0x181,
			0x14B => 0x184, 0x14C => 0x18F, 0x14D => 0x18C, 0x14E => 0x186, 0x150 => 0x199, 0x151 => 0x19A, 0x153 => 0x1A0, 0x154 => 0x1A1, 0x158 => 0x1A2, _ => m
		};
		switch (m)
		{
			// Always appends at the end, so a list with LBS_SORT or CBS_SORT keeps insertion order
			// here, unlike Windows, which puts an added string in its sorted place.
			case 0x180: it.Add(new Item { Text = Str(lp) ?? "", Height = Measure(w, it.Count, lp, combo) }); return it.Count - 1; // ADDSTRING
			case 0x181: // INSERTSTRING
				{
					int at = wp < 0 || wp > it.Count ? it.Count : wp;
					it.Insert(at, new Item { Text = Str(lp) ?? "", Height = Measure(w, at, lp, combo) });
					if (w.Sel >= at) w.Sel++;
					return at;
				}
			case 0x182: // DELETESTRING
				if (wp < 0 || wp >= it.Count) return -1;
				it.RemoveAt(wp);
				if (w.Sel == wp) w.Sel = -1; else if (w.Sel > wp) w.Sel--;
				return it.Count;
			case 0x184: it.Clear(); w.Sel = -1; if (combo) w.Text = ""; return 0; // RESETCONTENT
			case 0x18B: return it.Count; // GETCOUNT
			case 0x188: return w.Sel; // GETCURSEL
			case 0x186: // SETCURSEL
				w.Sel = wp >= 0 && wp < it.Count ? wp : -1;
				if (combo) w.Text = w.Sel >= 0 ? it[w.Sel].Text : "";
				return wp >= 0 && wp < it.Count ? wp : -1;
			// Keeps a single selected index: in Windows lParam -1 selects or deselects every item
			// of a multiple-selection list, while here selecting with -1 leaves nothing selected.
			case 0x185: if (wp != 0) w.Sel = lp; else if (w.Sel == lp) w.Sel = -1; return 0; // LB_SETSEL
			case 0x189: return wp >= 0 && wp < it.Count ? Copy(it[wp].Text, lp) : -1; // GETTEXT
			case 0x18A: return wp >= 0 && wp < it.Count ? it[wp].Text.Length : -1; // GETTEXTLEN
			case 0x199: return wp >= 0 && wp < it.Count ? it[wp].Data : -1; // GETITEMDATA
			case 0x19A: if (wp < 0 || wp >= it.Count) return -1; it[wp].Data = lp; return 0; // SETITEMDATA
			case 0x18F: case 0x1A2: // FINDSTRING (prefix), FINDSTRINGEXACT; after wp, wrapping
				{
					string s = Str(lp) ?? "";
					for (int k = 1; k <= it.Count; k++)
					{
						int i = ((wp < 0 ? -1 : wp) + k) % it.Count;
						if (m == 0x1A2 ? string.Equals(it[i].Text, s, StringComparison.OrdinalIgnoreCase) : it[i].Text.StartsWith(s, StringComparison.OrdinalIgnoreCase)) return i;
					}
					return -1;
				}
			case 0x1A0: // SETITEMHEIGHT (-1 = the edit part)
				if (wp < 0 || it.Count == 0) w.Extra[wp < 0 ? "editheight" : "itemheight"] = lp & 0xFFFF;
				else if (wp < it.Count) it[wp].Height = lp & 0xFFFF; else return -1;
				return 0;
			case 0x1A1: return wp < 0 ? X(w, "editheight", 20) : wp < it.Count ? it[wp].Height : it.Count == 0 ? X(w, "itemheight", 16) : -1;
			case 0x198: // LB_GETITEMRECT
				{
					if (wp < 0 || wp >= it.Count) return -1;
					int top = 0;
					for (int i = X(w, "top"); i < wp; i++) top += it[i].Height;
					User.Put((RECT*)lp, 0, top, w.Right - w.Left, top + it[wp].Height);
					return 0;
				}
			case 0x18C: // SELECTSTRING: FINDSTRING, then SETCURSEL on a match
				{
					int i = List(w, 0x18F, wp, lp, combo) ?? -1;
					return i < 0 ? -1 : List(w, 0x186, i, 0, combo);
				}
			case 0x0303: if (combo) w.Text = ""; return 0; // WM_CLEAR: the edit part's text (the stand-in keeps no selection)
			// The tab stops are not stored here; Windows keeps them for a list with
			// LBS_USETABSTOPS.
			case 0x192: return 1; // LB_SETTABSTOPS
			case 0x142: w.Extra["editsel"] = lp; return 1; // CB_SETEDITSEL
			case 0x141: w.Limit = wp; return 1; // CB_LIMITTEXT
			case 0x15F: return X(w, "droppedwidth", w.Right - w.Left); // CB_GETDROPPEDWIDTH
			case 0x160: w.Extra["droppedwidth"] = wp; return wp; // CB_SETDROPPEDWIDTH
			case 0x14F: w.Extra["dropped"] = wp; return 1; // CB_SHOWDROPDOWN
			case 0x157: return X(w, "dropped"); // CB_GETDROPPEDSTATE
			case 0x155: w.Extra["extui"] = wp; return 0;
			case 0x156: return X(w, "extui");
		}
		return null;
	}

	/// <summary>An item's height: the default, or for an owner-draw-variable list (style 0x20) what the parent's WM_MEASUREITEM gives.</summary>
	static int Measure(Wnd w, int index, int data, bool combo)
	{
		int h = X(w, "itemheight", 16);
		if ((w.Style & 0x20u) == 0 || w.Parent == 0) return h;
		int* s = (int*)Native.Alloc(24); // MEASUREITEMSTRUCT: CtlType, CtlID, itemID, itemWidth, itemHeight, itemData
		s[0] = combo ? 3 : 2; s[1] = w.Id; s[2] = index; s[4] = h; s[5] = data;
		Host.Send(w.Parent, 0x002C, w.Id, (int)s);
		h = s[4];
		Native.Free(s);
		return h;
	}

	// ---- extended combo (CBEM_*): items with image, selected image, overlay, indent and lParam
	static int? ComboEx(Wnd w, uint m, int wp, int lp)
	{
		int* x = (int*)lp;
		switch (m)
		{
			case 0x040B: // CBEM_INSERTITEMW
				{
					int at = x[1] < 0 || x[1] > w.Items.Count ? w.Items.Count : x[1];
					Item it = new Item { Height = X(w, "itemheight", 16) };
					w.Items.Insert(at, it);
					ExItem(it, x, true);
					return at;
				}
			case 0x040C: case 0x040D: // CBEM_SETITEMW, CBEM_GETITEMW
				{
					int i = x[1] < 0 ? w.Sel : x[1];
					if (i < 0 || i >= w.Items.Count) return 0;
					ExItem(w.Items[i], x, m == 0x040C);
					if (m == 0x040C && i == w.Sel) w.Text = w.Items[i].Text;
					return 1;
				}
			case 0x0402: { int old = X(w, "imagelist"); w.Extra["imagelist"] = lp; return old; } // CBEM_SETIMAGELIST
			case 0x0403: return X(w, "imagelist");
			case 0x0406: case 0x0407: return null; // GETCOMBOCONTROL / GETEDITCONTROL: the program's own
			case 0x0408: case 0x040E: { int old = X(w, "ex"); w.Extra["ex"] = wp == 0 ? lp : (old & ~wp) | (lp & wp); return old; }
			case 0x0409: return X(w, "ex");
			case 0x040A: return 0; // HASEDITCHANGED
		}
		return List(w, m, wp, lp, true);
	}

	/// <summary>COMBOBOXEXITEMW: mask, iItem, pszText +8, cchTextMax +12, iImage +16, iSelectedImage +20, iOverlay +24, iIndent +28, lParam +32.</summary>
	static void ExItem(Item it, int* x, bool set)
	{
		int mask = x[0];
		if (set)
		{
			if ((mask & 1) != 0) it.Text = Str(x[2]) ?? "";
			if ((mask & 2) != 0) it.Image = x[4];
			if ((mask & 4) != 0) it.Format = x[5];
			if ((mask & 8) != 0) it.State = x[6];
			if ((mask & 0x10) != 0) it.Width = x[7];
			if ((mask & 0x20) != 0) it.Data = x[8];
			return;
		}
		if ((mask & 1) != 0) Copy(it.Text, x[2], x[3]);
		if ((mask & 2) != 0) x[4] = it.Image;
		if ((mask & 4) != 0) x[5] = it.Format;
		if ((mask & 8) != 0) x[6] = it.State;
		if ((mask & 0x10) != 0) x[7] = it.Width;
		if ((mask & 0x20) != 0) x[8] = it.Data;
	}

	// ---- edit (EM_*)
	static int? Edit(Wnd w, uint m, int wp, int lp)
	{
		switch (m)
		{
			case 0x00B0: if (wp != 0) *(int*)wp = X(w, "selstart"); if (lp != 0) *(int*)lp = X(w, "selend"); return (X(w, "selend") << 16) | X(w, "selstart"); // EM_GETSEL
			case 0x00B1: // EM_SETSEL (end -1 = to the end; start -1 = none)
				{
					int n = w.Text.Length, s = wp < 0 ? -1 : Math.Min(wp, n), e = lp < 0 || lp > n ? n : lp;
					w.Extra["selstart"] = s < 0 ? n : Math.Min(s, e); w.Extra["selend"] = s < 0 ? n : Math.Max(s, e);
					return 1;
				}
			case 0x00B6: w.Extra["firstline"] = Math.Max(0, X(w, "firstline") + lp); return 1; // EM_LINESCROLL
			case 0x00B8: return X(w, "modified"); // EM_GETMODIFY
			case 0x00B9: w.Extra["modified"] = wp; return 0; // EM_SETMODIFY
			// Counts only the lines split by newline characters; Windows also counts the lines
			// that a word-wrapping multiline edit breaks.
			case 0x00BA: return w.Text.Split('\n').Length; // EM_GETLINECOUNT
			case 0x00C2: // EM_REPLACESEL
				{
					int s = X(w, "selstart"), e = X(w, "selend");
					s = Math.Min(s, w.Text.Length); e = Math.Min(Math.Max(e, s), w.Text.Length);
					w.Text = w.Text.Substring(0, s) + (Str(lp) ?? "") + w.Text.Substring(e);
					w.Extra["selstart"] = w.Extra["selend"] = s + (Str(lp) ?? "").Length;
					return 0;
				}
			case 0x0303: return Edit(w, 0x00C2, 0, 0) ?? 0; // WM_CLEAR: the selection goes
			case 0x00C5: w.Limit = wp; return 0; // EM_LIMITTEXT
			case 0x00D5: return w.Limit == 0 ? 30000 : w.Limit; // EM_GETLIMITTEXT
			case 0x00C8: w.Extra["softbreaks"] = wp; return wp; // EM_FMTLINES
			case 0x00CC: w.Extra["password"] = wp; if (wp != 0) w.Style |= 0x20u; else w.Style &= ~0x20u; return 0; // EM_SETPASSWORDCHAR
			case 0x00D2: return X(w, "password"); // EM_GETPASSWORDCHAR
			case 0x00CF: if (wp != 0) w.Style |= 0x800u; else w.Style &= ~0x800u; return 1; // EM_SETREADONLY
		}
		return null;
	}

	// ---- button (BM_*)
	public static int BType(Wnd w) => (int)(w.Style & 0xF);

	static int? Button(Wnd w, uint m, int wp, int lp)
	{
		switch (m)
		{
			case 0x00F0: return w.Check; // BM_GETCHECK
			case 0x00F1: // BM_SETCHECK; auto radio buttons clear the others of their group
				w.Check = wp;
				// Clears every other auto radio button under the same parent, with no stop at a
				// WS_GROUP boundary; in Windows BM_SETCHECK changes only the button it is sent to.
				if (wp == 1 && BType(w) == 9) foreach (Wnd o in Host.Children(w.Parent)) if (o != w && Kind(o) == "btn" && BType(o) == 9) o.Check = 0;
				return 0;
			case 0x00F2: return w.Check | (X(w, "pushed") != 0 ? 4 : 0) | (Host.Focus == w.Handle ? 8 : 0); // BM_GETSTATE
			case 0x00F3: w.Extra["pushed"] = wp; return 0; // BM_SETSTATE
			case 0x00F4: w.Style = (w.Style & ~0xFFFFu) | (uint)(wp & 0xFFFF); if (lp != 0) User.Invalidate(w.Handle); return 0; // BM_SETSTYLE
			case 0x00F5: Click(w); return 0; // BM_CLICK
			case 0x00F7: { int old = X(w, "image"); w.Extra["image"] = lp; return old; } // BM_SETIMAGE
			case 0x00F6: return X(w, "image");
			// Always reports a zero margin, whatever margins Windows would give.
			case 0x1605: User.Put((RECT*)lp, 0, 0, 0, 0); return 1; // BCM_GETTEXTMARGIN
			case 0x1609: w.Extra["note"] = 1; w.Items.Clear(); w.Items.Add(new Item { Text = Str(lp) ?? "" }); return 1; // BCM_SETNOTE
			case 0x160C: w.Extra["shield"] = lp; return 1;
		}
		return null;
	}

	/// <summary>A click: check boxes and radio buttons change state, then BN_CLICKED goes to the parent.</summary>
	public static void Click(Wnd w)
	{
		if (!w.Enabled) return;
		int t = BType(w);
		if (t == 3) w.Check = w.Check == 0 ? 1 : 0;
		else if (t == 6) w.Check = (w.Check + 1) % 3;
		else if (t == 9) Button(w, 0x00F1, 1, 0);
		Command(w, 0);
	}

	// ---- list view (LVM_*)
	/// <summary>LVITEMW: mask, iItem +4, iSubItem +8, state +12, stateMask +16, pszText +20, cchTextMax +24, iImage +28, lParam +32, iIndent +36.</summary>
	static void LvItem(Wnd w, Item it, int* x, bool set)
	{
		int mask = x[0], sub = x[2];
		if (set)
		{
			if ((mask & 1) != 0) SetSub(it, sub, Str(x[5]) ?? "");
			if (sub != 0) return;
			if ((mask & 2) != 0) it.Image = x[7];
			if ((mask & 4) != 0) it.Data = x[8];
			if ((mask & 0x10) != 0) it.Width = x[9];
			return;
		}
		if ((mask & 1) != 0) Copy(Sub(it, sub), x[5], x[6]);
		if ((mask & 2) != 0) x[7] = it.Image;
		if ((mask & 4) != 0) x[8] = it.Data;
		if ((mask & 8) != 0) x[3] = it.State & x[4];
		if ((mask & 0x10) != 0) x[9] = it.Width;
	}

	public static string Sub(Item it, int sub) => sub == 0 ? it.Text : sub - 1 < it.Sub.Count ? it.Sub[sub - 1] : "";

	static void SetSub(Item it, int sub, string s)
	{
		if (sub == 0) { it.Text = s; return; }
		while (it.Sub.Count < sub) it.Sub.Add("");
		it.Sub[sub - 1] = s;
	}

	/// <summary>The list view's header control, made on first use; its items are the list's columns.</summary>
	public static Wnd HeaderOf(Wnd w)
	{
		if (w.Extra.TryGetValue("header", out int h) && Host.Get(h) != null) return Host.Get(h);
		Wnd hdr = Host.Create("SysHeader32", w.Handle, 0, 0x50000000u, "", 0);
		hdr.Items = w.Columns;
		hdr.Right = w.Right - w.Left; hdr.Bottom = 20;
		w.Extra["header"] = hdr.Handle;
		return hdr;
	}

	static int? ListView(Wnd w, uint m, int wp, int lp)
	{
		List<Item> rows = w.Items;
		int* x = (int*)lp;
		switch (m)
		{
			case 0x1000: return X(w, "bk", 0xFFFFFF);
			case 0x1001: w.Extra["bk"] = lp; return 1;
			case 0x1023: return X(w, "fg", 0);
			case 0x1024: w.Extra["fg"] = lp; return 1;
			case 0x1025: return X(w, "textbk", 0xFFFFFF);
			case 0x1026: w.Extra["textbk"] = lp; return 1;
			case 0x1002: return X(w, "il" + wp); // GETIMAGELIST
			case 0x1003: { int old = X(w, "il" + wp); w.Extra["il" + wp] = lp; return old; } // SETIMAGELIST
			case 0x1004: return rows.Count; // GETITEMCOUNT
			case 0x1007: case 0x104D: // INSERTITEM
				{
					int at = x[1] < 0 || x[1] > rows.Count ? rows.Count : x[1];
					Item it = new Item();
					rows.Insert(at, it);
					LvItem(w, it, x, true);
					if ((x[0] & 8) != 0) it.State = x[3] & x[4];
					if ((X(w, "ex") & 4) != 0 && (it.State & 0xF000) == 0) it.State |= 0x1000;
					return at;
				}
			case 0x1006: case 0x104C: // SETITEM
				{
					if (x[1] < 0 || x[1] >= rows.Count) return 0;
					LvItem(w, rows[x[1]], x, true);
					if ((x[0] & 8) != 0 && x[2] == 0) SetState(w, x[1], x[3], x[4]);
					return 1;
				}
			case 0x1005: case 0x104B: // GETITEM
				if (x[1] < 0 || x[1] >= rows.Count) return 0;
				LvItem(w, rows[x[1]], x, false);
				return 1;
			// No LVN_DELETEITEM goes to the parent here, unlike Windows.
			case 0x1008: // DELETEITEM
				if (wp < 0 || wp >= rows.Count) return 0;
				rows.RemoveAt(wp);
				return 1;
			// No LVN_DELETEALLITEMS goes to the parent here, unlike Windows.
			case 0x1009: rows.Clear(); return 1; // DELETEALLITEMS
			case 0x100C: // GETNEXTITEM (LVNI_FOCUSED 1, LVNI_SELECTED 2; 0 = any)
				{
					// Only the focused and selected flags count; direction flags such as
					// LVNI_ABOVE or LVNI_BELOW are masked off, so the search always runs forward
					// from wp + 1.
					int want = lp & 3;
					for (int i = wp + 1; i < rows.Count; i++) if (want == 0 || (rows[i].State & want) == want) return i;
					return -1;
				}
			case 0x100E: // GETITEMRECT (left = LVIR_*)
				{
					if (wp < 0 || wp >= rows.Count) return 0;
					// Uses fixed 16-pixel rows under a 20-pixel header and ignores the LVIR_ code
					// in left; Windows measures the real row and the part asked for.
					int top = 20 + (wp - X(w, "top")) * 16, width = 0;
					foreach (Item c in w.Columns) width += c.Width;
					User.Put((RECT*)lp, 0, top, width, top + 16);
					return 1;
				}
			case 0x1038: // GETSUBITEMRECT (top = column)
				{
					if (wp < 0 || wp >= rows.Count) return 0;
					int col = x[1], left = 0, top = 20 + (wp - X(w, "top")) * 16;
					for (int i = 0; i < col && i < w.Columns.Count; i++) left += w.Columns[i].Width;
					User.Put((RECT*)lp, left, top, left + (col < w.Columns.Count ? w.Columns[col].Width : 0), top + 16);
					return 1;
				}
			case 0x1013: w.Extra["visible"] = wp; return 1; // ENSUREVISIBLE
			case 0x1014: return 1; // SCROLL
			case 0x1015: case 0x102A: User.Invalidate(w.Handle); return 1; // REDRAWITEMS, UPDATE
			case 0x1019: case 0x105F: // GETCOLUMN
				{
					if (wp < 0 || wp >= w.Columns.Count) return 0;
					Item c = w.Columns[wp];
					if ((x[0] & 1) != 0) x[1] = c.Format;
					if ((x[0] & 2) != 0) x[2] = c.Width;
					if ((x[0] & 4) != 0) Copy(c.Text, x[3], x[4]);
					if ((x[0] & 8) != 0) x[5] = wp;
					if ((x[0] & 0x10) != 0) x[6] = c.Image;
					if ((x[0] & 0x20) != 0) x[7] = c.Id;
					return 1;
				}
			case 0x101A: case 0x1060: case 0x101B: case 0x1061: // SETCOLUMN, INSERTCOLUMN
				{
					Item c;
					int at = wp;
					if (m == 0x101B || m == 0x1061)
					{
						at = wp < 0 || wp > w.Columns.Count ? w.Columns.Count : wp;
						c = new Item { Id = at };
						w.Columns.Insert(at, c);
						foreach (Item r in rows) if (at > 0 && at - 1 <= r.Sub.Count) r.Sub.Insert(at - 1, "");
					}
					else if (wp < 0 || wp >= w.Columns.Count) return 0;
					else c = w.Columns[wp];
					if ((x[0] & 1) != 0) c.Format = x[1];
					if ((x[0] & 2) != 0) c.Width = x[2];
					if ((x[0] & 4) != 0) c.Text = Str(x[3]) ?? "";
					if ((x[0] & 0x10) != 0) c.Image = x[6];
					if ((x[0] & 0x20) != 0) c.Id = x[7];
					return m == 0x101B || m == 0x1061 ? at : 1;
				}
			case 0x101C: // DELETECOLUMN
				if (wp < 0 || wp >= w.Columns.Count) return 0;
				w.Columns.RemoveAt(wp);
				foreach (Item r in rows) if (wp > 0 && wp - 1 < r.Sub.Count) r.Sub.RemoveAt(wp - 1);
				return 1;
			case 0x101D: return wp >= 0 && wp < w.Columns.Count ? w.Columns[wp].Width : 0; // GETCOLUMNWIDTH
			case 0x101E: // SETCOLUMNWIDTH (-1 / -2 = fit: a fixed-width measure)
				{
					if (wp < 0 || wp >= w.Columns.Count) return 0;
					Item c = w.Columns[wp];
					int cx = (short)lp;
					if (cx < 0) { cx = c.Text.Length * 8 + 12; foreach (Item r in rows) cx = Math.Max(cx, Sub(r, wp).Length * 8 + 12); }
					c.Width = cx;
					return 1;
				}
			case 0x101F: return HeaderOf(w).Handle; // GETHEADER
			case 0x1027: return X(w, "top"); // GETTOPINDEX
			case 0x1028: return Math.Max(1, (w.Bottom - w.Top - 20) / 16); // GETCOUNTPERPAGE
			case 0x102B: // SETITEMSTATE (wParam -1 = every row)
				if (wp == -1) for (int i = 0; i < rows.Count; i++) SetState(w, i, x[3], x[4]);
				else if (wp < 0 || wp >= rows.Count) return 0;
				else SetState(w, wp, x[3], x[4]);
				return 1;
			case 0x102C: return wp >= 0 && wp < rows.Count ? rows[wp].State & lp : 0; // GETITEMSTATE
			case 0x102D: case 0x1073: // GETITEMTEXT
				return wp >= 0 && wp < rows.Count ? Copy(Sub(rows[wp], x[2]), x[5], x[6]) : 0;
			case 0x102E: case 0x1074: // SETITEMTEXT
				if (wp < 0 || wp >= rows.Count) return 0;
				SetSub(rows[wp], x[2], Str(x[5]) ?? "");
				return 1;
			// Adds empty rows; in Windows this message on a list without LVS_OWNERDATA only
			// reserves memory and adds no items.
			case 0x102F: while (rows.Count < wp) rows.Add(new Item()); return 1; // SETITEMCOUNT
			case 0x1032: { int n = 0; foreach (Item r in rows) if ((r.State & 2) != 0) n++; return n; } // GETSELECTEDCOUNT
			case 0x1036: { int old = X(w, "ex"); w.Extra["ex"] = wp == 0 ? lp : (old & ~wp) | (lp & wp); return old; } // SETEXTENDEDLISTVIEWSTYLE
			case 0x1037: return X(w, "ex");
			case 0x103C: { int old = X(w, "hot", -1); w.Extra["hot"] = wp; return old; } // SETHOTITEM
			case 0x103D: return X(w, "hot", -1); // GETHOTITEM
			case 0x1042: return X(w, "mark", -1); // GETSELECTIONMARK
			case 0x1043: { int old = X(w, "mark", -1); w.Extra["mark"] = lp; return old; } // SETSELECTIONMARK
			case 0x1011: case 0x1057: return (Str(lp) ?? "").Length * 8; // GETSTRINGWIDTH
			case 0x1012: case 0x1039: // HITTEST/SUBITEMHITTEST: LVHITTESTINFO pt, flags, iItem, iSubItem
				{
					int row = (x[1] - 20) / 16 + X(w, "top");
					bool hit = x[1] >= 20 && row >= 0 && row < rows.Count;
					x[2] = hit ? 4 : 1; x[3] = hit ? row : -1;
					if (m == 0x1039) { int left = 0, col = -1; for (int i = 0; i < w.Columns.Count; i++) { if (x[0] >= left && x[0] < left + w.Columns[i].Width) col = i; left += w.Columns[i].Width; } x[4] = col; }
					return hit ? row : -1;
				}
			// Always reports the columns in index order, and SETCOLUMNORDERARRAY below is ignored,
			// so an order set by the program is never kept.
			case 0x103B: for (int i = 0; i < wp && i < w.Columns.Count; i++) x[i] = i; return 1; // GETCOLUMNORDERARRAY
			case 0x103A: return 1; // SETCOLUMNORDERARRAY
		}
		return null;
	}

	// ---- header (HDM_*): HDITEMW mask, cxy +4, pszText +8, hbm +12, cchTextMax +16, fmt +20, lParam +24, iImage +28, iOrder +32
	static int? Header(Wnd w, uint m, int wp, int lp)
	{
		int* x = (int*)lp;
		List<Item> it = w.Items;
		switch (m)
		{
			case 0x1200: return it.Count; // GETITEMCOUNT
			case 0x1201: case 0x120A: // INSERTITEM
				{
					int at = wp < 0 || wp > it.Count ? it.Count : wp;
					Item c = new Item { Id = at };
					it.Insert(at, c);
					HdItem(c, x, true);
					return at;
				}
			case 0x1202: if (wp < 0 || wp >= it.Count) return 0; it.RemoveAt(wp); return 1;
			case 0x1203: case 0x120B: if (wp < 0 || wp >= it.Count) return 0; HdItem(it[wp], x, false); return 1; // GETITEM
			case 0x1204: case 0x120C: if (wp < 0 || wp >= it.Count) return 0; HdItem(it[wp], x, true); User.Invalidate(w.Handle); return 1; // SETITEM
			case 0x1207: // GETITEMRECT
				{
					if (wp < 0 || wp >= it.Count) return 0;
					int left = 0;
					for (int i = 0; i < wp; i++) left += it[i].Width;
					User.Put((RECT*)lp, left, 0, left + it[wp].Width, 20);
					return 1;
				}
			case 0x1208: { int old = X(w, "imagelist"); w.Extra["imagelist"] = lp; return old; } // SETIMAGELIST
			case 0x1209: return X(w, "imagelist");
			// Returns the order unchanged as the index, which in Windows holds only while no
			// column has been reordered.
			case 0x120F: return wp; // ORDERTOINDEX
			case 0x1206: // HITTEST: HDHITTESTINFO pt, flags, iItem
				{
					int left = 0;
					for (int i = 0; i < it.Count; i++) { if (x[0] >= left && x[0] < left + it[i].Width) { x[2] = 4; x[3] = i; return i; } left += it[i].Width; }
					x[2] = 1; x[3] = -1;
					return -1;
				}
		}
		return null;
	}

	static void HdItem(Item c, int* x, bool set)
	{
		int mask = x[0];
		if (set)
		{
			if ((mask & 1) != 0) c.Width = x[1];
			if ((mask & 2) != 0) c.Text = Str(x[2]) ?? "";
			if ((mask & 4) != 0) c.Format = x[5];
			if ((mask & 8) != 0) c.Data = x[6];
			if ((mask & 0x20) != 0) c.Image = x[7];
			return;
		}
		if ((mask & 1) != 0) x[1] = c.Width;
		if ((mask & 2) != 0) Copy(c.Text, x[2], x[4]);
		if ((mask & 4) != 0) x[5] = c.Format;
		if ((mask & 8) != 0) x[6] = c.Data;
		if ((mask & 0x20) != 0) x[7] = c.Image;
		if ((mask & 0x80) != 0) x[8] = c.Id;
	}

	// ---- tab control (TCM_*): TCITEMW mask, dwState +4, dwStateMask +8, pszText +12, cchTextMax +16, iImage +20, lParam +24
	static int? Tab(Wnd w, uint m, int wp, int lp)
	{
		int* x = (int*)lp;
		List<Item> it = w.Items;
		switch (m)
		{
			case 0x1302: return X(w, "imagelist");
			case 0x1303: { int old = X(w, "imagelist"); w.Extra["imagelist"] = lp; return old; }
			case 0x1304: return it.Count; // GETITEMCOUNT
			case 0x1307: case 0x133E: // INSERTITEM
				{
					int at = wp < 0 || wp > it.Count ? it.Count : wp;
					Item t = new Item();
					it.Insert(at, t);
					TcItem(t, x, true);
					if (w.Sel < 0) w.Sel = 0; else if (w.Sel >= at && it.Count > 1) w.Sel++;
					return at;
				}
			case 0x1305: case 0x133C: if (wp < 0 || wp >= it.Count) return 0; TcItem(it[wp], x, false); return 1; // GETITEM
			case 0x1306: case 0x133D: if (wp < 0 || wp >= it.Count) return 0; TcItem(it[wp], x, true); return 1; // SETITEM
			case 0x1308: if (wp < 0 || wp >= it.Count) return 0; it.RemoveAt(wp); if (w.Sel >= it.Count) w.Sel = it.Count - 1; return 1;
			case 0x1309: it.Clear(); w.Sel = -1; return 1;
			// Each tab is a fixed 80 by 20 pixel box whatever its text, and the rectangle is
			// written even for an index out of range.
			case 0x130A: User.Put((RECT*)lp, wp * 80, 0, wp * 80 + 80, 20); return wp >= 0 && wp < it.Count ? 1 : 0; // GETITEMRECT
			case 0x130B: return w.Sel; // GETCURSEL
			case 0x130C: { int old = w.Sel; if (wp < 0 || wp >= it.Count) return -1; w.Sel = wp; w.Extra["focus"] = wp; return old; } // SETCURSEL
			case 0x130D: // HITTEST: TCHITTESTINFO pt, flags
				{
					int i = x[1] >= 0 && x[1] < 20 && x[0] >= 0 ? x[0] / 80 : -1;
					if (i >= it.Count) i = -1;
					x[2] = i < 0 ? 1 : 6;
					return i;
				}
			// Only moves the top edge by 20 pixels; Windows adjusts every edge of the rectangle
			// for the tab row and the border.
			case 0x1328: if (lp != 0) { if (wp != 0) ((int*)lp)[1] -= 20; else ((int*)lp)[1] += 20; } return 0; // ADJUSTRECT
			case 0x132C: return it.Count > 0 ? 1 : 0; // GETROWCOUNT
			case 0x132F: return X(w, "focus", w.Sel); // GETCURFOCUS
			case 0x1330: w.Extra["focus"] = wp; return 0; // SETCURFOCUS
		}
		return null;
	}

	static void TcItem(Item t, int* x, bool set)
	{
		int mask = x[0];
		if (set)
		{
			if ((mask & 1) != 0) t.Text = Str(x[3]) ?? "";
			if ((mask & 2) != 0) t.Image = x[5];
			if ((mask & 8) != 0) t.Data = x[6];
			if ((mask & 0x10) != 0) t.State = (t.State & ~x[2]) | (x[1] & x[2]);
			return;
		}
		if ((mask & 1) != 0) Copy(t.Text, x[3], x[4]);
		if ((mask & 2) != 0) x[5] = t.Image;
		if ((mask & 8) != 0) x[6] = t.Data;
		if ((mask & 0x10) != 0) x[1] = t.State & x[2];
	}

	// ---- status bar (SB_*): parts are Items
	static int? Status(Wnd w, uint m, int wp, int lp)
	{
		int part = wp & 0xFF;
		while (w.Items.Count <= part && m != 0x0404 && m != 0x0406) w.Items.Add(new Item());
		switch (m)
		{
			case 0x0404: // SB_SETPARTS
				w.Items.Clear();
				for (int i = 0; i < wp; i++) w.Items.Add(new Item { Width = ((int*)lp)[i] });
				return 1;
			case 0x0406: for (int i = 0; i < wp && i < w.Items.Count; i++) ((int*)lp)[i] = w.Items[i].Width; return w.Items.Count; // SB_GETPARTS
			case 0x0401: case 0x040B: w.Items[part].Text = Str(lp) ?? ""; return 1; // SB_SETTEXT
			// The drawing type in the high byte of SB_SETTEXT's wParam is not kept, so the high
			// word, which carries it in Windows, is always 0 here.
			case 0x0402: case 0x040D: return Copy(w.Items[part].Text, lp) & 0xFFFF; // SB_GETTEXT
			case 0x0403: case 0x040C: return w.Items[part].Text.Length; // SB_GETTEXTLENGTH
			// Each part is a fixed 100-pixel box, not the right edges set by SB_SETPARTS.
			case 0x040A: User.Put((RECT*)lp, part * 100, 0, part * 100 + 100, 20); return 1; // SB_GETRECT
			case 0x040F: w.Items[part].Image = lp; return 1; // SB_SETICON
			case 0x0414: return w.Items[part].Image; // SB_GETICON
			case 0x0409: w.Extra["simple"] = wp; return 0; // SB_SIMPLE
		}
		return null;
	}

	// ---- progress bar (PBM_*)
	static int? Progress(Wnd w, uint m, int wp, int lp)
	{
		int lo = X(w, "lo"), hi = X(w, "hi", 100), pos = X(w, "pos");
		int Clamp(int v) => Math.Max(lo, Math.Min(hi, v));
		switch (m)
		{
			case 0x0401: w.Extra["lo"] = lp & 0xFFFF; w.Extra["hi"] = (lp >> 16) & 0xFFFF; return (hi << 16) | (lo & 0xFFFF); // PBM_SETRANGE
			case 0x0406: w.Extra["lo"] = wp; w.Extra["hi"] = lp; return (hi << 16) | (lo & 0xFFFF); // PBM_SETRANGE32
			case 0x0402: w.Extra["pos"] = Clamp(wp); return pos; // PBM_SETPOS
			case 0x0403: w.Extra["pos"] = Clamp(pos + wp); return pos; // PBM_DELTAPOS
			case 0x0404: { int old = X(w, "step", 10); w.Extra["step"] = wp; return old; } // PBM_SETSTEP
			case 0x0405: { int n = pos + X(w, "step", 10); w.Extra["pos"] = n > hi ? lo + (n - hi) : n; return pos; } // PBM_STEPIT
			case 0x0407: if (lp != 0) { ((int*)lp)[0] = lo; ((int*)lp)[1] = hi; } return wp != 0 ? lo : hi; // PBM_GETRANGE
			case 0x0408: return pos; // PBM_GETPOS
			case 0x0409: case 0x2001: { int old = X(w, m == 0x0409 ? "bar" : "bkc", -1); w.Extra[m == 0x0409 ? "bar" : "bkc"] = lp; return old; }
		}
		return null;
	}

	// ---- tooltip (TTM_*): tools are Items (Id = uId, Data = hwnd)
	static int? Tip(Wnd w, uint m, int wp, int lp)
	{
		switch (m)
		{
			case 0x0401: w.Extra["active"] = wp; return 0; // TTM_ACTIVATE
			case 0x0403: w.Extra["delay" + wp] = lp & 0xFFFF; return 0; // TTM_SETDELAYTIME
			// Relayed mouse messages are ignored here.
			case 0x0407: return 0; // TTM_RELAYEVENT
			case 0x040D: return w.Items.Count; // TTM_GETTOOLCOUNT
			case 0x0432: case 0x0404: // TTM_ADDTOOL: TTTOOLINFOW cbSize, uFlags, hwnd +8, uId +12, rect +16, hinst +32, lpszText +36
				{
					int* x = (int*)lp;
					// Text is kept only when lpszText is an address above 0xFFFF; a resource ID or
					// LPSTR_TEXTCALLBACK stores empty text, where Windows loads the string or asks
					// for it later.
					w.Items.Add(new Item { Data = x[2], Id = x[3], Text = x[9] > 0xFFFF ? Str(x[9]) ?? "" : "" });
					return 1;
				}
			case 0x0433: case 0x0405: // TTM_DELTOOL
				{
					int* x = (int*)lp;
					w.Items.RemoveAll(t => t.Data == x[2] && t.Id == x[3]);
					return 0;
				}
			case 0x0439: case 0x040C: // TTM_UPDATETIPTEXT
				{
					int* x = (int*)lp;
					foreach (Item t in w.Items) if (t.Data == x[2] && t.Id == x[3]) t.Text = x[9] > 0xFFFF ? Str(x[9]) ?? "" : "";
					return 0;
				}
			case 0x0418: w.Extra["maxwidth"] = lp; return 0; // TTM_SETMAXTIPWIDTH
		}
		return null;
	}
}
