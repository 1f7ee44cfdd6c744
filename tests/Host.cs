// Test helpers: the stand-in host set up once, and the program's own start for the jobs it reaches.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static unsafe class T
{
	static bool ready;

	public static void Up()
	{
		if (ready) return;
		ready = true;
		Native.Map();
		Controls.Install();
		Mfc.Install();
		Mfc.App = (int)Module1.Construct((ClientApp*)Module1.e(204u));
	}

	/// <summary>
	/// A scan holder as the start makes it, with the "net ..." lines in range: started (37778), its
	/// timer run once, then stopped (37779).
	/// </summary>
	public static ScanHolder* Scanned(params string[] nets)
	{
		Adapter.Networks.Clear();
		foreach (string n in nets) Screen.Input(n);
		ScanHolder* holder = Module1.k((ScanHolder*)Module1.e(236u));
		int hwnd = Module1.j(holder, 0);
		Host.Send(hwnd, 37778, 0, 0);
		Host.Tick(1000);
		Host.Send(hwnd, 37779, 0, 0);
		return holder;
	}
}
