/*
 * Low-level helpers over raw struct offsets that keep window controls, lists, strings, registry
 * keys and entry records in step. Dialog children are walked by following a(...,5u) to the first
 * child and then a(...,2u) to each next sibling; those children are gathered into a fby list of
 * 104-byte va items or have their check state set. String helpers convert between byte, UTF-16 and
 * CString storage with two-pass size-then-fill calls. A RegistryKeyHandle keeps its last status at
 * +4, key at +8, change event at +12 and requested access at +20; the open, close, watch and write
 * calls all update those fields. Entry records are compared field by field or over six bytes, and
 * information-element buffers are read through a cursor offset that m resets.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Runtime.Versioning;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using bcmwlrmt;

internal partial class Module1
{
    /// <summary>
    /// Visits each child of the dialog and applies checkState only to children whose low four bits
    /// of e(handle, -16) are 2, 3, 5 or 6. The control is looked up again through kuv by its
    /// c(child) id, so kja gets the dialog's own wrapper for that id rather than the child pointer.
    /// </summary>
    internal static unsafe void kbw(CWnd* dialog, uint checkState)
    {
        CWnd* child;
        uint buttonType;
        child = j(a(*(int*)((nint)dialog + 32), 5u));
        if (child != null)
        {
            do
            {
                int handle;
                // The loop condition already rules out null; this branch only keeps handle at 0
                // for a null wrapper.
                if (child == null)
                {
                    handle = 0;
                }
                else
                {
                    handle = *(int*)((nint)child + 32);
                }
                buttonType = ((uint)(e(handle, -16) & 15));
                switch (buttonType)
                {
                    case 5u:
                    case 6u:
                    case 3u:
                    case 2u:

                        {
                            int controlId = c(child);
                            kja((CButton*)kuv(dialog, controlId), checkState);
                            break;
                        }
                }

                // The next sibling is taken from the current child's handle at +32, so the walk
                // ends when j returns null.
                child = j(a(*(int*)((nint)child + 32), 2u));
            }
            while (child != null);
        }
    }

    internal static unsafe long b(long* value)
    {
        return a(value);
    }

    /// <summary>
    /// Clears target first, so a zero or negative length leaves it empty. For length 5 a 6-char
    /// buffer is taken, five chars are converted and a terminator is written at char 5 (byte offset
    /// 10) before c releases the buffer with -1.
    /// </summary>
    internal static unsafe void a(byte* source, int length, CString* target)
    {
        c((CSimpleStringT*)target);
        if (length > 0)
        {
            char* buffer = kzd((CSimpleStringT*)target, length + 1);
            a(0u, 0u, (sbyte*)source, length, buffer, length);
            *(short*)(length * 2 + (nint)buffer) = 0;
            c((CSimpleStringT*)target, -1);
        }
    }

    internal static unsafe char* c(char* first, char* second)
    {
        return kzx(first, second);
    }

    internal static unsafe uint b(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, sbyte** arguments)
    {
        return a(flags, source, messageId, languageId, buffer, size, arguments);
    }

    /// <summary>
    /// Reads the element count at +8; e(CByteArray*) below reads the data pointer at +4, and the
    /// registry block writer uses both offsets.
    /// </summary>
    internal static unsafe int a(CByteArray* block)
    {
        return *(int*)((nint)block + 8);
    }

    internal static unsafe byte* e(CByteArray* block)
    {
        return (byte*)*(int*)((nint)block + 4);
    }

    /// <summary>
    /// Returns the field at +4, or 0 when owner is null, so callers can pass a null menu.
    /// </summary>
    internal static unsafe cov* kux(CMenu* owner)
    {
        int result;
        if (owner == null)
        {
            result = 0;
        }
        else
        {
            result = *(int*)((nint)owner + 4);
        }

        return (cov*)result;
    }

    /// <summary>
    /// Yields 512 only when both x1 and x5 return 0, and 0 otherwise; x8 follows the same rule with
    /// 256.
    /// </summary>
    internal static uint x9()
    {
        int flags;
        if (x1() == 0 && x5() == 0)
        {
            flags = 512;
        }
        else
        {
            flags = 0;
        }

        return (uint)flags;
    }

    internal static uint x8()
    {
        int flags;
        if (x1() == 0 && x5() == 0)
        {
            flags = 256;
        }
        else
        {
            flags = 0;
        }

        return (uint)flags;
    }

    /// <summary>
    /// Returns 1 when lah gives anything other than -1, after passing that value to g; otherwise 0.
    /// </summary>
    internal static unsafe int x7()
    {
        int result = 0;
        void* handle = lah(4294967286u);
        if ((nint)handle != -1)
        {
            g(handle);
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Compares the first four bytes of each operand as unsigned values and returns -1, 0 or 1.
    /// Left 1 and right 0xFFFFFFFF give -1, because the comparison is unsigned rather than signed.
    /// </summary>
    internal static unsafe int a(void* left, void* right)
    {
        uint rightValue;
        uint leftValue = ((uint)(*(int*)left));
        rightValue = ((uint)(*(int*)right));
        if (leftValue == rightValue)
        {
            return 0;
        }

        int result = -1;
        if (leftValue >= rightValue)
        {
            result = -result;
        }

        return result;
    }

    /// <summary>
    /// Removes surplus items whose state has bit 2048: of any run of such items only the first is
    /// kept, and one left at the first or last position is then removed. Nothing happens for a null
    /// owner or when a(*(owner+4)) is 0.
    /// </summary>
    internal static unsafe void kuy(CMenu* owner)
    {
        if (owner != null && a(*(int*)((nint)owner + 4)) != 0)
        {
            uint index;
            int previousWasSeparator = 0;
            index = 0u;
            uint lastState, firstState, state;
            // The item count is read again on each pass, because e shrinks the list while the loop
            // runs.
            if (0u < (uint)b(*(int*)((nint)owner + 4)))
            {
                do
                {
                    state = c(*(int*)((nint)owner + 4), index, 1024u);
                    if (state != 0xFFFFFFFFu && (state & 2048u) != 0u)
                    {
                        // After a removal the index is lowered and then raised again, so the item
                        // that moved into this slot is checked next with previousWasSeparator
                        // still 1. For states [2048, 2048, 2048, 0] items 1 and 2 are removed in
                        // turn, leaving [2048, 0].
                        if (previousWasSeparator != 0 && e(*(int*)((nint)owner + 4), index, 1024u) != 0)
                        {
                            index = index - 1u;
                        }

                        previousWasSeparator = 1;
                    }
                    else
                    {
                        previousWasSeparator = 0;
                    }

                    index = index + 1u;
                }
                while (index < (uint)b(*(int*)((nint)owner + 4)));
            }

            // The run check never removes the first item of a run, so a leading one is dropped
            // here. A trailing one is dropped next, using the count read again after this step.
            firstState = c(*(int*)((nint)owner + 4), 0u, 1024u);
            if (firstState != 0xFFFFFFFFu && (firstState & 2048u) != 0u)
            {
                e(*(int*)((nint)owner + 4), 0u, 1024u);
            }

            uint lastIndex;
            uint count = ((uint)(b(*(int*)((nint)owner + 4))));
            lastState = c(*(int*)((nint)owner + 4), count - 1u, 1024u);
            if (lastState != 0xFFFFFFFFu && (lastState & 2048u) != 0u)
            {
                lastIndex = ((uint)(b(*(int*)((nint)owner + 4)) - 1));
                e(*(int*)((nint)owner + 4), lastIndex, 1024u);
            }
        }
    }

    internal static unsafe void g(char* text)
    {
        if (text != null)
        {
            t(text);
        }
    }

    /// <summary>
    /// Two-pass conversion: the first call with length -1 gives the size needed including the
    /// terminator, d allocates that many bytes and the second call fills them. The caller owns the
    /// returned buffer.
    /// </summary>
    internal static unsafe sbyte* w(char* text)
    {
        sbyte* result;
        int size = a(0u, 0u, text, -1, 0, 0, 0, 0);
        result = ((sbyte*)(d((uint)size)));
        a(0u, 0u, text, -1, result, size, 0, 0);
        return result;
    }

    internal static unsafe void a(sbyte* text)
    {
        if (text != null)
        {
            t(text);
        }
    }

    internal static unsafe void a(sbyte* text, uint length)
    {
    }

    /// <summary>
    /// Reads the count at +12. d(CPtrList*) below returns the data slot at +8 of the node stored at
    /// +4.
    /// </summary>
    internal static unsafe int a(CPtrList* list)
    {
        return *(int*)((nint)list + 12);
    }

    internal static unsafe void** d(CPtrList* list)
    {
        return (void**)(*(int*)((nint)list + 4) + 8);
    }

    /// <summary>
    /// Waits with no timeout on the handle at cvu+4. Each wt must be matched by ws on the same
    /// thread before another thread can enter.
    /// </summary>
    internal static unsafe void wt()
    {
        WaitForSingleObject(*(int*)((nint)cvu + 4), 0xFFFFFFFFu);
    }

    internal static unsafe void ws()
    {
        ReleaseMutex(*(int*)((nint)cvu + 4));
    }

    internal static unsafe void a(char* source, int length, char* target)
    {
    }

    /// <summary>
    /// Runs entirely under the cvu lock. Each CString in cvc is destroyed with kvk and freed with
    /// t, then the list and cvh are cleared, so no other thread sees freed entries still in the
    /// list.
    /// </summary>
    internal static unsafe void wr()
    {
        wt();
        __POSITION* node = (__POSITION*)*(int*)((nint)cvc + 4);
        while (node != null)
        {
            CPtrList.a* entry = (CPtrList.a*)(node);
            // The next pointer is read from the node before its item is released.
            node = (__POSITION*)*(int*)node;

            CString* item = (CString*)*(int*)((nint)entry + 8);
            if (item != null)
            {
                kvk(item);
                t(item);
            }
        }

        c((CPtrList*)cvc);
        c((CSimpleStringT*)cvh);
        ws();
    }

    internal static unsafe void u(char* text)
    {
        n(text);
    }

    internal static unsafe __POSITION* a(fk6* list, CString* item)
    {
        return a((CPtrList*)list, item);
    }

    internal static unsafe CString** c(b4k* list)
    {
        return (CString**)(*(int*)((nint)list + 4) + 8);
    }

    internal static unsafe CString* b(b4k* list)
    {
        return ((CString*)kvr((CPtrList*)list));
    }

    /// <summary>
    /// Works as a forward iterator. It raises at() on a null position, moves *position to the
    /// node's next pointer and returns the address of the node's data slot at +8, which lets the
    /// caller change the stored pointer in place.
    /// </summary>
    internal static unsafe CString** a(b4k* list, __POSITION** position)
    {
        CPtrList.a* entry = (CPtrList.a*)*(int*)position;
        if (entry == null)
        {
            at();
        }

        *(int*)position = *(int*)entry;
        return (CString**)((nint)entry + 8);
    }

    internal static unsafe void a(b4k* list)
    {
        koy((CPtrList*)list);
    }

    internal static unsafe void a(fk6* list)
    {
        koy((CPtrList*)list);
    }

    internal static unsafe int b(char* first, char* second, sbyte* format)
    {
        return a(first, second, format);
    }

    /// <summary>
    /// Self-assignment returns at once, so khw is never asked to copy a CString onto itself.
    /// </summary>
    internal static unsafe bnv* e(bnv* target, bnv* source)
    {
        if ((nint)target == (nint)source)
        {
            return target;
        }

        c(target, source);
        return target;
    }

    /// <summary>
    /// Copies five CStrings at +4, +12, +16, +20 and +24 and the int at +8; the first four bytes
    /// are not copied.
    /// </summary>
    internal static unsafe void c(bnv* target, bnv* source)
    {
        khw((CString*)((nint)target + 4), (CString*)((nint)source + 4));
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        khw((CString*)((nint)target + 12), (CString*)((nint)source + 12));
        khw((CString*)((nint)target + 16), (CString*)((nint)source + 16));
        khw((CString*)((nint)target + 20), (CString*)((nint)source + 20));
        khw((CString*)((nint)target + 24), (CString*)((nint)source + 24));
    }

    /// <summary>
    /// Returns 1 only when every field copied by c matches: the int at +8 exactly and each string
    /// through kio returning 0. a(bnv*, bnv*) is its negation.
    /// </summary>
    internal static unsafe int b(bnv* left, bnv* right)
    {
        if (kio((CString*)((nint)left + 4), e((CSimpleStringT*)((nint)right + 4))) == 0 && *(int*)((nint)left + 8) == *(int*)((nint)right + 8) && kio((CString*)((nint)left + 12), e((CSimpleStringT*)((nint)right + 12))) == 0 && kio((CString*)((nint)left + 16), e((CSimpleStringT*)((nint)right + 16))) == 0 && kio((CString*)((nint)left + 20), e((CSimpleStringT*)((nint)right + 20))) == 0 && kio((CString*)((nint)left + 24), e((CSimpleStringT*)((nint)right + 24))) == 0)
        {
            return 1;
        }

        return 0;
    }

    internal static unsafe int a(bnv* left, bnv* right)
    {
        return (b(left, right) == 0 ? 1 : 0);
    }

    /// <summary>
    /// A null name returns 0 without touching owner. A non-null settings is copied into owner+4
    /// before kvv runs, so kvv sees the new values; kvu below does the same before a(owner, name).
    /// </summary>
    internal static unsafe int a(eto* owner, char* name, bnv* settings)
    {
        int result = 0;
        if (name != null)
        {
            if (settings != null)
            {
                e((bnv*)((nint)owner + 4), settings);
            }

            result = kvv(owner, name);
        }

        return result;
    }

    internal static unsafe int kvu(eto* owner, char* name, bnv* settings)
    {
        int result = 0;
        if (name != null)
        {
            if (settings != null)
            {
                e((bnv*)((nint)owner + 4), settings);
            }

            result = a(owner, name);
        }

        return result;
    }

    internal static unsafe char* f(char* text)
    {
        return a(text);
    }

    internal static unsafe char* a(char** text)
    {
        return a((char*)*(int*)text);
    }

    internal static unsafe int x(void* value)
    {
        return 0;
    }

    /// <summary>
    /// Applies kuw and b(control, 0, 256, 0) to the control, then hands its handle at +32 to
    /// a((CWnd*)item, ...), which ties the item to that control.
    /// </summary>
    internal static unsafe void a(va* item, CWnd* control)
    {
        kuw(control, 1);
        b(control, 0u, 256u, 0u);
        a((CWnd*)item, *(int*)((nint)control + 32));
    }

    internal static unsafe eyf* a(va* item)
    {
        return s5();
    }

    /// <summary>
    /// kwc refreshes +100 before the handle's rectangle is stored at +84, and kzn runs last with
    /// both values already in place.
    /// </summary>
    internal static unsafe void b(va* item)
    {
        kwc(item);
        kuw((CWnd*)item, 1);
        a(*(int*)((nint)item + 32), (RECT*)((nint)item + 84));
        kzn((CWnd*)item);
    }

    /// <summary>
    /// Returns -1 without further work when k reports -1. Otherwise it calls kjm, refreshes +100
    /// and stores the rectangle at +84, returning 0.
    /// </summary>
    internal static unsafe int a(va* item, bnc* context)
    {
        if (k((CWnd*)item) == -1)
        {
            return -1;
        }

        kjm((CWnd*)item, 0u, 516u, 32u);
        kwc(item);
        kuw((CWnd*)item, 1);
        a(*(int*)((nint)item + 32), (RECT*)((nint)item + 84));
        return 0;
    }

    internal static unsafe void kwc(va* item)
    {
        *(int*)((nint)item + 100) = c(item);
    }

    /// <summary>
    /// Passes 10 to lai as the list's setting and returns the same pointer so the call can be
    /// chained.
    /// </summary>
    internal static unsafe fby* d(fby* list)
    {
        lai((CPtrList*)list, 10);
        return list;
    }

    internal static unsafe void c(fby* list)
    {
        koy((CPtrList*)list);
    }

    internal static unsafe void c(fby* list, CWnd* dialog)
    {
        CWnd* child = j(a(*(int*)((nint)dialog + 32), 5u));
        if (child != null)
        {
            do
            {
                a(list, child);
                child = j(a(*(int*)((nint)child + 32), 2u));
            }
            while (child != null);
        }
    }

    /// <summary>
    /// Unlike c(fby*, CWnd*), which adds every child, this adds only children for which c(child)
    /// returns -1.
    /// </summary>
    internal static unsafe void b(fby* list, CWnd* dialog)
    {
        CWnd* child = j(a(*(int*)((nint)dialog + 32), 5u));
        if (child != null)
        {
            do
            {
                if (-1 == c(child))
                {
                    a(list, child);
                }

                child = j(a(*(int*)((nint)child + 32), 2u));
            }
            while (child != null);
        }
    }

    /// <summary>
    /// Allocates 104 bytes and constructs a va in them. If the constructor throws, constructed
    /// stays false and the finally block passes the raw memory to aq, so it is not left behind. A
    /// null item from e is never appended.
    /// </summary>
    internal static unsafe void a(fby* list, CWnd* control)
    {
        va* item = null;
        va* memory = ((va*)(e(104u)));

        bool constructed = false;
        try
        {
            if (memory != null)
            {
                item = e(memory);
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                a((delegate*<void*, void>)(&aq), memory);
            }
        }

        if (item != null)
        {
            a(item, control);
            a((CPtrList*)list, item);
        }
    }

    /// <summary>
    /// Refreshes +100 on each stored item through kwc; null slots are skipped.
    /// </summary>
    internal static unsafe void a(fby* list)
    {
        __POSITION* node = (__POSITION*)*(int*)((nint)list + 4);
        while (node != null)
        {
            CPtrList.a* entry = (CPtrList.a*)(node);
            node = (__POSITION*)*(int*)node;

            va* item = (va*)*(int*)((nint)entry + 8);
            if (item != null)
            {
                kwc(item);
            }
        }
    }

    /// <summary>
    /// p, o and n each return 1 only for one value: 4, 2 and 5 in that order.
    /// </summary>
    internal static int p(int value)
    {
        int result = 0;
        if (value == 4)
        {
            result = 1;
        }

        return result;
    }

    internal static int o(int value)
    {
        int result = 0;
        if (value == 2)
        {
            result = 1;
        }

        return result;
    }

    internal static int n(int value)
    {
        int result = 0;
        if (value == 5)
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Zeroes 24 bytes as three 8-byte stores and returns the same pointer.
    /// </summary>
    internal static unsafe frr* a(frr* value)
    {
        *(long*)value = 0L;
        *(long*)((nint)value + 8) = 0L;
        *(long*)((nint)value + 16) = 0L;
        return value;
    }

    /// <summary>
    /// Returns 1 only when the entry's first int is nonzero and the lookup on map with its string
    /// at +4 yields non-null; a zero first int skips the lookup.
    /// </summary>
    internal static unsafe int a(d3w* entry, HWND__* map, uint first, uint second)
    {
        int result = 0;
        if (*(int*)entry != 0 && a(map, e((CSimpleStringT*)((nint)entry + 4)), first, second) != null)
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Computes c05 once; later calls see c02 == 1 and keep the stored value.
    /// </summary>
    internal static void qc()
    {
        if (c02 == 0)
        {
            c02 = 1;
            c05 = qd();
        }
    }

    internal static unsafe int a(byte* data, uint* size, uint capacity, char* name)
    {
        return a(1, data, size, capacity, name);
    }

    /// <summary>
    /// Mode 0 uses the current *size as the capacity; the overload above passes mode 1 with an
    /// explicit capacity.
    /// </summary>
    internal static unsafe int a(byte* data, uint* size, char* name)
    {
        return a(0, data, size, ((uint)(*(int*)size)), name);
    }

    /// <summary>
    /// Reads a byte length at +0 and a UTF-16 pointer at +4, returning null if either is 0. A byte
    /// length of 10 gives 5 chars, a 12-byte buffer and a terminator at char 5; an odd length such
    /// as 11 drops the last byte.
    /// </summary>
    internal static unsafe char* b(avz* text)
    {
        char* result;
        int charCount; int bufferChars; int terminatedCount;
        uint byteLength = ((uint)(*(int*)text));
        if (byteLength != 0u && *(int*)((nint)text + 4) != 0)
        {
            charCount = (int)(byteLength >> 1);
            terminatedCount = charCount + 1;
            bufferChars = terminatedCount;
            int byteSize;
            // A count whose unsigned value passes 2147483647 gets size -1 instead of a wrapped
            // shift.
            if (((uint)bufferChars) <= 2147483647u)
            {
                byteSize = bufferChars << 1;
            }
            else
            {
                byteSize = -1;
            }

            result = (char*)e((uint)byteSize);
            if (result != null)
            {
                a(result, (uint)terminatedCount, *(int*)((nint)text + 4), ((uint)charCount));
                *(short*)(charCount * 2 + (nint)result) = 0;
            }

            return result;
        }

        return null;
    }

    /// <summary>
    /// Queries the needed length first and returns null if it is not positive. After the fill, a
    /// result longer than 64 chars is cut by a terminator at byte 128, which is char 64.
    /// </summary>
    internal static unsafe char* o7()
    {
        char* buffer;
        int length = a(1024u, 0u, 0, 0, 0, 0);
        if (length <= 0)
        {
            return null;
        }

        int byteSize;
        if (((uint)length) <= 2147483647u)
        {
            byteSize = length << 1;
        }
        else
        {
            byteSize = -1;
        }

        buffer = (char*)e((uint)byteSize);
        if (buffer != null && a(1024u, 0u, 0, 0, buffer, length) > 64)
        {
            *(short*)((nint)buffer + 128) = 0;
        }

        return buffer;
    }

    /// <summary>
    /// Prefers a non-null result from o8 and calls o7 only when o8 gives null.
    /// </summary>
    internal static unsafe char* o6()
    {
        char* result = o8();
        if (result != null)
        {
            return result;
        }

        return o7();
    }

    internal static int nc()
    {
        return c3q;
    }

    /// <summary>
    /// Reverses the byte order of a 32-bit value: 0x11223344 becomes 0x44332211. f(uint) below
    /// computes the same.
    /// </summary>
    internal static uint g(uint value)
    {
        return (((value & 65280u | value << 16) << 8) | ((value & 16711680u | value >> 16) >> 8));
    }

    /// <summary>
    /// Returns 1 when the dtn parts match under c and the six bytes at +24 are equal. The counter
    /// starts at 6 and the first mismatch leaves the loop with 0.
    /// </summary>
    internal static unsafe int kwk(eak* left, eak* right)
    {
        int result = 0;
        if (c((dtn*)left, (dtn*)right) != 0)
        {
            byte* leftByte = (byte*)((nint)left + 24);
            byte* rightByte = (byte*)((nint)right + 24);
            uint remaining = 6u;
            while (*leftByte == *rightByte)
            {
                if (remaining == 1u)
                {
                    result = 1;
                    break;
                }

                remaining = remaining - 1u;
                leftByte = leftByte + 1;
                rightByte = rightByte + 1;
            }
        }

        return result;
    }

    /// <summary>
    /// Compares only the six bytes at +24 and ignores the dtn fields that kwk also checks.
    /// </summary>
    internal static unsafe int kwm(eak* left, eak* right)
    {
        int result = 0;
        byte* leftByte = (byte*)((nint)left + 24);
        byte* rightByte = (byte*)((nint)right + 24);
        uint remaining = 6u;
        while (*leftByte == *rightByte)
        {
            if (remaining == 1u)
            {
                result = 1;
                break;
            }

            remaining = remaining - 1u;
            leftByte = leftByte + 1;
            rightByte = rightByte + 1;
        }

        return result;
    }

    internal static unsafe int i(eak* entry)
    {
        return *(int*)((nint)entry + 12);
    }

    internal static unsafe int h(eak* entry)
    {
        return l(*(int*)((nint)entry + 20));
    }

    internal static unsafe int g(eak* entry)
    {
        return m(*(sbyte*)((nint)entry + 16));
    }

    internal static unsafe uint d(eak* entry)
    {
        return ((uint)(*(int*)((nint)entry + 84)));
    }

    internal static unsafe ushort c(eak* entry)
    {
        return *(ushort*)((nint)entry + 88);
    }

    /// <summary>
    /// When b reports 0 but the field at +12 is nonzero, kind is set to 0 and flag to 1; the status
    /// returned is still b's result.
    /// </summary>
    internal static unsafe int a(eak* entry, ehq* kind, eyw* flag)
    {
        int result = b(entry, kind, flag);
        if (result == 0 && i(entry) != 0)
        {
            *(int*)kind = 0;
            *(int*)flag = 1;
        }

        return result;
    }

    /// <summary>
    /// Returns the count read before a(array, count, growBy) runs, so the caller gets the size as
    /// it was before that call.
    /// </summary>
    internal static unsafe int a(cg3* array, uint growBy)
    {
        int count = *(int*)((nint)array + 8);
        a(array, count, growBy);
        return count;
    }

    /// <summary>
    /// Sizes the target to the source count, then copies that many four-byte values. at() is raised
    /// if a nonzero count meets a null data pointer; self-assignment does nothing.
    /// </summary>
    internal static unsafe void a(cg3* target, cg3* source)
    {
        if ((nint)target != (nint)source)
        {
            a(target, *(int*)((nint)source + 8), 0xFFFFFFFF);
            uint* destination, origin;
            int count = *(int*)((nint)source + 8);
            origin = (uint*)*(int*)((nint)source + 4);
            destination = (uint*)*(int*)((nint)target + 4);
            if (count != 0)
            {
                if (destination == null || origin == null)
                {
                    at();
                }

                do
                {
                    count = count - 1;
                    *(int*)destination = *(int*)origin;
                    destination = (uint*)((nint)destination + 4);
                    origin = (uint*)((nint)origin + 4);
                }
                while (count != 0);
            }
        }
    }

    /// <summary>
    /// When bit 0 of the archive field at +24 is clear the count is written; otherwise it is read
    /// and the array resized first. The count always comes before the elements, so both sides must
    /// keep this order.
    /// </summary>
    internal static unsafe void a(cg3* array, CArchive* archive)
    {
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            a(archive, ((uint)(*(int*)((nint)array + 8))));
        }
        else
        {
            uint count = e(archive);
            a(array, ((int)count), 0xFFFFFFFF);
        }

        a(archive, (uint*)*(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }

    internal static unsafe void a(uint* destination, uint* source, int count)
    {
        if (count != 0)
        {
            if (destination == null || source == null)
            {
                at();
            }

            do
            {
                count = count - 1;
                *(int*)destination = *(int*)source;
                destination = (uint*)((nint)destination + 4);
                source = (uint*)((nint)source + 4);
            }
            while (count != 0);
        }
    }

    /// <summary>
    /// Moves values in chunks of at most 536870911 elements, so chunk * 4 is at most 2147483644 and
    /// fits the int cast. For 600000000 values that is 536870911 and then 63129089.
    /// </summary>
    internal static unsafe void a(CArchive* archive, uint* values, int count)
    {
        if (count != 0 && values == null)
        {
            at();
        }

        uint remaining, chunk;
        uint* cursor;
        if ((*(int*)((nint)archive + 24) & 1) == 0)
        {
            remaining = (uint)(count);
            cursor = values;
            if ((uint)(count) > 0u)
            {
                do
                {
                    if (remaining < 536870911u)
                    {
                        chunk = remaining;
                    }
                    else
                    {
                        chunk = 536870911u;
                    }

                    kzy(archive, cursor, chunk * 4u);
                    remaining = remaining - chunk;
                    cursor = (uint*)(((int)((chunk * 4u))) + (nint)cursor);
                }
                while (remaining > 0u);
            }
        }
        else
        {
            remaining = (uint)(count);
            cursor = values;

            while (remaining > 0u)
            {
                if (remaining < 536870911u)
                {
                    chunk = remaining;
                }
                else
                {
                    chunk = 536870911u;
                }

                uint byteCount = chunk * 4u;
                // When fewer bytes come back than asked for, a(3, null) is raised and the
                // remaining chunks are skipped.
                if (a(archive, cursor, byteCount) != byteCount)
                {
                    a(3, (sbyte*)null);
                    break;
                }

                remaining = remaining - chunk;
                cursor = (uint*)(((int)((chunk * 4u))) + (nint)cursor);
            }
        }
    }

    /// <summary>
    /// Copies the int at +4 and the CString at +8 unless both pointers are the same.
    /// </summary>
    internal static unsafe dtn* a(dtn* target, dtn* source)
    {
        if ((nint)target != (nint)source)
        {
            *(int*)((nint)target + 4) = *(int*)((nint)source + 4);
            khw((CString*)((nint)target + 8), (CString*)((nint)source + 8));
        }

        return target;
    }

    /// <summary>
    /// Equality needs both kwo (ints at +4 equal) and kwp (kvs on the strings at +8 returning 0).
    /// </summary>
    internal static unsafe int c(dtn* left, dtn* right)
    {
        int result;
        if (kwo(left, right) != 0 && kwp(left, right) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    internal static unsafe int kwo(dtn* left, dtn* right)
    {
        return (((*(int*)((nint)left + 4) == *(int*)((nint)right + 4)) ? 1 : 0));
    }

    internal static unsafe int kwp(dtn* left, dtn* right)
    {
        return (kvs((CString*)((nint)left + 8), e((CSimpleStringT*)((nint)right + 8))) == 0 ? 1 : 0);
    }

    internal static unsafe void a(dtn* item, char* name)
    {
        e((CString*)((nint)item + 8), name);
    }

    internal static unsafe void a(dtn* item, aer kind)
    {
        *(int*)((nint)item + 4) = ((int)kind);
    }

    internal static unsafe int khe(bl2* left, bl2* right)
    {
        return kws(left, right);
    }

    internal static unsafe int kws(bl2* left, bl2* right)
    {
        int result = 0;
        byte* leftByte = (byte*)((nint)left + 12);
        byte* rightByte = (byte*)((nint)right + 12);
        uint remaining = 6u;
        while (*leftByte == *rightByte)
        {
            if (remaining == 1u)
            {
                result = 1;
                break;
            }

            remaining = remaining - 1u;
            leftByte = leftByte + 1;
            rightByte = rightByte + 1;
        }

        return result;
    }

    /// <summary>
    /// c, kwq and kwr read bits 0, 1 and 2 of the byte at +4; a value of 6 gives 0, 1 and 1.
    /// </summary>
    internal static unsafe int c(bl2* entry)
    {
        return (*(byte*)((nint)entry + 4) & 1);
    }

    internal static unsafe int kwq(bl2* entry)
    {
        return (*(byte*)((nint)entry + 4) >> 1 & 1);
    }

    internal static unsafe int kwr(bl2* entry)
    {
        return (*(byte*)((nint)entry + 4) >> 2 & 1);
    }

    /// <summary>
    /// Clears target first. If a(data, length, 0) is nonzero the bytes are read as UTF-16 with
    /// length &gt;&gt; 1 chars; otherwise they go through the byte-to-CString conversion.
    /// </summary>
    internal static unsafe void a(bl2* entry, int length, byte* data, CString* target)
    {
        c((CSimpleStringT*)target);
        if (length > 0)
        {
            if (a(data, length, 0) != 0)
            {
                a((char*)data, length >> 1, target);
            }
            else
            {
                a(data, length, target);
            }
        }
    }

    internal static unsafe void a(RegistryKeyHandle* key, uint access)
    {
        *(int*)((nint)key + 20) = ((int)access);
    }

    /// <summary>
    /// A zero access at +20 means the default c2k is used; the copy operation below applies the
    /// same rule.
    /// </summary>
    internal static unsafe uint f(RegistryKeyHandle* key)
    {
        uint access = ((uint)(*(int*)((nint)key + 20)));
        uint result;
        if (access != 0u)
        {
            result = access;
        }
        else
        {
            result = c2k;
        }

        return result;
    }

    /// <summary>
    /// Self-assignment is a no-op. The target's own key and event are released first through d. A
    /// zero access field at +20 falls back to c2k, and 983103u is always added. The opened handle
    /// goes into target +8 and the status into +4. Any nonzero status releases the target again
    /// through d.
    /// </summary>
    internal static unsafe RegistryKeyHandle* a(RegistryKeyHandle* target, RegistryKeyHandle* source)
    {
        if ((nint)target != (nint)source)
        {
            d(target);
            int status;
            uint access;
            uint requested = ((uint)(*(int*)((nint)target + 20)));
            if (requested != 0u)
            {
                access = requested;
            }
            else
            {
                access = c2k;
            }

            status = a(*(int*)((nint)source + 8), 0, 0u, access | 983103u, (apm**)((nint)target + 8));
            *(int*)((nint)target + 4) = status;
            if (status != 0)
            {
                d(target);
            }
        }

        return target;
    }

    /// <summary>
    /// Splits off the part of path before the first backslash (code 92). For "Software\Foo" needed
    /// is 9: "Software" is copied, *size becomes 9 and *remainder points at "Foo". With no
    /// backslash, remainder ends at the terminator.
    /// </summary>
    internal static unsafe uint a(char* path, char** remainder, char* segment, uint* size)
    {
        char* end = path;
        *(int*)remainder = (int)path;
        int copied;
        char* cursor;
        ushort current; uint needed; ushort first = *(ushort*)path;

        if (first != 0)
        {
            current = first;
            while (current != 92)
            {
                end = (char*)((nint)end + 2);
                current = *(ushort*)end;
                if (current == 0)
                {
                    break;
                }
            }
        }

        needed = ((uint)(((int)(((nint)end - (nint)path) >> 1)) + 1));
        // If segment is too small, *size gets the needed count including the terminator and 234 is
        // returned, while *remainder still equals path.
        if (needed > ((uint)(*(int*)size)))
        {
            *(int*)size = ((int)needed);
            return 234u;
        }

        copied = 0;
        cursor = path;
        if (cursor < end)
        {
            do
            {
                *(ushort*)(copied * 2 + (nint)segment) = *(ushort*)cursor;
                copied = copied + 1;
                cursor = (char*)((nint)cursor + 2);
            }
            while (cursor < end);
        }

        *(short*)(copied * 2 + (nint)segment) = 0;
        *(int*)size = copied + 1;
        if (*(ushort*)end != 0)
        {
            end = (char*)((nint)end + 2);
        }

        *(int*)remainder = (int)end;
        return 0u;
    }

    /// <summary>
    /// Closes the change event and zeroes +12 first, then releases the key, storing that call's
    /// status at +4. +8 is zeroed even when it was already 0, so calling this twice is harmless.
    /// </summary>
    internal static unsafe void d(RegistryKeyHandle* key)
    {
        uint keyHandle;
        uint eventHandle = ((uint)(*(int*)((nint)key + 12)));
        if (eventHandle != 0u)
        {
            i(eventHandle);
            *(int*)((nint)key + 12) = 0;
        }

        keyHandle = ((uint)(*(int*)((nint)key + 8)));
        if (keyHandle != 0u)
        {
            *(int*)((nint)key + 4) = a(keyHandle);
        }

        *(int*)((nint)key + 8) = 0;
    }

    /// <summary>
    /// The size passed counts the terminator: a 5-char value is written as 12 bytes.
    /// </summary>
    internal static unsafe void a(RegistryKeyHandle* key, apm* handle, char* name, CString* value)
    {
        int length = d((CSimpleStringT*)value);
        *(int*)((nint)key + 4) = a(handle, name, 0u, 1u, (byte*)e((CSimpleStringT*)value), ((uint)(length * 2 + 2)));
    }

    /// <summary>
    /// Takes the string's buffer through b and hands it back through c with the same length once
    /// the write is done.
    /// </summary>
    internal static unsafe void kwu(RegistryKeyHandle* key, CString* name, CString* value)
    {
        int length = d((CSimpleStringT*)value);
        char* buffer = b((CSimpleStringT*)value, length);
        a(key, name, (byte*)buffer, ((uint)(length * 2 + 2)));
        c((CSimpleStringT*)value, length);
    }

    internal static unsafe void a(RegistryKeyHandle* key, CString* name, CByteArray* block)
    {
        a(key, name, (byte*)*(int*)((nint)block + 4), ((uint)(*(int*)((nint)block + 8))));
    }

    internal static unsafe void a(RegistryKeyHandle* key, apm* handle, char* name, byte* data, uint size)
    {
        *(int*)((nint)key + 4) = a(handle, name, 0u, 3u, data, size);
    }

    /// <summary>
    /// The status of b is kept at +4; only when it is nonzero is a(handle, name) tried and its
    /// status stored instead.
    /// </summary>
    internal static unsafe void a(RegistryKeyHandle* key, apm* handle, char* name)
    {
        int status = b(handle, name);
        *(int*)((nint)key + 4) = status;
        if (status != 0)
        {
            *(int*)((nint)key + 4) = a(handle, name);
        }
    }

    /// <summary>
    /// A change event from a(0, 0, 1, 0) is stored at +12 and registered on the key at +8. If
    /// registration fails the event is closed and +12 zeroed; if it succeeds the event is reset.
    /// When no event can be made, +4 gets ao().
    /// </summary>
    internal static unsafe void c(RegistryKeyHandle* key)
    {
        void* changeEvent;
        changeEvent = a(0, 0, 1, 0);
        *(int*)((nint)key + 12) = (int)changeEvent;
        if (changeEvent != null)
        {
            int status;
            status = a(*(int*)((nint)key + 8), 1, 5u, changeEvent, 1);
            *(int*)((nint)key + 4) = status;
            if (status != 0)
            {
                CloseHandle(*(int*)((nint)key + 12));
                *(int*)((nint)key + 12) = 0;
            }
            else
            {
                ResetEvent(*(int*)((nint)key + 12));
            }
        }
        else
        {
            *(int*)((nint)key + 4) = ((int)ao());
        }
    }

    internal static unsafe void* b(RegistryKeyHandle* key)
    {
        return (void*)*(int*)((nint)key + 12);
    }

    /// <summary>
    /// Polls without waiting: a zero result from WaitForSingleObject means the event fired, so 1 is
    /// returned and the watch is registered again with the same arguments as in c. Without a prior
    /// c, +12 is 0 and this returns 0.
    /// </summary>
    internal static unsafe int a(RegistryKeyHandle* key)
    {
        uint eventHandle; eventHandle = ((uint)(*(int*)((nint)key + 12)));
        int changed = 0;
        if (eventHandle != 0u && WaitForSingleObject((int)eventHandle, 0u) == 0u)
        {
            changed = 1;
            *(int*)((nint)key + 4) = a(*(int*)((nint)key + 8), 1, 5u, *(int*)((nint)key + 12), 1);
        }

        return changed;
    }

    /// <summary>
    /// Forwards to the key at +8 and supplies 0 as the fourth argument, which this wrapper does not
    /// expose.
    /// </summary>
    internal static unsafe uint a(RegistryKeyHandle* key, char* className, uint* classLength, uint* subKeyCount, uint* maxSubKeyLength, uint* maxClassLength, uint* valueCount, uint* maxValueNameLength, uint* maxValueLength, uint* securityDescriptorSize, cte* lastWriteTime)
    {
        return ((uint)a(*(int*)((nint)key + 8), className, classLength, 0, subKeyCount, maxSubKeyLength, maxClassLength, valueCount, maxValueNameLength, maxValueLength, securityDescriptorSize, lastWriteTime));
    }

    internal static uint f(uint value)
    {
        return (((value & 65280u | value << 16) << 8) | ((value & 16711680u | value >> 16) >> 8));
    }

    /// <summary>
    /// Reads a little-endian 16-bit value: bytes 0x34, 0x12 give 0x1234.
    /// </summary>
    internal static unsafe ushort w(void* data)
    {
        return (ushort)(*(byte*)((nint)data + 1) * 256 + *(byte*)data);
    }

    /// <summary>
    /// Resets the cursor at +20 to -1, so j returns null until an offset is set.
    /// </summary>
    internal static unsafe void m(InformationElements* parser)
    {
        *(int*)((nint)parser + 20) = -1;
    }

    /// <summary>
    /// The cursor must lie in [0, size - 2) with the size at +8 and the buffer at +4. The element's
    /// second byte must be at least 4, and the returned pointer skips two header bytes. With size
    /// 20, offset 17 passes and 18 fails.
    /// </summary>
    internal static unsafe byte* j(InformationElements* parser)
    {
        int offset = *(int*)((nint)parser + 20);
        if (offset >= 0 && offset < *(int*)((nint)parser + 8) - 2)
        {
            ami* element = (ami*)(*(int*)((nint)parser + 4) + offset);
            if (*(byte*)((nint)element + 1) >= 4u)
            {
                return (byte*)((nint)element + 2);
            }
        }

        return null;
    }

    /// <summary>
    /// Reads four bytes as an int only when length is at least 4, and returns 0 for shorter data.
    /// </summary>
    internal static unsafe uint a(InformationElements* parser, byte* data, int length)
    {
        int value = 0;
        if ((uint)(length) >= 4u)
        {
            value = *(int*)data;
        }

        return (uint)(value);
    }
}
