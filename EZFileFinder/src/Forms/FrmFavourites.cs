/*
 * Modal dialog that lists the recent or favourite entries for one search list (folders, file types
 * or contents), fetched from MyOptions.GetList. Display builds the form, shows it, and returns the
 * selected texts joined by CRLF, or null if nothing was selected. OK sets that result and runs
 * from the OK button or when an item is activated. Delete and Cut remove entries from both the
 * list view and the options list by matching index, so the view must stay in the same order as
 * that list. Paste adds clipboard text through MyOptions and then rebuilds the view with Setup.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PelneRix.GeneralLib;
using EZFileFinder.Data;
using static EZFileFinder.Options.Options;

namespace EZFileFinder.Forms;

/// <summary>
/// Display and edit favourite or recent folders.
/// </summary>
public partial class FrmFavourites
{
	// Activated called every time we switch to this window
	private bool _activated = false;

	private SearchData.ListType _listType;
	private bool _recent;

	/// <summary>
	/// Constructor.
	/// </summary>
	public FrmFavourites(bool recent, SearchData.ListType listType)
	{
		InitializeComponent();

		_listType = listType;
		_recent = recent;

		Setup();
		ResizeColumn();
	}

	/// <summary> Display the change favs form.</summary>
	public static string Display(bool recent, SearchData.ListType listType)
	{
		using var frm = new FrmFavourites(recent, listType);
		frm.CenterToScreen();
		frm.ShowFormDialog();

		// ReturnValue stays null on Cancel, since only OK assigns it.
		return frm.ReturnValue;
	}

	#region Screen Events

	private void FrmFavourites_Activated(object sender, EventArgs e)
	{
		// The flag limits the focus call to the first activation.
		if (_activated == false)
		{
			_activated = true;
			lvwMain.Focus();
		}
	}

	private void lvwMain_ItemActivate(object sender, EventArgs e)
	{
		OK();
	}

	private void lvwMain_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			ClearSelection();
			e.Handled = true;
			return;
		}

		// Delete acts only with no modifiers, and the editing shortcuts require Control alone;
		// other combinations such as Ctrl+Shift fall through unhandled.
		if (e.Modifiers == Keys.None)
		{
			if (e.KeyCode == Keys.Delete)
			{
				DeleteItems();
				e.Handled = true;
				return;
			}
		}
		else if (e.Modifiers == Keys.Control)
		{
			switch (e.KeyCode)
			{
				case Keys.A:
					SelectAll();
					e.Handled = true;
					return;

				case Keys.C:
					Copy();
					e.Handled = true;
					return;

				case Keys.X:
					Cut();
					e.Handled = true;
					return;

				case Keys.V:
					Paste();
					e.Handled = true;
					break;
			}
		}
	}

	private void lvwMain_Resize(object? sender, EventArgs e)
	{
		ResizeColumn();
	}

	private void cmdRemove_Click(object sender, EventArgs e)
	{
		DeleteItems();
	}

	private void cmdOK_Click(object sender, EventArgs e)
	{
		OK();
	}

	private void cmdCancel_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.Cancel;
		Close();
	}

	private void ContextMenuStrip1_Opening(object sender, CancelEventArgs e)
	{
		var isSelection = lvwMain.SelectedItems.Count > 0;

		tsmCut.Enabled = isSelection;
		tsmCopy.Enabled = isSelection;
		tsmPaste.Enabled = Clipboard.ContainsText();
		tsmDelete.Enabled = isSelection;

		tsmSelectAll.Enabled = lvwMain.Items.Count > 0;
		tsmClearSelection.Enabled = isSelection;
	}

	private void tsmCut_Click(object sender, EventArgs e)
	{
		Cut();
	}

	private void tsmCopy_Click(object sender, EventArgs e)
	{
		Copy();
	}

	private void tsmPaste_Click(object sender, EventArgs e)
	{
		Paste();
	}

	private void tsmDelete_Click(object sender, EventArgs e)
	{
		DeleteItems();
	}

	private void tsmSelectAll_Click(object sender, EventArgs e)
	{
		SelectAll();
	}

	private void tsmClearSelection_Click(object sender, EventArgs e)
	{
		ClearSelection();
	}

	#endregion

	private string ReturnValue { get; set; }

	private void Setup()
	{
		lvwMain.Items.Clear();

		var list = MyOptions.GetList(_recent, _listType);

		// When no list exists, the view stays empty and the window title is left unchanged.
		if (list == null)
		{
			return;
		}

		foreach (var text in list)
		{
			lvwMain.Items.Add(text);
		}

		Text = _recent == false 
			? _listType switch
				{
					SearchData.ListType.Folders => "Favourite - Folders",
					SearchData.ListType.Types => "Favourite - File Types",
					SearchData.ListType.Contents => "Favourite - File Contents",
					_ => "Favourites",
				}
			: _listType switch
			  	{
			  		SearchData.ListType.Folders => "Recent - Folders",
			  		SearchData.ListType.Types => "Recent - File Types",
					SearchData.ListType.Contents => "Recent - File Contents",
					_ => "Recent",
				};
	}

	
	private void OK()
	{
		string? result = null;

		// Selected items are joined with CRLF; with nothing selected the result stays null, yet
		// DialogResult is still set to OK.
		foreach (ListViewItem item in lvwMain.SelectedItems)
		{
			result = result == null
				? item.Text
				: $"{result}\r\n{item.Text}";
		}

		ReturnValue = result;
		DialogResult = DialogResult.OK;
	}

	private void ClearSelection()
	{
		lvwMain.SelectedItems.Clear();
	}

	private void SelectAll()
	{
		foreach (ListViewItem item in lvwMain.Items)
		{
			item.Selected = true;
		}
	}

	private void Copy()
	{
		string? data = null;

		foreach (ListViewItem? item in lvwMain.SelectedItems)
		{
			data = data == null
				? item.Text
				: $"{data}\r\n{item.Text}";
		}

		if (data != null)
		{
			Clipboard.SetText(data);
		}
	}

	private void Cut()
	{
		Copy();

		DeleteItems();
	}

	private void Paste()
	{
		MyOptions.RecentOrFavsAddFromClipboard(_recent, _listType);

		// Setup clears and reloads the view from the options list, which also drops the current
		// selection.
		Setup();
	}

	private void DeleteItems()
	{
		var list = MyOptions.GetList(_recent, _listType);

		if (list == null)
		{
			return;
		}

		// The loop always removes the first selected index, because each removal shifts later
		// indices down. Removing the same index from the options list keeps both in step. For
		// example, with items 1 and 3 selected, index 1 is removed first, then old item 3, which
		// is now at index 2.
		while (lvwMain.SelectedIndices.Count > 0)
		{
			var index = lvwMain.SelectedIndices[0];
			lvwMain.Items.RemoveAt(index);
			list.RemoveAt(index);
		}
	}

	private void ResizeColumn()
	{
		var clientWidth = lvwMain.ClientSize.Width;

		// The border width is subtracted from the client width; if the result is zero or less, the
		// column keeps its previous width.
		int borderSize = lvwMain.BorderStyle switch
		{
			BorderStyle.None => 0,
			BorderStyle.FixedSingle => SystemInformation.BorderSize.Width,
			BorderStyle.Fixed3D => SystemInformation.Border3DSize.Width,
			_ => 0
		};

		clientWidth = clientWidth - borderSize;

		if (clientWidth > 0)
		{
			colFavourite.Width = clientWidth;
		}
	}
}
