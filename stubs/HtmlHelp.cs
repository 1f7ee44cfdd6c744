// Stand-in for hhctrl's HtmlHelpW: records every request and answers with the one help window.
using System.Collections.Generic;

internal sealed class HelpRequest
{
	public int Caller;
	public string File;
	public uint Command, Data;
}

internal static class HtmlHelp
{
	public static readonly List<HelpRequest> Requests = new List<HelpRequest>();
	public static int Window;
}

internal partial class Module1
{
	/// <summary>
	/// HtmlHelpW(caller, file, command, data): HH_CLOSE_ALL (0x12) closes the help window and gives
	/// null; any other command shows the help window (made with Host.Create on first use, captioned
	/// with the file) and returns it.
	/// </summary>
	internal static unsafe HWND__* a(HWND__* caller, char* file, uint command, uint data)
	{
		string name = Native.Str(file) ?? "";
		HtmlHelp.Requests.Add(new HelpRequest { Caller = (int)caller, File = name, Command = command, Data = data });
		if (command == 0x12)
		{
			if (HtmlHelp.Window != 0) Host.Destroy(HtmlHelp.Window);
			HtmlHelp.Window = 0;
			return null;
		}
		Wnd w = Host.Get(HtmlHelp.Window) ?? Host.Create("HH Parent", 0, 0, 0x10CF0000u, name, 0);
		w.Text = name;
		w.Visible = true;
		return (HWND__*)(HtmlHelp.Window = w.Handle);
	}
}
