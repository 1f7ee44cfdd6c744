internal partial class Module1 {
    /// <summary>
    /// Acts only once the field at offset 164 is nonzero, the same field IsInitialized reads. It
    /// then passes the holder pointer stored at offset 1516 to h.
    /// </summary>
    internal static unsafe void RefreshIfInitialized(NetworkListPage* panel) {
        if (*(int*)((nint)panel + 164) != 0) {
            h((ScanHolder*)*(int*)((nint)panel + 1516));
        }
    }
    /// <summary>
    /// Does nothing while the field at offset 164 is zero.
    /// </summary>
    internal static unsafe void ReloadEntries(NetworkListPage* panel) {
        if (*(int*)((nint)panel + 164) != 0) {
            *(int*)((nint)panel + 1804) = 1;
            // The flag at offset 1804 reads 1 only while the list at 1476 is emptied with
            // a(entries, 0, -1) and handed to the control at 660. It is set back to 0 before
            // a(panel, 0) runs.
            l1* entries = (l1*)((nint)panel + 1476);
            a(entries, 0, -1);
            a((NetworkListControl*)((nint)panel + 660), entries);
            *(int*)((nint)panel + 1804) = 0;
            a(panel, 0);
        }
    }
    /// <summary>
    /// The count is at offset 8 and the element block pointer is at offset 4. GetAt, ElementAt and
    /// RemoveAt use the same layout.
    /// </summary>
    internal static unsafe int GetCount(cg3* array) {
        return *(int*)((nint)array + 8);
    }
    /// <summary>
    /// Elements are 4 bytes wide, so index 3 resolves to data + 12. An index below 0, or at or past
    /// the count, calls at() and returns null instead of an address.
    /// </summary>
    internal static unsafe uint* GetAt(cg3* array, int index) {
        if (index >= 0 && index < *(int*)((nint)array + 8)) {
            return (uint*)(index * 4 + *(int*)((nint)array + 4));
        }
        at();
        return null;
    }
    internal static unsafe uint* ElementAt(cg3* array, int index) {
        if (index >= 0 && index < *(int*)((nint)array + 8)) {
            return (uint*)(index * 4 + *(int*)((nint)array + 4));
        }
        at();
        return null;
    }
    internal static unsafe HWND__* GetChild(HWND__* window, uint id) {
        return a(window, id);
    }
    internal static unsafe b1a* ClassInit(b1a* init, acv* runtimeClass) {
        lab(runtimeClass);
        return init;
    }
    /// <summary>
    /// Returns an HRESULT: 0 with the product written, or E_INVALIDARG (0x80070057) with *result
    /// untouched when the 64-bit product needs more than 32 bits. Example: 65536 * 65536 =
    /// 4294967296, one past the limit, so the call fails.
    /// </summary>
    internal static unsafe int Multiply(uint* result, uint left, uint right) {
        ulong product = (ulong)left * (ulong)right;
        if (product > 4294967295ul) {
            return -2147024809;
        }
        *result = (uint)product;
        return 0;
    }
    /// <summary>
    /// Bit 0 of the mode word at offset 24 is the loading flag. Both Serialize methods test the
    /// same bit to pick a direction.
    /// </summary>
    internal static unsafe int IsLoading(CArchive* archive) {
        return *(int*)((nint)archive + 24) & 1;
    }
    internal static unsafe uint GetItemValue(CDC* item) {
        return (uint)a(*(int*)((nint)item + 8));
    }
    internal static unsafe int SendToHandle(CMenu* target, uint first, uint second) {
        return a(*(int*)((nint)target + 4), first, second);
    }
    /// <summary>
    /// The window handle at offset 32 and the control id go to a, and the resulting handle is
    /// wrapped through j.
    /// </summary>
    internal static unsafe CWnd* GetDlgItem(CWnd* window, uint id) {
        return j(a(*(int*)((nint)window + 32), id));
    }
    internal static unsafe CWnd* GetDlgItemControl(CWnd* window, uint id) {
        return j(a(*(int*)((nint)window + 32), id));
    }
    /// <summary>
    /// Sends LB_GETITEMRECT (0x198) for the given item to the handle at offset 32, with rect to
    /// receive the result.
    /// </summary>
    internal static unsafe int GetItemRect(akm* list, int index, RECT* rect) {
        return a(*(int*)((nint)list + 32), 408u, (uint)index, rect);
    }
    /// <summary>
    /// Sends CB_DELETESTRING (0x144). Unlike DeleteItem, it leaves any attached item record alone.
    /// </summary>
    internal static unsafe int DeleteString(CComboBox* combo, uint index) {
        return a(*(int*)((nint)combo + 32), 324u, index, 0);
    }
    internal static unsafe int InsertString(CComboBox* combo, int index, char* text) {
        return a(*(int*)((nint)combo + 32), 330u, (uint)index, text);
    }
    /// <summary>
    /// Sends CB_SETITEMHEIGHT (0x153). The height is cut to 16 bits, so 70000 would be sent as
    /// 4464.
    /// </summary>
    internal static unsafe int SetItemHeight(CComboBox* combo, int index, uint height) {
        return a(*(int*)((nint)combo + 32), 339u, (uint)index, (int)(ushort)height);
    }
    internal static unsafe int GetItemHeight(CComboBox* combo, int index) {
        return a(*(int*)((nint)combo + 32), 340u, (uint)index, 0);
    }
    /// <summary>
    /// A null info pointer calls at() before the request is passed on.
    /// </summary>
    internal static unsafe int GetComboInfo(CComboBox* combo, c07* info) {
        if (info == null) {
            at();
        }
        return a(*(int*)((nint)combo + 32), info);
    }
    internal static unsafe erz* ToBase(zv* control) {
        return (erz*)control;
    }
    internal static unsafe int SendItemMessage(erz* control, int index, dce* item) {
        return a(*(int*)((nint)control + 32), 1039u, (uint)index, item);
    }
    /// <summary>
    /// Returns 1 when the word at offset 4 is zero, otherwise 0.
    /// </summary>
    internal static unsafe int IsEmpty(dtn* entry) {
        return *(int*)((nint)entry + 4) == 0 ? 1 : 0;
    }
    internal static unsafe void SetPrimaryFlag(b09* settings, int value) {
        *(int*)((nint)settings + 276) = value;
    }
    internal static unsafe void SetSecondaryFlag(b09* settings, int value) {
        *(int*)((nint)settings + 280) = value;
    }
    internal static unsafe int GetWidth(bjq* image) {
        return *(int*)((nint)image + 4);
    }
    internal static unsafe int GetHeight(bjq* image) {
        return *(int*)((nint)image + 8);
    }
    internal static unsafe a7o* GetImage(bjq* image) {
        return (a7o*)*(int*)image;
    }
    /// <summary>
    /// Offsets 120, 124 and 128 hold the block start, count and limit that AddMruItem and
    /// RemoveMruItem maintain.
    /// </summary>
    internal static unsafe int GetMruCount(RecentNamesCombo* combo) {
        return *(int*)((nint)combo + 124);
    }
    internal static unsafe int GetMruLimit(RecentNamesCombo* combo) {
        return *(int*)((nint)combo + 128);
    }
    internal static unsafe int GetFirstMruIndex(RecentNamesCombo* combo) {
        return *(int*)((nint)combo + 120);
    }
    internal static unsafe int IsInitialized(eod* dialog) {
        return *(int*)((nint)dialog + 164);
    }
    internal static unsafe int GetState(ConnectCommandWindow* page) {
        return *(int*)((nint)page + 204);
    }
    internal static unsafe int GetSubState(ConnectCommandWindow* page) {
        return *(int*)((nint)page + 208);
    }
    /// <summary>
    /// Starts with no image (word 0 cleared) and a 12 by 12 size. Width goes at offset 4 and height
    /// at offset 8, where GetWidth and GetHeight read them.
    /// </summary>
    internal static unsafe bjq* Construct(bjq* image) {
        *(int*)image = 0;
        *(int*)((nint)image + 8) = 12;
        *(int*)((nint)image + 4) = 12;
        return image;
    }
    /// <summary>
    /// Returns -1 when no image is set. Otherwise a disabled state gives 2 whatever the selection,
    /// enabled and unselected gives 0, and enabled and selected gives 1.
    /// </summary>
    internal static unsafe int GetImageIndex(bjq* image, int enabled, int selected) {
        if (*(int*)image == 0) {
            return -1;
        }
        int index;
        if (enabled == 0) {
            index = 2;
        } else {
            if (selected == 0) {
                index = 0;
            } else {
                index = 1;
            }
        }
        return index;
    }
    /// <summary>
    /// Allocates 148 bytes and constructs the combo in place with f; a null allocation yields null.
    /// If f throws, constructed stays false and the finally block hands the raw memory to a along
    /// with aq.
    /// </summary>
    internal static unsafe cvg* CreateComboObject() {
        RecentNamesCombo* memory = (RecentNamesCombo*)e(148u);
        bool constructed = false;
        RecentNamesCombo* combo;
        try {
            if (memory != null) {
                combo = f(memory);
            } else {
                combo = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                a((delegate*<void*, void>)(&aq), (void*)memory);
            }
        }
        return (cvg*)combo;
    }
    internal static unsafe acv* GetBaseClass() {
        return ab();
    }
    internal static unsafe void RegisterRuntimeClass() {
        lab(a9n());
    }
    /// <summary>
    /// Reads an object of the class given by a9n and stores it into *combo as a 32-bit value.
    /// </summary>
    internal static unsafe CArchive* ReadObject(CArchive* archive, RecentNamesCombo** combo) {
        *(int*)combo = (int)b(archive, a9n());
        return archive;
    }
    internal static unsafe eyf* GetRuntimeClass(RecentNamesCombo* combo) {
        return a9l();
    }
    internal static unsafe void InitializeBase(RecentNamesCombo* combo) {
        kzn((CWnd*)combo);
    }
    /// <summary>
    /// Inserts the text with CB_INSERTSTRING (0x14A). It then allocates an 8-byte record (image at
    /// offset 0, overlay at offset 4) and attaches it with CB_SETITEMDATA (0x151) before the null
    /// check. A null record leaves the string with no data, and the inserted position is returned
    /// either way.
    /// </summary>
    internal static unsafe int InsertItem(RecentNamesCombo* combo, int index, CString* text, int image, int overlay) {
        RecentNamesCombo.a* itemData;
        char* buffer = e((CSimpleStringT*)text);
        index = a(*(int*)((nint)combo + 32), 330u, (uint)index, buffer);
        itemData = (RecentNamesCombo.a*)e(8u);
        a(*(int*)((nint)combo + 32), 337u, (uint)index, itemData);
        if (itemData == null) {
            return index;
        }
        SetOverlay(combo, itemData, overlay);
        SetImage(combo, itemData, image);
        return index;
    }
    /// <summary>
    /// Fetches the record with CB_GETITEMDATA (0x150), detaches it and frees it with t. Only then
    /// does CB_DELETESTRING remove the entry, so the list never keeps a pointer to freed memory.
    /// </summary>
    internal static unsafe void DeleteItem(RecentNamesCombo* combo, int index) {
        RecentNamesCombo.a* itemData = (RecentNamesCombo.a*)a(*(int*)((nint)combo + 32), 336u, (uint)index, 0);
        if (itemData != null) {
            a(*(int*)((nint)combo + 32), 337u, (uint)index, 0);
            t((void*)itemData);
        }
        a(*(int*)((nint)combo + 32), 324u, (uint)index, 0);
    }
    /// <summary>
    /// Any overlay other than -1 also calls UpdateImageSize with the size kept at offsets 140 and
    /// 144, so item heights grow to fit the overlay.
    /// </summary>
    internal static unsafe void SetOverlay(RecentNamesCombo* combo, RecentNamesCombo.a* itemData, int overlay) {
        *(int*)((nint)itemData + 4) = overlay;
        if (overlay != -1) {
            UpdateImageSize(combo, *(int*)((nint)combo + 140), *(int*)((nint)combo + 144));
        }
    }
    /// <summary>
    /// CB_GETITEMDATA yields -1 for an index it cannot resolve. Only a successful lookup updates
    /// the record and then calls a on the handle with 0 and 1.
    /// </summary>
    internal static unsafe void SetItemOverlay(RecentNamesCombo* combo, int index, int overlay) {
        RecentNamesCombo.a* itemData = (RecentNamesCombo.a*)a(*(int*)((nint)combo + 32), 336u, (uint)index, 0);
        if (!((nint)itemData == -1)) {
            SetOverlay(combo, itemData, overlay);
            a(*(int*)((nint)combo + 32), 0, 1);
        }
    }
    internal static unsafe void SetImage(RecentNamesCombo* combo, RecentNamesCombo.a* itemData, int image) {
        *(int*)itemData = image;
    }
    internal static unsafe void SetItemImage(RecentNamesCombo* combo, int index, int image) {
        RecentNamesCombo.a* itemData = (RecentNamesCombo.a*)a(*(int*)((nint)combo + 32), 336u, (uint)index, 0);
        if (!((nint)itemData == -1)) {
            SetImage(combo, itemData, image);
            a(*(int*)((nint)combo + 32), 0, 1);
        }
    }
    /// <summary>
    /// Writes the largest image width and height (offsets 84 and 88), each plus 2, into the fields
    /// at offsets 12 and 16 of the measure structure.
    /// </summary>
    internal static unsafe void MeasureItem(RecentNamesCombo* combo, c89* measure) {
        *(int*)((nint)measure + 12) = *(int*)((nint)combo + 84) + 2;
        *(int*)((nint)measure + 16) = *(int*)((nint)combo + 88) + 2;
    }
    /// <summary>
    /// The widths and heights at offsets 84 and 88 only grow. Every item is then set with
    /// CB_SETITEMHEIGHT to the stored height plus 6. The count is re-read with CB_GETCOUNT (0x146)
    /// on each pass, and an empty list skips the loop. Example: stored 16x16, called with 20 and
    /// 24, both grow and each item becomes 30 high.
    /// </summary>
    internal static unsafe void UpdateImageSize(RecentNamesCombo* combo, int width, int height) {
        if (width > *(int*)((nint)combo + 84)) {
            *(int*)((nint)combo + 84) = width;
        }
        if (height > *(int*)((nint)combo + 88)) {
            *(int*)((nint)combo + 88) = height;
        }
        int index = 0;
        HWND__* window = (HWND__*)*(int*)((nint)combo + 32);
        if (0 < a(window, 326u, 0u, 0)) {
            do {
                a(*(int*)((nint)combo + 32), 339u, (uint)index, (int)(ushort)(*(int*)((nint)combo + 88) + 6));
                index = index + 1;
                window = (HWND__*)*(int*)((nint)combo + 32);
            } while (index < a(window, 326u, 0u, 0));
        }
    }
    /// <summary>
    /// Keeps a block of recent names starting at the index at offset 120. CB_FINDSTRINGEXACT
    /// (0x158) looks for the text, and a match inside the block is removed first, so the name moves
    /// instead of appearing twice. If the block is full, its last item is dropped. The new item
    /// goes in at the block start and the count is clamped to the limit.
    /// </summary>
    internal static unsafe int AddMruItem(RecentNamesCombo* combo, CString* text, int image, int overlay) {
        int found, limit, first, count, start;
        char* buffer = e((CSimpleStringT*)text);
        start = *(int*)((nint)combo + 120);
        found = a(*(int*)((nint)combo + 32), 344u, (uint)start, buffer);
        if (found != -1) {
            first = *(int*)((nint)combo + 120);
            if (found >= first && found < *(int*)((nint)combo + 124) + first) {
                RemoveMruItem(combo, found - first);
            }
        }
        limit = *(int*)((nint)combo + 128);
        count = *(int*)((nint)combo + 124);
        // Example with limit 5. A new name while 5 are held removes position 4, leaving 4, and the
        // insert brings the count back to 5. A name already at position 2 was removed above, so
        // the count is 4 and nothing more is dropped here.
        if (count >= limit) {
            RemoveMruItem(combo, count - 1);
        }
        int index = InsertItem(combo, *(int*)((nint)combo + 120), text, image, overlay);
        *(int*)((nint)combo + 124) = *(int*)((nint)combo + 124) + 1;
        if (*(int*)((nint)combo + 124) >= limit) {
            *(int*)((nint)combo + 124) = limit;
        }
        // Calls a(combo, 1, count) with the updated count, as RemoveMruItem also does.
        a(combo, 1, *(int*)((nint)combo + 124));
        return index;
    }
    /// <summary>
    /// index counts from the block start at offset 120. Callers pass a position inside the block,
    /// since the count at 124 is decremented unconditionally.
    /// </summary>
    internal static unsafe void RemoveMruItem(RecentNamesCombo* combo, int index) {
        DeleteItem(combo, *(int*)((nint)combo + 120) + index);
        *(int*)((nint)combo + 124) = *(int*)((nint)combo + 124) - 1;
        int count = *(int*)((nint)combo + 124);
        a(combo, 1, count);
    }
    /// <summary>
    /// A clear bit 0 at offset 24 means storing and goes to c; a set bit means loading and goes to
    /// b.
    /// </summary>
    internal static unsafe void Serialize(RecentNamesCombo* combo, CArchive* archive) {
        if ((*(int*)((nint)archive + 24) & 1) == 0) {
            c(combo, archive);
        } else {
            b(combo, archive);
        }
    }
    /// <summary>
    /// Calls c first, then walks every item, detaching and freeing its record as DeleteItem does
    /// but keeping the strings. Finally it calls h on the window.
    /// </summary>
    internal static unsafe void Destroy(RecentNamesCombo* combo) {
        c(combo);
        int index = 0;
        HWND__* window = (HWND__*)*(int*)((nint)combo + 32);
        if (0 < a(window, 326u, 0u, 0)) {
            do {
                RecentNamesCombo.a* itemData = (RecentNamesCombo.a*)a(*(int*)((nint)combo + 32), 336u, (uint)index, 0);
                if (itemData != null) {
                    a(*(int*)((nint)combo + 32), 337u, (uint)index, 0);
                    t((void*)itemData);
                }
                index = index + 1;
                window = (HWND__*)*(int*)((nint)combo + 32);
            } while (index < a(window, 326u, 0u, 0));
        }
        h((CWnd*)combo);
    }
    /// <summary>
    /// A WM_KEYDOWN (0x100) for VK_RETURN (13), read at message offsets 4 and 8, is turned into a
    /// WM_COMMAND (0x111) with id 4105 sent through b to the parent's handle. The method then
    /// returns 1 so the key goes no further. Every other message goes to a.
    /// </summary>
    internal static unsafe int PreTranslateMessage(RecentNamesCombo* combo, b1j* message) {
        if (*(int*)((nint)message + 4) == 256 && *(int*)((nint)message + 8) == 13) {
            CWnd* parent = j(i(*(int*)((nint)combo + 32)));
            if (parent != null) {
                b(*(int*)((nint)parent + 32), 273u, 4105u, 0);
            }
            return 1;
        }
        return a((CWnd*)combo, message);
    }
    internal static unsafe eyf* GetRuntimeClass(eod* dialog) {
        return a9k();
    }
    internal static unsafe void SetText(eod* dialog, CString* text) {
        a((CWnd*)dialog, e((CSimpleStringT*)text));
    }
    internal static unsafe eyf* GetRuntimeClass(ConnectCommandWindow* page) {
        return a9j();
    }
    internal static unsafe void OnActivate(ConnectCommandWindow* page) {
    }
    internal static unsafe void OnDeactivate(ConnectCommandWindow* page) {
    }
    /// <summary>
    /// Clears the field at offset 88 and returns 0 whatever message and value arrive.
    /// </summary>
    internal static unsafe int ResetPending(ConnectCommandWindow* page, uint message, int value) {
        *(int*)((nint)page + 88) = 0;
        return 0;
    }
    internal static unsafe void StopRefresh(ConnectCommandWindow* page) {
        g((ScanHolder*)*(int*)((nint)page + 196));
    }
    /// <summary>
    /// Chooses the command. With the flag at offset 84 set and connect nonzero, it sends 4180 when
    /// the network's field at offset 52 is zero and 4182 otherwise; every other case sends 4186.
    /// The network is handed to a with the page field at offset 92 before WM_COMMAND goes to the
    /// page's own handle. Always returns 1.
    /// </summary>
    internal static unsafe int SelectNetwork(ConnectCommandWindow* page, fle* network, int connect) {
        uint commandId;
        if (*(int*)((nint)page + 84) != 0 && connect != 0) {
            int id;
            if (*(int*)((nint)network + 52) == 0) {
                id = 4180;
            } else {
                id = 4182;
            }
            commandId = (uint)id;
        } else {
            commandId = 4186u;
        }
        a((fle*)((nint)page + 92), network);
        a(*(int*)((nint)page + 32), 273u, commandId, 0);
        return 1;
    }
    /// <summary>
    /// Returns 0 when k does not return -1, because ~(-1) is 0, and -1 otherwise.
    /// </summary>
    internal static unsafe int OnCreate(ConnectCommandWindow* page, bnc* createStruct) {
        int result = -1;
        if (k((CWnd*)page) != -1) {
            result = ~result;
        }
        return result;
    }
    internal static unsafe void Destroy(ConnectCommandWindow* page) {
        h((CWnd*)page);
    }
    internal static unsafe int GetCount(al9* array) {
        return *(int*)((nint)array + 8);
    }
    /// <summary>
    /// Passes 0 and -1 to a, the same pair ReloadEntries uses to empty its list.
    /// </summary>
    internal static unsafe void RemoveAll(al9* array) {
        a(array, 0, -1);
    }
    /// <summary>
    /// Appends at the current size and returns that size as the new index, for example 4 for an
    /// array that held 4.
    /// </summary>
    internal static unsafe int Add(al9* array, int* value) {
        int index = *(int*)((nint)array + 8);
        a(array, index, value);
        return index;
    }
    internal static unsafe int* GetAt(al9* array, int index) {
        if (index >= 0 && index < *(int*)((nint)array + 8)) {
            return (int*)(index * 4 + *(int*)((nint)array + 4));
        }
        at();
        return null;
    }
    /// <summary>
    /// Rejects a negative index or count, an end past the size, and an end that wrapped below index
    /// or count; each rejection calls at(). Otherwise the tail after end goes to c as destination,
    /// length, source, length, and the size shrinks by count. Example: size 10, index 2, count 3
    /// gives end 5, 20 bytes taken from slot 5 to slot 2, and size 7.
    /// </summary>
    internal static unsafe void RemoveAt(al9* array, int index, int count) {
        int end = index + count;
        if (index >= 0 && count >= 0) {
            int size = *(int*)((nint)array + 8);
            if (end <= size && end >= index && end >= count) {
                int remaining = size - end;
                if (remaining != 0) {
                    uint bytes = (uint)(remaining * 4);
                    int data = *(int*)((nint)array + 4);
                    c(index * 4 + data, bytes, end * 4 + data, bytes);
                }
                *(int*)((nint)array + 8) = *(int*)((nint)array + 8) - count;
                return;
            }
        }
        at();
    }
    /// <summary>
    /// Storing writes the size; loading reads a count and resizes with a(array, count, -1). In both
    /// directions kgr then gets the block pointer and the size, both re-read after any resize.
    /// </summary>
    internal static unsafe void Serialize(al9* array, CArchive* archive) {
        if ((*(int*)((nint)archive + 24) & 1) == 0) {
            a(archive, (uint)(*(int*)((nint)array + 8)));
        } else {
            uint count = e(archive);
            a(array, (int)count, -1);
        }
        kgr(archive, *(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }
    /// <summary>
    /// Writes the character count through a with flag 1, then the UTF-16 data at 2 bytes per
    /// character. For "abc", that is count 3 followed by 6 bytes.
    /// </summary>
    internal static unsafe CArchive* WriteString(CArchive* archive, CString* text) {
        a(archive, (uint)d((CSimpleStringT*)text), 1);
        kzy(archive, (void*)e((CSimpleStringT*)text), (uint)(d((CSimpleStringT*)text) << 1));
        return archive;
    }
    /// <summary>
    /// Keeps a data pointer at offset 0 and inline storage from offset 4. Requests over 128 bytes
    /// go to AllocateHeap, and smaller ones point at the inline storage. Sizes past 32 bits go to c
    /// with E_INVALIDARG.
    /// </summary>
    internal static unsafe fqd* Construct(fqd* buffer, uint count) {
        *(int*)buffer = 0;
        uint bytes = default;
        ulong total = count;
        if (total <= 4294967295ul) {
            bytes = (uint)total;
        } else {
            c(-2147024809);
        }
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return buffer;
    }
    /// <summary>
    /// Frees only when the pointer is not the inline storage at offset 4, so it matches either
    /// branch of Construct.
    /// </summary>
    internal static unsafe void Destruct(fqd* buffer) {
        if (!(*(int*)buffer == (nint)buffer + 4)) {
            FreeHeap(buffer);
        }
    }
    internal static unsafe sbyte* GetBuffer(fqd* buffer) {
        return (sbyte*)*(int*)buffer;
    }
    /// <summary>
    /// Counts characters: count * 2 is checked against 32 bits. So 64 characters (128 bytes) stay
    /// inline while 65 go to the heap.
    /// </summary>
    internal static unsafe duz* Construct(duz* buffer, uint count) {
        *(int*)buffer = 0;
        uint bytes = default;
        ulong total = count * 2ul;
        if (total <= 4294967295ul) {
            bytes = (uint)total;
        } else {
            c(-2147024809);
        }
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return buffer;
    }
    internal static unsafe void Destruct(duz* buffer) {
        if (!(*(int*)buffer == (nint)buffer + 4)) {
            FreeHeap(buffer);
        }
    }
    internal static unsafe char* GetBuffer(duz* buffer) {
        return (char*)*(int*)buffer;
    }
    /// <summary>
    /// Same sizing as Construct, but the pointer is not cleared first, and the chosen storage is
    /// returned directly.
    /// </summary>
    internal static unsafe sbyte* Allocate(fqd* buffer, uint count) {
        uint bytes = default;
        ulong total = count;
        if (total <= 4294967295ul) {
            bytes = (uint)total;
        } else {
            c(-2147024809);
        }
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (sbyte*)*(int*)buffer;
    }
    internal static unsafe void FreeHeap(fqd* buffer) {
        l((void*)*(int*)buffer);
    }
    internal static unsafe char* Allocate(duz* buffer, uint count) {
        uint bytes = default;
        ulong total = count * 2ul;
        if (total <= 4294967295ul) {
            bytes = (uint)total;
        } else {
            c(-2147024809);
        }
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (char*)*(int*)buffer;
    }
    internal static unsafe void FreeHeap(duz* buffer) {
        l((void*)*(int*)buffer);
    }
    /// <summary>
    /// The caller supplies the byte size, so only the 128-byte inline threshold applies.
    /// </summary>
    internal static unsafe sbyte* AllocateBytes(fqd* buffer, uint bytes) {
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (sbyte*)*(int*)buffer;
    }
    internal static unsafe char* AllocateBytes(duz* buffer, uint bytes) {
        if (bytes > 128u) {
            AllocateHeap(buffer, bytes);
        } else {
            *(int*)buffer = (int)((nint)buffer + 4);
        }
        return (char*)*(int*)buffer;
    }
    /// <summary>
    /// Takes memory from c. A null result passes E_OUTOFMEMORY (0x8007000E) to c before the pointer
    /// is stored.
    /// </summary>
    internal static unsafe void AllocateHeap(fqd* buffer, uint bytes) {
        sbyte* memory = (sbyte*)c(bytes);
        if (memory == null) {
            c(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    internal static unsafe void AllocateHeap(duz* buffer, uint bytes) {
        char* memory = (char*)c(bytes);
        if (memory == null) {
            c(-2147024882);
        }
        *(int*)buffer = (int)memory;
    }
    /// <summary>
    /// Elements here are 12 bytes, so index 2 lands at data + 24.
    /// </summary>
    internal static unsafe dtn* ElementAt(ann* array, int index) {
        if (index >= 0 && index < *(int*)((nint)array + 8)) {
            return (dtn*)(index * 12 + *(int*)((nint)array + 4));
        }
        at();
        return null;
    }
    internal static unsafe int* ElementAt(al9* array, int index) {
        if (index >= 0 && index < *(int*)((nint)array + 8)) {
            return (int*)(index * 4 + *(int*)((nint)array + 4));
        }
        at();
        return null;
    }
    /// <summary>
    /// Unlike Multiply, an overflow passes E_INVALIDARG to c instead of returning a code.
    /// </summary>
    internal static uint MultiplyOrThrow(uint left, uint right) {
        ulong product = (ulong)left * (ulong)right;
        uint result = default;
        if (product <= 4294967295ul) {
            result = (uint)product;
        } else {
            c(-2147024809);
        }
        return result;
    }
    internal static unsafe fqp* Construct(fqp* span) {
        *(long*)span = 0L;
        return span;
    }
    /// <summary>
    /// The span is a signed 64-bit count of seconds, and each getter works by truncating integer
    /// division.
    /// </summary>
    internal static unsafe long GetDays(fqp* span) {
        return *(long*)span / 86400L;
    }
    internal static unsafe long GetTotalHours(fqp* span) {
        return *(long*)span / 3600L;
    }
    /// <summary>
    /// Hours within the day are total hours minus whole days times 24: 90061 seconds gives 25 - 24
    /// = 1. Division truncates toward zero, so a negative span gives negative parts.
    /// </summary>
    internal static unsafe int GetHours(fqp* span) {
        long seconds = *(long*)span;
        return (int)(seconds / 3600L - seconds / 86400L * 24L);
    }
    internal static unsafe long GetTotalMinutes(fqp* span) {
        return *(long*)span / 60L;
    }
    /// <summary>
    /// Minutes within the hour: 90061 gives 1501 - 25 * 60 = 1.
    /// </summary>
    internal static unsafe int GetMinutes(fqp* span) {
        long seconds = *(long*)span;
        return (int)(seconds / 60L - seconds / 3600L * 60L);
    }
    internal static unsafe long GetTotalSeconds(fqp* span) {
        return *(long*)span;
    }
    /// <summary>
    /// Seconds within the minute: 90061 - 1501 * 60 = 1.
    /// </summary>
    internal static unsafe int GetSeconds(fqp* span) {
        long seconds = *(long*)span;
        return (int)(seconds - seconds / 60L * 60L);
    }
    /// <summary>
    /// The list is embedded at offset 4, so this returns an address inside the object rather than a
    /// stored pointer.
    /// </summary>
    internal static unsafe e7w* GetItems(dzf* list) {
        return (e7w*)((nint)list + 4);
    }
    internal static unsafe void CopyName(cq0* profile) {
        khw((CString*)((nint)profile + 240), (CString*)((nint)profile + 168));
    }
    internal static unsafe void SetState(cq0* profile, int state) {
        *(int*)((nint)profile + 192) = state;
    }
    /// <summary>
    /// Offset 200 is 4 bytes into the structure at 196 that ClearEntries and ApplyPending use,
    /// matching GetItems.
    /// </summary>
    internal static unsafe e7w* GetEntries(cq0* profile) {
        return (e7w*)((nint)profile + 200);
    }
    internal static unsafe void ClearEntries(cq0* profile) {
        b((dzf*)((nint)profile + 196));
    }
    internal static unsafe void ClearPending(cq0* profile) {
        b((e7w*)((nint)profile + 220), 0, -1);
    }
    internal static unsafe void SetExtendedMode(StatusPage* page, int value) {
        *(int*)((nint)page + 440) = value;
    }
    internal static unsafe int GetExtendedMode(StatusPage* page) {
        return *(int*)((nint)page + 440);
    }
    /// <summary>
    /// Passes the pending list at 220 to the entries at 196, then calls a on the entries with 3.
    /// </summary>
    internal static unsafe void ApplyPending(cq0* profile) {
        dzf* entries = (dzf*)((nint)profile + 196);
        a(entries, (e7w*)((nint)profile + 220));
        a(entries, 3);
    }
    /// <summary>
    /// Clears the worker pointer and both stored timer values. The extended flag is 0 only for page
    /// id 4373 and 1 for every other id. The option and page id are kept at 664 and 668 for
    /// OnInitDialog.
    /// </summary>
    internal static unsafe void Initialize(StatusPage* page, int pageId, int option) {
        *(int*)((nint)page + 428) = 0;
        *(int*)((nint)page + 432) = 0;
        *(int*)((nint)page + 436) = 0;
        int extended;
        if (pageId != 4373) {
            extended = 1;
        } else {
            extended = 0;
        }
        *(int*)((nint)page + 440) = extended;
        *(int*)((nint)page + 664) = option;
        d((c1g*)((nint)page + 600));
        d((c1g*)((nint)page + 632));
        *(int*)((nint)page + 668) = pageId;
    }
    /// <summary>
    /// Binds controls 4375, 4376 and 4377 to the members at 176, 260 and 344, the same three
    /// members DisableControls turns off.
    /// </summary>
    internal static unsafe void DoDataExchange(StatusPage* page, fsw* exchange) {
        a(exchange, 4375, (CWnd*)((nint)page + 176));
        a(exchange, 4376, (CWnd*)((nint)page + 260));
        a(exchange, 4377, (CWnd*)((nint)page + 344));
    }
    internal static unsafe eyf* GetRuntimeClass(StatusPage* page) {
        return a8k();
    }
    /// <summary>
    /// Builds a 256-byte worker through a, from b of the owner (the pointer at offset 180 of the
    /// parent window) and the extended flag. A throw during construction frees the memory with t.
    /// The worker is stored at 428, where Destroy reads it.
    /// </summary>
    internal static unsafe int OnInitDialog(StatusPage* page) {
        c((BasePage*)page);
        a((CWnd*)page, 1);
        int extended = *(int*)((nint)page + 440);
        vn* owner = (vn*)*(int*)((nint)j(i(*(int*)((nint)page + 32))) + 180);
        drb* memory = (drb*)e(256u);
        drb* worker;
        bool constructed = false;
        try {
            if (memory != null) {
                worker = a(memory, b(owner), extended);
            } else {
                worker = null;
            }
            constructed = true;
        } finally {
            if (!constructed) {
                t((void*)memory);
            }
        }
        *(int*)((nint)page + 428) = (int)worker;
        int pageId = *(int*)((nint)page + 668);
        // Pages 4417 and 4386 attach control 4388's handle to the member at 444, which
        // ForwardToList relays to. A missing control is skipped.
        if (pageId == 4417 || pageId == 4386) {
            CWnd* list = kuv((CWnd*)page, 4388);
            if (list != null) {
                HWND__* handle = (HWND__*)*(int*)((nint)list + 32);
                a((CWnd*)((nint)page + 444), handle);
            }
        }
        // Only page 4417 also calls b(page) and b(page, option) with the option stored by
        // Initialize.
        if (*(int*)((nint)page + 668) == 4417) {
            b(page);
            b(page, *(int*)((nint)page + 664));
        }
        return 1;
    }
    /// <summary>
    /// Stores at 432 and 436 what a returns for ids 1 and 2 (values 500 and 10). OnKillActive later
    /// hands these values back to b and zeroes them.
    /// </summary>
    internal static unsafe int OnSetActive(StatusPage* page) {
        *(int*)((nint)page + 432) = (int)a(*(int*)((nint)page + 32), 1u, 500u, 0);
        *(int*)((nint)page + 436) = (int)a(*(int*)((nint)page + 32), 2u, 10u, 0);
        return f((CPropertyPage*)page);
    }
    /// <summary>
    /// Runs only when g reports nonzero for the handle. Each stored value is released only if
    /// nonzero and then cleared, so a repeated call changes nothing.
    /// </summary>
    internal static unsafe int OnKillActive(StatusPage* page) {
        if (g(*(int*)((nint)page + 32)) != 0) {
            uint refreshTimer = (uint)(*(int*)((nint)page + 432));
            if (refreshTimer != 0u) {
                b(*(int*)((nint)page + 32), refreshTimer);
                *(int*)((nint)page + 432) = 0;
            }
            uint statusTimer = (uint)(*(int*)((nint)page + 436));
            if (statusTimer != 0u) {
                b(*(int*)((nint)page + 32), statusTimer);
                *(int*)((nint)page + 436) = 0;
            }
        }
        return e((CPropertyPage*)page);
    }
    /// <summary>
    /// Does nothing until the field at 164 is set. It passes 0 to a for each listed control and for
    /// the three bound members, and extended pages also call f(page).
    /// </summary>
    internal static unsafe void DisableControls(StatusPage* page) {
        if (*(int*)((nint)page + 164) != 0) {
            a(kuv((CWnd*)page, 4374), 0);
            a((CWnd*)((nint)page + 176), 0);
            a((CWnd*)((nint)page + 260), 0);
            a((CWnd*)((nint)page + 344), 0);
            a(kuv((CWnd*)page, 4378), 0);
            a(kuv((CWnd*)page, 4379), 0);
            a(kuv((CWnd*)page, 4380), 0);
            a(kuv((CWnd*)page, 4382), 0);
            a(kuv((CWnd*)page, 4383), 0);
            a(kuv((CWnd*)page, 4384), 0);
            a(kuv((CWnd*)page, 4385), 0);
            if (*(int*)((nint)page + 440) != 0) {
                f(page);
            }
        }
    }
    internal static unsafe void NotifyParent(StatusPage* page) {
        a((MainSheet*)j(i(*(int*)((nint)page + 32))), 1014u);
    }
    internal static unsafe int ForwardToList(StatusPage* page, uint message, int value) {
        return a((cqr*)((nint)page + 444), message, value);
    }
    /// <summary>
    /// Allocates the RECT with e(16). b fills it from the control's handle, a then adjusts it
    /// against the page, and the block is returned to the caller.
    /// </summary>
    internal static unsafe RECT* GetControlRect(StatusPage* page, int controlId) {
        RECT* rect = (RECT*)e(16u);
        b(*(int*)((nint)kuv((CWnd*)page, controlId) + 32), rect);
        a((CWnd*)page, rect);
        return rect;
    }
    /// <summary>
    /// A stored worker first gets b on its address plus 196, then the base page teardown runs.
    /// </summary>
    internal static unsafe void Destroy(StatusPage* page) {
        uint worker = (uint)(*(int*)((nint)page + 428));
        if (worker != 0u) {
            b(worker + 196u);
        }
        d((BasePage*)page);
    }
    /// <summary>
    /// An iterator is two words, the container at 0 and the node at 4. The end position is the
    /// header node held at map+24.
    /// </summary>
    internal static unsafe c1g.c* GetEnd(c1g* map, c1g.c* iterator) {
        *(int*)((nint)iterator + 4) = *(int*)((nint)map + 24);
        *(int*)iterator = *(int*)map;
        return iterator;
    }
    internal static unsafe c1g.c* Construct(c1g.c* iterator) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }
    /// <summary>
    /// Calls am() unless both iterators name the same nonzero container. The result then compares
    /// only the node words.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(c1g.b* left, c1g.b* right) {
        uint container = (uint)(*(int*)left);
        int valid;
        if (container == 0u) {
            valid = 0;
        } else {
            valid = 1;
        }
        if (valid == 0 || (int)container != *(int*)right) {
            am();
        }
        return *(int*)((nint)left + 4) != *(int*)((nint)right + 4);
    }
    internal static unsafe void Release(fli* holder) {
        t((void*)*(int*)holder);
    }
    internal static unsafe void Release(ces* holder) {
        t((void*)*(int*)holder);
    }
    internal static unsafe void Release(ab* holder) {
        t((void*)*(int*)holder);
    }
    internal static unsafe void Release(e3t* holder) {
        t((void*)*(int*)holder);
    }
    internal static unsafe int* GetValue(ab.a* node) {
        return (int*)((nint)node + 12);
    }
    /// <summary>
    /// Looks up the node with a(map, key), then fills in the container from the map's first word. A
    /// null map calls am() first.
    /// </summary>
    internal static unsafe c1g.c* LowerBound(c1g* map, c1g.c* iterator, int* key) {
        ab.a* node = a(map, key);
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)node;
        if (map == null) {
            am();
        }
        *(int*)iterator = *(int*)map;
        return iterator;
    }
    /// <summary>
    /// A node whose byte at 21 is zero is a real node, and a nonzero byte marks the sentinel where
    /// the walk stops. Each right child (offset 8) is erased recursively, then the loop steps to
    /// the left child (offset 0) and frees the node it left.
    /// </summary>
    internal static unsafe void EraseSubtree(c1g* map, ab.a* node) {
        ab.a* current = node;
        if (*(sbyte*)((nint)node + 21) == 0) {
            do {
                EraseSubtree(map, (ab.a*)*(int*)((nint)current + 8));
                current = (ab.a*)*(int*)current;
                t((void*)node);
                node = current;
            } while (*(sbyte*)((nint)current + 21) == 0);
        }
    }
    /// <summary>
    /// The header at map+24 holds the leftmost link at 0, the root at 4 and the rightmost at 8.
    /// These three methods return references into it.
    /// </summary>
    internal static unsafe ab.a** LeftMostRef(c1g* map) {
        return (ab.a**)*(int*)((nint)map + 24);
    }
    internal static unsafe ab.a** RightMostRef(c1g* map) {
        return (ab.a**)(*(int*)((nint)map + 24) + 8);
    }
    internal static unsafe ab.a** RootRef(c1g* map) {
        return (ab.a**)(*(int*)((nint)map + 24) + 4);
    }
    internal static unsafe void Release(ci1* holder) {
        t((void*)*(int*)holder);
    }
    internal static unsafe bzp* Identity(bzp* allocator) {
        return allocator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsLess(kq* comparer, int* first, int* second) {
        return *first < *second;
    }
    /// <summary>
    /// Matches LowerBound's tail: node at 4, container from the map's first word, and am() on a
    /// null map.
    /// </summary>
    internal static unsafe c1g.c* Construct(c1g.c* iterator, ab.a* node, c1g* map) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = (int)node;
        if (map == null) {
            am();
        }
        *(int*)iterator = *(int*)map;
        return iterator;
    }
    internal static unsafe c1g.c* ConstructBase(c1g.c* iterator) {
        kna((c1g.b*)iterator);
        return iterator;
    }
    internal static unsafe c1g.b* Construct(c1g.b* iterator) {
        *(int*)iterator = 0;
        *(int*)((nint)iterator + 4) = 0;
        return iterator;
    }
    /// <summary>
    /// Applies the same container check as IteratorNotEquals. The iterators are equal when their
    /// node words match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(c1g.b* left, c1g.b* right) {
        uint container = (uint)(*(int*)left);
        int valid;
        if (container == 0u) {
            valid = 0;
        } else {
            valid = 1;
        }
        if (valid == 0 || (int)container != *(int*)right) {
            am();
        }
        return *(int*)((nint)left + 4) == *(int*)((nint)right + 4);
    }
}
