// Stand-in for the wireless adapter library: one device (radio on or off, the networks in range,
// the last scan, the network joined) behind the 17 entry points abm() resolves with
// LoadLibrary/GetProcAddress, and the host's radio switch. Status codes are Win32 errors (0 success).
// The networks in range are only those a user gives with the input line
// "net NAME BSSID RSSI CHANNEL SECURITY".
using System;
using System.Collections.Generic;
using System.Globalization;

internal sealed class Network
{
	public string Ssid = "", Key = "";
	public byte[] Bssid = new byte[6];
	public int Rssi, Channel, Security;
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

	public static int SetRadio(int device, int on) { int r = Check(device); if (r == 0) Switch(on); return r; }

	/// <summary>Switching the radio off drops the joined network and the scan results; 1.</summary>
	public static int Switch(int on)
	{
		Radio = on != 0;
		if (!Radio) { Joined = null; Found.Clear(); }
		Notify(1);
		return 1;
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

	/// <summary>"net NAME BSSID RSSI CHANNEL SECURITY" (BSSID six hex bytes with ':') puts a network in range; false, nothing added, when a field is missing or malformed.</summary>
	public static bool Add(string line)
	{
		string[] f = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string[] b = f.Length == 6 ? f[2].Split(':') : Array.Empty<string>();
		Network n = new Network { Ssid = b.Length == 6 ? f[1] : "" };
		if (b.Length != 6 || !int.TryParse(f[3], out n.Rssi) || !int.TryParse(f[4], out n.Channel) || !int.TryParse(f[5], out n.Security)) return false;
		for (int i = 0; i < 6; i++) if (!byte.TryParse(b[i], NumberStyles.HexNumber, null, out n.Bssid[i])) return false;
		Networks.Add(n);
		return true;
	}
}

internal partial class Module1
{
	/// <summary>
	/// The host's radio switch, called directly by the radio back-ends, not through the adapter's entry points:
	/// (flags, on, adapter, reserved null) gives nonzero on success, 0 for an adapter other than the first (0).
	/// </summary>
	internal static unsafe int a(int flags, int on, int adapter, uint* reserved) => adapter != 0 ? 0 : Adapter.Switch(on);
}
