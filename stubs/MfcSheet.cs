// Stand-in for MFC 9's CPropertySheet and CPropertyPage over the property-sheet control: pages
// made from their templates when first shown, activation and leaving, the tab or the wizard
// buttons (Back/Next/Finish and the targets the pages return), PSM_ messages.
using System.Collections.Generic;

internal static unsafe partial class Mfc
{
	/// <summary>CPropertyPage's constructor: CDialog's fields, +116 PROPSHEETPAGE* (52 bytes, +12 template), +120 caption id, +124 first-activation flag.</summary>
	public static void InitPage(int self, int templateId, ClassTable t, int captionId = 0)
	{
		InitDialog(self, templateId, t);
		int* psp = (int*)Native.Alloc(52);
		psp[0] = 52; psp[3] = templateId;
		*(int*)(self + 116) = (int)psp;
		*(int*)(self + 120) = captionId;
		*(int*)(self + 124) = 1;
	}

	/// <summary>
	/// CPropertySheet's constructor: +84 PROPSHEETHEADER (+88 dwFlags, +92 hwndParent, +112
	/// nStartPage), +156 caption id, +160 parent CWnd*, +164 stacked tabs; the pages are kept by Sheets.
	/// </summary>
	public static void InitSheet(int self, ClassTable t, int parent = 0, int selectPage = 0, int captionId = 0)
	{
		InitWnd(self, t);
		*(int*)(self + 84) = 52;
		*(int*)(self + 112) = selectPage;
		*(int*)(self + 156) = captionId;
		*(int*)(self + 160) = parent;
		*(int*)(self + 164) = 1;
		Sheets.All[self] = new Sheet();
	}
}

internal sealed class Sheet
{
	public readonly List<int> Pages = new List<int>();
	public int Active = -1, Buttons = 3;
}

internal static unsafe class Sheets
{
	public static readonly Dictionary<int, Sheet> All = new Dictionary<int, Sheet>();
	public const int Tab = 12320, Apply = 12321, Back = 12323, Next = 12324, Finish = 12325;

	public static bool Is(int self)
	{
		for (ClassTable t = Vt.Table(self); t != null; t = t.Base) if (t == Lib.CPropertySheet) return true;
		return false;
	}

	public static Sheet Of(int self)
	{
		if (!All.TryGetValue(self, out Sheet s)) All[self] = s = new Sheet();
		return s;
	}

	public static bool Wizard(int self) => (*(int*)(self + 88) & 0x01004020) != 0;

	public static int Page(int self, int index)
	{
		Sheet s = Of(self);
		return index >= 0 && index < s.Pages.Count ? s.Pages[index] : 0;
	}

	/// <summary>DoModal: the sheet window, its tab or wizard buttons, WM_INITDIALOG, the start page, then the modal loop.</summary>
	public static int DoModal(int self)
	{
		Sheet s = Of(self);
		int parent = *(int*)(self + 92);
		if (parent == 0 && *(int*)(self + 160) != 0) parent = *(int*)(*(int*)(self + 160) + 32);
		s.Active = -1;
		Wnd w = Dialogs.Window(self, parent, 0x90C80000u, "");
		if (w == null) return -1;
		uint flags = (uint)*(int*)(self + 88);
		if (Wizard(self))
		{
			Host.Create("Button", w.Handle, Back, 0x50010000u, "< Back", 0);
			Host.Create("Button", w.Handle, Next, 0x50010001u, "Next >", 0);
			Host.Create("Button", w.Handle, Finish, 0x40010000u, "Finish", 0);
			s.Buttons = 3;
		}
		else
		{
			Wnd tab = Host.Create("SysTabControl32", w.Handle, Tab, 0x50010000u, "", 0);
			foreach (int p in s.Pages) tab.Items.Add(new Item { Text = Templates.Get(*(int*)(p + 84))?.Caption ?? "" });
			Host.Create("Button", w.Handle, 1, 0x50010001u, "OK", 0);
		}
		Host.Create("Button", w.Handle, 2, 0x50010000u, "Cancel", 0);
		if (!Wizard(self) && (flags & 0x80) == 0) Host.Create("Button", w.Handle, Apply, 0x58010000u, "Apply", 0);
		if ((flags & 0x200) != 0) Host.Create("Button", w.Handle, 9, 0x50010000u, "Help", 0);
		Host.Send(w.Handle, 0x0110, 0, 0);
		int start = *(int*)(self + 112);
		Select(self, start >= 0 && start < s.Pages.Count ? start : 0);
		return Dialogs.Run(w.Handle);
	}

	/// <summary>SetActivePage: OnKillActive of the page left (0 keeps it), the new page made when first shown, then its OnSetActive.</summary>
	public static int Select(int self, int index)
	{
		Sheet s = Of(self);
		int sheet = *(int*)(self + 32);
		if (index < 0 || index >= s.Pages.Count || Host.Get(sheet) == null) return 0;
		if (index == s.Active) return 1;
		int old = Page(self, s.Active);
		if (old != 0 && Mfc.Hwnd((void*)old) != 0)
		{
			if (Vt.Call(old, "OnKillActive", fallback: 1) == 0) return 0;
			Host.Get(Mfc.Hwnd((void*)old)).Visible = false;
		}
		int page = s.Pages[index];
		if (Mfc.Hwnd((void*)page) == 0 && Dialogs.Make(page, *(int*)(page + 84), sheet, 0x50010000u) == 0) return 0;
		s.Active = index;
		Wnd tab = Host.Get(Mfc.DlgItem(sheet, Tab));
		if (tab != null) tab.Sel = index;
		Vt.Call(page, "OnSetActive", fallback: 1);
		Wnd pw = Host.Get(Mfc.Hwnd((void*)page));
		if (pw != null && s.Active == index) pw.Visible = true;
		return 1;
	}

	/// <summary>Back/Next: -1 stays, 0 moves one page from the (possibly changed) current page, else the page with that template id.</summary>
	static int Step(int self, int target, int dir)
	{
		if (target == -1) return 0;
		Sheet s = Of(self);
		if (target == 0) return Select(self, s.Active + dir);
		for (int i = 0; i < s.Pages.Count; i++) if (*(int*)(s.Pages[i] + 84) == target) return Select(self, i);
		return 0;
	}

	static void End(int self, int result) => Dialogs.End(*(int*)(self + 32), result);

	/// <summary>The sheet's buttons.</summary>
	public static int Command(int self, int id)
	{
		Sheet s = Of(self);
		int page = Page(self, s.Active);
		switch (id)
		{
			case Back: return Step(self, Vt.Call(page, "OnWizardBack"), -1);
			case Next: return Step(self, Vt.Call(page, "OnWizardNext"), 1);
			case Finish:
				if (Vt.Call(page, "OnWizardFinish", fallback: 1) != 0) End(self, Finish);
				return 0;
			case 1:
			case Apply:
				if (page != 0 && Vt.Call(page, "OnKillActive", fallback: 1) == 0) return 0;
				foreach (int p in s.Pages)
					if (Mfc.Hwnd((void*)p) != 0 && Vt.Call(p, "OnApply", fallback: 1) == 0) return 0;
				Wnd apply = Host.Get(Mfc.DlgItem(*(int*)(self + 32), Apply));
				if (apply != null) apply.Enabled = false;
				if (id == 1) End(self, 1);
				return 0;
			case 2:
				if (page != 0 && Vt.Call(page, "OnQueryCancel", fallback: 1) == 0) return 0;
				foreach (int p in s.Pages) if (Mfc.Hwnd((void*)p) != 0) Vt.Call(p, "OnCancel");
				End(self, 2);
				return 0;
		}
		return 0;
	}

	/// <summary>The PSM_ messages the sheet answers.</summary>
	public static int Message(int self, uint msg, int wp, int lp)
	{
		Sheet s = Of(self);
		int sheet = *(int*)(self + 32);
		switch (msg)
		{
			// PSM_SETCURSEL here uses only the index in wParam and ignores the page handle in
			// lParam, unlike the property-sheet control, where a page handle given in lParam takes
			// precedence over the index.
			case 1125: return Select(self, wp); // PSM_SETCURSEL
			case 1128: case 1133: // PSM_CHANGED, PSM_UNCHANGED
				Wnd apply = Host.Get(Mfc.DlgItem(sheet, Apply));
				if (apply != null) apply.Enabled = msg == 1128;
				return 0;
			case 1136: // PSM_SETWIZBUTTONS
				s.Buttons = lp;
				Wnd back = Host.Get(Mfc.DlgItem(sheet, Back)), next = Host.Get(Mfc.DlgItem(sheet, Next)), fin = Host.Get(Mfc.DlgItem(sheet, Finish));
				if (back != null) back.Enabled = (lp & 1) != 0;
				if (next != null) { next.Enabled = (lp & 2) != 0; next.Visible = (lp & 12) == 0 || (*(int*)(self + 88) & 0x01004000) != 0; }
				if (fin != null) { fin.Visible = (lp & 12) != 0; fin.Enabled = (lp & 4) != 0; }
				return 0;
			case 1137: // PSM_PRESSBUTTON
				int[] ids = { Back, Next, Finish, 1, Apply, 2, 9 };
				if (wp >= 0 && wp < ids.Length) Host.Post(sheet, 0x0111, ids[wp], Mfc.DlgItem(sheet, ids[wp]));
				return 0;
			case 1138: return Step(self, lp, 0); // PSM_SETCURSELID
			case 1140: return Mfc.DlgItem(sheet, Tab); // PSM_GETTABCONTROL
			case 1141: return Mfc.DialogKey(sheet, (int*)lp); // PSM_ISDIALOGMESSAGE
			case 1142: return Mfc.Hwnd((void*)Page(self, s.Active)); // PSM_GETCURRENTPAGEHWND
			case 1145: // PSM_SETFINISHTEXT
				Wnd f = Host.Get(Mfc.DlgItem(sheet, Finish));
				// PSM_SETFINISHTEXT in this stub only sets the Finish button's text and shows it,
				// unlike the property-sheet control, which also enables Finish and hides the Back
				// and Next buttons.
				if (f != null) { f.Text = Native.Str((char*)lp) ?? ""; f.Visible = true; }
				return 0;
			case 1157: // PSM_IDTOINDEX
				for (int i = 0; i < s.Pages.Count; i++) if (*(int*)(s.Pages[i] + 84) == lp) return i;
				return -1;
			case 1158: return Page(self, wp) is int p && p != 0 ? *(int*)(p + 84) : 0; // PSM_INDEXTOID
		}
		return Mfc.Default(Host.Get(sheet), msg, wp, lp);
	}

	/// <summary>CPropertyPage::OnSetActive: the first activation keeps the data OnInitDialog loaded; later ones reload it.</summary>
	public static int PageSetActive(int page)
	{
		if (*(int*)(page + 124) != 0) *(int*)(page + 124) = 0;
		else Dialogs.UpdateData(page, 0);
		return 1;
	}
}

internal partial class Module1
{
	// CPropertySheet::AddPage
	internal static unsafe void a(CPropertySheet* self, CPropertyPage* page)
	{
		Sheet s = Sheets.Of((int)self);
		s.Pages.Add((int)page);
		Wnd tab = Host.Get(Mfc.DlgItem(Mfc.Hwnd(self), Sheets.Tab));
		if (tab != null) tab.Items.Add(new Item { Text = Templates.Get(*(int*)((byte*)page + 84))?.Caption ?? "" });
	}

	// CPropertySheet::GetPage
	internal static unsafe CPropertyPage* a(CPropertySheet* self, int index) => (CPropertyPage*)Sheets.Page((int)self, index);

	// CPropertySheet::EnableStackedTabs
	internal static unsafe void c(CPropertySheet* self, int stacked) => *(int*)((byte*)self + 164) = stacked;

	// CPropertySheet::SetActivePage: before the window exists it is the start page
	internal static unsafe int d(CPropertySheet* self, int index)
	{
		if (Mfc.Hwnd(self) == 0)
		{
			*(int*)((byte*)self + 112) = index;
			return 1;
		}
		return Host.Send(Mfc.Hwnd(self), 1125, index, 0);
	}

	// CPropertySheet::DoModal
	internal static unsafe int kzt(CPropertySheet* self) => Sheets.DoModal((int)self);

	// CPropertyPage::OnSetActive / OnKillActive / OnWizardNext / OnWizardBack (base) and GetPSP
	internal static unsafe int f(CPropertyPage* self) => Sheets.PageSetActive((int)self);

	internal static unsafe int e(CPropertyPage* self) => Dialogs.UpdateData((int)self, 1);

	internal static unsafe int b(CPropertyPage* self) => 0;

	internal static unsafe int c(CPropertyPage* self) => 0;

	internal static unsafe nint h(CPropertyPage* self) => *(int*)((byte*)self + 116);
}
