/*
 * The base user control for a tabbed document. It owns a modified-state tracker and an undo
 * recorder, and it exposes virtual My* hooks that subclasses override to open, save, set up the
 * screen, veto closing and supply an icon, menu and save dialog. The host must call Setup to bind
 * the main window and tab item; until then, the null-conditional calls skip every host update.
 * Both save commands end in MyDoSaveDocument. Closing checks validation, then the subclass, then
 * the tracker, before the host removes the tab and the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using PelneRix.GeneralLib;
using PelneRix.ModifiedHandler;
using PelneRix.TabControl;
using PelneRix.TabDocumentInterface;
using PelneRix.UndoHandler;

namespace PelneRix.TabDocumentInterface
{
	public partial class DocumentWindow : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The tracker is created after InitializeComponent, and its StateChanged event is wired
		/// here, so each time it fires, the tab text, the tooltip and the main window title are
		/// refreshed.
		/// </summary>
		public DocumentWindow()
		{
			InitializeComponent();
			_modifiedHandler = new ModifiedHandler.ModifiedHandler();
			_modifiedHandler.StateChanged += _modifiedHandler_StateChanged;
			// "Yes" to the question before a modified document closes saves it.
			_modifiedHandler.SaveDocument += SaveDocument;
			_undoHandler = new UndoHandler.UndoHandler();
		}

		/// <summary>
		/// Hidden keeps the designer from writing this runtime-only value into InitializeComponent;
		/// it is set only through Setup.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected MainWindow MainWindow
		{
			get
			{
				return _mainWindow;
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected TabItem TabItem
		{
			get
			{
				return _myTabItem;
			}
		}

		/// <summary>
		/// Reachable by other classes in the assembly as well as by subclasses; the readonly field
		/// keeps it the same instance for the control's lifetime.
		/// </summary>
		protected internal ModifiedHandler.ModifiedHandler ModifiedHandler
		{
			get
			{
				return _modifiedHandler;
			}
		}

		/// <summary>
		/// Subclasses call this after an edit so the tracker treats the document as changed.
		/// </summary>
		protected void SetModified()
		{
			_modifiedHandler.Modified = true;
		}

		protected UndoHandler.UndoHandler UndoHandler
		{
			get
			{
				return _undoHandler;
			}
		}

		/// <summary>
		/// The subclass menu, if any, is merged into the hidden menuStrip1 before MyDoScreenSetup
		/// runs, so screen setup can rely on the merged items.
		/// </summary>
		private void DocumentWindow_Load(object sender, EventArgs e)
		{
			if (MyMenuStrip != null)
			{
				System.Windows.Forms.ToolStripManager.Merge(MyMenuStrip, menuStrip1);
			}

			MyDoScreenSetup();
		}

		/// <summary>
		/// Must run before the host-facing features work; until it does, both fields are null and
		/// the calls that use them are skipped.
		/// </summary>
		internal void Setup(
			MainWindow mainWindow,
			TabItem tabItem
			)
		{
			_mainWindow = mainWindow;
			_myTabItem = tabItem;
		}

		/// <summary>
		/// Internal entry points like this one let the host reach the virtual hooks without making
		/// them public.
		/// </summary>
		internal void SetAsDefault()
		{
			MyDoSetAsDefault();
		}

		internal void OpenDocument(string filename)
		{
			MyDoOpenDocument(filename);
		}

		internal System.Windows.Forms.MenuStrip MenuStrip
		{
			get
			{
				return menuStrip1;
			}
		}

		/// <summary>
		/// Disposes without calling CanClose, so the caller must already have decided to close.
		/// </summary>
		internal void TabPageClosed()
		{
			Dispose();
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDocument();
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDocumentAs();
		}

		private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_mainWindow?.SaveAllDocuments();
		}

		private void openContainingFolderToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Main.OpenContainingFolder(_modifiedHandler?.FileName);
		}

		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TryClose();
		}

		private void closeAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			_mainWindow?.CloseAllDocuments();
		}

		/// <summary>
		/// Returning false from CanClose cancels the tab close, leaving the document open.
		/// </summary>
		private void tabPage_Closing(object sender, TabPageClosingEvent e)
		{
			e.Cancel = !CanClose();
		}

		private void tabPage_Closed(object sender, EventArgs e)
		{
			Dispose();
		}

		private void tabPage_Selected(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A document still in its default, unsaved state goes to the Save As dialog; otherwise it
		/// is saved again under its stored name without asking.
		/// </summary>
		public void SaveDocument()
		{
			if (_modifiedHandler == null)
			{
				return;
			}
			if (_modifiedHandler.IsDefault())
			{
				SaveDocumentAs();
				return;
			}

			MyDoSaveDocument(_modifiedHandler.FileName);
		}

		/// <summary>
		/// Does nothing when the subclass supplies no dialog; that also stops SaveDocument for
		/// default documents. For a stored name such as C:\docs\a.txt, the dialog opens with a.txt
		/// in C:\docs; with no name it offers "NewFile". Any exception from splitting the path is
		/// ignored, leaving whatever was already set. Cancelling saves nothing.
		/// </summary>
		public void SaveDocumentAs()
		{
			var saveFileDialog = MySaveFileDialog;
			if (saveFileDialog != null)
			{
				string fileName = _modifiedHandler?.FileName;

				// We don't have a default name so use the default file name
				if (string.IsNullOrEmpty(fileName))
				{
					saveFileDialog.FileName = "NewFile";
				}
				else
				{
					try
					{
						// Get only the filename w/o path
						saveFileDialog.FileName = System.IO.Path.GetFileName(fileName);
						// Also set the initial directory
						saveFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(fileName);
					}
					catch
					{
					}
				}

				if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					MyDoSaveDocument(saveFileDialog.FileName);
				}
			}
		}

		/// <summary>
		/// The tracker can fire before Setup. The tab update is then skipped, while the title
		/// refresh is still attempted.
		/// </summary>
		private void _modifiedHandler_StateChanged()
		{
			if (_modifiedHandler != null && _myTabItem != null)
			{
				_myTabItem.Tooltip = _modifiedHandler.FileName;
				_myTabItem.Text = _modifiedHandler.ShortTitle;
			}
			_mainWindow?.SetTitle();
		}

		/// <summary>
		/// Overrides that call base keep the tracker reset.
		/// </summary>
		protected virtual void MyDoSetAsDefault()
		{
			ModifiedHandler.SetAsDefault();
		}

		/// <summary>
		/// The base version reads no file; it records the name and adds it to the recent list, so
		/// overrides should call it after loading.
		/// </summary>
		protected virtual void MyDoOpenDocument(string filename)
		{
			ModifiedHandler.FileName = filename;
			RecentHandler.Main.AddDocument(filename);
		}

		protected virtual void MyDoScreenSetup()
		{
		}

		/// <summary>
		/// The base version writes nothing; overrides write the content and call base to record the
		/// new name, update the recent list and refresh the title.
		/// </summary>
		protected virtual void MyDoSaveDocument(string filename)
		{
			ModifiedHandler.FileName = filename;
			RecentHandler.Main.AddDocument(filename);
			_mainWindow?.SetTitle();
		}

		protected virtual void MyTabSelected()
		{
		}

		/// <summary>
		/// Subclasses return false to keep the document open regardless of its modified state.
		/// </summary>
		protected internal virtual bool MyCanClose()
		{
			return true;
		}

		protected internal virtual System.Drawing.Icon MyDocumentIcon
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Null means Load merges nothing.
		/// </summary>
		protected virtual System.Windows.Forms.MenuStrip MyMenuStrip
		{
			get
			{
				return null;
			}
		}

		protected virtual System.Windows.Forms.SaveFileDialog MySaveFileDialog
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The document's boxes are validated first, so what was typed counts. CheckOkToContinue is
		/// consulted only when MyCanClose agrees. False from either keeps the document open.
		/// </summary>
		internal bool CanClose()
		{
			ValidateChildren();
			if (MyCanClose())
			{
				if (_modifiedHandler?.CheckOkToContinue() == true)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The host removes the tab before this control is disposed. If CanClose is false, neither
		/// step happens.
		/// </summary>
		internal void TryClose()
		{
			if (CanClose())
			{
				_mainWindow?.CloseDocument(_myTabItem);
				Dispose();
			}
		}

		/// <summary>
		/// The components container is released only on an explicit dispose; base disposal handles
		/// the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			menuStrip1 = new System.Windows.Forms.MenuStrip();
			fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			openContainingFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			menuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// menuStrip1
			// 
			menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem });
			menuStrip1.Location = new System.Drawing.Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new System.Drawing.Size(582, 24);
			menuStrip1.TabIndex = 0;
			menuStrip1.Text = "menuStrip1";
			menuStrip1.Visible = false;
			// 
			// fileToolStripMenuItem
			// 
			fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { saveToolStripMenuItem, saveAsToolStripMenuItem, saveAllToolStripMenuItem, toolStripSeparator2, openContainingFolderToolStripMenuItem, toolStripSeparator1, closeToolStripMenuItem, closeAllToolStripMenuItem });
			fileToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.MatchOnly;
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			fileToolStripMenuItem.Text = "File";
			// 
			// saveToolStripMenuItem
			// 
			saveToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			saveToolStripMenuItem.MergeIndex = 2;
			saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			saveToolStripMenuItem.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S);
			saveToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			saveToolStripMenuItem.Text = "Save";
			saveToolStripMenuItem.Click += saveToolStripMenuItem_Click;
			// 
			// saveAsToolStripMenuItem
			// 
			saveAsToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			saveAsToolStripMenuItem.MergeIndex = 3;
			saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			saveAsToolStripMenuItem.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.S);
			saveAsToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			saveAsToolStripMenuItem.Text = "Save As...";
			saveAsToolStripMenuItem.Click += saveAsToolStripMenuItem_Click;
			// 
			// saveAllToolStripMenuItem
			// 
			saveAllToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			saveAllToolStripMenuItem.MergeIndex = 4;
			saveAllToolStripMenuItem.Name = "saveAllToolStripMenuItem";
			saveAllToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			saveAllToolStripMenuItem.Text = "Save All";
			saveAllToolStripMenuItem.Click += saveAllToolStripMenuItem_Click;
			// 
			// toolStripSeparator2
			// 
			toolStripSeparator2.MergeAction = System.Windows.Forms.MergeAction.Insert;
			toolStripSeparator2.MergeIndex = 5;
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(269, 6);
			// 
			// openContainingFolderToolStripMenuItem
			// 
			openContainingFolderToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			openContainingFolderToolStripMenuItem.MergeIndex = 6;
			openContainingFolderToolStripMenuItem.Name = "openContainingFolderToolStripMenuItem";
			openContainingFolderToolStripMenuItem.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.O);
			openContainingFolderToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			openContainingFolderToolStripMenuItem.Text = "Open containing folder";
			openContainingFolderToolStripMenuItem.Click += openContainingFolderToolStripMenuItem_Click;
			// 
			// toolStripSeparator1
			// 
			toolStripSeparator1.MergeAction = System.Windows.Forms.MergeAction.Insert;
			toolStripSeparator1.MergeIndex = 7;
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(269, 6);
			// 
			// closeToolStripMenuItem
			// 
			closeToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			closeToolStripMenuItem.MergeIndex = 8;
			closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			closeToolStripMenuItem.ShortcutKeys = (System.Windows.Forms.Keys)(System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4);
			closeToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			closeToolStripMenuItem.Text = "Close";
			closeToolStripMenuItem.Click += closeToolStripMenuItem_Click;
			// 
			// closeAllToolStripMenuItem
			// 
			closeAllToolStripMenuItem.MergeAction = System.Windows.Forms.MergeAction.Insert;
			closeAllToolStripMenuItem.MergeIndex = 9;
			closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
			closeAllToolStripMenuItem.Size = new System.Drawing.Size(272, 22);
			closeAllToolStripMenuItem.Text = "Close All";
			closeAllToolStripMenuItem.Click += closeAllToolStripMenuItem_Click;
			// 
			// DocumentWindow
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(menuStrip1);
			Name = "DocumentWindow";
			Size = new System.Drawing.Size(582, 419);
			Load += DocumentWindow_Load;
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Component Designer generated code

		private readonly ModifiedHandler.ModifiedHandler _modifiedHandler;

		private readonly UndoHandler.UndoHandler _undoHandler;

		/// <summary>
		/// Assigned only in Setup.
		/// </summary>
		private MainWindow _mainWindow;
		private TabItem _myTabItem;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem openContainingFolderToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem closeAllToolStripMenuItem;
	}
}
