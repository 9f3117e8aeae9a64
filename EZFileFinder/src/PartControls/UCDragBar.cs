namespace EZFileFinder.PartControls;

/// <summary>
/// A bar that can be dragged vertically to request a resize
/// </summary>
public partial class UCDragBar : UserControl
{
	private bool _dragging;
	private int _dragHeightOffset;
	private int _lastY;

	/// <summary>
	/// We are being resized - for the moment, its the Y co-ord, but call it settings
	/// </summary>
	public event Action<object, int>? DoResize;

	/// <summary>
	/// Constructor
	/// </summary>
	public UCDragBar()
	{
		InitializeComponent();
	}

	private void OnMouseDown(object? sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left) return;
		_dragging = true;
		var p = PointToScreen(new Point(0, Height));
		// Distance from the pointer to the bar's bottom edge in screen pixels; bottom at 500 and
		// pointer at 492 give 8.
		_dragHeightOffset = p.Y - MousePosition.Y;
		_lastY = MousePosition.Y;
	}

	private void OnMouseMove(object? sender, MouseEventArgs e)
	{
		if (!_dragging) return;
		if (Parent == null) return;
		var y = MousePosition.Y;
		// Moves with no vertical change raise no resize.
		if (y == _lastY) return;
		_lastY = y;
		// Reports where the bar's bottom edge should sit in screen coordinates, not where the
		// pointer is.
		DoResize?.Invoke(this, y + _dragHeightOffset);
	}

	private void OnMouseUp(object? sender, MouseEventArgs e)
	{
		_dragging = false;
	}
}
