/*
 * Implements window helpers that work on objects through fixed byte offsets. The value at +32 of
 * each window object is passed to the repaint, timer and message calls. One part is a meter whose
 * two displayed positions move halfway toward their targets on each timer tick. Another part is a
 * scan holder: k starts a timer whose id is kept at +232, OnTimer fills 104-byte records from each
 * scan, marks those matching a known list and notifies attached windows, and c kills the timer.
 * The remaining helpers manage vectors of 8-byte string elements and 4-byte window pointers. These
 * vectors keep a tag word at +0, the allocator at +8, and first, last and end-of-capacity pointers
 * at +12, +16 and +20.
 */
using System.Runtime.Versioning;

internal partial class Module1
{
    /// <summary>
    /// Runs before the base pre-translation. When the message and key fields match, it calls b and
    /// then a on the message and returns 1 so the message counts as handled. Any other message goes
    /// to the CWnd overload, whose result is returned.
    /// </summary>
    internal static unsafe int a(bm0* bar, b1j* message)
    {
        // Enter key pressed
        if (*(int*)((byte*)message + 4) == 256 && *(int*)((byte*)message + 8) == 13)
        {
            b(message);
            a(message);
            return 1;
        }
        return a((CWnd*)bar, message);
    }

    internal static unsafe int b(bm0* bar, b32* notify, int* result)
    {
        return 0;
    }

    /// <summary>
    /// Passes the value at +32 with 4108, uint.MaxValue and 1 to a, and returns that result
    /// unchanged.
    /// </summary>
    internal static unsafe int kkb(bm0* bar)
    {
        return a(*(int*)((byte*)bar + 32), 4108u, uint.MaxValue, 1);
    }

    internal static unsafe void a(bm0* bar, uint flags, eu2 point)
    {
    }

    /// <summary>
    /// Always writes -1 to the result, whatever the notification holds.
    /// </summary>
    internal static unsafe void a(bm0* bar, b32* notify, int* result)
    {
        *result = -1;
    }

    internal static unsafe void kkc(bm0* bar)
    {
        kzn((CWnd*)bar);
    }

    internal static unsafe bm0.c* a(bm0.c* runtimeClass)
    {
        return runtimeClass;
    }

    /// <summary>
    /// Returns the same address under another type, so the result views the rect's leading fields.
    /// </summary>
    internal static unsafe eu2* kdn(aal* rect)
    {
        return (eu2*)rect;
    }

    internal static unsafe int b(aal* rect, RECT* first, RECT* second)
    {
        return a((RECT*)rect, first, second);
    }

    /// <summary>
    /// Adds the first two ints of by to the rect's left and top, and subtracts its third and fourth
    /// from right and bottom, so each side moves inward. Example: the rect (0,0,100,50) with by
    /// (2,3,4,5) becomes (2,3,96,45). kdm does exactly the same arithmetic.
    /// </summary>
    internal static unsafe void c(aal* rect, RECT* by)
    {
        *(int*)rect = *(int*)rect + *(int*)by;
        *(int*)((byte*)rect + 4) = *(int*)((byte*)rect + 4) + *(int*)((byte*)by + 4);
        *(int*)((byte*)rect + 8) = *(int*)((byte*)rect + 8) - *(int*)((byte*)by + 8);
        *(int*)((byte*)rect + 12) = *(int*)((byte*)rect + 12) - *(int*)((byte*)by + 12);
    }

    internal static unsafe int a(aal* rect, RECT* first, RECT* second)
    {
        return b((RECT*)rect, first, second);
    }

    internal static unsafe void kdm(aal* rect, RECT* by)
    {
        *(int*)rect = *(int*)rect + *(int*)by;
        *(int*)((byte*)rect + 4) = *(int*)((byte*)rect + 4) + *(int*)((byte*)by + 4);
        *(int*)((byte*)rect + 8) = *(int*)((byte*)rect + 8) - *(int*)((byte*)by + 8);
        *(int*)((byte*)rect + 12) = *(int*)((byte*)rect + 12) - *(int*)((byte*)by + 12);
    }

    /// <summary>
    /// Reads the pointer stored at +4 of item, or uses null when item is null. It passes that
    /// through a((cph*)) and hands the result to the CGdiObject overload.
    /// </summary>
    internal static unsafe int a(zq* sheet, ch2* item)
    {
        void* name;
        if (item == null)
        {
            name = null;
        }
        else
        {
            name = (void*)*(int*)((byte*)item + 4);
        }
        return a((CGdiObject*)sheet, (void*)a((cph*)name));
    }

    internal static unsafe int a(ch2* item, int first, int second, uint third, uint fourth, void* extra)
    {
        return a((CGdiObject*)item, (void*)a(first, second, third, fourth, extra));
    }

    internal static unsafe int kjk(CWnd* window, RECT* rect, int erase)
    {
        return lac(*(int*)((byte*)window + 32), rect, erase);
    }

    internal static unsafe acv* bcw()
    {
        return ah();
    }

    internal static unsafe eyf* a(Meter* progress)
    {
        return bcu();
    }

    /// <summary>
    /// Zeroes both targets (+140, +136) and both values (+124, +120), then repaints the whole
    /// window with erase. The displayed positions at +132 and +128 are not touched here, so later
    /// kkd ticks ease them down to 0.
    /// </summary>
    internal static unsafe void e(Meter* progress)
    {
        *(int*)((byte*)progress + 140) = 0;
        *(int*)((byte*)progress + 124) = 0;
        *(int*)((byte*)progress + 136) = 0;
        *(int*)((byte*)progress + 120) = 0;
        a(*(int*)((byte*)progress + 32), (RECT*)null, 1);
    }

    /// <summary>
    /// Scales percent into the range 0..+144 with rounding: target = percent / (100 / +144) + 0.5,
    /// truncated. Example: with +144 = 30 and percent 35, 35 / 3.333 = 10.5, plus 0.5 gives 11.
    /// When +144 is 0 the divisor is infinite and the target becomes 0. Only the rect at +88 is
    /// repainted, without erase.
    /// </summary>
    internal static unsafe void b(Meter* progress, int value, int percent)
    {
        *(int*)((byte*)progress + 140) = (int)((float)percent / (100d / *(int*)((byte*)progress + 144)) + 0.5);
        *(int*)((byte*)progress + 124) = value;
        a(*(int*)((byte*)progress + 32), (RECT*)((byte*)progress + 88), 0);
    }

    /// <summary>
    /// Does the same as b, but for the second pair: target at +136 and value at +120.
    /// </summary>
    internal static unsafe void a(Meter* progress, int value, int percent)
    {
        *(int*)((byte*)progress + 136) = (int)((float)percent / (100d / *(int*)((byte*)progress + 144)) + 0.5);
        *(int*)((byte*)progress + 120) = value;
        a(*(int*)((byte*)progress + 32), (RECT*)((byte*)progress + 88), 0);
    }

    internal static unsafe void d(Meter* progress)
    {
    }

    internal static unsafe int c(Meter* progress)
    {
        return 1;
    }

    /// <summary>
    /// Sign of value: returns -1, 0 or 1.
    /// </summary>
    internal static int r(int value)
    {
        int sign;
        if (value == 0)
        {
            sign = 0;
        }
        else
        {
            int unit = 1;
            if (value <= 0)
            {
                unit = -unit;
            }
            sign = unit;
        }
        return sign;
    }

    /// <summary>
    /// Moves each displayed position halfway toward its target, truncating toward zero. A remaining
    /// gap of ±1 halves to 0, so r supplies the last step. Example: 0 toward 10 goes 0, 5, 7, 8, 9,
    /// 10, and 10 toward 0 goes 5, 3, 2, 1, 0. Nothing is repainted unless a position moved.
    /// </summary>
    internal static unsafe void kkd(Meter* progress)
    {
        int changed = 0;
        int current = *(int*)((byte*)progress + 132);
        int target = *(int*)((byte*)progress + 140);
        if (current != target)
        {
            int step = (target - current) / 2;
            if (step == 0)
            {
                step = r(target - current);
            }
            *(int*)((byte*)progress + 132) = current + step;
            changed = 1;
        }
        current = *(int*)((byte*)progress + 128);
        target = *(int*)((byte*)progress + 136);
        if (current != target)
        {
            int step = (target - current) / 2;
            if (step == 0)
            {
                step = r(target - current);
            }
            *(int*)((byte*)progress + 128) = current + step;
            changed = 1;
        }
        if (changed != 0)
        {
            a(*(int*)((byte*)progress + 32), (RECT*)((byte*)progress + 104), 0);
        }
    }

    /// <summary>
    /// Ignores the timer id; every tick advances the meter and reports the tick handled.
    /// </summary>
    internal static unsafe int a(Meter* progress, uint timerId, int unused)
    {
        kkd(progress);
        return 1;
    }

    internal static unsafe acv* bct()
    {
        return bcv();
    }

    internal static unsafe eyf* a(dgt* page)
    {
        return bcr();
    }

    internal static unsafe int e(dgt* page)
    {
        return *(int*)((byte*)page + 168);
    }

    internal static unsafe void a(dgt* page, int value)
    {
        *(int*)((byte*)page + 168) = value;
    }

    /// <summary>
    /// Treats the page at the same address as a Meter, so the Meter offsets are read from the page.
    /// </summary>
    internal static unsafe void kkf(dgt* page)
    {
        f((Meter*)page);
    }

    internal static unsafe int a(dgt* page, bnc* create)
    {
        return a((Meter*)page, create);
    }

    internal static unsafe void kkg(dgt* page)
    {
        kke((Meter*)page);
    }

    internal static unsafe int a(bng* text)
    {
        return *(int*)((byte*)text + 8);
    }

    /// <summary>
    /// Returns the address of 2-byte element index, counted from the base pointer at +4. Example:
    /// base 0x1000 and index 3 give 0x1006. When index is outside 0..count-1, it calls at() and
    /// returns null if at() returns. a below behaves the same way.
    /// </summary>
    internal static unsafe ushort* b(bng* text, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)text + 8))
        {
            return (ushort*)(index * 2 + *(int*)((byte*)text + 4));
        }
        at();
        return null;
    }

    internal static unsafe ushort* a(bng* text, int index)
    {
        if (index >= 0 && index < *(int*)((byte*)text + 8))
        {
            return (ushort*)(index * 2 + *(int*)((byte*)text + 4));
        }
        at();
        return null;
    }

    internal static unsafe char* b(dtn* entry)
    {
        return e((CSimpleStringT*)((byte*)entry + 8));
    }

    internal static unsafe l1* d(a5a* holder)
    {
        return (l1*)((byte*)holder + 4);
    }

    /// <summary>
    /// Returns 1 only when the rotation index at +4 is 0, that is, at the first entry.
    /// </summary>
    internal static unsafe int g(dsk* rotation)
    {
        return *(int*)((byte*)rotation + 4) == 0 ? 1 : 0;
    }

    internal static unsafe void a(dsk* rotation, int value)
    {
        *(int*)((byte*)rotation + 28) = value;
    }

    internal static unsafe int h(ea4* rotation)
    {
        return *(int*)((byte*)rotation + 4) == 0 ? 1 : 0;
    }

    internal static unsafe int g(ea4* rotation)
    {
        return *(int*)((byte*)rotation + 4);
    }

    internal static unsafe void a(fle* entry)
    {
        a((eak*)entry);
    }

    /// <summary>
    /// Skips self-assignment. Otherwise it copies the eak part and then the extra field at +100.
    /// </summary>
    internal static unsafe fle* a(fle* target, fle* source)
    {
        if (target != source)
        {
            a((eak*)target, (eak*)source);
            *(int*)((byte*)target + 100) = *(int*)((byte*)source + 100);
        }
        return target;
    }

    /// <summary>
    /// Assigning from the base type copies only the eak part, and resets +100 to 0 because the
    /// source has no such field.
    /// </summary>
    internal static unsafe fle* a(fle* target, eak* source)
    {
        if ((void*)target != (void*)source)
        {
            a((eak*)target, source);
            *(int*)((byte*)target + 100) = 0;
        }
        return target;
    }

    /// <summary>
    /// Makes the same call on the list at +4 that OnTimer makes with the scan count, here with 0.
    /// </summary>
    internal static unsafe void a(a5a* holder)
    {
        a((l1*)((byte*)holder + 4), 0, -1);
    }

    /// <summary>
    /// Advances the index at +4 and wraps it at the count at +16. Example: count 3 and index 2 give
    /// 0. A count of 0 or less resets the index to 0.
    /// </summary>
    internal static unsafe void d(dsk* rotation)
    {
        int next;
        int count = *(int*)((byte*)rotation + 16);
        if (count > 0)
        {
            next = (*(int*)((byte*)rotation + 4) + 1) % count;
        }
        else
        {
            next = 0;
        }
        *(int*)((byte*)rotation + 4) = next;
    }

    internal static unsafe int b(dsk* rotation)
    {
        return 200;
    }

    internal static unsafe int a(dsk* rotation)
    {
        return 0;
    }

    /// <summary>
    /// Works like d, but the count is the number of 8-byte elements in the vector at +8. Example: a
    /// 24-byte span gives 3.
    /// </summary>
    internal static unsafe void c(ea4* rotation)
    {
        int next;
        byl* list = (byl*)((byte*)rotation + 8);
        if ((uint)((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) >> 3) > 0u)
        {
            next = (*(int*)((byte*)rotation + 4) + 1) % ((*(int*)((byte*)list + 16) - *(int*)((byte*)list + 12)) >> 3);
        }
        else
        {
            next = 0;
        }
        *(int*)((byte*)rotation + 4) = next;
    }

    internal static unsafe cew* b(cew* item)
    {
        kve((CString*)item);
        return item;
    }

    internal static unsafe void a(cew* item)
    {
        kvk((CString*)item);
    }

    /// <summary>
    /// Calls b on the vector, the same call the vector assignment makes for an empty source. It
    /// then restarts the index so it cannot point past the new contents.
    /// </summary>
    internal static unsafe void b(ea4* rotation)
    {
        b((byl*)((byte*)rotation + 8));
        *(int*)((byte*)rotation + 4) = 0;
    }

    internal static unsafe int a(ea4* rotation)
    {
        return 3000;
    }

    internal static unsafe void a(ea4* rotation, byl* target)
    {
        a(target, (byl*)((byte*)rotation + 8));
    }

    /// <summary>
    /// Replaces the contents and resets the index to 0, so the old position cannot exceed the new
    /// count.
    /// </summary>
    internal static unsafe void kkp(ea4* rotation, byl* source)
    {
        a((byl*)((byte*)rotation + 8), source);
        *(int*)((byte*)rotation + 4) = 0;
    }

    internal static unsafe eyf* a(ScanHolder* dialog)
    {
        return bbs();
    }

    /// <summary>
    /// Calls b with the value at +32, code 37778, the dialog address and 0; h does the same with
    /// 37779.
    /// </summary>
    internal static unsafe void i(ScanHolder* dialog)
    {
        b(*(int*)((byte*)dialog + 32), 37778u, dialog, 0);
    }

    internal static unsafe void h(ScanHolder* dialog)
    {
        b(*(int*)((byte*)dialog + 32), 37779u, dialog, 0);
    }

    internal static unsafe void g(ScanHolder* dialog)
    {
        b((e1l*)((byte*)dialog + 184));
        b(*(int*)((byte*)dialog + 88));
        a((a5a*)((byte*)dialog + 160));
    }

    /// <summary>
    /// Starts with result -1. If the base create does not return -1, result becomes ~(-1) = 0. So
    /// the method returns 0 on success and -1 on failure.
    /// </summary>
    internal static unsafe int a(ScanHolder* dialog, bnc* create)
    {
        int result = -1;
        if (k((CWnd*)dialog) != -1)
        {
            result = ~result;
        }
        return result;
    }

    internal static unsafe void f(ScanHolder* dialog)
    {
        h((CWnd*)dialog);
    }

    /// <summary>
    /// Runs only the timer step when the id at +232 is nonzero. It clears the id afterwards, so a
    /// second stop does not kill the timer again. Flag 32 is ORed in, not assigned, so the start
    /// flag 1 can remain set beside it.
    /// </summary>
    internal static unsafe int c(ScanHolder* dialog, uint message, int unused)
    {
        *(int*)((byte*)dialog + 220) = 1;
        uint timerId = (uint)*(int*)((byte*)dialog + 232);
        if (timerId != 0u)
        {
            b(*(int*)((byte*)dialog + 32), timerId);
            *(int*)((byte*)dialog + 232) = 0;
        }
        kkr(dialog, 32u, 0);
        c(dialog);
        return 0;
    }

    /// <summary>
    /// The start handler (37778), the stop handler's twin: clears the flag at +220, opens the adapter
    /// (its device kept at +84) and starts a scan, sets the timer whose id +232 keeps, and records the
    /// flag 1. The files give neither the flag nor the period: 1 and 1000 ms are chosen.
    /// </summary>
    internal static unsafe int k(ScanHolder* dialog, uint message, int unused)
    {
        *(int*)((byte*)dialog + 220) = 0;
        // The scan and the timer start only when abl returns nonzero and cng returns 0 for the
        // device at +84. Otherwise +232 keeps its previous id, but flag 1 is still recorded.
        if (abl() != 0 && cng((int*)((byte*)dialog + 84)) == 0)
        {
            cnd(*(int*)((byte*)dialog + 84));
            *(int*)((byte*)dialog + 232) = a(*(int*)((byte*)dialog + 32), 1u, 1000u, 0);
        }
        kkr(dialog, 1u, 0);
        return 0;
    }

    /// <summary>
    /// The scan timer: what the last scan found becomes the 104-byte records of +136 (kind +4 the
    /// security, name +8, signal +16/+20, BSSID +24, frequency +84, privacy bit 16 of +88), marked,
    /// then the attached windows get 37780 and the next scan starts.
    /// </summary>
    internal static unsafe void OnTimer(ScanHolder* dialog)
    {
        int device = *(int*)((byte*)dialog + 84);
        int count = 0;
        // The same length, 33, is passed to cne as the buffer size.
        char* ssid = stackalloc char[33];
        l1* list = (l1*)((byte*)dialog + 140);
        // e returns the holder at +136, whose list at +4 is the list at +140. The list is first
        // cut down with count 0, then resized to the scan count only when cm9 returns 0.
        a(e(dialog));
        if (cm9(device, &count) == 0)
        {
            a(list, count, -1);
        }
        for (int index = 0; index < GetCount(list); index++)
        {
            byte* entry = (byte*)GetAt(list, index);
            int rssi = 0, channel = 0, security = 0;
            // When reading the name fails, the record keeps whatever name it held before.
            if (cne(device, index, ssid, 33) == 0)
            {
                e((CString*)(entry + 8), ssid);
            }
            cm8(device, index, entry + 24);
            cno(device, index, &rssi);
            cnc(device, index, &channel);
            cnf(device, index, &security);
            *(int*)(entry + 4) = security;
            *(sbyte*)(entry + 16) = (sbyte)rssi;
            *(int*)(entry + 20) = rssi;
            *(uint*)(entry + 84) = kvn((uint)channel);
            *(ushort*)(entry + 88) = (ushort)(security != 0 ? 16 : 0);
        }
        // Marks the fresh records against the known list before the attached windows are told.
        a(dialog, list);
        al9* attached = (al9*)((byte*)dialog + 116);
        // The windows at +116 each receive 37780 through their own value at +32.
        for (int index = 0; index < GetCount(attached); index++)
        {
            b(*(int*)(*GetAt(attached, index) + 32), 37780u, 0u, 0);
        }
        cnd(device);
    }

    internal static unsafe a5a* e(ScanHolder* dialog)
    {
        return (a5a*)((byte*)dialog + 136);
    }

    internal static unsafe a5a* d(ScanHolder* dialog)
    {
        return (a5a*)((byte*)dialog + 160);
    }

    /// <summary>
    /// Copies the list of the holder at +136 when +112 is 1, and the list of the holder at +160
    /// otherwise.
    /// </summary>
    internal static unsafe void d(ScanHolder* dialog, l1* target)
    {
        if (*(int*)((byte*)dialog + 112) == 1)
        {
            a(target, (l1*)((byte*)e(dialog) + 4));
        }
        else
        {
            a(target, (l1*)((byte*)d(dialog) + 4));
        }
    }

    /// <summary>
    /// Refreshes the marks on the list before copying, so target always carries current values at
    /// +52.
    /// </summary>
    internal static unsafe void c(ScanHolder* dialog, l1* target)
    {
        l1* list = (l1*)((byte*)dialog + 140);
        a(dialog, list);
        a(target, list);
    }

    internal static unsafe void b(ScanHolder* dialog, l1* target)
    {
        l1* list = (l1*)((byte*)dialog + 164);
        a(dialog, list);
        a(target, list);
    }

    /// <summary>
    /// The known list at +92 holds 12-byte entries, with a string at +8 and a kind at +4. A
    /// 104-byte record is marked 1 when any known entry has kvs returning 0 against the record's
    /// name and has the same kind. Otherwise the record is marked 0. The inner loop runs to the end
    /// even after a match, which does not change the result.
    /// </summary>
    internal static unsafe void a(ScanHolder* dialog, l1* list)
    {
        byte* known = (byte*)dialog + 92;
        for (int index = 0; index < *(int*)((byte*)list + 8); index++)
        {
            fle* entry = (fle*)(*(int*)((byte*)list + 4) + index * 104);
            int found = 0;
            for (int knownIndex = 0; knownIndex < *(int*)(known + 8); knownIndex++)
            {
                dtn* knownEntry = (dtn*)(*(int*)(known + 4) + knownIndex * 12);
                if (kvs((CString*)((byte*)knownEntry + 8), e((CSimpleStringT*)((byte*)entry + 8))) == 0 && *(int*)((byte*)knownEntry + 4) == *(int*)((byte*)entry + 4))
                {
                    found = 1;
                }
            }
            *(int*)((byte*)entry + 52) = found;
        }
    }

    /// <summary>
    /// ORs flags into +212 so they accumulate across calls, but overwrites +216.
    /// </summary>
    internal static unsafe void kkr(ScanHolder* dialog, uint flags, int value)
    {
        *(int*)((byte*)dialog + 212) = *(int*)((byte*)dialog + 212) | (int)flags;
        *(int*)((byte*)dialog + 216) = value;
    }

    internal static unsafe void b(ScanHolder* dialog)
    {
    }

    /// <summary>
    /// Returns true when kvs returns 0. Both a overloads return the opposite, whatever the argument
    /// order.
    /// </summary>
    internal static unsafe bool b(char* text, CString* value)
    {
        return kvs(value, text) == 0;
    }

    internal static unsafe bool a(CString* value, char* text)
    {
        int different;
        if (kvs(value, text) == 0)
        {
            different = 0;
        }
        else
        {
            different = 1;
        }
        return different != 0;
    }

    internal static unsafe bool a(char* text, CString* value)
    {
        int different;
        if (kvs(value, text) == 0)
        {
            different = 0;
        }
        else
        {
            different = 1;
        }
        return different != 0;
    }

    /// <summary>
    /// Clears the iterator tag first and checks that first is not above last, comparing unsigned;
    /// otherwise it calls am(). It then stores the vector's word at +0 as the tag and first as the
    /// position. The end variant below stores last instead.
    /// </summary>
    internal static unsafe ctt* b(e1l* vector, ctt* iterator)
    {
        int first = *(int*)((byte*)vector + 12);
        *(int*)iterator = 0;
        if (!((uint)first <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = first;
        return iterator;
    }

    internal static unsafe ctt* a(e1l* vector, ctt* iterator)
    {
        int last = *(int*)((byte*)vector + 16);
        *(int*)iterator = 0;
        if (!((uint)*(int*)((byte*)vector + 12) <= (uint)last))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = last;
        return iterator;
    }

    /// <summary>
    /// Assignment for 8-byte elements, in three cases. If the source fits within the target's size,
    /// it assigns over the existing elements, destroys the surplus tail and sets last to first +
    /// count*8. Example: size 5 and source 3 give 3 assigned, 2 destroyed and last = first+24. If
    /// the source fits in capacity, it assigns over the current size and constructs the rest in the
    /// spare space. Otherwise it destroys and frees everything and reallocates.
    /// </summary>
    internal static unsafe byl* a(byl* target, byl* source)
    {
        if (target != source)
        {
            int sourceLast = *(int*)((byte*)source + 16);
            int sourceFirst = *(int*)((byte*)source + 12);
            int count = (sourceLast - sourceFirst) >> 3;
            if (count == 0)
            {
                b(target);
            }
            else
            {
                int targetLast = *(int*)((byte*)target + 16);
                int targetFirst = *(int*)((byte*)target + 12);
                int size = (targetLast - targetFirst) >> 3;
                if ((uint)count <= (uint)size)
                {
                    cew* newLast = b((cew*)sourceFirst, (cew*)sourceLast, (cew*)targetFirst);
                    a(target, newLast, (cew*)*(int*)((byte*)target + 16));
                    *(int*)((byte*)target + 16) = ((*(int*)((byte*)source + 16) - *(int*)((byte*)source + 12)) >> 3) * 8 + *(int*)((byte*)target + 12);
                }
                else
                {
                    int capacity;
                    if (targetFirst == 0)
                    {
                        capacity = 0;
                    }
                    else
                    {
                        // Capacity is 0 when there is no storage. Otherwise it is the number of
                        // 8-byte slots up to +20.
                        capacity = (*(int*)((byte*)target + 20) - targetFirst) >> 3;
                    }
                    if ((uint)count <= (uint)capacity)
                    {
                        int first = *(int*)((byte*)source + 12);
                        // Example: size 2, capacity 4 and source 3 give 2 assigned at the front.
                        // The third element is constructed after the old last, and the returned
                        // pointer becomes the new last.
                        cew* middle = (cew*)(size * 8 + first);
                        b((cew*)first, middle, (cew*)targetFirst);
                        *(int*)((byte*)target + 16) = (int)b(target, middle, (cew*)*(int*)((byte*)source + 16), (cew*)*(int*)((byte*)target + 16));
                    }
                    else
                    {
                        if (targetFirst != 0)
                        {
                            a(target, (cew*)targetFirst, (cew*)targetLast);
                            t((void*)*(int*)((byte*)target + 12));
                        }
                        uint needed = (uint)((*(int*)((byte*)source + 16) - *(int*)((byte*)source + 12)) >> 3);
                        // needed is nonzero here, so kky returns true unless the size check at 828
                        // rejects it. Elements are then constructed from first.
                        if (kky(target, needed))
                        {
                            *(int*)((byte*)target + 16) = (int)b(target, (cew*)*(int*)((byte*)source + 12), (cew*)*(int*)((byte*)source + 16), (cew*)*(int*)((byte*)target + 12));
                        }
                    }
                }
            }
        }
        return target;
    }

    internal static unsafe bud* b(byl* vector, bud* iterator)
    {
        int first = *(int*)((byte*)vector + 12);
        *(int*)iterator = 0;
        if (!((uint)first <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = first;
        return iterator;
    }

    internal static unsafe bud* a(byl* vector, bud* iterator)
    {
        int last = *(int*)((byte*)vector + 16);
        *(int*)iterator = 0;
        if (!((uint)*(int*)((byte*)vector + 12) <= (uint)last))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = last;
        return iterator;
    }

    internal static unsafe uint kkx(byl* vector)
    {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 3);
    }

    /// <summary>
    /// The index is unsigned, so values that look negative also fail the check and call am().
    /// Example: index 2 gives first+16.
    /// </summary>
    internal static unsafe cew* a(byl* vector, uint index)
    {
        if (index >= (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 3))
        {
            am();
        }
        return (cew*)((int)(index * 8u) + *(int*)((byte*)vector + 12));
    }

    internal static unsafe cew* b(byl* vector, uint index)
    {
        if (index >= (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 3))
        {
            am();
        }
        return (cew*)((int)(index * 8u) + *(int*)((byte*)vector + 12));
    }

    internal static unsafe bqz* b(cwa* vector, bqz* iterator)
    {
        int first = *(int*)((byte*)vector + 12);
        *(int*)iterator = 0;
        if (!((uint)first <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = first;
        return iterator;
    }

    internal static unsafe bqz* a(cwa* vector, bqz* iterator)
    {
        int last = *(int*)((byte*)vector + 16);
        *(int*)iterator = 0;
        if (!((uint)*(int*)((byte*)vector + 12) <= (uint)last))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = last;
        return iterator;
    }

    /// <summary>
    /// Both iterators must carry the same nonzero tag, or am() is called. The positions are then
    /// compared unsigned. d and b below do the same.
    /// </summary>
    internal static unsafe bool a(ctt* left, ctt* right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)right)
        {
            am();
        }
        return (uint)*(int*)((byte*)left + 4) < (uint)*(int*)((byte*)right + 4);
    }

    internal static unsafe bool d(a74* left, a74* right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)right)
        {
            am();
        }
        return (uint)*(int*)((byte*)left + 4) < (uint)*(int*)((byte*)right + 4);
    }

    internal static unsafe bool b(ant* left, ant* right)
    {
        uint container = (uint)*(int*)left;
        if (container == 0u || (int)container != *(int*)right)
        {
            am();
        }
        return (uint)*(int*)((byte*)left + 4) < (uint)*(int*)((byte*)right + 4);
    }

    /// <summary>
    /// Frees the pointer stored at +0 of the holder.
    /// </summary>
    internal static unsafe void a(b1o* holder)
    {
        t((void*)*(int*)holder);
    }

    internal static unsafe void a(bxn* holder)
    {
        t((void*)*(int*)holder);
    }

    internal static unsafe uint kkz(byl* vector)
    {
        uint first = (uint)*(int*)((byte*)vector + 12);
        int capacity;
        if (first == 0u)
        {
            capacity = 0;
        }
        else
        {
            capacity = (*(int*)((byte*)vector + 20) - (int)first) >> 3;
        }
        return (uint)capacity;
    }

    /// <summary>
    /// Zeroes all three pointers first, so a count of 0 leaves an empty vector. 536870911 is the
    /// largest count whose byte size, count*8 = 4294967288, fits in 32 bits. The new storage starts
    /// with size 0 (last = first) and ends at first + count*8.
    /// </summary>
    internal static unsafe bool kky(byl* vector, uint count)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (count == 0u)
        {
            return false;
        }
        if (536870911u < count)
        {
            bbr();
        }
        cew* storage = a((axa*)((byte*)vector + 8), count);
        *(int*)((byte*)vector + 12) = (int)storage;
        *(int*)((byte*)vector + 16) = (int)storage;
        *(int*)((byte*)vector + 20) = (int)count * 8 + (int)storage;
        return true;
    }

    /// <summary>
    /// Destroys each element in first..last but does not free the storage.
    /// </summary>
    internal static unsafe void a(byl* vector, cew* first, cew* last)
    {
        for (cew* item = first; item != last; item = (cew*)((byte*)item + 8))
        {
            kvk((CString*)item);
        }
    }

    /// <summary>
    /// Destroys the elements and frees the storage only when first is nonzero. It then zeroes the
    /// pointers so a second call does nothing.
    /// </summary>
    internal static unsafe void a(byl* vector)
    {
        uint first = (uint)*(int*)((byte*)vector + 12);
        if (first != 0u)
        {
            cew* last = (cew*)*(int*)((byte*)vector + 16);
            for (cew* item = (cew*)first; item != last; item = (cew*)((byte*)item + 8))
            {
                kvk((CString*)item);
            }
            t((void*)*(int*)((byte*)vector + 12));
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Allocates a 4-byte proxy that points back to holder, and stores the proxy at +0 of holder.
    /// The finally block releases the proxy only if a step throws before constructed is set.
    /// </summary>
    internal static unsafe b1o* a(b1o* holder, axa* allocator)
    {
        void* proxy = e(4u);
        bool constructed = false;
        try
        {
            if (proxy != null)
            {
                *(int*)proxy = (int)holder;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                b(proxy, proxy);
            }
        }
        *(int*)holder = (int)proxy;
        return holder;
    }

    internal static unsafe void a(fja* holder)
    {
        t((void*)*(int*)holder);
    }

    internal static unsafe axa* a(axa* allocator)
    {
        return allocator;
    }

    internal static unsafe axa* a(axa* allocator, axa* other)
    {
        return allocator;
    }

    internal static unsafe void a(axa* allocator, cew* storage, uint count)
    {
        t((void*)storage);
    }

    internal static unsafe uint kla(cwa* vector)
    {
        uint first = (uint)*(int*)((byte*)vector + 12);
        int capacity;
        if (first == 0u)
        {
            capacity = 0;
        }
        else
        {
            // The same capacity rule as kkz, but for 4-byte slots.
            capacity = (*(int*)((byte*)vector + 20) - (int)first) >> 2;
        }
        return (uint)capacity;
    }

    internal static unsafe uint klb(cwa* vector)
    {
        return (uint)((*(int*)((byte*)vector + 16) - *(int*)((byte*)vector + 12)) >> 2);
    }

    /// <summary>
    /// Works like kky for pointer slots. 1073741823 is the largest count with count*4 = 4294967292
    /// fitting in 32 bits.
    /// </summary>
    internal static unsafe bool a(cwa* vector, uint count)
    {
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
        if (count == 0u)
        {
            return false;
        }
        if (1073741823u < count)
        {
            bbq();
        }
        CWnd** storage = a((dfq*)((byte*)vector + 8), count);
        *(int*)((byte*)vector + 12) = (int)storage;
        *(int*)((byte*)vector + 16) = (int)storage;
        *(int*)((byte*)vector + 20) = (int)count * 4 + (int)storage;
        return true;
    }

    /// <summary>
    /// Pointer elements need no destruction, so this range step does nothing.
    /// </summary>
    internal static unsafe void a(cwa* vector, CWnd** first, CWnd** last)
    {
    }

    internal static unsafe void a(cwa* vector)
    {
        uint first = (uint)*(int*)((byte*)vector + 12);
        if (first != 0u)
        {
            t((void*)first);
        }
        *(int*)((byte*)vector + 12) = 0;
        *(int*)((byte*)vector + 16) = 0;
        *(int*)((byte*)vector + 20) = 0;
    }

    /// <summary>
    /// Copies *value into count consecutive slots and returns the slot after the last one written.
    /// Example: count 3 at 0x2000 returns 0x200C.
    /// </summary>
    internal static unsafe CWnd** a(cwa* vector, CWnd** destination, uint count, CWnd** value)
    {
        CWnd** item = destination;
        for (uint remaining = count; remaining > 0u; remaining--)
        {
            *(int*)item = *(int*)value;
            item = (CWnd**)((byte*)item + 4);
        }
        return (CWnd**)((byte*)destination + count * 4u);
    }

    internal static unsafe bxn* a(bxn* holder, dfq* allocator)
    {
        void* proxy = e(4u);
        bool constructed = false;
        try
        {
            if (proxy != null)
            {
                *(int*)proxy = (int)holder;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                b(proxy, proxy);
            }
        }
        *(int*)holder = (int)proxy;
        return holder;
    }

    internal static unsafe void a(d1v* holder)
    {
        t((void*)*(int*)holder);
    }

    internal static unsafe dfq* a(dfq* allocator)
    {
        return allocator;
    }

    internal static unsafe dfq* a(dfq* allocator, dfq* other)
    {
        return allocator;
    }

    /// <summary>
    /// Requires a non-null vector and a position between first and last inclusive; otherwise am()
    /// is called. The tag is copied from the vector's +0 word.
    /// </summary>
    internal static unsafe bud* a(bud* iterator, cew* position, c3c* vector)
    {
        *(int*)iterator = 0;
        if (vector == null || (uint)*(int*)((byte*)vector + 12) > (uint)position || !((uint)position <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = (int)position;
        return iterator;
    }

    internal static unsafe bqz* a(bqz* iterator, CWnd** position, c3c* vector)
    {
        *(int*)iterator = 0;
        if (vector == null || (uint)*(int*)((byte*)vector + 12) > (uint)position || !((uint)position <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = (int)position;
        return iterator;
    }

    /// <summary>
    /// This is the same element limit that kky checks.
    /// </summary>
    internal static unsafe uint klg(byl* vector)
    {
        return 536870911u;
    }

    internal static unsafe fja* a(fja* holder, axa* allocator)
    {
        void* proxy = e(4u);
        bool constructed = false;
        try
        {
            if (proxy != null)
            {
                *(int*)proxy = (int)holder;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                b(proxy, proxy);
            }
        }
        *(int*)holder = (int)proxy;
        return holder;
    }

    internal static unsafe uint kli(cwa* vector)
    {
        return 1073741823u;
    }

    internal static unsafe d1v* a(d1v* holder, dfq* allocator)
    {
        void* proxy = e(4u);
        bool constructed = false;
        try
        {
            if (proxy != null)
            {
                *(int*)proxy = (int)holder;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                b(proxy, proxy);
            }
        }
        *(int*)holder = (int)proxy;
        return holder;
    }

    internal static unsafe void a(dfq* allocator, CWnd** storage, uint count)
    {
        t((void*)storage);
    }

    internal static unsafe a74* a(a74* iterator, cew* position, c3c* vector)
    {
        *(int*)iterator = 0;
        if (vector == null || (uint)*(int*)((byte*)vector + 12) > (uint)position || !((uint)position <= (uint)*(int*)((byte*)vector + 16)))
        {
            am();
        }
        *(int*)iterator = *(int*)vector;
        *(int*)((byte*)iterator + 4) = (int)position;
        return iterator;
    }
}
