/*
 * Works over raw native memory at fixed byte offsets. Most routines handle a buffer of information
 * elements whose layout is a data pointer at +4, a size at +8 and a cursor at +20. n advances that
 * cursor and l reads the id under it, so the search routines leave the cursor on a match, and h
 * and the insert routine then edit the buffer at that cursor. The rest convert 802.11 channels and
 * frequencies, scale signal strength, check key text, and copy or compare records made of CString
 * fields and string lists. Copy helpers return at once on self-assignment, and each inequality
 * helper negates its equality helper.
 */
using System.Runtime.InteropServices;

internal partial class Module1 {
	/// <summary>
	/// Exception code that the catch filters in the e6f wrappers match; any other code propagates.
	/// </summary>
	private const int StatusNoMemory = -1073741801;

	/// <summary>
	/// Returns the index-th 4-byte value from the first counted list in data, or 0 if index is past
	/// the count or past length. The list starts at data+4 with a little-endian 16-bit count, then
	/// 4-byte entries. Length is first reduced by 6 for those header bytes, then by 4 per entry
	/// walked. Example: length 14 leaves 8, so entries 0 and 1 fit and index 2 makes length -4 and
	/// returns 0.
	/// </summary>
	internal static unsafe uint b(InformationElements* element, int index, byte* data, int length) {
		uint value = 0u;
		length -= 6;
		if (length > 0) {
			byte* list = data + 4;
			int count = (ushort)(list[1] * 256 + list[0]);
			for (int i = 0; i < count; i++) {
				length -= 4;
				if (length < 0)
					break;
				if (i == index) {
					value = (uint)(*(int*)(list + 2 + i * 4));
					break;
				}
			}
		}
		return value;
	}

	/// <summary>
	/// Same lookup as the first-list reader, but on the list that follows the first one.
	/// </summary>
	internal static unsafe uint a(InformationElements* element, int index, byte* data, int length) {
		uint value = 0u;
		byte* list = data + 4;
		length -= 6;
		if (length > 0) {
			// Skips the first list's entries (count × 4 bytes) plus its 2-byte count, so list now
			// points at the second list's count. Example: a first count of 3 moves 12 + 2 bytes.
			int skip = (ushort)(list[1] * 256u + list[0]) * 4;
			length -= skip;
			list = list + skip + 2;
		}
		// Accounts for the second list's 2-byte count before its entries are checked against
		// length.
		length -= 2;
		if (length > 0) {
			int count = (ushort)(list[1] * 256 + list[0]);
			for (int i = 0; i < count; i++) {
				length -= 4;
				if (length < 0)
					break;
				if (i == index) {
					value = (uint)(*(int*)(list + 2 + i * 4));
					break;
				}
			}
		}
		return value;
	}

	/// <summary>
	/// Scans forward from the current cursor for an element with this id. On a hit it returns 1 and
	/// leaves the cursor there for j, h or the insert routine. On a miss it restores the saved
	/// cursor, so a failed search leaves the position unchanged.
	/// </summary>
	internal static unsafe int a(InformationElements* element, byte id) {
		int savedIndex = *(int*)((byte*)element + 20);
		if (n(element) != 0) {
			do {
				if (l(element) == id)
					return 1;
			} while (n(element) != 0);
		}
		*(int*)((byte*)element + 20) = savedIndex;
		return 0;
	}

	/// <summary>
	/// Like the id search, but a hit also needs the element body from j to start with the three
	/// bytes at oui followed by type. Elements with the right id but another prefix are skipped,
	/// and a null body never matches.
	/// </summary>
	internal static unsafe int a(InformationElements* element, byte id, byte* oui, byte type) {
		int savedIndex = *(int*)((byte*)element + 20);
		if (n(element) != 0) {
			do {
				if (l(element) == id) {
					byte* ie = j(element);
					if (ie != null && ie[0] == oui[0] && ie[1] == oui[1] && ie[2] == oui[2] && ie[3] == type)
						return 1;
				}
			} while (n(element) != 0);
		}
		*(int*)((byte*)element + 20) = savedIndex;
		return 0;
	}

	/// <summary>
	/// Deletes the element under the cursor and returns how many bytes were removed (its length
	/// byte plus 2 header bytes), or 0. The cursor must leave at least 2 bytes for the header. The
	/// tail is shifted down over the element, then the buffer is shrunk. Example: size 20, cursor
	/// 4, length byte 6: 8 bytes are removed, the tail of 8 bytes moves to offset 4, and the size
	/// becomes 12.
	/// </summary>
	internal static unsafe uint h(InformationElements* element) {
		int removed = 0;
		byte* data = (byte*)*(int*)((byte*)element + 4);
		int count = *(int*)((byte*)element + 8);
		int index = *(int*)((byte*)element + 20);
		if (index >= 0 && index < count - 2) {
			byte* ie = data + index;
			removed = ie[1] + 2;
			byte* next = ie + removed;
			int remaining = count - (int)(next - data);
			// A length byte that runs past the end of the buffer gives a negative remainder; the
			// buffer is then left untouched and 0 is returned.
			if (remaining >= 0) {
				a((void*)ie, (void*)next, (uint)remaining);
				a((CByteArray*)element, count - removed, -1);
			} else {
				removed = 0;
			}
		}
		return (uint)removed;
	}

	/// <summary>
	/// Inserts the bytes of insert at the cursor, which may equal the size to append. The buffer is
	/// grown first, and the data pointer and cursor are read again afterward, because growing can
	/// move the storage. The old tail is then moved up by the insert size, and only then is the new
	/// data copied into the gap; in the other order the copy would be overwritten.
	/// </summary>
	internal static unsafe void a(InformationElements* element, CByteArray* insert) {
		int count = *(int*)((byte*)element + 8);
		int index = *(int*)((byte*)element + 20);
		if (index >= 0 && index <= count) {
			int tail = count - index;
			a((CByteArray*)element, *(int*)((byte*)insert + 8) + count, -1);
			byte* data = (byte*)*(int*)((byte*)element + 4);
			index = *(int*)((byte*)element + 20);
			a((void*)(data + index + *(int*)((byte*)insert + 8)), (void*)(data + index), (uint)tail);
			a((void*)(data + *(int*)((byte*)element + 20)), (void*)*(int*)((byte*)insert + 4), (uint)(*(int*)((byte*)insert + 8)));
		}
	}

	/// <summary>
	/// Copies the string produced by c for the current element into text and returns 1, then passes
	/// that buffer to s. When c gives null, text is emptied and 0 is returned.
	/// </summary>
	internal static unsafe int a(InformationElements* element, CString* text) {
		sbyte* value = c(element);
		if (value == null) {
			c((CSimpleStringT*)text);
			return 0;
		}
		kdl(text, value);
		s((void*)value);
		return 1;
	}

	/// <summary>
	/// Returns 0 when the flag at +24 is clear. Otherwise it stores at +28 either the address of
	/// the entry's data at entry+8 (when byte 7 of the entry at the cursor is nonzero) or 0, and
	/// returns 1.
	/// </summary>
	internal static unsafe int a(InformationElements* element) {
		if (*(int*)((byte*)element + 24) == 0)
			return 0;
		byte* entry = (byte*)*(int*)((byte*)element + 4) + *(int*)((byte*)element + 20);
		if (entry[7] != 0)
			*(int*)((byte*)element + 28) = (int)(entry + 8);
		else
			*(int*)((byte*)element + 28) = 0;
		return 1;
	}

	internal static unsafe void kxa(InformationElements* element, CByteArray* buffer) {
		b(buffer, (CByteArray*)element);
	}

	/// <summary>
	/// Copies bytes up to and including the terminating zero, and returns destination as strcpy
	/// does.
	/// </summary>
	internal static unsafe sbyte* knd(sbyte* destination, sbyte* source) {
		sbyte* target = destination;
		sbyte ch;
		do {
			ch = *source;
			*target = ch;
			source++;
			target++;
		} while (ch != 0);
		return destination;
	}

	/// <summary>
	/// Bounds-checked pointer to element index of a 4-byte array, with storage at +4 and count at
	/// +8. An out-of-range index goes to at().
	/// </summary>
	internal static unsafe uint* b(aij* array, int index) {
		if (index >= 0 && index < *(int*)((byte*)array + 8))
			return (uint*)(((byte*)*(int*)((byte*)array + 4)) + index * 4);
		at();
		return null;
	}

	internal static unsafe uint* a(aij* array, int index) {
		if (index >= 0 && index < *(int*)((byte*)array + 8))
			return (uint*)(((byte*)*(int*)((byte*)array + 4)) + index * 4);
		at();
		return null;
	}

	/// <summary>
	/// Reads the 32-bit field at +44; a(duh*, uint) writes the same field.
	/// </summary>
	internal static unsafe uint b(duh* info) {
		return (uint)(*(int*)((byte*)info + 44));
	}

	/// <summary>
	/// Maps a channel number to its centre frequency in MHz, giving 0 for channel 0 or above 255.
	/// Examples: channel 6 → 6×5+2407 = 2437, channel 14 → 2484, channel 36 → 1036×5 = 5180.
	/// </summary>
	internal static uint kvn(uint channel) {
		if (channel != 0u && channel <= 255u) {
			uint frequency;
			if (channel < 14u)
				frequency = channel * 5u + 2407u;
			else if (channel == 14u)
				frequency = 2484u;
			else if (channel < 200u)
				frequency = (channel + 1000u) * 5u;
			else
				frequency = (channel + 744u) * 5u; // 4.9 GHz: 5000 + 5 * (channel - 256)
			return frequency;
		}
		return 0u;
	}

	/// <summary>
	/// Inverse of kvn. Examples: 2437 → 30/5 = 6, and 5180 → 180/5 = 36. Frequencies below 5000 in
	/// the upper branch give a negative channel, which is wrapped by +256: 4920 → -16 → 240,
	/// matching kvn(240) = 984×5 = 4920.
	/// </summary>
	internal static uint kwi(uint frequency) {
		int channel;
		if (frequency <= 2484u) {
			if (frequency == 2484u)
				channel = 14;
			else
				channel = (int)((frequency - 2407u) / 5u);
		} else {
			channel = ((int)frequency - 5000) / 5;
			if (channel < 0)
				channel += 256;
		}
		return (uint)channel;
	}

	/// <summary>
	/// Converts a signal level to a 0–100 percentage by clamping it to -95..-40 and scaling
	/// linearly. Example: -67 → 28/55×100 = 50.9, which truncates to 50. Values of -40 and above
	/// give 100.
	/// </summary>
	internal static int m(int rssi) {
		int clamped;
		if (rssi <= -95)
			clamped = -95;
		else if (rssi >= -40)
			clamped = -40;
		else
			clamped = rssi;
		return (int)((clamped + 95) / 55d * 100d);
	}

	internal static int l(int rssi) {
		int clamped;
		if (rssi <= -95)
			clamped = -95;
		else if (rssi >= -40)
			clamped = -40;
		else
			clamped = rssi;
		return (int)((clamped + 95) / 55d * 100d);
	}

	internal static unsafe uint h(a83* item) {
		return 0u;
	}

	internal static unsafe int g(a83* item) {
		int result;
		if (a(*(int*)((byte*)item + 4)) != 0)
			result = 1;
		else
			result = 0;
		return result;
	}

	/// <summary>
	/// A 64-character key is accepted only if each character is found in c3x. Any other length is
	/// accepted when it is 8 to 63 characters. The loop stops at the first character not found, so
	/// count reaches 64 only if all match.
	/// </summary>
	internal static unsafe int r(char* key) {
		char* end = key;
		while (*end != '\0')
			end++;
		int length = (int)(end - key);
		if (length == 64) {
			int count = 0;
			for (int i = 0; i < 64; i++) {
				if (a(c3x, key[i]) == null)
					break;
				count++;
			}
			return 64 == count ? 1 : 0;
		}
		return (8 <= length && length <= 63) ? 1 : 0;
	}

	/// <summary>
	/// An odd length is rounded down to even before lap runs. Example: length 7 → kur with 6.
	/// </summary>
	internal static unsafe void q(char* text) {
		uint length = kzu(text);
		if ((length & 1u) != 0u)
			kur(text, length & 0xFFFFFFFEu);
		lap(text);
	}

	/// <summary>
	/// Resizes the array to zero elements.
	/// </summary>
	internal static unsafe void d(CByteArray* buffer) {
		a(buffer, 0, -1);
	}

	internal static unsafe void a(cb9* item, char* text) {
		if (text != null)
			e((CString*)((byte*)item + 12), text);
		else
			at();
	}

	/// <summary>
	/// Attaches buffer to the stream, storing the buffer pointer at +44, its data at +32, its
	/// length in both +24 and +28, and the mode at +40. The buffer stays owned by the caller and
	/// comes back from the detach overload.
	/// </summary>
	internal static unsafe void a(bp0* stream, CByteArray* buffer, int mode) {
		*(int*)((byte*)stream + 44) = (int)buffer;
		*(int*)((byte*)stream + 32) = *(int*)((byte*)buffer + 4);
		int length = *(int*)((byte*)buffer + 8);
		*(int*)((byte*)stream + 28) = length;
		*(int*)((byte*)stream + 24) = length;
		*(int*)((byte*)stream + 40) = mode;
	}

	/// <summary>
	/// Empties the attached buffer; the data argument plays no part.
	/// </summary>
	internal static unsafe void a(bp0* stream, byte* data) {
		a(((CByteArray*)*(int*)((byte*)stream + 44)), 0, -1);
	}

	/// <summary>
	/// Detaches the buffer. It first sizes the buffer to the length tracked at +28, then runs kvg
	/// on it, and clears the stream's pointer, data and length fields before handing the buffer
	/// back.
	/// </summary>
	internal static unsafe CByteArray* a(bp0* stream) {
		a(((CByteArray*)*(int*)((byte*)stream + 44)), *(int*)((byte*)stream + 28), -1);
		kvg((CByteArray*)*(int*)((byte*)stream + 44));
		CByteArray* buffer = (CByteArray*)*(int*)((byte*)stream + 44);
		*(int*)((byte*)stream + 44) = 0;
		*(int*)((byte*)stream + 32) = 0;
		*(int*)((byte*)stream + 24) = 0;
		return buffer;
	}

	internal static unsafe acv* f7() {
		return k();
	}

	internal static unsafe void a(duh* info, uint value) {
		*(int*)((byte*)info + 44) = (int)value;
	}

	/// <summary>
	/// Assignment that skips self-copy, then copies the seven strings and the two ints at +24 and
	/// +28.
	/// </summary>
	internal static unsafe e0z* b(e0z* target, e0z* source) {
		if (target == source)
			return target;
		a(target, source);
		return target;
	}

	internal static unsafe void a(e0z* target, e0z* source) {
		khw((CString*)target, (CString*)source);
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		khw((CString*)((byte*)target + 12), (CString*)((byte*)source + 12));
		khw((CString*)((byte*)target + 16), (CString*)((byte*)source + 16));
		khw((CString*)((byte*)target + 20), (CString*)((byte*)source + 20));
		khw((CString*)((byte*)target + 32), (CString*)((byte*)source + 32));
		*(int*)((byte*)target + 24) = *(int*)((byte*)source + 24);
		*(int*)((byte*)target + 28) = *(int*)((byte*)source + 28);
	}

	internal static unsafe uint c(duh* info, CString* key) {
		return b(*(int*)((byte*)info + 4), key);
	}

	internal static unsafe int b(duh* info, CString* key) {
		return c(*(int*)((byte*)info + 4), key);
	}

	internal static unsafe int a(duh* info, CString* key) {
		return (int)a(*(int*)((byte*)info + 4), key);
	}

	internal static unsafe int a(duh* info, CString* key, ushort value, ushort range) {
		return a(*(int*)((byte*)info + 4), key, value, range);
	}

	internal static unsafe fo6* a(fo6* item) {
		kve((CString*)item);
		return item;
	}

	internal static unsafe void a(ckw* tree, __POSITION** node, CString* key, fo6** value) {
		a((CMapStringToPtr*)tree, node, key, (void**)value);
	}

	internal static unsafe void a(cz4* list) {
		koy((CPtrList*)list);
	}

	internal static unsafe void a(dql* list) {
		koy((CPtrList*)list);
	}

	/// <summary>
	/// Registers six groups in the table. In each call the second argument equals the number of
	/// values that follow it.
	/// </summary>
	internal static unsafe void b(bkh* table) {
		a(table, 3, 0, 2, 1);
		a(table, 4, 3, 11, 4, 5);
		a(table, 1, 6);
		a(table, 1, 7);
		a(table, 1, 8);
		a(table, 1, 10);
	}

	internal static unsafe bwv* b(bwv* item) {
		kve((CString*)((byte*)item + 4));
		return item;
	}

	internal static unsafe fue* b(fue* item) {
		kve((CString*)((byte*)item + 4));
		return item;
	}

	internal static unsafe void a(fue* item) {
		kvk((CString*)((byte*)item + 4));
	}

	/// <summary>
	/// Runs kvk on the string at +4. If bit 0 of flags is set, it then passes the item itself to t.
	/// The same pointer is returned either way.
	/// </summary>
	internal static unsafe void* a(fue* item, uint flags) {
		kvk((CString*)((byte*)item + 4));
		if ((flags & 1u) != 0u)
			t((void*)item);
		return (void*)item;
	}

	internal static unsafe void* a(bwv* item, uint flags) {
		kvk((CString*)((byte*)item + 4));
		if ((flags & 1u) != 0u)
			t((void*)item);
		return (void*)item;
	}

	internal static unsafe void a(bwv* item) {
		kvk((CString*)((byte*)item + 4));
	}

	/// <summary>
	/// Assignment with a self-copy check, copying three strings and the ints at +16 and +24.
	/// </summary>
	internal static unsafe bte* c(bte* target, bte* source) {
		if (target == source)
			return target;
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		khw((CString*)((byte*)target + 20), (CString*)((byte*)source + 20));
		*(int*)((byte*)target + 24) = *(int*)((byte*)source + 24);
		return target;
	}

	internal static unsafe void a(bte* target, bte* source) {
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		khw((CString*)((byte*)target + 20), (CString*)((byte*)source + 20));
		*(int*)((byte*)target + 24) = *(int*)((byte*)source + 24);
	}

	/// <summary>
	/// Returns 1 only when all three strings compare equal under kio and both ints match.
	/// </summary>
	internal static unsafe int kxo(bte* left, bte* right) {
		if (kio((CString*)((byte*)left + 4), e((CSimpleStringT*)((byte*)right + 4))) == 0
			&& kio((CString*)((byte*)left + 8), e((CSimpleStringT*)((byte*)right + 8))) == 0
			&& kio((CString*)((byte*)left + 20), e((CSimpleStringT*)((byte*)right + 20))) == 0
			&& *(int*)((byte*)left + 24) == *(int*)((byte*)right + 24)
			&& *(int*)((byte*)left + 16) == *(int*)((byte*)right + 16)) {
			return 1;
		}
		return 0;
	}

	internal static unsafe int kxp(bte* left, bte* right) {
		return kxo(left, right) == 0 ? 1 : 0;
	}

	internal static unsafe e72* c(e72* target, e72* source) {
		if (target == source)
			return target;
		a(target, source);
		return target;
	}

	/// <summary>
	/// Copies two strings, then rebuilds each of the two string lists. Each target list is emptied
	/// first so old entries do not remain. Each source node is then walked with its next pointer in
	/// its first word and its string at node+8, and that string is appended. The list at +44 keeps
	/// its head at +48; the list at +16 keeps its head at +20.
	/// </summary>
	internal static unsafe void a(e72* target, e72* source) {
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		CStringList* firstList = (CStringList*)((byte*)target + 44);
		kfv(firstList);
		__POSITION* node = (__POSITION*)*(int*)((byte*)source + 48);
		while (node != null) {
			CStringList.a* item = (CStringList.a*)node;
			node = (__POSITION*)*(int*)node;
			b(firstList, (CString*)((byte*)item + 8));
		}
		CStringList* secondList = (CStringList*)((byte*)target + 16);
		kfv(secondList);
		node = (__POSITION*)*(int*)((byte*)source + 20);
		while (node != null) {
			CStringList.a* item = (CStringList.a*)node;
			node = (__POSITION*)*(int*)node;
			b(secondList, (CString*)((byte*)item + 8));
		}
		*(int*)((byte*)target + 72) = *(int*)((byte*)source + 72);
		*(int*)((byte*)target + 76) = *(int*)((byte*)source + 76);
	}

	/// <summary>
	/// Equal only when both strings, both ints at +72/+76 and both string lists match, the lists
	/// being checked by kxs.
	/// </summary>
	internal static unsafe int kxq(e72* left, e72* right) {
		if (kio((CString*)((byte*)left + 4), e((CSimpleStringT*)((byte*)right + 4))) == 0
			&& kio((CString*)((byte*)left + 8), e((CSimpleStringT*)((byte*)right + 8))) == 0
			&& *(int*)((byte*)left + 72) == *(int*)((byte*)right + 72)
			&& *(int*)((byte*)left + 76) == *(int*)((byte*)right + 76)
			&& kxs(left, right) != 0) {
			return 1;
		}
		return 0;
	}

	internal static unsafe int kxr(e72* left, e72* right) {
		return kxq(left, right) == 0 ? 1 : 0;
	}

	/// <summary>
	/// Compares both string lists element by element. A list only counts as matching if its count
	/// (list+12: +56 and +28) is equal, so different lengths give 0 without walking. Any pair for
	/// which kvs is nonzero returns 0 at once. Two empty lists match.
	/// </summary>
	internal static unsafe int kxs(e72* left, e72* right) {
		int firstMatches = 0;
		int secondMatches = 0;
		if (*(int*)((byte*)left + 56) == *(int*)((byte*)right + 56)) {
			__POSITION* own = (__POSITION*)*(int*)((byte*)left + 48);
			__POSITION* other = (__POSITION*)*(int*)((byte*)right + 48);
			while (other != null) {
				CStringList.a* otherItem = (CStringList.a*)other;
				other = (__POSITION*)*(int*)other;
				if (own == null) {
					at();
					break;
				}
				CStringList.a* ownItem = (CStringList.a*)own;
				own = (__POSITION*)*(int*)own;
				if (kvs((CString*)((byte*)ownItem + 8), e((CSimpleStringT*)((byte*)otherItem + 8))) != 0)
					return 0;
			}
			firstMatches = 1;
		}
		if (*(int*)((byte*)left + 28) == *(int*)((byte*)right + 28)) {
			__POSITION* own = (__POSITION*)*(int*)((byte*)left + 20);
			__POSITION* other = (__POSITION*)*(int*)((byte*)right + 20);
			while (other != null) {
				CStringList.a* otherItem = (CStringList.a*)other;
				other = (__POSITION*)*(int*)other;
				if (own == null) {
					at();
					break;
				}
				CStringList.a* ownItem = (CStringList.a*)own;
				own = (__POSITION*)*(int*)own;
				if (kvs((CString*)((byte*)ownItem + 8), e((CSimpleStringT*)((byte*)otherItem + 8))) != 0)
					return 0;
			}
			secondMatches = 1;
		}
		return (firstMatches != 0 && secondMatches != 0) ? 1 : 0;
	}

	internal static unsafe __POSITION* a(cz4* list, bwv* item) {
		return a((CPtrList*)list, (void*)item);
	}

	internal static unsafe __POSITION* a(ccv* list, fue* item) {
		return a((CPtrList*)list, (void*)item);
	}

	internal static unsafe void a(ccs* list) {
		koy((CPtrList*)list);
	}

	internal static unsafe void a(ccv* list) {
		koy((CPtrList*)list);
	}

	/// <summary>
	/// Returns the string in the node at *position and advances *position to the next node, so a
	/// loop ends when it becomes null. A null node goes to at().
	/// </summary>
	internal static unsafe CString* kfw(CStringList* list, __POSITION** position) {
		CStringList.a* node = (CStringList.a*)*(int*)position;
		if (node == null)
			at();
		*(int*)position = *(int*)node;
		return (CString*)((byte*)node + 8);
	}

	internal static unsafe avf* e(avf* target, avf* source) {
		if (target == source)
			return target;
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		khw((CString*)((byte*)target + 12), (CString*)((byte*)source + 12));
		khw((CString*)((byte*)target + 16), (CString*)((byte*)source + 16));
		return target;
	}

	internal static unsafe void c(avf* target, avf* source) {
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		khw((CString*)((byte*)target + 12), (CString*)((byte*)source + 12));
		khw((CString*)((byte*)target + 16), (CString*)((byte*)source + 16));
	}

	internal static unsafe int b(avf* left, avf* right) {
		if (kio((CString*)((byte*)left + 4), e((CSimpleStringT*)((byte*)right + 4))) == 0
			&& kio((CString*)((byte*)left + 8), e((CSimpleStringT*)((byte*)right + 8))) == 0
			&& kio((CString*)((byte*)left + 12), e((CSimpleStringT*)((byte*)right + 12))) == 0
			&& kio((CString*)((byte*)left + 16), e((CSimpleStringT*)((byte*)right + 16))) == 0) {
			return 1;
		}
		return 0;
	}

	internal static unsafe int a(avf* left, avf* right) {
		return b(left, right) == 0 ? 1 : 0;
	}

	internal static unsafe chr* e(chr* target, chr* source) {
		if (target == source)
			return target;
		c(target, source);
		return target;
	}

	internal static unsafe int a(chr* left, chr* right) {
		return b(left, right) == 0 ? 1 : 0;
	}

	/// <summary>
	/// Returns the element count kept at +12 of the list.
	/// </summary>
	internal static unsafe int kos(ro* list) {
		return *(int*)((byte*)list + 12);
	}

	/// <summary>
	/// Same advance-and-return step as kfw, for avf records in a ro list, without the null check.
	/// </summary>
	internal static unsafe avf* koo(ro* list, __POSITION** position) {
		ro.a* node = (ro.a*)*(int*)position;
		*(int*)position = *(int*)node;
		return (avf*)((byte*)node + 8);
	}

	internal static unsafe c9v* e(c9v* target, c9v* source) {
		if (target == source)
			return target;
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		khw((CString*)((byte*)target + 12), (CString*)((byte*)source + 12));
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
		return target;
	}

	internal static unsafe void c(c9v* target, c9v* source) {
		khw((CString*)((byte*)target + 4), (CString*)((byte*)source + 4));
		khw((CString*)((byte*)target + 8), (CString*)((byte*)source + 8));
		khw((CString*)((byte*)target + 12), (CString*)((byte*)source + 12));
		*(int*)((byte*)target + 16) = *(int*)((byte*)source + 16);
		*(int*)((byte*)target + 20) = *(int*)((byte*)source + 20);
	}

	internal static unsafe int b(c9v* left, c9v* right) {
		if (kio((CString*)((byte*)left + 4), e((CSimpleStringT*)((byte*)right + 4))) == 0
			&& kio((CString*)((byte*)left + 8), e((CSimpleStringT*)((byte*)right + 8))) == 0
			&& kio((CString*)((byte*)left + 12), e((CSimpleStringT*)((byte*)right + 12))) == 0
			&& *(int*)((byte*)left + 16) == *(int*)((byte*)right + 16)
			&& *(int*)((byte*)left + 20) == *(int*)((byte*)right + 20)) {
			return 1;
		}
		return 0;
	}

	internal static unsafe int a(c9v* left, c9v* right) {
		return b(left, right) == 0 ? 1 : 0;
	}

	internal static unsafe csu* e(csu* target, csu* source) {
		if (target == source)
			return target;
		c(target, source);
		return target;
	}

	internal static unsafe int a(csu* left, csu* right) {
		return b(left, right) == 0 ? 1 : 0;
	}

	internal static unsafe int kot(cp5* list) {
		return *(int*)((byte*)list + 12);
	}

	internal static unsafe c9v* koq(cp5* list, __POSITION** position) {
		cp5.a* node = (cp5.a*)*(int*)position;
		*(int*)position = *(int*)node;
		return (c9v*)((byte*)node + 8);
	}

	/// <summary>
	/// Returns 0 when the call raises the no-memory code, else 1. Other exception codes are not
	/// caught.
	/// </summary>
	internal static unsafe int e(e6f* item) {
		try {
			a((e4*)((byte*)item + 8));
		} catch when (Marshal.GetExceptionCode() == StatusNoMemory) {
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// A no-memory failure is handled by ay() instead of being reported, so the result is still 1.
	/// </summary>
	internal static unsafe int b(e6f* item) {
		try {
			c((e4*)((byte*)item + 8));
		} catch when (Marshal.GetExceptionCode() == StatusNoMemory) {
			ay();
		}
		return 1;
	}

	internal static unsafe int kxt(e6f* item, uint value) {
		return b(item);
	}

	internal static unsafe int a(e6f* item) {
		b((e4*)((byte*)item + 8));
		return 1;
	}

	internal static unsafe void b(dqb* item) {
		d((fl4*)item);
	}

	/// <summary>
	/// Compares only the low byte of the 16-bit field at +20.
	/// </summary>
	internal static unsafe int a(ba9* item, byte value) {
		return (byte)(*(ushort*)((byte*)item + 20)) == value ? 1 : 0;
	}

	internal static unsafe void a(ar8* item) {
		d((aak*)item);
	}

	/// <summary>
	/// Returns 1 only when the key is found and the entry's first string list (count at +56) is not
	/// empty.
	/// </summary>
	internal static unsafe int a(a6k* map, CString* key) {
		e72* entry = c(map, key);
		if (entry == null)
			return 0;
		return *(int*)((byte*)entry + 56) > 0 ? 1 : 0;
	}

	internal static unsafe void b(fl4* item) {
		*(int*)((byte*)item + 8) = 0;
	}

	internal static unsafe void b(aak* item) {
		*(int*)((byte*)item + 8) = 0;
	}

	internal static unsafe int b(bgk* item) {
		return *(int*)((byte*)item + 12) == 0 ? 1 : 0;
	}

	internal static unsafe void a(bt7* list, CString* text) {
		b(list, text);
	}

	/// <summary>
	/// Rebuilds text as each list string followed by the separator string at list+28. The separator
	/// also follows the last item, so items A, B with separator "," give "A,B,". An empty list
	/// leaves text empty.
	/// </summary>
	internal static unsafe void kxy(bt7* list, CString* text) {
		c((CSimpleStringT*)text);
		__POSITION* node = (__POSITION*)*(int*)((byte*)list + 4);
		while (node != null) {
			CStringList.a* item = (CStringList.a*)node;
			node = (__POSITION*)*(int*)node;
			a(text, (CSimpleStringT*)((byte*)item + 8));
			a(text, (CSimpleStringT*)((byte*)list + 28));
		}
	}

	/// <summary>
	/// Bubble sort: each pass calls a(list, i) on every adjacent pair, which reports whether it
	/// swapped them. Passes repeat until one makes no swap. With 0 or 1 elements the inner loop
	/// does not run.
	/// </summary>
	internal static unsafe void a(eve* list) {
		int swapped;
		do {
			swapped = 0;
			for (int i = 0; i < *(int*)((byte*)list + 8) - 1; i++)
				swapped |= a(list, i);
		} while (swapped != 0);
	}

	/// <summary>
	/// Assigns value into slot index of the CString array, or goes to at() if the index is out of
	/// range.
	/// </summary>
	internal static unsafe void a(d98* array, int index, CString* value) {
		if (index >= 0 && index < *(int*)((byte*)array + 8))
			khw((CString*)(((byte*)*(int*)((byte*)array + 4)) + index * 4), value);
		else
			at();
	}

	internal static unsafe CString* a(d98* array, int index) {
		if (index >= 0 && index < *(int*)((byte*)array + 8))
			return (CString*)(((byte*)*(int*)((byte*)array + 4)) + index * 4);
		at();
		return null;
	}

	/// <summary>
	/// Returns the last valid index (count − 1), which is -1 for an empty array.
	/// </summary>
	internal static unsafe int a(d98* array) {
		return *(int*)((byte*)array + 8) - 1;
	}

	internal static unsafe void a(bv6* list) {
		koy((CPtrList*)list);
	}

	internal static unsafe void a(ft* list) {
		koy((CPtrList*)list);
	}

	/// <summary>
	/// Assignment that returns target unchanged when it is the same object as source, so a record
	/// is never copied onto itself.
	/// </summary>
	internal static unsafe a56* b(a56* target, a56* source) {
		if (target == source)
			return target;
		a(target, source);
		return target;
	}
}
