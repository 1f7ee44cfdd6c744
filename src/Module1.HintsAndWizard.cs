internal partial class Module1
{
    /// <summary>
    /// Runs the WizardPage table step first. It then passes the child windows at offsets 192 and
    /// 284 to a(table_p, id, window) under ids 4466 and 4465, so both offsets must match the fan
    /// layout.
    /// </summary>
    internal static unsafe void a(fan* obj_p, fsw* table_p)
    {
        a((WizardPage*)obj_p, table_p);
        a(table_p, 4466, (CWnd*)((nint)obj_p + 192));
        a(table_p, 4465, (CWnd*)((nint)obj_p + 284));
    }

    internal static unsafe eyf* a(fan* obj_p)
    {
        return ant();
    }

    /// <summary>
    /// Returns 0 when child 4467 is missing. Otherwise it passes code 240 with the child's handle
    /// at offset 32 and turns the result into a strict 1 or 0.
    /// </summary>
    internal static unsafe int c(fan* obj_p)
    {
        CButton* child_p = (CButton*)kuv((CWnd*)obj_p, 4467);
        if (child_p == null)
        {
            return 0;
        }

        return a(*(int*)((nint)child_p + 32), 240u, 0u, 0) != 0 ? 1 : 0;
    }

    /// <summary>
    /// Forwards msg_p to a(fan*, e72*) only when kze reports false for the string at offset 4 of
    /// the message; otherwise the call does nothing.
    /// </summary>
    internal static unsafe void b(fan* obj_p, e72* msg_p)
    {
        if (!kze((CSimpleStringT*)((nint)msg_p + 4)))
        {
            a(obj_p, msg_p);
        }
    }

    internal static unsafe void kdo(aal* obj_p, RECT* msg_p)
    {
        a((RECT*)obj_p, msg_p);
    }

    /// <summary>
    /// Same forwarding shape as the other helpers, but the handle comes from offset 4 of the CDC
    /// rather than offset 32.
    /// </summary>
    internal static unsafe int a(CDC* obj_p, int code, int length, dce* data_p)
    {
        return a(*(int*)((nint)obj_p + 4), code, length, data_p);
    }

    /// <summary>
    /// The four CWnd handlers ignore msg and args and all reduce to k(obj_p).
    /// </summary>
    internal static unsafe void d(CWnd* obj_p, uint msg, eu2 args)
    {
        k(obj_p);
    }

    internal static unsafe void c(CWnd* obj_p, uint msg, eu2 args)
    {
        k(obj_p);
    }

    internal static unsafe void b(CWnd* obj_p, uint msg, eu2 args)
    {
        k(obj_p);
    }

    internal static unsafe void a(CWnd* obj_p, uint msg, eu2 args)
    {
        k(obj_p);
    }

    /// <summary>
    /// Passes the icon with code 368 to the handle at offset 32 and returns the result as dce*. krp
    /// performs the same step inline and discards the result.
    /// </summary>
    internal static unsafe dce* a(bsm* obj_p, dce* icon_p)
    {
        return a(*(int*)((nint)obj_p + 32), 368u, icon_p, 0);
    }

    /// <summary>
    /// The crj helpers pass codes 1025, 1031, 1037 and 1027 to the handle at offset 32; only
    /// a(crj*) returns the result.
    /// </summary>
    internal static unsafe void a(crj* obj_p, int value)
    {
        a(*(int*)((nint)obj_p + 32), 1025u, (uint)value, 0);
    }

    internal static unsafe void a(crj* obj_p, b1j* data_p)
    {
        a(*(int*)((nint)obj_p + 32), 1031u, 0u, data_p);
    }

    internal static unsafe int a(crj* obj_p)
    {
        return a(*(int*)((nint)obj_p + 32), 1037u, 0u, 0);
    }

    /// <summary>
    /// value is cut to its low 16 bits before it is passed, so 70000 becomes 4464 and -1 becomes
    /// 65535.
    /// </summary>
    internal static unsafe void a(crj* obj_p, uint index, int value)
    {
        a(*(int*)((nint)obj_p + 32), 1027u, index, (int)(ushort)value);
    }

    /// <summary>
    /// Tests the string at offset 116 with kze. c(eay*) applies the same test at the same offset of
    /// its child, which it treats as a dnc.
    /// </summary>
    internal static unsafe int d(dnc* obj_p)
    {
        return kze((CSimpleStringT*)((nint)obj_p + 116)) ? 1 : 0;
    }

    /// <summary>
    /// Writes the pair to offsets 120 and 124. a(eay*, int, int) writes the same offsets on its
    /// child directly.
    /// </summary>
    internal static unsafe void a(dnc* obj_p, int first, int second)
    {
        *(int*)((nint)obj_p + 120) = first;
        *(int*)((nint)obj_p + 124) = second;
    }

    internal static unsafe acv* amu()
    {
        return x();
    }

    internal static unsafe eyf* a(dnc* obj_p)
    {
        return ams();
    }

    internal static unsafe void krm(dnc* obj_p)
    {
        k((CWnd*)obj_p);
    }

    internal static unsafe acv* amr()
    {
        return w();
    }

    internal static unsafe eyf* a(ehv* obj_p)
    {
        return amp();
    }

    internal static unsafe int krn(ehv* obj_p)
    {
        // Returns 0 without touching any field when a(cvg*, w()) returns 0. Otherwise the result
        // of a(CWnd*, 0, 1) is kept at offset 116, and the text and value setters below treat it
        // as the child.
        if (a((cvg*)obj_p, w()) == 0)
        {
            return 0;
        }

        *(int*)((nint)obj_p + 116) = a((CWnd*)obj_p, 0, 1);
        // Image 4485 is loaded through the handle at offset 12 of ax()'s object. A null result
        // leaves the holder at offset 84 as it was.
        cph* image_p = (cph*)a(*(int*)((nint)ax() + 12), 4485, 0u, 0, 0, 40960u);
        if (image_p != null)
        {
            CGdiObject* holder_p = (CGdiObject*)((nint)obj_p + 84);
            // kgg runs on the holder before the new image is attached to it.
            kgg(holder_p);
            a(holder_p, (void*)image_p);
        }

        // a(b9q*) runs last, and krn returns 1 even when the image could not be loaded.
        a((b9q*)obj_p);
        return 1;
    }

    /// <summary>
    /// Forwards to the child at offset 116 and does nothing while that slot is 0, for example
    /// before krn has stored it.
    /// </summary>
    internal static unsafe void a(ehv* obj_p, char* text)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 116));
        if (child != 0u)
        {
            a(child, text);
        }
    }

    internal static unsafe void a(ehv* obj_p, uint value)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 116));
        if (child != 0u)
        {
            a(child, value);
        }
    }

    /// <summary>
    /// The seven ehv handlers differ only in name; each ignores msg and args and calls kro before
    /// k.
    /// </summary>
    internal static unsafe void g(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void f(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void e(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void d(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void c(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void b(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void a(ehv* obj_p, uint msg, eu2 args)
    {
        kro(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe acv* amo()
    {
        return y();
    }

    internal static unsafe eyf* a(a5m* obj_p)
    {
        return amm();
    }

    /// <summary>
    /// Follows the same setup pattern as krn, but the child lives at offset 84 and the object
    /// receives an icon instead of an image.
    /// </summary>
    internal static unsafe int krp(a5m* obj_p)
    {
        if (a((cvg*)obj_p, y()) == 0)
        {
            return 0;
        }

        *(int*)((nint)obj_p + 84) = a((CWnd*)obj_p, 0, 1);
        // The icon is loaded with a zero first argument and id 32516. It is then passed with code
        // 368 to the object's own handle at offset 32, and that result is discarded.
        dce* icon_p = (dce*)a(0, 32516, 1u, 0, 0, 32768u);
        a(*(int*)((nint)obj_p + 32), 368u, icon_p, 0);
        return 1;
    }

    /// <summary>
    /// Text and value reach the child at offset 84 only when the child exists.
    /// </summary>
    internal static unsafe void a(a5m* obj_p, char* text)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 84));
        if (child != 0u)
        {
            a(child, text);
        }
    }

    internal static unsafe void a(a5m* obj_p, uint value)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 84));
        if (child != 0u)
        {
            a(child, value);
        }
    }

    /// <summary>
    /// Returns 1 without reading args.
    /// </summary>
    internal static unsafe int a(a5m* obj_p, eu2 args)
    {
        return 1;
    }

    /// <summary>
    /// As with ehv, the seven a5m handlers call krq then k and ignore their arguments.
    /// </summary>
    internal static unsafe void g(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void f(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void e(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void d(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void c(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void b(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void a(a5m* obj_p, uint msg, eu2 args)
    {
        krq(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe acv* aml()
    {
        return ah();
    }

    internal static unsafe eyf* a(eay* obj_p)
    {
        return amj();
    }

    /// <summary>
    /// Stores the flag at offset 116 even before the window exists. e(CWnd*, ...) runs only when
    /// the handle at offset 32 is nonzero, and it receives a strict 0 or 1.
    /// </summary>
    internal static unsafe void a(eay* obj_p, int enabled)
    {
        *(int*)((nint)obj_p + 116) = enabled;
        if (*(int*)((nint)obj_p + 32) != 0)
        {
            e((CWnd*)obj_p, enabled != 0 ? 1 : 0);
        }
    }

    internal static unsafe void a(eay* obj_p, char* text)
    {
        // The child at offset 88 is used as a dnc panel; text and value reach it only when it is
        // set.
        uint child = (uint)(*(int*)((nint)obj_p + 88));
        if (child != 0u)
        {
            a(child, text);
        }
    }

    internal static unsafe void a(eay* obj_p, uint value)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 88));
        if (child != 0u)
        {
            a(child, value);
        }
    }

    /// <summary>
    /// A page with no child counts as 1, so it is never the one picked by the loop in a(HintManager*).
    /// </summary>
    internal static unsafe int c(eay* obj_p)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 88));
        if (child != 0u)
        {
            return kze((CSimpleStringT*)(child + 116u)) ? 1 : 0;
        }

        return 1;
    }

    /// <summary>
    /// Writes the panel's offsets 120 and 124 directly, the same fields a(dnc*, int, int) sets;
    /// nothing happens without a child.
    /// </summary>
    internal static unsafe void a(eay* obj_p, int first, int second)
    {
        uint child = (uint)(*(int*)((nint)obj_p + 88));
        if (child != 0u)
        {
            dnc* panel_p = (dnc*)child;
            *(int*)((nint)panel_p + 120) = first;
            *(int*)((nint)panel_p + 124) = second;
        }
    }

    internal static unsafe int a(eay* obj_p, eu2 args)
    {
        return 1;
    }

    /// <summary>
    /// The seven eay handlers call krr and then k, ignoring msg and args.
    /// </summary>
    internal static unsafe void g(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void f(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void e(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void d(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void c(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void b(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    internal static unsafe void a(eay* obj_p, uint msg, eu2 args)
    {
        krr(obj_p);
        k((CWnd*)obj_p);
    }

    /// <summary>
    /// Returns offset 120 of the page, the field a(HintManager*, int) compares with its value
    /// argument.
    /// </summary>
    internal static unsafe int krs(eay* obj_p)
    {
        return *(int*)((nint)obj_p + 120);
    }

    /// <summary>
    /// Returns the flag at offset 36, stored by the attach method; a(HintManager*) does nothing
    /// while it is 0.
    /// </summary>
    internal static unsafe int f(HintManager* obj_p)
    {
        return *(int*)((nint)obj_p + 36);
    }

    /// <summary>
    /// A null window returns 0 and leaves every field alone. Otherwise window, flag and owner go to
    /// offsets 32, 36 and 40 and the method returns 1; a null owner is accepted.
    /// </summary>
    internal static unsafe int a(HintManager* obj_p, CWnd* window_p, int flag, CWnd* owner_p)
    {
        if (window_p == null)
        {
            return 0;
        }

        *(int*)((nint)obj_p + 32) = (int)window_p;
        *(int*)((nint)obj_p + 36) = flag;
        *(int*)((nint)obj_p + 40) = (int)owner_p;
        return 1;
    }

    internal static unsafe int c(HintManager* obj_p)
    {
        // Adds 4486 to offset 28, so a stored 3 gives 4489.
        return *(int*)((nint)obj_p + 28) + 4486;
    }

    /// <summary>
    /// Walks the list whose head is at offset 4. Each node holds the next node at offset 0 and the
    /// page at offset 8, and the next pointer is read before the page is tested. Returns the first
    /// non-null page whose c(CWnd*) equals id, or null.
    /// </summary>
    internal static unsafe eay* b(HintManager* obj_p, uint id)
    {
        __POSITION* node_p = (__POSITION*)*(int*)((nint)obj_p + 4);
        while (node_p != null)
        {
            CPtrList.a* entry_p = (CPtrList.a*)node_p;
            node_p = (__POSITION*)*(int*)node_p;
            eay* page_p = (eay*)*(int*)((nint)entry_p + 8);
            if (page_p != null && c((CWnd*)page_p) == (int)id)
            {
                return page_p;
            }
        }

        return null;
    }

    /// <summary>
    /// Uses the same walk, matching each page's offset 120 against value. When several pages share
    /// the value, the first in list order wins.
    /// </summary>
    internal static unsafe eay* a(HintManager* obj_p, int value)
    {
        __POSITION* node_p = (__POSITION*)*(int*)((nint)obj_p + 4);
        while (node_p != null)
        {
            CPtrList.a* entry_p = (CPtrList.a*)node_p;
            node_p = (__POSITION*)*(int*)node_p;
            eay* page_p = (eay*)*(int*)((nint)entry_p + 8);
            if (page_p != null && *(int*)((nint)page_p + 120) == value)
            {
                return page_p;
            }
        }

        return null;
    }

    /// <summary>
    /// Does nothing until a window is attached at offset 32. An id of -1 targets that window
    /// itself; any other id is looked up as its child with kuv. Text is set only if a(HintManager*,
    /// CWnd*) maps the window to a page.
    /// </summary>
    internal static unsafe void a(HintManager* obj_p, int id, char* text)
    {
        uint window = (uint)(*(int*)((nint)obj_p + 32));
        if (window != 0u)
        {
            CWnd* target_p = id == -1 ? (CWnd*)window : kuv((CWnd*)window, id);
            eay* page_p = a(obj_p, target_p);
            if (page_p != null)
            {
                a(page_p, text);
            }
        }
    }

    internal static unsafe void b(HintManager* obj_p)
    {
    }

    /// <summary>
    /// When the flag at offset 36 is set, gives 1 to the first page whose c(eay*) returns 0 and 0
    /// to every other page, through a(eay*, int). At most one page receives 1: pages with c values
    /// 1, 0, 0 receive 0, 1, 0.
    /// </summary>
    internal static unsafe void a(HintManager* obj_p)
    {
        if (*(int*)((nint)obj_p + 36) != 0)
        {
            int found = 0;
            __POSITION* node_p = (__POSITION*)*(int*)((nint)obj_p + 4);
            while (node_p != null)
            {
                CPtrList.a* entry_p = (CPtrList.a*)node_p;
                node_p = (__POSITION*)*(int*)node_p;
                eay* page_p = (eay*)*(int*)((nint)entry_p + 8);
                if (page_p != null)
                {
                    int current = 0;
                    if (c(page_p) == 0 && found == 0)
                    {
                        current = 1;
                        found = 1;
                    }

                    a(page_p, current);
                }
            }
        }
    }

    internal static unsafe acv* akm()
    {
        return at7();
    }

    internal static unsafe mg* c(i5* obj_p)
    {
        // Allocates 352 bytes with e and constructs the object with the page as parent and the
        // member at offset 192. A null allocation yields null without running the constructor.
        a1l* memory_p = (a1l*)e(352u);
        bool constructed = false;
        a1l* result;
        try
        {
            result = memory_p != null ? a(memory_p, (CWnd*)obj_p, (ayg*)((nint)obj_p + 192)) : null;
            // The flag is set only after the constructor returns. If the constructor throws, the
            // finally block hands the raw memory to a(&aq, ...) and the exception continues; on
            // success nothing is released.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (mg*)result;
    }

    internal static unsafe void a(i5* obj_p, fsw* table_p)
    {
        a((eyn*)obj_p, table_p);
    }

    internal static unsafe eyf* a(i5* obj_p)
    {
        return akk();
    }

    /// <summary>
    /// Returns g(WizardPage*)'s result unchanged. kru, by contrast, runs l(eyn*) and returns 1
    /// regardless.
    /// </summary>
    internal static unsafe int krt(i5* obj_p)
    {
        return g((WizardPage*)obj_p);
    }

    internal static unsafe int kru(i5* obj_p)
    {
        l((eyn*)obj_p);
        return 1;
    }

    internal static unsafe acv* ajl()
    {
        return at7();
    }

    internal static unsafe mg* a(b25* obj_p)
    {
        // Same allocate-then-construct pattern as c(i5*), building an ai7 in 352 bytes.
        ai7* memory_p = (ai7*)e(352u);
        bool constructed = false;
        ai7* result;
        try
        {
            result = memory_p != null ? a(memory_p, (CWnd*)obj_p, (ayg*)((nint)obj_p + 192)) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (mg*)result;
    }

    internal static unsafe void a(b25* obj_p, fsw* table_p)
    {
        a((eyn*)obj_p, table_p);
    }

    internal static unsafe eyf* krw(b25* obj_p)
    {
        return ajj();
    }

    /// <summary>
    /// Only stores offset 100. b(RecordListBox*, int) stores the same field and also resets the
    /// list.
    /// </summary>
    internal static unsafe void c(RecordListBox* obj_p, int value)
    {
        *(int*)((nint)obj_p + 100) = value;
    }

    internal static unsafe eyf* a(RecordListBox* obj_p)
    {
        return aik();
    }

    /// <summary>
    /// Returns offset 16 only when the global dar is 0 and obj_p is non-null; otherwise it returns
    /// 0.
    /// </summary>
    internal static unsafe int ah(void* obj_p)
    {
        int result = 0;
        if (dar == 0 && obj_p != null)
        {
            result = *(int*)((nint)obj_p + 16);
        }

        return result;
    }

    /// <summary>
    /// Stores the value, runs d(obj_p), then passes code 388 to the list handle at offset 32.
    /// a(RecordListBox*, CWnd*) later tests the stored field.
    /// </summary>
    internal static unsafe void b(RecordListBox* obj_p, int value)
    {
        *(int*)((nint)obj_p + 100) = value;
        d(obj_p);
        a(*(int*)((nint)obj_p + 32), 388u, 0u, 0);
    }

    /// <summary>
    /// Adds the text from the item's string at offset 8 with code 384 and keeps the returned index.
    /// It then attaches a 28-byte copy of the item to that index with code 410, so the row holds
    /// the copy rather than item_p.
    /// </summary>
    internal static unsafe void a(RecordListBox* obj_p, bte* item_p)
    {
        char* text = e((CSimpleStringT*)((nint)item_p + 8));
        int index = a(*(int*)((nint)obj_p + 32), 384u, 0u, text);
        bte* memory_p = (bte*)e(28u);
        bool constructed = false;
        bte* copy_p;
        // If b throws while copying, t frees the raw block and code 410 is never sent. If e
        // returns null, a null copy is attached to the row.
        try
        {
            copy_p = memory_p != null ? b(memory_p, item_p) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                t((void*)memory_p);
            }
        }

        a(*(int*)((nint)obj_p + 32), 410u, (uint)index, copy_p);
    }

    internal static unsafe int a(RecordListBox* obj_p, int index)
    {
        HWND__* list_p = (HWND__*)*(int*)((nint)obj_p + 32);
        // Any index at or above the count returned by code 395 yields -1. With 5 rows, index 5
        // returns -1 and index 4 is passed with code 390 and returned.
        if (index >= a(list_p, 395u, 0u, 0))
        {
            return -1;
        }

        a(*(int*)((nint)obj_p + 32), 390u, (uint)index, 0);
        return index;
    }

    /// <summary>
    /// Calls h, then b, then c on the list in that order.
    /// </summary>
    internal static unsafe void krx(RecordListBox* obj_p)
    {
        h((CWnd*)obj_p);
        b(obj_p);
        c(obj_p);
    }

    /// <summary>
    /// Returns 0 when k(CWnd*) gives anything other than -1, and -1 when it gives -1.
    /// </summary>
    internal static unsafe int a(RecordListBox* obj_p, bnc* msg_p)
    {
        int result = -1;
        if (k((CWnd*)obj_p) != -1)
        {
            result = 0;
        }

        return result;
    }

    internal static unsafe void a(RecordListBox* obj_p, CWnd* child_p)
    {
        // The base step for the child runs first. kho is then applied only to a non-null child
        // while offset 100 is 0.
        a((CWnd*)obj_p, child_p);
        if (child_p != null && *(int*)((nint)obj_p + 100) == 0)
        {
            kho(child_p);
        }
    }

    internal static unsafe acv* ahl()
    {
        return at7();
    }

    internal static unsafe mg* a(qs* obj_p)
    {
        // Same pattern, building a dw in 280 bytes.
        dw* memory_p = (dw*)e(280u);
        bool constructed = false;
        dw* result;
        try
        {
            result = memory_p != null ? a(memory_p, (CWnd*)obj_p, (ayg*)((nint)obj_p + 192)) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (mg*)result;
    }

    internal static unsafe void a(qs* obj_p, fsw* table_p)
    {
        a((eyn*)obj_p, table_p);
    }

    internal static unsafe eyf* ksa(qs* obj_p)
    {
        return ahj();
    }

    internal static unsafe acv* agk()
    {
        return at7();
    }

    internal static unsafe mg* c(esq* obj_p)
    {
        // The style comes from the settings object at offset 240 of the parent sheet at offset
        // 156. It stays 0 when either pointer is null, and it is passed as an extra argument when
        // the 524-byte de is constructed.
        int style = 0;
        ccw* parent_p = (ccw*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            dw3* settings_p = (dw3*)*(int*)((nint)parent_p + 240);
            if (settings_p != null)
            {
                style = a(settings_p);
            }
        }

        de* memory_p = (de*)e(524u);
        bool constructed = false;
        de* result;
        try
        {
            result = memory_p != null ? a(memory_p, (CWnd*)obj_p, (ayg*)((nint)obj_p + 192), style) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (mg*)result;
    }

    internal static unsafe void a(esq* obj_p, fsw* table_p)
    {
        a((eyn*)obj_p, table_p);
    }

    internal static unsafe eyf* a(esq* obj_p)
    {
        return agi();
    }

    internal static unsafe int ksb(esq* obj_p)
    {
        l((eyn*)obj_p);
        return 1;
    }

    internal static unsafe int ksc(esq* obj_p)
    {
        return g((WizardPage*)obj_p);
    }

    /// <summary>
    /// Reads the value at index -16 of the button's handle and keeps only the low 16 bits;
    /// 1342242819 gives 3.
    /// </summary>
    internal static unsafe uint a(CButton* obj_p)
    {
        return (uint)(e(*(int*)((nint)obj_p + 32), -16) & 65535);
    }

    internal static unsafe int a(CButton* obj_p, char* text)
    {
        return a(*(int*)((nint)obj_p + 32), 5641u, 0u, text);
    }

    /// <summary>
    /// Passes value as the last argument with code 1136. d(yr*) uses the same code with 16.
    /// </summary>
    internal static unsafe void a(CPropertySheet* obj_p, uint value)
    {
        b(*(int*)((nint)obj_p + 32), 1136u, 0u, (int)value);
    }

    internal static unsafe int a(al4* obj_p, c2d* data_p)
    {
        return a(*(int*)((nint)obj_p + 32), 1794u, 0u, data_p);
    }

    internal static unsafe int o(WizardPage* obj_p)
    {
        return *(int*)((nint)obj_p + 160);
    }

    /// <summary>
    /// Returns offset 176, the forward target that a(WizardPage*, int) reads when moving forward.
    /// </summary>
    internal static unsafe int n(WizardPage* obj_p)
    {
        return *(int*)((nint)obj_p + 176);
    }

    /// <summary>
    /// Returns offset 192, the flag c(yr*) tests to choose its path.
    /// </summary>
    internal static unsafe int j(yr* obj_p)
    {
        return *(int*)((nint)obj_p + 192);
    }

    internal static unsafe int krc(ccw* obj_p)
    {
        return *(int*)((nint)obj_p + 236);
    }

    internal static unsafe int a(d3w* obj_p)
    {
        return *(int*)obj_p;
    }

    internal static unsafe acv* afj()
    {
        return ac3();
    }

    internal static unsafe void a(yr* obj_p, fsw* table_p)
    {
        a((WizardPage*)obj_p, table_p);
    }

    internal static unsafe eyf* a(yr* obj_p)
    {
        return afh();
    }

    internal static unsafe int d(yr* obj_p)
    {
        // g runs first and its result is returned unchanged. With a parent, the method also passes
        // code 1136 with 16 and clears offset 192, so a later c(yr*) takes the index path.
        int result = g((WizardPage*)obj_p);
        ccw* parent_p = (ccw*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            b(*(int*)((nint)parent_p + 32), 1136u, 0u, 16);
            *(int*)((nint)obj_p + 192) = 0;
        }

        return result;
    }

    /// <summary>
    /// With offset 192 set, passes code 1137 with 1 to the parent's handle. Otherwise it looks up
    /// the index of the id at offset 176 and calls d with it, skipping d when the index is
    /// negative. Nothing happens without a parent.
    /// </summary>
    internal static unsafe void c(yr* obj_p)
    {
        WizardSheet* parent_p = (WizardSheet*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            if (*(int*)((nint)obj_p + 192) != 0)
            {
                a(*(int*)((nint)parent_p + 32), 1137u, 1u, 0);
            }
            else
            {
                int index = a(parent_p, *(int*)((nint)obj_p + 176));
                if (index >= 0)
                {
                    d((CPropertySheet*)parent_p, index);
                }
            }
        }
    }

    /// <summary>
    /// Sets forward target id 3, then navigates through c(yr*).
    /// </summary>
    internal static unsafe void kse(yr* obj_p)
    {
        *(int*)((nint)obj_p + 176) = 3;
        c(obj_p);
    }

    /// <summary>
    /// Runs ksf only when offset 196 is set; *handled is set to 0 in every case.
    /// </summary>
    internal static unsafe void a(yr* obj_p, b32* msg_p, int* handled)
    {
        if (*(int*)((nint)obj_p + 196) != 0)
        {
            ksf(obj_p);
        }

        *handled = 0;
    }

    /// <summary>
    /// Passes 1015 to ksn on the parent sheet and does nothing without a parent.
    /// </summary>
    internal static unsafe void ksf(yr* obj_p)
    {
        WizardSheet* parent_p = (WizardSheet*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            ksn(parent_p, 1015u);
        }
    }

    internal static unsafe acv* afg()
    {
        return afi();
    }

    internal static unsafe void a(aim* obj_p, fsw* table_p)
    {
        a((yr*)obj_p, table_p);
    }

    internal static unsafe eyf* a(aim* obj_p)
    {
        return afe();
    }

    /// <summary>
    /// Copies this page's offset 160 into offset 172 of the sheet's page with id 3. Offset 172 is
    /// the backward target a(WizardPage*, int) reads, so going back from page 3 follows this value.
    /// The method then applies h's result to child 4457.
    /// </summary>
    internal static unsafe int ksg(aim* obj_p)
    {
        ccw* parent_p = (ccw*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            WizardPage* page_p = b((WizardSheet*)parent_p, 3);
            if (page_p != null)
            {
                *(int*)((nint)page_p + 172) = *(int*)((nint)obj_p + 160);
            }
        }

        e((yr*)obj_p);
        int value = h((yr*)obj_p);
        CButton* child_p = (CButton*)kuv((CWnd*)obj_p, 4457);
        if (child_p != null)
        {
            d((CWnd*)child_p, value);
        }

        return 1;
    }

    /// <summary>
    /// Sets forward target id 2, then navigates through c(yr*).
    /// </summary>
    internal static unsafe void ksh(aim* obj_p)
    {
        *(int*)((nint)obj_p + 176) = 2;
        c((yr*)obj_p);
    }

    internal static unsafe acv* afd()
    {
        return afi();
    }

    internal static unsafe void a(fiq* obj_p, fsw* table_p)
    {
        a((yr*)obj_p, table_p);
    }

    internal static unsafe eyf* a(fiq* obj_p)
    {
        return afb();
    }

    /// <summary>
    /// Passes 0 to e for child 4459 when it exists, then applies h's result to children 4478 and
    /// 4479. A missing child is skipped without affecting the others, and the method returns 1.
    /// </summary>
    internal static unsafe int d(fiq* obj_p)
    {
        CWnd* first_p = kuv((CWnd*)obj_p, 4459);
        if (first_p != null)
        {
            e(first_p, 0);
        }

        e((yr*)obj_p);
        int value = h((yr*)obj_p);
        CButton* second_p = (CButton*)kuv((CWnd*)obj_p, 4478);
        if (second_p != null)
        {
            d((CWnd*)second_p, value);
        }

        CButton* third_p = (CButton*)kuv((CWnd*)obj_p, 4479);
        if (third_p != null)
        {
            d((CWnd*)third_p, value);
        }

        return 1;
    }

    /// <summary>
    /// ksi and ksj set forward targets 12 and 13 respectively before calling c(yr*).
    /// </summary>
    internal static unsafe void ksi(fiq* obj_p)
    {
        *(int*)((nint)obj_p + 176) = 12;
        c((yr*)obj_p);
    }

    internal static unsafe void ksj(fiq* obj_p)
    {
        *(int*)((nint)obj_p + 176) = 13;
        c((yr*)obj_p);
    }

    internal static unsafe acv* aec()
    {
        return at7();
    }

    internal static unsafe mg* a(dju* obj_p)
    {
        // Same pattern, building an a0q in 712 bytes.
        a0q* memory_p = (a0q*)e(712u);
        bool constructed = false;
        a0q* result;
        try
        {
            result = memory_p != null ? a(memory_p, (CWnd*)obj_p, (ayg*)((nint)obj_p + 192)) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (mg*)result;
    }

    internal static unsafe void a(dju* obj_p, fsw* table_p)
    {
        a((eyn*)obj_p, table_p);
    }

    internal static unsafe eyf* ksl(dju* obj_p)
    {
        return aea();
    }

    internal static unsafe int a(c5g* obj_p, int height, int width, int escapement, int orientation, int weight, byte italic, byte underline, byte strike_out, byte char_set, byte out_precision, byte clip_precision, byte quality, byte pitch_and_family, char* face_name)
    {
        // Widens each byte argument to uint and passes all fourteen arguments to a(...). The
        // returned handle goes to a(CGdiObject*, void*) on this object, whose result is returned.
        return a((CGdiObject*)obj_p, (void*)a(height, width, escapement, orientation, weight, (uint)italic, (uint)underline, (uint)strike_out, (uint)char_set, (uint)out_precision, (uint)clip_precision, (uint)quality, (uint)pitch_and_family, face_name));
    }

    /// <summary>
    /// Sets bit 32 in the flags at offset 88, the same bit mode 0 of a(WizardSheet*, mode, ...)
    /// sets, and keeps the other bits.
    /// </summary>
    internal static unsafe void e(CPropertySheet* obj_p)
    {
        *(int*)((nint)obj_p + 88) = *(int*)((nint)obj_p + 88) | 32;
    }

    internal static unsafe int f(WizardSheet* obj_p)
    {
        return *(int*)((nint)obj_p + 196);
    }

    /// <summary>
    /// Stores the parent sheet at offset 156, which every navigation helper reads; b(WizardSheet*,
    /// WizardPage*) sets the same field.
    /// </summary>
    internal static unsafe void a(WizardPage* obj_p, WizardSheet* parent_p)
    {
        *(int*)((nint)obj_p + 156) = (int)parent_p;
    }

    /// <summary>
    /// Returns the backward target at offset 172. b and l write and read offset 184.
    /// </summary>
    internal static unsafe int m(WizardPage* obj_p)
    {
        return *(int*)((nint)obj_p + 172);
    }

    internal static unsafe void b(WizardPage* obj_p, int value)
    {
        *(int*)((nint)obj_p + 184) = value;
    }

    internal static unsafe int l(WizardPage* obj_p)
    {
        return *(int*)((nint)obj_p + 184);
    }

    internal static unsafe acv* ac9()
    {
        return ak();
    }

    internal static unsafe eyf* a(WizardSheet* obj_p)
    {
        return ac7();
    }

    /// <summary>
    /// Calls h on the window, then b with 0 and -1 on the page array at offset 176.
    /// </summary>
    internal static unsafe void d(WizardSheet* obj_p)
    {
        h((CWnd*)obj_p);
        b((CPtrArray*)((nint)obj_p + 176), 0, -1);
    }

    internal static unsafe void c(WizardSheet* obj_p)
    {
        // Treats the array the same way, then applies mode 1 with no header or subheader ids.
        b((CPtrArray*)((nint)obj_p + 176), 0, -1);
        a(obj_p, (WizardSheet.a)1, 0u, 0u);
    }

    internal static unsafe void b(WizardSheet* obj_p, WizardPage* page_p)
    {
        // Adds the page to the base sheet and appends it to the array at the position read from
        // offset 8 inside the array. It then points the page's offset 156 back at this sheet, so
        // the base sheet and the array receive pages in the same order.
        a((CPropertySheet*)obj_p, (CPropertyPage*)page_p);
        a((CPtrArray*)((nint)obj_p + 176), *(int*)((nint)obj_p + 176 + 8), (void*)page_p);
        *(int*)((nint)page_p + 156) = (int)obj_p;
    }

    /// <summary>
    /// Records the mode at offset 172, clears the bits in mask -17350689 from the flags at offset
    /// 88, then sets bits by mode. Mode 2 sets 16793600, which is 16777216 plus 16384, the bit ksm
    /// tests; any other unlisted mode leaves the bits cleared. Offset 8 of ax()'s object is copied
    /// to offset 96 last.
    /// </summary>
    internal static unsafe void a(WizardSheet* obj_p, WizardSheet.a mode, uint header_id, uint subheader_id)
    {
        *(int*)((nint)obj_p + 172) = (int)mode;
        *(int*)((nint)obj_p + 88) = *(int*)((nint)obj_p + 88) & -17350689;
        uint flags = (uint)(*(int*)((nint)obj_p + 88));
        if ((int)mode == 0)
        {
            *(int*)((nint)obj_p + 88) = (int)flags | 32;
        }
        else if (mode == (WizardSheet.a)1)
        {
            // In mode 1, 16777216 is always set. A nonzero header id adds 32768 and its low 16
            // bits go to offset 124, so 70000 is stored as 4464. A nonzero subheader id adds
            // 524288 and goes to offset 132.
            uint updated = flags | 16777216u;
            *(int*)((nint)obj_p + 88) = (int)updated;
            if (header_id != 0u)
            {
                *(int*)((nint)obj_p + 88) = (int)updated | 32768;
                *(int*)((nint)obj_p + 124) = (ushort)header_id;
            }

            if (subheader_id != 0u)
            {
                *(int*)((nint)obj_p + 88) = *(int*)((nint)obj_p + 88) | 524288;
                *(int*)((nint)obj_p + 132) = (ushort)subheader_id;
            }
        }
        else if (mode == (WizardSheet.a)2)
        {
            *(int*)((nint)obj_p + 88) = (int)flags | 16793600;
        }

        *(int*)((nint)obj_p + 96) = *(int*)((nint)ax() + 8);
    }

    internal static unsafe int a(WizardSheet* obj_p, bnc* msg_p)
    {
        return kfb((CWnd*)obj_p, msg_p);
    }

    /// <summary>
    /// When bit 16384 is set, b(obj_p, obj_p) runs before kzt. After kzt returns, h(1) runs when
    /// the global jod is nonzero, and a(obj_p, obj_p) runs otherwise. kzt's result is returned
    /// unchanged.
    /// </summary>
    internal static unsafe int ksm(WizardSheet* obj_p)
    {
        int modal = (*(int*)((nint)obj_p + 88) & 16384) != 0 ? 1 : 0;
        if (modal != 0)
        {
            b(obj_p, obj_p);
        }

        int result = kzt((CPropertySheet*)obj_p);
        if (modal != 0)
        {
            if (jod != 0)
            {
                h(1);
            }
            else
            {
                a(obj_p, obj_p);
            }
        }

        return result;
    }

    internal static unsafe void kso(WizardSheet* obj_p)
    {
        // Passes 1006 to ksn on this sheet.
        ksn(obj_p, 1006u);
    }

    internal static unsafe cvg* ac5()
    {
        // Allocates 192 bytes and constructs a WizardPage with -2, mode 2 and zero ids.
        // Constructor exceptions release the memory through a(&aq, ...), and a null allocation
        // returns null.
        WizardPage* memory_p = (WizardPage*)e(192u);
        bool constructed = false;
        WizardPage* result;
        try
        {
            result = memory_p != null ? a(memory_p, -2, (WizardPage.a)2, 0u, 0u, 0u, 0u) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), (void*)memory_p);
            }
        }

        return (cvg*)result;
    }

    internal static unsafe acv* ac4()
    {
        return al();
    }

    /// <summary>
    /// Runs d on the manager, then frees it with t only when bit 0 of flags is set. The pointer is
    /// returned either way, so it must not be used after a call with that bit set.
    /// </summary>
    internal static unsafe void* a(HintManager* obj_p, uint flags)
    {
        d(obj_p);
        if ((flags & 1u) != 0u)
        {
            t((void*)obj_p);
        }

        return (void*)obj_p;
    }

    internal static unsafe void a(WizardPage* obj_p, fsw* table_p)
    {
    }

    internal static unsafe eyf* a(WizardPage* obj_p)
    {
        return ac2();
    }

    internal static unsafe void a(WizardPage* obj_p, uint title_id, uint subtitle_id)
    {
        h((CPropertyPage*)obj_p);
        // For each nonzero id, sets a bit at offset 4 of the structure h returns: 4096 for the
        // title and 8192 for the subtitle. The id's low 16 bits go to offset 40 or 44. Both ids,
        // zeros included, are kept in full at offsets 148 and 152.
        if (title_id != 0u)
        {
            nint flags_p = (nint)h((CPropertyPage*)obj_p) + 4;
            *(int*)flags_p = *(int*)flags_p | 4096;
            *(int*)((nint)h((CPropertyPage*)obj_p) + 40) = (ushort)title_id;
        }

        if (subtitle_id != 0u)
        {
            nint flags_p = (nint)h((CPropertyPage*)obj_p) + 4;
            *(int*)flags_p = *(int*)flags_p | 8192;
            *(int*)((nint)h((CPropertyPage*)obj_p) + 44) = (ushort)subtitle_id;
        }

        *(int*)((nint)obj_p + 148) = (int)title_id;
        *(int*)((nint)obj_p + 152) = (int)subtitle_id;
    }

    /// <summary>
    /// forward picks the target at offset 176, otherwise 172. -1 stops, 0 means the neighbouring
    /// index, and any other value is looked up as an id in the sheet. Each candidate is passed to
    /// d; a page whose offset 168 is 0 is passed over, and the walk repeats from it with its own
    /// targets.
    /// </summary>
    internal static unsafe int a(WizardPage* obj_p, int forward)
    {
        WizardSheet* parent_p = (WizardSheet*)*(int*)((nint)obj_p + 156);
        while (parent_p != null)
        {
            int target = forward != 0 ? *(int*)((nint)obj_p + 176) : *(int*)((nint)obj_p + 172);
            if (target == -1)
            {
                return -1;
            }

            int index;
            if (target == 0)
            {
                int current = a(parent_p, obj_p);
                // From index 2, moving forward gives 3 and moving back gives 1. From index 0,
                // moving back gives -1, which the check below returns.
                index = forward != 0 ? current + 1 : current - 1;
            }
            else
            {
                index = a(parent_p, target);
            }

            if (index < 0)
            {
                return -1;
            }

            // d runs before the page is fetched and tested, so every page passed over also goes
            // through d.
            d((CPropertySheet*)parent_p, index);
            WizardPage* page_p = (WizardPage*)a((CPropertySheet*)parent_p, index);
            if (page_p == null)
            {
                return -1;
            }

            if (*(int*)((nint)page_p + 168) != 0)
            {
                return index;
            }

            obj_p = page_p;
            // Continues with the passed-over page's own parent; a null parent ends the loop with
            // -1.
            parent_p = (WizardSheet*)*(int*)((nint)page_p + 156);
        }

        return -1;
    }

    /// <summary>
    /// j resolves the backward target (forward = 0); i resolves the forward one.
    /// </summary>
    internal static unsafe int j(WizardPage* obj_p)
    {
        return a(obj_p, 0);
    }

    internal static unsafe int i(WizardPage* obj_p)
    {
        return a(obj_p, 1);
    }

    internal static unsafe int e(WizardPage* obj_p)
    {
        // Passes the backward index plus 1 to d, then returns c(CPropertyPage*)'s result whether
        // or not d ran. A back target at index 1 passes 2, index 0 passes 1, and -1 skips d.
        WizardSheet* parent_p = (WizardSheet*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            int index = j(obj_p);
            if (index >= 0)
            {
                d((CPropertySheet*)parent_p, index + 1);
            }
        }

        return c((CPropertyPage*)obj_p);
    }

    internal static unsafe int d(WizardPage* obj_p)
    {
        // Mirrors e: passes the forward index minus 1, but only for an index above 0, then returns
        // b(CPropertyPage*)'s result. A forward target at index 4 passes 3.
        WizardSheet* parent_p = (WizardSheet*)*(int*)((nint)obj_p + 156);
        if (parent_p != null)
        {
            int index = i(obj_p);
            if (index > 0)
            {
                d((CPropertySheet*)parent_p, index - 1);
            }
        }

        return b((CPropertyPage*)obj_p);
    }
}
