using System.ComponentModel;

namespace EZFileFinder.PartControls;

/// <summary>
/// Show a caption and a minimise/maximise toggle
/// </summary>
public partial class UCHeader : UserControl
{
	private bool _maximised;

	/// <summary>
	/// Constructor
	/// </summary>
	public UCHeader()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Contents
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public string Contents
	{
		get => label2.Text;
		set => label2.Text = value;
	}

	/// <summary>
	/// Toggle maximised state
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool Maximised
	{
		get => _maximised;
		set
		{
			// Setting the current value again changes no image and raises no MinMax; so the
			// designer image stays until the first real change.
			if (_maximised == value) return;
			_maximised = value;
			if (value)
			{
				minMaxButton.Image = Properties.Resources.smaller;
			}
			else
			{
				minMaxButton.Image = Properties.Resources.bigger;
			}
			// Raised after the field and image are updated, so handlers read the new state.
			MinMax?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// minimise/maximise request
	/// </summary>
	public event EventHandler? MinMax;

	private void minMaxButton_Click(object? sender, EventArgs e)
	{
		Maximised = !Maximised;
	}
}
