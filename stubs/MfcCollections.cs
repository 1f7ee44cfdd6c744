// Stand-in for the MFC collections the program instantiates: CArray<T> for its element types,
// CPtrList, CObList, CStringList and CMapStringToPtr, with MFC's field offsets.
using System;

/// <summary>
/// CArray layout: +4 data, +8 size, +12 capacity, +16 grow-by. New elements are zero-filled
/// (a zero CString is the empty string here); removed ones go through the element destructor.
/// Lists: +4 head, +8 tail, +12 count, +24 block size; nodes (12 + data) +0 next, +4 prev, +8 data.
/// </summary>
internal static unsafe class Coll
{
	public static void SetSize(void* arr, int n, int grow, int size, delegate*<int, void> destroy)
	{
		int* a = (int*)arr;
		if (n < 0) Module1.at();
		if (grow >= 0) a[4] = grow;
		int old = a[2];
		if (destroy != null) for (int i = n; i < old; i++) destroy(a[1] + i * size);
		if (n == 0)
		{
			Native.Free((void*)a[1]);
			a[1] = a[2] = a[3] = 0;
			return;
		}
		if (n > a[3])
		{
			int by = a[4] > 0 ? a[4] : Math.Clamp(old / 8, 4, 1024);
			int cap = Math.Max(n, a[3] + by);
			byte* p = (byte*)Native.Alloc((uint)(cap * size));
			if (p == null) Module1.ay();
			if (old > 0) Buffer.MemoryCopy((void*)a[1], p, (long)old * size, (long)old * size);
			Native.Free((void*)a[1]);
			a[1] = (int)p;
			a[3] = cap;
		}
		if (n > old) new Span<byte>((byte*)a[1] + old * size, (n - old) * size).Clear();
		a[2] = n;
	}

	/// <summary>SetAtGrow: the slot's address, the array grown to index + 1 if needed.</summary>
	public static byte* Grow(void* arr, int index, int size, delegate*<int, void> destroy)
	{
		if (index < 0) Module1.at();
		if (index >= ((int*)arr)[2]) SetSize(arr, index + 1, -1, size, destroy);
		return (byte*)((int*)arr)[1] + index * size;
	}

	public static void FreeExtra(void* arr, int size)
	{
		int* a = (int*)arr;
		if (a[2] == a[3]) return;
		byte* p = a[2] == 0 ? null : (byte*)Native.Alloc((uint)(a[2] * size));
		if (p != null) Buffer.MemoryCopy((void*)a[1], p, (long)a[2] * size, (long)a[2] * size);
		Native.Free((void*)a[1]);
		a[1] = (int)p;
		a[3] = a[2];
	}

	public static byte* At(void* arr, int index, int size)
	{
		if (index < 0 || index >= ((int*)arr)[2]) Module1.at();
		return (byte*)((int*)arr)[1] + index * size;
	}

	/// <summary>
	/// Each node here is its own Native allocation, and the block size stored at +24 is never read.
	/// MFC instead carves list nodes out of blocks of that many nodes and reuses freed ones. As a
	/// result, RemoveAll and RemoveHead here free nodes one at a time.
	/// </summary>
	public static int AddTail(void* list, int data)
	{
		int* l = (int*)list;
		int* n = (int*)Native.Alloc(12);
		n[1] = l[2];
		n[2] = data;
		if (l[2] != 0) *(int*)l[2] = (int)n; else l[1] = (int)n;
		l[2] = (int)n;
		l[3]++;
		return (int)n;
	}

	/// <summary>Unlinks the head node and returns it (the caller frees it).</summary>
	public static int* Unhead(void* list)
	{
		int* l = (int*)list;
		int* n = (int*)l[1];
		if (n == null) Module1.at();
		l[1] = n[0];
		if (n[0] != 0) ((int*)n[0])[1] = 0; else l[2] = 0;
		l[3]--;
		return n;
	}

	public static void RemoveAll(void* list, bool strings)
	{
		while (((int*)list)[1] != 0)
		{
			int* n = Unhead(list);
			if (strings) Module1.kvk((CString*)(n + 2));
			Native.Free(n);
		}
	}

	static void Fle(int p) => Module1.a((fle*)p);
	static void Eak(int p) => Module1.a((eak*)p);
	static void Str8(int p) => Module1.kvk((CString*)(p + 8));

	public static readonly delegate*<int, void> FleD = &Fle, EakD = &Eak, Str8D = &Str8;
}

/// <summary>CMapStringToPtr: +4 first association, +12 count; associations {+0 next, +4 key CString, +8 value}.</summary>
internal static unsafe class StrMap
{
	/// <summary>
	/// The map here is a single linked chain starting at +4, searched front to back by string
	/// comparison, with each new key added at the head. MFC's CMapStringToPtr instead hashes keys
	/// into a bucket table and keeps the hash in each association. So GetNextAssoc here walks from
	/// the newest key to the oldest.
	/// </summary>
	public static int* Find(void* map, char* key, bool add)
	{
		string k = Native.Str(key) ?? "";
		for (int* a = (int*)((int*)map)[1]; a != null; a = (int*)a[0])
			if (Cs.Get(a + 1) == k) return a;
		if (!add) return null;
		int* n = (int*)Native.Alloc(12);
		Cs.Set(n + 1, k);
		n[0] = ((int*)map)[1];
		((int*)map)[1] = (int)n;
		((int*)map)[3]++;
		return n;
	}

	/// <summary>GetNextAssoc: pos -1 (BEFORE_START_POSITION) starts at the first association.</summary>
	public static void Next(void* map, __POSITION** pos, CString* key, void** value)
	{
		int* a = (int*)((__POSITION*)*(int*)pos) == (int*)-1 ? (int*)((int*)map)[1] : (int*)((__POSITION*)*(int*)pos);
		if (a == null) Module1.at();
		Module1.khw(key, (CString*)(a + 1));
		*(int*)value = a[2];
		*(int*)pos = (int)((__POSITION*)a[0]);
	}

	public static void RemoveAll(void* map)
	{
		for (int* a = (int*)((int*)map)[1]; a != null;)
		{
			int* next = (int*)a[0];
			Module1.kvk((CString*)(a + 1));
			Native.Free(a);
			a = next;
		}
		((int*)map)[1] = ((int*)map)[3] = 0;
	}
}

internal partial class Module1
{
	// CArray<T>::SetSize(nNewSize, nGrowBy) per element type.
	internal static unsafe void a(l1* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 104, Coll.FleD);
	internal static unsafe void b(es4* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 100, Coll.EakD);
	internal static unsafe void a(ann* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 12, Coll.Str8D);
	internal static unsafe void a(al9* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 4, null);
	internal static unsafe void b(CPtrArray* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 4, null);
	internal static unsafe void a(cg3* arr, int n, uint grow) => Coll.SetSize(arr, n, (int)grow, 4, null);
	internal static unsafe void a(CByteArray* arr, int n, int grow) => Coll.SetSize(arr, n, grow, 1, null);

	// SetAtGrow(index, element).
	internal static unsafe void a(al9* arr, int index, int* value) { int v = *value; *(int*)Coll.Grow(arr, index, 4, null) = v; }
	internal static unsafe void a(CPtrArray* arr, int index, void* value) => *(int*)Coll.Grow(arr, index, 4, null) = (int)value;

	/// <summary>CArray&lt;fle&gt;::ElementAt (index checked).</summary>
	internal static unsafe eak* klm(l1* arr, int index) => (eak*)Coll.At(arr, index, 104);

	/// <summary>CArray&lt;fle&gt;::Copy: resized to the source, then element by element.</summary>
	internal static unsafe void a(l1* arr, l1* src)
	{
		if (arr == src) return;
		int n = ((int*)src)[2];
		a(arr, n, -1);
		for (int i = 0; i < n; i++) a((fle*)Coll.At(arr, i, 104), (fle*)Coll.At(src, i, 104));
	}

	/// <summary>CByteArray::Copy.</summary>
	internal static unsafe void b(CByteArray* arr, CByteArray* src)
	{
		if (arr == src) return;
		int n = ((int*)src)[2];
		a(arr, n, -1);
		if (n > 0) System.Buffer.MemoryCopy((void*)((int*)src)[1], (void*)((int*)arr)[1], n, n);
	}

	/// <summary>CByteArray::FreeExtra.</summary>
	internal static unsafe void kvg(CByteArray* arr) => Coll.FreeExtra(arr, 1);

	/// <summary>CPtrList(nBlockSize).</summary>
	internal static unsafe void lai(CPtrList* list, int blockSize)
	{
		int* l = (int*)list;
		l[1] = l[2] = l[3] = 0;
		l[6] = blockSize;
	}

	/// <summary>~CPtrList / RemoveAll.</summary>
	internal static unsafe void koy(CPtrList* list) => Coll.RemoveAll(list, false);

	internal static unsafe void c(CPtrList* list) => Coll.RemoveAll(list, false);

	/// <summary>CPtrList::RemoveHead.</summary>
	internal static unsafe CString* kvr(CPtrList* list)
	{
		int* n = Coll.Unhead(list);
		int data = n[2];
		Native.Free(n);
		return (CString*)data;
	}

	/// <summary>CPtrList::AddTail.</summary>
	internal static unsafe __POSITION* a(CPtrList* list, void* item) => (__POSITION*)Coll.AddTail(list, (int)item);

	/// <summary>CObList::FindIndex: null when out of range.</summary>
	internal static unsafe a5q.a* kzl(a5q* list, int index)
	{
		if (index < 0 || index >= ((int*)list)[3]) return null;
		int n = ((int*)list)[1];
		while (index-- > 0) n = *(int*)n;
		return (a5q.a*)n;
	}

	/// <summary>CStringList::RemoveAll.</summary>
	internal static unsafe void kfv(CStringList* list) => Coll.RemoveAll(list, true);

	/// <summary>CStringList::AddTail(const CString&amp;).</summary>
	internal static unsafe void b(CStringList* list, CString* text)
	{
		int* n = (int*)Coll.AddTail(list, 0);
		kcm((CString*)(n + 2), text);
	}

	internal static unsafe void b(bt7* list, CString* text) => b((CStringList*)list, text);

	// CMapStringToPtr.
	internal static unsafe void a(CMapStringToPtr* map, __POSITION** pos, CString* key, void** value) => StrMap.Next(map, pos, key, value);

	/// <summary>operator[]: the value slot, made for a new key.</summary>
	internal static unsafe int* a(CMapStringToPtr* map, char* key) => StrMap.Find(map, key, true) + 2;

	/// <summary>RemoveAll.</summary>
	internal static unsafe void b(CMapStringToPtr* map) => StrMap.RemoveAll(map);

	/// <summary>CStringList(nBlockSize = 10).</summary>
	internal static unsafe void Construct(CStringList* list)
	{
		int* l = (int*)list;
		l[1] = l[2] = l[3] = 0;
		l[6] = 10;
	}

	/// <summary>CPtrArray().</summary>
	internal static unsafe void a(CPtrArray* arr)
	{
		int* a = (int*)arr;
		a[1] = a[2] = a[3] = a[4] = 0;
	}
}
