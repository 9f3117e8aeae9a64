using System.ComponentModel;

namespace EZFileFinder.PartControls;

/// <summary>
/// A row of common action buttons
/// </summary>
public partial class UCCommonButtons : UserControl
{
	/// <summary>
	/// The action requested
	/// </summary>
	public enum Action
	{
		/// <summary>
		/// Values start at 1, so default(Action), which is 0, matches no button.
		/// </summary>
		AddList = 1,

		Recent = 2,

		Favoutites = 3,

		AddFavoutites = 4
	}

	/// <summary>
	/// A button has been pressed
	/// </summary>
	public event EventHandler<Action>? DoAction;

	/// <summary>
	/// Constructor
	/// </summary>
	public UCCommonButtons()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Is the Add To List visible
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	public bool AddToListVisible
	{
		get => addList.Visible;
		// The flow panel lays out only visible buttons, so hiding this one shifts the rest left.
		set => addList.Visible = value;
	}

	private void addList_Click(object? sender, EventArgs e)
	{
		DoAction?.Invoke(this, Action.AddList);
	}

	private void recent_Click(object? sender, EventArgs e)
	{
		DoAction?.Invoke(this, Action.Recent);
	}

	private void favourite_Click(object? sender, EventArgs e)
	{
		DoAction?.Invoke(this, Action.Favoutites);
	}

	private void addFavourite_Click(object? sender, EventArgs e)
	{
		DoAction?.Invoke(this, Action.AddFavoutites);
	}
}
