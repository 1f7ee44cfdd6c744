/*
 * Supplies pointer-level helpers for checked iterators, several fixed-stride arrays and the
 * NetworkListPage property page. Checked iterators hold an owner word at offset 0 and a position
 * at offset 4, and comparing or measuring two of them requires both to share a nonzero owner. The
 * l1, ann and es4 arrays keep a buffer pointer at offset 4 and a count at offset 8, with 104-, 12-
 * and 100-byte elements. Their Serialize methods write or read the count, resize the array when
 * loading, and then pass the buffer to SerializeElements, which moves it through Ar.Records in
 * chunks. The cew routines treat each 8-byte entry as a CString followed by an int, copying
 * strings with khw and releasing them with kvk; 4-byte pointer ranges are filled word by word or
 * block-copied by a. The page handlers read state from fixed offsets in NetworkListPage, where a
 * holder pointer at 1516 and a mode word at 1472 together decide whether activation and
 * deactivation call i and h.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Resources;

internal unsafe partial class Module1
{
	/// <summary>
	/// Both iterators must carry the same nonzero owner word at offset 0, otherwise am() is called.
	/// The result is the byte gap between the positions at offset 4, shifted right by 3 with sign
	/// kept. Positions 0x1018 and 0x1000 give 24 &gt;&gt; 3 = 3, and swapping the arguments gives
	/// -3.
	/// </summary>
	internal static unsafe int IteratorDistance(a74* self, a74* other)
	{
		uint owner = (*(uint*)self);
		int hasOwner;
		if (owner != 0U) { hasOwner = 1; } else { hasOwner = 0; }
		// hasOwner is tested first, so an iterator whose owner word is zero fails the check even
		// when the other iterator's owner is also zero.
		if ((hasOwner == 0) || (((byte)((owner == (*(uint*)other)) ? 1 : 0)) == 0))
			am();
		return ((*(int*)(((byte*)self) + 4)) - (*(int*)(((byte*)other) + 4))) >> 3;
	}


	/// <summary>
	/// Uses the same owner check as IteratorDistance, then returns true when the positions at
	/// offset 4 differ. Once the check passes, IteratorEqual below returns exactly the opposite.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorNotEqual(a74* self, a74* other)
	{
		uint owner = (*(uint*)self);
		int hasOwner;
		if (owner != 0U) { hasOwner = 1; } else { hasOwner = 0; }
		if ((hasOwner == 0) || (((byte)((owner == (*(uint*)other)) ? 1 : 0)) == 0))
			am();
		return ((byte)((((((*(int*)(((byte*)self) + 4)) == (*(int*)(((byte*)other) + 4))) ? 1 : 0)) == 0) ? 1 : 0)) != 0;
	}


	/// <summary>
	/// The owner word is zeroed before validation. The check needs a non-null container and a
	/// position inside the closed range from the container's word at offset 12 to its word at
	/// offset 16, so the end position itself is accepted. Only after the check are the container's
	/// first word and the position stored.
	/// </summary>
	internal static unsafe ant* InitIterator(ant* self, CWnd** position, c3c* container)
	{
		(*(uint*)self) = 0U;
		if ((container == null) || (*(uint*)(((byte*)container) + 12)) > ((uint)position) || !(((uint)position) <= (*(uint*)(((byte*)container) + 16))))
			am();
		(*(uint*)self) = *(uint*)container;
		(*(uint*)(((byte*)self) + 4)) = (uint)position;
		return self;
	}


	/// <summary>
	/// Uses the same owner rule as the a74 overload, but the byte gap is shifted by 2, so positions
	/// 0x2010 and 0x2000 are 4 elements apart.
	/// </summary>
	internal static unsafe int IteratorDistance(ant* self, ant* other)
	{
		uint owner = (*(uint*)self);
		int hasOwner;
		if (owner != 0U) { hasOwner = 1; } else { hasOwner = 0; }
		if ((hasOwner == 0) || (((byte)((owner == (*(uint*)other)) ? 1 : 0)) == 0))
			am();
		return ((*(int*)(((byte*)self) + 4)) - (*(int*)(((byte*)other) + 4))) >> 2;
	}

	/// <summary>
	/// Clears only the owner word at offset 0 and leaves every other byte of the iterator as it
	/// was. The three overloads that follow do the same for their own types.
	/// </summary>
	internal static unsafe e2a* ResetIterator(e2a* self)
	{
		(*(uint*)self) = 0U;
		return self;
	}

	internal static unsafe m7* ResetIterator(m7* self)
	{
		(*(uint*)self) = 0U;
		return self;
	}

	internal static unsafe abf* ResetIterator(abf* self)
	{
		(*(uint*)self) = 0U;
		return self;
	}

	internal static unsafe bxk* ResetIterator(bxk* self)
	{
		(*(uint*)self) = 0U;
		return self;
	}

	/// <summary>
	/// 0x1FFFFFFF entries at the 8-byte stride of cew, whose ranges take axa as allocator, stays
	/// below 2^32 bytes.
	/// </summary>
	internal static unsafe uint MaxSize(axa* self)
	{
		return 0x1FFFFFFF;
	}

	/// <summary>
	/// dfq is the allocator type for 4-byte CWnd* ranges, and 0x3FFFFFFF entries of 4 bytes
	/// likewise stays below 2^32 bytes.
	/// </summary>
	internal static unsafe uint MaxSize(dfq* self)
	{
		return 0x3FFFFFFF;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IteratorEqual(a74* self, a74* other)
	{
		uint owner = (*(uint*)self);
		int hasOwner;
		if (owner != 0U) { hasOwner = 1; } else { hasOwner = 0; }
		if ((hasOwner == 0) || (((byte)((owner == (*(uint*)other)) ? 1 : 0)) == 0))
			am();
		return ((byte)(((*(int*)(((byte*)self) + 4)) == (*(int*)(((byte*)other) + 4))) ? 1 : 0)) != 0;
	}

	/// <summary>
	/// bud is reinterpreted as a74 and bqz as ant before the call to a, so both overloads depend on
	/// sharing those layouts. Each returns the same pointer it was given.
	/// </summary>
	internal static unsafe bud* AdvanceIterator(bud* self, int offset)
	{
		a((a74*)self, offset);
		return self;
	}

	internal static unsafe bqz* AdvanceIterator(bqz* self, int offset)
	{
		a((ant*)self, offset);
		return self;
	}

	internal static unsafe int GetCount(l1* self)
	{
		return *(int*)(((byte*)self) + 8);
	}

	/// <summary>
	/// Resizes to zero through a. Every resize call in this file passes -1 as its last argument.
	/// </summary>
	internal static unsafe void RemoveAll(l1* self)
	{
		a(self, 0, -1);
	}

	/// <summary>
	/// Elements are 104 bytes apart, so index 2 maps to the buffer address plus 208. An index below
	/// 0, or at or past the count, calls at() and returns null. ElementAt below computes the same
	/// address under the same rule.
	/// </summary>
	internal static unsafe fle* GetAt(l1* self, int index)
	{
		if ((index >= 0) && (index < (*(int*)(((byte*)self) + 8))))
			return (fle*)((index * 104) + (*(int*)(((byte*)self) + 4)));
		at();
		return null;
	}

	internal static unsafe fle* ElementAt(l1* self, int index)
	{
		if ((index >= 0) && (index < (*(int*)(((byte*)self) + 8))))
			return (fle*)((index * 104) + (*(int*)(((byte*)self) + 4)));
		at();
		return null;
	}

	/// <summary>
	/// The new slot is the current count, so an array of 3 stores the element at index 3 and
	/// returns 3. SetAtGrow performs the growth.
	/// </summary>
	internal static unsafe int Add(l1* self, fle* element)
	{
		int index = (*(int*)(((byte*)self) + 8));
		SetAtGrow(self, index, element);
		return index;
	}

	/// <summary>
	/// Appending an array to itself is rejected through at(). After the resize to the combined
	/// count, the buffer pointer at offset 4 is read again for the copy target, so the existing
	/// elements stay in front. With counts 3 and 2 the array grows to 5, the new elements land at
	/// indexes 3 and 4, and 3 is returned.
	/// </summary>
	internal static unsafe int Append(l1* self, l1* source)
	{
		if (self == source)
			at();
		int start;
		int count = (*(int*)(((byte*)self) + 8));
		start = count;
		a(self, count + (*(int*)(((byte*)source) + 8)), -1);
		CopyElements((fle*)((start * 104) + (*(int*)(((byte*)self) + 4))), (fle*)(*(int*)(((byte*)source) + 4)), (*(int*)(((byte*)source) + 8)));
		return start;
	}

	/// <summary>
	/// When bit 0 of the archive word at offset 24 is clear, the count is written first. When it is
	/// set, a count is read with e and the array is resized to it. The buffer and count handed to
	/// SerializeElements are read after that resize.
	/// </summary>
	internal static unsafe void Serialize(l1* self, CArchive* archive)
	{
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
			a(archive, (uint)(*(int*)(((byte*)self) + 8)));
		else
		{
			uint count = e(archive);
			a(self, ((int)count), -1);
		}
		SerializeElements(archive, (fle*)(*(int*)(((byte*)self) + 4)), (*(int*)(((byte*)self) + 8)));
	}

	internal static unsafe int GetCount(ann* self)
	{
		return *(int*)(((byte*)self) + 8);
	}

	/// <summary>
	/// ann elements are 12 bytes, so index 4 maps to the buffer plus 48. Out-of-range indexes call
	/// at() and return null.
	/// </summary>
	internal static unsafe dtn* GetAt(ann* self, int index)
	{
		if ((index >= 0) && (index < (*(int*)(((byte*)self) + 8))))
			return (dtn*)((index * 12) + (*(int*)(((byte*)self) + 4)));
		at();
		return null;
	}

	internal static unsafe void Serialize(ann* self, CArchive* archive)
	{
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
			a(archive, (uint)(*(int*)(((byte*)self) + 8)));
		else
		{
			uint count = e(archive);
			a(self, ((int)count), -1);
		}
		SerializeElements(archive, (dtn*)(*(int*)(((byte*)self) + 4)), (*(int*)(((byte*)self) + 8)));
	}

	/// <summary>
	/// es4 elements are 100 bytes, so index 3 maps to the buffer plus 300.
	/// </summary>
	internal static unsafe eak* GetAt(es4* self, int index)
	{
		if ((index >= 0) && (index < (*(int*)(((byte*)self) + 8))))
			return (eak*)((index * 100) + (*(int*)(((byte*)self) + 4)));
		at();
		return null;
	}

	/// <summary>
	/// Follows the same pattern as l1, except that the resize on loading goes through b rather than
	/// a.
	/// </summary>
	internal static unsafe void Serialize(es4* self, CArchive* archive)
	{
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
			a(archive, (uint)(*(int*)(((byte*)self) + 8)));
		else
		{
			uint count = e(archive);
			b(self, ((int)count), -1);
		}
		SerializeElements(archive, (eak*)(*(int*)(((byte*)self) + 4)), (*(int*)(((byte*)self) + 8)));
	}

	internal static unsafe cew* UninitializedCopy(cew* first, cew* last, cew* dest)
	{
		cew* current;
		long offset;
		// The end pointer is computed before the loop, so an empty range returns dest. Each 8-byte
		// entry is a CString copied by khw, followed by a 4-byte int.
		cew* result = (cew*)(((byte*)dest) + (((((byte*)last) - ((byte*)first)) >> 3) * 8));
		current = first;
		if (first != last)
		{
			// The distance from source to destination is fixed, so current + offset addresses the
			// destination entry paired with current. Copying three entries returns dest + 24.
			offset = ((byte*)dest) - ((byte*)first);
			do
			{
				khw((CString*)(((byte*)current) + offset), (CString*)current);
				(*(int*)(((byte*)current) + offset + 4)) = (*(int*)(((byte*)current) + 4));
				current = (cew*)(((byte*)current) + 8);
			} while (current != last);
		}
		return result;
	}

	/// <summary>
	/// The count is the byte span shifted right by 2. The whole block is copied in one call to a,
	/// which gets the same byte count as destination size and source size. An empty range skips the
	/// call and returns dest.
	/// </summary>
	internal static unsafe CWnd** UninitializedCopy(CWnd** first, CWnd** last, CWnd** dest)
	{
		int byteCount;
		int count = (int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	internal static unsafe void DestroyRange(cew* first, cew* last, axa* allocator)
	{
		// kvk releases each entry's CString in order from first up to, but not including, last.
		cew* current = first;
		if (first != last)
			do
			{
				kvk((CString*)current);
				current = (cew*)(((byte*)current) + 8);
			} while (current != last);
	}

	internal static unsafe void DestroyRange(CWnd** first, CWnd** last, dfq* allocator)
	{
	}

	/// <summary>
	/// Writes the 4-byte value into count consecutive slots. A count of 0 writes nothing, and
	/// otherwise the loop ends when the unsigned counter reaches 0.
	/// </summary>
	internal static unsafe void UninitializedFill(CWnd** dest, uint count, CWnd** value, dfq* allocator)
	{
		CWnd** current;
		uint remaining = count;
		current = dest;
		if (0 < count)
			do
			{
				(*(uint*)current) = (*(uint*)value);
				remaining -= (uint)1;
				current = ((CWnd**)(((byte*)current) + 4));
			} while (remaining > 0);
	}

	internal static unsafe void FillRange(cew* first, cew* last, cew* value)
	{
		cew* current = first;
		if (first != last)
		{
			// valueSecond points at the int half of the value entry and is computed only once.
			// Every entry in the range then gets a khw copy of the value's CString and that int.
			cew* valueSecond = (cew*)(((byte*)value) + 4);
			do
			{
				khw((CString*)current, (CString*)value);
				(*(int*)(((byte*)current) + 4)) = (*(int*)valueSecond);
				current = (cew*)(((byte*)current) + 8);
			} while (current != last);
		}
	}

	/// <summary>
	/// Copies from the back, stepping current down before each copy. A destination that overlaps
	/// the source at a higher address therefore reads each source entry before it is overwritten.
	/// The result is destEnd minus 8 bytes per entry, so two entries give destEnd - 16.
	/// </summary>
	internal static unsafe cew* CopyBackward(cew* first, cew* last, cew* destEnd)
	{
		cew* current;
		long offset;
		cew* result = (cew*)(((byte*)destEnd) - (((((byte*)last) - ((byte*)first)) >> 3) << 3));
		current = last;
		if (first != last)
		{
			offset = ((byte*)destEnd) - ((byte*)last);
			do
			{
				current = (cew*)(((byte*)current) - 8);
				khw((CString*)(((byte*)current) + offset), (CString*)current);
				(*(int*)(((byte*)current) + offset + 4)) = (*(int*)(((byte*)current) + 4));
			} while (current != first);
		}
		return result;
	}

	/// <summary>
	/// Returns self unchanged and reads nothing from source.
	/// </summary>
	internal static unsafe ffi* InitAllocator(ffi* self, axa* source)
	{
		return self;
	}

	/// <summary>
	/// Performs the same single block copy through a as the three-argument CWnd** overload.
	/// </summary>
	internal static unsafe CWnd** UninitializedCopy(cwa* container, CWnd** first, CWnd** last, CWnd** dest)
	{
		int byteCount;
		uint count = (uint)(int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = (int)count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	/// <summary>
	/// Stores the same 4-byte value into every slot from first up to last, and does nothing for an
	/// empty range.
	/// </summary>
	internal static unsafe void FillRange(CWnd** first, CWnd** last, CWnd** value)
	{
		CWnd** current = first;
		if (first != last)
			do
			{
				(*(uint*)current) = (*(uint*)value);
				current = ((CWnd**)(((byte*)current) + 4));
			} while (current != last);
	}

	/// <summary>
	/// The target starts byteCount bytes before destEnd and is returned. Three pointers give 12
	/// bytes, so the copy begins at destEnd - 12.
	/// </summary>
	internal static unsafe CWnd** CopyBackward(CWnd** first, CWnd** last, CWnd** destEnd)
	{
		int byteCount;
		CWnd** result;
		int count = (int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = count * 4;
		result = (CWnd**)(((byte*)destEnd) - byteCount);
		if (count > 0)
			a((void*)result, (uint)byteCount, (void*)first, (uint)byteCount);
		return result;
	}

	internal static unsafe ffi* InitAllocator(ffi* self, dfq* source)
	{
		return self;
	}

	/// <summary>
	/// A negative index calls at(). An index at or past the count first grows the array to index +
	/// 1, so count 3 and index 5 give 6 elements. The element is then assigned at index 5 through
	/// a.
	/// </summary>
	internal static unsafe void SetAtGrow(l1* self, int index, fle* element)
	{
		if (index < 0)
			at();
		if (index >= (*(int*)(((byte*)self) + 8)))
			a(self, index + 1, -1);
		a((fle*)((index * 104) + (*(int*)(((byte*)self) + 4))), element);
	}

	/// <summary>
	/// A count of 0 returns before the null check, so null buffers are accepted then. Otherwise
	/// each 104-byte element is assigned through a, and the target is captured before dest moves
	/// on.
	/// </summary>
	internal static unsafe void CopyElements(fle* dest, fle* source, int count)
	{
		if (count != 0)
		{
			if ((dest == null) || (source == null))
				at();
			do
			{
				count--;
				fle* target = dest;
				dest = (fle*)(((byte*)dest) + 104);
				a(target, source);
				source = (fle*)(((byte*)source) + 104);
			} while (count != 0);
		}
	}

	/// <summary>
	/// A nonzero count with a null buffer calls at(). A count of 0 passes even with a null buffer.
	/// </summary>
	internal static unsafe void SerializeElements(CArchive* archive, fle* elements, int count)
	{
		if ((count != 0) && (elements == null))
			at();
		uint remaining;
		uint chunk;
		uint byteCount;
		fle* current;
		// Bit 0 of the archive word at offset 24 selects the branch: clear stores, set loads and
		// checks the length. Each record goes with its name's text, not the CString pointer.
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					// A chunk is capped at 20648881 records because 20648881 × 104 = 2147483624
					// still fits in a signed 32-bit int, while one more record would not. Five
					// records go as a single chunk of 520 bytes.
					if (remaining < 20648881)
						chunk = remaining;
					else
						chunk = 20648881;
					byteCount = chunk * 104;
					Ar.Records(archive, current, chunk, 104, 8);
					remaining -= chunk;
					current = (fle*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
		else
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					if (remaining < 20648881)
						chunk = remaining;
					else
						chunk = 20648881;
					byteCount = chunk * 104;
					// When loading, a short transfer, where Ar.Records returns fewer bytes than
					// the chunk holds, calls a(3, null) and leaves the loop, so no later chunk is
					// read.
					if (Ar.Records(archive, current, chunk, 104, 8) != byteCount)
					{
						a(3, (sbyte*)null);
						break;
					}
					remaining -= chunk;
					current = (fle*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
	}

	internal static unsafe void SerializeElements(CArchive* archive, dtn* elements, int count)
	{
		if ((count != 0) && (elements == null))
			at();
		uint remaining;
		uint chunk;
		uint byteCount;
		dtn* current;
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					// The cap keeps 178956970 × 12 = 2147483640 bytes inside the signed 32-bit
					// range.
					if (remaining < 178956970)
						chunk = remaining;
					else
						chunk = 178956970;
					byteCount = chunk * 12;
					Ar.Records(archive, current, chunk, 12, 8);
					remaining -= chunk;
					current = (dtn*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
		else
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					if (remaining < 178956970)
						chunk = remaining;
					else
						chunk = 178956970;
					byteCount = chunk * 12;
					if (Ar.Records(archive, current, chunk, 12, 8) != byteCount)
					{
						a(3, (sbyte*)null);
						break;
					}
					remaining -= chunk;
					current = (dtn*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
	}

	internal static unsafe void SerializeElements(CArchive* archive, eak* elements, int count)
	{
		if ((count != 0) && (elements == null))
			at();
		uint remaining;
		uint chunk;
		uint byteCount;
		eak* current;
		if ((1 & (*(int*)(((byte*)archive) + 24))) == 0)
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					// The cap keeps 21474836 × 100 = 2147483600 bytes inside the signed 32-bit
					// range.
					if (remaining < 21474836)
						chunk = remaining;
					else
						chunk = 21474836;
					byteCount = chunk * 100;
					Ar.Records(archive, current, chunk, 100, 8);
					remaining -= chunk;
					current = (eak*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
		else
		{
			remaining = (uint)count;
			current = elements;
			if ((uint)count > 0)
				do
				{
					if (remaining < 21474836)
						chunk = remaining;
					else
						chunk = 21474836;
					byteCount = chunk * 100;
					if (Ar.Records(archive, current, chunk, 100, 8) != byteCount)
					{
						a(3, (sbyte*)null);
						break;
					}
					remaining -= chunk;
					current = (eak*)(((byte*)current) + byteCount);
				} while (remaining > 0);
		}
	}

	/// <summary>
	/// Reads the stored pointer from the iterator slot as a 32-bit value.
	/// </summary>
	internal static unsafe cew* Unchecked(cew** iterator)
	{
		return (cew*)*(int*)iterator;
	}

	/// <summary>
	/// These tag functions return self or a default value of their tag type. Each tagged overload
	/// below computes the same result as its plain form with the same name.
	/// </summary>
	internal static unsafe j2* IteratorCategory(j2* self, cew** first, cew** last)
	{
		return self;
	}

	internal static unsafe ey7 PointerCategory(cew** first, cew** last)
	{
		return default(ey7);
	}

	internal static unsafe cew* UninitializedCopy(cew* first, cew* last, cew* dest, j2 category, ey7 pointerTag, cvz rangeTag)
	{
		cew* current;
		long offset;
		cew* result = (cew*)(((byte*)dest) + (((((byte*)last) - ((byte*)first)) >> 3) * 8));
		current = first;
		if (first != last)
		{
			offset = ((byte*)dest) - ((byte*)first);
			do
			{
				khw((CString*)(((byte*)current) + offset), (CString*)current);
				(*(int*)(((byte*)current) + offset + 4)) = (*(int*)(((byte*)current) + 4));
				current = (cew*)(((byte*)current) + 8);
			} while (current != last);
		}
		return result;
	}

	internal static unsafe CWnd** Unchecked(CWnd*** iterator)
	{
		return (CWnd**)*(int*)iterator;
	}

	internal static unsafe j2* IteratorCategory(j2* self, CWnd*** first, CWnd*** last)
	{
		return self;
	}

	internal static unsafe dq5 PointerCategory(CWnd*** first, CWnd*** last)
	{
		return default(dq5);
	}

	internal static unsafe CWnd** UninitializedCopy(CWnd** first, CWnd** last, CWnd** dest, j2 category, dq5 pointerTag, cvz rangeTag)
	{
		int byteCount;
		int count = (int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	/// <summary>
	/// Advances first itself instead of using a separate cursor, releasing each CString with kvk.
	/// </summary>
	internal static unsafe void DestroyRange(cew* first, cew* last, axa* allocator, ey7 pointerTag)
	{
		if (first != last)
			do
			{
				kvk((CString*)first);
				first = (cew*)(((byte*)first) + 8);
			} while (first != last);
	}

	internal static unsafe void DestroyRange(CWnd** first, CWnd** last, dfq* allocator, dq5 pointerTag)
	{
	}

	internal static unsafe void UninitializedFill(CWnd** dest, uint count, CWnd** value, dfq* allocator, dq5 pointerTag, cvz rangeTag)
	{
		CWnd** current;
		uint remaining = count;
		current = dest;
		if (0 < count)
			do
			{
				(*(uint*)current) = (*(uint*)value);
				remaining -= (uint)1;
				current = ((CWnd**)(((byte*)current) + 4));
			} while (remaining > 0);
	}

	/// <summary>
	/// Works like FillRange, but steps first directly through the range.
	/// </summary>
	internal static unsafe void FillRangeUnchecked(cew* first, cew* last, cew* value)
	{
		if (first != last)
		{
			cew* valueSecond = (cew*)(((byte*)value) + 4);
			do
			{
				khw((CString*)first, (CString*)value);
				(*(int*)(((byte*)first) + 4)) = (*(int*)valueSecond);
				first = (cew*)(((byte*)first) + 8);
			} while (first != last);
		}
	}

	internal static unsafe dvy PointerCategory(cew** iterator)
	{
		return default(dvy);
	}

	internal static unsafe cew* CopyBackward(cew* first, cew* last, cew* destEnd, j2 category, dvy pointerTag, cvz rangeTag)
	{
		cew* current;
		long offset;
		cew* result = (cew*)(((byte*)destEnd) - (((((byte*)last) - ((byte*)first)) >> 3) << 3));
		current = last;
		if (first != last)
		{
			offset = ((byte*)destEnd) - ((byte*)last);
			do
			{
				current = (cew*)(((byte*)current) - 8);
				khw((CString*)(((byte*)current) + offset), (CString*)current);
				(*(int*)(((byte*)current) + offset + 4)) = (*(int*)(((byte*)current) + 4));
			} while (current != first);
		}
		return result;
	}

	internal static unsafe CWnd** UninitializedCopy(CWnd** first, CWnd** last, CWnd** dest, dfq* allocator)
	{
		int byteCount;
		uint count = (uint)(int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = (int)count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	internal static unsafe void FillRangeUnchecked(CWnd** first, CWnd** last, CWnd** value)
	{
		if (first != last)
			do
			{
				(*(uint*)first) = (*(uint*)value);
				first = ((CWnd**)(((byte*)first) + 4));
			} while (first != last);
	}

	internal static unsafe dvy PointerCategory(CWnd*** iterator)
	{
		return default(dvy);
	}

	internal static unsafe CWnd** CopyBackward(CWnd** first, CWnd** last, CWnd** destEnd, j2 category, dvy pointerTag, cvz rangeTag)
	{
		int byteCount;
		CWnd** result;
		int count = (int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = count * 4;
		result = (CWnd**)(((byte*)destEnd) - byteCount);
		if (count > 0)
			a((void*)result, (uint)byteCount, (void*)first, (uint)byteCount);
		return result;
	}

	/// <summary>
	/// Copies the CString with khw and the int at offset 4, then returns self so calls can be
	/// chained.
	/// </summary>
	internal static unsafe cew* Assign(cew* self, cew* source)
	{
		khw((CString*)self, (CString*)source);
		(*(int*)(((byte*)self) + 4)) = (*(int*)(((byte*)source) + 4));
		return self;
	}

	internal static unsafe void Destroy(axa* allocator, cew* element)
	{
		kvk((CString*)element);
	}

	internal static unsafe cew* Unchecked(cew** iterator, dzl tag)
	{
		return (cew*)*(int*)iterator;
	}

	/// <summary>
	/// Copies front to back and returns the position just past the last entry written, so two
	/// entries return dest + 16.
	/// </summary>
	internal static unsafe cew* CopyForward(cew* first, cew* last, cew* dest, bqj category, ey7 pointerTag, cvz rangeTag)
	{
		if (first != last)
			do
			{
				khw((CString*)dest, (CString*)first);
				(*(int*)(((byte*)dest) + 4)) = (*(int*)(((byte*)first) + 4));
				dest = (cew*)(((byte*)dest) + 8);
				first = (cew*)(((byte*)first) + 8);
			} while (first != last);
		return dest;
	}

	internal static unsafe CWnd** Unchecked(CWnd*** iterator, dzl tag)
	{
		return (CWnd**)*(int*)iterator;
	}

	internal static unsafe void FillCount(CWnd** dest, uint count, CWnd** value)
	{
		CWnd** current;
		uint remaining = count;
		current = dest;
		if (0 < count)
			do
			{
				(*(uint*)current) = (*(uint*)value);
				remaining -= (uint)1;
				current = ((CWnd**)(((byte*)current) + 4));
			} while (remaining > 0);
	}

	internal static unsafe cew* CopyBackward(cew* first, cew* last, cew* destEnd, j2 category, ey7 pointerTag, cvz rangeTag)
	{
		cew* current;
		long offset;
		cew* result = (cew*)(((byte*)destEnd) - (((((byte*)last) - ((byte*)first)) >> 3) << 3));
		current = last;
		if (first != last)
		{
			offset = ((byte*)destEnd) - ((byte*)last);
			do
			{
				current = (cew*)(((byte*)current) - 8);
				khw((CString*)(((byte*)current) + offset), (CString*)current);
				(*(int*)(((byte*)current) + offset + 4)) = (*(int*)(((byte*)current) + 4));
			} while (current != first);
		}
		return result;
	}

	internal static unsafe CWnd** UninitializedCopy(CWnd** first, CWnd** last, CWnd** dest, dfq* allocator, dvy pointerTag, cvz rangeTag)
	{
		int byteCount;
		uint count = (uint)(int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = (int)count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	internal static unsafe CWnd** CopyBackward(CWnd** first, CWnd** last, CWnd** destEnd, j2 category, dq5 pointerTag, cvz rangeTag)
	{
		int byteCount;
		CWnd** result;
		int count = (int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = count * 4;
		result = (CWnd**)(((byte*)destEnd) - byteCount);
		if (count > 0)
			a((void*)result, (uint)byteCount, (void*)first, (uint)byteCount);
		return result;
	}

	internal static unsafe void Destruct(cew* self)
	{
		kvk((CString*)self);
	}

	/// <summary>
	/// kvk runs on the CString at offset 0. t is called on self only when bit 0 of flags is set,
	/// and self is returned in both cases.
	/// </summary>
	internal static unsafe void* ScalarDelete(cew* self, uint flags)
	{
		kvk((CString*)self);
		if ((flags & 1) != 0)
			t((void*)self);
		return (void*)self;
	}

	internal static unsafe j2* IteratorCategory(j2* self, CWnd*** iterator)
	{
		return self;
	}

	internal static unsafe void FillCount(CWnd** dest, uint count, CWnd** value, j2 category, cvz rangeTag)
	{
		CWnd** current;
		uint remaining = count;
		current = dest;
		if (0 < count)
			do
			{
				(*(uint*)current) = (*(uint*)value);
				remaining -= (uint)1;
				current = ((CWnd**)(((byte*)current) + 4));
			} while (remaining > 0);
	}

	/// <summary>
	/// Moves last and destEnd back together before each copy. The final destEnd, which is the start
	/// of the copied block, is returned.
	/// </summary>
	internal static unsafe cew* CopyBackward(cew* first, cew* last, cew* destEnd, bqj category, ey7 pointerTag, cvz rangeTag)
	{
		if (first != last)
			do
			{
				last = (cew*)(((byte*)last) - 8);
				destEnd = (cew*)(((byte*)destEnd) - 8);
				khw((CString*)destEnd, (CString*)last);
				(*(int*)(((byte*)destEnd) + 4)) = (*(int*)(((byte*)last) + 4));
			} while (last != first);
		return destEnd;
	}

	/// <summary>
	/// Performs the same single block copy as UninitializedCopy and returns dest plus the byte
	/// count.
	/// </summary>
	internal static unsafe CWnd** UninitializedMove(CWnd** first, CWnd** last, CWnd** dest, dfq* allocator)
	{
		int byteCount;
		uint count = (uint)(int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = (int)count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	internal static unsafe void FillCount(CWnd** dest, uint count, CWnd** value, cvz rangeTag)
	{
		if (0 < count)
			do
			{
				(*(uint*)dest) = (*(uint*)value);
				count -= (uint)1;
				dest = ((CWnd**)(((byte*)dest) + 4));
			} while (count > 0);
	}

	internal static unsafe CWnd** UninitializedCopy(CWnd** first, CWnd** last, CWnd** dest, dfq* allocator, dq5 pointerTag, cvz rangeTag)
	{
		int byteCount;
		uint count = (uint)(int)((((byte*)last) - ((byte*)first)) >> 2);
		byteCount = (int)count * 4;
		void* result = (void*)(((byte*)dest) + byteCount);
		if (count > 0)
			a((void*)dest, (uint)byteCount, (void*)first, (uint)byteCount);
		return (CWnd**)result;
	}

	/// <summary>
	/// The window handle is read from offset 32. end goes into the high 16 bits and start into the
	/// low 16, so start 2 and end 5 give 0x00050002. Only the low 16 bits of each value survive, so
	/// -1 becomes 0xFFFF.
	/// </summary>
	internal static unsafe int SetEditSelection(CComboBox* self, int start, int end)
	{
		return a(*(int*)(((byte*)self) + 32), 322u, 0u, ((ushort)end << 16) | ((ushort)start));
	}

	internal static unsafe int GetItemCount(ScanHolder* self)
	{
		// The holder keeps a range of 4-byte entries whose start is at offset 196 and end at
		// offset 200. The count is their byte gap shifted right by 2, so 20 bytes give 5.
		return ((*(int*)(((byte*)self) + 184 + 16)) - (*(int*)(((byte*)self) + 184 + 12))) >> 2;
	}

	internal static unsafe void SetName(b09* self, CString* name)
	{
		// Assigns through khw into the CString at offset 456 of the b09 object.
		khw((CString*)(((byte*)self) + 456), name);
	}

	internal static unsafe void SetValue(NetworkListControl* self, int value)
	{
		(*(int*)(((byte*)self) + 460)) = value;
	}

	internal static unsafe void SetFirstValue(ConnectCommandWindow* self, int value)
	{
		(*(int*)(((byte*)self) + 204)) = value;
	}

	internal static unsafe void SetSecondValue(ConnectCommandWindow* self, int value)
	{
		(*(int*)(((byte*)self) + 208)) = value;
	}

	internal static unsafe int GetMode(NetworkListPage* self)
	{
		// The mode word at 1472 chooses the branch taken in OnSetActive and OnKillActive.
		return (*(int*)(((byte*)self) + 1472));
	}

	internal static unsafe NetworkListPage.a GetSelection(NetworkListPage* self)
	{
		// The selection is stored at 1468 as a plain int and cast to NetworkListPage.a on the way
		// out and back to int on the way in.
		return (NetworkListPage.a)(*(int*)(((byte*)self) + 1468));
	}

	internal static unsafe void SetSelection(NetworkListPage* self, NetworkListPage.a value)
	{
		(*(int*)(((byte*)self) + 1468)) = ((int)value);
	}

	internal static unsafe int IsFirstSelection(NetworkListPage* self)
	{
		// Returns 1 only when the stored selection is exactly 1, and returns 0 for every other
		// value.
		return ((*(int*)(((byte*)self) + 1468)) == 1) ? 1 : 0;
	}

	/// <summary>
	/// Allocates 1808 bytes through e. A null allocation yields a null instance without calling v.
	/// constructed stays false only if construction throws, and in that case the finally block
	/// passes aq and the raw memory to a before the exception continues.
	/// </summary>
	internal static unsafe cvg* CreateObject()
	{
		NetworkListPage* memory = (NetworkListPage*)e((uint)1808);
		bool constructed = false;
		NetworkListPage* instance;
		try
		{
			if (memory != null)
				instance = v(memory);
			else
				instance = null;
			constructed = true;
		}
		finally
		{
			if (!constructed)
				a((delegate*<void*, void>)(&aq), (void*)memory);
		}
		return (cvg*)instance;
	}

	internal static unsafe acv* GetRuntimeClass()
	{
		return byt();
	}

	internal static unsafe void DoDataExchange(NetworkListPage* self, fsw* exchange)
	{
		// Each call binds a control id to a member at a fixed offset. The combo at 176 and the
		// list at 660 are the same members the handlers below use.
		a(exchange, 4102, (CWnd*)(((byte*)self) + 176));
		a(exchange, 4099, (CWnd*)(((byte*)self) + 324));
		a(exchange, 4101, (CWnd*)(((byte*)self) + 576));
		a(exchange, 4106, (CWnd*)(((byte*)self) + 408));
		a(exchange, 4104, (CWnd*)(((byte*)self) + 660));
		a(exchange, 4105, (CWnd*)(((byte*)self) + 1208));
		a(exchange, 4103, (CWnd*)(((byte*)self) + 1124));
		a(exchange, 4100, (CWnd*)(((byte*)self) + 1292));
	}

	internal static unsafe eyf* GetMessageMap(NetworkListPage* self)
	{
		return bao();
	}

	internal static unsafe int OnCreate(NetworkListPage* self, bnc* createInfo)
	{
		// ~(-1) is 0, so the result is 0 when k returns anything other than -1, and -1 when it
		// returns -1.
		int result = -1;
		if (k((CWnd*)self) != -1)
			result = ~result;
		return result;
	}

	internal static unsafe void OnDestroy(NetworkListPage* self)
	{
		// klx runs first. The holder pointer at 1516 is used only when nonzero: h runs on it, then
		// b is called with the holder re-read from the field and the page. kfh always runs last.
		klx(self);
		uint handle = (uint)(*(int*)(((byte*)self) + 1516));
		if (handle != ((uint)0))
		{
			h((ScanHolder*)handle);
			b((ScanHolder*)*(int*)(((byte*)self) + 1516), (CWnd*)self);
		}
		kfh((BasePage*)self);
	}

	internal static unsafe int OnSetActive(NetworkListPage* self)
	{
		// The word at 1800 makes the combo at 176 reload from the holder address plus 92. The word
		// is then cleared, so the reload happens only once until something sets it again.
		if ((*(int*)(((byte*)self) + 1800)) != 0)
		{
			a((RecentNamesCombo*)(((byte*)self) + 176), (*(int*)(((byte*)self) + 1516)) + 92);
			(*(int*)(((byte*)self) + 1800)) = 0;
		}
		// A nonzero mode passes the control at 1124 to kho. Mode zero calls i on the holder when
		// one is present and passes the list at 660 to kho. The return value comes from f.
		if ((*(int*)(((byte*)self) + 1472)) != 0)
			kho((CWnd*)(((byte*)self) + 1124));
		else
		{
			int handle = *(int*)(((byte*)self) + 1516);
			if (handle != 0)
				i((ScanHolder*)handle);
			kho((CWnd*)(((byte*)self) + 660));
		}
		return f((CPropertyPage*)self);
	}

	internal static unsafe int OnKillActive(NetworkListPage* self)
	{
		uint handle = (uint)(*(int*)(((byte*)self) + 1516));
		// h runs only when a holder is present and the mode is zero, which is the same condition
		// under which OnSetActive calls i. The result comes from e.
		if (handle != 0 && (*(int*)(((byte*)self) + 1472)) == 0)
			h((ScanHolder*)handle);
		return e((CPropertyPage*)self);
	}

	internal static unsafe int FindItem(NetworkListPage* self, uint itemData, int start)
	{
		return b((b09*)(((byte*)self) + 660), itemData, start);
	}

	internal static unsafe void ClearList(NetworkListPage* self)
	{
		d((CWnd*)(((byte*)self) + 1208), 1);
	}

	internal static unsafe void OnItemChanged(NetworkListPage* self, b32* notification, int* result)
	{
		// A nonzero word at 1804 suppresses all handling. Otherwise bit 8 must be set in the mask
		// at +28, and the words at +24 and +20 must differ in their low two bits. For example, 0
		// and 2 differ, while 4 and 0 do not.
		if (((*(int*)(((byte*)self) + 1804)) == 0) && ((8 & (*(int*)(((byte*)notification) + 28))) != 0) && ((3 & ((*(int*)(((byte*)notification) + 24)) ^ (*(int*)(((byte*)notification) + 20)))) != 0))
		{
			int index;
			// 692 is offset 32 inside the list at 660, which is the same place SetEditSelection
			// reads a handle.
			int selectedCount = a(*(int*)(((byte*)self) + 692), 4146u, 0u, 0);
			index = j((b09*)(((byte*)self) + 660), *(int*)(((byte*)notification) + 12));
			// Only a found index together with exactly one selected item passes the element at
			// that index of the l1 array at 1476 to a. Every other case passes null, and *result
			// is set to 0 either way.
			if ((index >= 0) && (selectedCount == 1))
				a(self, (eak*)klm((l1*)(((byte*)self) + 1476), index));
			else
				a(self, (eak*)null);
		}
		(*result) = 0;
	}

	internal static unsafe void ShowHelp(NetworkListPage* self)
	{
		// Walks from the window handle at offset 32 through i and j to reach the MainSheet, then
		// passes it 1003u.
		a((MainSheet*)j(i(*(int*)(((byte*)self) + 32))), 1003u);
	}

	/// <summary>
	/// The CString at offset 36 is set up by kve here and handed to kvk in Destruct.
	/// </summary>
	internal static unsafe bml* Construct(bml* self)
	{
		kve((CString*)(((byte*)self) + 36));
		return self;
	}

	internal static unsafe void Destruct(bml* self)
	{
		kvk((CString*)(((byte*)self) + 36));
	}

};
