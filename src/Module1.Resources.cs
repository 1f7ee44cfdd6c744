// The program's resources: dialog and page templates in their plainest form, registered by group.
internal partial class Module1
{
	internal static void LoadResources()
	{
		DialogTemplates();
		PageTemplates();
		WizardTemplates();
	}

	static partial void DialogTemplates();

	static partial void PageTemplates();

	static partial void WizardTemplates();
}
