/*
 * A WinForms control that edits the folder part of a search: a path box with a browse button and a
 * subfolder checkbox, plus a list panel that can be expanded. SetData must run first; it stores
 * the shared Data, fills the list and calls Setup, which copies the stored values into the
 * controls and sizes the control. Edits to the box go through GetValues into SearchData.FolderPath
 * and the recent list. The header's MinMax switches FolderComplex, which decides whether added
 * paths go into the list and whether the list panel shows. Each change to shared state raises
 * Modified with this control as the argument.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EZFileFinder.Data;
using EZFileFinder.Forms;
using EZFileFinder.Options;
using ResultsFiles;

namespace EZFileFinder.PartControls;

public class UCSearchFolders : UserControl
{
    public UCSearchFolders()
    {
        InitializeComponent();
    }

    public event Action<object> Modified;

    private const SearchData.ListType ListType = SearchData.ListType.Folders;

    private Data.Data _data;
    /// <summary>
    /// Lower bound in pixels for the list panel height, used both when restoring a stored height
    /// and when dragging.
    /// </summary>
    private const int MinHeight = 80;

    /// <summary>
    /// Must be called before the control is used; until then every handler that needs _data returns
    /// early.
    /// </summary>
    public void SetData(Data.Data data)
    {
        _data = data;

        // The list is filled before Setup so it already holds the stored folders when the panel is
        // first shown.
        UctrlList1.Setup(SearchData.ListType.Folders, data.GetList(SearchData.ListType.Folders));
        Setup();
    }

    private void UctrlList1_Modified(object obj)
    {
        // Re-raised with this control as sender, so the owner sees one source for list and box
        // changes.
        Modified?.Invoke(this);
    }

    private void UctrlCommonButtons1_DoAction(object sender, UCCommonButtons.Action e)
    {
        switch (e)
        {
            case UCCommonButtons.Action.AddFavoutites:
                // Adds the box text to favourites as typed, even when empty.
                Options.Options.MyOptions.RecentOrFavsAddItem(false, SearchData.ListType.Folders, txtItem.Text);
                break;
            case UCCommonButtons.Action.AddList:
                CheckAndAdd();
                break;
            case UCCommonButtons.Action.Favoutites:
                // Display returns the picked text; an empty or null result means nothing was
                // chosen and HandlePickedItem returns at once.
                HandlePickedItem(FrmFavourites.Display(false, SearchData.ListType.Folders));
                break;
            case UCCommonButtons.Action.Recent:
                HandlePickedItem(FrmFavourites.Display(true, SearchData.ListType.Folders));
                break;
        }
    }

    private void txtItem_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            CheckAndAdd();
            // Marking the key handled and suppressing the key press keeps Enter from reaching the
            // text box as a typed key.
            e.Handled = true;
            e.SuppressKeyPress = true;
            // In simple mode Enter moves focus to the next control; in list mode focus stays so
            // several folders can be typed in a row.
            if (_data?.SearchData.FolderComplex == false)
            {
                // Moves forward among tab stops, searching nested controls and wrapping at the end
                // of the form.
                FindForm()?.SelectNextControl(this, true, true, true, true);
            }
        }
    }

    private void txtItem_TextChanged(object sender, EventArgs e)
    {
        GetValues();
    }

    private void txtItem_Validated(object sender, EventArgs e)
    {
        // A typed folder becomes recent once the box is left, not at each keystroke.
        Options.Options.MyOptions.RecentOrFavsAddItem(true, SearchData.ListType.Folders, txtItem.Text);
    }

    private void cmdBrowse1_Click(object sender, EventArgs e)
    {
        // Ctrl+click browses for files instead of folders.
        HandleFilename(ModifierKeys.HasFlag(Keys.Control));
    }

    private void chkSubFolders_Click(object sender, EventArgs e)
    {
        if (_data == null)
        {
            return;
        }

        // Click runs after the checkbox has toggled, so Checked already holds the new state
        // written here.
        _data.SearchData.IncludeSubfolders = chkSubFolders.Checked;
        Modified?.Invoke(this);
    }

    private void UctrlHeader1_MinMax(object sender, EventArgs e)
    {
        if (_data == null)
        {
            return;
        }

        // The header also raises MinMax when Maximised is set from SetupSize; returning when the
        // stored state already matches stops a re-entrant layout pass.
        if (_data.SearchData.FolderComplex == UctrlHeader1.Maximised)
        {
            return;
        }

        // SetupSize then sets Maximised to this same value, and the guard above turns the
        // resulting MinMax echo into a no-op.
        _data.SearchData.FolderComplex = UctrlHeader1.Maximised;
        SetupSize();
    }

    private void UctrlDragBar1_DoResize(object sender, int screenY)
    {
        if (_data == null)
        {
            return;
        }

        // The drag bar reports a screen Y; converting it to client coordinates gives the new
        // bottom edge of this control.
        var panelBottom = PointToClient(new Point(0, screenY)).Y;

        // A drag that would leave the list panel under MinHeight is ignored, as is one that leaves
        // the height unchanged, so no spurious Modified is raised.
        if (panelBottom - pnlComplex.Top >= MinHeight && panelBottom != Height)
        {
            Height = panelBottom;
            pnlComplex.Height = panelBottom - pnlComplex.Top;

            // The new panel height is stored so Setup can restore it next time.
            _data.SetPanelHeight(SearchData.ListType.Folders, pnlComplex.Height);
            Modified?.Invoke(this);
        }
    }

    private void Setup()
    {
        if (_data == null)
        {
            return;
        }

        // A stored height below MinHeight, including zero when none has been saved, is raised to
        // MinHeight so the list panel is never collapsed.
        var height = _data.SearchData.FolderComplexLength;
        if (height < MinHeight)
        {
            height = MinHeight;
        }

        pnlComplex.Height = height;

        // Setting Text fires TextChanged, but FolderPath already equals the text, so GetValues
        // changes nothing and raises no Modified.
        txtItem.Text = _data.SearchData.FolderPath;
        chkSubFolders.Checked = _data.SearchData.IncludeSubfolders;
        SetupSize();
    }

    private void SetupSize()
    {
        var form = FindForm();
        // Layout is suspended on the whole form because changing this control's height moves the
        // controls docked below it.
        form?.SuspendLayout();
        // With no data yet the control lays out as collapsed.
        if (_data?.SearchData.FolderComplex ?? false)
        {
            pnlComplex.Visible = true;
            // Expanded height is header plus top row plus list panel; collapsed height omits the
            // list panel.
            Height = UctrlHeader1.Height + pnlTop.Height + pnlComplex.Height;
            UctrlHeader1.Maximised = true;
            UctrlCommonButtons1.AddToListVisible = true;
        }
        else
        {
            pnlComplex.Visible = false;
            Height = UctrlHeader1.Height + pnlTop.Height;
            UctrlHeader1.Maximised = false;
            UctrlCommonButtons1.AddToListVisible = false;
        }

        form?.ResumeLayout();
    }

    private void CheckAndAdd()
    {
        var value = txtItem.Text;
        // Empty text is never added to the list or written back.
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        if (_data?.SearchData.FolderComplex ?? false)
        {
            UctrlList1.Add(value);
            // Holding Ctrl keeps the typed path in the box after adding it, so close variants can
            // be added quickly.
            if (!ModifierKeys.HasFlag(Keys.Control))
            {
                txtItem.Text = string.Empty;
            }
        }

        // In list mode the box has just been cleared, so FolderPath becomes empty unless Ctrl was
        // held; in simple mode this only records the current text.
        GetValues();
    }

    private void GetValues()
    {
        if (_data == null)
        {
            return;
        }

        var value = txtItem.Text;

        // Runs on every keystroke via TextChanged; the comparison keeps unchanged text from being
        // re-added to the recent list or raising Modified again. Text typed into the box is left
        // to txtItem_Validated, so its prefixes do not fill the recent list.
        if (_data.SearchData.FolderPath != value)
        {
            _data.SearchData.FolderPath = value;
            if (!txtItem.Focused)
                Options.Options.MyOptions.RecentOrFavsAddItem(true, SearchData.ListType.Folders, value);
            Modified?.Invoke(this);
        }
    }

    private void HandleFilename(bool browseFiles)
    {
        // Stays null when either dialog is cancelled, and nothing is written back.
        string picked = null;
        if (browseFiles)
        {
            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                picked = OpenFileDialog1.FileName;
            }
        }
        else
        {
            // The folder dialog opens at the path currently in the box.
            FolderBrowserDialog1.SelectedPath = txtItem.Text;
            if (FolderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                picked = FolderBrowserDialog1.SelectedPath;
            }
        }

        if (!string.IsNullOrEmpty(picked))
        {
            txtItem.Text = picked;
            // Setting Text has already run GetValues through TextChanged; this call then finds
            // FolderPath equal and does nothing, and it also covers a pick equal to the current
            // text.
            GetValues();
        }
    }

    private void HandlePickedItem(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        if (_data == null)
        {
            return;
        }

        if (_data.SearchData.FolderComplex)
        {
            // In list mode the whole picked value is handed to the list as it is, with no
            // splitting.
            UctrlList1.Add(value);
        }
        else
        {
            // A pick may hold several lines; simple mode has one path box, so only the first line
            // is used.
            var items = value.Split(new[] { "\r\n" }, StringSplitOptions.None);
            // Split always returns at least one element, so items[0] exists even with no line
            // breaks; for "A\r\nB" the box gets "A".
            txtItem.Text = items[0];
            GetValues();
        }
    }

    /// <summary>
    /// Disposes the designer container, if any, then always lets the base class release the
    /// control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && components != null)
                components.Dispose();
        }
        finally
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Builds and wires the child controls. The Top-docked children are added in reverse order, so
    /// the header, added last, sits at the top, then pnlTop, then pnlComplex. Each handler is
    /// attached here, so none of them run before this method.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSearchFolders));
        pnlComplex = new Panel();
        UctrlDragBar1 = new UCDragBar();
        UctrlList1 = new UCList();
        pnlTop = new Panel();
        UctrlCommonButtons1 = new UCCommonButtons();
        chkSubFolders = new CheckBox();
        Label3 = new Label();
        txtItem = new TextBox();
        cmdBrowse1 = new Button();
        OpenFileDialog1 = new OpenFileDialog();
        FolderBrowserDialog1 = new FolderBrowserDialog();
        UctrlHeader1 = new UCHeader();
        pnlComplex.SuspendLayout();
        pnlTop.SuspendLayout();
        SuspendLayout();
        // 
        // pnlComplex
        // 
        pnlComplex.Controls.Add(UctrlDragBar1);
        pnlComplex.Controls.Add(UctrlList1);
        pnlComplex.Dock = DockStyle.Top;
        pnlComplex.Location = new Point(0, 76);
        pnlComplex.Margin = new Padding(4, 3, 4, 3);
        pnlComplex.Name = "pnlComplex";
        pnlComplex.Size = new Size(828, 88);
        pnlComplex.TabIndex = 0;
        pnlComplex.Visible = false;
        // 
        // UctrlDragBar1
        // 
        this.UctrlDragBar1.BackColor = System.Drawing.SystemColors.ActiveBorder;
        this.UctrlDragBar1.Cursor = System.Windows.Forms.Cursors.SizeNS;
        this.UctrlDragBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.UctrlDragBar1.Location = new System.Drawing.Point(0, 83);
        this.UctrlDragBar1.Margin = new Padding(4, 3, 4, 3);
        this.UctrlDragBar1.Name = "UctrlDragBar1";
        this.UctrlDragBar1.Size = new System.Drawing.Size(828, 5);
        this.UctrlDragBar1.TabIndex = 0;
        UctrlDragBar1.DoResize += UctrlDragBar1_DoResize;
        // 
        // UctrlList1
        // 
        this.UctrlList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.UctrlList1.Location = new System.Drawing.Point(0, 0);
        this.UctrlList1.Margin = new Padding(4, 3, 4, 3);
        this.UctrlList1.Name = "UctrlList1";
        this.UctrlList1.Size = new System.Drawing.Size(828, 83);
        this.UctrlList1.TabIndex = 6;
        this.UctrlList1.Modified += new System.Action<object>(this.UctrlList1_Modified);
        // 
        // pnlTop
        // 
        this.pnlTop.Controls.Add(this.UctrlCommonButtons1);
        this.pnlTop.Controls.Add(this.chkSubFolders);
        this.pnlTop.Controls.Add(this.Label3);
        this.pnlTop.Controls.Add(this.txtItem);
        this.pnlTop.Controls.Add(this.cmdBrowse1);
        this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlTop.Location = new System.Drawing.Point(0, 23);
        this.pnlTop.Margin = new Padding(4, 3, 4, 3);
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new System.Drawing.Size(828, 53);
        this.pnlTop.TabIndex = 1;
        // 
        // UctrlCommonButtons1
        // 
        this.UctrlCommonButtons1.AddToListVisible = true;
        this.UctrlCommonButtons1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.UctrlCommonButtons1.Location = new System.Drawing.Point(698, 1);
        this.UctrlCommonButtons1.Margin = new Padding(4, 3, 4, 3);
        this.UctrlCommonButtons1.MaximumSize = new System.Drawing.Size(158, 40);
        this.UctrlCommonButtons1.Name = "UctrlCommonButtons1";
        this.UctrlCommonButtons1.Size = new System.Drawing.Size(127, 26);
        this.UctrlCommonButtons1.TabIndex = 4;
        UctrlCommonButtons1.DoAction += UctrlCommonButtons1_DoAction;
        // 
        // chkSubFolders
        // 
        this.chkSubFolders.Location = new System.Drawing.Point(110, 29);
        this.chkSubFolders.Margin = new Padding(4, 3, 4, 3);
        this.chkSubFolders.Name = "chkSubFolders";
        this.chkSubFolders.Size = new System.Drawing.Size(171, 28);
        this.chkSubFolders.TabIndex = 5;
        this.chkSubFolders.Text = "Search Sub Folders";
        chkSubFolders.Click += chkSubFolders_Click;
        // 
        // Label3
        // 
        this.Label3.Location = new System.Drawing.Point(2, 4);
        this.Label3.Margin = new Padding(4, 0, 4, 0);
        this.Label3.Name = "Label3";
        this.Label3.Size = new System.Drawing.Size(99, 23);
        this.Label3.TabIndex = 2;
        this.Label3.Text = "Search Folder:";
        this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // txtItem
        // 
        this.txtItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)
            | System.Windows.Forms.AnchorStyles.Top)));
        this.txtItem.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.txtItem.Location = new System.Drawing.Point(110, 4);
        this.txtItem.Margin = new Padding(4, 3, 4, 3);
        this.txtItem.Name = "txtItem";
        this.txtItem.Size = new System.Drawing.Size(557, 23);
        this.txtItem.TabIndex = 2;
        this.txtItem.TextChanged += new EventHandler(this.txtItem_TextChanged);
        this.txtItem.KeyDown += txtItem_KeyDown;
        this.txtItem.Validated += txtItem_Validated;
        // 
        // cmdBrowse1
        // 
        this.cmdBrowse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.cmdBrowse1.Image = ((System.Drawing.Image)(resources.GetObject("cmdBrowse1.Image")));
        this.cmdBrowse1.Location = new System.Drawing.Point(671, 4);
        this.cmdBrowse1.Margin = new Padding(4, 3, 4, 3);
        this.cmdBrowse1.Name = "cmdBrowse1";
        this.cmdBrowse1.Size = new System.Drawing.Size(23, 23);
        this.cmdBrowse1.TabIndex = 3;
        this.cmdBrowse1.Click += new EventHandler(this.cmdBrowse1_Click);
        // 
        // OpenFileDialog1
        // 
        this.OpenFileDialog1.Filter = "All files (*.*)|*.*";
        OpenFileDialog1.Multiselect = true;
        // 
        // FolderBrowserDialog1
        // 
        FolderBrowserDialog1.Description = "Select search folder";
        FolderBrowserDialog1.ShowNewFolderButton = false;
        // 
        // UctrlHeader1
        // 
        this.UctrlHeader1.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.UctrlHeader1.Contents = "Folders";
        this.UctrlHeader1.Dock = System.Windows.Forms.DockStyle.Top;
        this.UctrlHeader1.Location = new System.Drawing.Point(0, 0);
        this.UctrlHeader1.Margin = new Padding(4, 3, 4, 3);
        this.UctrlHeader1.Maximised = false;
        this.UctrlHeader1.Name = "UctrlHeader1";
        this.UctrlHeader1.Size = new System.Drawing.Size(828, 23);
        this.UctrlHeader1.TabIndex = 1;
        UctrlHeader1.MinMax += new System.EventHandler(UctrlHeader1_MinMax);
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.Controls.Add(this.pnlComplex);
        this.Controls.Add(this.pnlTop);
        this.Controls.Add(this.UctrlHeader1);
        this.Margin = new Padding(4, 3, 4, 3);
        this.Name = "UCSearchFolders";
        this.Size = new System.Drawing.Size(828, 165);
        pnlComplex.ResumeLayout(false);
        pnlTop.ResumeLayout(false);
        pnlTop.PerformLayout();
        ResumeLayout(false);
        PerformLayout();

    }

    private System.ComponentModel.IContainer components;
    private Panel pnlComplex;
    private UCDragBar UctrlDragBar1;
    private UCList UctrlList1;
    private Panel pnlTop;
    private UCCommonButtons UctrlCommonButtons1;
    private CheckBox chkSubFolders;
    private Label Label3;
    private TextBox txtItem;
    private Button cmdBrowse1;

    private OpenFileDialog OpenFileDialog1;
    private FolderBrowserDialog FolderBrowserDialog1;
    private UCHeader UctrlHeader1;
}
