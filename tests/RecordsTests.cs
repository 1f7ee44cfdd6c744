/*
 * Builds native records, dialogs and controls through raw pointers and checks how Module1 treats
 * them: hint icons, the static icon set-up, a record list box, settings, named and profile
 * records, scan records and entries, channel numbers, SSID text and information elements. The
 * helpers set up inputs at fixed byte offsets: Bytes copies a byte array, Bss lays out a 36-byte
 * record, and Dialog builds a dialog with child controls. Each test calls T.Up() first, then calls
 * Module1 and asserts on fields read back at the same kind of fixed offsets. A change to a
 * record's layout must be matched at every offset used here.
 */
using System.Linq;
using Xunit;

public unsafe class RecordsTests
{
	static string S(void* cs) => Cs.Get(cs);

	static byte* Bytes(params byte[] b)
	{
		// The block is one byte longer than the data, so the empty array in the SSID test still
		// gets a one-byte block; the loop never writes that last byte.
		byte* p = (byte*)Native.Alloc((uint)b.Length + 1);
		for (int i = 0; i < b.Length; i++) p[i] = b[i];
		return p;
	}

	/// <summary>A 36-byte BSS record: flags at +4, BSSID 00:11:22:33:44:id at +12.</summary>
	static bl2* Bss(byte id, byte flags)
	{
		byte* r = (byte*)Native.Alloc(36);
		r[4] = flags;
		// Bytes 12 to 16 get i * 0x11, which is 00 11 22 33 44, and byte 17 gets id, so Bss(2, 4)
		// has BSSID 00:11:22:33:44:02. Records that share an id share a BSSID, and the merge tests
		// rely on that.
		for (int i = 0; i < 5; i++) r[12 + i] = (byte)(i * 0x11);
		r[17] = id;
		return (bl2*)r;
	}

	static void Add(e7w* arr, params bl2*[] items)
	{
		// Each item goes in with the array's current count, the int at +8, as its index argument;
		// Flags reads the same count back.
		foreach (bl2* b in items) Module1.a(arr, ((int*)arr)[2], b);
	}

	/// <summary>
	/// For each index below the count at +8, takes the record pointer Module1.a returns and reads
	/// its byte at +4, the flags that Bss wrote.
	/// </summary>
	static int[] Flags(e7w* arr) => Enumerable.Range(0, ((int*)arr)[2]).Select(i => (int)((byte*)Module1.a(arr, i))[4]).ToArray();

	/// <summary>
	/// The hint comes back as an int address that the tests offset into: +32 holds a window handle,
	/// +88 a tip object, and +116 a mark that is 0 or 1.
	/// </summary>
	static int Hint(HintManager* hints, int hwnd) => (int)Module1.a(hints, (CWnd*)Mfc.FromHandle(hwnd));

	static Wnd Dialog(params (string cls, int id)[] kids)
	{
		Wnd dlg = Host.Create("#32770", 0, 0, 0x10000000u, "", 0);
		// Each child gets the dialog as parent and its own id, so Mfc.DlgItem finds it by that id
		// later.
		foreach (var k in kids) Host.Create(k.cls, dlg.Handle, k.id, 0x10000000u, "", 0);
		return dlg;
	}

	[Fact]
	public void J18_Hints_OnlyFirstIconWithTextShown()
	{
		T.Up();
		Wnd dlg = Dialog(("Static", 4601), ("Static", 4602), ("Static", 4603));
		HintManager* hints = Module1.Construct((HintManager*)Module1.e(44u));
		// With a real window and flag 1 the call returns 1. The next test shows that a null window
		// gives 0.
		Assert.Equal(1, Module1.a(hints, (CWnd*)Mfc.FromHandle(dlg.Handle), 1, null));
		// The texts are keyed by control id. 4601 gets an empty text, and -1 gives the text to the
		// dialog itself.
		Module1.a(hints, 4601, Native.Text(""));
		Module1.a(hints, 4602, Native.Text("Second"));
		Module1.a(hints, 4603, Native.Text("Third"));
		Module1.a(hints, -1, Native.Text("Window"));
		Module1.a(hints);
		int[] ids = { 4601, 4602, 4603 };
		// Only 4602 is marked. 4601 has no text, and 4603 comes after the first icon that has
		// text.
		Assert.Equal(new[] { 0, 1, 0 }, ids.Select(id => *(int*)(Hint(hints, Mfc.DlgItem(dlg.Handle, id)) + 116)));
		Assert.Equal(0, *(int*)(Hint(hints, dlg.Handle) + 116));
		// The dialog's own hint is not marked but still holds "Window" in the CString at +116 of
		// its tip object (+88).
		Assert.Equal("Window", S((void*)(*(int*)(Hint(hints, dlg.Handle) + 88) + 116)));
		// Each icon is a window found by its control's id; only the shown one is visible.
		int[] icons = ids.Select(id => (int)Module1.b(hints, (uint)id)).ToArray();
		Assert.Equal(ids.Select(id => Hint(hints, Mfc.DlgItem(dlg.Handle, id))), icons);
		// Each icon's window handle is at +32, and only the window of the marked icon is visible.
		Assert.Equal(new[] { false, true, false }, icons.Select(h => Host.Get(*(int*)(h + 32)).Visible));
		// The mouse over it shows its tip window, hidden till then, with the tip's text.
		Wnd tip = Host.Get(*(int*)(*(int*)(icons[1] + 88) + 32));
		Assert.False(tip.Visible);
		// The mouse move, 0x0200, sent to the icon's window is what makes its tip visible with the
		// text given to 4602.
		Host.Send(*(int*)(icons[1] + 32), 0x0200, 0, 0);
		Assert.Equal((true, "Second"), (tip.Visible, tip.Text));
	}

	/// <summary>The static icons' set-up makes each one's hidden tip; a window that is no static is refused.</summary>
	[Fact]
	public void Hints_StaticIconsSetUp()
	{
		T.Up();
		Wnd dlg = Dialog(("Static", 4606), ("Static", 4607), ("Static", 4608));
		a5m* info = Module1.Construct((a5m*)Module1.e(88u));
		ehv* picture = Module1.Construct((ehv*)Module1.e(120u));
		Mfc.Attach((int)info, Mfc.DlgItem(dlg.Handle, 4606));
		Mfc.Attach((int)picture, Mfc.DlgItem(dlg.Handle, 4607));
		// Set-up returns 1 for each attached static. Control 4608 has nothing attached, so its
		// plain CWnd cast to a5m gives 0.
		Assert.Equal(1, Module1.krp(info));
		Assert.Equal(1, Module1.krn(picture));
		Assert.Equal(0, Module1.krp((a5m*)Mfc.FromHandle(Mfc.DlgItem(dlg.Handle, 4608))));
		Assert.NotEqual(0, Host.Get(Mfc.DlgItem(dlg.Handle, 4606)).Extra["image"]);
		Module1.a(info, Native.Text("Info"));
		Module1.a(picture, Native.Text("Picture"));
		// The two kinds keep their tip pointer at different offsets, +84 and +116; the tip's
		// window handle is at +32 in both.
		Wnd infoTip = Host.Get(*(int*)(*(int*)((byte*)info + 84) + 32)), pictureTip = Host.Get(*(int*)(*(int*)((byte*)picture + 116) + 32));
		Host.Send(Mfc.DlgItem(dlg.Handle, 4607), 0x0201, 1, 0);
		// Only the clicked icon's tip shows; the info tip stays hidden.
		Assert.Equal((false, true, "Picture"), (infoTip.Visible, pictureTip.Visible, pictureTip.Text));
	}

	[Fact]
	public void Hints_NoWindowOrNoShowFlag_ChangeNothing()
	{
		T.Up();
		Wnd dlg = Dialog(("Static", 4604));
		HintManager* hints = Module1.Construct((HintManager*)Module1.e(44u));
		Assert.Equal(0, Module1.a(hints, null, 1, null));
		// A null window returns 0 and leaves the int at +32 at 0.
		Assert.Equal(0, *(int*)((byte*)hints + 32));
		Module1.a(hints, 4604, Native.Text("Tip"));
		// Text given before any window is set leaves the int at +4 at 0.
		Assert.Equal(0, *(int*)((byte*)hints + 4));
		Module1.a(hints, (CWnd*)Mfc.FromHandle(dlg.Handle), 0, null);
		Module1.a(hints, 4604, Native.Text("Tip"));
		// The 7 is planted in the mark so the next call can show that, after set-up with flag 0,
		// marks are left alone instead of being set to 0 or 1.
		int hint = Hint(hints, Mfc.DlgItem(dlg.Handle, 4604));
		*(int*)(hint + 116) = 7;
		Module1.a(hints);
		Assert.Equal(7, *(int*)(hint + 116));
	}

	/// <summary>The icons take the mouse (HTCLIENT); a plain static lets it through (HTTRANSPARENT).</summary>
	[Theory]
	[InlineData("eay", 1)]
	[InlineData("a5m", 1)]
	[InlineData(null, -1)]
	public void Hints_StaticIconsTakeTheMouse(string kind, int hit)
	{
		T.Up();
		Wnd dlg = Dialog(("Static", 4605));
		int icon = Mfc.DlgItem(dlg.Handle, 4605);
		if (kind == "eay")
		{
			HintManager* hints = Module1.Construct((HintManager*)Module1.e(44u));
			Module1.a(hints, (CWnd*)Mfc.FromHandle(dlg.Handle), 1, null);
			// For "eay" the hit test goes to the icon window the hint made (+32), not to the
			// static itself.
			icon = *(int*)(Hint(hints, icon) + 32);
		}
		else if (kind == "a5m") Mfc.Attach((int)Module1.Construct((a5m*)Module1.e(88u)), icon);
		// 0x0084 is the hit test: 1 (HTCLIENT) for either kind of icon, -1 (HTTRANSPARENT) for the
		// bare static.
		Assert.Equal(hit, Host.Send(icon, 0x0084, 0, 0));
	}

	[Fact]
	public void J19_RecordListBox_AddSelectResetFocus()
	{
		T.Up();
		Wnd dlg = Dialog(("ListBox", 4620), ("Edit", 4621));
		Wnd list = Host.Get(Mfc.DlgItem(dlg.Handle, 4620));
		RecordListBox* box = Module1.Construct((RecordListBox*)Module1.e(104u));
		Mfc.Attach((int)box, list.Handle);
		foreach (string name in new[] { "Home", "Office" })
		{
			bte* r = (bte*)Module1.e(28u);
			Module1.a(r);
			// Each record is a 28-byte block with its name in the CString at +8. The list item's
			// Data points at the record, which is why +8 reads "Office".
			Module1.e((CString*)((byte*)r + 8), Native.Text(name));
			Module1.a(box, r);
		}
		Assert.Equal(new[] { "Home", "Office" }, list.Items.Select(i => i.Text));
		Assert.Equal("Office", S((void*)(list.Items[1].Data + 8)));
		Assert.Equal(1, Module1.a(box, 1));
		// Index 2 is past the two items, so the call returns -1 and the selection stays at 1.
		Assert.Equal(-1, Module1.a(box, 2));
		Assert.Equal(1, list.Sel);
		Module1.b(box, 1);
		Assert.Empty(list.Items);
		int edit = Mfc.DlgItem(dlg.Handle, 4621);
		Host.Focus = edit;
		Mfc.SetFocus(list.Handle);
		Assert.Equal(list.Handle, Host.Focus);
		// Before this call SetFocus reaches the list; after Module1.c(box, 0) focus stays on the
		// edit.
		Module1.c(box, 0);
		Host.Focus = edit;
		Mfc.SetFocus(list.Handle);
		Assert.Equal(edit, Host.Focus);
	}

	[Fact]
	public void J20_SettingsRecords_ResetApplyCopyNameNamedSettings()
	{
		T.Up();
		fc6* s = (fc6*)Module1.e(152u);
		*(int*)((byte*)s + 4) = 7;
		// The record starts dirty (+4 = 7, name "Net", one BSS at +132). After Module1.d, +4 is 0,
		// +104 is 1, the name is empty and the count is 0.
		Module1.e((CString*)((byte*)s + 12), Native.Text("Net"));
		Add((e7w*)((byte*)s + 132), Bss(1, 1));
		Module1.d(s);
		Assert.Equal((0, 1, "", 0), (*(int*)((byte*)s + 4), *(int*)((byte*)s + 104), S((byte*)s + 12), ((int*)((byte*)s + 132))[2]));
		Add(Module1.h(s), Bss(1, 1));
		Add((e7w*)((byte*)s + 132), Bss(2, 2), Bss(1, 3));
		Module1.b(s);
		// The expected {3, 2} puts the flags 3 that only Bss(1, 3) had in place of the id-1
		// record, followed by the id-2 record.
		Assert.Equal(new[] { 3, 2 }, Flags(Module1.h(s)));
		fo4* page = Module1.Construct((fo4*)Module1.e(1104u));
		*(int*)((byte*)page + 1100) = (int)s; // the record a caller hands the page
		// The page reads its record from +1100. The call empties the array Module1.h returns and
		// sets +108 to 3.
		Module1.knf(page);
		Assert.Empty(Flags(Module1.h(s)));
		Assert.Equal(3, *(int*)((byte*)s + 108));

		cq0* p = (cq0*)Module1.e(256u);
		Module1.e((CString*)((byte*)p + 168), Native.Text("Office"));
		Module1.CopyName(p);
		Assert.Equal("Office", S((byte*)p + 240));

		eto* named = (eto*)Module1.e(32u);
		bnv* home = (bnv*)Module1.e(28u);
		Module1.e((CString*)((byte*)home + 4), Native.Text("Home"));
		*(int*)((byte*)home + 8) = 2;
		Assert.Equal(1, Module1.a(named, Native.Text("J20 Home"), home));
		// named+8 is the CString at +4 of the bnv that starts at named+4. Overwriting it with
		// "Other" shows that kvu loads "J20 Home" back, which makes the comparison with home give
		// 1.
		Module1.e((CString*)((byte*)named + 8), Native.Text("Other"));
		Assert.Equal(1, Module1.kvu(named, Native.Text("J20 Home"), null));
		Assert.Equal(1, Module1.b((bnv*)((byte*)named + 4), home));
	}

	[Fact]
	public void NamedSettings_NoNameOrUnknownName_Return0()
	{
		T.Up();
		eto* named = (eto*)Module1.e(32u);
		bnv* set = (bnv*)Module1.e(28u);
		*(int*)((byte*)set + 8) = 5;
		// named+12 is the int at +8 of that inner bnv. It stays 0, so a null name copies nothing
		// in.
		Assert.Equal(0, Module1.a(named, null, set));
		Assert.Equal(0, *(int*)((byte*)named + 12));
		// The GUID suffix makes a name that no earlier run saved.
		Assert.Equal(0, Module1.kvu(named, Native.Text("Nowhere " + System.Guid.NewGuid()), null));
	}

	/// <summary>Profile records match only when both name lists hold the same names.</summary>
	[Theory]
	[InlineData("a,b", "a,b", 1)]
	[InlineData("a,b", "a,c", 0)]
	[InlineData("a", "a,b", 0)]
	public void ProfileRecords_CompareNameLists(string left, string right, int same)
	{
		T.Up();
		e72* l = Profile(left), r = Profile(right);
		// kxq and kxr always give opposite answers. "a" against "a,b" differs only in count and
		// still gives 0.
		Assert.Equal(same, Module1.kxq(l, r));
		Assert.Equal(1 - same, Module1.kxr(l, r));
	}

	static e72* Profile(string names)
	{
		e72* p = (e72*)Module1.e(80u);
		Module1.a(p);
		Module1.e((CString*)((byte*)p + 4), Native.Text("Office"));
		// Both name lists, at +16 and +44, get the same names, so either list could decide the
		// match.
		foreach (int list in new[] { 16, 44 })
			foreach (string n in names.Split(','))
			{
				CString* t = (CString*)Module1.e(4u);
				Module1.e(t, Native.Text(n));
				Module1.b((CStringList*)((byte*)p + list), t);
			}
		return p;
	}

	[Fact]
	public void J21_ScanRecords_MergeOnBssid()
	{
		T.Up();
		dzf* set = (dzf*)Module1.e(24u);
		e7w* target = Module1.GetItems(set), source = (e7w*)Module1.e(20u);
		Add(target, Bss(1, 1));
		Add(source, Bss(1, 2), Bss(2, 4), Bss(2, 6));
		Module1.a(set, source);
		// The target keeps one record per BSSID: id 1 takes flags 2 from the source, and id 2
		// appears once with the later flags 6.
		Assert.Equal(new[] { 2, 6 }, Flags(target));
	}

	[Fact]
	public void ScanEntries_CompareSecurityAndSignal()
	{
		T.Up();
		eak* a = Entry("Home", 1), b = Entry("Home", 1), c = Entry("Home", 2);
		// kwk tells kind 1 from kind 2 and kwm does not. Changing byte 29, the last of the six
		// bytes at +24, makes both give 0.
		Assert.Equal((1, 1, 0, 1), (Module1.kwk(a, b), Module1.kwm(a, b), Module1.kwk(a, c), Module1.kwm(a, c)));
		((byte*)b)[29] = 9;
		Assert.Equal((0, 0), (Module1.kwk(a, b), Module1.kwm(a, b)));
		int kind, flag;
		*(ushort*)((byte*)a + 88) = 0x11;
		// Setting bit 0x10 in the ushort at +88 sets the flag output. With only 0x01 the flag is 0
		// until the int at +12 becomes 1.
		Assert.Equal(0, Module1.a(a, (ehq*)&kind, (eyw*)&flag));
		Assert.Equal((0, 1), (kind, flag));
		*(ushort*)((byte*)a + 88) = 0x01;
		Module1.a(a, (ehq*)&kind, (eyw*)&flag);
		Assert.Equal((0, 0), (kind, flag));
		*(int*)((byte*)a + 12) = 1;
		Module1.a(a, (ehq*)&kind, (eyw*)&flag);
		Assert.Equal((0, 1), (kind, flag));
	}

	static eak* Entry(string name, int kind)
	{
		eak* e = Module1.b((eak*)Module1.e(100u));
		*(int*)((byte*)e + 4) = kind;
		Module1.e((CString*)((byte*)e + 8), Native.Text(name));
		for (int i = 0; i < 6; i++) ((byte*)e)[24 + i] = (byte)(i + 1);
		return e;
	}

	[Theory]
	[InlineData(-100, 0)]
	[InlineData(-95, 0)]
	[InlineData(-67, 50)]
	[InlineData(-40, 100)]
	[InlineData(-20, 100)]
	public void ScanEntries_RssiToPercentClamped(int rssi, int percent)
	{
		T.Up();
		eak* e = (eak*)Module1.e(100u);
		*(sbyte*)((byte*)e + 16) = (sbyte)rssi;
		*(int*)((byte*)e + 20) = rssi;
		// The RSSI is written both as a signed byte at +16 and as an int at +20, so g and h each
		// read a field. The rows clamp at -95 and below to 0 and at -40 and above to 100, with -67
		// giving 50.
		Assert.Equal((percent, percent), (Module1.g(e), Module1.h(e)));
	}

	[Theory]
	[InlineData(1, 2412)]
	[InlineData(13, 2472)]
	[InlineData(14, 2484)]
	[InlineData(36, 5180)]
	[InlineData(165, 5825)]
	[InlineData(240, 4920)]
	[InlineData(0, 0)]
	public void Radio_ChannelAndMHz(int channel, int mhz)
	{
		T.Up();
		// On 2.4 GHz the steps are 5 MHz (1 is 2412, 13 is 2412 + 12 * 5 = 2472) and 14 stands
		// apart at 2484. Channel 0 maps to 0, so the reverse check is skipped for it.
		Assert.Equal((uint)mhz, Module1.kvn((uint)channel));
		if (mhz != 0) Assert.Equal((uint)channel, Module1.kwi((uint)mhz));
	}

	[Theory]
	[InlineData(new byte[] { 0x48, 0x6F, 0x6D, 0x65 }, "Home")]
	[InlineData(new byte[] { 0x48, 0, 0x6F, 0, 0x6D, 0, 0x65, 0 }, "Home")]
	[InlineData(new byte[0], "")]
	public void ScanRecords_SsidAsUtf16OrAnsi(byte[] data, string ssid)
	{
		T.Up();
		CString* text = (CString*)Module1.e(4u);
		Module1.e(text, Native.Text("old"));
		// Zeros between the bytes read as UTF-16 and plain bytes read as ANSI; both give "Home",
		// and no data replaces "old" with "".
		Module1.a(Bss(1, 0), data.Length, Bytes(data), text);
		Assert.Equal(ssid, S(text));
	}

	// SSID "Café" in the ANSI code page; WPA (221, 00:50:F2 type 1); RSN (48): group and pairwise CCMP (4), AKM PSK (2).
	static readonly byte[] ies = { 0, 4, 0x43, 0x61, 0x66, 0xE9, 221, 6, 0x00, 0x50, 0xF2, 1, 1, 0,
		48, 20, 1, 0, 0x00, 0x0F, 0xAC, 4, 1, 0, 0x00, 0x0F, 0xAC, 4, 1, 0, 0x00, 0x0F, 0xAC, 2, 0, 0 };

	static InformationElements* Elements(byte[] data)
	{
		InformationElements* p = (InformationElements*)Module1.e(32u);
		Module1.a((CByteArray*)p, data.Length, -1);
		for (int i = 0; i < data.Length; i++) Module1.b((CByteArray*)p)[i] = data[i];
		// Module1.m runs after the bytes are copied in and is called again before each search that
		// follows a change.
		Module1.m(p);
		return p;
	}

	[Fact]
	public void J22_InformationElements_FindReadRemoveInsertText()
	{
		T.Up();
		InformationElements* p = Elements(ies);
		CString* text = (CString*)Module1.e(4u);
		Assert.Equal(1, Module1.a(p, (byte)0));
		Assert.Equal(1, Module1.a(p, text));
		Assert.Equal("Café", S(text));
		Assert.Equal(1, Module1.a(p, (byte)48));
		byte* body = Module1.j(p);
		// body + 2 skips the two version bytes, leaving 18. Each suite is read little-endian, so
		// 00 0F AC 04 becomes 0x04AC0F00 and the AKM suite becomes 0x02AC0F00.
		Assert.Equal((0x04AC0F00u, 0x04AC0F00u, 0x02AC0F00u), (Module1.a(p, body + 2, 18), Module1.b(p, 0, body + 2, 18), Module1.a(p, 0, body + 2, 18)));
		byte* wpa = Bytes(0x00, 0x50, 0xF2);
		Module1.m(p);
		Assert.Equal(1, Module1.a(p, (byte)221, wpa, (byte)1));
		// The WPA element is 2 header bytes plus 6 body bytes; removing it returns 8 and shrinks
		// the array from 36 to 28.
		Assert.Equal(8u, Module1.h(p));
		Assert.Equal(ies.Length - 8, Module1.c((CByteArray*)p));
		Module1.m(p);
		Assert.Equal(0, Module1.a(p, (byte)221, wpa, (byte)1));
		Assert.Equal(1, Module1.a(p, (byte)48));
		CByteArray* add = (CByteArray*)Module1.e(20u);
		Module1.a(add, 3, -1);
		Module1.b(add)[0] = 3; Module1.b(add)[1] = 1; Module1.b(add)[2] = 6;
		Module1.a(p, add);
		Module1.m(p);
		Assert.Equal(1, Module1.a(p, (byte)3));
		// The int at +20 is the found element's start. Element 3 is at 6, right after the 6-byte
		// SSID, and RSN moved from 6 to 9.
		Assert.Equal(6, *(int*)((byte*)p + 20));
		Assert.Equal(1, Module1.a(p, (byte)48));
		Assert.Equal(9, *(int*)((byte*)p + 20));
		// The last element can be removed too.
		Assert.Equal(22u, Module1.h(p));
		// Removing RSN takes 2 + 20 = 22 bytes from 31, leaving 9.
		Assert.Equal(9, Module1.c((CByteArray*)p));
	}

	[Fact]
	public void InformationElements_MissingOrShort_RestoreOrGiveNothing()
	{
		T.Up();
		InformationElements* p = Elements(ies);
		Assert.Equal(1, Module1.a(p, (byte)221));
		Assert.Equal(0, Module1.a(p, (byte)221, Bytes(0x00, 0x50, 0xF2), (byte)4));
		Assert.Equal(0, Module1.a(p, (byte)7));
		// The failed searches leave +20 at 6, the start of the WPA element found first.
		Assert.Equal(6, *(int*)((byte*)p + 20));
		Module1.m(p);
		Module1.a(p, (byte)0);
		Assert.True(Module1.j(p) != null);
		Assert.Equal((0u, 0u), (Module1.a(p, null, 3), Module1.b(p, 0, Bytes(0, 0, 0, 0, 1, 0), 6)));
		InformationElements* cut = Elements(new byte[] { 0, 9, 1, 2 });
		// The element claims 9 body bytes but only 2 follow, so it is not found and the text is
		// cleared.
		Assert.Equal(0, Module1.a(cut, (byte)0));
		CString* text = (CString*)Module1.e(4u);
		Module1.e(text, Native.Text("x"));
		Assert.Equal(0, Module1.a(cut, text));
		Assert.Equal("", S(text));
	}
}
