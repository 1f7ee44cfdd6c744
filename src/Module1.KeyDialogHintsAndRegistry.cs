// The program's own classes outside the wizard: the NetworkKeyDialog, the hint icons and tips
// (HintManager, eay, a5m, ehv, dnc), the RecordListBox, the control wrapper va, named settings eto,
// the RegistryKeyHandle, the 802.11 InformationElements parser and the records bte, e72, eak.
using System.Collections.Generic;

internal partial class Module1
{
	// ---- NetworkKeyDialog (a plain Win32 dialog) ----
	// +8 hDlg, +16 "hide characters" (4056), +20 entry NetworkKeyDialog.a: +4/+8 the key edits 4067/4036,
	// +12/+16 the windows 4068/4035, +20 edits enabled, +24 key stored, +28 stored key shown,
	// +32 the key (65 chars); +188 result, +192 stored flag, +196 enabled, +200 the stored key.

	/// <summary>Constructor (not in the files): the stored key (may be null), whether it is a stored one, whether it may be edited.</summary>
	internal static unsafe NetworkKeyDialog* a(NetworkKeyDialog* self, char* key, int stored, int enabled)
	{
		new System.Span<byte>(self, 332).Clear();
		*(int*)((byte*)self + 16) = 1;
		*(int*)((byte*)self + 192) = stored;
		*(int*)((byte*)self + 196) = enabled;
		for (int n = 0; key != null && n < 64 && key[n] != 0; n++) *(char*)((byte*)self + 200 + n * 2) = key[n];
		return self;
	}

	internal static class NetworkKeyDialogs
	{
		public static readonly Dictionary<int, int> Dialogs = new Dictionary<int, int>();
		static System.Func<Wnd, uint, int, int, int> chained, own;

		/// <summary>Routes a plain dialog's messages to its DialogProc, ahead of the MFC dispatch.</summary>
		public static unsafe void Hook()
		{
			if (own != null && Host.Dispatch == own) return;
			chained = Host.Dispatch;
			own = Host.Dispatch = (w, m, wp, lp) => Dialogs.TryGetValue(w.Handle, out int self) ? DlgProc((NetworkKeyDialog*)self, w.Handle, m, wp, lp) : chained(w, m, wp, lp);
		}
	}

	/// <summary>Template of the network-key dialog (id chosen here; the files give none).</summary>
	internal const int NetworkKeyDialogTemplate = 4610;

	/// <summary>DialogBoxParam for NetworkKeyDialog: makes the dialog from its template, runs it until EndDialog, returns +188.</summary>
	internal static unsafe int DoModal(NetworkKeyDialog* self, int parent)
	{
		NetworkKeyDialogs.Hook();
		Template t = Templates.Get(NetworkKeyDialogTemplate);
		Wnd dlg = Host.Create("#32770", parent, 0, 0x90C80000u, t.Caption, 0);
		foreach (var c in t.Controls) Host.Create(c.Class, dlg.Handle, c.Id, c.Style, c.Text, 0);
		NetworkKeyDialogs.Dialogs[dlg.Handle] = (int)self;
		Host.Send(dlg.Handle, 0x0110, 0, (int)self);
		Dialogs.Run(dlg.Handle);
		NetworkKeyDialogs.Dialogs.Remove(dlg.Handle);
		if (Host.Get(dlg.Handle) != null) Mfc.Destroy(dlg.Handle);
		return *(int*)((byte*)self + 188);
	}

	/// <summary>The dialog procedure: init, OK, Cancel, the check box and the two edits' changes.</summary>
	internal static unsafe int DlgProc(NetworkKeyDialog* self, int hDlg, uint msg, int wParam, int lParam)
	{
		NetworkKeyDialog.a* entry = (NetworkKeyDialog.a*)((byte*)self + 20);
		switch (msg)
		{
			case 0x0110:
				*(int*)((byte*)self + 8) = hDlg;
				f(self);
				e(self);
				d(self, entry);
				return 1;
			case 0x0111:
				int id = wParam & 0xFFFF, code = (wParam >> 16) & 0xFFFF;
				if (id == 1) c(self);
				else if (id == 2) b(self);
				else if (id == 4056 && code == 0) d(self);
				else if (code == 0x0300) c(self, id);
				return 1;
		}
		return 0;
	}

	/// <summary>Both key edits take at most 64 characters (EM_LIMITTEXT), the size of the key buffer.</summary>
	internal static unsafe void e(NetworkKeyDialog* self, NetworkKeyDialog.a* entry)
	{
		Host.Send(*(int*)((byte*)entry + 4), 197, 64, 0);
		Host.Send(*(int*)((byte*)entry + 8), 197, 64, 0);
	}

	/// <summary>Masks both edits while "hide characters" is checked.</summary>
	internal static unsafe void a(NetworkKeyDialog* self, int masked, NetworkKeyDialog.a* entry, int redraw)
	{
		a(self, (HWND__*)*(int*)((byte*)entry + 4), masked);
		a(self, (HWND__*)*(int*)((byte*)entry + 8), masked);
	}

	/// <summary>Typing over the stored key (edit 4067): the key counts as new, the other edit is emptied.</summary>
	internal static unsafe void c(NetworkKeyDialog* self, NetworkKeyDialog.a* entry) => Retype(self, entry, *(int*)((byte*)entry + 8));

	/// <summary>The same for the confirmation edit 4036.</summary>
	internal static unsafe void b(NetworkKeyDialog* self, NetworkKeyDialog.a* entry) => Retype(self, entry, *(int*)((byte*)entry + 4));

	static unsafe void Retype(NetworkKeyDialog* self, NetworkKeyDialog.a* entry, int other)
	{
		if (*(int*)((byte*)entry + 28) == 0) return;
		*(int*)((byte*)entry + 24) = 0;
		*(int*)((byte*)entry + 28) = 0;
		*(short*)((byte*)entry + 32) = 0;
		if (Host.Get(other) is Wnd w) w.Text = "";
		f(d(*(int*)((byte*)self + 8), 4056), 1);
		d(self, entry);
	}

	/// <summary>
	/// OK check: 0 when the stored key stays or the edits are disabled, else the id of the edit to
	/// correct: 4036 when the two differ, 4067 when the key breaks rule r; a good key goes into the entry.
	/// </summary>
	internal static unsafe int a(NetworkKeyDialog* self, NetworkKeyDialog.a* entry)
	{
		if (*(int*)((byte*)entry + 28) != 0 || *(int*)((byte*)entry + 20) == 0) return 0;
		string key = Host.Get(*(int*)((byte*)entry + 4))?.Text ?? "";
		string again = Host.Get(*(int*)((byte*)entry + 8))?.Text ?? "";
		if (Host.Get(*(int*)((byte*)entry + 8)) != null && key != again) return 4036;
		char* k = Native.Text(key);
		int good = r(k);
		Native.Free(k);
		if (good == 0) return 4067;
		char* buffer = (char*)((byte*)entry + 32);
		for (int n = 0; n < 65; n++) buffer[n] = n < key.Length ? key[n] : '\0';
		return 0;
	}

	/// <summary>A rejected key: focus and select the edit the check named.</summary>
	internal static unsafe void a(NetworkKeyDialog* self, int controlId)
	{
		Mfc.SetFocus((int)d(*(int*)((byte*)self + 8), controlId));
		b(self, controlId);
	}

	// ---- hints: HintManager, eay/a5m/ehv icons, dnc tip window ----
	// HintManager: +0 list of eay* (CPtrList), +28 kind, +32 window, +36 show flag, +40 owner.
	// eay: +88 tip (dnc*), +116 enabled, +120 value, +124 the control it belongs to. dnc: +116 text,
	// +120/+124 two ints, +128 the string id given.

	internal static unsafe HintManager* Construct(HintManager* self)
	{
		lai((CPtrList*)self, 10);
		return self;
	}

	/// <summary>The hint of a control or window, made on first use.</summary>
	internal static unsafe eay* a(HintManager* self, CWnd* target)
	{
		if (target == null) return null;
		for (int node = *(int*)((byte*)self + 4); node != 0; node = *(int*)node)
		{
			int hint = *(int*)(node + 8);
			if (hint != 0 && *(int*)(hint + 124) == (int)target) return (eay*)hint;
		}
		int made = (int)e(128u);
		Mfc.InitWnd(made, WizardAndHintTables.eay);
		// The icon: a hidden static in the hints' window that carries its control's id and the kind's icon (c).
		int window = Mfc.Hwnd((void*)*(int*)((byte*)self + 32));
		*(int*)(made + 32) = Host.Create("Static", window, c(target), 0x40000003u, "", made).Handle; // WS_CHILD | SS_ICON
		Host.Send(*(int*)(made + 32), 368, a(*(int*)(ax() + 12), c(self), 1u, 0, 0, 0), 0); // STM_SETICON
		*(int*)(made + 88) = a((CWnd*)made, 0, 1);
		*(int*)(made + 116) = 1;
		*(int*)(made + 124) = (int)target;
		a((CPtrList*)self, (void*)made);
		return (eay*)made;
	}

	/// <summary>Destructor body: every hint and its tip is released with their windows, the list emptied.</summary>
	internal static unsafe void d(HintManager* self)
	{
		for (int node = *(int*)((byte*)self + 4); node != 0; node = *(int*)node)
		{
			int hint = *(int*)(node + 8);
			if (hint == 0) continue;
			Mfc.Destroy(*(int*)(hint + 32));
			int tip = *(int*)(hint + 88);
			if (tip != 0) { Mfc.Destroy(*(int*)(tip + 32)); kvk((CString*)(tip + 116)); t((void*)tip); }
			t((void*)hint);
		}
		koy((CPtrList*)self);
	}

	/// <summary>The tip window of a hint (dnc, 132 bytes) for its owner: a popup, hidden until the mouse is over the owner.</summary>
	internal static unsafe int a(CWnd* owner, int id, int show)
	{
		int tip = (int)e(132u);
		Mfc.InitWnd(tip, WizardAndHintTables.dnc);
		kve((CString*)(tip + 116));
		*(int*)(tip + 32) = Host.Create("dnc", Mfc.Hwnd(owner), id, 0x80000000u, "", tip).Handle; // WS_POPUP
		return tip;
	}

	/// <summary>The tip's text.</summary>
	internal static unsafe void a(uint tip, char* text) => e((CString*)(tip + 116), text);

	/// <summary>The tip's string id (the host has no string table, so the text stays as it is).</summary>
	internal static unsafe void a(uint tip, uint id) => *(int*)(tip + 128) = (int)id;

	/// <summary>Mouse over an icon: its tip is shown, with its text, when it has text.</summary>
	static unsafe void ShowTip(int tip)
	{
		if (tip != 0 && !kze((CSimpleStringT*)(tip + 116)) && Host.Get(*(int*)(tip + 32)) is Wnd w) { w.Text = Cs.Get((void*)(tip + 116)); w.Visible = true; }
	}

	/// <summary>a5m (88 bytes): a static with the system's information icon; +84 its tip (dnc*), made by krp.</summary>
	internal static unsafe a5m* Construct(a5m* self)
	{
		Mfc.InitWnd((int)self, WizardAndHintTables.a5m);
		return self;
	}

	/// <summary>ehv (120 bytes): a static with the bitmap 4485; +84 the bitmap (CGdiObject), +116 its tip (dnc*), made by krn.</summary>
	internal static unsafe ehv* Construct(ehv* self)
	{
		Mfc.InitWnd((int)self, WizardAndHintTables.ehv);
		return self;
	}

	internal static unsafe void kro(ehv* self) => ShowTip(*(int*)((byte*)self + 116));

	internal static unsafe void krq(a5m* self) => ShowTip(*(int*)((byte*)self + 84));

	internal static unsafe void krr(eay* self)
	{
		if (*(int*)((byte*)self + 116) != 0) ShowTip(*(int*)((byte*)self + 88));
	}

	/// <summary>After the image is set (ehv): the icon is redrawn.</summary>
	internal static unsafe void a(b9q* self)
	{
		if (Host.Get(*(int*)((byte*)self + 32)) is Wnd w) w.Extra["Redraw"] = w.Extra.GetValueOrDefault("Redraw") + 1;
	}

	/// <summary>CObject::IsKindOf.</summary>
	internal static unsafe int a(cvg* self, acv* c) => Rt.IsKindOf((int)self, c) ? 1 : 0;

	static int mapEay, mapA5m, mapEhv, mapDnc, mapRecordListBox, mapVa;

	/// <summary>The mouse messages the icons relay (flags, point): move, left/right/middle down and up.</summary>
	static readonly uint[] mouse = { 0x0200, 0x0201, 0x0202, 0x0204, 0x0205, 0x0207, 0x0208 };

	static unsafe MapEntry[] Mouse(params Handler[] h)
	{
		var list = new List<MapEntry>();
		for (int n = 0; n < h.Length; n++) list.Add(Maps.On(mouse[n], h[n]));
		return list.ToArray();
	}

	internal static unsafe eyf* amj() => (eyf*)Once(ref mapEay, () =>
	{
		eu2 p = default;
		var e = new List<MapEntry>(Mouse((s, w, l) => { a((eay*)s, (uint)w, p); return 0; }, (s, w, l) => { b((eay*)s, (uint)w, p); return 0; },
			(s, w, l) => { c((eay*)s, (uint)w, p); return 0; }, (s, w, l) => { d((eay*)s, (uint)w, p); return 0; }, (s, w, l) => { Module1.e((eay*)s, (uint)w, p); return 0; },
			(s, w, l) => { f((eay*)s, (uint)w, p); return 0; }, (s, w, l) => { g((eay*)s, (uint)w, p); return 0; }));
		e.Add(Maps.On(0x0084, (s, w, l) => a((eay*)s, p)));
		return Maps.Make(Mfc.Map(Lib.CWnd), e.ToArray()); // eay's base is ah() (aml), the window class
	});

	internal static unsafe eyf* amm() => (eyf*)Once(ref mapA5m, () =>
	{
		eu2 p = default;
		var e = new List<MapEntry>(Mouse((s, w, l) => { a((a5m*)s, (uint)w, p); return 0; }, (s, w, l) => { b((a5m*)s, (uint)w, p); return 0; },
			(s, w, l) => { c((a5m*)s, (uint)w, p); return 0; }, (s, w, l) => { d((a5m*)s, (uint)w, p); return 0; }, (s, w, l) => { Module1.e((a5m*)s, (uint)w, p); return 0; },
			(s, w, l) => { f((a5m*)s, (uint)w, p); return 0; }, (s, w, l) => { g((a5m*)s, (uint)w, p); return 0; }));
		e.Add(Maps.On(0x0084, (s, w, l) => a((a5m*)s, p)));
		return Maps.Make(Mfc.Map(Lib.CStatic), e.ToArray());
	});

	internal static unsafe eyf* amp() => (eyf*)Once(ref mapEhv, () =>
	{
		eu2 p = default;
		return Maps.Make(Mfc.Map(Lib.CStatic), Mouse((s, w, l) => { a((ehv*)s, (uint)w, p); return 0; }, (s, w, l) => { b((ehv*)s, (uint)w, p); return 0; },
			(s, w, l) => { c((ehv*)s, (uint)w, p); return 0; }, (s, w, l) => { d((ehv*)s, (uint)w, p); return 0; }, (s, w, l) => { Module1.e((ehv*)s, (uint)w, p); return 0; },
			(s, w, l) => { f((ehv*)s, (uint)w, p); return 0; }, (s, w, l) => { g((ehv*)s, (uint)w, p); return 0; }));
	});

	internal static unsafe eyf* ams() => (eyf*)Once(ref mapDnc, () => Maps.Make(Mfc.Map(Lib.CWnd)));

	// ---- RecordListBox: +100 enabled (focus kept) ----

	internal static unsafe eyf* aik() => (eyf*)Once(ref mapRecordListBox, () => Maps.Make(Mfc.Map(Lib.CListBox),
		Maps.On(0x0001, (s, w, l) => a((RecordListBox*)s, (bnc*)l)),
		Maps.On(0x0002, (s, w, l) => { krx((RecordListBox*)s); return 0; }),
		Maps.On(0x0007, (s, w, l) => { a((RecordListBox*)s, j((HWND__*)w)); return 0; })));

	/// <summary>Releases every item's record copy (LB_GETCOUNT, LB_GETITEMDATA) and clears the item data.</summary>
	internal static unsafe void d(RecordListBox* self)
	{
		int h = *(int*)((byte*)self + 32), count = Host.Send(h, 395, 0, 0);
		for (int n = 0; n < count; n++)
		{
			int record = Host.Send(h, 409, n, 0);
			if (record == 0 || record == -1) continue;
			b((bte*)record);
			t((void*)record);
			Host.Send(h, 410, n, 0);
		}
	}

	/// <summary>On destroy: the record copies, then the items.</summary>
	internal static unsafe void b(RecordListBox* self) => d(self);

	/// <summary>RecordListBox (104 bytes): a list box; the files give +100 no start value: 1 (focus kept, as any window) is chosen here.</summary>
	internal static unsafe RecordListBox* Construct(RecordListBox* self)
	{
		Mfc.InitWnd((int)self, WizardAndHintTables.RecordListBox);
		*(int*)((byte*)self + 100) = 1;
		return self;
	}

	internal static unsafe void c(RecordListBox* self) => Host.Send(*(int*)((byte*)self + 32), 388, 0, 0);

	// ---- va: a wrapped control (104 bytes: +84 its rect, +100 visible) ----

	internal static unsafe va* e(va* self)
	{
		Mfc.InitWnd((int)self, WizardAndHintTables.va);
		return self;
	}

	internal static unsafe int c(va* self) => Host.Get(*(int*)((byte*)self + 32)) is Wnd w && w.Visible ? 1 : 0;

	internal static unsafe eyf* s5() => (eyf*)Once(ref mapVa, () => Maps.Make(Mfc.Map(Lib.CWnd), Maps.On(0x0001, (s, w, l) => a((va*)s, (bnc*)l))));

	// ---- records ----

	/// <summary>bte (28 bytes): +4, +8, +20 CStrings, +16 and +24 ints.</summary>
	internal static unsafe void a(bte* self)
	{
		kve((CString*)((byte*)self + 4));
		kve((CString*)((byte*)self + 8));
		kve((CString*)((byte*)self + 20));
	}

	internal static unsafe void b(bte* self)
	{
		kvk((CString*)((byte*)self + 4));
		kvk((CString*)((byte*)self + 8));
		kvk((CString*)((byte*)self + 20));
	}

	internal static unsafe bte* b(bte* self, bte* source)
	{
		kcm((CString*)((byte*)self + 4), (CString*)((byte*)source + 4));
		kcm((CString*)((byte*)self + 8), (CString*)((byte*)source + 8));
		*(int*)((byte*)self + 16) = *(int*)((byte*)source + 16);
		kcm((CString*)((byte*)self + 20), (CString*)((byte*)source + 20));
		*(int*)((byte*)self + 24) = *(int*)((byte*)source + 24);
		return self;
	}

	/// <summary>e72 (80 bytes): +4, +8 CStrings, +16 and +44 string lists, +72, +76 ints.</summary>
	internal static unsafe void a(e72* self)
	{
		kve((CString*)((byte*)self + 4));
		kve((CString*)((byte*)self + 8));
		Construct((CStringList*)((byte*)self + 16));
		Construct((CStringList*)((byte*)self + 44));
	}

	internal static unsafe void b(e72* self)
	{
		kfv((CStringList*)((byte*)self + 16));
		kfv((CStringList*)((byte*)self + 44));
		kvk((CString*)((byte*)self + 4));
		kvk((CString*)((byte*)self + 8));
	}

	/// <summary>Security of a scan entry: open authentication (0), encrypted when capability bit 0x10 (privacy) is set.</summary>
	internal static unsafe int b(eak* entry, ehq* kind, eyw* flag)
	{
		*(int*)kind = 0;
		*(int*)flag = (c(entry) & 0x10) != 0 ? 1 : 0;
		return 0;
	}

	// ---- eto: named settings; +4 the settings record (bnv) ----

	internal static class EtoC
	{
		public static readonly Dictionary<string, int> Saved = new Dictionary<string, int>();
	}

	/// <summary>Saves the current settings under the name; 1 when stored.</summary>
	internal static unsafe int kvv(eto* self, char* name)
	{
		string key = Native.Str(name);
		if (!EtoC.Saved.TryGetValue(key, out int copy))
		{
			copy = (int)e(28u);
			for (int off = 4; off <= 24; off += 4) if (off != 8) kve((CString*)(copy + off));
			EtoC.Saved[key] = copy;
		}
		c((bnv*)copy, (bnv*)((byte*)self + 4));
		return 1;
	}

	/// <summary>Applies the settings saved under the name; 0 when there are none.</summary>
	internal static unsafe int a(eto* self, char* name)
	{
		if (!EtoC.Saved.TryGetValue(Native.Str(name), out int copy)) return 0;
		c((bnv*)((byte*)self + 4), (bnv*)copy);
		return 1;
	}

	// ---- RegistryKeyHandle: +4 status, +8 key handle, +12 change event, +20 access ----

	/// <summary>Writes a binary value under the key.</summary>
	internal static unsafe void a(RegistryKeyHandle* key, CString* name, byte* data, uint size) =>
		*(int*)((byte*)key + 4) = a(((apm*)*(int*)((byte*)key + 8)), e((CSimpleStringT*)name), 0u, 3u, data, size);

	// ---- InformationElements: 802.11 information elements; +4 data, +8 length, +20 current offset (-1 none) ----

	/// <summary>Steps to the next element (the first after m); 0 when none is left whole.</summary>
	internal static unsafe int n(InformationElements* self)
	{
		byte* data = (byte*)*(int*)((byte*)self + 4);
		int length = *(int*)((byte*)self + 8), at = *(int*)((byte*)self + 20);
		int next = at < 0 ? 0 : at + 2 + data[at + 1];
		if (data == null || next + 2 > length || next + 2 + data[next + 1] > length) return 0;
		*(int*)((byte*)self + 20) = next;
		return 1;
	}

	/// <summary>The current element's id.</summary>
	internal static unsafe int l(InformationElements* self)
	{
		int at = *(int*)((byte*)self + 20);
		return at < 0 || at >= *(int*)((byte*)self + 8) ? -1 : ((byte*)*(int*)((byte*)self + 4))[at];
	}

	/// <summary>The current element's body as a NUL-terminated byte string (freed by s), or null.</summary>
	internal static unsafe sbyte* c(InformationElements* self)
	{
		int at = *(int*)((byte*)self + 20);
		if (at < 0 || at + 2 > *(int*)((byte*)self + 8)) return null;
		byte* ie = (byte*)*(int*)((byte*)self + 4) + at;
		sbyte* text = (sbyte*)Native.Alloc((uint)ie[1] + 1u);
		for (int n = 0; n < ie[1]; n++) text[n] = (sbyte)ie[2 + n];
		return text;
	}

	/// <summary>
	/// Groups in the bkh table (+4, one int per index): each call gives the listed indices the next
	/// group number (1, 2, ...); e(bkh*, i) reads it back, 0 for an index in no group.
	/// </summary>
	internal static unsafe void a(bkh* table, int count, params int[] indices)
	{
		int group = 0;
		for (int n = 0; n < 12; n++) group = System.Math.Max(group, *(int*)((byte*)table + 4 + n * 4));
		for (int n = 0; n < count && n < indices.Length; n++) *(int*)((byte*)table + 4 + indices[n] * 4) = group + 1;
	}

	/// <summary>Two blocks that keep a buffer at +4 and its count at +8: the destructor's work frees the buffer.</summary>
	internal static unsafe void d(fl4* self) => Release((int*)self);

	internal static unsafe void d(aak* self) => Release((int*)self);

	static unsafe void Release(int* p)
	{
		Native.Free((void*)p[1]);
		p[1] = p[2] = 0;
	}

	/// <summary>The profile stored under a name in the a6k map (CMapStringToPtr), or null.</summary>
	internal static unsafe e72* c(a6k* map, CString* key)
	{
		int* n = StrMap.Find(map, e((CSimpleStringT*)key), false);
		return n == null ? null : (e72*)n[2];
	}

	/// <summary>One bubble-sort step over the eve array (+4 ints, +8 count): items i and i+1 swap when out of order; 1 when swapped.</summary>
	internal static unsafe int a(eve* list, int i)
	{
		int* v = (int*)*(int*)((byte*)list + 4);
		if (v[i] <= v[i + 1]) return 0;
		(v[i], v[i + 1]) = (v[i + 1], v[i]);
		return 1;
	}

	// ---- statics first used by these classes ----
	internal static int dar, jod, c3q, c02, c05;


	/// <summary>The hexadecimal digits rule r looks each key character up in.</summary>
	internal static readonly unsafe char* c3x = Native.Text("0123456789abcdefABCDEF");
}
