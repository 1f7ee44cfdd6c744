/*
 * Helpers that read and write fields of raw records, menus, windows and property sheets at fixed
 * byte offsets, treating 4-byte int words as pointers. A vector of 4-byte text slots keeps its
 * first, last and end pointers at offsets 12, 16 and 20. Allocate, Size, Capacity, At, Begin, End
 * and ReleaseStorage all read or reset those three words, so they must stay consistent. Iterators
 * are two words, an owner word and a position, and AreEqual, NotEqual and Distance call am when
 * the owner is zero or the two owners differ. Range helpers copy, fill or destroy slots, forward
 * or backward. GCHandle helpers keep a managed object reachable through an IntPtr word.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	/// <summary>
	/// Walks the source as 16-byte entries of four 4-byte slots and applies khw to each destination
	/// slot with the matching source slot. It returns the destination just past the last written
	/// entry; for example, two entries copied to dest 0x100 return 0x120.
	/// </summary>
	internal static unsafe xq* CopyConstructEntries(xq* first, xq* last, xq* dest, bqj allocator, ey7 category, cvz scalarTag)
	{
		// The loop stops only when first equals last exactly, so the byte distance between them
		// must be a multiple of 16.
		while (first != last)
		{
			khw((CString*)dest, (CString*)first);
			khw((CString*)((nint)dest + 4), (CString*)((nint)first + 4));
			khw((CString*)((nint)dest + 8), (CString*)((nint)first + 8));
			khw((CString*)((nint)dest + 12), (CString*)((nint)first + 12));
			dest = (xq*)((nint)dest + 16);
			first = (xq*)((nint)first + 16);
		}
		return dest;
	}

	/// <summary>
	/// A null target returns without doing anything. If b throws, the finally block calls b with
	/// target as both arguments before the exception propagates.
	/// </summary>
	internal static unsafe void ConstructEntry(xq* target, xq* source)
	{
		if (target == null)
		{
			return;
		}
		bool constructed = false;
		try
		{
			b(target, source);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				b((void*)target, (void*)target);
			}
		}
	}

	internal static unsafe void DestroyEntry(xq* entry)
	{
		a(entry);
	}

	/// <summary>
	/// Bit 0 of flags decides whether t is applied to the entry after a. With flags 0 only a runs,
	/// and the same pointer is still returned.
	/// </summary>
	internal static unsafe void* DeleteEntry(xq* entry, uint flags)
	{
		a(entry);
		if ((flags & 1u) != 0u)
		{
			t((void*)entry);
		}
		return (void*)entry;
	}

	/// <summary>
	/// Works from the high end down, decrementing both pointers before each 16-byte entry, so the
	/// last entry is copied first. It returns the new start of the destination: destEnd minus the
	/// range length.
	/// </summary>
	internal static unsafe xq* CopyConstructEntriesBackward(xq* first, xq* last, xq* destEnd, bqj allocator, ey7 category, cvz scalarTag)
	{
		while (last != first)
		{
			last = (xq*)((nint)last - 16);
			destEnd = (xq*)((nint)destEnd - 16);
			khw((CString*)destEnd, (CString*)last);
			khw((CString*)((nint)destEnd + 4), (CString*)((nint)last + 4));
			khw((CString*)((nint)destEnd + 8), (CString*)((nint)last + 8));
			khw((CString*)((nint)destEnd + 12), (CString*)((nint)last + 12));
		}
		return destEnd;
	}

	/// <summary>
	/// These d5t accessors return the address of a field, not its value, for the text slots at
	/// offsets 4, 8, 12, 76, 80, 84 and 88. IntField40 reads an int value instead.
	/// </summary>
	internal static unsafe CString* TextField4(d5t* record)
	{
		return (CString*)((nint)record + 4);
	}

	internal static unsafe CString* TextField8(d5t* record)
	{
		return (CString*)((nint)record + 8);
	}

	internal static unsafe CString* TextField12(d5t* record)
	{
		return (CString*)((nint)record + 12);
	}

	internal static unsafe CString* TextField76(d5t* record)
	{
		return (CString*)((nint)record + 76);
	}

	internal static unsafe int IntField40(d5t* record)
	{
		return *(int*)((nint)record + 40);
	}

	internal static unsafe CString* TextField80(d5t* record)
	{
		return (CString*)((nint)record + 80);
	}

	internal static unsafe CString* TextField84(d5t* record)
	{
		return (CString*)((nint)record + 84);
	}

	internal static unsafe CString* TextField88(d5t* record)
	{
		return (CString*)((nint)record + 88);
	}

	internal static unsafe int DefaultResult(ejr* value)
	{
		return 0;
	}

	[DebuggerStepThrough]
	internal static unsafe ed* CreateHandle(ed* root)
	{
		*(IntPtr*)root = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return root;
	}

	[DebuggerStepThrough]
	internal static unsafe void FreeHandle(ed* root)
	{
		// Zeroing the word after Free returns root to its state before CreateHandle. Calling
		// GCHandle.FromIntPtr on that zero word throws, so the get and set helpers must not run
		// after this.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		handle.Free();
		*(IntPtr*)root = IntPtr.Zero;
	}

	[DebuggerStepThrough]
	internal static unsafe ed* SetHandleTarget(ed* root, dtk value)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		handle.Target = value;
		return root;
	}

	internal static unsafe dtk GetHandleTarget(ed* root)
	{
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)root);
		// The cast returns null for a null target and throws InvalidCastException if the target is
		// not a dtk.
		return (dtk)handle.Target;
	}

	internal static unsafe bos* ModuleStateEntry12()
	{
		// Reads the word at offset 12 of the block returned by ax and treats it as a pointer.
		// ModuleStateEntry4 and ModuleStateEntry8 read offsets 4 and 8 of the same block.
		return (bos*)*(int*)((nint)ax() + 12);
	}

	internal static unsafe void SplitIntoThree(CString* source, char* delimiters, CString* first, CString* second, CString* third)
	{
		int index = 0;
		// b is called once with the source buffer and then repeatedly with null until it returns
		// null. Only the first three tokens are stored. If b yields only two tokens, first and
		// second are set and third keeps its earlier value.
		char* token = b(e((CSimpleStringT*)source), delimiters);
		while (token != null)
		{
			if (index == 0)
			{
				e(first, token);
			}
			else if (index == 1)
			{
				e(second, token);
			}
			else if (index == 2)
			{
				e(third, token);
			}
			token = b((char*)null, delimiters);
			// index counts every token, including those past the third, which are walked but
			// discarded.
			index = index + 1;
		}
	}

	internal static unsafe ClientApp* ModuleStateEntry4()
	{
		return (ClientApp*)*(int*)((nint)ax() + 4);
	}

	/// <summary>
	/// The fc6 accessors either return a field's address (the text slots and the aqr at 44) or read
	/// its value. The UInt variants read a signed int and reinterpret its bits, so -1 comes back as
	/// 4294967295. ByteField80 reads a single byte at offset 80.
	/// </summary>
	internal static unsafe int IntField4(fc6* settings)
	{
		return *(int*)((nint)settings + 4);
	}

	internal static unsafe int IntField104(fc6* settings)
	{
		return *(int*)((nint)settings + 104);
	}

	internal static unsafe CString* TextField12(fc6* settings)
	{
		return (CString*)((nint)settings + 12);
	}

	internal static unsafe CString* TextField8(fc6* settings)
	{
		return (CString*)((nint)settings + 8);
	}

	internal static unsafe CString* TextField16(fc6* settings)
	{
		return (CString*)((nint)settings + 16);
	}

	internal static unsafe CString* TextField20(fc6* settings)
	{
		return (CString*)((nint)settings + 20);
	}

	internal static unsafe int IntField24(fc6* settings)
	{
		return *(int*)((nint)settings + 24);
	}

	internal static unsafe uint UIntField28(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 28));
	}

	internal static unsafe uint UIntField32(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 32));
	}

	internal static unsafe uint UIntField36(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 36));
	}

	internal static unsafe CString* TextField40(fc6* settings)
	{
		return (CString*)((nint)settings + 40);
	}

	internal static unsafe aqr* AqrField44(fc6* settings)
	{
		return (aqr*)((nint)settings + 44);
	}

	internal static unsafe CString* TextField56(fc6* settings)
	{
		return (CString*)((nint)settings + 56);
	}

	internal static unsafe uint UIntField60(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 60));
	}

	internal static unsafe uint UIntField64(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 64));
	}

	internal static unsafe int IntField88(fc6* settings)
	{
		return *(int*)((nint)settings + 88);
	}

	internal static unsafe int IntField92(fc6* settings)
	{
		return *(int*)((nint)settings + 92);
	}

	internal static unsafe int IntField96(fc6* settings)
	{
		return *(int*)((nint)settings + 96);
	}

	internal static unsafe int IntField100(fc6* settings)
	{
		return *(int*)((nint)settings + 100);
	}

	internal static unsafe CString* TextField68(fc6* settings)
	{
		return (CString*)((nint)settings + 68);
	}

	internal static unsafe int IntField72(fc6* settings)
	{
		return *(int*)((nint)settings + 72);
	}

	internal static unsafe int IntField84(fc6* settings)
	{
		return *(int*)((nint)settings + 84);
	}

	internal static unsafe uint UIntField76(fc6* settings)
	{
		return (uint)(*(int*)((nint)settings + 76));
	}

	internal static unsafe byte ByteField80(fc6* settings)
	{
		return *(byte*)((nint)settings + 80);
	}

	internal static unsafe cvg* InitializeBase(cvg* obj)
	{
		return obj;
	}

	internal static unsafe void DestroyBase(cvg* obj)
	{
	}

	internal static unsafe void* GetNativeHandle(CGdiObject* obj)
	{
		// A null object gives a null handle; otherwise the word at offset 4 is the handle. The
		// CMenu wrappers below read that same offset-4 word and pass it as the first argument of
		// their call.
		if (obj == null)
		{
			return null;
		}
		return (void*)*(int*)((nint)obj + 4);
	}

	internal static unsafe int DeleteItem(CMenu* menu, uint position, uint flags)
	{
		return e(*(int*)((nint)menu + 4), position, flags);
	}

	internal static unsafe int AppendItem(CMenu* menu, uint flags, uint itemId, char* text)
	{
		return a(*(int*)((nint)menu + 4), flags, itemId, text);
	}

	internal static unsafe uint CheckItem(CMenu* menu, uint itemId, uint check)
	{
		return b(*(int*)((nint)menu + 4), itemId, check);
	}

	internal static unsafe uint EnableItem(CMenu* menu, uint itemId, uint enable)
	{
		return (uint)d(*(int*)((nint)menu + 4), itemId, enable);
	}

	internal static unsafe uint GetItemCount(CMenu* menu)
	{
		return (uint)b(*(int*)((nint)menu + 4));
	}

	internal static unsafe uint GetItemState(CMenu* menu, uint itemId, uint flags)
	{
		return c(*(int*)((nint)menu + 4), itemId, flags);
	}

	internal static unsafe CMenu* GetSubMenu(CMenu* menu, int position)
	{
		return (CMenu*)c(a(*(int*)((nint)menu + 4), position));
	}

	internal static unsafe int SetItemBitmaps(CMenu* menu, uint position, uint flags, ch2* uncheckedBitmap, ch2* checkedBitmap)
	{
		void* checkedHandle;
		void* uncheckedHandle;
		// Either bitmap may be null, which passes a null handle for that position. The call
		// receives the unchecked handle before the checked one, matching this method's parameter
		// order rather than the order these locals are filled.
		if (checkedBitmap == null)
		{
			checkedHandle = null;
		}
		else
		{
			checkedHandle = (void*)*(int*)((nint)checkedBitmap + 4);
		}
		if (uncheckedBitmap == null)
		{
			uncheckedHandle = null;
		}
		else
		{
			uncheckedHandle = (void*)*(int*)((nint)uncheckedBitmap + 4);
		}
		return a(*(int*)((nint)menu + 4), position, flags, (cph*)uncheckedHandle, (cph*)checkedHandle);
	}

	internal static unsafe int LoadMenu(CMenu* menu, uint resourceId)
	{
		// Only the low 16 bits of resourceId are kept, so 0x10065 becomes 0x65. The same id is
		// passed to g together with 4, and again to c.
		ushort id = (ushort)resourceId;
		return a(menu, c(g(id, 4), id));
	}

	internal static unsafe int InsertItem(CMenu* menu, uint position, uint flags, uint itemId, uint item)
	{
		return a(*(int*)((nint)menu + 4), position, flags, itemId, item);
	}

	internal static unsafe HWND__* GetSafeHandle(CWnd* window)
	{
		if (window == null)
		{
			return null;
		}
		// The window handle lives at offset 32. UpdateWindow, SetIcon, GetTabControl and SetItem
		// read that same word.
		return (HWND__*)*(int*)((nint)window + 32);
	}

	internal static unsafe void UpdateWindow(CWnd* window)
	{
		h(*(int*)((nint)window + 32));
	}

	internal static unsafe void MoveWindow(CWnd* window, RECT* rect, int repaint)
	{
		// RECT is four ints: left, top, right, bottom. Width is right minus left and height is
		// bottom minus top, so {10, 20, 110, 70} moves the window to 10,20 with size 100 by 50.
		int top = *(int*)((nint)rect + 4);
		int left = *(int*)rect;
		a(window, left, top, *(int*)((nint)rect + 8) - left, *(int*)((nint)rect + 12) - top, repaint);
	}

	internal static unsafe dft* InitializeProxy(dft* proxy, c3c* container)
	{
		*(int*)proxy = (int)container;
		return proxy;
	}

	internal static unsafe c3c* ConstructContainerBase(c3c* container)
	{
		return container;
	}

	internal static unsafe void DestroyContainerBase(c3c* container)
	{
	}

	internal static unsafe void UpdateMenuItems(el2* owner, CMenu* mainMenu, CMenu* subMenu)
	{
		int flags;
		// Item 0 of subMenu and item 1 of mainMenu are set through d, each with 1024 ORed with 0
		// or 3. If the submenu has more than one item, its item 0 gets 0; if it has exactly one,
		// it gets 3; if it is empty, that call is skipped. The main menu item gets 0 when the
		// submenu has items and 3 when it is empty. For example, a count of 1 sends 1027 to the
		// submenu and 1024 to the main menu.
		int count = b(*(int*)((nint)subMenu + 4));
		if (count > 0)
		{
			int subFlags;
			if (count > 1)
			{
				subFlags = 0;
			}
			else
			{
				subFlags = 3;
			}
			d(*(int*)((nint)subMenu + 4), 0u, (uint)(subFlags | 1024));
			flags = 0;
		}
		else
		{
			flags = 3;
		}
		d(*(int*)((nint)mainMenu + 4), 1u, (uint)(flags | 1024));
	}

	internal static unsafe b92* Begin(e1l* vector, b92* result)
	{
		// The result is zeroed first, and am is called if the first pointer lies past the last.
		// The result then holds the vector's first word as owner and the first slot as position.
		// End mirrors this using the last slot.
		CString* first = (CString*)*(int*)((nint)vector + 12);
		*(int*)result = 0;
		if (first > ((CString*)*(int*)((nint)vector + 16)))
		{
			am();
		}
		*(int*)result = *(int*)vector;
		*(int*)((nint)result + 4) = (int)first;
		return result;
	}

	internal static unsafe b92* End(e1l* vector, b92* result)
	{
		CString* last = (CString*)*(int*)((nint)vector + 16);
		*(int*)result = 0;
		if (((CString*)*(int*)((nint)vector + 12)) > last)
		{
			am();
		}
		*(int*)result = *(int*)vector;
		*(int*)((nint)result + 4) = (int)last;
		return result;
	}

	internal static unsafe uint Size(e1l* vector)
	{
		// Slots are 4 bytes, so the byte distance is shifted right by 2: first 0x1000 and last
		// 0x100C give 3.
		return (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 2);
	}

	internal static unsafe CString* At(e1l* vector, uint index)
	{
		// The index is compared as unsigned against the size, so any index at or past the end
		// calls am. The slot address is first plus index times 4.
		if (index >= (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 2))
		{
			am();
		}
		return (CString*)(*(int*)((nint)vector + 12) + (int)(index * 4u));
	}

	internal static unsafe bool NotEqual(ctt* left, ctt* right)
	{
		int container = *(int*)left;
		if (container == 0 || container != *(int*)right)
		{
			am();
		}
		// Positions are compared only after the owner check. The owner words themselves take no
		// part in the result.
		return *(int*)((nint)left + 4) != *(int*)((nint)right + 4);
	}

	/// <summary>
	/// Passes the proxy pointer held in the owner's first word to t. The word itself is left
	/// unchanged.
	/// </summary>
	internal static unsafe void FreeProxy(bkl* owner)
	{
		t(*(int*)owner);
	}

	internal static unsafe uint Capacity(e1l* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 12));
		int capacity;
		// A zero first pointer means no storage was allocated, so the capacity is 0 whatever the
		// other words hold.
		if (first == 0u)
		{
			capacity = 0;
		}
		else
		{
			capacity = *(int*)((nint)vector + 20) - (int)first >> 2;
		}
		return (uint)capacity;
	}

	internal static unsafe bool Allocate(e1l* vector, uint count)
	{
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
		if (count == 0u)
		{
			return false;
		}
		// 1073741823 times 4 is the largest byte size below 2^32. Larger counts call bzz before
		// anything is allocated.
		if (1073741823u < count)
		{
			bzz();
		}
		// First and last both start at the new storage and end sits count times 4 bytes later.
		// Size is therefore 0 and Capacity equals count; for example, count 5 puts end 20 bytes
		// past storage.
		CString* storage = a((awt*)((nint)vector + 8), count);
		*(int*)((nint)vector + 12) = (int)storage;
		*(int*)((nint)vector + 16) = (int)storage;
		*(int*)((nint)vector + 20) = (int)((CString*)((nint)storage + (int)count * 4));
		return true;
	}

	/// <summary>
	/// kvk runs on each slot in the range, but no memory is released.
	/// </summary>
	internal static unsafe void DestroyRange(e1l* vector, CString* first, CString* last)
	{
		CString* current = first;
		while (current != last)
		{
			kvk(current);
			current = (CString*)((nint)current + 4);
		}
	}

	internal static unsafe void ReleaseStorage(e1l* vector)
	{
		// kvk runs only on the used slots, first up to last, and not on the spare capacity. The
		// block is then passed to t. The three words are zeroed even when first was already null,
		// so a second call only rewrites zeros.
		CString* first = (CString*)*(int*)((nint)vector + 12);
		if (first != null)
		{
			CString* last = (CString*)*(int*)((nint)vector + 16);
			CString* current = first;
			while (current != last)
			{
				kvk(current);
				current = (CString*)((nint)current + 4);
			}
			t(*(int*)((nint)vector + 12));
		}
		*(int*)((nint)vector + 12) = 0;
		*(int*)((nint)vector + 16) = 0;
		*(int*)((nint)vector + 20) = 0;
	}

	internal static unsafe bkl* CreateProxy(bkl* owner, awt* allocator)
	{
		// A 4-byte block from e stores owner, and the block's address is written back into owner's
		// first word, so owner and proxy point at each other. If e returns null, owner's first
		// word becomes null. If the body fails, the finally block calls b with the block as both
		// arguments.
		void* memory = e(4u);
		dft* proxy = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(int*)memory = (int)owner;
				proxy = (dft*)memory;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				b((void*)memory, memory);
			}
		}
		*(int*)owner = (int)proxy;
		return owner;
	}

	internal static unsafe void FreeProxy(a92* owner)
	{
		t(*(int*)owner);
	}

	internal static unsafe awt* ConstructAllocator(awt* allocator)
	{
		return allocator;
	}

	internal static unsafe awt* CopyAllocator(awt* allocator, awt* source)
	{
		return allocator;
	}

	internal static unsafe b92* InitializeIterator(b92* iterator, CString* position, c3c* container)
	{
		*(int*)iterator = 0;
		// The iterator is zeroed first. am is called when container is null or position lies
		// outside first..last inclusive, so a position equal to last is accepted as an end
		// position.
		if (container == null || ((CString*)*(int*)((nint)container + 12)) > position || position > ((CString*)*(int*)((nint)container + 16)))
		{
			am();
		}
		*(int*)iterator = *(int*)container;
		*(int*)((nint)iterator + 4) = (int)position;
		return iterator;
	}

	internal static unsafe bool AreEqual(ctt* left, ctt* right)
	{
		int container = *(int*)left;
		if (container == 0 || container != *(int*)right)
		{
			am();
		}
		return *(int*)((nint)left + 4) == *(int*)((nint)right + 4);
	}

	internal static unsafe uint MaxSize(e1l* vector)
	{
		// Matches the count limit that Allocate enforces before calling bzz.
		return 1073741823u;
	}

	internal static unsafe a92* CreateProxy(a92* owner, awt* allocator)
	{
		void* memory = e(4u);
		dft* proxy = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				*(int*)memory = (int)owner;
				proxy = (dft*)memory;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				b((void*)memory, memory);
			}
		}
		*(int*)owner = (int)proxy;
		return owner;
	}

	internal static unsafe void Deallocate(awt* allocator, CString* storage, uint count)
	{
		t((void*)storage);
	}

	internal static unsafe void Deallocate(ffi* allocator, dft* storage, uint count)
	{
		t((void*)storage);
	}

	internal static unsafe ctt* InitializeIterator(ctt* iterator, CString* position, c3c* container)
	{
		*(int*)iterator = 0;
		if (container == null || ((CString*)*(int*)((nint)container + 12)) > position || position > ((CString*)*(int*)((nint)container + 16)))
		{
			am();
		}
		*(int*)iterator = *(int*)container;
		*(int*)((nint)iterator + 4) = (int)position;
		return iterator;
	}

	internal static unsafe int Distance(ctt* left, ctt* right)
	{
		int container = *(int*)left;
		if (container == 0 || container != *(int*)right)
		{
			am();
		}
		// Gives the distance in slots from right to left. Left 0x1010 and right 0x1004 give 3. The
		// shift is arithmetic, so the reverse order gives -3.
		return *(int*)((nint)left + 4) - *(int*)((nint)right + 4) >> 2;
	}

	internal static unsafe btv* ClearPointer(btv* holder)
	{
		*(int*)holder = 0;
		return holder;
	}

	internal static unsafe vm* ClearPointer(vm* holder)
	{
		*(int*)holder = 0;
		return holder;
	}

	internal static unsafe uint MaxSize(awt* allocator)
	{
		return 1073741823u;
	}

	internal static unsafe b92* Advance(b92* iterator, int offset)
	{
		// Passes the same two-word iterator to a as a ctt.
		a((ctt*)iterator, offset);
		return iterator;
	}

	internal static unsafe CString* CopyConstructTexts(CString* first, CString* last, CString* dest)
	{
		// The returned end is computed before the loop: dest plus the slot count times 4. Each
		// slot is written at current plus the fixed offset dest minus first. For example, first
		// 0x100, last 0x10C and dest 0x200 return 0x20C.
		CString* result = (CString*)(((nint)last - (nint)first >> 2) * 4 + (nint)dest);
		CString* current = first;
		nint offset = (nint)dest - (nint)first;
		while (current != last)
		{
			khw((CString*)(offset + (nint)current), current);
			current = (CString*)((nint)current + 4);
		}
		return result;
	}

	internal static unsafe void DestroyTexts(CString* first, CString* last, awt* allocator)
	{
		CString* current = first;
		while (current != last)
		{
			kvk(current);
			current = (CString*)((nint)current + 4);
		}
	}

	internal static unsafe void FillTexts(CString* first, CString* last, CString* value)
	{
		CString* current = first;
		while (current != last)
		{
			// khw runs on every slot with the same value, so all slots receive copies of one text.
			khw(current, value);
			current = (CString*)((nint)current + 4);
		}
	}

	internal static unsafe CString* CopyConstructTextsBackward(CString* first, CString* last, CString* destEnd)
	{
		// The result is destEnd minus the byte length rounded down to whole slots. First 0x100,
		// last 0x10C and destEnd 0x220 give 0x214. The loop starts at the last slot, so the
		// highest destination slot is written first.
		CString* result = (CString*)((nint)destEnd - ((nint)last - (nint)first >> 2 << 2));
		CString* current = last;
		nint offset = (nint)destEnd - (nint)last;
		while (current != first)
		{
			current = (CString*)((nint)current - 4);
			khw((CString*)(offset + (nint)current), current);
		}
		return result;
	}

	internal static unsafe ffi* ConvertAllocator(ffi* allocator, awt* source)
	{
		return allocator;
	}

	internal static unsafe CString* Dereference(CString** position)
	{
		return (CString*)*(int*)position;
	}

	internal static unsafe j2* InitializeRangeTag(j2* tag, CString** first, CString** last)
	{
		return tag;
	}

	internal static unsafe ey7 IteratorCategory(CString** first, CString** last)
	{
		return default(ey7);
	}

	internal static unsafe CString* CopyConstructTexts(CString* first, CString* last, CString* dest, j2 allocator, ey7 category, cvz scalarTag)
	{
		CString* result = (CString*)(((nint)last - (nint)first >> 2) * 4 + (nint)dest);
		CString* current = first;
		nint offset = (nint)dest - (nint)first;
		while (current != last)
		{
			khw((CString*)(offset + (nint)current), current);
			current = (CString*)((nint)current + 4);
		}
		return result;
	}

	internal static unsafe void DestroyTexts(CString* first, CString* last, awt* allocator, ey7 category)
	{
		while (first != last)
		{
			kvk(first);
			first = (CString*)((nint)first + 4);
		}
	}

	internal static unsafe void FillTextRange(CString* first, CString* last, CString* value)
	{
		while (first != last)
		{
			khw(first, value);
			first = (CString*)((nint)first + 4);
		}
	}

	internal static unsafe dvy ScalarCategory(CString** position)
	{
		return default(dvy);
	}

	internal static unsafe CString* CopyConstructTextsBackward(CString* first, CString* last, CString* destEnd, j2 allocator, dvy category, cvz scalarTag)
	{
		CString* result = (CString*)((nint)destEnd - ((nint)last - (nint)first >> 2 << 2));
		CString* current = last;
		nint offset = (nint)destEnd - (nint)last;
		while (current != first)
		{
			current = (CString*)((nint)current - 4);
			khw((CString*)(offset + (nint)current), current);
		}
		return result;
	}

	/// <summary>
	/// A null target is skipped. If kcm throws, the finally block calls b with target as both
	/// arguments before the exception propagates.
	/// </summary>
	internal static unsafe void Construct(awt* allocator, CString* target, CString* value)
	{
		if (target == null)
		{
			return;
		}
		bool constructed = false;
		try
		{
			kcm(target, value);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				b((void*)target, (void*)target);
			}
		}
	}

	internal static unsafe void Destroy(awt* allocator, CString* target)
	{
		kvk(target);
	}

	internal static unsafe CString* Dereference(CString** position, dzl tag)
	{
		return (CString*)*(int*)position;
	}

	internal static unsafe CString* CopyConstructTexts(CString* first, CString* last, CString* dest, bqj allocator, ey7 category, cvz scalarTag)
	{
		// Advances destination and source together one 4-byte slot at a time and returns the
		// destination end reached.
		while (first != last)
		{
			khw(dest, first);
			dest = (CString*)((nint)dest + 4);
			first = (CString*)((nint)first + 4);
		}
		return dest;
	}

	internal static unsafe CString* CopyConstructTextsBackward(CString* first, CString* last, CString* destEnd, j2 allocator, ey7 category, cvz scalarTag)
	{
		CString* result = (CString*)((nint)destEnd - ((nint)last - (nint)first >> 2 << 2));
		CString* current = last;
		nint offset = (nint)destEnd - (nint)last;
		while (current != first)
		{
			current = (CString*)((nint)current - 4);
			khw((CString*)(offset + (nint)current), current);
		}
		return result;
	}

	internal static unsafe void ConstructText(CString* target, CString* value)
	{
		if (target == null)
		{
			return;
		}
		bool constructed = false;
		try
		{
			kcm(target, value);
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				b((void*)target, (void*)target);
			}
		}
	}

	internal static unsafe void DestroyText(CString* target)
	{
		kvk(target);
	}

	internal static unsafe CString* CopyConstructTextsBackward(CString* first, CString* last, CString* destEnd, bqj allocator, ey7 category, cvz scalarTag)
	{
		// Both pointers are decremented before each khw, and the method returns the lowest
		// destination slot written.
		while (last != first)
		{
			last = (CString*)((nint)last - 4);
			destEnd = (CString*)((nint)destEnd - 4);
			khw(destEnd, last);
		}
		return destEnd;
	}

	internal static unsafe bos* ModuleStateEntry8()
	{
		return (bos*)*(int*)((nint)ax() + 8);
	}

	internal static unsafe dce* SetIcon(CWnd* window, dce* icon, int bigIcon)
	{
		// Sends 128 to the window word at offset 32, with bigIcon as the second argument and the
		// icon as the third. The raw result is reinterpreted as dce.
		return (dce*)a(*(int*)((nint)window + 32), 128u, (uint)bigIcon, icon);
	}

	internal static unsafe int OnCreate(CWnd* window, bnc* createInfo)
	{
		return k(window);
	}

	internal static unsafe dce* LoadIcon(e0f* application, uint resourceId)
	{
		// The same 16-bit truncation as LoadMenu is applied here, with 14 passed to g.
		ushort id = (ushort)resourceId;
		return b(g(id, 14), id);
	}

	internal static unsafe dxx* InitializeState(dxx* state)
	{
		d(*(int*)((nint)ax() + 4));
		return state;
	}

	internal static unsafe a4w* GetTabControl(CPropertySheet* sheet)
	{
		// Sends 1140 with zero arguments to the sheet's window word at offset 32 and passes the
		// raw result to j.
		return (a4w*)j(a(*(int*)((nint)sheet + 32), 1140u, 0u, 0));
	}

	internal static unsafe int SetItem(a4w* tabControl, int index, bag* item)
	{
		return a(*(int*)((nint)tabControl + 32), 4925u, (uint)index, item);
	}

	internal static unsafe en1 GetManagedTarget(dw3* holder)
	{
		// This holder keeps its GCHandle IntPtr at offset 8, whereas the h6 holder below keeps it
		// at offset 0.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)((nint)holder + 8));
		return (en1)handle.Target;
	}

	internal static unsafe int IntField12(el2* owner)
	{
		return *(int*)((nint)owner + 12);
	}

	/// <summary>
	/// Offset 180 stores a vn pointer that Field180 reads back unchanged.
	/// </summary>
	internal static unsafe void SetField180(MainSheet* sheet, vn* value)
	{
		*(int*)((nint)sheet + 180) = (int)value;
	}

	internal static unsafe vn* Field180(MainSheet* sheet)
	{
		return (vn*)*(int*)((nint)sheet + 180);
	}

	internal static unsafe void SetIntField172(MainSheet* sheet, int value)
	{
		*(int*)((nint)sheet + 172) = value;
	}

	internal static unsafe void SetIntField176(MainSheet* sheet, int value)
	{
		*(int*)((nint)sheet + 176) = value;
	}

	internal static unsafe int IntField176(MainSheet* sheet)
	{
		return *(int*)((nint)sheet + 176);
	}

	internal static unsafe void SetIntField164(BasePage* page, int value)
	{
		*(int*)((nint)page + 164) = value;
	}

	internal static unsafe int IntField164(BasePage* page)
	{
		return *(int*)((nint)page + 164);
	}

	internal static unsafe int IntField172(BasePage* page)
	{
		return *(int*)((nint)page + 172);
	}

	internal static unsafe int IntField188(NetworkKeyDialog* view)
	{
		return *(int*)((nint)view + 188);
	}

	internal static unsafe cvg* CreateSheetObject()
	{
		// Allocates 228 bytes through e and runs s only when the allocation succeeded, so a failed
		// allocation returns null. If s throws, the finally block passes aq and the block to a
		// before the exception propagates.
		MainSheet* memory = (MainSheet*)e(228u);
		MainSheet* sheet = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				sheet = s(memory);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				a((delegate*<void*, void>)&aq, (void*)memory);
			}
		}
		return (cvg*)sheet;
	}

	internal static unsafe acv* SheetClassInfo()
	{
		return ak();
	}

	internal static unsafe eyf* GetClassInfo(MainSheet* sheet)
	{
		return byw();
	}

	internal static unsafe void DestroySheet(MainSheet* sheet)
	{
		h((CWnd*)sheet);
	}

	internal static unsafe int OnCreate(MainSheet* sheet, bnc* createInfo)
	{
		// c runs with 0 before anything else. The result starts at -1, and ~ turns it into 0 when
		// k does not return -1, so the method returns 0 on success and -1 on failure.
		c((CPropertySheet*)sheet, 0);
		int result = -1;
		if (k((CWnd*)sheet) != -1)
		{
			result = ~result;
		}
		return result;
	}

	internal static unsafe void Finish(MainSheet* sheet)
	{
		a(sheet, 1006u);
	}

	internal static unsafe void DestroyText(d3w* owner)
	{
		kvk((CString*)((nint)owner + 4));
	}

	internal static unsafe int HandleRequest(MainSheet* sheet, uint code, int value)
	{
		// f runs, and the return value is always 0 whatever code and value hold.
		f(sheet);
		return 0;
	}

	internal static unsafe int AcceptText(MainSheet* sheet, CString* text)
	{
		return 1;
	}

	internal static unsafe cuy GetManagedObject(MainSheet* sheet)
	{
		cuy result = null;
		// When d yields no holder the result stays null; otherwise h converts the holder.
		dw3* holder = d(sheet);
		if (holder != null)
		{
			result = h(holder);
		}
		return result;
	}

	internal static unsafe cvg* CreatePageObject()
	{
		// Same pattern as CreateSheetObject, with a 176-byte block and a called with 0, 0 and 56.
		BasePage* memory = (BasePage*)e(176u);
		BasePage* page = null;
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				page = a(memory, 0u, 0u, 56u);
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				a((delegate*<void*, void>)&aq, (void*)memory);
			}
		}
		return (cvg*)page;
	}

	internal static unsafe acv* PageClassInfo()
	{
		return al();
	}

	internal static unsafe eyf* GetClassInfo(BasePage* page)
	{
		return bys();
	}

	internal static unsafe void HandleValue(BasePage* page, int value)
	{
	}

	internal static unsafe void HandleFirstEvent(BasePage* page)
	{
	}

	internal static unsafe void HandleSecondEvent(BasePage* page)
	{
	}

	internal static unsafe int Activate(BasePage* page)
	{
		// After d runs, the int at offset 164 is set to 1, the field that IntField164 reads. The
		// method always returns 1.
		d((CDialog*)page);
		*(int*)((nint)page + 164) = 1;
		return 1;
	}

	internal static unsafe void DestroyPage(BasePage* page)
	{
		// b runs on the member at offset 136, and only then h runs on the page.
		b((fby*)((nint)page + 136));
		h((CWnd*)page);
	}

	internal static unsafe en1 GetManagedTarget(h6* holder)
	{
		// Reads the handle from the first word of the holder. A target that is not an en1 makes
		// the cast throw.
		GCHandle handle = GCHandle.FromIntPtr(*(IntPtr*)holder);
		return (en1)handle.Target;
	}
}
