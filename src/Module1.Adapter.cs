// The program's own loader of the wireless adapter library: the 17 entry points abm() resolves and
// abl() checks, and the adapter the radio switch addresses.
internal partial class Module1
{
	// The adapter's entry points, in the order abl() checks them.
	internal static unsafe delegate*<int*, int> cng;
	internal static unsafe delegate*<int, int> cni;
	internal static unsafe delegate*<int, int*, int> cm7;
	internal static unsafe delegate*<int, int, int> cnl;
	internal static unsafe delegate*<int, int> cnd;
	internal static unsafe delegate*<int, int*, int> cm9;
	internal static unsafe delegate*<int, int, char*, int, int> cne;
	internal static unsafe delegate*<int, int, byte*, int> cm8;
	internal static unsafe delegate*<int, int, int*, int> cno;
	internal static unsafe delegate*<int, int, int*, int> cnc;
	internal static unsafe delegate*<int, int, int*, int> cnf;
	internal static unsafe delegate*<int, char*, char*, int> cna;
	internal static unsafe delegate*<int, int> cnk;
	internal static unsafe delegate*<int, int*, int> cnn;
	internal static unsafe delegate*<int, char*, int, int> cnh;
	internal static unsafe delegate*<int, byte*, int> cnj;
	internal static unsafe delegate*<int, int, uint, int> cnm;

	/// <summary>The adapter the radio switch addresses (the first and only one).</summary>
	internal static int ggf;

	/// <summary>Loads the adapter library once and resolves its entry points; a missing library or export leaves null.</summary>
	internal static unsafe void abm()
	{
		if (cng != null) return;
		char* name = Native.Text(Adapter.Library);
		int m = l(name);
		Native.Free(name);
		if (m == 0) return;
		cng = (delegate*<int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "OpenDevice"));
		cni = (delegate*<int, int>)Kernel.Proc(Kernel.ProcAddress(m, "CloseDevice"));
		cm7 = (delegate*<int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetRadio"));
		cnl = (delegate*<int, int, int>)Kernel.Proc(Kernel.ProcAddress(m, "SetRadio"));
		cnd = (delegate*<int, int>)Kernel.Proc(Kernel.ProcAddress(m, "Scan"));
		cm9 = (delegate*<int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetNetworkCount"));
		cne = (delegate*<int, int, char*, int, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetSsid"));
		cm8 = (delegate*<int, int, byte*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetBssid"));
		cno = (delegate*<int, int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetSignal"));
		cnc = (delegate*<int, int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetChannel"));
		cnf = (delegate*<int, int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetSecurity"));
		cna = (delegate*<int, char*, char*, int>)Kernel.Proc(Kernel.ProcAddress(m, "Connect"));
		cnk = (delegate*<int, int>)Kernel.Proc(Kernel.ProcAddress(m, "Disconnect"));
		cnn = (delegate*<int, int*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetState"));
		cnh = (delegate*<int, char*, int, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetCurrent"));
		cnj = (delegate*<int, byte*, int>)Kernel.Proc(Kernel.ProcAddress(m, "GetMac"));
		cnm = (delegate*<int, int, uint, int>)Kernel.Proc(Kernel.ProcAddress(m, "SetNotify"));
	}
}
