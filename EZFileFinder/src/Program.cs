using EZFileFinder.MainForms;

namespace EZFileFinder;

internal static class Program
{
	/// <summary>
	///  The main entry point for the application.
	/// </summary>
	[STAThread]
	private static void Main()
	{
		// To customize application configuration such as set high DPI settings or default font,
		// see https://aka.ms/applicationconfiguration.
		ApplicationConfiguration.Initialize();
		// Runs the message loop and returns only after the main form has closed.
		Application.Run(new MainForm());
	}
}
