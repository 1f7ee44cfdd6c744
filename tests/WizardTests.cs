// Jobs J15-J17: the wizard sheet and its pages, the settings sub-dialogs on host pages, the network-key dialog.
using System;
using Xunit;

public unsafe class WizardTests
{
	static WizardSheet* Wizard() => (WizardSheet*)Module1.a((ccw*)Module1.e(244u), 0u, null, null);

	static WizardPage* Page(WizardSheet* w, int id, int kind, int included = 1)
	{
		WizardPage* p = Module1.a((WizardPage*)Module1.e(192u), id, (WizardPage.a)kind, (uint)Module1.HostTemplate, 0u, 0u, 0u);
		*(int*)((byte*)p + 168) = included;
		// The int at +168 marks whether the page is included; 0 makes Next and Back skip it.
		Module1.b(w, p);
		return p;
	}

	/// <summary>The wizard run modal, with the user's steps, one per turn of its modal loop.</summary>
	static void RunWizard(WizardSheet* w, params Action<int>[] steps) => Run(() => Module1.ksm(w), steps);

	static void In(params string[] lines)
	{
		foreach (string line in lines) Screen.Input(line);
	}

	static Wnd Shown(int id) => Screen.Find(Screen.Top(), id);

	static Wnd Item(int hwnd, int id) => Host.Get(Mfc.DlgItem(hwnd, id));

	/// <summary>A click as the user's input loop makes it: the button, then the posted messages.</summary>
	static void Click(Wnd b)
	{
		Controls.Click(b);
		// Pumping handles the messages the click posted before the next check runs.
		Host.Pump();
	}

	static void Type(int dlg, int id, string text)
	{
		Wnd c = Item(dlg, id);
		char* t = Native.Text(text);
		Host.Send(c.Handle, 0x000C, 0, (int)t);
		// The send finishes with the text before the buffer is freed; EN_CHANGE then lets the
		// dialog react as it would to typing.
		Native.Free(t);
		Controls.Command(c, 0x0300); // EN_CHANGE
		Host.Pump();
	}

	static int Active(WizardSheet* w) => Sheets.Of((int)w).Active;

	/// <summary>
	/// A host page of the given kind for the profile "Home", outside any wizard, with its sub-dialog made by the
	/// page's own factory (ade, which no page makes, by its constructor on an i5 page).
	/// </summary>
	static int HostedSub(string kind, out eyn* host, bool create = true)
	{
		ClassTable t = kind switch { "b25" => Module1.WizardAndHintTables.b25, "qs" => Module1.WizardAndHintTables.qs, "esq" => Module1.WizardAndHintTables.esq, "dju" => Module1.WizardAndHintTables.dju, _ => Module1.WizardAndHintTables.i5 };
		// Anything that is not one of the four named kinds, "ade" included, uses the i5 table. The
		// host's name is at +204.
		host = Module1.a((eyn*)null, t, 1, (uint)Module1.HostTemplate);
		Module1.e((CString*)((byte*)host + 204), Native.Text("Home"));
		int sub = kind == "ade" ? (int)Module1.a((ade*)Module1.e(360u), (CWnd*)host, (ayg*)((byte*)host + 192)) : Vt.Call((int)host, "CreateChild");
		// The sub-dialog is created from the template id at its +84, with the host as parent.
		if (create) Module1.a((CDialog*)sub, *(int*)(sub + 84), (CWnd*)host);
		return sub;
	}

	[Fact]
	public void J15_Wizard_NextAndBackSkipExcludedPages()
	{
		T.Up();
		WizardSheet* w = Wizard();
		Page(w, 1, 2);
		Page(w, 2, 2, included: 0);
		Page(w, 3, 3);
		// Page 1 (index 1) is excluded, so 12324 goes from index 0 to 2 and 12323 returns to 0;
		// Back is disabled on the first page.
		RunWizard(w,
			h => { Assert.Equal(0, Active(w)); Assert.False(Shown(Sheets.Back).Enabled); In("click 12324"); },
			h => { Assert.Equal(2, Active(w)); Assert.True(Shown(Sheets.Back).Enabled && Shown(Sheets.Finish).Enabled); In("click 12323"); },
			h => Assert.Equal(0, Active(w)));
	}

	[Fact]
	public void Wizard_CommandLinkPicksPageAndBackTarget()
	{
		T.Up();
		WizardSheet* w = Wizard();
		Module1.b(w, (WizardPage*)Module1.a((aim*)null, 1, (uint)Module1.AimTemplate));
		Module1.b(w, (WizardPage*)Module1.a((fiq*)null, 2, (uint)Module1.FiqTemplate));
		Page(w, 12, 2);
		Page(w, 13, 2);
		Page(w, 3, 3);
		// 4457 opens index 1, and 4479 there jumps to index 3, skipping page 12. Next then reaches
		// 4, and Back from 4 returns to 0, not to 3.
		RunWizard(w,
			h => In("click 4457"),
			h => { Assert.Equal(1, Active(w)); In("click 4479"); },
			h => { Assert.Equal(3, Active(w)); In("click 12324"); },
			h => { Assert.Equal(4, Active(w)); In("click 12323"); },
			h => Assert.Equal(0, Active(w)));
	}

	[Theory]
	[InlineData(0, 0x00000020)]
	[InlineData(1, 0x01088000)]
	[InlineData(2, 0x01004000)]
	public void Wizard_StyleBitsByMode(int mode, int bits)
	{
		T.Up();
		WizardSheet* w = Wizard();
		*(int*)((byte*)w + 88) |= 0x0108C020;
		// All watched bits are set first, so the mask shows which ones each mode keeps.
		Module1.a(w, (WizardSheet.a)mode, 7u, 8u);
		Assert.Equal(bits, *(int*)((byte*)w + 88) & 0x0108C020);
	}

	[Fact]
	public void J16_HostPage_SubDialogNameCheckAndModified()
	{
		T.Up();
		WizardSheet* w = Wizard();
		eyn* host = Module1.a((eyn*)null, Module1.WizardAndHintTables.i5, 1, (uint)Module1.HostTemplate);
		Module1.e((CString*)((byte*)host + 204), Native.Text("Home"));
		Module1.b(w, (WizardPage*)host);
		Page(w, 2, 3);
		// 4284 and Next stay disabled until 4289 is clicked on the host page.
		RunWizard(w,
			h => { Assert.Equal("Home", Shown(4257).Text); Assert.False(Shown(4284).Enabled || Shown(Sheets.Next).Enabled); In("click 4289"); },
			h => { Assert.True(Shown(4284).Enabled && Shown(Sheets.Next).Enabled); In("click 12324"); },
			h => Assert.Equal(1, Active(w)));
	}

	/// <summary>Each sub-dialog: the profile's name, unchanged, "modified" forwarded, then changed once the profile is renamed.</summary>
	[Theory]
	[InlineData("i5", 1)]
	[InlineData("b25", 1)]
	[InlineData("qs", 1)]
	[InlineData("esq", 1)]
	[InlineData("dju", 0)]
	[InlineData("ade", 0)]
	public void SubDialog_ShowsNameAndReportsChange(string kind, int checks)
	{
		T.Up();
		int sub = HostedSub(kind, out eyn* host);
		int dlg = Mfc.Hwnd((void*)sub);
		Assert.Equal("Home", Item(dlg, 4257).Text);
		Assert.Equal(0, Vt.Call(sub, "IsChanged"));
		Assert.Equal(0, Module1.l((WizardPage*)host));
		Type(dlg, 4257, "Work");
		// Typing in the sub-dialog marks the host as modified.
		Assert.Equal(1, Module1.l((WizardPage*)host));
		Module1.e((CString*)((byte*)host + 204), Native.Text("Work"));
		// Once the host is renamed to "Work", the sub-dialogs of i5, b25, qs and esq report a
		// change; dju and ade report none.
		Assert.Equal(checks, Vt.Call(sub, "IsChanged"));
	}

	[Fact]
	public void SubDialog_ModifiedForwardedOnlyAfterInit()
	{
		T.Up();
		int sub = HostedSub("i5", out eyn* host, create: false);
		Module1.a((aas*)sub, 1);
		// Before the dialog window exists, Module1.a((aas*)sub, 1) leaves the host unmarked.
		Assert.Equal(0, Module1.l((WizardPage*)host));
		Module1.a((CDialog*)sub, *(int*)(sub + 84), (CWnd*)host);
		Type(Mfc.Hwnd((void*)sub), 4257, "Work");
		Assert.Equal(1, Module1.l((WizardPage*)host));
	}

	[Theory]
	[InlineData("qs", 4262, 4261, 4265)]
	[InlineData("qs", 4263, 4264, 4266)]
	[InlineData("esq", 4395, 4198, 4200)]
	public void SubDialog_CheckBoxEnablesDependents(string kind, int check, int first, int second)
	{
		T.Up();
		int dlg = Mfc.Hwnd((void*)HostedSub(kind, out _));
		Assert.False(Item(dlg, first).Enabled || Item(dlg, second).Enabled);
		Click(Item(dlg, check));
		Assert.True(Item(dlg, first).Enabled && Item(dlg, second).Enabled);
		Click(Item(dlg, check));
		Assert.False(Item(dlg, first).Enabled || Item(dlg, second).Enabled);
		// The second click clears the check again.
		Assert.Equal(0, Item(dlg, check).Check);
	}

	static int RunKey(NetworkKeyDialog* key, params Action<int>[] steps) => Run(() => Module1.DoModal(key, 0), steps);

	/// <summary>Runs a modal dialog with the user's steps, one per turn of its modal loop; the result.</summary>
	static int Run(Func<int> modal, params Action<int>[] steps)
	{
		Func<int, bool> old = Mfc.ModalLoop;
		int n = 0;
		Mfc.ModalLoop = h =>
		{
			// Once the steps run out the loop returns false, which ends the modal run; each step
			// is followed by a pump.
			if (n >= steps.Length) return false;
			steps[n++](h);
			Host.Pump();
			return true;
		};
		try { return modal(); }
		finally { Mfc.ModalLoop = old; }
	}

	static NetworkKeyDialog* Key(string stored, int enabled = 1)
	{
		char* k = stored == null ? null : Native.Text(stored);
		// A null stored key is passed as a null pointer with flag 0.
		return Module1.a((NetworkKeyDialog*)Native.Alloc(332), k, stored == null ? 0 : 1, enabled);
	}

	static int Masked(int dlg, int id) => Host.Send(Mfc.DlgItem(dlg, id), 0x00D2, 0, 0); // EM_GETPASSWORDCHAR

	[Fact]
	public void J17_NetworkKey_UnmaskTypeAndOk()
	{
		T.Up();
		NetworkKeyDialog* key = Key(null);
		int result = RunKey(key,
			h => { Assert.Equal('*', Masked(h, 4067)); Assert.Equal('*', Masked(h, 4036)); Click(Item(h, 4056)); },
			h => { Assert.Equal(0, Masked(h, 4067) | Masked(h, 4036)); Type(h, 4067, "secret12"); Type(h, 4036, "secret12"); },
			h => Click(Item(h, 1)));
		Assert.Equal(1, result);
		Assert.Equal("secret12", new string(Module1.h(key)));
	}

	[Theory]
	[InlineData("short", "short", 4067)]
	[InlineData("secret12", "secret13", 4036)]
	public void NetworkKey_BadKeyKeepsDialogAndFocusesEdit(string text, string again, int focused)
	{
		T.Up();
		bool open = false;
		int result = RunKey(Key(null),
			h => { Type(h, 4067, text); Type(h, 4036, again); Click(Item(h, 1)); },
			h => { open = Host.Get(h) != null; Assert.Equal(Mfc.DlgItem(h, focused), Host.Focus); Click(Item(h, 2)); });
		Assert.True(open);
		Assert.Equal(0, result);
	}

	[Fact]
	public void NetworkKey_StoredKeyHidesEntryUntilRetyped()
	{
		T.Up();
		RunKey(Key("storedkey"),
			h => { Assert.False(Item(h, 4056).Enabled); Assert.False(Item(h, 4068).Visible || Item(h, 4035).Visible); Type(h, 4067, "newkey99"); },
			h => { Assert.True(Item(h, 4056).Enabled); Assert.True(Item(h, 4068).Visible && Item(h, 4035).Visible); Assert.Equal("", Item(h, 4036).Text); });
	}

	[Fact]
	public void NetworkKey_DisabledEditsOkWithoutCheck()
	{
		T.Up();
		int result = RunKey(Key(null, enabled: 0),
			h => { Assert.False(Item(h, 4067).Enabled || Item(h, 4036).Enabled); Click(Item(h, 1)); });
		Assert.Equal(1, result);
	}

	[Theory]
	[InlineData("0123456789abcdefABCDEF0123456789abcdef0123456789abcdef0123456789", 1)]
	[InlineData("0123456789abcdefABCDEF0123456789abcdef0123456789abcdef012345678g", 0)]
	[InlineData("12345678", 1)]
	[InlineData("1234567", 0)]
	[InlineData("123456789012345678901234567890123456789012345678901234567890123", 1)]
	[InlineData("", 0)]
	public void KeyRule_HexOrPassphrase(string key, int valid)
	{
		T.Up();
		// 64 characters must all be hex; one 'g' fails. Otherwise 8 to 63 characters pass, while 7
		// and 0 fail.
		Assert.Equal(valid, Module1.r(Native.Text(key)));
	}
}
