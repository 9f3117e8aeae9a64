namespace EZFileFinder;

/// <summary>
/// The start-up settings that the .NET 6+ Windows Forms SDK generates; net48 has no generator.
/// </summary>
internal static class ApplicationConfiguration
{
	public static void Initialize()
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
	}
}
