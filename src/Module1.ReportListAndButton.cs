/*
 * Provides raw-pointer helpers for list records, archive transfer, rectangle math, an owner-drawn
 * button and a custom-drawn list, all reading fields at fixed byte offsets. Dynamic arrays keep
 * their element base at +4 and count at +8, and both the indexers and the archive routines read
 * them there; archive data moves in chunks whose byte size stays below 2^31. The button handlers
 * share flags at +144, +148 and +168 across calls, and several of them then call a(handle, 0, 1)
 * with the window handle at +32. The list code fills one shared per-cell struct, resolves its
 * colors with -16777216 as the unset marker, and keeps a keyboard-movable focus column in +88 and
 * +92.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns a pointer to element index of an int array whose base sits at +4 and count at +8;
    /// for base B, index 3 gives B + 12. An index below zero or at or past the count calls at() and
    /// returns null.
    /// </summary>
    internal static unsafe int* b(eza* list, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)list + 8))
        {
            return (int*)(index * 4 + *(int*)((byte*)list + 4));
        }
        at();
        return null;
    }

    /// <summary>
    /// With bit 0 of the int at archive+24 clear, the count at +8 goes out through a(archive, uint)
    /// first; with it set, the count comes from e(archive) and is passed to a(list, count, -1). The
    /// base and count at +4 and +8 are read only after that branch, so kgr works on whatever
    /// storage a(list, count, -1) left, and the element block follows the count.
    /// </summary>
    internal static unsafe void a(eza* list, CArchive* archive)
    {
        if ((*(int*)((byte*)archive + 24) & 1) == 0)
        {
            a(archive, (uint)*(int*)((byte*)list + 8));
        }
        else
        {
            uint count = e(archive);
            a(list, (int)count, -1);
        }
        kgr(archive, (int*)*(int*)((byte*)list + 4), *(int*)((byte*)list + 8));
    }

    /// <summary>
    /// Calls a(item), then calls t(item) only when bit 0 of flags is set, and returns the same
    /// pointer either way; flags 0 skips t, flags 1 or 3 calls it.
    /// </summary>
    internal static unsafe void* a(dum* item, uint flags)
    {
        a(item);
        if ((flags & 1u) != 0u)
        {
            t((void*)item);
        }
        return (void*)item;
    }

    /// <summary>
    /// Walks both arrays in step, 76 bytes per record, calling b(target, source) for each of count
    /// pairs. Count 0 does nothing; with a nonzero count, a null pointer on either side calls at()
    /// before the loop.
    /// </summary>
    internal static unsafe void a(b09.b* target, b09.b* source, int count)
    {
        if (count != 0)
        {
            if (target == null || source == null)
            {
                at();
            }
            do
            {
                count = count - 1;
                b09.b* current = target;
                target = (b09.b*)((byte*)target + 76);
                b(current, source);
                source = (b09.b*)((byte*)source + 76);
            } while (count != 0);
        }
    }

    /// <summary>
    /// Transfers count 76-byte records through Ar.Records, passing record size 76 and 4 on every
    /// chunk.
    /// </summary>
    internal static unsafe void a(CArchive* archive, b09.b* items, int count)
    {
        if (count != 0 && items == null)
        {
            at();
        }

        // Bit 0 at offset 24 picks the direction. Each record goes with its name's text, not the
        // CString pointer; the set branch stops at the first short read after calling a(3, 0).
        if ((*(int*)((byte*)archive + 24) & 1) == 0)
        {
            uint remaining = (uint)count;
            b09.b* cursor = items;
            while (remaining > 0u)
            {
                // 28256363 is the largest record count whose byte size stays under 2^31: 28256363
                // * 76 = 2147483588, and one more record would pass 2147483647. For example,
                // 30,000,000 records go as one chunk of 28256363, then one of 1743637.
                uint chunk = remaining < 28256363u ? remaining : 28256363u;
                uint size = chunk * 76u;
                Ar.Records(archive, cursor, chunk, 76, 4);
                remaining -= chunk;
                cursor = (b09.b*)((byte*)cursor + size);
            }
        }
        else
        {
            uint remaining = (uint)count;
            b09.b* cursor = items;
            while (remaining > 0u)
            {
                uint chunk = remaining < 28256363u ? remaining : 28256363u;
                uint size = chunk * 76u;
                if (Ar.Records(archive, cursor, chunk, 76, 4) != size)
                {
                    a(3, (sbyte*)null);
                    break;
                }
                remaining -= chunk;
                cursor = (b09.b*)((byte*)cursor + size);
            }
        }
    }

    /// <summary>
    /// Same bounds rule as the int indexer, with 36-byte elements: index 2 gives base + 72.
    /// </summary>
    internal static unsafe dum* a(flv* list, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)list + 8))
        {
            return (dum*)(index * 36 + *(int*)((byte*)list + 4));
        }
        at();
        return null;
    }

    /// <summary>
    /// Chunked archive transfer for 36-byte dum records, with the same two branches as the 76-byte
    /// version: clear bit 0 sends without checking, set bit 0 compares each chunk's returned byte
    /// count and calls a(3, null) and stops on a mismatch.
    /// </summary>
    internal static unsafe void a(CArchive* archive, dum* items, int count)
    {
        if (count != 0 && items == null)
        {
            at();
        }

        if ((*(int*)((byte*)archive + 24) & 1) == 0)
        {
            uint remaining = (uint)count;
            dum* cursor = items;
            while (remaining > 0u)
            {
                // 59652323 * 36 = 2147483628, the largest multiple of 36 below 2^31, so one
                // chunk's size fits a signed 32-bit length.
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint size = chunk * 36u;
                Ar.Records(archive, cursor, chunk, 36, 4);
                remaining -= chunk;
                cursor = (dum*)((byte*)cursor + size);
            }
        }
        else
        {
            uint remaining = (uint)count;
            dum* cursor = items;
            while (remaining > 0u)
            {
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint size = chunk * 36u;
                if (Ar.Records(archive, cursor, chunk, 36, 4) != size)
                {
                    a(3, (sbyte*)null);
                    break;
                }
                remaining -= chunk;
                cursor = (dum*)((byte*)cursor + size);
            }
        }
    }

    /// <summary>
    /// Indexer for 100-byte eak elements: index 5 gives base + 500; an index out of range calls
    /// at() and returns null.
    /// </summary>
    internal static unsafe eak* a(es4* list, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)list + 8))
        {
            return (eak*)(index * 100 + *(int*)((byte*)list + 4));
        }
        at();
        return null;
    }

    /// <summary>
    /// Same computation as b(eza*, int): the index is checked against the count at +8, and the
    /// element is at base + index * 4.
    /// </summary>
    internal static unsafe int* a(eza* list, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)list + 8))
        {
            return (int*)(index * 4 + *(int*)((byte*)list + 4));
        }
        at();
        return null;
    }

    /// <summary>
    /// With bit 0 clear, each chunk goes through kzy without a result check. With it set, each
    /// chunk goes through a(archive, cursor, size), and a short count calls a(3, null) and ends the
    /// loop.
    /// </summary>
    internal static unsafe void kgr(CArchive* archive, int* values, int count)
    {
        if (count != 0 && values == null)
        {
            at();
        }

        if ((*(int*)((byte*)archive + 24) & 1) == 0)
        {
            uint remaining = (uint)count;
            int* cursor = values;
            while (remaining > 0u)
            {
                // 536870911 * 4 = 2147483644, so each chunk's byte count fits a signed 32-bit
                // length, and the cursor moves by the same chunk * 4 bytes.
                uint chunk = remaining < 536870911u ? remaining : 536870911u;
                kzy(archive, (void*)cursor, chunk * 4u);
                remaining -= chunk;
                cursor = (int*)((byte*)cursor + chunk * 4u);
            }
        }
        else
        {
            uint remaining = (uint)count;
            int* cursor = values;
            while (remaining > 0u)
            {
                uint chunk = remaining < 536870911u ? remaining : 536870911u;
                uint size = chunk * 4u;
                if (a(archive, (void*)cursor, size) != size)
                {
                    a(3, (sbyte*)null);
                    break;
                }
                remaining -= chunk;
                cursor = (int*)((byte*)cursor + chunk * 4u);
            }
        }
    }

    /// <summary>
    /// Writes the width and height in place and returns the same pointer, so the call can be used
    /// as an expression.
    /// </summary>
    internal static unsafe exm* a(exm* size, int width, int height)
    {
        *(int*)size = width;
        *(int*)((byte*)size + 4) = height;
        return size;
    }

    /// <summary>
    /// Takes the midpoint of a rect laid out left, top, right, bottom. For left 10 and right 31, x
    /// is 41 / 2 = 20, because integer division truncates toward zero; a sum of -41 gives -20.
    /// </summary>
    internal static unsafe eu2* a(aal* rect, eu2* center)
    {
        *(int*)center = (*(int*)((byte*)rect + 8) + *(int*)rect) / 2;
        *(int*)((byte*)center + 4) = (*(int*)((byte*)rect + 12) + *(int*)((byte*)rect + 4)) / 2;
        return center;
    }

    /// <summary>
    /// Forwards with a pointer cast to the RECT overload; aal is treated as having RECT's layout
    /// here and in kbq.
    /// </summary>
    internal static unsafe int a(aal* rect, fhg value)
    {
        return a((RECT*)rect, value);
    }

    internal static unsafe void b(aal* rect, int x, int y)
    {
        a((RECT*)rect, x, y);
    }

    internal static unsafe void a(aal* rect, int x, int y)
    {
        b((RECT*)rect, x, y);
    }

    /// <summary>
    /// Both overloads pass the object's handle at +4, with code and data, to the same a(int, int,
    /// void*), so they behave alike.
    /// </summary>
    internal static unsafe int b(CGdiObject* target, int code, void* data)
    {
        return a(*(int*)((byte*)target + 4), code, data);
    }

    internal static unsafe int a(CGdiObject* target, int code, void* data)
    {
        return a(*(int*)((byte*)target + 4), code, data);
    }

    internal static unsafe zq* a(ad2* handle)
    {
        return (zq*)n((void*)handle);
    }

    /// <summary>
    /// A null source becomes a null handle; otherwise the handle at source+4 is used, and the call
    /// goes to the device context's handle at +4.
    /// </summary>
    internal static unsafe void a(CDC* dc, RECT* rect, zq* source)
    {
        void* handle;
        if (source == null)
        {
            handle = null;
        }
        else
        {
            handle = (void*)*(int*)((byte*)source + 4);
        }
        a(*(int*)((byte*)dc + 4), rect, (ad2*)handle);
    }

    internal static unsafe int b(CDC* dc, RECT* rect, uint edge, uint flags)
    {
        return b(*(int*)((byte*)dc + 4), rect, edge, flags);
    }

    internal static unsafe int a(CDC* dc, RECT* rect, uint edge, uint flags)
    {
        return a(*(int*)((byte*)dc + 4), rect, edge, flags);
    }

    internal static unsafe void c(CDC* dc, RECT* rect)
    {
        a(*(int*)((byte*)dc + 4), rect);
    }

    /// <summary>
    /// Passes the menu handle at +4 and every argument unchanged.
    /// </summary>
    internal static unsafe int a(CMenu* target, uint first, uint second, uint third, char* text)
    {
        return a(*(int*)((byte*)target + 4), first, second, third, text);
    }

    /// <summary>
    /// The CWnd wrappers in this file read the window handle at +32.
    /// </summary>
    internal static unsafe void a(CWnd* window, fhg* text)
    {
        a(*(int*)((byte*)window + 32), text);
    }

    internal static unsafe CWnd* b(fhg id)
    {
        return j(a(id));
    }

    /// <summary>
    /// The other window is ignored; only k(window) runs.
    /// </summary>
    internal static unsafe void c(CWnd* window, CWnd* other)
    {
        k(window);
    }

    internal static unsafe uint n(CWnd* window)
    {
        return (uint)k(window);
    }

    /// <summary>
    /// Returns bew() without reading the button.
    /// </summary>
    internal static unsafe eyf* a(OwnerDrawButton* button)
    {
        return bew();
    }

    internal static unsafe void d(OwnerDrawButton* button)
    {
        b((CWnd*)button, 0u, 11u, 0u);
        kzn((CWnd*)button);
    }

    /// <summary>
    /// Adds one flag to the style from k: 32 when the int at +156 is zero, 16 otherwise. A style of
    /// 0x5 with +156 zero gives 0x25.
    /// </summary>
    internal static unsafe uint c(OwnerDrawButton* button)
    {
        uint style = (uint)k((CWnd*)button);
        int extra = (*(int*)((byte*)button + 156) == 0) ? 32 : 16;
        return (uint)extra | style;
    }

    /// <summary>
    /// kho runs first on every path. If +148 is set, it is cleared and a(handle, 0, 1) is called.
    /// Otherwise, if a(button, point) and +84 are both nonzero, b(button) runs at once. Failing
    /// both, +144 is set to 1 for b(button, flags, point) to consume.
    /// </summary>
    internal static unsafe void c(OwnerDrawButton* button, uint flags, eu2 point)
    {
        kho((CWnd*)button);
        if (*(int*)((byte*)button + 148) != 0)
        {
            *(int*)((byte*)button + 148) = 0;
            a(*(int*)((byte*)button + 32), 0, 1);
        }
        else if (a(button, point) != 0 && *(int*)((byte*)button + 84) != 0)
        {
            b(button);
        }
        else
        {
            *(int*)((byte*)button + 144) = 1;
            a(*(int*)((byte*)button + 32), 0, 1);
            k((CWnd*)button);
        }
    }

    /// <summary>
    /// Acts only when +144 was set by c(button, flags, point). It clears the flag first, so a
    /// repeat call sends nothing, then calls af() and a(handle, 0, 1) and sends 273 to the parent's
    /// handle with the button's id and its own handle. k runs either way.
    /// </summary>
    internal static unsafe void b(OwnerDrawButton* button, uint flags, eu2 point)
    {
        if (*(int*)((byte*)button + 144) != 0)
        {
            *(int*)((byte*)button + 144) = 0;
            af();
            a(*(int*)((byte*)button + 32), 0, 1);
            int handle = *(int*)((byte*)button + 32);
            HWND__* control = (HWND__*)handle;
            CWnd* parent = j(i(handle));
            // The ushort cast keeps only the low 16 bits: 0x12345 becomes 0x2345.
            uint id = (ushort)c((CWnd*)button);
            b(*(int*)((byte*)parent + 32), 273u, id, control);
        }
        k((CWnd*)button);
    }

    /// <summary>
    /// Sets +168 to 1, calls a(handle, 0, 1) and returns 1; a(button, flags, value) below undoes
    /// the flag.
    /// </summary>
    internal static unsafe int b(OwnerDrawButton* button, uint flags, int value)
    {
        *(int*)((byte*)button + 168) = 1;
        a(*(int*)((byte*)button + 32), 0, 1);
        return 1;
    }

    /// <summary>
    /// Clears both +172 and +168, calls a(handle, 0, 0) with 0 where the setter passes 1, and
    /// returns 0.
    /// </summary>
    internal static unsafe int a(OwnerDrawButton* button, uint flags, int value)
    {
        *(int*)((byte*)button + 172) = 0;
        *(int*)((byte*)button + 168) = 0;
        a(*(int*)((byte*)button + 32), 0, 0);
        return 0;
    }

    /// <summary>
    /// Runs a(button, other), which only calls k, then calls a(handle, 0, 1).
    /// </summary>
    internal static unsafe void b(OwnerDrawButton* button, CWnd* other)
    {
        a((CWnd*)button, other);
        a(*(int*)((byte*)button + 32), 0, 1);
    }

    internal static unsafe void a(OwnerDrawButton* button, CWnd* other)
    {
        k((CWnd*)button);
    }

    internal static unsafe void kjb(OwnerDrawButton* button)
    {
        kzq((CWnd*)button);
        a(*(int*)((byte*)button + 32), 0, 1);
    }

    internal static unsafe void a(OwnerDrawButton* button, int value)
    {
        *(int*)((byte*)button + 152) = value;
    }

    /// <summary>
    /// A message whose int at +4 is 256 and int at +8 is 13 is consumed here. b(button) runs only
    /// when +84 is nonzero, but 1 is returned either way, so the base a((CWnd*)button, message)
    /// never sees that message.
    /// </summary>
    internal static unsafe int a(OwnerDrawButton* button, b1j* message)
    {
        if (*(int*)((byte*)message + 4) == 256 && *(int*)((byte*)message + 8) == 13)
        {
            if (*(int*)((byte*)button + 84) != 0)
            {
                b(button);
            }
            return 1;
        }
        return a((CWnd*)button, message);
    }

    /// <summary>
    /// A zero size with a non-null buffer returns 0 without calling through. Every other case
    /// passes text with length -1, plus buffer and size, to the eight-argument a and returns its
    /// result, including a zero size with a null buffer.
    /// </summary>
    internal static unsafe int a(sbyte* buffer, char* text, uint size)
    {
        if (size == 0u && buffer != null)
        {
            return 0;
        }
        return a(3u, 0u, text, -1, buffer, (int)size, 0, 0);
    }

    /// <summary>
    /// Splits the int into two signed 16-bit halves: for 0xFFFF0005 the low half gives x = 5, and
    /// the high half, after the arithmetic shift and short cast, gives y = -1.
    /// </summary>
    internal static unsafe eu2* a(eu2* point, int packed)
    {
        *(int*)point = (short)packed;
        *(int*)((byte*)point + 4) = (short)(packed >> 16);
        return point;
    }

    /// <summary>
    /// Width is right - left and height is bottom - top; for (10, 20, 50, 35) the size is 40 by 15.
    /// Nothing is clamped, so an inverted rect gives negative values.
    /// </summary>
    internal static unsafe exm* a(aal* rect, exm* size)
    {
        *(int*)size = *(int*)((byte*)rect + 8) - *(int*)rect;
        *(int*)((byte*)size + 4) = *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
        return size;
    }

    internal static unsafe RECT* kbq(aal* rect)
    {
        return (RECT*)rect;
    }

    internal static unsafe int c(aal* rect, RECT* first, RECT* second)
    {
        return c((RECT*)rect, first, second);
    }

    /// <summary>
    /// True when the first int of the value is zero; kjf applies the same test to dv.bk.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kje(dv.z* value)
    {
        return *(int*)value == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kjf(dv.bk* value)
    {
        return *(int*)value == 0;
    }

    /// <summary>
    /// Converts data with a(data) and hands the result to the CGdiObject a overload; kjg instead
    /// passes the handle at +4 with code 92 and data as is.
    /// </summary>
    internal static unsafe int a(c5g* target, e8j* data)
    {
        return a((CGdiObject*)target, (void*)a(data));
    }

    internal static unsafe int kjg(c5g* target, e8j* data)
    {
        return a(*(int*)((byte*)target + 4), 92, (void*)data);
    }

    /// <summary>
    /// Both CDC helpers here use the handle at +8, not the one at +4 that the drawing wrappers
    /// above use.
    /// </summary>
    internal static unsafe uint c(CDC* dc)
    {
        return (uint)b(*(int*)((byte*)dc + 8));
    }

    internal static unsafe c5g* b(CDC* dc)
    {
        return (c5g*)n(a(*(int*)((byte*)dc + 8), 6u));
    }

    internal static unsafe void m(CWnd* window)
    {
        b(*(int*)((byte*)window + 32));
    }

    internal static unsafe void a(CWnd* window, RECT* rect, int value)
    {
        a(*(int*)((byte*)window + 32), rect, value);
    }

    internal static unsafe int d(CWnd* window)
    {
        return c(*(int*)((byte*)window + 32));
    }

    /// <summary>
    /// The same j(ad()) pair that the list color code compares against the list pointer.
    /// </summary>
    internal static unsafe CWnd* bdz()
    {
        return j(ad());
    }

    /// <summary>
    /// Only k(window) runs, and the three values are ignored; the wheel-style overload below does
    /// the same and returns k's result.
    /// </summary>
    internal static unsafe void a(CWnd* window, uint first, uint second, uint third)
    {
        k(window);
    }

    internal static unsafe int a(CWnd* window, uint flags, short delta, eu2 point)
    {
        return k(window);
    }

    /// <summary>
    /// These list control wrappers send fixed codes to the handle at +32; khb passes index as the
    /// first parameter of 4098 and casts the value a derives from the reply.
    /// </summary>
    internal static unsafe a7o* khb(CListCtrl* list, int index)
    {
        return (a7o*)a(a(*(int*)((byte*)list + 32), 4098u, (uint)index, 0));
    }

    internal static unsafe uint d(CListCtrl* list)
    {
        return (uint)a(*(int*)((byte*)list + 32), 4131u, 0u, 0);
    }

    internal static unsafe int kgu(CListCtrl* list)
    {
        return a(*(int*)((byte*)list + 32), 4135u, 0u, 0);
    }

    internal static unsafe uint a(CListCtrl* list, int index, uint mask)
    {
        return (uint)a(*(int*)((byte*)list + 32), 4140u, (uint)index, (int)mask);
    }

    internal static unsafe int kgw(CListCtrl* list)
    {
        return a(*(int*)((byte*)list + 32), 4157u, 0u, 0);
    }

    internal static unsafe eyf* a(d3l* window)
    {
        return bdw();
    }

    /// <summary>
    /// Returns 1 without touching dc.
    /// </summary>
    internal static unsafe int a(d3l* window, CDC* dc)
    {
        return 1;
    }

    /// <summary>
    /// These four read per-cell fields filled by a(bm0*, index, subItem): +136 holds the row, +140
    /// the subitem, +144 the result of b(list, index, subItem), and +145 whether the 4157 reply
    /// matched the row.
    /// </summary>
    internal static unsafe int d(bm0.d* item)
    {
        return *(int*)((byte*)item + 136);
    }

    internal static unsafe int kjp(bm0.d* item)
    {
        return *(int*)((byte*)item + 140);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool b(bm0.d* item)
    {
        return *((byte*)item + 144) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool a(bm0.d* item)
    {
        return *((byte*)item + 145) != 0;
    }

    /// <summary>
    /// Resets the per-cell struct before each fill, starting with the string at its start through
    /// c. Eleven ints from +20 to +60 become -1. The color slots at +92, +96 and +104 through +132
    /// become -16777216, which is the 4278190080u value the color getters treat as unset. +84
    /// becomes -1, so c(list, item, rect, shrink) returns false until it turns positive, and +100
    /// becomes 10.
    /// </summary>
    internal static unsafe void kjq(bm0.d* item)
    {
        c((CSimpleStringT*)item);
        byte* data = (byte*)item;
        *(int*)(data + 140) = 0;
        *(int*)(data + 136) = 0;
        *(sbyte*)(data + 144) = 0;
        *(sbyte*)(data + 145) = 0;
        *(sbyte*)(data + 8) = 0;
        *(int*)(data + 16) = 32804;
        *(sbyte*)(data + 12) = 0;
        *(sbyte*)(data + 13) = 0;
        *(int*)(data + 20) = -1;
        *(int*)(data + 24) = -1;
        *(int*)(data + 28) = -1;
        *(int*)(data + 32) = -1;
        *(int*)(data + 36) = -1;
        *(int*)(data + 40) = -1;
        *(int*)(data + 44) = -1;
        *(int*)(data + 48) = -1;
        *(int*)(data + 52) = -1;
        *(int*)(data + 56) = -1;
        *(int*)(data + 60) = -1;
        *(int*)(data + 64) = 0;
        *(sbyte*)(data + 68) = 1;
        *(sbyte*)(data + 69) = 0;
        *(int*)(data + 72) = 4;
        *(sbyte*)(data + 80) = 0;
        *(int*)(data + 76) = 0;
        *(sbyte*)(data + 82) = 1;
        *(sbyte*)(data + 81) = 0;
        *(int*)(data + 104) = -16777216;
        *(int*)(data + 112) = -16777216;
        *(int*)(data + 124) = -16777216;
        *(int*)(data + 116) = -16777216;
        *(int*)(data + 120) = -16777216;
        *(int*)(data + 108) = -16777216;
        *(int*)(data + 132) = -16777216;
        *(int*)(data + 128) = -16777216;
        *(int*)(data + 84) = -1;
        *(int*)(data + 88) = 0;
        *(int*)(data + 92) = -16777216;
        *(int*)(data + 96) = -16777216;
        *(int*)(data + 100) = 10;
    }

    internal static unsafe eyf* kjs(bm0* list)
    {
        return bdv();
    }

    /// <summary>
    /// These four setters have empty bodies, and the three getters after them return fixed values:
    /// false, 0 and null.
    /// </summary>
    internal static unsafe void d(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value) { }

    internal static unsafe void c(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value) { }

    internal static unsafe void b(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value) { }

    internal static unsafe void kju(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value) { }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kjt(bm0* list)
    {
        return false;
    }

    internal static unsafe uint d(bm0* list)
    {
        return 0u;
    }

    internal static unsafe bil* c(bm0* list)
    {
        return null;
    }

    /// <summary>
    /// Dispatches on the stage at drawInfo+12: stages 1 and 65537 set *result to 32, and 196609
    /// draws the cell through a(list, +36, +56, dc), using the CDC that d derives from +16, then
    /// sets 4. Any other stage leaves *result as the caller set it.
    /// </summary>
    internal static unsafe void f(bm0* list, b32* drawInfo, int* result)
    {
        uint stage = (uint)*(int*)((byte*)drawInfo + 12);
        if (1u == stage)
        {
            *result = 32;
        }
        else if (65537u == stage)
        {
            *result = 32;
        }
        else if (196609u == stage)
        {
            CDC* dc = d(*(int*)((byte*)drawInfo + 16));
            a(list, *(int*)((byte*)drawInfo + 36), *(int*)((byte*)drawInfo + 56), dc);
            *result = 4;
        }
    }

    /// <summary>
    /// A cell counts as selected when b(item) is true and ignoreSelection is false, or when
    /// forceSelected is true. In the focus column (+88 set, subitem equal to +92) of the list
    /// j(ad()) returns, selected cells use +128, else j(14). Other selected cells use +116, else
    /// j(14) or j(8) by that same comparison. Unselected cells on the row matching the 4157 reply
    /// use +112, else j(26); all others use +104, else j(8).
    /// </summary>
    internal static unsafe uint a(bm0* list, bm0.d* item, [MarshalAs(UnmanagedType.U1)] bool ignoreSelection, [MarshalAs(UnmanagedType.U1)] bool forceSelected)
    {
        bool isFocusedColumn = false;
        if (kjp(item) == *(int*)((byte*)list + 92) && *((byte*)list + 88) != 0)
        {
            isFocusedColumn = true;
        }

        if (!ignoreSelection && b(item) || forceSelected)
        {
            if (isFocusedColumn && (void*)j(ad()) == (void*)list)
            {
                uint focusColor = (uint)*(int*)((byte*)item + 128);
                // 4278190080u is 0xFF000000, the bit pattern kjq writes as -16777216, so a slot
                // nobody filled falls through to j.
                if (focusColor != 4278190080u)
                {
                    return focusColor;
                }
                return j(14);
            }
            uint selectedColor = (uint)*(int*)((byte*)item + 116);
            if (selectedColor != 4278190080u)
            {
                return selectedColor;
            }
            if ((void*)j(ad()) == (void*)list)
            {
                return j(14);
            }
            return j(8);
        }

        if (a(*(int*)((byte*)list + 32), 4157u, 0u, 0) == d(item))
        {
            uint hotColor = (uint)*(int*)((byte*)item + 112);
            if (hotColor != 4278190080u)
            {
                return hotColor;
            }
            return j(26);
        }

        uint textColor = (uint)*(int*)((byte*)item + 104);
        if (textColor != 4278190080u)
        {
            return textColor;
        }
        return j(8);
    }

    /// <summary>
    /// Background counterpart with the same selection test but no force flag. Selected cells in the
    /// focus column of the j(ad()) list use +132, else j(26). Other selected cells use +120 when
    /// the list matches j(ad()), or +124 otherwise. If that slot is unset, a hot cell (+145) with
    /// focus-column mode off gets j(26); the rest get j(13) or j(15). Unselected cells use +108,
    /// else j(5).
    /// </summary>
    internal static unsafe uint a(bm0* list, bm0.d* item, [MarshalAs(UnmanagedType.U1)] bool ignoreSelection)
    {
        bool isFocusedColumn = false;
        if (kjp(item) == *(int*)((byte*)list + 92) && *((byte*)list + 88) != 0)
        {
            isFocusedColumn = true;
        }
        bool isActive = (void*)j(ad()) == (void*)list;

        if (!ignoreSelection && b(item))
        {
            if (isFocusedColumn && (void*)j(ad()) == (void*)list)
            {
                uint focusColor = (uint)*(int*)((byte*)item + 132);
                if (focusColor != 4278190080u)
                {
                    return focusColor;
                }
                return j(26);
            }

            uint selectedColor;
            if (isActive)
            {
                selectedColor = (uint)*(int*)((byte*)item + 120);
            }
            else
            {
                selectedColor = (uint)*(int*)((byte*)item + 124);
            }
            if (selectedColor != 4278190080u)
            {
                return selectedColor;
            }

            if (!a(list) && a(item))
            {
                return j(26);
            }
            if (isActive)
            {
                return j(13);
            }
            return j(15);
        }

        uint backColor = (uint)*(int*)((byte*)item + 108);
        if (backColor != 4278190080u)
        {
            return backColor;
        }
        return j(5);
    }

    /// <summary>
    /// True only when 4140 with mask 2 returns nonzero and the subitem is 0 or kjw is set. When the
    /// list's handle differs from ad(), bit 3 of kfk(list) decides: 0x8 yields true, 0x7 false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool b(bm0* list, int index, int subItem)
    {
        if (a(*(int*)((byte*)list + 32), 4140u, (uint)index, 2) != 0)
        {
            if (subItem == 0 || kjw(list))
            {
                if (*(int*)((byte*)list + 32) != (int)ad())
                {
                    return ((kfk((CWnd*)list) >> 3) & 1u) != 0;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Assigns font into the CString at list+96 through khw.
    /// </summary>
    internal static unsafe void a(bm0* list, CString* font)
    {
        khw((CString*)((byte*)list + 96), font);
    }

    /// <summary>
    /// Returns false without touching rect when +84 is not positive; otherwise a(list, item, rect)
    /// fills rect and it is inset. Heights of 24 or more lose 6 at both top and bottom, smaller
    /// heights lose 1, and left moves in by 1 and right by 2 in every case. A rect spanning 100 to
    /// 130 ends up spanning 106 to 124.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool c(bm0* list, bm0.d* item, aal* rect, [MarshalAs(UnmanagedType.U1)] bool shrink)
    {
        if (*(int*)((byte*)item + 84) <= 0)
        {
            return false;
        }

        a(list, item, rect);
        int bottom = *(int*)((byte*)rect + 12);
        int top = *(int*)((byte*)rect + 4);
        int height = bottom - top;

        if (height >= 32)
        {
            *(int*)((byte*)rect + 4) = top + 6;
            *(int*)((byte*)rect + 12) = bottom - 6;
            *(int*)rect += 1;
            *(int*)((byte*)rect + 8) += -2;
        }
        else if (height >= 24)
        {
            *(int*)((byte*)rect + 4) = top + 6;
            *(int*)((byte*)rect + 12) = bottom - 6;
            *(int*)rect += 1;
            *(int*)((byte*)rect + 8) += -2;
        }
        else
        {
            *(int*)((byte*)rect + 4) = top + 1;
            *(int*)((byte*)rect + 12) = bottom - 1;
            *(int*)rect += 1;
            *(int*)((byte*)rect + 8) += -2;
        }

        // The extra -2, -2 inset runs only when shrink is set and +100 is nonzero; kjq leaves +100
        // at 10.
        if (shrink && *(int*)((byte*)item + 100) != 0)
        {
            a((RECT*)rect, -2, -2);
        }
        return true;
    }

    /// <summary>
    /// Scales the width by position +88 over maximum +84: width 200, position 30 and maximum 120
    /// give 6000 / 120 = 50. A position at or above the maximum fills the whole width. The maximum
    /// must be nonzero; c(list, item, rect, shrink) checks that it is positive.
    /// </summary>
    internal static unsafe int kjx(bm0* list, bm0.d* item, aal* rect)
    {
        int width = *(int*)((byte*)rect + 8) - *(int*)rect;
        int position = *(int*)((byte*)item + 88);
        int maximum = *(int*)((byte*)item + 84);
        int filled = position * width / maximum;
        if (position >= maximum)
        {
            filled = width;
        }
        return filled;
    }

    /// <summary>
    /// A color of uint.MaxValue draws nothing.
    /// </summary>
    internal static unsafe void a(bm0* list, CDC* dc, RECT* rect, uint color)
    {
        if (color != uint.MaxValue)
        {
            a(dc, rect, color);
        }
    }

    /// <summary>
    /// Fills the single buffer whose pointer lives at list+100, so each call overwrites the struct
    /// returned by the previous call. After kjq resets it, the row, subitem, selection and hot
    /// fields are set. +64 gets the value a derives from the 4098 reply, and +16 gets d(list,
    /// subItem) ORed with the same 32804 that kjq writes.
    /// </summary>
    internal static unsafe bm0.d* a(bm0* list, int index, int subItem)
    {
        bm0.d* info = (bm0.d*)*(int*)((byte*)list + 100);
        kjq(info);
        *(int*)((byte*)info + 136) = index;
        *(int*)((byte*)info + 140) = subItem;
        *(bool*)((byte*)info + 144) = b(list, index, subItem);

        int isHot = a(*(int*)((byte*)list + 32), 4157u, 0u, 0) == *(int*)((byte*)info + 136) ? 1 : 0;
        *(sbyte*)((byte*)info + 145) = (sbyte)isHot;
        int itemData = a(*(int*)((byte*)list + 32), 4098u, 1u, 0);
        *(int*)((byte*)info + 64) = a(itemData);
        if (!kjw(list))
        {
            *(sbyte*)((byte*)info + 68) = 1;
        }
        *(int*)((byte*)info + 16) = (int)d(list, subItem) | 32804;

        int handle = *(int*)((byte*)list + 32);
        HWND__* control = (HWND__*)handle;
        CWnd* parent = j(i(handle));
        int parentHandle;
        if (parent == null)
        {
            parentHandle = 0;
        }
        else
        {
            parentHandle = *(int*)((byte*)parent + 32);
        }
        // The struct goes to the parent's handle with code 3003 only after every field is set; a
        // list with no parent passes handle 0.
        a(parentHandle, 3003u, control, info);
        return info;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool kjw(bm0* list)
    {
        // Tests bit 5 (0x20) of the 4151 reply: 0x21 gives true, 0x1F gives false.
        return ((a(*(int*)((byte*)list + 32), 4151u, 0u, 0) >> 5) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool a(bm0* list, fhg* text, bm0.b* range)
    {
        // Unpacks bm0.b as ints at +0 and +4, then bool pointers in the order +9, +8.
        return a(list, text, (int*)range, (int*)((byte*)range + 4), (bool*)((byte*)range + 9), (bool*)((byte*)range + 8));
    }

    /// <summary>
    /// These four differ only in the mode they pass to the six-argument a: d passes 2, c 1, b 0 and
    /// a 3.
    /// </summary>
    internal static unsafe void d(bm0* list, int first, int last, int column, int flags)
    {
        a(list, first, last, column, 2, flags);
    }

    internal static unsafe void c(bm0* list, int first, int last, int column, int flags)
    {
        a(list, first, last, column, 1, flags);
    }

    internal static unsafe void b(bm0* list, int first, int last, int column, int flags)
    {
        a(list, first, last, column, 0, flags);
    }

    internal static unsafe void a(bm0* list, int first, int last, int column, int flags)
    {
        a(list, first, last, column, 3, flags);
    }

    /// <summary>
    /// Clips [*first, *last] to the visible rows. It returns false when both ends lie above the top
    /// row or both lie below the bottom row. The bottom is the top plus the 4136 reply, capped at
    /// the 4100 reply minus one. With top 10, 20 rows per page and 25 rows in all, the bottom is
    /// 24: 5..40 becomes 10..24, and 30..40 returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool a(bm0* list, int* first, int* last)
    {
        int topIndex = a(*(int*)((byte*)list + 32), 4135u, 0u, 0);
        int bottomIndex = a(*(int*)((byte*)list + 32), 4136u, 0u, 0) + topIndex;
        HWND__* control = (HWND__*)*(int*)((byte*)list + 32);
        if (bottomIndex >= a(control, 4100u, 0u, 0))
        {
            bottomIndex = a(*(int*)((byte*)list + 32), 4100u, 0u, 0) - 1;
        }

        int start = *first;
        if (start < topIndex && *last < topIndex)
        {
            return false;
        }
        if (start > bottomIndex && *last > bottomIndex)
        {
            return false;
        }
        if (start < topIndex)
        {
            *first = topIndex;
        }
        if (*last > bottomIndex)
        {
            *last = bottomIndex;
        }
        return true;
    }

    /// <summary>
    /// Writes +84 on the list itself, not on the per-cell struct.
    /// </summary>
    internal static unsafe void c(bm0* list, int value)
    {
        *(int*)((byte*)list + 84) = value;
    }

    internal static unsafe int a(bm0* list, uint flags, short delta, eu2 point)
    {
        return k((CWnd*)list);
    }

    internal static unsafe void b(bm0* list, uint flags, uint value, oi* data)
    {
        a((CWnd*)list, flags, value, data);
    }

    internal static unsafe void a(bm0* list, uint flags, uint value, oi* data)
    {
        b((CWnd*)list, flags, value, data);
    }

    internal static unsafe void a(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value) { }

    /// <summary>
    /// With focus-column mode on (+88), key 37 calls b(list, column - 1), key 39 calls b(list,
    /// column + 1), and neither key reaches k. +92 is compared after that call, and only if it
    /// changed is the row from kkb redrawn in mode 0 for both the old and new columns. Any other
    /// key, or any key with the mode off, goes to k.
    /// </summary>
    internal static unsafe void a(bm0* list, uint key, uint repeat, uint flags)
    {
        if (*((byte*)list + 88) != 0)
        {
            bool handled = false;
            int column = *(int*)((byte*)list + 92);
            int previous = column;

            if (key == 37u)
            {
                b(list, column - 1);
                handled = true;
            }
            else if (key == 39u)
            {
                b(list, column + 1);
                handled = true;
            }

            if (previous != *(int*)((byte*)list + 92))
            {
                int focused = kkb(list);
                b(list, focused, focused, previous, 0);
                b(list, focused, focused, *(int*)((byte*)list + 92), 0);
            }

            if (handled)
            {
                return;
            }
        }
        k((CWnd*)list);
    }

    /// <summary>
    /// Turns focus-column mode on or off; a(list), the color getters, b(list, index, subItem) and
    /// the key handler read it.
    /// </summary>
    internal static unsafe void kjz(bm0* list, [MarshalAs(UnmanagedType.U1)] bool value)
    {
        *(bool*)((byte*)list + 88) = value;
    }

    /// <summary>
    /// Current focus column; the key handler moves it.
    /// </summary>
    internal static unsafe int b(bm0* list)
    {
        return *(int*)((byte*)list + 92);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool a(bm0* list)
    {
        return *((byte*)list + 88) != 0;
    }
}
