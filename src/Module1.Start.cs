// The program's start: what MFC's WinMain runs - the application object and its InitInstance,
// then the stand-in's loop over the input lines (the display, mouse and keyboard).
using System;

internal partial class Module1
{
	/// <summary>
	/// ClientApp's InitInstance: the MainSheet through its own factory with the pages the files
	/// hold (NetworkListPage, the StatusPage pages for templates 4373/4386/4417, fo4, CheckAllPage, bdk), run modal. The scan
	/// ScanHolder that NetworkListPage posts 37778/37779 to is created here, handed to the page and to its list
	/// 4104 as the source, and the page is attached to it. Its saved profiles (+92) stay empty: the
	/// files hold no code that loads them.
	/// </summary>
	internal static unsafe int InitInstance(ClientApp* app)
	{
		MainSheet* sheet = (MainSheet*)CreateSheetObject();
		ScanHolder* holder = k((ScanHolder*)e(236u));
		j(holder, 0);
		AddPages(sheet, (int)a((StatusPage*)e(672u), 4373, 0), (int)a((StatusPage*)e(672u), 4386, 0), (int)a((StatusPage*)e(672u), 4417, 0), (int)Construct((fo4*)e(1104u)));
		int page = Sheets.Of((int)sheet).Pages[0];
		*(int*)(page + 1516) = (int)holder;
		SetValue((NetworkListControl*)(page + 660), (int)holder);
		a(holder, (CWnd*)page);
		return kzt((CPropertySheet*)sheet);
	}
}

internal static class Program
{
	static unsafe int Main(string[] args)
	{
		Native.Map();
		Controls.Install();
		Mfc.Install();
		ClientApp* app = Module1.Construct((ClientApp*)Module1.e(204u));
		Mfc.App = (int)app;
		Mfc.ModalLoop = hwnd =>
		{
			string line = Console.ReadLine();
			return line != null && Screen.Input(line);
		};
		Module1.InitInstance(app);
		return 0;
	}
}
