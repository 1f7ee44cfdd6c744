// Stand-in for the 32-bit process heap: one native region mapped below 2 GiB so that every
// address the program keeps fits in its 4-byte slots, with a plain free-list allocator behind
// operator new/delete, malloc/free and every block the stand-ins hand to the program.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static unsafe class Native
{
	const long Base = 0x20000000;
	const long Size = 256L << 20;
	static long next;
	static readonly SortedDictionary<int, Stack<int>> free = new SortedDictionary<int, Stack<int>>();
	static readonly object gate = new object();

	[DllImport("libc", SetLastError = true)]
	static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

	/// <summary>Maps the region once; PROT_READ|PROT_WRITE, MAP_PRIVATE|MAP_ANONYMOUS|MAP_FIXED_NOREPLACE.</summary>
	internal static void Map()
	{
		lock (gate)
		{
			if (next != 0) return;
			IntPtr p = mmap((IntPtr)Base, (UIntPtr)(ulong)Size, 3, 0x02 | 0x20 | 0x100000, -1, IntPtr.Zero);
			if (p != (IntPtr)Base) throw new OutOfMemoryException("the low native region could not be mapped at 0x20000000");
			next = Base + 16;
		}
	}

	/// <summary>A zeroed block of at least size bytes; its size is kept in the 4 bytes before it.</summary>
	internal static void* Alloc(uint size)
	{
		Map();
		if (size > Size - 16) return null; // too big for the region (and no wrap in the size sum)
		int need = (int)((Math.Max(size, 4u) + 15u) & ~7u);
		lock (gate)
		{
			int block = 0;
			if (free.TryGetValue(need, out Stack<int> list) && list.Count > 0) block = list.Pop();
			else
			{
				if (next + need > Base + Size) return null;
				block = (int)next;
				next += need;
				*(int*)block = need;
			}
			byte* user = (byte*)block + 8;
			new Span<byte>(user, need - 8).Clear();
			return user;
		}
	}

	internal static void Free(void* memory)
	{
		if (memory == null) return;
		int block = (int)memory - 8;
		lock (gate)
		{
			int need = *(int*)block;
			if (!free.TryGetValue(need, out Stack<int> list)) free[need] = list = new Stack<int>();
			list.Push(block);
		}
	}

	/// <summary>A NUL-terminated UTF-16 copy of text in the region.</summary>
	internal static char* Text(string text)
	{
		char* p = (char*)Alloc((uint)(text.Length + 1) * 2);
		for (int i = 0; i < text.Length; i++) p[i] = text[i];
		return p;
	}

	internal static string Str(char* text) => text == null ? null : new string(text);
}

internal partial class Module1
{
	/// <summary>operator new.</summary>
	internal static unsafe void* e(uint size) => Native.Alloc(size);

	/// <summary>operator delete.</summary>
	internal static unsafe void t(void* memory) => Native.Free(memory);

	/// <summary>operator delete used by the unwind paths.</summary>
	internal static unsafe void aq(void* memory) => Native.Free(memory);

	/// <summary>malloc.</summary>
	internal static unsafe void* c(uint size) => Native.Alloc(size);

	/// <summary>free.</summary>
	internal static unsafe void l(void* memory) => Native.Free(memory);

	/// <summary>placement delete: nothing to release.</summary>
	internal static unsafe void b(void* memory, void* place) { }

	/// <summary>Calls the unwind delete on a block whose construction threw.</summary>
	internal static unsafe void a(delegate*<void*, void> release, void* memory) => release(memory);
}

internal partial class Module1
{
	/// <summary>operator delete of a pointer held as an int.</summary>
	internal static unsafe void t(int memory) => Native.Free((void*)memory);
}
