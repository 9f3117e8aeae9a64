using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#nullable disable
namespace EZFileFinder.PartControls;

/// <summary>
/// File mask editor. It is a single text box, and when TypesComplex is set it also shows a list
/// panel whose height a drag bar sets.
/// </summary>
public class UCSearchTypes : global::System.Windows.Forms.UserControl
{
    private const Data.SearchData.ListType ListType = Data.SearchData.ListType.Types;
    private const int MinHeight = 100;
    private Data.Data _data;
    private IContainer components;
    private Panel pnlComplex;
    private UCDragBar UctrlDragBar1;
    private UCList UctrlList1;
    private Label Label1;
    private TextBox txtItem;
    private Panel pnlTop;
    private UCCommonButtons UctrlCommonButtons1;
    private UCHeader UctrlHeader1;

    public event Action<object> Modified;
    public UCSearchTypes()
    {
        InitializeComponent();
    }
    public void SetData(Data.Data data)
    {
        _data = data;
        // data may be null. The list is still set up, and Setup then returns early.
        UctrlList1.Setup(Data.SearchData.ListType.Types, data?.GetList(Data.SearchData.ListType.Types));
        Setup();
    }
    private void UctrlList1_Modified(object sender)
    {
        Modified?.Invoke(this);
    }
    private void UctrlCommonButtons1_Action(object sender, UCCommonButtons.Action action)
    {
        switch (action)
        {
            case UCCommonButtons.Action.AddFavoutites:
                Options.Options.MyOptions.RecentOrFavsAddItem(false, Data.SearchData.ListType.Types, txtItem.Text);
                break;
            case UCCommonButtons.Action.AddList:
                CheckAndAdd();
                break;
            case UCCommonButtons.Action.Favoutites:
                HandlePickedItem(Forms.FrmFavourites.Display(false, Data.SearchData.ListType.Types));
                break;
            case UCCommonButtons.Action.Recent:
                HandlePickedItem(Forms.FrmFavourites.Display(true, Data.SearchData.ListType.Types));
                break;
        }
    }
    private void txtItem_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            CheckAndAdd();
            e.Handled = true;
            e.SuppressKeyPress = true;
            // In simple mode Enter moves on to the next control. In complex mode focus stays so
            // further masks can be added.
            if (_data?.SearchData.TypesComplex == false)
            {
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
        // A typed mask becomes recent once the box is left, not at each keystroke.
        EZFileFinder.Options.Options.MyOptions.RecentOrFavsAddItem(true, Data.SearchData.ListType.Types, txtItem.Text);
    }
    private void UctrlHeader1_MinMax(object sender, EventArgs e)
    {
        if (_data is null)
        { return; }
        // Nothing to do when the stored mode already matches the header.
        if (_data.SearchData.TypesComplex == UctrlHeader1.Maximised)
        { return; }
        _data.SearchData.TypesComplex = UctrlHeader1.Maximised;
        SetupSize();
    }
    private void UctrlDragBar1_DoResize(object sender, int screenY)
    {
        if (_data is null)
        { return; }
        // Converts the screen Y to client Y, which is the new control height. Example:
        // pnlComplex.Top 53 (header 23 + top panel 30) and client Y 200 give a panel of 147.
        var height = PointToClient(new Point(0, screenY)).Y;
        // A drag leaving the list under MinHeight (100) is ignored, not clamped.
        if (height - pnlComplex.Top >= MinHeight)
        {
            if (height != Height)
            {
                Height = height;
                pnlComplex.Height = height - pnlComplex.Top;
                _data.SetPanelHeight(Data.SearchData.ListType.Types, pnlComplex.Height);
                Modified?.Invoke(this);
            }
        }
    }
    private void Setup()
    {
        if (_data is null)
        { return; }
        var value = _data.SearchData.TypesComplexLength;
        // A stored height under 100, such as 0 for new data, is raised to MinHeight.
        if (value < MinHeight)
        {
            value = MinHeight;
        }
        pnlComplex.Height = value;
        txtItem.Text = _data.SearchData.FileTypePattern;
        SetupSize();
    }
    private void SetupSize()
    {
        if (_data is null)
        { return; }
        if (_data.SearchData.TypesComplex)
        {
            pnlComplex.Visible = true;
            // The panels dock to the top, so the control height is set to their sum. Collapsed
            // mode leaves pnlComplex out.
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
    }
    private void CheckAndAdd()
    {
        if (string.IsNullOrEmpty(txtItem.Text))
        { return; }
        if (_data?.SearchData.TypesComplex ?? false)
        {
            UctrlList1.Add(txtItem.Text);
            // Holding Ctrl while adding keeps the text, so a similar mask can be edited and added
            // again.
            if (ModifierKeys.HasFlag(Keys.Control) == false)
            {
                txtItem.Text = string.Empty;
            }
        }
        GetValues();
    }
    private void GetValues()
    {
        if (_data is null)
        { return; }
        var typeFilter = txtItem.Text;
        if (_data.SearchData.FileTypePattern != typeFilter)
        {
            _data.SearchData.FileTypePattern = typeFilter;
            // Text typed into the box is left to txtItem_Validated.
            if (!txtItem.Focused)
                EZFileFinder.Options.Options.MyOptions.RecentOrFavsAddItem(true, Data.SearchData.ListType.Types, typeFilter);
            Modified?.Invoke(this);
        }
    }
    private void HandlePickedItem(string value)
    {
        if (string.IsNullOrEmpty(value))
        { return; }
        if (_data == null)
        {
            return;
        }
        if (_data.SearchData.TypesComplex)
        {
            UctrlList1.Add(value);
        }
        else
        {
            // Splits only on CRLF. In simple mode just the first line of the pick is used.
            var lines = value.Split(["\r\n"], StringSplitOptions.None);
            txtItem.Text = lines[0];
            GetValues();
        }
    }
    protected override void Dispose(bool disposing)
    {
        try
        {
            if (disposing && (components != null))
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
        pnlComplex = new Panel();
        UctrlDragBar1 = new UCDragBar();
        UctrlList1 = new UCList();
        Label1 = new Label();
        txtItem = new TextBox();
        pnlTop = new Panel();
        UctrlCommonButtons1 = new();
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
        pnlComplex.Location = new Point(0, 53);
        pnlComplex.Margin = new Padding(4, 3, 4, 3);
        pnlComplex.Name = "pnlComplex";
        pnlComplex.Size = new Size(828, 119);
        pnlComplex.TabIndex = 0;
        pnlComplex.Visible = false;
        // 
        // UctrlDragBar1
        //
        UctrlDragBar1.BackColor = SystemColors.ActiveBorder;
        UctrlDragBar1.Cursor = Cursors.SizeNS;
        UctrlDragBar1.Dock = DockStyle.Bottom;
        UctrlDragBar1.Location = new Point(0, 114);
        UctrlDragBar1.Margin = new Padding(4, 3, 4, 3);
        UctrlDragBar1.Name = "UctrlDragBar1";
        UctrlDragBar1.Size = new Size(828, 5);
        UctrlDragBar1.TabIndex = 0;
        UctrlDragBar1.DoResize += UctrlDragBar1_DoResize;
        // 
        // UctrlList1
        //
        UctrlList1.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom;
        UctrlList1.Location = new Point(0, 1);
        UctrlList1.Margin = new Padding(5, 3, 5, 3);
        UctrlList1.Name = "UctrlList1";
        UctrlList1.Size = new Size(828, 113);
        UctrlList1.TabIndex = 4;
        UctrlList1.Modified += UctrlList1_Modified;
        // 
        // Label1
        //
        Label1.Location = new Point(3, 2);
        Label1.Margin = new Padding(4, 0, 4, 0);
        Label1.Name = "Label1";
        Label1.Size = new Size(99, 23);
        Label1.TabIndex = 2;
        Label1.Text = "File Mask:";
        Label1.TextAlign = ContentAlignment.MiddleRight;
        // 
        // txtItem
        //
        txtItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        txtItem.BorderStyle = BorderStyle.FixedSingle;
        txtItem.Location = new Point(108, 4);
        txtItem.Margin = new Padding(4, 3, 4, 3);
        txtItem.Name = "txtItem";
        txtItem.Size = new Size(582, 23);
        txtItem.TabIndex = 2;
        txtItem.TextChanged += txtItem_TextChanged;
        txtItem.KeyDown += txtItem_KeyDown;
        txtItem.Validated += txtItem_Validated;
        // 
        // pnlTop
        //
        pnlTop.Controls.Add(UctrlCommonButtons1);
        pnlTop.Controls.Add(txtItem);
        pnlTop.Controls.Add(Label1);
        pnlTop.Dock = DockStyle.Top;
        pnlTop.Location = new Point(0, 23);
        pnlTop.Margin = new Padding(4, 3, 4, 3);
        pnlTop.Name = "pnlTop";
        pnlTop.Size = new Size(828, 30);
        pnlTop.TabIndex = 1;
        // 
        // UctrlCommonButtons1
        //
        UctrlCommonButtons1.AddToListVisible = true;
        UctrlCommonButtons1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        UctrlCommonButtons1.Location = new Point(698, 2);
        UctrlCommonButtons1.Margin = new Padding(4, 3, 4, 3);
        UctrlCommonButtons1.MaximumSize = new Size(158, 40);
        UctrlCommonButtons1.Name = "UctrlCommonButtons1";
        UctrlCommonButtons1.Size = new Size(118, 28);
        UctrlCommonButtons1.TabIndex = 3;
        UctrlCommonButtons1.DoAction += UctrlCommonButtons1_Action;
        // 
        // UctrlHeader1
        //
        UctrlHeader1.BackColor = SystemColors.ActiveCaption;
        UctrlHeader1.Contents = "Types";
        UctrlHeader1.Dock = DockStyle.Top;
        UctrlHeader1.Location = new Point(0, 0);
        UctrlHeader1.Margin = new Padding(4, 3, 4, 3);
        UctrlHeader1.Maximised = false;
        UctrlHeader1.Name = "UctrlHeader1";
        UctrlHeader1.Size = new Size(828, 23);
        UctrlHeader1.TabIndex = 1;
        UctrlHeader1.MinMax += UctrlHeader1_MinMax;
        // 
        // UCSearchTypes
        //
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        BorderStyle = BorderStyle.FixedSingle;
        Controls.Add(pnlComplex);
        Controls.Add(pnlTop);
        Controls.Add(UctrlHeader1);
        Margin = new Padding(4, 3, 4, 3);
        Name = "UCSearchTypes";
        Size = new Size(828, 172);
        pnlComplex.ResumeLayout(false);
        pnlTop.ResumeLayout(false);
        pnlTop.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
