// The program's resources: dialog and page templates in their plainest form, registered by area.
internal partial class Module1
{
	internal static void LoadResources()
	{
		ResourcesA();
		ResourcesB();
		ResourcesC();
	}

	static partial void ResourcesA();

	static partial void ResourcesB();

	static partial void ResourcesC();
}
