// Stand-in for the advapi32 registry: keys and values held in memory under the predefined roots,
// open key handles with their access, and change notifications that signal their event when the
// key (or its subtree) later changes or the key is closed.
using System;
using System.Collections.Generic;

internal sealed class RegValue
{
	public uint Type;
	public byte[] Data;
	/// <summary>The data as UTF-16 text without the NUL (REG_SZ).</summary>
	public string Text => System.Text.Encoding.Unicode.GetString(Data).TrimEnd('\0');
}

internal sealed class RegKey
{
	public RegKey Parent;
	public string Name;
	public long Written = DateTime.Now.ToFileTimeUtc();
	public readonly Dictionary<string, RegKey> Keys = new Dictionary<string, RegKey>(StringComparer.OrdinalIgnoreCase);
	public readonly Dictionary<string, RegValue> Values = new Dictionary<string, RegValue>(StringComparer.OrdinalIgnoreCase);
}

/// <summary>One RegNotifyChangeKeyValue registration.</summary>
internal sealed class RegWatch
{
	public int Handle, Event;
	public bool Tree;
	public uint Filter;
	public RegKey Key;
}

internal static class Reg
{
	/// <summary>HKEY_CLASSES_ROOT, HKEY_CURRENT_USER, HKEY_LOCAL_MACHINE, HKEY_USERS by handle.</summary>
	public static readonly Dictionary<int, RegKey> Roots = new Dictionary<int, RegKey>
	{
		[unchecked((int)0x80000000)] = new RegKey { Name = "HKEY_CLASSES_ROOT" }, [unchecked((int)0x80000001)] = new RegKey { Name = "HKEY_CURRENT_USER" },
		[unchecked((int)0x80000002)] = new RegKey { Name = "HKEY_LOCAL_MACHINE" }, [unchecked((int)0x80000003)] = new RegKey { Name = "HKEY_USERS" },
	};
	/// <summary>Open key handles: the key and the access they were opened with.</summary>
	public static readonly Dictionary<int, (RegKey Key, uint Access)> Open = new Dictionary<int, (RegKey, uint)>();
	public static readonly List<RegWatch> Watches = new List<RegWatch>();
	static int next = 0x60000000;

	public static RegKey Key(int h, uint need = 0)
	{
		if (Roots.TryGetValue(h, out RegKey root)) return root;
		return Open.TryGetValue(h, out var o) && (o.Access & need) == need ? o.Key : null;
	}

	/// <summary>Walks (and with create, makes) a backslash path below key; null when a part is missing.</summary>
	public static RegKey Walk(RegKey key, string path, bool create)
	{
		foreach (string part in (path ?? "").Split('\\', StringSplitOptions.RemoveEmptyEntries))
		{
			if (!key.Keys.TryGetValue(part, out RegKey sub))
			{
				if (!create) return null;
				key.Keys[part] = sub = new RegKey { Parent = key, Name = part };
				Changed(key, 1);
			}
			key = sub;
		}
		return key;
	}

	/// <summary>A key by full path such as @"HKEY_CURRENT_USER\Software\X"; null if missing.</summary>
	public static RegKey Find(string path, bool create = false)
	{
		int cut = path.IndexOf('\\');
		string root = cut < 0 ? path : path.Substring(0, cut);
		foreach (RegKey r in Roots.Values)
			if (string.Equals(r.Name, root, StringComparison.OrdinalIgnoreCase)) return Walk(r, cut < 0 ? "" : path.Substring(cut + 1), create);
		return null;
	}

	/// <summary>A new handle to key (RegOpenKeyEx/RegCreateKeyEx).</summary>
	public static int Handle(RegKey key, uint access)
	{
		Open[next += 4] = (key, access);
		return next;
	}

	/// <summary>Records a change of kind (1 name, 4 value) on key and signals the watches that see it; each fires once.</summary>
	public static void Changed(RegKey key, uint kind)
	{
		key.Written = Kernel.Now().ToFileTimeUtc();
		for (int i = Watches.Count - 1; i >= 0; i--)
		{
			RegWatch w = Watches[i];
			if ((w.Filter & kind) == 0) continue;
			for (RegKey k = key; k != null; k = w.Tree ? k.Parent : null)
				if (k == w.Key) { Kernel.Set(w.Event, true); Watches.RemoveAt(i); break; }
		}
	}
}

internal partial class Module1
{
	/// <summary>The access a RegistryKeyHandle key opens with when it names none: KEY_READ | KEY_WRITE.</summary>
	internal static uint c2k = 0x2001Fu;

	/// <summary>RegOpenKeyExW(key, sub key as an address or 0, options, access, result): 2 when missing.</summary>
	internal static unsafe int a(int key, int subKey, uint options, uint access, apm** result)
	{
		*(int*)result = 0;
		RegKey parent = Reg.Key(key);
		if (parent == null) return 6;
		RegKey found = Reg.Walk(parent, Native.Str((char*)subKey), false);
		if (found == null) return 2;
		*(int*)result = Reg.Handle(found, access);
		return 0;
	}

	/// <summary>RegSetValueExW: needs KEY_SET_VALUE; the value takes a copy of size bytes.</summary>
	internal static unsafe int a(apm* key, char* name, uint reserved, uint type, byte* data, uint size)
	{
		RegKey k = Reg.Key((int)key, 2);
		if (k == null) return Reg.Key((int)key) == null ? 6 : 5;
		k.Values[Native.Str(name) ?? ""] = new RegValue { Type = type, Data = new ReadOnlySpan<byte>(data, (int)size).ToArray() };
		Reg.Changed(k, 4);
		return 0;
	}

	/// <summary>RegDeleteValueW: 2 when there is no such value.</summary>
	internal static unsafe int b(apm* key, char* name)
	{
		RegKey k = Reg.Key((int)key, 2);
		if (k == null) return Reg.Key((int)key) == null ? 6 : 5;
		if (!k.Values.Remove(Native.Str(name) ?? "")) return 2;
		Reg.Changed(k, 4);
		return 0;
	}

	/// <summary>RegDeleteKeyW: the sub key must exist and have no sub keys of its own (else 2 or 5).</summary>
	internal static unsafe int a(apm* key, char* name)
	{
		RegKey k = Reg.Key((int)key);
		if (k == null) return 6;
		RegKey sub = Reg.Walk(k, Native.Str(name), false);
		if (sub == null || sub == k) return 2;
		if (sub.Keys.Count != 0) return 5;
		sub.Parent.Keys.Remove(sub.Name);
		Reg.Changed(sub.Parent, 1);
		return 0;
	}

	/// <summary>RegCloseKey: a watch on the handle signals its event as the key closes.</summary>
	internal static int a(uint key)
	{
		if (Reg.Roots.ContainsKey((int)key)) return 0;
		if (!Reg.Open.Remove((int)key)) return 6;
		for (int i = Reg.Watches.Count - 1; i >= 0; i--)
			if (Reg.Watches[i].Handle == (int)key) { Kernel.Set(Reg.Watches[i].Event, true); Reg.Watches.RemoveAt(i); }
		return 0;
	}

	internal static unsafe int a(int key, int tree, uint filter, void* changeEvent, int asynchronous) =>
		a(key, tree, filter, (int)changeEvent, asynchronous);

	/// <summary>
	/// RegNotifyChangeKeyValue, asynchronous: the event is signalled by the next change that the
	/// filter (1 name, 4 last set) sees in the key, or in its subtree when tree is nonzero.
	/// </summary>
	internal static int a(int key, int tree, uint filter, int changeEvent, int asynchronous)
	{
		RegKey k = Reg.Key(key, 0x10);
		if (k == null) return Reg.Key(key) == null ? 6 : 5;
		if (Kernel.Get(changeEvent)?.Kind != "event") return 87;
		Reg.Watches.Add(new RegWatch { Handle = key, Event = changeEvent, Tree = tree != 0, Filter = filter, Key = k });
		return 0;
	}

	/// <summary>RegQueryInfoKeyW: counts and longest names (chars) and data (bytes); no class, no security descriptor.</summary>
	internal static unsafe uint a(int key, char* className, uint* classLength, int reserved, uint* subKeyCount, uint* maxSubKeyLength, uint* maxClassLength, uint* valueCount, uint* maxValueNameLength, uint* maxValueLength, uint* securityDescriptorSize, cte* lastWriteTime)
	{
		RegKey k = Reg.Key(key, 1);
		if (k == null) return Reg.Key(key) == null ? 6u : 5u;
		uint longestKey = 0, longestName = 0, longestData = 0;
		foreach (string s in k.Keys.Keys) longestKey = Math.Max(longestKey, (uint)s.Length);
		foreach (var v in k.Values) { longestName = Math.Max(longestName, (uint)v.Key.Length); longestData = Math.Max(longestData, (uint)v.Value.Data.Length); }
		if (className != null && classLength != null && *classLength > 0) *className = '\0';
		if (classLength != null) *classLength = 0;
		if (subKeyCount != null) *subKeyCount = (uint)k.Keys.Count;
		if (maxSubKeyLength != null) *maxSubKeyLength = longestKey;
		if (maxClassLength != null) *maxClassLength = 0;
		if (valueCount != null) *valueCount = (uint)k.Values.Count;
		if (maxValueNameLength != null) *maxValueNameLength = longestName;
		if (maxValueLength != null) *maxValueLength = longestData;
		if (securityDescriptorSize != null) *securityDescriptorSize = 0;
		if (lastWriteTime != null) *(long*)lastWriteTime = k.Written;
		return 0;
	}
}
