/*
 * Wraps native MFC objects reached through raw pointers and fixed byte offsets, so callers get
 * copies, window messages, list walks and vector iterators as small static calls. Failed native
 * copies become exceptions through ThrowHResult, which treats out-of-memory apart from other
 * codes. Most window helpers read the int at offset 32 of the object and pass it as the first
 * argument of the native call. The wait-dialog handlers share state in fields at offsets 120 and
 * 2224 to 2240: StartWait sets them, OnTimer counts ticks and OnResult records the outcome. The
 * 16-byte-element vector keeps its begin, end and capacity pointers at offsets 12, 16 and 20, and
 * each iterator pairs an owner value with a position.
 */
using System;

internal partial class Module1
{
	internal static void ThrowHResult(int hr)
	{
		// E_OUTOFMEMORY throws a memory exception through ay(); any other code an OLE exception.
		if (hr == -2147024882)
		{
			ay();
		}
		Afx.ThrowOle(hr);
	}

	internal static unsafe d0l* CopyBstr(d0l* target, d0l* source)
	{
		// The source holds a string pointer in its first 4 bytes; a zero pointer is the empty case
		// and gives a null copy without calling b.
		uint value = (uint)(*(int*)source);
		char* copy;
		if (value == 0u)
		{
			copy = null;
		}
		else
		{
			// kzu gives b its length from the same pointer, so the copy spans the whole source
			// string.
			copy = b((sbyte*)value, kzu((char*)value));
		}
		*(int*)target = (int)copy;
		// The target is written before this check, so on failure it already holds null; a zero
		// source with a null copy is the normal empty case and does not throw.
		if (*(int*)source != 0 && copy == null)
		{
			ThrowHResult(-2147024882);
		}
		return target;
	}

	internal static unsafe char* CopyBstrValue(d0l* source)
	{
		uint value = (uint)(*(int*)source);
		// Unlike CopyBstr, the copy from b is returned as it is, and a null copy does not throw.
		if (value == 0u)
		{
			return null;
		}
		return b((sbyte*)value, kzu((char*)value));
	}

	internal static unsafe bool IsBstrEmpty(d0l* source)
	{
		// Only a zero pointer counts as empty; a nonzero pointer to a zero-length string is not
		// empty here.
		return *(int*)source == 0;
	}

	internal static unsafe kt* CopyVariant(kt* target, kt* source)
	{
		*(short*)target = 0;
		// The target's leading 2-byte field is set to 0 before the copy, unlike AssignVariant,
		// which passes the target to a with its existing contents.
		int hr = a((bla*)target, (bla*)source);
		// On a negative result the target is left with type 10 and the failing code at offset 8,
		// so it holds a defined value when the exception leaves.
		if (hr < 0)
		{
			*(short*)target = 10;
			*(int*)((nint)target + 8) = hr;
			ThrowHResult(hr);
		}
		return target;
	}

	internal static unsafe int CopyVariantFrom(kt* target, bla* source)
	{
		// Returns a's result with no check and no throw; callers must test it for a negative value
		// themselves.
		return a((bla*)target, source);
	}

	internal static unsafe void AssignVariant(kt* target, bla* source)
	{
		// Failure handling matches CopyVariant, but the target is not cleared first.
		int hr = a((bla*)target, source);
		if (hr < 0)
		{
			*(short*)target = 10;
			*(int*)((nint)target + 8) = hr;
			ThrowHResult(hr);
		}
	}

	internal static unsafe czg* CopyValue(czg* target, czg* source)
	{
		*(long*)target = *(long*)source;
		return target;
	}

	internal static int GetDefaultResult()
	{
		return 0;
	}

	internal static unsafe CArchive* CopyConstruct(CArchive* target, CArchive* source)
	{
		// Only the CString at offset 20 of the target is set up through kve; source is never read,
		// so nothing is copied from it.
		kve((CString*)((nint)target + 20));
		return target;
	}

	internal static unsafe a50* CopyConstruct(a50* target, a50* source)
	{
		// Nothing is copied, and target comes back unchanged.
		return target;
	}

	internal static unsafe cuy GetHandleObject(dv4* entry)
	{
		// The handle sits at offset 4; zero means none, and both lookup helpers then return null
		// without calling h or b.
		uint handle = (uint)(*(int*)((nint)entry + 4));
		if (handle != 0u)
		{
			return h(handle);
		}
		return null;
	}

	internal static unsafe bar GetHandleOwner(dv4* entry)
	{
		uint handle = (uint)(*(int*)((nint)entry + 4));
		if (handle != 0u)
		{
			return b(handle);
		}
		return null;
	}

	internal static unsafe int HasHandle(dv4* entry)
	{
		int result;
		// Same test as the two lookup helpers, given as 1 or 0.
		if (*(int*)((nint)entry + 4) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal static unsafe aal* Self(aal* rect)
	{
		return rect;
	}

	internal static unsafe int Width(aal* rect)
	{
		// The rect is four ints, left, top, right and bottom, at offsets 0, 4, 8 and 12. For left
		// 30 and right 150 the width is 120; a right below left gives a negative width.
		return *(int*)((nint)rect + 8) - *(int*)rect;
	}

	internal static unsafe int Height(aal* rect)
	{
		// Bottom minus top, e.g. top 10 and bottom 60 give 50.
		return *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
	}

	internal static unsafe RECT* AsRectPointer(aal* rect)
	{
		// Works because aal has the four-int RECT layout that Width and Height read.
		return (RECT*)rect;
	}

	internal static unsafe void Construct(cvg* target, CArchive* source)
	{
	}

	internal static unsafe void Construct(cvg* target)
	{
	}

	internal static unsafe void Construct(cvg* target, a50* source)
	{
	}


	internal static unsafe void GetRect(CWnd* window, RECT* rect)
	{
		// The int at offset 32 of the window goes to b as the handle, along with the rect to fill.
		b(*(int*)((nint)window + 32), rect);
	}

	internal static unsafe void DoDataExchange(CWnd* window, fsw* exchange)
	{
	}

	internal static unsafe void Hide(CWnd* window)
	{
		// Hide and Show differ only in the second argument to f, 0 or 1.
		f(*(int*)((nint)window + 32), 0);
	}

	internal static unsafe void Show(CWnd* window)
	{
		f(*(int*)((nint)window + 32), 1);
	}

	internal static unsafe int CreateFromTemplate(CDialog* dialog, uint templateId, CWnd* parent)
	{
		// The template id is cut to 16 bits, so its high bits are lost; e.g. 65537 becomes 1.
		return a(dialog, (ushort)templateId, parent);
	}

	internal static unsafe void Destroy(ai6* dialog)
	{
		c((CDialog*)dialog);
	}

	internal static unsafe eyf* GetMessageMap(ai6* dialog)
	{
		return cdc();
	}

	internal static unsafe int HandleNotification(ai6* dialog, uint code, int value)
	{
		// Returns 1 for every code and value without reading them.
		return 1;
	}

	internal static unsafe int ForwardMessage(HWND__* target, uint message, uint wParam, int lParam)
	{
		return a(target, message, wParam, lParam);
	}

	internal static unsafe int ForwardMessage(HWND__* target, char* first, char* second, uint flags)
	{
		return a(target, first, second, flags);
	}

	internal static uint GetDefaultStyle()
	{
		return 3u;
	}

	internal static unsafe e0f* GetInstanceHandle()
	{
		// Reads the field at offset 4 of the object that ax() returns.
		return (e0f*)*(int*)((nint)ax() + 4);
	}

	internal static unsafe int SendToWindow(CWnd* window, uint value)
	{
		return b(*(int*)((nint)window + 32), value);
	}

	internal static unsafe int ForwardMessage(CWnd* window, char* first, char* second, uint flags)
	{
		return a(window, first, second, flags);
	}

	internal static unsafe void RunDefault(CWnd* window)
	{
		k(window);
	}

	internal static unsafe int OnSetCursorDefault(CWnd* window, CWnd* source, uint hitTest, uint message)
	{
		// source, hitTest and message are ignored; the result is k's result for the window.
		return k(window);
	}

	internal static unsafe void OnTimerDefault(CWnd* window, uint timerId)
	{
		k(window);
	}

	internal static unsafe int GetSelection(CComboBox* list)
	{
		// Each combo box helper sends one fixed message number to the handle at offset 32, with an
		// index, start or text in the last two arguments.
		return a(*(int*)((nint)list + 32), 327u, 0u, null);
	}

	internal static unsafe int SetSelection(CComboBox* list, int index)
	{
		// The index is reinterpreted as unsigned, so -1 is passed as 4294967295.
		return a(*(int*)((nint)list + 32), 334u, (uint)index, null);
	}

	internal static unsafe int AddItem(CComboBox* list, char* text)
	{
		return a(*(int*)((nint)list + 32), 323u, 0u, text);
	}

	internal static unsafe void ClearText(CComboBox* list)
	{
		a(*(int*)((nint)list + 32), 771u, 0u, null);
	}

	internal static unsafe int FindExactItem(CComboBox* list, int start, char* text)
	{
		// start goes in the word argument, and the returned index comes straight from a.
		return a(*(int*)((nint)list + 32), 344u, (uint)start, text);
	}

	internal static unsafe dce* LoadResourceHandle(e0f* instance, char* name)
	{
		// The instance argument is not used; d is called with null in its place.
		return d(null, name);
	}

	internal static unsafe c3c* CopyConstruct(c3c* target, c3c* source)
	{
		return target;
	}

	internal static unsafe uint GetValue(btj* entry)
	{
		// Returns the int at offset 4 reinterpreted as unsigned.
		return (uint)(*(int*)((nint)entry + 4));
	}

	internal static unsafe void SetFirstText(crr* panel, CString* text)
	{
		// The panel keeps two CStrings at offsets 116 and 120, and each setter assigns one through
		// khw.
		khw((CString*)((nint)panel + 116), text);
	}

	internal static unsafe void SetSecondText(crr* panel, CString* text)
	{
		khw((CString*)((nint)panel + 120), text);
	}

	internal static unsafe acv* GetWaitDialogBaseClass()
	{
		return aw();
	}

	internal static unsafe void DoDataExchange(WaitDialog* dialog, fsw* exchange)
	{
	}

	internal static unsafe eyf* GetMessageMap(WaitDialog* dialog)
	{
		return cb3();
	}

	internal static unsafe uint StartWait(WaitDialog* dialog)
	{
		// StartWait passes 1 to a and OnFinished passes 0. Field 120 set to 1 makes OnSetCursor
		// take its own branch, 2224 becomes 1, and the tick counter at 2228 starts at 0, so
		// OnTimer counts from a fresh start.
		a((a13)1);
		*(int*)((nint)dialog + 2232) = 0;
		*(int*)((nint)dialog + 120) = 1;
		*(int*)((nint)dialog + 2224) = 1;
		*(int*)((nint)dialog + 2228) = 0;
		// The controls with ids 4349, 2 and 4348 are each found through kuv and passed to d with
		// 0.
		d(kuv((CWnd*)dialog, 4349), 0);
		d(kuv((CWnd*)dialog, 2), 0);
		d(kuv((CWnd*)dialog, 4348), 0);
		// a receives the dialog handle with 1 and 30000; its result is not kept, and the method
		// returns 0 in every case.
		a(*(int*)((nint)dialog + 32), 1u, 30000u, null);
		return 0u;
	}

	internal static unsafe int OnFinished(WaitDialog* dialog, uint code, int value)
	{
		a((a13)0);
		// The code and value arguments are not read; 9 is passed to e for the dialog after a is
		// given 0.
		e((CWnd*)dialog, 9);
		return 0;
	}

	internal static unsafe int OnResult(WaitDialog* dialog, uint code, int success)
	{
		// Any nonzero success is stored as 1 at offset 2240, e.g. success 7 becomes 1. In both
		// branches 2232 then becomes 5 and 2224 becomes 0, the field that OnTimer also clears
		// after three ticks.
		if (success != 0)
		{
			*(int*)((nint)dialog + 2240) = 1;
		}
		else
		{
			*(int*)((nint)dialog + 2240) = 0;
		}
		*(int*)((nint)dialog + 2232) = 5;
		*(int*)((nint)dialog + 2224) = 0;
		return 0;
	}

	internal static unsafe void OnDestroy(WaitDialog* dialog)
	{
		// The object at offset 128 goes to b before k runs on the dialog.
		b((axt*)((nint)dialog + 128));
		k((CWnd*)dialog);
	}

	internal static unsafe void OnCancel(WaitDialog* dialog)
	{
	}

	internal static unsafe int OnSetCursor(WaitDialog* dialog, CWnd* source, uint hitTest, uint message)
	{
		// While field 120 is nonzero, the call chain with 32514 runs and 1 is returned, so k is
		// skipped; otherwise k's result is returned.
		if (*(int*)((nint)dialog + 120) != 0)
		{
			ax();
			b(d((void*)null, 32514));
			return 1;
		}
		return k((CWnd*)dialog);
	}

	internal static unsafe void OnTimer(WaitDialog* dialog, uint timerId)
	{
		*(int*)((nint)dialog + 2228) = *(int*)((nint)dialog + 2228) + 1;
		// The counter at 2228 grows by one per call, so after StartWait's reset the third tick
		// reaches 3, clears 2224 and sends 1031 to erk through b. Later ticks raise it to 4, 5 and
		// on, each passing the test again. k runs on every tick.
		if (*(int*)((nint)dialog + 2228) >= 3)
		{
			*(int*)((nint)dialog + 2224) = 0;
			b(erk, 1031u, 0u, null);
		}
		k((CWnd*)dialog);
	}

	internal static unsafe bool AreEqual(CString* left, CString* right)
	{
		// kvs compares left with the buffer e returns for right; only a result of 0 means equal,
		// and any positive or negative result means not equal.
		return kvs(left, e((CSimpleStringT*)right)) == 0;
	}

	internal static unsafe tf* GetBaseMessageMap()
	{
		return av();
	}

	internal static unsafe int GetWindowState(CWnd* window)
	{
		// Passes the handle at offset 32 to k and returns k's int result.
		return k(*(int*)((nint)window + 32));
	}

	internal static unsafe acv* GetMainDialogBaseClass()
	{
		return aw();
	}

	internal static unsafe int OnInitDialog(bxf* dialog)
	{
		// d runs for the dialog first, then a with 1, and only after those two calls is the handle
		// at offset 32 stored in the static era and passed to k. The method returns 1 whatever the
		// calls give.
		d((CDialog*)dialog);
		a((CWnd*)dialog, 1);
		era = *(int*)((nint)dialog + 32);
		k(*(int*)((nint)dialog + 32));
		return 1;
	}

	internal static unsafe void DoDataExchange(bxf* dialog, fsw* exchange)
	{
	}

	internal static unsafe eyf* GetMessageMap(bxf* dialog)
	{
		return ca1();
	}

	internal static unsafe int ReadValue(ajo* source, long* value)
	{
		return a(source, value);
	}

	internal static unsafe long ReadLong(long* value)
	{
		return a(value);
	}

	internal static unsafe void GotoControl(CDialog* dialog, CWnd* control)
	{
		// The control's own handle at offset 32 is sent as the word argument, with 1 as the last
		// argument, to the dialog's handle.
		a(*(int*)((nint)dialog + 32), 40u, (uint)(*(int*)((nint)control + 32)), 1);
	}

	internal static unsafe int GetLineCount(bil* edit)
	{
		return a(*(int*)((nint)edit + 32), 186u, 0u, null);
	}

	internal static unsafe int FormatLines(bil* edit, int addBreaks)
	{
		// addBreaks is passed unchanged as the word argument.
		return a(*(int*)((nint)edit + 32), 200u, (uint)addBreaks, null);
	}

	internal static unsafe void ScrollLines(bil* edit, int lines, int characters)
	{
		// Mind the argument order: characters goes in the word argument and lines in the last
		// argument.
		a(*(int*)((nint)edit + 32), 182u, (uint)characters, lines);
	}

	internal static unsafe acv* GetPanelBaseClass()
	{
		return aw();
	}

	internal static unsafe void DoDataExchange(crr* panel, fsw* exchange)
	{
	}

	internal static unsafe void* DeleteString(CString* text, uint flags)
	{
		// kvk runs in every case; bit 0 of flags adds t on the same pointer, so flags 1 frees it
		// and flags 0 does not. The pointer is returned either way, and after flags 1 it must not
		// be used.
		kvk(text);
		if ((flags & 1u) != 0u)
		{
			t((void*)text);
		}
		return (void*)text;
	}

	internal static unsafe eyf* GetMessageMap(crr* panel)
	{
		return b90();
	}

	internal static unsafe int ParseValue(char* text, cg1* result)
	{
		return a(text, result);
	}

	internal static unsafe int Dispatch(b1j* message)
	{
		return a(message);
	}

	internal static unsafe void Free(void* memory)
	{
		t(memory);
	}

	internal static unsafe void* Allocate(uint size)
	{
		return e(size);
	}

	internal static unsafe bos* GetModule(frd* loader)
	{
		// The module pointer is cached at offset 4, so k and l run only while that field is zero;
		// the name CString is at offset 12.
		if (*(int*)((nint)loader + 4) == 0)
		{
			frd* name = (frd*)((nint)loader + 12);
			// k is tried first with the name, and l is tried only if k gives null.
			bos* module = (bos*)k(kzg((CSimpleStringT*)name));
			*(int*)((nint)loader + 4) = (int)module;
			if (module == null)
			{
				bos* loaded = (bos*)l(kzg((CSimpleStringT*)name));
				*(int*)((nint)loader + 4) = (int)loaded;
				// The byte at offset 8 records whether l produced the module, 1 or 0; when k finds
				// the module, the byte is not written.
				int isLoaded;
				if (loaded == null)
				{
					isLoaded = 0;
				}
				else
				{
					isLoaded = 1;
				}
				*(sbyte*)((nint)loader + 8) = (sbyte)isLoaded;
			}
		}
		// If both k and l gave null, offset 4 stays 0, and the next call tries both again.
		return (bos*)*(int*)((nint)loader + 4);
	}

	internal static unsafe bool IsEmpty(dv.j* value)
	{
		return *(int*)value == 0;
	}

	internal static unsafe b3v* GetSettings()
	{
		// Reads the pointer at offset 64 of the object from ar(); the two setters write offsets 40
		// and 44 of that object.
		return (b3v*)*(int*)((nint)ar() + 64);
	}

	internal static unsafe void SetPrimaryValue(b3v* settings, int value)
	{
		*(int*)((nint)settings + 40) = value;
	}

	internal static unsafe void SetSecondaryValue(b3v* settings, int value)
	{
		*(int*)((nint)settings + 44) = value;
	}

	internal static unsafe bhc* GetOwner(ClientApp* page)
	{
		return (bhc*)*(int*)((nint)page + 196);
	}

	internal static unsafe acv* GetPageBaseClass()
	{
		return b7u();
	}

	internal static unsafe eyf* GetMessageMap(ClientApp* page)
	{
		return b8v();
	}

	internal static unsafe int GetCount(a5q* list)
	{
		// The element count lives at offset 12 and the head position at offset 4.
		return *(int*)((nint)list + 12);
	}

	internal static unsafe int IsEmpty(a5q* list)
	{
		int result;
		// The reverse of HasHandle's sense: 1 means the count is zero.
		if (*(int*)((nint)list + 12) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal static unsafe __POSITION* GetHeadPosition(a5q* list)
	{
		return (__POSITION*)*(int*)((nint)list + 4);
	}

	internal static unsafe cvg** GetNext(a5q* list, __POSITION** position)
	{
		// A position is the node itself: its first int is the next link, and its data starts at
		// offset 8. A null position calls at() first.
		a5q.a* node = (a5q.a*)*(int*)position;
		if (node == null)
		{
			at();
		}
		*(int*)position = *(int*)node;
		// The caller's position has already moved to the next node, so a loop over GetNext ends
		// when the position becomes null after the last node.
		return (cvg**)((nint)node + 8);
	}

	internal static unsafe cvg** GetAt(a5q* list, __POSITION* position)
	{
		if (position == null)
		{
			at();
		}
		// GetAt leaves the position where it is and returns the address of the data at offset 8.
		return (cvg**)((nint)position + 8);
	}

	internal static unsafe int GetFlag(vn* item)
	{
		// Offset 44 is the same field GetItem tests when flaggedOnly is set.
		return *(int*)((nint)item + 44);
	}

	internal static unsafe void SetParent(vn* item, cjz* parent)
	{
		*(int*)((nint)item + 32) = (int)parent;
	}

	internal static unsafe acv* GetListBaseClass()
	{
		return ap();
	}

	internal static unsafe void* Delete(fj6* item, uint flags)
	{
		// Same pattern as DeleteString: a runs in every call, and t runs only when bit 0 is set.
		a(item);
		if ((flags & 1u) != 0u)
		{
			t((void*)item);
		}
		return (void*)item;
	}

	internal static unsafe void ReleaseItems(cjz* owner)
	{
		// The owner's list object starts at offset 164, so the list's head field at its offset 4,
		// the one GetHeadPosition reads, is owner offset 168.
		__POSITION* position = (__POSITION*)*(int*)((nint)owner + 168);
		if (position != null)
		{
			do
			{
				a5q.a* node = (a5q.a*)position;
				// The next link is read before kgc is called on the item, and a null item is
				// skipped without calling kgc.
				position = (__POSITION*)*(int*)position;
				vn* item = (vn*)*(int*)((nint)node + 8);
				if (item != null)
				{
					kgc(item);
				}
			}
			while (position != null);
		}
	}

	/// <summary>
	/// Returns the index-th item. When flaggedOnly is set, only items whose field at offset 44 is
	/// nonzero are counted, and index is zero-based among them. With flags 1, 0, 1, index 1 gives
	/// the third item, and with no such flagged item the result is null. Otherwise the item comes
	/// from kzl on the list at offset 164, and a null entry calls at().
	/// </summary>
	internal static unsafe vn* GetItem(cjz* owner, uint index, int flaggedOnly)
	{
		vn* item = null;
		if (flaggedOnly != 0)
		{
			// count grows only for flagged items, so it is the item's zero-based rank among them.
			uint count = 0u;
			__POSITION* position = (__POSITION*)*(int*)((nint)owner + 168);
			while (position != null)
			{
				a5q.a* node = (a5q.a*)position;
				// The position moves on before the item is tested, as in ReleaseItems.
				position = (__POSITION*)*(int*)position;
				item = (vn*)*(int*)((nint)node + 8);
				if (*(int*)((nint)item + 44) != 0)
				{
					if (count == index)
					{
						return item;
					}
					count += 1u;
				}
			}
			return null;
		}
		// kzl looks up the unfiltered index in the same list that the flagged walk reads from its
		// head at owner offset 168.
		a5q.a* entry = (a5q.a*)kzl((a5q*)((nint)owner + 164), (int)index);
		if (entry == null)
		{
			at();
		}
		// The item pointer is read from offset 8 of the node, as in the flagged walk.
		item = (vn*)*(int*)((nint)entry + 8);
		return item;
	}

	internal static unsafe void Destroy(fs1* item)
	{
		a(item);
	}

	internal static unsafe dw3* GetHandleValue(dv4* entry)
	{
		// Returns the raw handle at offset 4 without the zero test that GetHandleObject and
		// GetHandleOwner make.
		return (dw3*)*(int*)((nint)entry + 4);
	}

	internal static unsafe int IsAvailable(asq* service)
	{
		return 1;
	}

	internal static unsafe int Load(f5* service, char* name)
	{
		return 0;
	}

	internal static unsafe int IsEnabled(asq* service)
	{
		return 1;
	}

	internal static unsafe int IsAvailable(fhk* service)
	{
		return 1;
	}

	internal static unsafe int IsReady(fhk* service)
	{
		return 1;
	}

	internal static unsafe void Shutdown(fhk* service)
	{
	}

	internal static unsafe int Initialize(fhk* service)
	{
		return 1;
	}

	internal static unsafe int GetStatus(fhk* service)
	{
		return 0;
	}

	internal static unsafe int WaitUntilReady(fhk* service)
	{
		// Up to 10 tries: a 0 from kde ends the loop with 0; otherwise kwy(500) runs before the
		// next try, and also after the tenth failure. If all ten fail, the result stays 4812.
		int result = 4812;
		int attempts = 10;
		do
		{
			attempts--;
			if (kde(service) == 0)
			{
				result = 0;
				break;
			}
			kwy(500u);
		}
		while (attempts != 0);
		return result;
	}

	internal static unsafe int SetStateOff(fhk* service)
	{
		int result = 0;
		// a receives 0, 0 and ggf; a zero result means failure and returns 4818, and any other
		// result returns 0. SetStateOn differs only in passing 1 as the second argument and in its
		// failure code 4822.
		if (a(0, 0, ggf, (uint*)null) == 0)
		{
			result = 4818;
		}
		return result;
	}

	internal static unsafe int SetStateOn(fhk* service)
	{
		int result = 0;
		if (a(0, 1, ggf, (uint*)null) == 0)
		{
			result = 4822;
		}
		return result;
	}

	internal static unsafe int IsAvailable(dzk* service)
	{
		return 1;
	}

	internal static unsafe int IsReady(dzk* service)
	{
		return 1;
	}

	internal static unsafe void Shutdown(dzk* service)
	{
	}

	internal static unsafe int Initialize(dzk* service)
	{
		return 1;
	}

	internal static unsafe int GetStatus(dzk* service)
	{
		return 0;
	}

	internal static unsafe eu2* InitializePoint(eu2* point, int x, int y)
	{
		*(int*)point = x;
		*(int*)((nint)point + 4) = y;
		return point;
	}

	internal static unsafe aal* AssignRect(aal* target, RECT* source)
	{
		// a copies source into target viewed as a RECT; AssignRect returns target for chaining,
		// while SetRect returns nothing.
		a((RECT*)target, source);
		return target;
	}

	internal static unsafe eu2* AsTopLeft(aal* rect)
	{
		// The first two ints of the rect, left and top, are read as a point with x at 0 and y at
		// 4, the layout that InitializePoint writes.
		return (eu2*)rect;
	}

	internal static unsafe void SetRect(aal* target, RECT* source)
	{
		a((RECT*)target, source);
	}

	internal static unsafe bool IsEmpty(dv.i* value)
	{
		return *(int*)value == 0;
	}

	internal static unsafe bool IsEmpty(dv.at* value)
	{
		return *(int*)value == 0;
	}

	internal static unsafe fd3* GetData(CDC* entry)
	{
		int result;
		// A null entry gives a null result instead of reading offset 4.
		if (entry == null)
		{
			result = 0;
		}
		else
		{
			result = *(int*)((nint)entry + 4);
		}
		return (fd3*)result;
	}

	internal static unsafe int SendMessage(CWnd* window, uint message, uint wParam, int lParam)
	{
		// SendMessage and SendMessageTo make the same call on the handle at offset 32.
		return a(*(int*)((nint)window + 32), message, wParam, lParam);
	}

	internal static unsafe int SendMessageTo(CWnd* window, uint message, uint wParam, int lParam)
	{
		return a(*(int*)((nint)window + 32), message, wParam, lParam);
	}

	internal static unsafe void QueryInfo(CWnd* window, fhg* info)
	{
		b(*(int*)((nint)window + 32), info);
	}

	internal static unsafe CWnd* GetParent(CWnd* window)
	{
		// i takes the window handle, and j maps i's result to the CWnd that is returned.
		return j(i(*(int*)((nint)window + 32)));
	}

	internal static unsafe a7o* GetImageList(a4w* tabs)
	{
		// The inner a sends 4866 to the handle, and the outer a turns that result into the
		// returned pointer.
		return (a7o*)a(a(*(int*)((nint)tabs + 32), 4866u, 0u, null));
	}

	internal static unsafe int GetItemCount(a4w* tabs)
	{
		return a(*(int*)((nint)tabs + 32), 4868u, 0u, null);
	}

	internal static unsafe int GetItem(a4w* tabs, int index, bag* item)
	{
		// index goes in the word argument and the item buffer in the last argument.
		return a(*(int*)((nint)tabs + 32), 4924u, (uint)index, item);
	}

	internal static unsafe int GetCurrentTab(a4w* tabs)
	{
		return a(*(int*)((nint)tabs + 32), 4875u, 0u, null);
	}

	internal static unsafe int SetCurrentTab(a4w* tabs, int index)
	{
		return a(*(int*)((nint)tabs + 32), 4876u, (uint)index, null);
	}

	internal static unsafe int HitTest(a4w* tabs, b0f* info)
	{
		return a(*(int*)((nint)tabs + 32), 4877u, 0u, info);
	}

	internal static unsafe int GetFocusedTab(a4w* tabs)
	{
		return a(*(int*)((nint)tabs + 32), 4911u, 0u, null);
	}

	internal static unsafe acv* GetTabBaseClass()
	{
		return an();
	}

	internal static unsafe eyf* GetMessageMap(TabControl* tabs)
	{
		return b4s();
	}

	internal static unsafe int PreTranslateKey(TabControl* tabs, b1j* message)
	{
		// Only a message with 256 at offset 4 and key 37 or 39 at offset 8 is handled here; every
		// other message is passed to a on the window at the end.
		if (*(int*)((nint)message + 4) == 256)
		{
			int tab;
			uint key = (uint)(*(int*)((nint)message + 8));
			if (key == 37u || key == 39u)
			{
				// Key 39 asks b and key 37 asks a for a tab from the current one, which 4875
				// returns, with 0 as the last argument.
				if (key != 37u)
				{
					int current = a(*(int*)((nint)tabs + 32), 4875u, 0u, null);
					tab = b(tabs, current, 0);
				}
				else
				{
					int current = a(*(int*)((nint)tabs + 32), 4875u, 0u, null);
					tab = a(tabs, current, 0);
				}
				// With a negative result the selection is left as it is, yet 1 is still returned.
				if (tab >= 0)
				{
					a(tabs, (uint)tab);
				}
				return 1;
			}
		}
		return a((CWnd*)tabs, message);
	}

	internal static unsafe int HandleShortcut(TabControl* tabs, b1j* message)
	{
		uint key = (uint)(*(int*)((nint)message + 8));
		// Needs message 256, a negative k(17) and key 9, 33 or 34.
		if (*(int*)((nint)message + 4) == 256 && k(17) < 0 && (key == 9u || key == 33u || key == 34u))
		{
			int tab;
			// Key 33, or any key while k(16) is negative, uses a; keys 9 and 34 with k(16) not
			// negative use b. So plain key 9 goes to b, but key 9 with k(16) negative goes to a.
			// Both pass 1 as the last argument, where PreTranslateKey passes 0.
			if (key != 33u && k(16) >= 0)
			{
				int current = a(*(int*)((nint)tabs + 32), 4875u, 0u, null);
				tab = b(tabs, current, 1);
			}
			else
			{
				int current = a(*(int*)((nint)tabs + 32), 4875u, 0u, null);
				tab = a(tabs, current, 1);
			}
			if (tab >= 0)
			{
				a(tabs, (uint)tab);
			}
			// Returns 1 for a matching key even when no tab was found, and 0 for any other
			// message, which is not passed on.
			return 1;
		}
		return 0;
	}

	internal static unsafe void* PlaceAt(uint size, void* memory)
	{
		// Returns the given memory unchanged; size is not read.
		return memory;
	}

	internal static unsafe void ReleaseAt(void* pointer, void* memory)
	{
	}

	internal static unsafe c3c* GetFirst(dft* holder)
	{
		return (c3c*)*(int*)holder;
	}

	internal static unsafe c1u* Initialize(c1u* handle)
	{
		*(int*)handle = 0;
		return handle;
	}

	internal static unsafe void Assign(c1u* handle, c3c* source)
	{
		*(int*)handle = *(int*)source;
	}

	internal static unsafe bool AreEqual(c1u* left, c1u* right)
	{
		// Compares only the first int of each handle.
		return *(int*)left == *(int*)right;
	}

	internal static unsafe bool IsSet(c1u* handle)
	{
		int result;
		if (*(int*)handle == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result != 0;
	}

	internal static unsafe sbyte* GetName(fe0* entry)
	{
		return a((jf*)((nint)entry + 12));
	}

	internal static unsafe void Configure(b0n* entry, uint id, byte flag, uint first, uint second, cx9 kind)
	{
		*(int*)((nint)entry + 16) = (int)id;
		*(byte*)((nint)entry + 4) = flag;
		*(int*)((nint)entry + 8) = (int)first;
		*(int*)((nint)entry + 12) = (int)second;
		*(int*)((nint)entry + 20) = (int)kind;
	}

	internal static unsafe uint Size(esu* vector)
	{
		// The element range runs from the pointer at offset 12 to the one at 16, 16 bytes per
		// element, so the byte difference shifted right by 4 is the count: begin 0x1000 and end
		// 0x1040 give 64 bytes, 4 elements.
		return (uint)(*(int*)((nint)vector + 16) - *(int*)((nint)vector + 12) >> 4);
	}

	internal static unsafe uint Capacity(esu* vector)
	{
		uint first = (uint)(*(int*)((nint)vector + 12));
		int capacity;
		// A null begin means no storage and capacity 0; otherwise the pointer at offset 20 minus
		// begin, over 16, e.g. 0x1000 to 0x1080 gives 8.
		if (first == 0u)
		{
			capacity = 0;
		}
		else
		{
			capacity = *(int*)((nint)vector + 20) - (int)first >> 4;
		}
		return (uint)capacity;
	}

	internal static unsafe co2* Begin(esu* vector, co2* iterator)
	{
		xq* first = (xq*)*(int*)((nint)vector + 12);
		*(int*)iterator = 0;
		// am() is called if begin lies after end; the iterator takes the vector's first int as its
		// owner and begin as its position.
		if ((uint)first > (uint)(*(int*)((nint)vector + 16)))
		{
			am();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)first;
		return iterator;
	}

	internal static unsafe co2* End(esu* vector, co2* iterator)
	{
		xq* last = (xq*)*(int*)((nint)vector + 16);
		*(int*)iterator = 0;
		// Same check as Begin, with end stored as the position.
		if ((uint)(*(int*)((nint)vector + 12)) > (uint)last)
		{
			am();
		}
		*(int*)iterator = *(int*)vector;
		*(int*)((nint)iterator + 4) = (int)last;
		return iterator;
	}

	internal static unsafe void DestroyRange(esu* vector, xq* first, xq* last)
	{
		ey7 category = default(ey7);
		// a gets the range together with the allocator at offset 8 and a default category value.
		a(first, last, (fr2*)((nint)vector + 8), category);
	}

	internal static unsafe co2* InitializeIterator(co2* iterator, xq* position, c3c* container)
	{
		*(int*)iterator = 0;
		// The position must lie between begin and end inclusive, and a null container or a
		// position outside calls am(). End itself passes: with begin 0x1000 and end 0x1040,
		// position 0x1040 is accepted.
		if (container == null || (uint)(*(int*)((nint)container + 12)) > (uint)position || (uint)position > (uint)(*(int*)((nint)container + 16)))
		{
			am();
		}
		*(int*)iterator = *(int*)container;
		*(int*)((nint)iterator + 4) = (int)position;
		return iterator;
	}

	internal static unsafe int Distance(b2f* left, b2f* right)
	{
		uint owner = (uint)(*(int*)left);
		int valid;
		if (owner == 0u)
		{
			valid = 0;
		}
		else
		{
			valid = 1;
		}
		// Both iterators must share a nonzero owner, or am() is called. The result is the position
		// difference over 16: positions 0x1040 and 0x1000 give 4, and swapped they give -4.
		if (valid == 0 || (int)owner != *(int*)right)
		{
			am();
		}
		return *(int*)((nint)left + 4) - *(int*)((nint)right + 4) >> 4;
	}

	internal static unsafe bool NotEqual(b2f* left, b2f* right)
	{
		uint owner = (uint)(*(int*)left);
		int valid;
		if (owner == 0u)
		{
			valid = 0;
		}
		else
		{
			valid = 1;
		}
		if (valid == 0 || (int)owner != *(int*)right)
		{
			am();
		}
		// After the same owner check as Distance, only the positions are compared.
		return *(int*)((nint)left + 4) != *(int*)((nint)right + 4);
	}

	internal static unsafe uint MaxSize(esu* vector)
	{
		// 268435455 is the largest count whose size at 16 bytes per element, 4294967280, still
		// fits in 32 bits.
		return 268435455u;
	}

	internal static unsafe void Deallocate(fr2* allocator, xq* pointer, uint count)
	{
		// count is not read; the whole block goes to t.
		t((void*)pointer);
	}

	internal static unsafe co2* Advance(co2* iterator, int offset)
	{
		a((b2f*)iterator, offset);
		return iterator;
	}

	internal static unsafe b2f* InitializeIterator(b2f* iterator, xq* position, c3c* container)
	{
		*(int*)iterator = 0;
		// Same null and range checks as the co2 version, stored in a b2f iterator.
		if (container == null || (uint)(*(int*)((nint)container + 12)) > (uint)position || (uint)position > (uint)(*(int*)((nint)container + 16)))
		{
			am();
		}
		*(int*)iterator = *(int*)container;
		*(int*)((nint)iterator + 4) = (int)position;
		return iterator;
	}

	internal static unsafe bool Equal(b2f* left, b2f* right)
	{
		uint owner = (uint)(*(int*)left);
		int valid;
		if (owner == 0u)
		{
			valid = 0;
		}
		else
		{
			valid = 1;
		}
		if (valid == 0 || (int)owner != *(int*)right)
		{
			am();
		}
		return *(int*)((nint)left + 4) == *(int*)((nint)right + 4);
	}

	internal static unsafe qe* Initialize(qe* value)
	{
		*(int*)value = 0;
		return value;
	}

	internal static unsafe cwu* Initialize(cwu* value)
	{
		*(int*)value = 0;
		return value;
	}

	internal static unsafe uint MaxSize(fr2* allocator)
	{
		return 268435455u;
	}

	internal static unsafe void DestroyRange(xq* first, xq* last, fr2* allocator)
	{
		ey7 category = default(ey7);
		a(first, last, allocator, category);
	}

	internal static unsafe void FillRange(xq* first, xq* last, xq* value)
	{
		FillRangeCore(first, last, value);
	}

	internal static unsafe xq* Dereference(xq** pointer)
	{
		return (xq*)*(int*)pointer;
	}

	internal static unsafe j2* InitializePair(j2* pair, xq** first, xq** second)
	{
		return pair;
	}

	internal static unsafe ey7 GetIteratorCategory(xq** first, xq** second)
	{
		return default(ey7);
	}

	/// <summary>
	/// Each element holds four 4-byte CString fields, and each field is assigned through khw. The loop
	/// stops only when first equals last exactly, so last must be a whole number of 16-byte steps
	/// past first.
	/// </summary>
	internal static unsafe void FillRangeCore(xq* first, xq* last, xq* value)
	{
		if (first != last)
		{
			// The addresses of the three other source fields are computed once, so each pass
			// copies all four fields from the same value.
			xq* second = (xq*)((nint)value + 4);
			xq* third = (xq*)((nint)value + 8);
			xq* fourth = (xq*)((nint)value + 12);
			do
			{
				khw((CString*)first, (CString*)value);
				khw((CString*)((nint)first + 4), (CString*)second);
				khw((CString*)((nint)first + 8), (CString*)third);
				khw((CString*)((nint)first + 12), (CString*)fourth);
				first = (xq*)((nint)first + 16);
			}
			while (first != last);
		}
	}

	internal static unsafe dvy GetValueCategory(xq** pointer)
	{
		return default(dvy);
	}

	internal static unsafe xq* CopyElement(xq* target, xq* source)
	{
		// Copies the same four CString fields that FillRangeCore copies, for a single element.
		khw((CString*)target, (CString*)source);
		khw((CString*)((nint)target + 4), (CString*)((nint)source + 4));
		khw((CString*)((nint)target + 8), (CString*)((nint)source + 8));
		khw((CString*)((nint)target + 12), (CString*)((nint)source + 12));
		return target;
	}

	internal static unsafe void Construct(fr2* allocator, xq* target, xq* source)
	{
		xq* original = target;
		void* memory = (void*)target;
		bool constructed = false;
		try
		{
			// A null target skips the copy but still counts as constructed.
			if (target != null)
			{
				b(target, source);
			}
			// constructed is set only after b returns, so the finally block calls ReleaseAt only
			// when b threw.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				ReleaseAt((void*)original, memory);
			}
		}
	}

	internal static unsafe void Destroy(fr2* allocator, xq* target)
	{
		// Only target goes to a; the allocator is not read.
		a(target);
	}

	internal static unsafe xq* Dereference(xq** pointer, dzl tag)
	{
		return (xq*)*(int*)pointer;
	}
}
