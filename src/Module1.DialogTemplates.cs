// Templates of the check-all page, the page bdk, the wait dialog, and the dialogs bxf and crr.
// Their ids are not in the files (no code names them): 4521-4525 are chosen here.
internal partial class Module1
{
	static partial void DialogTemplates()
	{
		Templates.All[CheckAllPageTemplate] = new Template { Caption = "Check" }
			.Add("Button", 4091, 0x50010003u, "All")
			.Add("SysListView32", 4070, 0x50010001u)
			.Add("ComboBox", 4207, 0x50210003u);
		Templates.All[BdkTemplate] = new Template { Caption = "About" };
		Templates.All[WaitDialogTemplate] = new Template { Caption = "Please wait" }
			.Add("Static", 4348, 0x50000000u)
			.Add("Button", 4349, 0x50010000u)
			.Add("Button", 2, 0x50010000u, "Cancel");
		Templates.All[BxfTemplate] = new Template();
		Templates.All[CrrTemplate] = new Template();
	}
}
