using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EZFileFinder.Forms;

public partial class FrmFavourites : Form
{
	private IContainer components;
	private Button cmdRemove;
	private ListView lvwMain;
	private ColumnHeader colFavourite;
	private ContextMenuStrip ContextMenuStrip1;
	private ToolStripMenuItem tsmCut;
	private ToolStripMenuItem tsmCopy;
	private ToolStripMenuItem tsmPaste;
	private ToolStripMenuItem tsmDelete;
	private ToolStripSeparator ToolStripSeparator1;
	private ToolStripMenuItem tsmSelectAll;
	private ToolStripMenuItem tsmClearSelection;
	private Button cmdOK;
	private Button cmdCancel;

	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	private void InitializeComponent()
	{
		components = new Container();
		var resources = new ComponentResourceManager(typeof(FrmFavourites));
		cmdRemove = new Button();
		lvwMain = new ListView();
		colFavourite = new ColumnHeader();
		ContextMenuStrip1 = new ContextMenuStrip(components);
		tsmCut = new ToolStripMenuItem();
		tsmCopy = new ToolStripMenuItem();
		tsmPaste = new ToolStripMenuItem();
		tsmDelete = new ToolStripMenuItem();
		ToolStripSeparator1 = new ToolStripSeparator();
		tsmSelectAll = new ToolStripMenuItem();
		tsmClearSelection = new ToolStripMenuItem();
		cmdOK = new Button();
		cmdCancel = new Button();
		ContextMenuStrip1.SuspendLayout();
		SuspendLayout();
		//
		// cmdRemove
		//
		cmdRemove.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		cmdRemove.Image = (Image)resources.GetObject("cmdRemove.Image");
		cmdRemove.Location = new Point(2, 260);
		cmdRemove.Margin = new Padding(4, 3, 4, 3);
		cmdRemove.Name = "cmdRemove";
		cmdRemove.Size = new Size(28, 28);
		cmdRemove.TabIndex = 3;
		cmdRemove.Click += cmdRemove_Click;
		//
		// lvwMain
		//
		lvwMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		lvwMain.Columns.AddRange(new ColumnHeader[] { colFavourite });
		lvwMain.ContextMenuStrip = ContextMenuStrip1;
		lvwMain.FullRowSelect = true;
		lvwMain.HeaderStyle = ColumnHeaderStyle.None;
		lvwMain.Location = new Point(2, 1);
		lvwMain.Margin = new Padding(4, 3, 4, 3);
		lvwMain.Name = "lvwMain";
		lvwMain.Size = new Size(326, 253);
		lvwMain.TabIndex = 4;
		lvwMain.UseCompatibleStateImageBehavior = false;
		lvwMain.View = View.Details;
		lvwMain.ItemActivate += lvwMain_ItemActivate;
		lvwMain.KeyDown += lvwMain_KeyDown;
		lvwMain.Resize += lvwMain_Resize;
		//
		// colFavourite
		//
		colFavourite.Text = "Item";
		//
		// ContextMenuStrip1
		//
		ContextMenuStrip1.Items.AddRange(new ToolStripItem[] { tsmCut, tsmCopy, tsmPaste, tsmDelete, ToolStripSeparator1, tsmSelectAll, tsmClearSelection });
		ContextMenuStrip1.Name = "ContextMenuStrip1";
		ContextMenuStrip1.Size = new Size(196, 142);
		ContextMenuStrip1.Opening += ContextMenuStrip1_Opening;
		//
		// tsmCut
		//
		tsmCut.Name = "tsmCut";
		tsmCut.ShortcutKeyDisplayString = "Ctrl+X";
		tsmCut.Size = new Size(195, 22);
		tsmCut.Text = "Cut";
		tsmCut.Click += tsmCut_Click;
		//
		// tsmCopy
		//
		tsmCopy.Name = "tsmCopy";
		tsmCopy.ShortcutKeyDisplayString = "Ctrl+C";
		tsmCopy.Size = new Size(195, 22);
		tsmCopy.Text = "Copy";
		tsmCopy.Click += tsmCopy_Click;
		//
		// tsmPaste
		//
		tsmPaste.Name = "tsmPaste";
		tsmPaste.ShortcutKeyDisplayString = "Ctrl+V";
		tsmPaste.Size = new Size(195, 22);
		tsmPaste.Text = "Paste";
		tsmPaste.Click += tsmPaste_Click;
		//
		// tsmDelete
		//
		tsmDelete.Name = "tsmDelete";
		tsmDelete.ShortcutKeyDisplayString = "Delete";
		tsmDelete.Size = new Size(195, 22);
		tsmDelete.Text = "Delete";
		tsmDelete.Click += tsmDelete_Click;
		//
		// ToolStripSeparator1
		//
		ToolStripSeparator1.Name = "ToolStripSeparator1";
		ToolStripSeparator1.Size = new Size(192, 6);
		//
		// tsmSelectAll
		//
		tsmSelectAll.Name = "tsmSelectAll";
		tsmSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
		tsmSelectAll.Size = new Size(195, 22);
		tsmSelectAll.Text = "Select All";
		tsmSelectAll.Click += tsmSelectAll_Click;
		//
		// tsmClearSelection
		//
		tsmClearSelection.Name = "tsmClearSelection";
		tsmClearSelection.ShortcutKeyDisplayString = "Escape";
		tsmClearSelection.Size = new Size(195, 22);
		tsmClearSelection.Text = "Clear Selection";
		tsmClearSelection.Click += tsmClearSelection_Click;
		//
		// cmdOK
		//
		cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cmdOK.Location = new Point(198, 260);
		cmdOK.Margin = new Padding(4, 3, 4, 3);
		cmdOK.Name = "cmdOK";
		cmdOK.Size = new Size(62, 25);
		cmdOK.TabIndex = 2;
		cmdOK.Text = "OK";
		cmdOK.Click += cmdOK_Click;
		//
		// cmdCancel
		//
		cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		cmdCancel.Location = new Point(267, 260);
		cmdCancel.Margin = new Padding(4, 3, 4, 3);
		cmdCancel.Name = "cmdCancel";
		cmdCancel.Size = new Size(62, 25);
		cmdCancel.TabIndex = 1;
		cmdCancel.Text = "Cancel";
		cmdCancel.Click += cmdCancel_Click;
		//
		// FrmFavourites
		//
		AutoScaleDimensions = new SizeF(7f, 15f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(331, 292);
		ControlBox = false;
		Controls.Add(cmdCancel);
		Controls.Add(cmdOK);
		Controls.Add(cmdRemove);
		Controls.Add(lvwMain);
		Margin = new Padding(4, 3, 4, 3);
		Name = "FrmFavourites";
		ShowInTaskbar = false;
		SizeGripStyle = SizeGripStyle.Hide;
		StartPosition = FormStartPosition.Manual;
		Text = "frmFavourites";
		Activated += FrmFavourites_Activated;
		ContextMenuStrip1.ResumeLayout(false);
		ResumeLayout(false);
	}
}
