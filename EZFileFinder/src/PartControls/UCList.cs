namespace EZFileFinder.PartControls;

/// <summary>
/// A control that allows the management of a list
/// </summary>
public partial class UCList : UserControl
{
	private Data.SearchData.ListType _listType;

	private List<string>? _list;

	/// <summary>
	/// Data have been modified
	/// </summary>
	public event Action<object>? Modified;

	/// <summary>
	/// Constructor
	/// </summary>
	public UCList()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Setup the data
	/// </summary>
	/// <param name="listType"></param>
	/// <param name="list">The data</param>
	public void Setup(Data.SearchData.ListType listType, List<string>? list)
	{
		// The list is kept by reference, so every edit made here also changes the caller's list.
		if (list == null) throw new ArgumentNullException(nameof(list));
		_listType = listType;
		_list = list;
		SetupList();
	}

	/// <summary>
	/// Add a value
	/// </summary>
	/// <param name="value"></param>
	public void Add(string value)
	{
		AddString(value);
	}

	private void lvwListMain_AfterLabelEdit(object? sender, LabelEditEventArgs e)
	{
		// A null label (edit cancelled) or an empty one is rejected, so no blank entry reaches the
		// list.
		if (string.IsNullOrEmpty(e.Label))
		{
			e.CancelEdit = true;
			return;
		}
		// Item index equals list index because every change updates the view and the list
		// together.
		if (_list != null && _list[e.Item] != e.Label)
		{
			_list[e.Item] = e.Label;
			Modified?.Invoke(this);
		}
	}

	private void lvwListMain_KeyDown(object? sender, KeyEventArgs e)
	{
		// Plain keys here, Ctrl combinations below; other modifier combinations are ignored.
		if (e.Modifiers == 0)
		{
			switch (e.KeyCode)
			{
			case Keys.Delete:
				DeleteSelected();
				e.Handled = true;
				break;
			case Keys.Escape:
				ClearSelection();
				e.Handled = true;
				break;
			case Keys.F2:
				if (lvwListMain.SelectedItems.Count == 1)
					lvwListMain.SelectedItems[0].BeginEdit();
				break;
			}
		}
		else if (e.Modifiers == Keys.Control)
		{
			switch (e.KeyCode)
			{
			case Keys.A:
				SelectAll();
				e.Handled = true;
				break;
			case Keys.C:
				Copy();
				e.Handled = true;
				break;
			case Keys.V:
				Paste();
				e.Handled = true;
				break;
			case Keys.X:
				Cut();
				e.Handled = true;
				break;
			}
		}
	}

	private void cmdListRemove_Click(object? sender, EventArgs e)
	{
		// Shift-click clears the whole list instead of only the selection.
		if (!ModifierKeys.HasFlag(Keys.Shift))
			DeleteSelected();
		else
			DeleteAll();
	}

	/// <summary>
	/// Resize the columns
	/// </summary>
	private void UctrlList_SizeChanged(object? sender, EventArgs e)
	{
		var borders = SystemInformation.Border3DSize.Width * 2;
		// Stretches the details column over the width left after both 3D borders and any other
		// columns.
		var w = colDetails.ListView!.ClientSize.Width - borders;
		foreach (ColumnHeader c in colDetails.ListView.Columns)
			if (c != colDetails)
				w -= c.Width;
		colDetails.Width = w;
	}

	/// <summary>
	/// Fill the list view from the data
	/// </summary>
	private void SetupList()
	{
		lvwListMain.Items.Clear();
		if (_list == null) return;
		foreach (var itm in _list)
			lvwListMain.Items.Add(itm);
	}

	/// <summary>
	/// Add each line of the string that is not already in the list
	/// </summary>
	private void AddString(string value)
	{
		if (string.IsNullOrEmpty(value)) return;
		// Only CRLF splits lines and empty lines are dropped; repeats within the input are skipped
		// too, because each line is added before the next check.
		var input = value.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
		if (_list == null) return;
		foreach (var itm in input)
			if (!_list.Contains(itm))
			{
				_list.Add(itm);
				lvwListMain.Items.Add(itm);
			}
		// Fires even when every line was already present.
		Modified?.Invoke(this);
	}

	/// <summary>
	/// Add a list of folders or files, unknown as yet
	/// </summary>
	private void AddFileList(System.Collections.Specialized.StringCollection files)
	{
		if (_list == null) return;
		// As in AddString, entries already in the list are skipped.
		foreach (var f in files)
			if (f != null && !_list.Contains(f))
			{
				lvwListMain.Items.Add(f);
				_list.Add(f);
			}
		Modified?.Invoke(this);
	}

	/// <summary>
	/// Select all in the list
	/// </summary>
	private void SelectAll()
	{
		foreach (ListViewItem itm in lvwListMain.Items)
			itm.Selected = true;
	}

	/// <summary>
	/// Clear selection
	/// </summary>
	private void ClearSelection()
	{
		lvwListMain.SelectedIndices.Clear();
	}

	/// <summary>
	/// Cut the selected files to the clipboard
	/// </summary>
	private void Cut()
	{
		// Copy must run first, while the items are still selected.
		Copy();
		DeleteSelected();
	}

	/// <summary>
	/// Copy the selected list items to the clipboard
	/// </summary>
	private void Copy()
	{
		if (lvwListMain.SelectedItems.Count == 0) return;
		string? s = null;
		foreach (ListViewItem itm in lvwListMain.SelectedItems)
			s = s == null ? itm.Text : s + "\r\n" + itm.Text;
		if (s != null) Clipboard.SetText(s);
	}

	private void Paste()
	{
		// Text wins over a file list; file lists are taken only for folder lists.
		if (Clipboard.ContainsText())
			AddString(Clipboard.GetText());
		else if (Clipboard.ContainsFileDropList() && _listType == Data.SearchData.ListType.Folders)
			AddFileList(Clipboard.GetFileDropList());
	}

	/// <summary>
	/// Deleted selected items
	/// </summary>
	private void DeleteSelected()
	{
		if (lvwListMain.SelectedIndices.Count == 0) return;
		if (_list == null) return;
		while (lvwListMain.SelectedIndices.Count > 0)
		{
			// Each removal shifts later indices, so always take the first remaining selected
			// index.
			var target = lvwListMain.SelectedIndices[0];
			lvwListMain.Items.RemoveAt(target);
			_list.RemoveAt(target);
		}
		Modified?.Invoke(this);
	}

	/// <summary>
	/// Delete all items
	/// </summary>
	private void DeleteAll()
	{
		_list?.Clear();
		lvwListMain.Items.Clear();
		Modified?.Invoke(this);
	}
}
