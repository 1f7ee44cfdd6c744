// Stand-in for the wireless adapter library: one device (radio on or off, the networks in range,
// the last scan, the network joined) behind the 17 entry points abm() resolves with
// LoadLibrary/GetProcAddress. Status codes are Win32 errors (0 success).
using System.Collections.Generic;

internal sealed class Network
{
	public string Ssid = "", Key = "";
	public byte[] Bssid = new byte[6];
	public int Rssi = -60, Channel = 6, Security;
}

internal static unsafe class Adapter
{
	public static readonly string Library = "wadapter.dll";
	public const int Device = 1;
	public static bool Radio = true, Open;
	public static readonly byte[] Mac = { 0x02, 0, 0, 0, 0, 1 };
	/// <summary>Networks in range; Found is what the last scan saw.</summary>
	public static readonly List<Network> Networks = new List<Network>(), Found = new List<Network>();
	public static Network Joined;
	public static int NotifyWindow;
	public static uint NotifyMessage;

	static readonly string[] names = { "OpenDevice", "CloseDevice", "GetRadio", "SetRadio", "Scan", "GetNetworkCount", "GetSsid",
		"GetBssid", "GetSignal", "GetChannel", "GetSecurity", "Connect", "Disconnect", "GetState", "GetCurrent", "GetMac", "SetNotify" };

	public static Dictionary<string, nint> Exports()
	{
		Dictionary<string, nint> table = new Dictionary<string, nint>();
		foreach (string n in names) table[n] = typeof(Adapter).GetMethod(n).MethodHandle.GetFunctionPointer();
		return table;
	}

	static int Check(int device) => device != Device || !Open ? 6 : 0;
	static int Check(int device, int index) => Check(device) != 0 ? 6 : index < 0 || index >= Found.Count ? 87 : 0;
	static void Notify(int code) { if (NotifyWindow != 0) Host.Post(NotifyWindow, NotifyMessage, code, 0); }

	static int Copy(string text, char* buffer, int size)
	{
		if (buffer == null || size <= text.Length) return 122;
		for (int i = 0; i < text.Length; i++) buffer[i] = text[i];
		buffer[text.Length] = '\0';
		return 0;
	}

	public static int OpenDevice(int* device) { Open = true; *device = Device; return 0; }
	public static int CloseDevice(int device) { int r = Check(device); if (r == 0) Open = false; return r; }
	public static int GetRadio(int device, int* on) { int r = Check(device); if (r == 0) *on = Radio ? 1 : 0; return r; }

	/// <summary>Switching the radio off drops the joined network and the scan results.</summary>
	public static int SetRadio(int device, int on)
	{
		int r = Check(device);
		if (r != 0) return r;
		Radio = on != 0;
		if (!Radio) { Joined = null; Found.Clear(); }
		Notify(1);
		return 0;
	}

	/// <summary>21 (not ready) with the radio off; otherwise the networks in range become the results.</summary>
	public static int Scan(int device)
	{
		int r = Check(device);
		if (r != 0) return r;
		if (!Radio) return 21;
		Found.Clear();
		Found.AddRange(Networks);
		Notify(3);
		return 0;
	}

	public static int GetNetworkCount(int device, int* count) { int r = Check(device); if (r == 0) *count = Found.Count; return r; }
	public static int GetSsid(int device, int index, char* ssid, int size) { int r = Check(device, index); return r != 0 ? r : Copy(Found[index].Ssid, ssid, size); }

	public static int GetBssid(int device, int index, byte* bssid)
	{
		int r = Check(device, index);
		if (r == 0) for (int i = 0; i < 6; i++) bssid[i] = Found[index].Bssid[i];
		return r;
	}

	public static int GetSignal(int device, int index, int* rssi) { int r = Check(device, index); if (r == 0) *rssi = Found[index].Rssi; return r; }
	public static int GetChannel(int device, int index, int* channel) { int r = Check(device, index); if (r == 0) *channel = Found[index].Channel; return r; }
	public static int GetSecurity(int device, int index, int* security) { int r = Check(device, index); if (r == 0) *security = Found[index].Security; return r; }

	/// <summary>Joins a network in range by name: 21 radio off, 2 not in range, 86 wrong key for a secured one.</summary>
	public static int Connect(int device, char* ssid, char* key)
	{
		int r = Check(device);
		if (r != 0) return r;
		if (!Radio) return 21;
		string name = Native.Str(ssid);
		Network n = Networks.Find(x => x.Ssid == name);
		if (n == null) return 2;
		if (n.Security != 0 && n.Key != (Native.Str(key) ?? "")) return 86;
		Joined = n;
		Notify(2);
		return 0;
	}

	public static int Disconnect(int device) { int r = Check(device); if (r == 0 && Joined != null) { Joined = null; Notify(2); } return r; }

	/// <summary>0 radio off, 1 not joined, 2 joined.</summary>
	public static int GetState(int device, int* state) { int r = Check(device); if (r == 0) *state = !Radio ? 0 : Joined == null ? 1 : 2; return r; }

	public static int GetCurrent(int device, char* ssid, int size) { int r = Check(device); return r != 0 ? r : Joined == null ? 2 : Copy(Joined.Ssid, ssid, size); }

	public static int GetMac(int device, byte* mac)
	{
		int r = Check(device);
		if (r == 0) for (int i = 0; i < 6; i++) mac[i] = Mac[i];
		return r;
	}

	/// <summary>Changes post message to window with wParam 1 radio, 2 connection, 3 scan done.</summary>
	public static int SetNotify(int device, int window, uint message) { int r = Check(device); if (r == 0) { NotifyWindow = window; NotifyMessage = message; } return r; }
}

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

	/// <summary>
	/// The radio switch (M:830/841): (flags, on, adapter, reserved null) gives nonzero on success,
	/// 0 when the adapter library cannot be loaded or the adapter is unknown.
	/// </summary>
	internal static unsafe int a(int flags, int on, int adapter, uint* reserved)
	{
		abm();
		if (cng == null || adapter != 0) return 0;
		int device;
		if (cng(&device) != 0) return 0;
		return cnl(device, on) == 0 ? 1 : 0;
	}
}
