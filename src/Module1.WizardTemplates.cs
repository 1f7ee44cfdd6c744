// Templates of the network-key dialog, the page fo4, the wizard pages and the settings
// sub-dialogs. The files name none of their ids: 4600-4617 are chosen here.
internal partial class Module1
{
	/// <summary>
	/// Ids 4611-4616 sit in the chosen 4600-4617 range, above the six settings sub-dialogs
	/// 4600-4605 filled in below.
	/// </summary>
	internal const int Fo4Template = 4611, YrTemplate = 4612, AimTemplate = 4613, FiqTemplate = 4614, FanTemplate = 4615, HostTemplate = 4616;

	static partial void WizardTemplates()
	{
		// Each style ORs WS_CHILD|WS_VISIBLE (0x50000000) with class styles: edit adds WS_BORDER,
		// WS_TABSTOP and ES_AUTOHSCROLL; check adds WS_TABSTOP and BS_AUTOCHECKBOX (3); link adds
		// WS_TABSTOP and BS_COMMANDLINK (0xE); button adds only WS_TABSTOP; text is a bare visible
		// child.
		const uint edit = 0x50810080u, check = 0x50010003u, button = 0x50010000u, link = 0x5001000Eu, text = 0x50000000u;
		// Ids 1 and 2 are the standard IDOK and IDCANCEL ids.
		Templates.All[NetworkKeyDialogTemplate] = new Template { Caption = "Network key" }
			.Add("Static", 4068, text).Add("Edit", 4067, edit).Add("Static", 4035, text).Add("Edit", 4036, edit)
			.Add("Button", 4056, check).Add("Button", 1, button, "OK").Add("Button", 2, button, "Cancel");
		Template fo4 = new Template { Caption = "Details" }; // the files name no caption: the plainest word for a page of eleven statics
		foreach (int id in new[] { 4016, 4050, 4109, 4039, 4107, 4030, 4021, 4053, 4112, 4110, 4111 }) fo4.Add("Static", id, text);
		Templates.All[Fo4Template] = fo4;
		// The Yr and Host templates get neither controls nor a caption.
		Templates.All[YrTemplate] = new Template();
		Templates.All[AimTemplate] = new Template().Add("Button", 4457, link);
		Templates.All[FiqTemplate] = new Template().Add("Static", 4459, text).Add("Button", 4478, link).Add("Button", 4479, link);
		Templates.All[FanTemplate] = new Template().Add("Edit", 4466, edit).Add("Edit", 4465, edit).Add("Button", 4467, check);
		Templates.All[HostTemplate] = new Template();
		// Each of the sub-dialogs 4600-4605 starts with edit 4257. Static 4283 uses 0x40000000,
		// which is WS_CHILD without WS_VISIBLE, so it is created hidden.
		Templates.All[4600] = new Template().Add("Edit", 4257, edit).Add("Edit", 4284, edit).Add("Button", 4289, check)
			.Add("Static", 4283, 0x40000000u).Add("Button", 4282, button);
		Templates.All[4601] = new Template().Add("Edit", 4257, edit).Add("Edit", 4260, edit);
		Templates.All[4602] = new Template().Add("Edit", 4257, edit).Add("Button", 4262, check).Add("Edit", 4261, edit).Add("Edit", 4265, edit)
			.Add("Button", 4263, check).Add("Edit", 4264, edit).Add("Edit", 4266, edit);
		Templates.All[4603] = new Template().Add("Edit", 4257, edit).Add("Edit", 4392, edit).Add("Button", 4395, check)
			.Add("Edit", 4198, edit).Add("Edit", 4200, edit).Add("Button", 4394, button);
		Templates.All[4604] = new Template().Add("Edit", 4257, edit).Add("Edit", 4254, edit).Add("Edit", 4252, edit).Add("Button", 4249, check)
			.Add("Button", 4250, check).Add("Edit", 4443, edit).Add("Edit", 4450, edit).Add("Edit", 4452, edit);
		Templates.All[4605] = new Template().Add("Edit", 4257, edit).Add("Edit", 4253, edit).Add("Edit", 4255, edit).Add("Edit", 4256, edit)
			.Add("Button", 4251, check);
	}
}
