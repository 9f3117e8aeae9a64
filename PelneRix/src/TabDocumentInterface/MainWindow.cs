using System;
using System.ComponentModel;
using System.Linq;
using PelneRix.GeneralLib;
using PelneRix.TabControl;

namespace PelneRix.TabDocumentInterface
{
	/// <summary>
	/// The main window. Each document is a DocumentWindow on its own tab; the menu shows the
	/// window's own items merged with those of the active document.
	/// </summary>
	public partial class MainWindow : System.Windows.Forms.Form
	{
		public MainWindow()
		{
			InitializeComponent();
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected System.Windows.Forms.ToolStripContainer ToolsContainer
		{
			get
			{
				return toolStripContainer1;
			}
		}

		/// <summary>
		/// The active document, or null when no tab is open.
		/// </summary>
		private DocumentWindow ActiveDocument
		{
			get
			{
				int index = tabContainer1.GetActiveIndex();
				return index < 0 ? null : tabContainer1.TabPageFromIndex(index).Content as DocumentWindow;
			}
		}

		/// <summary>
		/// Opens the file in a new tab. A file that cannot be read as a document is reported and
		/// opens no tab.
		/// </summary>
		public void OpenDocument(string fileName)
		{
			var document = MyCreateDocument();
			try
			{
				document.OpenDocument(fileName);
			}
			catch (Exception ex)
			{
				document.Dispose();
				Main.ReportError(ex);
				return;
			}
			AddDocument(document);
		}

		internal void SaveAllDocuments()
		{
			for (int i = 0; i < tabContainer1.TabPageCount; i++)
			{
				// Each document's boxes are validated first, so what was typed counts; documents without
				// changes are skipped, so an untouched new one asks for no name.
				if (tabContainer1.TabPageFromIndex(i).Content is DocumentWindow document && document.ValidateChildren() && document.ModifiedHandler?.Modified == true)
				{
					document.SaveDocument();
				}
			}
		}

		/// <summary>
		/// Every document is asked in turn; one that refuses stays open.
		/// </summary>
		internal void CloseAllDocuments()
		{
			for (int i = tabContainer1.TabPageCount - 1; i >= 0; i--)
			{
				tabContainer1.TryClose(i);
			}
		}

		internal void CloseDocument(TabItem tabItem)
		{
			int index = tabContainer1.TabPageToIndex(tabItem);
			if (index >= 0)
			{
				tabContainer1.RemovePage(index);
			}
		}

		internal void SetTitle()
		{
			var document = ActiveDocument;
			Text = document == null ? System.Windows.Forms.Application.ProductName : System.Windows.Forms.Application.ProductName + " - " + document.ModifiedHandler.LongTitle;
		}

		protected virtual DocumentWindow MyCreateDocument()
		{
			return new DocumentWindow();
		}

		protected virtual System.Windows.Forms.OpenFileDialog MyOpenFileDialog
		{
			get
			{
				return null;
			}
		}

		protected virtual System.Windows.Forms.MenuStrip MyMenuStrip
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The menu is merged again so the document items act on the new active document.
		/// </summary>
		protected virtual void MyActiveTabChange(DocumentWindow documentWindow)
		{
			MergeDocumentMenus(_menuDocument, false);
			_menuDocument = documentWindow;
			MergeDocumentMenus(documentWindow, true);
			SetTitle();
		}

		/// <summary>
		/// The document gets its data before its tab, and its host and tab after.
		/// </summary>
		private void AddDocument(DocumentWindow document)
		{
			var modifiedHandler = document.ModifiedHandler;
			var tabItem = tabContainer1.AddPage(document, modifiedHandler.ShortTitle, document.MyDocumentIcon, modifiedHandler.FileName);
			document.Setup(this, tabItem);
		}

		/// <summary>
		/// Mono merges only one strip into a target at a time, so the window's own strip is merged
		/// once on load, and each menu of the document into the menu of the same name.
		/// </summary>
		private void MergeDocumentMenus(DocumentWindow documentWindow, bool merge)
		{
			if (documentWindow == null)
			{
				return;
			}
			foreach (var documentItem in documentWindow.MenuStrip.Items.OfType<System.Windows.Forms.ToolStripMenuItem>())
			{
				foreach (var item in menuStrip1.Items.OfType<System.Windows.Forms.ToolStripMenuItem>().Where(item => item.Text == documentItem.Text))
				{
					if (merge)
					{
						System.Windows.Forms.ToolStripManager.Merge(documentItem.DropDown, item.DropDown);
					}
					else
					{
						System.Windows.Forms.ToolStripManager.RevertMerge(item.DropDown, documentItem.DropDown);
					}
				}
			}
		}

		private void MainWindow_Load(object sender, EventArgs e)
		{
			helpToolStripMenuItem1.Visible = Main.HasHelpFile();
			if (MyMenuStrip != null)
			{
				System.Windows.Forms.ToolStripManager.Merge(MyMenuStrip, menuStrip1);
			}
			SetTitle();
		}

		/// <summary>
		/// The window stays open when any document refuses to close.
		/// </summary>
		private void MainWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			for (int i = 0; i < tabContainer1.TabPageCount; i++)
			{
				if (tabContainer1.TabPageFromIndex(i).Content is DocumentWindow document && !document.CanClose())
				{
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Mono's tool strip panel neither undocks a strip that joins it (a status strip docks at
		/// the bottom by default) nor moves it from where it was put, so it goes to the panel's start.
		/// The panel also stacks the strip's items, which leaves a status strip's spring label at its
		/// set width, so a status strip gets its table layout back.
		/// </summary>
		private void BottomToolStripPanel_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			e.Control.Dock = System.Windows.Forms.DockStyle.None;
			e.Control.Location = System.Drawing.Point.Empty;
			if (e.Control is System.Windows.Forms.StatusStrip statusStrip)
			{
				statusStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Table;
			}
		}

		private void newToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var document = MyCreateDocument();
			document.SetAsDefault();
			AddDocument(document);
		}

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var openFileDialog = MyOpenFileDialog;
			if (openFileDialog != null && openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				OpenDocument(openFileDialog.FileName);
			}
		}

		private void recentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string fileName = RecentHandler.Main.ShowRecent();
			if (fileName != null)
			{
				OpenDocument(fileName);
			}
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			Main.ShowHelpFile();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			AboutProgram.AboutProgram.Display();
		}

		private void tabContainer1_TabPageSelected(object sender, TabPageEvent e)
		{
			MyActiveTabChange(e.TabItem?.Content as DocumentWindow);
		}

		private void tabContainer1_TabPageClosing(object sender, TabPageClosingEvent e)
		{
			e.Cancel = e.TabItem.Content is DocumentWindow document && !document.CanClose();
		}

		private void tabContainer1_TabPageClosed(object sender, TabPageEvent e)
		{
			(e.TabItem.Content as DocumentWindow)?.TabPageClosed();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			tabContainer1 = new TabContainer();
			menuStrip1 = new System.Windows.Forms.MenuStrip();
			fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			helpToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			toolStripContainer1.ContentPanel.SuspendLayout();
			toolStripContainer1.TopToolStripPanel.SuspendLayout();
			toolStripContainer1.SuspendLayout();
			menuStrip1.SuspendLayout();
			SuspendLayout();
			// 
			// toolStripContainer1
			// 
			toolStripContainer1.ContentPanel.Controls.Add(tabContainer1);
			toolStripContainer1.BottomToolStripPanel.ControlAdded += BottomToolStripPanel_ControlAdded;
			toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(881, 449);
			toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			toolStripContainer1.Name = "toolStripContainer1";
			toolStripContainer1.Size = new System.Drawing.Size(881, 473);
			toolStripContainer1.TabIndex = 0;
			toolStripContainer1.TopToolStripPanel.Controls.Add(menuStrip1);
			// 
			// tabContainer1
			// 
			tabContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			tabContainer1.Location = new System.Drawing.Point(0, 0);
			tabContainer1.Name = "tabContainer1";
			tabContainer1.Size = new System.Drawing.Size(881, 449);
			tabContainer1.TabIndex = 0;
			tabContainer1.TabPageSelected += tabContainer1_TabPageSelected;
			tabContainer1.TabPageClosing += tabContainer1_TabPageClosing;
			tabContainer1.TabPageClosed += tabContainer1_TabPageClosed;
			// 
			// menuStrip1
			// 
			menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
			menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, helpToolStripMenuItem });
			menuStrip1.Location = new System.Drawing.Point(0, 0);
			menuStrip1.Name = "menuStrip1";
			menuStrip1.Size = new System.Drawing.Size(881, 24);
			menuStrip1.TabIndex = 0;
			menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { newToolStripMenuItem, openToolStripMenuItem, toolStripSeparator1, recentToolStripMenuItem, toolStripSeparator2, exitToolStripMenuItem });
			fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			fileToolStripMenuItem.Text = "File";
			// 
			// newToolStripMenuItem
			// 
			newToolStripMenuItem.Name = "newToolStripMenuItem";
			newToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			newToolStripMenuItem.Text = "New";
			newToolStripMenuItem.Click += newToolStripMenuItem_Click;
			// 
			// openToolStripMenuItem
			// 
			openToolStripMenuItem.Name = "openToolStripMenuItem";
			openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			openToolStripMenuItem.Text = "Open...";
			openToolStripMenuItem.Click += openToolStripMenuItem_Click;
			// 
			// recentToolStripMenuItem
			// 
			recentToolStripMenuItem.Name = "recentToolStripMenuItem";
			recentToolStripMenuItem.Text = "Recent...";
			recentToolStripMenuItem.Click += recentToolStripMenuItem_Click;
			// 
			// exitToolStripMenuItem
			// 
			exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			exitToolStripMenuItem.Text = "Exit";
			exitToolStripMenuItem.Click += exitToolStripMenuItem_Click;
			// 
			// helpToolStripMenuItem
			// 
			helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { helpToolStripMenuItem1, aboutToolStripMenuItem });
			helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			helpToolStripMenuItem.Text = "Help";
			// 
			// helpToolStripMenuItem1
			// 
			helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
			helpToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.F1;
			helpToolStripMenuItem1.Text = "Help";
			helpToolStripMenuItem1.Click += helpToolStripMenuItem1_Click;
			// 
			// aboutToolStripMenuItem
			// 
			aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			aboutToolStripMenuItem.Text = "About...";
			aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
			// 
			// MainWindow
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(881, 473);
			Controls.Add(toolStripContainer1);
			MainMenuStrip = menuStrip1;
			Name = "MainWindow";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			FormClosing += MainWindow_FormClosing;
			Load += MainWindow_Load;
			toolStripContainer1.ContentPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.PerformLayout();
			toolStripContainer1.ResumeLayout(false);
			toolStripContainer1.PerformLayout();
			menuStrip1.ResumeLayout(false);
			menuStrip1.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion Windows Form Designer generated code

		/// <summary>
		/// The document whose menus are merged into the window's menu.
		/// </summary>
		private DocumentWindow _menuDocument;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private TabContainer tabContainer1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
	}
}
