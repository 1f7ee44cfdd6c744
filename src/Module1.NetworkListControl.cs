/*
 * Thin helpers over raw pointers, where each reads a handle or field at a fixed byte offset and
 * either forwards it to a message-sending or handle-based helper or reads and writes the field
 * directly. Window wrappers take the handle at offset 32, and device-context wrappers take one of
 * two handles at offsets 4 and 8. Several routines manage containers in place: a growable vector
 * of 16-byte elements and bounds-checked arrays with 76-, 36- and 100-byte elements, with copy,
 * range removal and archive transfer. Per-column enable state for a header also lives here; b09
 * reaches that header embedded at offset 284. A family of three-way comparers orders records by
 * single fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1 {
    internal static unsafe exm* a(exm* self) {
        return self;
    }
    internal static unsafe c5g* a(ete* self) {
        return (c5g*) n((void*)self);
    }
    /// <summary>
    /// This overload and a below are identical: both read the int handle stored at offset 8 and
    /// pass it, with item, to the two-argument helper.
    /// </summary>
    internal static unsafe int b(CDC* self, dj* item) {
        return a(*(int*)((byte*)self + 8), item);
    }
    internal static unsafe int a(CDC* self, dj* item) {
        return a(*(int*)((byte*)self + 8), item);
    }
    /// <summary>
    /// The window handle is read from offset 32 and sent message 49 with zero parameters, and n
    /// converts the raw result into a c5g pointer.
    /// </summary>
    internal static unsafe c5g* e(CWnd* self) {
        return (c5g*) n(a(*(int*)((byte*)self + 32), 49u, 0u, 0));
    }
    internal static unsafe CDC* p(CWnd* self) {
        return d(e(*(int*)((byte*)self + 32)));
    }
    /// <summary>
    /// The window side supplies the handle at offset 32 and the CDC side its handle at offset 4,
    /// the other of the two handles a CDC carries.
    /// </summary>
    internal static unsafe int a(CWnd* self, CDC* other) {
        return a(*(int*)((byte*)self + 32), *(int*)((byte*)other + 4));
    }
    /// <summary>
    /// Each combo box wrapper sends one fixed message number to the handle at offset 32; only
    /// b(self, value) passes an argument, as the first message parameter.
    /// </summary>
    internal static unsafe void b(CComboBox* self) {
        a(*(int*)((byte*)self + 32), 331u, 0u, 0);
    }
    internal static unsafe int b(CComboBox* self, uint value) {
        return a(*(int*)((byte*)self + 32), 352u, value, 0);
    }
    internal static unsafe int khp(CComboBox* self) {
        return a(*(int*)((byte*)self + 32), 351u, 0u, 0);
    }
    internal static unsafe void a(d42* self, int value) {
        *(int*)((byte*)self + 96) = value;
    }
    /// <summary>
    /// Returns an interior pointer to the esu stored inline at offset 92, so writes through the
    /// result change self.
    /// </summary>
    internal static unsafe esu* d(d5t* self) {
        return (esu*) ((byte*)self + 92);
    }
    internal static unsafe int h(bdk* self) {
        return *(int*)((byte*)self + 296);
    }
    internal static unsafe void b(bdk* self, int value) {
        *(int*)((byte*)self + 296) = value;
    }
    internal static unsafe void a(bdk* self, fsw* other) { }
    internal static unsafe eyf* a(bdk* self) {
        return bhv();
    }
    /// <summary>
    /// The other window is found from the handle at offset 32 through i and then j, the same lookup
    /// o uses, and is cast to MainSheet before 1000 is passed to it.
    /// </summary>
    internal static unsafe void c(bdk* self) {
        a((MainSheet*) j(i(*(int*)((byte*)self + 32))), 1000u);
    }
    /// <summary>
    /// Vector layout: begin at offset 12, end at 16, capacity end at 20, with 16-byte elements, so
    /// the size is (end - begin) &gt;&gt; 4. Example: begin 0x1000 and end 0x1030 span 48 bytes,
    /// which is 3 elements, so index 3 goes to am().
    /// </summary>
    internal static unsafe xq* b(esu* vector, uint index) {
        if (index >= (uint)(*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12) >> 4)) {
            am();
        }
        // The element address is begin plus index * 16; index 2 gives begin + 32.
        return (xq*)((int)(index * 16u) + *(int*)((byte*)vector + 12));
    }
    internal static unsafe void a(aj* self) {
        t(*(int*)self);
    }
    /// <summary>
    /// Gives the vector storage for exactly count elements and leaves it empty with that capacity.
    /// The three pointers are zeroed first, so a zero count returns false with an empty vector and
    /// no allocation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool a(esu* vector, uint count) {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (count == 0u) {
            return false;
        }
        // 268435455 is the largest count whose byte size count * 16 (4294967280) still fits in 32
        // bits; one more would wrap to zero, so larger counts go to b3t.
        if (count > 268435455u) {
            b3t();
        }
        // Storage comes through the allocator embedded at offset 8. Begin and end both start at
        // the buffer, and the capacity end sits count * 16 bytes later: count 4 gives buffer + 64.
        xq* buffer = a((fr2*) ((byte*)vector + 8), count);
        *(int*)((byte*)vector + 12) = (int)buffer;
        *(int*)((byte*)vector + 16) = (int)buffer;
        *(int*)((byte*)vector + 20) = (int)count * 16 + (int)buffer;
        return true;
    }
    /// <summary>
    /// Releases the vector's storage and zeroes all three pointers, so a second call finds begin
    /// null and does nothing.
    /// </summary>
    internal static unsafe void keg(esu* vector) {
        uint first = (uint)(*(int*)((byte*)vector + 12));
        if (first != 0u) {
            ey7 allocator = default(ey7);
            // The used range begin..end is handed to a with the embedded allocator before t frees
            // the block, so this call has to come first.
            a(first, *(int*)((byte*)vector + 16), (fr2*) ((byte*)vector + 8), allocator);
            t(*(int*)((byte*)vector + 12));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }
    /// <summary>
    /// Allocates a 4-byte node holding self's own address and stores the node's address back into
    /// self's first int. If e returns null, that field becomes null. The allocator argument is not
    /// used.
    /// </summary>
    internal static unsafe aj* a(aj* self, fr2* allocator) {
        void* memory = e(4u);
        dft* node;
        dft* pending = (dft*) memory;
        bool done = false;
        // done is set on both branches, so the finally block calls b on the pending block only
        // when control leaves the try block before either assignment completes.
        try {
            if (memory != null) {
                *(int*)memory = (int)self;
                node = (dft*) memory;
                done = true;
            } else {
                node = null;
                done = true;
            }
        } finally {
            if (!done) {
                b((void*) pending, memory);
            }
        }
        *(int*)self = (int)node;
        return self;
    }
    /// <summary>
    /// Frees the node whose address the e53 overload below stored in self's first int; self's field
    /// keeps the old address.
    /// </summary>
    internal static unsafe void a(e53* self) {
        t(*(int*)self);
    }
    internal static unsafe fr2* keh(fr2* self) {
        return self;
    }
    [SpecialName]
    internal static unsafe fr2* a(fr2* self, fr2* other) {
        return self;
    }
    /// <summary>
    /// Follows the same allocate-and-link steps as the aj overload above, for an e53 owner.
    /// </summary>
    internal static unsafe e53* a(e53* self, fr2* allocator) {
        void* memory = e(4u);
        dft* node;
        dft* pending = (dft*) memory;
        bool done = false;
        try {
            if (memory != null) {
                *(int*)memory = (int)self;
                node = (dft*) memory;
                done = true;
            } else {
                node = null;
                done = true;
            }
        } finally {
            if (!done) {
                b((void*) pending, memory);
            }
        }
        *(int*)self = (int)node;
        return self;
    }
    internal static unsafe ffi* a(ffi* self, fr2* allocator) {
        return self;
    }
    internal static unsafe int b(void* self, int value, void* data) {
        return a(self, value, data);
    }
    /// <summary>
    /// ch2 keeps its handle at offset 4; the message is passed through as a signed int, and the
    /// result is reinterpreted as unsigned.
    /// </summary>
    internal static unsafe uint a(ch2* self, uint message, void* data) {
        return (uint) a(*(int*)((byte*)self + 4), (int) message, data);
    }
    /// <summary>
    /// Sends the fixed message 24 with info as the data pointer to the handle at offset 4.
    /// </summary>
    internal static unsafe int a(ch2* self, b98* info) {
        return a(*(int*)((byte*)self + 4), 24, (void*)info);
    }
    internal static unsafe int a(alh* self, cau* text) {
        return a((CGdiObject*) self, (void*)a(text));
    }
    internal static unsafe int a(CDC* self, int value) {
        return a(*(int*)((byte*)self + 8), value);
    }
    internal static unsafe uint e(CDC* self) {
        return (uint)c(*(int*)((byte*)self + 4));
    }
    /// <summary>
    /// The other ten values are forwarded unchanged with the handle at offset 4. A null parent
    /// becomes a null handle; otherwise the parent's own handle at offset 4 is passed.
    /// </summary>
    internal static unsafe int a(CDC* self, int arg1, int arg2, int arg3, int arg4, CDC* parent, int arg5, int arg6, int arg7, int arg8, uint arg9) {
        fd3* parentHandle;
        if (parent == null) {
            parentHandle = null;
        } else {
            parentHandle = (fd3*) *(int*)((byte*)parent + 4);
        }
        return lag(*(int*)((byte*)self + 4), arg1, arg2, arg3, arg4, parentHandle, arg5, arg6, arg7, arg8, arg9);
    }
    /// <summary>
    /// Repeats the shape of the lag overload above, except that the final call goes to a instead of
    /// lag.
    /// </summary>
    internal static unsafe int khy(CDC* self, int arg1, int arg2, int arg3, int arg4, CDC* parent, int arg5, int arg6, int arg7, int arg8, uint arg9) {
        fd3* parentHandle;
        if (parent == null) {
            parentHandle = null;
        } else {
            parentHandle = (fd3*) *(int*)((byte*)parent + 4);
        }
        return a(*(int*)((byte*)self + 4), arg1, arg2, arg3, arg4, parentHandle, arg5, arg6, arg7, arg8, arg9);
    }
    internal static unsafe eyf* a(d42* self) {
        return bgw();
    }
    internal static unsafe eu2* a(eu2* self) {
        return self;
    }
    /// <summary>
    /// kia and kib below both report true exactly when the object's first int is zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kia(dv.k* self) {
        return *(int*)self == 0;
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kib(dv.aw* self) {
        return *(int*)self == 0;
    }
    /// <summary>
    /// Only the low 16 bits of value are used: 0x00012345 becomes id 0x2345, which is passed both
    /// to g with 2 and again to a.
    /// </summary>
    internal static unsafe int a(ch2* self, uint value) {
        ushort id = (ushort) value;
        return a((CGdiObject*) self, (void*)a(g(id, 2), id));
    }
    /// <summary>
    /// Unwraps the int stored at offset 4 as an eqi pointer; a null object yields a null pointer
    /// instead of a read.
    /// </summary>
    internal static unsafe eqi* c(a7o* self) {
        int handle;
        if (self == null) {
            handle = 0;
        } else {
            handle = *(int*)((byte*)self + 4);
        }
        return (eqi*)handle;
    }
    internal static unsafe int keo(CMenu* self) {
        return a(self, ag());
    }
    /// <summary>
    /// A null item becomes a null handle; otherwise its int at offset 4 is passed with flags, and d
    /// wraps the result as a CDC.
    /// </summary>
    internal static unsafe CDC* a(CWnd* self, bl9* item, uint flags) {
        void* handle;
        if (item == null) {
            handle = null;
        } else {
            handle = (void*) *(int*)((byte*)item + 4);
        }
        return d(a(*(int*)((byte*)self + 32), (ayc*) handle, flags));
    }
    internal static unsafe CWnd* o(CWnd* self) {
        return j(i(*(int*)((byte*)self + 32)));
    }
    /// <summary>
    /// This handler and g, f, e and d below ignore their flags, point or other-window arguments and
    /// all defer to k(self).
    /// </summary>
    internal static unsafe void h(CWnd* self, uint flags, eu2 point) {
        k(self);
    }
    internal static unsafe void g(CWnd* self, uint flags, eu2 point) {
        k(self);
    }
    internal static unsafe void f(CWnd* self, uint flags, eu2 point) {
        k(self);
    }
    internal static unsafe void e(CWnd* self, uint flags, eu2 point) {
        k(self);
    }
    internal static unsafe void d(CWnd* self, CWnd* other) {
        k(self);
    }
    /// <summary>
    /// As in the ch2 overload, value is cut to its low 16 bits, which feed both g (with 12) and d.
    /// </summary>
    internal static unsafe dce* a(e0f* self, uint value) {
        ushort id = (ushort) value;
        return d(g(id, 12), id);
    }
    /// <summary>
    /// Sends 4099 with index and the buffer taken from text's offset 4, or null when text is null;
    /// a converts the raw result before it is cast.
    /// </summary>
    internal static unsafe a7o* a(CListCtrl* self, a7o* text, int index) {
        eqi* buffer;
        if (text == null) {
            buffer = null;
        } else {
            buffer = (eqi*) *(int*)((byte*)text + 4);
        }
        return (a7o*)a(a(*(int*)((byte*)self + 32), 4099u, (uint)index, buffer));
    }
    /// <summary>
    /// Starts an iteration by sending 4108 with uint.MaxValue and 2, then adds 1, so a result of -1
    /// becomes a null position and result 0 becomes position 1.
    /// </summary>
    internal static unsafe __POSITION* g(CListCtrl* self) {
        return (__POSITION*)(a(*(int*)((byte*)self + 32), 4108u, uint.MaxValue, 2) + 1);
    }
    /// <summary>
    /// Returns position - 1 as the current index and stores the next result + 1. Example: position
    /// 3 returns 2; a result of 5 leaves position 6, and a result of -1 leaves 0, which ends the
    /// walk.
    /// </summary>
    internal static unsafe int a(CListCtrl* self, __POSITION** position) {
        uint start = (uint)(*(int*)position - 1);
        HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
        *(int*)position = a(handle, 4108u, start, 2) + 1;
        return (int)start;
    }
    internal static unsafe uint f(CListCtrl* self) {
        return (uint)a(*(int*)((byte*)self + 32), 4146u, 0u, 0);
    }
    internal static unsafe int a(es1* self, int index, d6r* item) {
        return a(*(int*)((byte*)self + 32), 4619u, (uint)index, item);
    }
    internal static unsafe int kid(es1* self, int index, d6r* item) {
        return a(*(int*)((byte*)self + 32), 4620u, (uint)index, item);
    }
    internal static unsafe int b(CListCtrl* self, int value) {
        return a(*(int*)((byte*)self + 32), 4163u, 0u, value);
    }
    internal static unsafe int e(CListCtrl* self) {
        return a(*(int*)((byte*)self + 32), 4162u, 0u, 0);
    }
    internal static unsafe int a(es1* self, int index, RECT* item) {
        return a(*(int*)((byte*)self + 32), 4615u, (uint)index, item);
    }
    /// <summary>
    /// This is the es1 counterpart of the CListCtrl text wrapper, using message 4616 with the same
    /// null handling of text.
    /// </summary>
    internal static unsafe a7o* a(es1* self, a7o* text, int index) {
        eqi* buffer;
        if (text == null) {
            buffer = null;
        } else {
            buffer = (eqi*) *(int*)((byte*)text + 4);
        }
        return (a7o*)a(a(*(int*)((byte*)self + 32), 4616u, (uint)index, buffer));
    }
    /// <summary>
    /// The third argument lands at offset 0, which the column routines read as the enabled flag;
    /// first, at offset 4, is the value they save and restore.
    /// </summary>
    internal static unsafe ColumnHeader.a* a(ColumnHeader.a* self, int first, int second, int third) {
        *(int*)((byte*)self + 4) = first;
        *(int*)((byte*)self + 8) = second;
        *(int*)self = third;
        return self;
    }
    internal static unsafe void m(b09* self, int value) {
        *(int*)((byte*)self + 436) = value;
    }
    internal static unsafe int p(b09* self) {
        return *(int*)((byte*)self + 436);
    }
    internal static unsafe void l(b09* self, int value) {
        *(int*)((byte*)self + 452) = value;
    }
    internal static unsafe int o(b09* self) {
        return *(int*)((byte*)self + 452);
    }
    internal static unsafe int n(b09* self) {
        return *(int*)((byte*)self + 448);
    }
    /// <summary>
    /// Two entries match when their ints at offset 8 are equal and their strings at offset 4
    /// compare equal. The shorts at 24, 26 and 28 also have to match, but only if both entries have
    /// a nonzero byte there. Example: shorts (1,0,0) against (0,0,0) still match, since the right
    /// side is all zero.
    /// </summary>
    internal static unsafe int kif(b09.b* left, b09.b* right) {
        if (*(int*)((byte*)left + 8) == *(int*)((byte*)right + 8) && kvs((CString*) ((byte*)left + 4), e((CSimpleStringT*) ((byte*)right + 4))) == 0) {
            if ((byte)(*((byte*)left + 29) | *((byte*)left + 27) | *((byte*)left + 25) | *((byte*)left + 28) | *((byte*)left + 24) | *((byte*)left + 26)) != 0 && (byte)(*((byte*)right + 29) | *((byte*)right + 27) | *((byte*)right + 25) | *((byte*)right + 28) | *((byte*)right + 24) | *((byte*)right + 26)) != 0) {
                int firstDiffers;
                if (*(short*)((byte*)left + 24) == *(short*)((byte*)right + 24)) {
                    firstDiffers = 0;
                } else {
                    firstDiffers = 1;
                }
                int secondDiffers;
                if (*(short*)((byte*)left + 26) == *(short*)((byte*)right + 26)) {
                    secondDiffers = 0;
                } else {
                    secondDiffers = 1;
                }
                int thirdDiffers;
                if (*(short*)((byte*)left + 28) == *(short*)((byte*)right + 28)) {
                    thirdDiffers = 0;
                } else {
                    thirdDiffers = 1;
                }
                return ((thirdDiffers | secondDiffers | firstDiffers) == 0) ? 1 : 0;
            }
            return 1;
        }
        return 0;
    }
    internal static unsafe int a(b09.b* self) {
        return (*(int*)((byte*)self + 8) == 0) ? 1 : 0;
    }
    internal static unsafe eyf* a(eo9* self) {
        return bfx();
    }
    /// <summary>
    /// The column count comes from message 4608 once before the loop, and a(self, index) is applied
    /// to each column from 0 upward.
    /// </summary>
    internal static unsafe void kih(eo9* self) {
        int index;
        int count = a(*(int*)((byte*)self + 32), 4608u, 0u, 0);
        index = 0;
        if (0 < count) {
            do {
                a(self, index);
            } while (++index < count);
        }
    }
    internal static unsafe eyf* a(ColumnHeader* self) {
        return bfw();
    }
    /// <summary>
    /// Frees every column's attached state and clears it through a(self, index, 0). The handle and
    /// count are reread on each pass rather than cached.
    /// </summary>
    internal static unsafe void e(ColumnHeader* self) {
        int index = 0;
        HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
        if (0 < a(handle, 4608u, 0u, 0)) {
            do {
                ColumnHeader.a* state = d(self, index);
                if (state != null) {
                    t((void*) state);
                    a(self, index, 0u);
                }
                index++;
                handle = (HWND__*) *(int*)((byte*)self + 32);
            } while (index < a(handle, 4608u, 0u, 0));
        }
    }
    /// <summary>
    /// Does nothing without a window handle. For each column with state, the current value from e
    /// is stored at state + 4; enabled columns get that value applied again, and disabled ones get
    /// 0.
    /// </summary>
    internal static unsafe void d(ColumnHeader* self) {
        int index;
        uint window = (uint)(*(int*)((byte*)self + 32));
        if (window != 0u) {
            index = 0;
            HWND__* handle = (HWND__*) window;
            if (0 < a(handle, 4608u, 0u, 0)) {
                do {
                    ColumnHeader.a* state = d(self, index);
                    if (state != null) {
                        int data = e(self, index);
                        *(int*)((byte*)state + 4) = data;
                        if (*(int*)state != 0) {
                            b(self, index, data);
                        } else {
                            b(self, index, 0);
                        }
                    }
                    index++;
                    handle = (HWND__*) *(int*)((byte*)self + 32);
                } while (index < a(handle, 4608u, 0u, 0));
            }
        }
    }
    /// <summary>
    /// Acts only when the flag changes; an index at or above the count is ignored. Disabling saves
    /// e's current value and applies 0, and enabling restores the saved one: value 80, disable,
    /// enable gives 0 and then 80.
    /// </summary>
    internal static unsafe void a(ColumnHeader* self, int index, int enabled) {
        HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
        if (index < a(handle, 4608u, 0u, 0)) {
            ColumnHeader.a* state = d(self, index);
            if (state != null && *(int*)state != enabled) {
                *(int*)state = enabled;
                if (enabled != 0) {
                    b(self, index, *(int*)((byte*)state + 4));
                } else {
                    *(int*)((byte*)state + 4) = e(self, index);
                    b(self, index, 0);
                }
            }
        }
    }
    /// <summary>
    /// Indices outside 0..count-1 report 0. A column with no state attached reports 1, so columns
    /// default to enabled; otherwise the stored flag is returned.
    /// </summary>
    internal static unsafe int c(ColumnHeader* self, int index) {
        HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
        if (index < a(handle, 4608u, 0u, 0) && index >= 0) {
            ColumnHeader.a* state = d(self, index);
            if (state == null) {
                return 1;
            }
            return *(int*)state;
        }
        return 0;
    }
    /// <summary>
    /// The sign of start picks the direction. Non-negative values search forward from start, and
    /// negative ones search backward from -start, clamped to the last column. Example: -5 with 3
    /// columns checks 2, 1, 0 in turn. The first enabled index is returned, or -1.
    /// </summary>
    internal static unsafe int b(ColumnHeader* self, int start) {
        int backwards;
        if (start >= 0) {
            backwards = 0;
        } else {
            backwards = 1;
        }
        if (start < 0) {
            // For int.MinValue the negation stays negative, so the backward loop is skipped and
            // the result is -1.
            start = -start;
        }
        if (backwards != 0) {
            HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
            if (start >= a(handle, 4608u, 0u, 0)) {
                start = a(*(int*)((byte*)self + 32), 4608u, 0u, 0) - 1;
            }
            int index = start;
            if (start >= 0) {
                do {
                    if (c(self, index) != 0) {
                        return index;
                    }
                } while (--index >= 0);
            }
        } else {
            int index = start;
            HWND__* handle = (HWND__*) *(int*)((byte*)self + 32);
            if (start < a(handle, 4608u, 0u, 0)) {
                do {
                    if (c(self, index) != 0) {
                        return index;
                    }
                    index++;
                    handle = (HWND__*) *(int*)((byte*)self + 32);
                } while (index < a(handle, 4608u, 0u, 0));
            }
        }
        return -1;
    }
    internal static unsafe void c(ColumnHeader* self) {
        e(self);
        h((CWnd*) self);
    }
    /// <summary>
    /// When the other window differs from self and the index at offset 116 is set (non-negative),
    /// the pending operation is ended without committing before k runs.
    /// </summary>
    internal static unsafe void a(ColumnHeader* self, CWnd* other) {
        if ((byte*)other != (byte*)self && *(int*)((byte*)self + 116) >= 0) {
            a(self, 0);
        }
        k((CWnd*) self);
    }
    /// <summary>
    /// kii runs first when field 124 is zero, and 124 is read again afterwards, since the commit
    /// branch depends on its value then. On every path, offset 116 is reset to -1 and af is called.
    /// </summary>
    internal static unsafe void a(ColumnHeader* self, int commit) {
        if (*(int*)((byte*)self + 124) == 0) {
            kii(self);
        }
        if (commit != 0) {
            if (*(int*)((byte*)self + 124) == 0) {
                // The new value is field 144 - field 128 + field 120, clamped at 0. Fields
                // 120=100, 128=50, 144=30 give 80; field 144=-100 would give -50, which becomes 0.
                int width = *(int*)((byte*)self + 144) - *(int*)((byte*)self + 128) + *(int*)((byte*)self + 120);
                int clamped;
                if (width >= 0) {
                    clamped = width;
                } else {
                    clamped = 0;
                }
                int newWidth = clamped;
                b(self, *(int*)((byte*)self + 116), newWidth);
            }
        } else if (*(int*)((byte*)self + 124) != 0) {
            // Without committing, the column at offset 116 gets back the value held at offset 120.
            b(self, *(int*)((byte*)self + 116), *(int*)((byte*)self + 120));
        }
        *(int*)((byte*)self + 116) = -1;
        af();
    }
    internal static unsafe eyf* a(b09* self) {
        return bfv();
    }
    /// <summary>
    /// The other window is looked up twice through i and j; if it exists, message 257 is sent to
    /// its handle with the first argument and flags, and repeat is dropped.
    /// </summary>
    internal static unsafe void a(b09* self, uint message, uint repeat, uint flags) {
        if (j(i(*(int*)((byte*)self + 32))) != null) {
            a(*(int*)((byte*)j(i(*(int*)((byte*)self + 32))) + 32), 257u, message, (int) flags);
        }
    }
    internal static unsafe void k(b09* self, int value) {
        *(int*)((byte*)self + 268) = value;
    }
    /// <summary>
    /// Stores second at 244 and first at 240. A first of -1 also re-runs kih over the header at
    /// offset 284, but only when field 280 is nonzero.
    /// </summary>
    internal static unsafe void b(b09* self, int first, int second) {
        *(int*)((byte*)self + 244) = second;
        *(int*)((byte*)self + 240) = first;
        if (*(int*)((byte*)self + 280) != 0 && first == -1) {
            kih((eo9*) ((byte*)self + 284));
        }
    }
    /// <summary>
    /// Copies a 36-byte record: the int at 0, the CString at 4 through khw, then the ints at
    /// offsets 8 to 32. The size matches the flv element stride.
    /// </summary>
    internal static unsafe dum* b(dum* self, dum* source) {
        *(int*)self = *(int*)source;
        khw((CString*) ((byte*)self + 4), (CString*) ((byte*)source + 4));
        *(int*)((byte*)self + 8) = *(int*)((byte*)source + 8);
        *(int*)((byte*)self + 12) = *(int*)((byte*)source + 12);
        *(int*)((byte*)self + 16) = *(int*)((byte*)source + 16);
        *(int*)((byte*)self + 20) = *(int*)((byte*)source + 20);
        *(int*)((byte*)self + 24) = *(int*)((byte*)source + 24);
        *(int*)((byte*)self + 28) = *(int*)((byte*)source + 28);
        *(int*)((byte*)self + 32) = *(int*)((byte*)source + 32);
        return self;
    }
    /// <summary>
    /// Orders only by whether the int at offset 8 is nonzero: if both or neither are, the result is
    /// 0; nonzero on the left only gives -1, so those entries sort first.
    /// </summary>
    internal static unsafe int m(void* left, void* right) {
        int value = *(int*)((byte*)left + 8);
        if (value == 0 && *(int*)((byte*)right + 8) == 0 || value != 0 && *(int*)((byte*)right + 8) != 0) {
            return 0;
        }
        if (value != 0 && *(int*)((byte*)right + 8) == 0) {
            return -1;
        }
        return 1;
    }
    /// <summary>
    /// Equal ints at offset 20 give 0, and a zero left gives 1; any other pair, including two
    /// different nonzero values, gives -1. h below applies the same rule at offset 16.
    /// </summary>
    internal static unsafe int k(void* left, void* right) {
        int value = *(int*)((byte*)left + 20);
        if (value == *(int*)((byte*)right + 20)) {
            return 0;
        }
        int result = -1;
        if (value == 0) {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// j, i, g, d and c are the same ascending signed comparison on the int at offsets 12, 52, 32,
    /// 40 and 36 respectively: 3 against 7 gives -1.
    /// </summary>
    internal static unsafe int j(void* left, void* right) {
        int leftValue = *(int*)((byte*)left + 12);
        int rightValue = *(int*)((byte*)right + 12);
        if (leftValue == rightValue) {
            return 0;
        }
        int result = -1;
        if (leftValue >= rightValue) {
            result = 1;
        }
        return result;
    }
    internal static unsafe int i(void* left, void* right) {
        int leftValue = *(int*)((byte*)left + 52);
        int rightValue = *(int*)((byte*)right + 52);
        if (leftValue == rightValue) {
            return 0;
        }
        int result = -1;
        if (leftValue >= rightValue) {
            result = 1;
        }
        return result;
    }
    internal static unsafe int h(void* left, void* right) {
        int value = *(int*)((byte*)left + 16);
        if (value == *(int*)((byte*)right + 16)) {
            return 0;
        }
        int result = -1;
        if (value == 0) {
            result = 1;
        }
        return result;
    }
    internal static unsafe int g(void* left, void* right) {
        int leftValue = *(int*)((byte*)left + 32);
        int rightValue = *(int*)((byte*)right + 32);
        if (leftValue == rightValue) {
            return 0;
        }
        int result = -1;
        if (leftValue >= rightValue) {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Compares the CStrings at offset 44 through kio and returns its result unchanged.
    /// </summary>
    internal static unsafe int e(void* left, void* right) {
        return kio((CString*) ((byte*)left + 44), e((CSimpleStringT*) ((byte*)right + 44)));
    }
    internal static unsafe int d(void* left, void* right) {
        int leftValue = *(int*)((byte*)left + 40);
        int rightValue = *(int*)((byte*)right + 40);
        if (leftValue == rightValue) {
            return 0;
        }
        int result = -1;
        if (leftValue >= rightValue) {
            result = 1;
        }
        return result;
    }
    internal static unsafe int c(void* left, void* right) {
        int leftValue = *(int*)((byte*)left + 36);
        int rightValue = *(int*)((byte*)right + 36);
        if (leftValue == rightValue) {
            return 0;
        }
        int result = -1;
        if (leftValue >= rightValue) {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Treats offsets 36 and 40 as start and end. A zero start sorts last: both zero give 0, a zero
    /// left alone gives 1, and a zero right alone gives -1. Otherwise lengths are compared: 10..30
    /// (20) against 5..40 (35) gives -1.
    /// </summary>
    internal static unsafe int kea(void* left, void* right) {
        int leftStart = *(int*)((byte*)left + 36);
        int rightStart = *(int*)((byte*)right + 36);
        if (leftStart == 0) {
            return (0 != rightStart) ? 1 : 0;
        }
        if (rightStart == 0) {
            return -1;
        }
        int leftLength = *(int*)((byte*)left + 40) - leftStart;
        int rightLength = *(int*)((byte*)right + 40) - rightStart;
        if (leftLength == rightLength) {
            return 0;
        }
        int result = -1;
        if (leftLength >= rightLength) {
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Forwards to the column enable routine and always reports 1.
    /// </summary>
    internal static unsafe int a(b09* self, uint index, int value) {
        a(self, (int)index, value);
        return 1;
    }
    internal static unsafe int h(b09* self) {
        int index = a(*(int*)((byte*)self + 32), 4162u, 0u, 0);
        return j(self, index);
    }
    /// <summary>
    /// For each incoming 76-byte entry, the list's own array at offset 188 (count at 196) is
    /// scanned from the last row to the first. The first row kif matches is updated with a(...,
    /// row, 3, 3), and scanning stops for that entry. Index failures call at and return.
    /// </summary>
    internal static unsafe void kik(b09* self, a6y* entries) {
        int index = 0;
        int count = *(int*)((byte*)entries + 8);
        if (0 < count) {
            int offset = 0;
            do {
                if (offset < 0 || index >= count) {
                    at();
                    return;
                }
                b09.b* entry = (b09.b*)(*(int*)((byte*)entries + 4) + offset);
                int row = *(int*)((byte*)self + 196) - 1;
                if (row >= 0) {
                    int rowOffset = row * 76;
                    do {
                        if (row < 0 || row >= *(int*)((byte*)self + 188 + 8)) {
                            at();
                            at();
                            return;
                        }
                        b09.b* existing = (b09.b*)(*(int*)((byte*)self + 188 + 4) + rowOffset);
                        if (kif(entry, existing) != 0) {
                            a((CListCtrl*) self, row, 3u, 3u);
                            break;
                        }
                        row--;
                        rowOffset -= 76;
                    } while (row >= 0);
                }
                index++;
                offset += 76;
                // The entry count is reread on every pass instead of being kept from before the
                // loop.
                count = *(int*)((byte*)entries + 8);
            } while (index < count);
        }
    }
    internal static unsafe void g(b09* self) {
        d((ColumnHeader*) ((byte*)self + 284));
    }
    internal static unsafe void a(b09* self, int index, int enabled) {
        a((ColumnHeader*) ((byte*)self + 284), index, enabled);
    }
    internal static unsafe int h(b09* self, int index) {
        return c((ColumnHeader*) ((byte*)self + 284), index);
    }
    /// <summary>
    /// After b runs, column states are freed, the header window gets kjl only if it has a handle,
    /// and finally h runs on self.
    /// </summary>
    internal static unsafe void c(b09* self) {
        b(self);
        b09* states = (b09*) ((byte*)self + 284);
        e((ColumnHeader*) states);
        CWnd* window = (CWnd*) states;
        if (window != null && *(int*)((byte*)window + 32) != 0) {
            kjl((CWnd*) states);
        }
        h((CWnd*) self);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool b(CString* self, char* text) {
        return kvs(self, text) == 0;
    }
    internal static unsafe int b(a6y* self) {
        return *(int*)((byte*)self + 8);
    }
    internal static unsafe int a(a6y* self) {
        return *(int*)((byte*)self + 8);
    }
    /// <summary>
    /// Bounds-checked element address with a 76-byte stride: index 2 gives data + 152. Out-of-range
    /// indices call at and return null; a and kis below do the same.
    /// </summary>
    internal static unsafe b09.b* b(a6y* self, int index) {
        if (index >= 0 && index < *(int*)((byte*)self + 8)) {
            return (b09.b*)(index * 76 + *(int*)((byte*)self + 4));
        }
        at();
        return null;
    }
    internal static unsafe b09.b* a(a6y* self, int index) {
        if (index >= 0 && index < *(int*)((byte*)self + 8)) {
            return (b09.b*)(index * 76 + *(int*)((byte*)self + 4));
        }
        at();
        return null;
    }
    /// <summary>
    /// Returns the raw data pointer with no check; it may be null for an empty array.
    /// </summary>
    internal static unsafe b09.b* kiq(a6y* self) {
        return (b09.b*) *(int*)((byte*)self + 4);
    }
    /// <summary>
    /// Self-assignment is skipped. Otherwise self is resized to the source's count and each 76-byte
    /// element is copied with b, pairing the elements by position.
    /// </summary>
    internal static unsafe void a(a6y* self, a6y* source) {
        if ((byte*)self != (byte*)source) {
            a(self, *(int*)((byte*)source + 8), -1);
            int remaining = *(int*)((byte*)source + 8);
            b09.b* from = (b09.b*) *(int*)((byte*)source + 4);
            b09.b* to = (b09.b*) *(int*)((byte*)self + 4);
            if (remaining != 0) {
                if (to == null || from == null) {
                    at();
                }
                do {
                    remaining--;
                    b09.b* target = to;
                    to = (b09.b*) ((byte*)to + 76);
                    b(target, from);
                    from = (b09.b*) ((byte*)from + 76);
                } while (remaining != 0);
            }
        }
    }
    internal static unsafe b09.b* kis(a6y* self, int index) {
        if (index >= 0 && index < *(int*)((byte*)self + 8)) {
            return (b09.b*)(index * 76 + *(int*)((byte*)self + 4));
        }
        at();
        return null;
    }
    /// <summary>
    /// If bit 0 of the archive's int at offset 24 is clear, the count is handed to the archive; if
    /// set, a count is taken from it and self is resized first. Either way, the elements pass
    /// through one call covering the current count.
    /// </summary>
    internal static unsafe void a(a6y* self, CArchive* archive) {
        if ((*(int*)((byte*)archive + 24) & 1) == 0) {
            a(archive, (uint)(*(int*)((byte*)self + 8)));
        } else {
            uint count = e(archive);
            a(self, (int)count, -1);
        }
        a(archive, (b09.b*)*(int*)((byte*)self + 4), *(int*)((byte*)self + 8));
    }
    internal static unsafe int a(flv* self) {
        return *(int*)((byte*)self + 8);
    }
    /// <summary>
    /// Resizes the array to zero elements.
    /// </summary>
    internal static unsafe void b(flv* self) {
        a(self, 0, -1);
    }
    internal static unsafe dum* b(flv* self, int index) {
        if (index >= 0 && index < *(int*)((byte*)self + 8)) {
            return (dum*)(index * 36 + *(int*)((byte*)self + 4));
        }
        at();
        return null;
    }
    /// <summary>
    /// Removes count elements starting at start. The end &gt;= start and end &gt;= count checks
    /// catch start + count wrapping past int.MaxValue, and any failed check calls at.
    /// </summary>
    internal static unsafe void b(flv* self, int start, int count) {
        int end = start + count;
        if (start >= 0 && count >= 0) {
            int size = *(int*)((byte*)self + 8);
            if (end <= size && end >= start && end >= count) {
                int moved = size - end;
                if (0 < count) {
                    flv* items = (flv*) ((byte*)self + 4);
                    int offset = start * 36;
                    int remaining = count;
                    do {
                        a((dum*)(*(int*)items + offset)); // ~dum on each removed element
                        offset = offset + 36;
                    } while ((uint) --remaining > 0u);
                }
                if (moved != 0) {
                    uint bytes = (uint)(moved * 36);
                    int data = *(int*)((byte*)self + 4);
                    // Example: size 10, start 2, count 3 gives end 5 and moved 5; 180 bytes go
                    // from data + 180 down to data + 72, and the size becomes 7.
                    c(start * 36 + data, bytes, end * 36 + data, bytes);
                }
                *(int*)((byte*)self + 8) = *(int*)((byte*)self + 8) - count;
                return;
            }
        }
        at();
    }
    /// <summary>
    /// Same archive steps as the a6y overload, using the 36-byte dum elements.
    /// </summary>
    internal static unsafe void a(flv* self, CArchive* archive) {
        if ((*(int*)((byte*)archive + 24) & 1) == 0) {
            a(archive, (uint)(*(int*)((byte*)self + 8)));
        } else {
            uint count = e(archive);
            a(self, (int)count, -1);
        }
        a(archive, (dum*)*(int*)((byte*)self + 4), *(int*)((byte*)self + 8));
    }
    internal static unsafe int a(es4* self) {
        return *(int*)((byte*)self + 8);
    }
    /// <summary>
    /// Bounds-checked address with a 100-byte stride; index 3 gives data + 300, and out-of-range
    /// indices call at and return null.
    /// </summary>
    internal static unsafe eak* b(es4* self, int index) {
        if (index >= 0 && index < *(int*)((byte*)self + 8)) {
            return (eak*)(index * 100 + *(int*)((byte*)self + 4));
        }
        at();
        return null;
    }
    internal static unsafe int b(eza* self) {
        return *(int*)((byte*)self + 8);
    }
    internal static unsafe int a(eza* self) {
        return *(int*)((byte*)self + 8);
    }
    internal static unsafe void kiv(eza* self) {
        a(self, 0, -1);
    }
    /// <summary>
    /// The current count becomes the index passed to a with value and is returned, so an array of 4
    /// returns 4.
    /// </summary>
    internal static unsafe int a(eza* self, int* value) {
        int index = *(int*)((byte*)self + 8);
        a(self, index, value);
        return index;
    }
}
