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
		Mfc.App = (int)Module1.Construct((bjg*)Module1.e(204u));
	}
}
