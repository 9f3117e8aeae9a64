/*
 * A WinForms user control that edits the file-contents part of the search settings, held in a
 * shared Data object. SetData binds the data, and Setup copies the stored values into the child
 * controls. Each handler then writes the user's changes back into _data.SearchData and raises
 * Modified so the owner can react. The header's min/max switches between a single-pattern view and
 * a complex view that adds a pattern list, match-mode options and a drag bar for resizing;
 * SetupSize recomputes the control's height for whichever view is current. A pattern is committed
 * on Enter, when focus leaves the text box, or when it is picked from the favourites or recent
 * dialogs; a changed pattern is also added to the recent entries through Options.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ResultsFiles;
using EZFileFinder.Data;
using EZFileFinder.Forms;
using EZFileFinder.Options;
using static EZFileFinder.Data.SearchData;

namespace EZFileFinder.PartControls;

public class UCSearchContents : UserControl
{
    public UCSearchContents()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Raised with this control as the argument whenever a stored setting is changed here, or when
    /// the pattern list reports an edit.
    /// </summary>
    public event Action<object>? Modified;

    private const EZFileFinder.Data.SearchData.ListType ListType = EZFileFinder.Data.SearchData.ListType.Contents;
    /// <summary>
    /// Shared settings set by SetData; every handler checks this for null before touching anything.
    /// </summary>
    private EZFileFinder.Data.Data? _data;
    /// <summary>
    /// Minimum height in pixels for the pattern-list panel, enforced both when loading in Setup and
    /// when dragging.
    /// </summary>
    private const int MinHeight = 100;

    private System.ComponentModel.IContainer? components;
    private Panel pnlTop;
    private CheckBox chkCaseSensitive;
    private UCCommonButtons UctrlCommonButtons1;
    private CheckBox chkRegExp;
    private TextBox txtItem;
    private Label Label1;
    private Panel pnlComplex;
    private UCDragBar UctrlDragBar1;
    private UCList UctrlList1;
    private RadioButton optNone;
    private RadioButton optAll;
    private RadioButton optAny;
    private Label Label3;
    private UCHeader UctrlHeader1;

    /// <summary>
    /// Must be called before the control is used; until then every handler returns without effect
    /// because _data is null.
    /// </summary>
    public void SetData(EZFileFinder.Data.Data data)
    {
        _data = data;
        // The list control takes the stored Contents list directly; this control only forwards
        // that list's Modified event.
        UctrlList1.Setup(ListType.Contents, data.GetList(ListType.Contents));
        // Setup must come after _data is assigned, or it would return at its null check.
        Setup();
    }

    private void UctrlList1_Modified(object obj)
    {
        Modified?.Invoke(this);
    }

    private void UctrlCommonButtons1_DoAction(object sender, UCCommonButtons.Action e)
    {
        switch (e)
        {
            case UCCommonButtons.Action.AddFavoutites:
                // Stores the text exactly as typed; unlike GetValues it neither updates
                // ContentPattern nor raises Modified.
                Options.Options.MyOptions.RecentOrFavsAddItem(false, ListType.Contents, txtItem.Text);
                break;
            case UCCommonButtons.Action.AddList:
                CheckAndAdd();
                break;
            case UCCommonButtons.Action.Favoutites:
                HandlePickedItem(FrmFavourites.Display(false, ListType.Contents));
                break;
            case UCCommonButtons.Action.Recent:
                HandlePickedItem(FrmFavourites.Display(true, ListType.Contents));
                break;
        }
    }

    private void txtItem_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            CheckAndAdd();
            e.Handled = true;
            // Marking the key handled and suppressed keeps Enter from being passed on to the text
            // box or the form.
            e.SuppressKeyPress = true;
            // In the single-pattern view Enter also moves focus on, since there is no list to keep
            // adding to.
            if (_data?.SearchData.ContentsComplex == false)
            {
                FindForm()?.SelectNextControl(this, true, true, true, true);
            }
        }
    }

    private void txtItem_Validated(object sender, EventArgs e)
    {
        // Validated fires when focus leaves the text box, so typed text is committed even without
        // pressing Enter.
        GetValues();
    }

    private void chkRegExp_Click(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        // The saved flag is toggled rather than read from the checkbox, so it relies on the box
        // and the setting starting in step, as Setup makes them.
        _data.SearchData.UseRegex = !_data.SearchData.UseRegex;
        Modified?.Invoke(this);
    }

    private void chkCaseSensitive_Click(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        // Like the regex box, this toggles the stored flag instead of reading Checked.
        _data.SearchData.CaseSensitive = !_data.SearchData.CaseSensitive;
        Modified?.Invoke(this);
    }

    /// <summary>
    /// Each of the three match options stores one ContentMatchType; Setup maps the stored value
    /// back to exactly one checked option.
    /// </summary>
    private void optAny_Click(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        _data.SearchData.ContentMatchTp = ContentMatchType.Any;
        Modified?.Invoke(this);
    }

    private void optAll_Click(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        _data.SearchData.ContentMatchTp = ContentMatchType.All;
        Modified?.Invoke(this);
    }

    private void optNone_Click(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        _data.SearchData.ContentMatchTp = ContentMatchType.None;
        Modified?.Invoke(this);
    }

    private void UctrlHeader1_MinMax(object sender, EventArgs e)
    {
        if (_data is null)
        {
            return;
        }

        // Setting Maximised in SetupSize can raise MinMax again; this early return stops that from
        // re-entering when the state already matches.
        if (_data.SearchData.ContentsComplex == UctrlHeader1.Maximised)
        {
            return;
        }

        // The header's state decides the view, and storing it first lets SetupSize read the new
        // view from _data.
        _data.SearchData.ContentsComplex = UctrlHeader1.Maximised;
        SetupSize();
    }

    private void UctrlDragBar1_DoResize(object sender, int screenY)
    {
        if (_data is null)
        {
            return;
        }

        // The drag bar reports a screen Y; converting it to client coordinates gives the new
        // bottom edge, which becomes the control's height.
        int newHeight = PointToClient(new Point(0, screenY)).Y;
        // Reject drags that would leave the list panel under MinHeight, and skip no-op moves so
        // Modified is not raised for an unchanged height.
        if (newHeight - pnlComplex.Top >= MinHeight && newHeight != Height)
        {
            // For example, with pnlComplex.Top at 76, a drag to client Y 250 makes the control 250
            // high and the panel 174; a drag to Y 150 would leave the panel at 74, below
            // MinHeight, so it is ignored.
            Height = newHeight;
            pnlComplex.Height = newHeight - pnlComplex.Top;
            // The list panel's height is stored, which Setup reads back from
            // ContentsComplexLength.
            _data.SetPanelHeight(ListType.Contents, pnlComplex.Height);
            Modified?.Invoke(this);
        }
    }

    private void Setup()
    {
        if (_data is null)
        {
            return;
        }

        // A stored height below MinHeight, including zero from unset settings, is raised to
        // MinHeight.
        int newHeight = _data.SearchData.ContentsComplexLength;
        if (newHeight < MinHeight)
        {
            newHeight = MinHeight;
        }

        // Only the panel height is set here; the control's own height follows in SetupSize.
        pnlComplex.Height = newHeight;
        // Assigning Text in code does not raise Validated, so loading does not add a recent entry.
        txtItem.Text = _data.SearchData.ContentPattern;
        chkRegExp.Checked = _data.SearchData.UseRegex;
        chkCaseSensitive.Checked = _data.SearchData.CaseSensitive;
        // All three options are cleared first so exactly one ends up checked; an unknown match
        // type falls back to Any.
        optAll.Checked = false;
        optAny.Checked = false;
        optNone.Checked = false;
        switch (_data.SearchData.ContentMatchTp)
        {
            case ContentMatchType.All:
                optAll.Checked = true;
                break;
            case ContentMatchType.Any:
                optAny.Checked = true;
                break;
            case ContentMatchType.None:
                optNone.Checked = true;
                break;
            default:
                optAny.Checked = true;
                break;
        }

        // Sizing comes after the panel height is set above, because the complex-view height adds
        // pnlComplex.Height.
        SetupSize();
    }

    private void SetupSize()
    {
        if (_data is null)
        {
            return;
        }

        // The control's height is rebuilt from the visible parts, so the list panel's height only
        // counts when the complex view is shown.
        if (_data.SearchData.ContentsComplex)
        {
            pnlComplex.Visible = true;
            // With the designer sizes, 23 for the header, 53 for the top panel and 111 for the
            // list panel give 187; the single view gives 76.
            Height = UctrlHeader1.Height + pnlTop.Height + pnlComplex.Height;
            UctrlHeader1.Maximised = true;
            // Add-to-list is only offered when the pattern list is visible.
            UctrlCommonButtons1.AddToListVisible = true;
        }
        else
        {
            pnlComplex.Visible = false;
            Height = UctrlHeader1.Height + pnlTop.Height;
            UctrlHeader1.Maximised = false;
            UctrlCommonButtons1.AddToListVisible = false;
        }
    }

    /// <summary>
    /// Commits the typed text: in the complex view it is also added to the list, then GetValues
    /// saves whatever text remains, which is empty after a plain add.
    /// </summary>
    private void CheckAndAdd()
    {
        // Empty text is ignored entirely, so neither the list nor the stored pattern changes.
        if (string.IsNullOrEmpty(txtItem.Text))
        {
            return;
        }

        // A null _data is treated as the single-pattern view here; GetValues then returns at its
        // own null check.
        if (_data?.SearchData.ContentsComplex ?? false)
        {
            UctrlList1.Add(txtItem.Text);
            // Holding Ctrl keeps the text after adding it to the list, so a similar pattern can be
            // edited and added next.
            if (!ModifierKeys.HasFlag(Keys.Control))
            {
                txtItem.Text = string.Empty;
            }
        }

        GetValues();
    }

    private void GetValues()
    {
        if (_data is null)
        {
            return;
        }

        string v = txtItem.Text;
        // Only a real change is saved, recorded as recent and reported, so repeated validation
        // does not fill the recent list with duplicates.
        if (_data.SearchData.ContentPattern != v)
        {
            _data.SearchData.ContentPattern = v;
            Options.Options.MyOptions.RecentOrFavsAddItem(true, ListType.Contents, v);
            Modified?.Invoke(this);
        }
    }

    /// <summary>
    /// Takes the string returned by the favourites or recent dialog; an empty result does nothing.
    /// </summary>
    private void HandlePickedItem(string value)
    {
        if (string.IsNullOrEmpty(value) || _data is null)
        {
            return;
        }

        if (_data.SearchData.ContentsComplex)
        {
            // The whole value, including any line breaks, is passed to the list unchanged.
            UctrlList1.Add(value);
        }
        else
        {
            // Picked entries may hold several lines; in the single-pattern view only the first
            // line is kept, so "a\r\nb" becomes "a".
            string[] values = value.Split("\r\n", StringSplitOptions.None);
            txtItem.Text = values[0];
            // GetValues saves the new text and records it as recent only if it differs from the
            // stored pattern.
            GetValues();
        }
    }

    /// <summary>
    /// Releases the components container when disposing, and calls the base Dispose even if that
    /// throws.
    /// </summary>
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

    /// <summary>
    /// Builds the child controls. The header, the top panel and the complex panel all dock to the
    /// top; they are added in reverse order so the header ends up above the others. The complex
    /// panel starts hidden until SetupSize shows it. Inside that panel the drag bar docks to the
    /// bottom and the list is anchored on all sides, so the list grows with the panel.
    /// </summary>
    private void InitializeComponent()
    {
        pnlTop = new Panel();
        chkCaseSensitive = new CheckBox();
        UctrlCommonButtons1 = new UCCommonButtons();
        chkRegExp = new CheckBox();
        txtItem = new TextBox();
        Label1 = new Label();
        pnlComplex = new Panel();
        UctrlList1 = new UCList();
        UctrlDragBar1 = new UCDragBar();
        optNone = new RadioButton();
        optAll = new RadioButton();
        optAny = new RadioButton();
        Label3 = new Label();
        UctrlHeader1 = new UCHeader();
        pnlTop.SuspendLayout();
        pnlComplex.SuspendLayout();
        SuspendLayout();
        // 
        // pnlTop
        // 
        pnlTop.Controls.Add(chkCaseSensitive);
        pnlTop.Controls.Add(UctrlCommonButtons1);
        pnlTop.Controls.Add(chkRegExp);
        pnlTop.Controls.Add(txtItem);
        pnlTop.Controls.Add(Label1);
        pnlTop.Dock = DockStyle.Top;
        pnlTop.Location = new Point(0, 23);
        pnlTop.Name = "pnlTop";
        pnlTop.Size = new Size(828, 53);
        pnlTop.TabIndex = 1;
        // 
        // chkCaseSensitive
        // 
        chkCaseSensitive.Location = new Point(109, 29);
        chkCaseSensitive.Name = "chkCaseSensitive";
        chkCaseSensitive.Size = new Size(155, 22);
        chkCaseSensitive.TabIndex = 4;
        chkCaseSensitive.Text = "Case Sensitive";
        chkCaseSensitive.Click += chkCaseSensitive_Click;
        // 
        // UctrlCommonButtons1
        // 
        UctrlCommonButtons1.AddToListVisible = true;
        UctrlCommonButtons1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        UctrlCommonButtons1.Location = new Point(698, 2);
        UctrlCommonButtons1.MaximumSize = new Size(118, 33);
        UctrlCommonButtons1.Name = "UctrlCommonButtons1";
        UctrlCommonButtons1.Size = new Size(118, 28);
        UctrlCommonButtons1.TabIndex = 3;
        UctrlCommonButtons1.DoAction += UctrlCommonButtons1_DoAction;
        // 
        // chkRegExp
        // 
        chkRegExp.Location = new Point(270, 30);
        chkRegExp.Name = "chkRegExp";
        chkRegExp.Size = new Size(166, 22);
        chkRegExp.TabIndex = 5;
        chkRegExp.Text = "Regular Expressions";
        chkRegExp.Click += chkRegExp_Click;
        // 
        // txtItem
        // 
        txtItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtItem.BorderStyle = BorderStyle.FixedSingle;
        txtItem.Location = new Point(108, 4);
        txtItem.Name = "txtItem";
        txtItem.Size = new Size(582, 23);
        txtItem.TabIndex = 2;
        txtItem.KeyDown += txtItem_KeyDown;
        txtItem.Validated += txtItem_Validated;
        // 
        // Label1
        // 
        Label1.Location = new Point(3, 2);
        Label1.Name = "Label1";
        Label1.Size = new Size(99, 23);
        Label1.TabIndex = 4;
        Label1.Text = "Find Text:";
        Label1.TextAlign = ContentAlignment.MiddleRight;
        // 
        // pnlComplex
        // 
        pnlComplex.Controls.Add(UctrlList1);
        pnlComplex.Controls.Add(UctrlDragBar1);
        pnlComplex.Controls.Add(optNone);
        pnlComplex.Controls.Add(optAll);
        pnlComplex.Controls.Add(optAny);
        pnlComplex.Controls.Add(Label3);
        pnlComplex.Dock = DockStyle.Top;
        pnlComplex.Location = new Point(0, 76);
        pnlComplex.Name = "pnlComplex";
        pnlComplex.Size = new Size(828, 111);
        pnlComplex.TabIndex = 0;
        pnlComplex.Visible = false;
        // 
        // UctrlList1
        // 
        UctrlList1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        UctrlList1.Location = new Point(0, 0);
        UctrlList1.Margin = new Padding(4, 3, 4, 3);
        UctrlList1.Name = "UctrlList1";
        UctrlList1.Size = new Size(828, 81);
        UctrlList1.TabIndex = 6;
        UctrlList1.Modified += UctrlList1_Modified;
        // 
        // UctrlDragBar1
        // 
        UctrlDragBar1.BackColor = SystemColors.ActiveBorder;
        UctrlDragBar1.Cursor = Cursors.SizeNS;
        UctrlDragBar1.Dock = DockStyle.Bottom;
        UctrlDragBar1.Location = new Point(0, 106);
        UctrlDragBar1.Name = "UctrlDragBar1";
        UctrlDragBar1.Size = new Size(828, 5);
        UctrlDragBar1.TabIndex = 0;
        UctrlDragBar1.DoResize += UctrlDragBar1_DoResize;
        // 
        // optNone
        // 
        optNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        optNone.Location = new Point(303, 80);
        optNone.Name = "optNone";
        optNone.Size = new Size(91, 22);
        optNone.TabIndex = 9;
        optNone.Text = "None";
        optNone.Click += optNone_Click;
        // 
        // optAll
        // 
        optAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        optAll.Location = new Point(206, 80);
        optAll.Name = "optAll";
        optAll.Size = new Size(91, 22);
        optAll.TabIndex = 8;
        optAll.Text = "All";
        optAll.Click += optAll_Click;
        // 
        // optAny
        // 
        optAny.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        optAny.Location = new Point(109, 80);
        optAny.Name = "optAny";
        optAny.Size = new Size(91, 22);
        optAny.TabIndex = 7;
        optAny.Text = "Any";
        optAny.Click += optAny_Click;
        // 
        // Label3
        // 
        Label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        Label3.Location = new Point(49, 80);
        Label3.Name = "Label3";
        Label3.Size = new Size(52, 23);
        Label3.TabIndex = 5;
        Label3.Text = "Match:";
        Label3.TextAlign = ContentAlignment.MiddleRight;
        // 
        // UctrlHeader1
        // 
        UctrlHeader1.BackColor = SystemColors.ActiveCaption;
        UctrlHeader1.Contents = "Contents";
        UctrlHeader1.Dock = DockStyle.Top;
        UctrlHeader1.Location = new Point(0, 0);
        UctrlHeader1.Maximised = false;
        UctrlHeader1.Name = "UctrlHeader1";
        UctrlHeader1.Size = new Size(828, 23);
        UctrlHeader1.TabIndex = 1;
        UctrlHeader1.MinMax += UctrlHeader1_MinMax;
        // 
        // UCSearchContents
        // 
        AutoScaleDimensions = new SizeF(7f, 15f);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(pnlComplex);
        Controls.Add(pnlTop);
        Controls.Add(UctrlHeader1);
        Name = "UCSearchContents";
        Size = new Size(828, 188);
        pnlTop.ResumeLayout(false);
        pnlTop.PerformLayout();
        pnlComplex.ResumeLayout(false);
        ResumeLayout(false);
    }
}
