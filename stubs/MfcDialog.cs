// Stand-in for MFC 9's CDialog (dialogs made from the program's templates, modeless Create,
// DoModal as a loop over the queue, EndDialog), UpdateData and DDX/DDV.
using System;
using System.Collections.Generic;

internal static unsafe partial class Mfc
{
	/// <summary>CDialog's constructor: +84 template id, +100 parent CWnd*.</summary>
	public static void InitDialog(int self, int templateId, ClassTable t, int parent = 0)
	{
		InitWnd(self, t);
		*(int*)(self + 84) = templateId;
		*(int*)(self + 100) = parent;
	}

	/// <summary>CDialog::DoModal: the dialog from its template, run until EndDialog (or until ModalLoop stops waiting).</summary>
	public static int DoModal(int self)
	{
		int parent = *(int*)(self + 100);
		if (Dialogs.Make(self, *(int*)(self + 84), parent != 0 ? *(int*)(parent + 32) : 0, 0x90C80000u) == 0) return -1;
		return Dialogs.Run(*(int*)(self + 32));
	}
}

/// <summary>A DDV check failed: UpdateData returns FALSE.</summary>
internal sealed class DdxFail : Exception { }

internal static unsafe class Dialogs
{
	static readonly HashSet<int> running = new HashSet<int>();

	/// <summary>
	/// Makes the object's dialog window from the template: WM_CREATE, the controls, then
	/// WM_INITDIALOG; focus goes to the first enabled tab stop when OnInitDialog returns nonzero.
	/// Returns the handle, 0 when OnCreate refused.
	/// </summary>
	public static int Make(int self, int templateId, int parentHwnd, uint style)
	{
		Template t = Templates.Get(templateId);
		Wnd w = Window(self, parentHwnd, style, t?.Caption);
		if (w == null) return 0;
		if (t != null) foreach (var c in t.Controls) Host.Create(c.Class, w.Handle, c.Id, c.Style, c.Text, 0);
		int first = 0;
		foreach (Wnd c in Host.Children(w.Handle))
			if (c.Enabled && c.Visible && (c.Style & 0x00010000u) != 0) { first = c.Handle; break; }
		if (Host.Send(w.Handle, 0x0110, first, 0) != 0 && first != 0) Mfc.SetFocus(first);
		return w.Handle;
	}

	/// <summary>The object's dialog window (+32), then WM_CREATE with a CREATESTRUCT; null (the window gone) when OnCreate refused.</summary>
	public static Wnd Window(int self, int parentHwnd, uint style, string caption)
	{
		Wnd w = Host.Create("#32770", parentHwnd, 0, style, caption, self);
		*(int*)(self + 32) = w.Handle;
		int* cs = (int*)Native.Alloc(48);
		cs[3] = parentHwnd; cs[8] = (int)style;
		int created = Host.Send(w.Handle, 0x0001, 0, (int)cs);
		Native.Free(cs);
		if (created != -1) return w;
		Mfc.Destroy(w.Handle);
		return null;
	}

	public static int Run(int hwnd)
	{
		Wnd w = Host.Get(hwnd);
		if (w == null) return -1;
		w.Extra["modal"] = 1;
		running.Add(hwnd);
		Host.Active = hwnd; // the modal window is the active one: input goes to it while other windows show
		try
		{
			do Host.Pump();
			while (Host.Get(hwnd) != null && !w.Extra.ContainsKey("ended") && Mfc.ModalLoop(hwnd));
		}
		finally { running.Remove(hwnd); }
		if (w.Extra.ContainsKey("ended")) Mfc.Destroy(hwnd);
		return w.Result;
	}

	/// <summary>EndDialog: the result is kept on the window; a modal window whose loop has returned is destroyed at once.</summary>
	public static void End(int hwnd, int result)
	{
		Wnd w = Host.Get(hwnd);
		if (w == null) return;
		w.Result = result;
		w.Extra["ended"] = 1;
		Module1.b((uint)hwnd, 0);
		if (w.Extra.ContainsKey("modal") && !running.Contains(hwnd)) Mfc.Destroy(hwnd);
	}

	public static int InitBase(int self)
	{
		UpdateData(self, 0);
		return 1;
	}

	/// <summary>UpdateData: DoDataExchange over a CDataExchange {+0 save, +4 dialog, +8 last control id, +12 last is edit}.</summary>
	public static int UpdateData(int self, int save)
	{
		int* dx = (int*)Native.Alloc(16);
		dx[0] = save; dx[1] = self;
		try
		{
			Vt.Call(self, "DoDataExchange", (int)dx);
			return 1;
		}
		catch (DdxFail) { return 0; }
		finally { Native.Free(dx); }
	}

	/// <summary>The control id of an exchange: its handle, noted as the last control.</summary>
	public static int Control(fsw* dx, int id, int edit)
	{
		int* p = (int*)dx;
		p[2] = id; p[3] = edit;
		return Mfc.DlgItem(*(int*)(p[1] + 32), id);
	}
}

internal partial class Module1
{
	// CDialog::OnInitDialog (base)
	internal static unsafe int d(CDialog* self) => Dialogs.InitBase((int)self);

	// CDialog::Create (modeless, from a template id)
	internal static unsafe int a(CDialog* self, ushort templateId, CWnd* parent) => a(self, (int)templateId, parent);

	internal static unsafe int a(CDialog* self, int templateId, CWnd* parent)
	{
		*(int*)((byte*)self + 84) = templateId;
		*(int*)((byte*)self + 100) = (int)parent;
		return Dialogs.Make((int)self, templateId, Mfc.Hwnd(parent), 0x90C80000u) != 0 ? 1 : 0;
	}

	// CDialog's destructor: the window goes with the object
	internal static unsafe void c(CDialog* self)
	{
		int hwnd = Mfc.Hwnd(self);
		if (hwnd != 0) Mfc.Destroy(hwnd);
		*(int*)((byte*)self + 32) = 0;
	}

	// CWnd::UpdateData
	internal static unsafe int c(CWnd* self, int save) => Dialogs.UpdateData((int)self, save);

	// DDX_Control: the control becomes the member object's window the first time
	internal static unsafe void a(fsw* dx, int id, CWnd* control)
	{
		int hwnd = Dialogs.Control(dx, id, 0);
		if (Mfc.Hwnd(control) == 0 && hwnd != 0) Mfc.Attach((int)control, hwnd);
	}

	// DDX_Check
	internal static unsafe void b(fsw* dx, int id, int* value)
	{
		int hwnd = Dialogs.Control(dx, id, 0);
		if (*(int*)dx != 0) *value = Host.Send(hwnd, 0x00F0, 0, 0);
		else Host.Send(hwnd, 0x00F1, *value >= 0 && *value <= 2 ? *value : 0, 0);
	}

	// DDX_Text (CString)
	internal static unsafe void a(fsw* dx, int id, CString* value)
	{
		int hwnd = Dialogs.Control(dx, id, 1);
		if (*(int*)dx == 0)
		{
			Host.Send(hwnd, 0x000C, 0, (int)Cs.P(value));
			return;
		}
		int n = Host.Send(hwnd, 0x000E, 0, 0);
		char* buffer = (char*)Native.Alloc((uint)(n + 1) * 2);
		n = Host.Send(hwnd, 0x000D, n + 1, (int)buffer);
		Cs.Set(value, buffer, n);
		Native.Free(buffer);
	}

	// DDV_MaxChars: on load it limits the last control; on save a longer text fails the exchange
	internal static unsafe void a(fsw* dx, CString* value, int max)
	{
		int* p = (int*)dx;
		int hwnd = Mfc.DlgItem(*(int*)(p[1] + 32), p[2]);
		if (p[0] == 0)
		{
			if (hwnd != 0) Host.Send(hwnd, Host.Get(hwnd).Class == "ComboBox" ? 0x0141u : 0x00C5u, max, 0);
			return;
		}
		if (Cs.Len(value) <= max) return;
		Mfc.MessageBox("Enter no more than " + max + " characters.", "", 0x30);
		if (hwnd != 0) Mfc.SetFocus(hwnd);
		throw new DdxFail();
	}
}
