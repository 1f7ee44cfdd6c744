internal partial class Module1
{
    /// <summary>
    /// Passes all four arguments to a and dispatches on the integer it returns: 0 and 80 return
    /// with nothing more, 12 calls ay and then at twice, 22 and 34 call at twice, and any other
    /// code calls at once. The remove routines below pass the same byte count as both capacity and
    /// length, so the tail of an array slides down over the removed slots.
    /// </summary>
    internal static unsafe void c(void* destination, uint destinationSize, void* source, uint count)
    {
        switch (a(destination, destinationSize, source, count))
        {
            case 0:
            case 80:
                return;
            case 12:
                ay();
                at();
                at();
                return;
            case 22:
            case 34:
                at();
                at();
                return;
            default:
                at();
                return;
        }
    }

    /// <summary>
    /// Writes the four 32-bit slots in left, top, right, bottom order and returns the same pointer,
    /// so a caller can fill the value and use it in one expression. No ordering is checked, so left
    /// may exceed right.
    /// </summary>
    internal static unsafe aal* b(aal* self, int left, int top, int right, int bottom)
    {
        *((int*)self) = left;
        *(((int*)self) + 1) = top;
        *(((int*)self) + 2) = right;
        *(((int*)self) + 3) = bottom;
        return self;
    }

    /// <summary>
    /// Reads the second 32-bit slot, where the handle is kept. A null object yields a null handle
    /// instead of a dereference. Several wrappers below repeat this null test inline before reading
    /// slot 1 of their argument.
    /// </summary>
    internal static unsafe void* a(CGdiObject* self)
    {
        void* handle;
        if (self == null)
        {
            handle = null;
        }
        else
        {
            handle = (void*)(*(((int*)self) + 1));
        }
        return handle;
    }

    internal static unsafe int b(all* self, int first, int second, uint third)
    {
        return a(((CGdiObject*)self), ((void*)a(first, second, third)));
    }

    /// <summary>
    /// Reads slot 1 of source and passes it with the two ints to b. The value b returns goes to
    /// a(CGdiObject*, void*) together with self, and that call's result is returned.
    /// </summary>
    internal static unsafe int a(ch2* self, CDC* source, int first, int second)
    {
        return a(((CGdiObject*)self), ((void*)b((((int*)source)[1]), first, second)));
    }

    /// <summary>
    /// A null other becomes a null handle, so f receives null rather than the method dereferencing
    /// a null pointer.
    /// </summary>
    internal static unsafe int a(CDC* self, CDC* other)
    {
        fd3* handle;
        if (other == null)
        {
            handle = null;
        }
        else
        {
            handle = (fd3*)(((int*)other)[1]);
        }
        return a(self, f(handle));
    }

    internal static unsafe ch2* a(CDC* self, ch2* other)
    {
        void* handle;
        if (other == null)
        {
            handle = null;
        }
        else
        {
            handle = (void*)(((int*)other)[1]);
        }
        // The raw value returned by a for self's slot 1 and the handle is reinterpreted as a ch2
        // pointer. No wrapper-object lookup happens here.
        return ((ch2*)a((((int*)self)[1]), handle));
    }

    /// <summary>
    /// Each CDC wrapper from here down to f(CDC*) forwards slot 1 of self, the handle slot that
    /// a(CGdiObject*) also reads, as the first argument and returns the callee's result unchanged.
    /// None of them tests self for null.
    /// </summary>
    internal static unsafe int a(CDC* self, int first, int second)
    {
        return a((((int*)self)[1]), first, second);
    }

    internal static unsafe int a(CDC* self, RECT* rect)
    {
        return b((((int*)self)[1]), rect);
    }

    internal static unsafe void b(CDC* self, RECT* rect, zq* other)
    {
        void* handle;
        if (other == null)
        {
            handle = null;
        }
        else
        {
            // A null other is passed as a null ad2 pointer rather than being dereferenced.
            handle = (void*)(((int*)other)[1]);
        }
        b((((int*)self)[1]), rect, ((ad2*)handle));
    }

    internal static unsafe int a(CDC* self, int first, int second, int third, int fourth, CDC* other, int fifth, int sixth, uint seventh)
    {
        fd3* handle;
        if (other == null)
        {
            handle = null;
        }
        else
        {
            handle = (fd3*)(((int*)other)[1]);
        }
        return a((((int*)self)[1]), first, second, third, fourth, handle, fifth, sixth, seventh);
    }

    internal static unsafe int a(CDC* self, int first, int second, char* text, int third)
    {
        return a((((int*)self)[1]), first, second, text, third);
    }

    internal static unsafe int a(CDC* self, int first, int second, uint third, RECT* rect, char* text, uint fourth, int* fifth)
    {
        return a((((int*)self)[1]), first, second, third, rect, text, fourth, fifth);
    }

    internal static unsafe exm* a(CDC* self, exm* result, int first, int second, char* text, int third, int fourth, int* fifth, int sixth)
    {
        // The callee returns two 16-bit values packed into one 32-bit result. The low word becomes
        // the first field and the high word the second, each sign-extended through short. For
        // example, 0x00140064 gives 100 and 20, and 0xFFFF0005 gives 5 and -1.
        uint packed = ((uint)(a((((int*)self)[1]), first, second, text, third, fourth, fifth, sixth)));
        *((int*)result) = ((short)packed);
        *(((int*)result) + 1) = ((short)(packed >> 0x10));
        return result;
    }

    internal static unsafe int b(CDC* self, char* text, int first, RECT* rect, uint second)
    {
        return a((((int*)self)[1]), text, first, rect, second);
    }

    internal static unsafe int a(CDC* self, char* text, int first, RECT* rect, uint second, ekz* third)
    {
        return a((((int*)self)[1]), text, first, rect, second, third);
    }

    internal static unsafe int a(CDC* self, int first, int second, sbyte* text, void* data)
    {
        return a((((int*)self)[1]), first, second, text, data);
    }

    internal static unsafe int h(CDC* self)
    {
        return h((((int*)self)[1]));
    }

    internal static unsafe int g(CDC* self)
    {
        return e((((int*)self)[1]));
    }

    internal static unsafe int f(CDC* self)
    {
        return g((((int*)self)[1]));
    }

    internal static unsafe void b(CWnd* self, RECT* rect)
    {
        // CWnd wrappers forward the int at slot 8 of the object as the first argument, the slot
        // every CWnd and control helper in this class reads.
        a((((int*)self)[8]), rect);
    }

    internal static unsafe void g(CWnd* self, int value)
    {
        a((((int*)self)[8]), 0, value);
    }

    internal static unsafe int a(cwz* self, int value)
    {
        // cwz wrappers use the int at slot 11 instead of slot 8.
        return a((((int*)self)[11]), value);
    }

    internal static unsafe uint a(cwz* self)
    {
        return q((((int*)self)[11]));
    }

    internal static float b(float value)
    {
        // Both float overloads widen to double, call a(double) and narrow the result back. A
        // double result outside float range becomes infinity in the narrowing cast.
        return ((float)(a(((double)value))));
    }

    internal static float a(float value)
    {
        return ((float)(a(((double)value))));
    }

    internal static unsafe void* a(dxb* self)
    {
        return (void*)(((int*)self)[1]);
    }

    internal static unsafe int c(d1z* self)
    {
        return o((((int*)self)[1]));
    }

    internal static unsafe int b(d1z* self)
    {
        return p((((int*)self)[1]));
    }

    internal static unsafe acv* bmy()
    {
        return ah();
    }

    internal static unsafe eyf* a(HistoryGraph* self)
    {
        return bmw();
    }

    internal static unsafe int k(HistoryGraph* self)
    {
        // HistoryGraph keeps its values in 32-bit slots: 0x15 (read by k, set by d), 0x16 (j and
        // c), 0x17 (i and b), 0x18 (the fbn state) and 0x1a, which the state setter passes on.
        return (((int*)self)[0x15]);
    }

    internal static unsafe int j(HistoryGraph* self)
    {
        return (((int*)self)[0x16]);
    }

    internal static unsafe void d(HistoryGraph* self, int value)
    {
        (((int*)self)[0x15]) = value;
    }

    internal static unsafe void c(HistoryGraph* self, int value)
    {
        (((int*)self)[0x16]) = value;
    }

    internal static unsafe int i(HistoryGraph* self)
    {
        return (((int*)self)[0x17]);
    }

    internal static unsafe void b(HistoryGraph* self, int value)
    {
        (((int*)self)[0x17]) = value;
    }

    internal static unsafe fbn h(HistoryGraph* self)
    {
        return ((fbn)((((int*)self)[0x18])));
    }

    internal static unsafe void a(HistoryGraph* self, fbn value)
    {
        (((int*)self)[0x18]) = ((int)value);
        // The new state is stored before these follow-up calls, so anything they read from slot
        // 0x18 already sees it. Because the value is an int, this resolves to a(HistoryGraph*,
        // int) below.
        a(self, (((int*)self)[0x1a]));
        // Calls a on the int at slot 8 with 0, 0 and 0x105, the same call f makes after updating
        // its list.
        a((((int*)self)[8]), 0, 0, 0x105u);
    }

    /// <summary>
    /// Short slot 0x32 is byte offset 100. It overlays the low half of int slot 0x19, between the
    /// state slot 0x18 and slot 0x1a.
    /// </summary>
    internal static unsafe void a(HistoryGraph* self, short value)
    {
        (((short*)self)[0x32]) = value;
    }

    internal static unsafe short g(HistoryGraph* self)
    {
        return (((short*)self)[0x32]);
    }

    internal static unsafe void f(HistoryGraph* self)
    {
        // The embedded e4v list starts at byte 108. Its own slot 2 is the element count and its
        // slot 1 the data pointer.
        HistoryGraph* list = ((HistoryGraph*)((byte*)self + 108));
        // Passes the current count as the index, the same position a(e4v*, int) uses, together
        // with the value in slot 0x17.
        kgq(((e4v*)list), (((int*)list)[2]), (((int*)self)[0x17]));
        // Removes one element from the front through the remove routine below, so every remaining
        // element shifts down one position.
        a(((e4v*)list), 0, 1);
        // Forwards the slot 0x17 value just stored in the list.
        a(self, i(self));
        a((((int*)self)[8]), 0, 0, 0x105u);
    }

    internal static unsafe void e(HistoryGraph* self)
    {
    }

    internal static unsafe int d(HistoryGraph* self)
    {
        return 1;
    }

    internal static unsafe void c(HistoryGraph* self)
    {
        // Same call c(e4v*) makes on a bare list, applied to the embedded list at byte 108, before
        // the slot-8 call with 0 and 1.
        b(((e4v*)((byte*)self + 108)), 0, -1);
        a((((int*)self)[8]), 0, 1);
    }

    internal static unsafe int a(HistoryGraph* self, uint first, int second)
    {
        // Both arguments are ignored. Each call runs f once and reports 1.
        f(self);
        return 1;
    }

    internal static unsafe void a(HistoryGraph* self, int value)
    {
        a(self, (((int*)self)[0x1a]), value);
    }

    internal static unsafe void a(HistoryGraph* self, uint first, eu2 second)
    {
        // Steps the state 0 to 1, 1 to 2 and 2 back to 0 through the setter, so each step also
        // runs the setter's follow-up calls. Any other state value is left unchanged, and both
        // parameters are unused.
        fbn state = h(self);
        if (state != (fbn)0)
        {
            if (state != (fbn)1)
            {
                if (state == (fbn)2)
                {
                    a(self, (fbn)0);
                }
            }
            else
            {
                a(self, (fbn)2);
            }
        }
        else
        {
            a(self, (fbn)1);
        }
    }

    internal static unsafe acv* bmv()
    {
        return bmx();
    }

    internal static unsafe eyf* a(cnx* self)
    {
        return bmt();
    }

    internal static unsafe int c(cnx* self)
    {
        // cnx stores its own field at slot 0x23, past the HistoryGraph slots.
        return (((int*)self)[0x23]);
    }

    internal static unsafe void a(cnx* self, int value)
    {
        (((int*)self)[0x23]) = value;
    }

    internal static unsafe void kgn(cnx* self)
    {
        // These cnx members cast self to HistoryGraph, which relies on cnx beginning with the
        // HistoryGraph layout.
        kgl(((HistoryGraph*)self));
    }

    internal static unsafe void a(cnx* self, uint first, eu2 second)
    {
        a(((HistoryGraph*)self), first, second);
    }

    internal static unsafe void kgo(cnx* self)
    {
        kgm(((HistoryGraph*)self));
    }

    internal static unsafe int a(e4v* self)
    {
        // An e4v is an int array with its data pointer in slot 1 and its count in slot 2.
        return (((int*)self)[2]);
    }

    internal static unsafe void c(e4v* self)
    {
        b(self, 0, -1);
    }

    internal static unsafe int* b(e4v* self)
    {
        return (int*)(((int*)self)[1]);
    }

    internal static unsafe int a(e4v* self, int value)
    {
        // Returns the count read before kgq runs, which is the index the value was placed at. For
        // example, with 4 elements it passes and returns 4.
        int index = (((int*)self)[2]);
        kgq(self, index, value);
        return index;
    }

    internal static unsafe void a(e4v* self, int start, int count)
    {
        // Removes count ints starting at start by sliding the tail down. For example, size 5,
        // start 1, count 2 gives end 3 and remaining 2. Eight bytes move from index 3 to index 1,
        // and the size becomes 3.
        int end = (start + count);
        if ((start >= 0) && (count >= 0))
        {
            int data;
            uint bytes;
            int remaining;
            int size = (((int*)self)[2]);
            // The end >= start and end >= count tests catch wrap-around in start + count. For
            // example, start = int.MaxValue and count 1 wrap end to int.MinValue, which fails end
            // >= start.
            if ((end <= size) && ((end >= start) && (end >= count)))
            {
                remaining = (size - end);
                if (remaining != 0)
                {
                    // Byte counts are element counts shifted left by 2 because each element is 4
                    // bytes.
                    bytes = ((uint)(remaining << 2));
                    data = (((int*)self)[1]);
                    c((void*)((start << 2) + data), bytes, (void*)((end << 2) + data), bytes);
                }
                (((int*)self)[2]) = ((((int*)self)[2]) - count);
                return;
            }
        }
        // Any rejected range reaches at() with the stored size left as it was.
        at();
    }

    internal static unsafe void a(e4v* self, CArchive* archive)
    {
        // Bit 0 of the archive's slot 6 selects the direction. When it is clear, the count is
        // written. When it is set, a count is read and the array resized to it before the elements
        // are transferred.
        if ((((int*)archive)[6] & 1) == 0)
        {
            a(archive, ((uint)((((int*)self)[2]))));
        }
        else
        {
            uint count = e(archive);
            b(self, ((int)count), -1);
        }
        // The data pointer and count are read again here, after any resize, so the element
        // transfer uses the buffer and size that b left in place.
        a(archive, (int*)(((int*)self)[1]), (((int*)self)[2]));
    }

    internal static unsafe void a(CArchive* archive, int* data, int count)
    {
        // A null buffer is only reported when there are elements to move. With count 0, nothing is
        // read or written.
        if ((count != 0) && (data == null))
        {
            at();
        }
        uint remaining;
        uint chunk;
        int* cursor;
        if ((((int*)archive)[6] & 1) == 0)
        {
            remaining = ((uint)count);
            cursor = data;
            if (((uint)count) > 0)
            {
                do
                {
                    // Chunks are capped at 0x1FFFFFFF elements so the byte size chunk << 2 stays
                    // within 0x7FFFFFFC. For example, 0x20000000 elements move as one chunk of
                    // 0x1FFFFFFF and then one of 1.
                    if (remaining < 0x1FFFFFFF)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 0x1FFFFFFF;
                    }
                    kzy(archive, (void*)cursor, (chunk << 2));
                    remaining -= chunk;
                    cursor = (int*)((byte*)cursor + (chunk << 2));
                }
                while (remaining > 0);
            }
        }
        else
        {
            remaining = ((uint)count);
            cursor = data;
            if (((uint)count) > 0)
            {
                do
                {
                    if (remaining < 0x1FFFFFFF)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 0x1FFFFFFF;
                    }
                    uint bytes = (chunk << 2);
                    // A short read stops the transfer after calling a(3, null). Elements already
                    // read stay in the buffer.
                    if (a(archive, (void*)cursor, bytes) != bytes)
                    {
                        a(3, (sbyte*)null);
                        return;
                    }
                    remaining -= chunk;
                    cursor = (int*)((byte*)cursor + bytes);
                }
                while (remaining > 0);
            }
        }
    }

    internal static unsafe int kgs(CComboBox* self)
    {
        // The combo box and list control wrappers below send one message to the int at slot 8 with
        // fixed or index-based parameters and return the result as is.
        return a((((int*)self)[8]), 0x146u, 0u, 0);
    }

    internal static unsafe uint c(CComboBox* self, int index)
    {
        return ((uint)(a((((int*)self)[8]), 0x150u, ((uint)index), 0)));
    }

    internal static unsafe int a(CComboBox* self, int index, uint data)
    {
        return a((((int*)self)[8]), 0x151u, ((uint)index), ((int)data));
    }

    internal static unsafe void* b(CComboBox* self, int index)
    {
        return (void*)a((((int*)self)[8]), 0x150u, ((uint)index), 0);
    }

    internal static unsafe int a(CComboBox* self, int index, void* data)
    {
        return a((((int*)self)[8]), 0x151u, ((uint)index), data);
    }

    internal static unsafe int j(CListCtrl* self)
    {
        return a((((int*)self)[8]), 0x1004u, 0u, 0);
    }

    internal static unsafe int a(CListCtrl* self, int index, char* text)
    {
        // Forwards to the wider list overload with mask 1, the index and text, and zero for every
        // other field.
        return a(self, 1u, index, text, 0u, 0u, 0, 0);
    }

    internal static unsafe int b(CListCtrl* self)
    {
        return a((((int*)self)[8]), 0x1009u, 0u, 0);
    }

    internal static unsafe int a(CListCtrl* self, int index, int flags)
    {
        // The flags are cut to their low 16 bits before being sent. For example, 0x12345 goes out
        // as 0x2345. b(CListCtrl*, int, int) does the same.
        return a((((int*)self)[8]), 0x100Cu, ((uint)index), ((int)((ushort)flags)));
    }

    internal static unsafe int a(CListCtrl* self, char* text)
    {
        return a((((int*)self)[8]), 0x1057u, 0u, text);
    }

    internal static unsafe int b(CListCtrl* self, int index, int flags)
    {
        return a((((int*)self)[8]), 0x101Eu, ((uint)index), ((int)((ushort)flags)));
    }

    internal static unsafe int i(CListCtrl* self)
    {
        return a((((int*)self)[8]), 0x1028u, 0u, 0);
    }

    internal static unsafe uint kgv(CListCtrl* self, uint value)
    {
        return ((uint)(a((((int*)self)[8]), 0x1036u, 0u, ((int)value))));
    }

    internal static unsafe uint h(CListCtrl* self)
    {
        return ((uint)(a((((int*)self)[8]), 0x1037u, 0u, 0)));
    }

    internal static unsafe void i(c5z* self)
    {
    }

    internal static unsafe int a(c5z* self, HWND__* other)
    {
        return 0;
    }

    internal static unsafe int g(c5z* self)
    {
        return 0;
    }

    internal static unsafe int f(c5z* self)
    {
        return 1;
    }

    internal static unsafe int e(c5z* self)
    {
        return 1;
    }

    internal static unsafe int d(c5z* self)
    {
        return 0;
    }

    internal static unsafe int c(c5z* self)
    {
        return 0;
    }

    internal static unsafe int b(c5z* self)
    {
        return 1;
    }

    internal static unsafe void a(c5z* self)
    {
    }

    internal static unsafe int a(c5z* self, int value)
    {
        return 0;
    }

    internal static unsafe int a(c5z* self, CString* other)
    {
        // Calls c on the string before reporting 0. The other c5z members only return fixed values
        // or do nothing.
        c(((CSimpleStringT*)other));
        return 0;
    }

    internal static unsafe void a(CheckAllPage* self, fsw* exchange)
    {
        // Binds the controls embedded at byte offsets 176, 260 and 344 to the three control ids.
        // The later page methods reach the controls at 260 and 344 through their slot 8.
        a(exchange, 0xFFB, (CWnd*)((byte*)self + 176));
        a(exchange, 0xFE6, (CWnd*)((byte*)self + 260));
        a(exchange, 0x106F, (CWnd*)((byte*)self + 344));
    }

    internal static unsafe eyf* a(CheckAllPage* self)
    {
        return blu();
    }

    internal static unsafe c5z* p(CheckAllPage* self)
    {
        // Slot 94 is slot 8 of the combo box at byte 344 (344 / 4 + 8). The index returned by
        // message 0x147 is then used to fetch the per-item pointer with 0x150, the same message
        // b(CComboBox*, int) sends.
        int index = a((((int*)self)[94]), 0x147u, 0u, 0);
        return (c5z*)a((((int*)self)[94]), 0x150u, (uint)index, 0);
    }

    internal static unsafe void o(CheckAllPage* self)
    {
        // Slot 41 is byte 164, a flag that gates a(self, 1).
        if ((((int*)self)[41]) != 0)
        {
            a(self, 1);
        }
    }

    internal static unsafe void m(CheckAllPage* self)
    {
        // Slot 73 is slot 8 of the list control at byte 260 (260 / 4 + 8). The count it returns
        // seeds a downward loop that stops after index 0.
        int index = a((((int*)self)[73]), 0x1004u, 0u, 0);
        if (index >= 0)
        {
            CheckAllPage* list = (CheckAllPage*)((byte*)self + 260);
            do
            {
                // Writes state value 0x1000 under mask 0xF000 for each index. l runs the same loop
                // with 0x2000.
                a((CListCtrl*)list, index, 0x1000u, 0xF000u);
                index = index - 1;
            }
            while (index >= 0);
        }
    }

    internal static unsafe void l(CheckAllPage* self)
    {
        int index = a((((int*)self)[73]), 0x1004u, 0u, 0);
        if (index >= 0)
        {
            CheckAllPage* list = (CheckAllPage*)((byte*)self + 260);
            do
            {
                a((CListCtrl*)list, index, 0x2000u, 0xF000u);
                index = index - 1;
            }
            while (index >= 0);
        }
    }

    internal static unsafe void a(CheckAllPage* self, uint first, uint second)
    {
    }

    internal static unsafe void k(CheckAllPage* self)
    {
        // Looks up a window through i and j on slot 8 and passes it, cast to MainSheet, with 0x3EA
        // to a.
        a((MainSheet*)j(i((((int*)self)[8]))), 0x3EAu);
    }

    internal static unsafe int g(CheckAllPage* self)
    {
        // Runs a(self, 1) before the base page call, and the base call's result is returned.
        a(self, 1);
        return e((CPropertyPage*)self);
    }

    internal static unsafe void c(aal* self, int dx, int dy)
    {
        // Deflates the rectangle: InflateRect with the negated deltas, so positive dx and dy shrink it on each side.
        a((RECT*)self, -dx, -dy);
    }

    internal static unsafe acv* bkv()
    {
        return ak();
    }

    internal static unsafe void f(CWnd* self, int value)
    {
        // Sends message 0xB with value as the first parameter and 0 as the second.
        a((((int*)self)[8]), 0xBu, (uint)value, 0);
    }

    internal static unsafe int a(CListCtrl* self, int index, e9b* info)
    {
        return a((((int*)self)[8]), 0x1060u, (uint)index, info);
    }

    internal static unsafe int c(CListCtrl* self, int index)
    {
        return a((((int*)self)[8]), 0x101Cu, (uint)index, 0);
    }

    internal static unsafe int d(CListCtrl* self, int index)
    {
        return a((((int*)self)[8]), 0x101Du, (uint)index, 0);
    }

    internal static unsafe int a(es1* self)
    {
        return a((((int*)self)[8]), 0x1200u, 0u, 0);
    }

    internal static unsafe eyf* a(cqr* self)
    {
        return bjv();
    }

    internal static unsafe int a(cqr* self, uint first, uint second, int third)
    {
        return kds((CWnd*)self, first, second, third);
    }

    internal static unsafe void b(cqr* self)
    {
        h((CWnd*)self);
    }

    internal static unsafe void a(cqr* self, uint keyCode, uint repeatCount, uint flags)
    {
        // The lookup is done twice: once to test for null and again to take that window's slot 8.
        // The key code goes out as the first parameter and flags as the second, and repeatCount is
        // not used.
        if (j(i((((int*)self)[8]))) != null)
        {
            a((((int*)j(i((((int*)self)[8]))))[8]), 0x101u, keyCode, (int)flags);
        }
    }

    internal static unsafe void b(cqr* self, b32* header, int* result)
    {
        *result = 0;
    }

    internal static unsafe void a(cqr* self, b32* header, int* result)
    {
        *result = 0;
    }

    internal static unsafe int b(cqr* self, uint first, int second)
    {
        // Returns 1 whatever a does with the two arguments.
        a(self, first, second);
        return 1;
    }

    internal static unsafe cqr.b* b(cqr.b* target, cqr.b* source)
    {
        *(int*)target = *(int*)source;
        khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
        return target;
    }

    internal static unsafe void a(dzf* self, e7w* source)
    {
        // Merges source into self. Each source item that kws matches against an existing item is
        // assigned over it. Otherwise it is added at the end of self's array.
        int sourceIndex = 0;
        int sourceCount = (((int*)source)[2]);
        if (0 < sourceCount)
        {
            int sourceOffset = 0;
            do
            {
                if ((sourceOffset < 0) || (sourceIndex >= sourceCount))
                {
                    at();
                    return;
                }
                bl2* item = (bl2*)((((int*)source)[1]) + sourceOffset);
                int match = 0;
                // dzf holds an e7w at byte 4, so that array's data pointer sits in dzf slot 2 and
                // its count in slot 3.
                if (0 < (((int*)self)[3]))
                {
                    int targetIndex = 0;
                    int targetOffset = 0;
                    do
                    {
                        // A bounds failure inside the search calls at() twice and abandons the
                        // rest of the merge. Items already merged stay in place.
                        if ((targetOffset < 0) || (targetIndex >= (((int*)self)[3])))
                        {
                            at();
                            at();
                            return;
                        }
                        bl2* existing = (bl2*)((((int*)self)[2]) + targetOffset);
                        // A non-zero result from kws counts as a match. It also skips the append
                        // below, and only the first match is updated.
                        match = kws(existing, item);
                        if (match != 0)
                        {
                            a(existing, item);
                            break;
                        }
                        targetIndex = targetIndex + 1;
                        targetOffset = targetOffset + 36;
                    }
                    while (targetIndex < (((int*)self)[3]));
                }
                if (match == 0)
                {
                    // Inserts at index equal to the current count, one past the last item.
                    a((e7w*)((byte*)self + 4), (((int*)self)[3]), item);
                }
                sourceIndex = sourceIndex + 1;
                sourceOffset = sourceOffset + 36;
                // The source count is read again on each pass rather than cached.
                sourceCount = (((int*)source)[2]);
            }
            while (sourceIndex < sourceCount);
        }
    }

    internal static unsafe void b(dzf* self)
    {
        b((e7w*)((byte*)self + 4), 0, -1);
    }

    internal static unsafe int khf(e7w* self)
    {
        return (((int*)self)[2]);
    }

    /// <summary>
    /// b and a(e7w*, int) are the same bounds-checked indexer over 36-byte bl2 items. An index out
    /// of range calls at() and returns null.
    /// </summary>
    internal static unsafe bl2* b(e7w* self, int index)
    {
        if ((index >= 0) && (index < (((int*)self)[2])))
        {
            return (bl2*)((index * 36) + (((int*)self)[1]));
        }
        at();
        return null;
    }

    internal static unsafe void a(e7w* self, e7w* source)
    {
        // Assigning an array to itself does nothing. Otherwise every item is assigned in order
        // with a(bl2*, bl2*).
        if (self != source)
        {
            // Resizes self first and reads both data pointers after that, so the copy uses the
            // buffer that exists after resizing.
            b(self, (((int*)source)[2]), -1);
            int count = (((int*)source)[2]);
            bl2* from = (bl2*)(((int*)source)[1]);
            bl2* to = (bl2*)(((int*)self)[1]);
            if (count != 0)
            {
                // A null buffer with items to copy is reported through at(), and the loop still
                // runs.
                if ((to == null) || (from == null))
                {
                    at();
                }
                do
                {
                    count = count - 1;
                    bl2* current = to;
                    to = (bl2*)((byte*)to + 36);
                    a(current, from);
                    from = (bl2*)((byte*)from + 36);
                }
                while (count != 0);
            }
        }
    }

    internal static unsafe bl2* a(e7w* self, int index)
    {
        if ((index >= 0) && (index < (((int*)self)[2])))
        {
            return (bl2*)((index * 36) + (((int*)self)[1]));
        }
        at();
        return null;
    }

    internal static unsafe void a(e7w* self, CArchive* archive)
    {
        // Same direction test and count handling as the e4v archive routine, but the elements are
        // 36-byte bl2 items.
        if ((((int*)archive)[6] & 1) == 0)
        {
            a(archive, (uint)(((int*)self)[2]));
        }
        else
        {
            uint count = e(archive);
            b(self, (int)count, -1);
        }
        a(archive, (bl2*)(((int*)self)[1]), (((int*)self)[2]));
    }

    internal static unsafe int a(bdx* self)
    {
        return (((int*)self)[2]);
    }

    internal static unsafe void b(bdx* self)
    {
        a(self, 0, -1);
    }

    internal static unsafe cqr.b* b(bdx* self, int index)
    {
        // b and a(bdx*, int) are the same bounds-checked indexer over 8-byte cqr.b records, with
        // the index shifted left by 3.
        if ((index >= 0) && (index < (((int*)self)[2])))
        {
            return (cqr.b*)((index << 3) + (((int*)self)[1]));
        }
        at();
        return null;
    }

    internal static unsafe void b(bdx* self, int start, int count)
    {
        // Same range checks as the e4v remove routine, with 8-byte records instead of ints.
        int end = (start + count);
        if ((start >= 0) && (count >= 0))
        {
            int size = (((int*)self)[2]);
            if ((end <= size) && ((end >= start) && (end >= count)))
            {
                int remaining = (size - end);
                // Runs a on each removed record before the tail slides down. Each removed record
                // is processed before its bytes are overwritten, and the records that move are not
                // processed.
                if (0 < count)
                {
                    int offset = (start << 3);
                    int left = count;
                    do
                    {
                        a((cqr.b*)((((int*)self)[1]) + offset));
                        offset = offset + 8;
                        left = left - 1;
                    }
                    while ((uint)left > 0u);
                }
                if (remaining != 0)
                {
                    uint bytes = (uint)(remaining << 3);
                    int data = (((int*)self)[1]);
                    c((void*)((start << 3) + data), bytes, (void*)((end << 3) + data), bytes);
                }
                (((int*)self)[2]) = ((((int*)self)[2]) - count);
                return;
            }
        }
        at();
    }

    internal static unsafe void a(bdx* self, CArchive* archive)
    {
        if ((((int*)archive)[6] & 1) == 0)
        {
            a(archive, (uint)(((int*)self)[2]));
        }
        else
        {
            uint count = e(archive);
            // Unlike the e4v and e7w versions, the resize here goes through a(bdx*, int, int).
            a(self, (int)count, -1);
        }
        a(archive, (cqr.b*)(((int*)self)[1]), (((int*)self)[2]));
    }

    internal static unsafe void* a(cqr.b* self, uint flags)
    {
        // Runs a on the record first. When bit 0 of flags is set, the address is then passed to t.
        // The same pointer is returned either way.
        a(self);
        if ((flags & 1u) != 0u)
        {
            t((void*)self);
        }
        return (void*)self;
    }

    internal static unsafe void a(bl2* target, bl2* source, int count)
    {
        // Assigns count bl2 items one by one, stepping both pointers by 36 bytes. A null pointer
        // with a non-zero count is reported through at() before the loop runs.
        if (count != 0)
        {
            if ((target == null) || (source == null))
            {
                at();
            }
            do
            {
                count = count - 1;
                bl2* current = target;
                target = (bl2*)((byte*)target + 36);
                a(current, source);
                source = (bl2*)((byte*)source + 36);
            }
            while (count != 0);
        }
    }

    internal static unsafe void a(CArchive* archive, bl2* data, int count)
    {
        if ((count != 0) && (data == null))
        {
            at();
        }
        uint remaining;
        uint chunk;
        bl2* cursor;
        if ((((int*)archive)[6] & 1) == 0)
        {
            remaining = (uint)count;
            cursor = data;
            if ((uint)count > 0u)
            {
                do
                {
                    // A cap of 59652323 items keeps each chunk's byte size, chunk * 36, at or
                    // below 2147483628, just under 2^31.
                    if (remaining < 59652323u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 59652323u;
                    }
                    uint bytes = chunk * 36u;
                    kzy(archive, (void*)cursor, bytes);
                    remaining = remaining - chunk;
                    cursor = (bl2*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
        else
        {
            remaining = (uint)count;
            cursor = data;
            if ((uint)count > 0u)
            {
                do
                {
                    if (remaining < 59652323u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 59652323u;
                    }
                    uint bytes = chunk * 36u;
                    // A short read calls a(3, null) and stops. Items read earlier keep their new
                    // contents.
                    if (a(archive, (void*)cursor, bytes) != bytes)
                    {
                        a(3, (sbyte*)null);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (bl2*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
    }

    internal static unsafe cqr.b* a(bdx* self, int index)
    {
        if ((index >= 0) && (index < (((int*)self)[2])))
        {
            return (cqr.b*)((index << 3) + (((int*)self)[1]));
        }
        at();
        return null;
    }

    internal static unsafe void a(CArchive* archive, cqr.b* data, int count)
    {
        if ((count != 0) && (data == null))
        {
            at();
        }
        uint remaining;
        uint chunk;
        cqr.b* cursor;
        if ((((int*)archive)[6] & 1) == 0)
        {
            remaining = (uint)count;
            cursor = data;
            if ((uint)count > 0u)
            {
                do
                {
                    // A cap of 0x0FFFFFFF records keeps chunk << 3 within 0x7FFFFFF8. The records
                    // go through Ar.Records with a size of 8 and the argument 4 rather than as raw
                    // bytes.
                    if (remaining < 0x0FFFFFFFu)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 0x0FFFFFFFu;
                    }
                    Ar.Records(archive, cursor, chunk, 8, 4);
                    remaining = remaining - chunk;
                    cursor = (cqr.b*)((byte*)cursor + (chunk << 3));
                }
                while (remaining > 0u);
            }
        }
        else
        {
            remaining = (uint)count;
            cursor = data;
            if ((uint)count > 0u)
            {
                do
                {
                    if (remaining < 0x0FFFFFFFu)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 0x0FFFFFFFu;
                    }
                    uint bytes = chunk << 3;
                    // In the read direction, the value returned by Ar.Records must equal the
                    // chunk's byte count, or the transfer stops after a(3, null).
                    if (Ar.Records(archive, cursor, chunk, 8, 4) != bytes)
                    {
                        a(3, (sbyte*)null);
                        return;
                    }
                    remaining = remaining - chunk;
                    cursor = (cqr.b*)((byte*)cursor + bytes);
                }
                while (remaining > 0u);
            }
        }
    }

    internal static unsafe int c(CByteArray* self)
    {
        // CByteArray keeps its count in slot 2 and its data pointer in slot 1, matching the other
        // array layouts here.
        return (((int*)self)[2]);
    }

    internal static unsafe byte* b(CByteArray* self)
    {
        return (byte*)(((int*)self)[1]);
    }

    internal static unsafe int a(CGdiObject* self, int value)
    {
        // Stores whatever g returns as the handle, even null. The result is 1 for a non-null
        // handle and 0 for null.
        void* handle = (void*)g(value);
        (((int*)self)[1]) = (int)handle;
        int result;
        if (handle == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe void a(CWnd* self, c5g* font, int redraw)
    {
        void* handle;
        // A null font is sent as a null handle. The redraw flag goes out as the second message
        // parameter with message 0x30.
        if (font == null)
        {
            handle = null;
        }
        else
        {
            handle = (void*)(((int*)font)[1]);
        }
        a((((int*)self)[8]), 0x30u, handle, redraw);
    }

    internal static uint khk(uint value)
    {
        // Reverses the four bytes of the value. For example, 0x11223344 gives 0xDDCC0000 |
        // 0xBBAA-style halves, so 0x11223344 becomes 0x44332211: the left half places the low two
        // bytes on top in swapped order, and the right half moves the high two bytes down in
        // swapped order.
        return (((value & 0xFF00u) | (value << 16)) << 8) | (((value & 0xFF0000u) | (value >> 16)) >> 8);
    }

    internal static unsafe void a(bad* self, fsw* exchange)
    {
        // Binds the controls embedded at byte offsets 116 and 200 to their two control ids.
        a(exchange, 0xFC8, (CWnd*)((byte*)self + 116));
        a(exchange, 0xFFA, (CWnd*)((byte*)self + 200));
    }

    internal static unsafe eyf* a(bad* self)
    {
        return biw();
    }

    internal static unsafe void o(InformationElements* self)
    {
        // Casts self to CByteArray, which relies on InformationElements beginning with that
        // layout.
        khj((CByteArray*)self);
    }

    internal static unsafe eyf* a(cbe* self)
    {
        return biu();
    }

    internal static unsafe int d(cbe* self)
    {
        // Slot 71 (byte 284) holds a window pointer, which is passed with id 0x102C to the dialog
        // overload.
        CWnd* item = (CWnd*)(((int*)self)[71]);
        return a((CDialog*)self, 0x102C, item);
    }

    internal static unsafe int b(fd3* self, dj* other)
    {
        return a(self, other);
    }
}
