// Stand-in for the menus of the Windows window system (user32): a table of menus, each a list
// of items with an id, flags (MF_*), text and submenu handle.
using System.Collections.Generic;

internal sealed class Menu
{
	public List<Item> Items = new List<Item>(); // Item.Id, Item.State = MF_* flags, Item.SubMenu
	public int Default = -1;
}

internal static unsafe class Menus
{
	public static readonly Dictionary<int, Menu> All = new Dictionary<int, Menu>();
	/// <summary>Menu resources by id: (text, id, flags, sub-items) trees that LoadMenu copies; empty if none.</summary>
	public static readonly Dictionary<int, List<(string Text, int Id, uint Flags, int Sub)>> Res = new Dictionary<int, List<(string, int, uint, int)>>();
	static int next = 0x02000000;

	public static int New()
	{
		All[next += 4] = new Menu();
		return next;
	}

	public static Menu Get(int h) => All.TryGetValue(h, out Menu m) ? m : null;

	/// <summary>The position of an item by position (MF_BYPOSITION 0x400) or by command id, searching submenus.</summary>
	public static bool Find(int h, uint item, uint flags, out Menu menu, out int pos)
	{
		menu = Get(h); pos = -1;
		if (menu == null) return false;
		if ((flags & 0x400u) != 0) { pos = (int)item; return pos >= 0 && pos < menu.Items.Count; }
		for (int i = 0; i < menu.Items.Count; i++)
		{
			Item it = menu.Items[i];
			if (it.SubMenu == 0 && it.Id == (int)item) { pos = i; return true; }
			if (it.SubMenu != 0 && Find(it.SubMenu, item, flags, out Menu sub, out int p)) { menu = sub; pos = p; return true; }
		}
		return false;
	}

	/// <summary>Inserts an item; MF_POPUP (0x10) makes id the submenu handle.</summary>
	public static int Insert(int h, int pos, uint flags, uint id, string text)
	{
		Menu m = Get(h);
		if (m == null) return 0;
		Item it = new Item { Text = text ?? "", State = (int)(flags & ~0x400u) };
		if ((flags & 0x10u) != 0) it.SubMenu = (int)id; else it.Id = (int)(id & 0xFFFF);
		m.Items.Insert(pos < 0 || pos > m.Items.Count ? m.Items.Count : pos, it);
		return 1;
	}

	/// <summary>Changes the flags under mask; returns the previous flags under mask or -1.</summary>
	public static int Set(int h, uint item, uint flags, int mask, int value)
	{
		if (!Find(h, item, flags, out Menu m, out int p)) return -1;
		int old = m.Items[p].State & mask;
		m.Items[p].State = (m.Items[p].State & ~mask) | (value & mask);
		return old;
	}

	public static int Load(int id)
	{
		int h = New();
		if (Res.TryGetValue(id, out var items))
			foreach (var t in items) Insert(h, -1, t.Flags | (t.Sub != 0 ? 0x10u : 0), t.Sub != 0 ? (uint)Load(t.Sub) : (uint)t.Id, t.Text);
		return h;
	}

	/// <summary>GetSubMenu: the submenu handle at a position, or 0.</summary>
	public static int Sub(Menu m, int position) => position >= 0 && position < m.Items.Count ? m.Items[position].SubMenu : 0;

	public static string Text(char* p) => Native.Str(p) ?? "";
}

internal partial class Module1
{
	/// <summary>CreatePopupMenu.</summary>
	internal static int ag() => Menus.New();

	/// <summary>LoadMenuW from the menu resources (the instance is not needed).</summary>
	internal static unsafe int c(void* instance, ushort id) => Menus.Load(id);

	/// <summary>DeleteMenu/RemoveMenu: 1 when the item was there.</summary>
	internal static int e(int menu, uint item, uint flags)
	{
		if (!Menus.Find(menu, item, flags, out Menu m, out int p)) return 0;
		m.Items.RemoveAt(p);
		return 1;
	}

	/// <summary>CheckMenuItem: the previous check state (MF_CHECKED 8) or -1.</summary>
	internal static uint b(int menu, uint item, uint check) => (uint)Menus.Set(menu, item, check, 8, (int)check);

	/// <summary>EnableMenuItem: the previous MF_GRAYED|MF_DISABLED bits or -1.</summary>
	internal static int d(int menu, uint item, uint enable) => Menus.Set(menu, item, enable, 3, (int)enable);

	/// <summary>GetMenuState: the item's flags (a popup gives its item count in the high byte) or -1.</summary>
	internal static uint c(int menu, uint item, uint flags)
	{
		if (!Menus.Find(menu, item, flags, out Menu m, out int p)) return 0xFFFFFFFFu;
		Item it = m.Items[p];
		Menu sub = Menus.Get(it.SubMenu);
		return sub != null ? (uint)((sub.Items.Count << 8) | (it.State & 0xFF) | 0x10) : (uint)it.State;
	}

	/// <summary>InsertMenuW with an item id or submenu handle (MF_POPUP) and text.</summary>
	internal static unsafe int a(int menu, uint position, uint flags, uint id, char* text) =>
		Menus.Insert(menu, (flags & 0x400u) != 0 ? (int)position : Menus.Find(menu, position, 0, out Menu m, out int p) ? p : -1, flags, id, Menus.Text(text));

	/// <summary>InsertMenuW without text (a separator, or a bitmap/owner-draw item handle).</summary>
	internal static int a(int menu, uint position, uint flags, uint id, uint item) =>
		Menus.Insert(menu, (flags & 0x400u) != 0 ? (int)position : Menus.Find(menu, position, 0, out Menu m, out int p) ? p : -1, flags, id, "");

	/// <summary>SetMenuItemBitmaps: the check-mark bitmaps are kept on the item.</summary>
	internal static unsafe int a(int menu, uint item, uint flags, cph* unchecked_, cph* checked_)
	{
		if (!Menus.Find(menu, item, flags, out Menu m, out int p)) return 0;
		m.Items[p].Image = (int)checked_; m.Items[p].Data = (int)unchecked_;
		return 1;
	}

	/// <summary>SetMenuDefaultItem (item by position when byPos is set).</summary>
	internal static int a(int menu, uint item, uint byPos)
	{
		if (!Menus.Find(menu, item, byPos != 0 ? 0x400u : 0u, out Menu m, out int p)) return 0;
		m.Default = p;
		return 1;
	}
}
