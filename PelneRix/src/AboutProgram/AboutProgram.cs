/*
 * Shows a modal "About" dialog. Display creates the form, and DoDisplay fills its read-only boxes
 * from the entry assembly's attributes, the runtime information and the options path, then blocks
 * in ShowDialog. Display disposes the form once the dialog closes. The website button opens a page
 * built from Application.ProductName through the shell.
 */
using PelneRix.GeneralLib;
using PelneRix.OptionsHandler;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PelneRix.AboutProgram;

/// <summary>
/// The dialog that displays the information shown in "About This Program..."
/// </summary>
public partial class AboutProgram : Form
{
	#region Constructor

	/// <inheritdoc />
	public AboutProgram()
	{
		InitializeComponent();
	}

	#endregion

	#region Implementation

	// ------------------------
	//  Displays the dialog
	// ------------------------

	private void DoDisplay()
	{
		// GetEntryAssembly can return null, in which case the assembly holding this code supplies
		// the attributes.
		Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

		string framework = RuntimeInformation.FrameworkDescription;
		string osDescription = RuntimeInformation.OSDescription;
		string processArchitecture = RuntimeInformation.ProcessArchitecture.ToString();
		string osArchitecture = RuntimeInformation.OSArchitecture.ToString();

		// If an attribute is absent, ?. yields null and that box stays empty.
		textName.Text = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product;
		textPurpose.Text = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description;
		textAuthor.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
		textVersion.Text = assembly.GetCustomAttribute<AssemblyFileVersionAttribute>()?.Version;
		textRuntimeInfo.Text = framework + " " + osDescription + " " + processArchitecture + " " + osArchitecture;
		textOptionsPath.Text = OptionsHandler.Main.GetOptionsPath(string.Empty);

		// Blocks until Close runs, so Display's Dispose only happens after the user closes the
		// dialog.
		ShowDialog();
	}

	/// <summary>
	/// Whenever the user clicks to open the "About This Program" dialog - run this.
	/// </summary>
	public static void Display()
	{
		AboutProgram dialog = new();
		dialog.DoDisplay();
		dialog.Dispose();
	}

	private void buttonWebSite_Click(object sender, EventArgs e)
	{
		Cursor = Cursors.AppStarting;
		try
		{
			string hyperLink = "https://www.developer.example/Developments/" + Application.ProductName + "/index.html";
			// UseShellExecute = true lets the OS open the URL with its default handler instead of
			// trying to run it as an executable.
			global::System.Diagnostics.Process.Start( new global::System.Diagnostics.ProcessStartInfo
			{
				FileName = hyperLink,
				UseShellExecute = true
			});
		}
		catch (Exception error)
		{
			error.ReportError();
		}
		// Placed after the try/catch so the cursor is restored whether or not the launch failed.
		Cursor = Cursors.Default;
	}

	#endregion

	private void buttonClose_Click(object sender, EventArgs e)
	{
		Close();
	}
}
