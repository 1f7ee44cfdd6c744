// Jobs J23-J26, J28, J29: registry key, persistence, menus, service back-ends, control wrappers, helpers.
using System;
using System.IO;
using System.Linq;
using Xunit;

public unsafe class ServicesTests
{
	static CString* S(string text)
	{
		CString* s = (CString*)Native.Alloc(4);
		Cs.Set(s, text);
		return s;
	}

	/// <summary>
	/// Reads the int at a byte offset from p.
	/// </summary>
	static int I(void* p, int at) => *(int*)((byte*)p + at);

	static CMenu* NewMenu(params string[] items)
	{
		CMenu* m = (CMenu*)Native.Alloc(8);
		*(int*)((byte*)m + 4) = Menus.New();
		foreach (string t in items)
		{
			char* text = Native.Text(t);
			// Each "-" is added with flags 0x800, no id and no text; each other item takes its
			// first character as id, so "Open" gets 79.
			Module1.AppendItem(m, t == "-" ? 0x800u : 0u, t == "-" ? 0u : (uint)t[0], t == "-" ? null : text);
		}
		return m;
	}

	/// <summary>
	/// Items whose state has 0x800 are written as "-", so "Open-Close" means exactly one separator
	/// between the two items.
	/// </summary>
	static string Items(CMenu* m) => string.Concat(Menus.Get(I(m, 4)).Items.Select(i => (i.State & 0x800) != 0 ? "-" : i.Text));

	[Fact]
	public void J23_RegistryKey_OpenWriteNotifyDelete()
	{
		T.Up();
		RegKey k = Reg.Find(@"HKEY_CURRENT_USER\Software\J23", true);
		Reg.Walk(k, "Old", true);
		RegistryKeyHandle* parent = (RegistryKeyHandle*)Native.Alloc(24), key = (RegistryKeyHandle*)Native.Alloc(24);
		*(int*)((byte*)parent + 8) = Reg.Handle(k, 0x20019);
		// The parent's key is opened with 0x20019 and stored at +8. The child opens with result 0
		// at +4 and access c2k | 0xF003F.
		Module1.a(key, parent);
		int h = I(key, 8);
		Assert.Equal(0, I(key, 4));
		Assert.Equal(Module1.c2k | 0xF003Fu, Reg.Open[h].Access);

		Module1.c(key);
		Assert.Equal(0, Module1.a(key));
		Module1.a(key, (apm*)h, Native.Text("Name"), S("Home"));
		Assert.Equal((1u, "Home"), (k.Values["Name"].Type, k.Values["Name"].Text));
		// Module1.a(key) gives 1 once after a write and 0 on the next call.
		Assert.Equal(1, Module1.a(key));
		Assert.Equal(0, Module1.a(key));
		CByteArray* block = (CByteArray*)Native.Alloc(20);
		byte* data = (byte*)Native.Alloc(3);
		data[0] = 1; data[1] = 2; data[2] = 3;
		*(int*)((byte*)block + 4) = (int)data;
		*(int*)((byte*)block + 8) = 3;
		// The array's data pointer is at +4 and its size at +8, so three bytes are written with
		// type 3.
		Module1.a(key, S("Bin"), block);
		Assert.Equal(3u, k.Values["Bin"].Type);
		Assert.Equal(new byte[] { 1, 2, 3 }, k.Values["Bin"].Data);
		Assert.Equal(1, Module1.a(key));

		Module1.a(key, (apm*)h, Native.Text("Bin"));
		// The same call removes either a value or a subkey by name; the result at +4 stays 0 both
		// times.
		Module1.a(key, (apm*)h, Native.Text("Old"));
		Assert.Equal(0, I(key, 4));
		Assert.False(k.Values.ContainsKey("Bin") || k.Keys.ContainsKey("Old"));
		Module1.d(key);
		// Closing zeroes the handle at +8 and the int at +12, and the handle leaves Reg.Open.
		Assert.Equal((0, 0), (I(key, 8), I(key, 12)));
		Assert.False(Reg.Open.ContainsKey(h));
	}

	[Fact]
	public void J23_RegistryKey_OpenFailsOrTakesGivenAccess()
	{
		T.Up();
		RegistryKeyHandle* parent = (RegistryKeyHandle*)Native.Alloc(24), key = (RegistryKeyHandle*)Native.Alloc(24);
		Module1.a(key, parent);
		// With no handle in the parent, the open sets +4 to 6 and leaves no handle.
		Assert.Equal((6, 0), (I(key, 4), I(key, 8)));
		*(int*)((byte*)parent + 8) = unchecked((int)0x80000001);
		Module1.a(key, 0x200u);
		Module1.a(key, parent);
		// The access given by Module1.a(key, 0x200u) is added to 0xF003F, giving 0xF023F.
		Assert.Equal(0xF023Fu, Reg.Open[I(key, 8)].Access);
		Module1.d(key);
	}

	[Theory]
	[InlineData("Soft\\X", 5u, 0u, "Soft", 5u, "X")]
	[InlineData("Soft\\X", 4u, 234u, "", 5u, "Soft\\X")]
	[InlineData("Soft", 9u, 0u, "Soft", 5u, "")]
	public void J23_PathSegment_Split(string path, uint size, uint result, string segment, uint sizeAfter, string rest)
	{
		T.Up();
		char* p = Native.Text(path), seg = (char*)Native.Alloc(32), remainder;
		// A size of 5 fits "Soft" plus its terminator, so the call returns 0 and the rest is "X".
		// With size 4 it returns 234, copies nothing, sets size to the 5 needed and leaves the
		// whole path as the rest. A path with no backslash is taken whole.
		Assert.Equal(result, Module1.a(p, &remainder, seg, &size));
		Assert.Equal((segment, sizeAfter, rest), (new string(seg), size, new string(remainder)));
	}

	static void Store(int kind, void* array, CArchive* ar)
	{
		switch (kind)
		{
			case 0: Module1.Serialize((ann*)array, ar); break;
			case 1: Module1.Serialize((l1*)array, ar); break;
			case 2: Module1.Serialize((es4*)array, ar); break;
			case 3: Module1.a((bdx*)array, ar); break;
			case 4: Module1.a((a6y*)array, ar); break;
			default: Module1.a((flv*)array, ar); break;
		}
	}

	static void Resize(int kind, void* array, int n)
	{
		switch (kind)
		{
			case 0: Module1.a((ann*)array, n, -1); break;
			case 1: Module1.a((l1*)array, n, -1); break;
			case 2: Module1.b((es4*)array, n, -1); break;
			case 3: Module1.a((bdx*)array, n, -1); break;
			case 4: Module1.a((a6y*)array, n, -1); break;
			default: Module1.a((flv*)array, n, -1); break;
		}
	}

	/// <summary>Record arrays (kind: size, CString offset): saved profiles, networks, scan entries, list pairs, columns, items.</summary>
	[Theory]
	[InlineData(0, 12, 8)]
	[InlineData(1, 104, 8)]
	[InlineData(2, 100, 8)]
	[InlineData(3, 8, 4)]
	[InlineData(4, 76, 4)]
	[InlineData(5, 36, 4)]
	public void J24_RecordArrays_StoreThenLoadGivesSameData(int kind, int size, int text)
	{
		T.Up();
		void* source = Native.Alloc(20), loaded = Native.Alloc(20);
		Resize(kind, source, 2);
		byte[] plain = new byte[2 * size];
		// Every fourth byte gets 40 + i and the others 0. A copy is kept to compare the loaded
		// bytes with.
		for (int i = 0; i < 2 * size; i++) plain[i] = ((byte*)I(source, 4))[i] = (byte)(i % 4 == 0 ? 40 + i : 0);
		for (int i = 0; i < 2; i++)
		{
			*(int*)((byte*)I(source, 4) + i * size + text) = 0;
			// The slot is zeroed first so Cs.Set starts from an empty CString.
			Cs.Set((byte*)I(source, 4) + i * size + text, "Net" + i);
		}
		CArchive* ar = Ar.Make(new MemoryStream(), false);
		Store(kind, source, ar);
		byte[] bytes = Ar.Bytes(ar);
		Ar.Close(ar);
		Resize(kind, source, 0);
		ar = Ar.Make(new MemoryStream(bytes), true);
		Store(kind, loaded, ar);
		Ar.Close(ar);
		Assert.Equal(2, I(loaded, 8));
		byte* r = (byte*)I(loaded, 4);
		Assert.Equal(("Net0", "Net1"), (Cs.Get(r + text), Cs.Get(r + size + text)));
		for (int i = 0; i < 2 * size; i++)
			if (i % size < text || i % size >= text + 4) Assert.Equal(plain[i], r[i]);
		Resize(kind, loaded, 0);
	}

	[Fact]
	public void J24_IntArrayAndString_Store()
	{
		T.Up();
		cg3* values = (cg3*)Native.Alloc(20), loaded = (cg3*)Native.Alloc(20);
		Module1.a(values, 3, 0xFFFFFFFFu);
		for (int i = 0; i < 3; i++) *Module1.ElementAt(values, i) = (uint)(i * 1000);
		CArchive* ar = Ar.Make(new MemoryStream(), false);
		Module1.a(values, ar);
		Module1.WriteString(ar, S("abc"));
		byte[] bytes = Ar.Bytes(ar);
		Ar.Close(ar);
		// From byte 14 on, the string is written as FF FE FF, a length of 3, then two bytes per
		// character.
		Assert.Equal(new byte[] { 0xFF, 0xFE, 0xFF, 3, (byte)'a', 0, (byte)'b', 0, (byte)'c', 0 }, bytes.Skip(14));
		ar = Ar.Make(new MemoryStream(bytes), true);
		Module1.a(loaded, ar);
		Ar.Close(ar);
		Assert.Equal(new uint[] { 0, 1000, 2000 }, Enumerable.Range(0, 3).Select(i => *Module1.GetAt(loaded, i)));
	}

	[Fact]
	public void J24_ShortStream_IsArchiveEnd()
	{
		T.Up();
		ann* loaded = (ann*)Native.Alloc(20);
		CArchive* ar = Ar.Make(new MemoryStream(new byte[] { 1, 0, 0, 0 }), true);
		// Four bytes are too short for the record array, and the load throws with Cause 3.
		Assert.Equal(3, Assert.Throws<ArchiveException>(() => Module1.Serialize(loaded, ar)).Cause);
		Ar.Close(ar);
	}

	[Fact]
	public void J25_Menu_TidySeparators()
	{
		T.Up();
		CMenu* m = NewMenu("-", "Open", "-", "-", "Close", "-", "-");
		Module1.kuy(m);
		// Leading, doubled and trailing separators are removed, leaving 3 items with the separator
		// at index 1.
		Assert.Equal("Open-Close", Items(m));
		Assert.Equal(3u, Module1.GetItemCount(m));
		Assert.Equal(0x800u, Module1.GetItemState(m, 1, 0x400));
	}

	[Theory]
	[InlineData(0, 3, -1)]
	[InlineData(1, 0, 3)]
	[InlineData(2, 0, 0)]
	public void J25_Menu_GreyBySubmenuContents(int count, int main, int sub)
	{
		T.Up();
		CMenu* mainMenu = NewMenu("File", "Recent"), subMenu = NewMenu(new[] { "A", "B" }.Take(count).ToArray());
		Module1.UpdateMenuItems(null, mainMenu, subMenu);
		Assert.Equal(main, Menus.Get(I(mainMenu, 4)).Items[1].State & 3);
		// An empty submenu greys the main item, a one-item submenu greys its own item, and two
		// items grey nothing; -1 marks that there is no item to read.
		Assert.Equal(sub, count == 0 ? -1 : Menus.Get(I(subMenu, 4)).Items[0].State & 3);
	}

	[Fact]
	public void J26_Services_ReadyAndRadioSwitch()
	{
		T.Up();
		fhk* service = (fhk*)Native.Alloc(8);
		long clock = Host.Clock;
		Assert.Equal(0, Module1.WaitUntilReady(service));
		// The ready wait returns 0 without moving the host clock.
		Assert.Equal(clock, Host.Clock);
		Assert.Equal(1, Module1.abl());
		Assert.Equal(0, Module1.SetStateOff(service));
		Assert.False(Adapter.Radio);
		Assert.Equal(0, Module1.SetStateOn(service));
		Assert.True(Adapter.Radio);
		Module1.ggf = 5;
		try
		{
			// With ggf set to 5, both switches return codes and the radio keeps the state from the
			// earlier switch on.
			Assert.Equal((4818, 4822), (Module1.SetStateOff(service), Module1.SetStateOn(service)));
			Assert.True(Adapter.Radio);
		}
		finally { Module1.ggf = 0; }
	}

	[Fact]
	public void J28_ControlWrappers_AllOrOnlyStatics()
	{
		T.Up();
		Wnd dialog = Host.Create("#32770", 0, 0, 0x10000000u, "", 0);
		Wnd label = Host.Create("Static", dialog.Handle, -1, 0x10000000u, "Name", 0);
		Wnd edit = Host.Create("Edit", dialog.Handle, 1001, 0, "", 0);
		label.Right = 80; label.Bottom = 20; edit.Left = 10; edit.Right = 60; edit.Bottom = 14;
		fby* list = (fby*)Native.Alloc(28);
		Module1.d(list);
		Module1.c(list, (CWnd*)Mfc.FromHandle(dialog.Handle));
		Assert.Equal(2, I(list, 12));
		// The head node is at +4; each node holds its record at +8 and the next node at +0.
		va* first = (va*)I((void*)I(list, 4), 8), second = (va*)I((void*)I((void*)I(list, 4), 0), 8);
		Assert.Equal((label.Handle, (int)first), (I(first, 32), label.Owner));
		Assert.Equal((0, 0, 80, 20, 1), (I(first, 84), I(first, 88), I(first, 92), I(first, 96), I(first, 100)));
		// The record at +92 holds width and +96 holds height: the edit spans 10 to 60, giving 50,
		// and +100 is 1 only for the static.
		Assert.Equal((50, 14, 0), (I(second, 92), I(second, 96), I(second, 100)));
		Assert.True((label.Style & 0x100) != 0 && label.Extra["tips"] == 1);
		Module1.b(list);
		Assert.Equal((0, 0), (label.Owner, I(list, 12)));
		Module1.b(list, (CWnd*)Mfc.FromHandle(dialog.Handle));
		// This build keeps only the static, so the count is 1.
		Assert.Equal(1, I(list, 12));
		Assert.Equal(label.Handle, I((void*)I((void*)I(list, 4), 8), 32));
		Module1.b(list);
		Host.Destroy(dialog.Handle);
	}

	[Fact]
	public void J29_Helpers_SpanSplitMultiply()
	{
		T.Up();
		long seconds = 93784;
		fqp* span = (fqp*)&seconds;
		// 93784 seconds is 86400 + 7200 + 180 + 4, which is 1 day, 2 hours, 3 minutes and 4
		// seconds.
		Assert.Equal((1L, 2, 3, 4), (Module1.GetDays(span), Module1.GetHours(span), Module1.GetMinutes(span), Module1.GetSeconds(span)));
		CString* first = S(""), second = S(""), third = S("keep");
		Module1.SplitIntoThree(S("a,b"), Native.Text(",;"), first, second, third);
		Assert.Equal(("a", "b", "keep"), (Cs.Get(first), Cs.Get(second), Cs.Get(third)));
		// Both ',' and ';' split. The empty piece between ",," is skipped, "w" has no slot left,
		// and with only two pieces the third output keeps "keep".
		Module1.SplitIntoThree(S("x;y,,z;w"), Native.Text(",;"), first, second, third);
		Assert.Equal(("x", "y", "z"), (Cs.Get(first), Cs.Get(second), Cs.Get(third)));
		uint result = 7;
		// 65536 * 65536 does not fit in 32 bits, so an error code comes back and result stays 7.
		// 65535 * 65535 = 4294836225 fits.
		Assert.Equal((-2147024809, 7u), (Module1.Multiply(&result, 65536, 65536), result));
		Assert.Equal((0, 4294836225u), (Module1.Multiply(&result, 65535, 65535), result));
	}

	[Fact]
	public void J29_BstrAndVariantCopies()
	{
		T.Up();
		char* text = Native.Text("Home");
		int bstr = (int)Module1.b((sbyte*)text, 8u), target = 0, none = 0;
		Module1.CopyBstr((d0l*)&target, (d0l*)&bstr);
		// The copy is a new allocation holding the same text and length 8. Copying a null source
		// gives 0.
		Assert.True(target != bstr && new string((char*)target) == "Home" && Module1.kzu((char*)target) == 8);
		Module1.CopyBstr((d0l*)&target, (d0l*)&none);
		Assert.Equal(0, target);
		kt* from = (kt*)Native.Alloc(16), to = (kt*)Native.Alloc(16);
		*(ushort*)from = 8;
		*(int*)((byte*)from + 8) = bstr;
		Module1.CopyVariant(to, from);
		Assert.Equal((8, "Home"), (*(ushort*)to, new string((char*)I(to, 8))));
		Assert.NotEqual(bstr, I(to, 8));
		*(ushort*)from = 0x2003;
		Assert.Equal(unchecked((int)0x80020008), Assert.Throws<OleException>(() => Module1.CopyVariant(to, from)).Code);
		// After the throw, the target has type 10 with the same code at +8.
		Assert.Equal((10, unchecked((int)0x80020008)), (*(ushort*)to, I(to, 8)));
	}

	[Fact]
	public void J29_MemoryStreamAndDefaultName()
	{
		T.Up();
		bp0* stream = (bp0*)Native.Alloc(64);
		CByteArray* buffer = (CByteArray*)Native.Alloc(20);
		Module1.a(buffer, 10, -1);
		Module1.a(stream, buffer, 1);
		// The stream takes the buffer's size (10) at +28, its data pointer at +32, and the flag 1
		// at +40.
		Assert.Equal((10, I(buffer, 4), 1), (I(stream, 28), I(stream, 32), I(stream, 40)));
		*(int*)((byte*)stream + 28) = 4;
		Assert.Equal((int)buffer, (int)Module1.a(stream));
		// Detaching hands the buffer back trimmed to the 4 bytes set at +28 and clears the
		// stream's pointer and +44.
		Assert.Equal((4, 0, 0), (I(buffer, 8), I(stream, 44), I(stream, 32)));
		Func<DateTime> now = Kernel.Now;
		Kernel.Now = () => new DateTime(2009, 3, 14, 15, 9, 26);
		try
		{
			// Only the date part of the fixed clock is expected, in the current culture's long
			// date format.
			Assert.Equal(new DateTime(2009, 3, 14).ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern), Native.Str(Module1.o6()));
		}
		finally { Kernel.Now = now; }
	}
}
