// Templates of the NetworkListPage (its id is not in the files: 4098 is chosen, next to
// its controls 4099-4106) and the StatusPage pages 4373, 4386 and 4417.
internal partial class Module1
{
	static partial void PageTemplates()
	{
		Templates.All[4098] = new Template { Caption = "Networks" }
			.Add("Static", 4099)
			.Add("Button", 4100, 0x50010000u)
			.Add("Static", 4101)
			.Add("ComboBox", 4102, 0x50210262u) // CBS_DROPDOWN | CBS_OWNERDRAWVARIABLE | CBS_HASSTRINGS, WS_VSCROLL
			.Add("Edit", 4103, 0x50810080u)
			.Add("SysListView32", 4104, 0x5081000Du) // LVS_REPORT | LVS_SHOWSELALWAYS | LVS_SINGLESEL
			.Add("Button", 4105, 0x50010000u)
			.Add("Button", 4106, 0x50010000u);
		foreach (int id in new[] { 4373, 4386, 4417 })
		{
			Template t = new Template { Caption = id == 4373 ? "Status" : "Settings" };
			for (int c = 4374; c <= 4385; c++) t.Add("Button", c, 0x50010000u);
			if (id != 4373) t.Add("SysListView32", 4388, 0x5081000Du);
			Templates.All[id] = t;
		}
	}
}
