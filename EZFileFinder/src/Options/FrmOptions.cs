using System;
using System.Windows.Forms;
using PelneRix.GeneralLib;

#nullable disable
namespace EZFileFinder.Options;

/// <summary>
/// Modal dialog for the font and the file viewer's maximum file size. The shared options change
/// only when the dialog ends with OK.
/// </summary>
public class FrmOptions : global::System.Windows.Forms.Form
{
    private bool _activated;
    private global::System.Windows.Forms.Button ButtonUpdate;
    private global::System.Windows.Forms.Button ButtonCancel;
    private global::System.Windows.Forms.GroupBox GroupFont;
    private global::System.Windows.Forms.Button ButtonChangeFont;
    private global::System.Windows.Forms.Label LabelFontDetails;
    private global::System.Windows.Forms.FontDialog FontDialog;
    private global::System.Windows.Forms.GroupBox GroupFileViewer;
    private global::System.Windows.Forms.ComboBox ComboSizeType;
    private global::System.Windows.Forms.TextBox TextMaxFileSize;
    private global::System.Windows.Forms.Label LabelMaxFileSize;

    public FrmOptions()
    {
        InitializeComponent();
    }
    public static bool Display()
    {
        using var dlg = new FrmOptions();
        var options = Options.MyOptions;
        // Activated fires each time the form regains focus. This flag limits the initial focus
        // move to the first activation.
        dlg._activated = false;
        dlg.FontDialog.Font = options.Font;
        dlg.TextMaxFileSize.Text = options.MaxFileSizeValue.ToString();
        // Indexes Bytes, KB, MB, GB in that order. A stored value outside -1..3 makes
        // SelectedIndex throw.
        dlg.ComboSizeType.SelectedIndex = options.MaxFileSizeType;
        dlg.UpdateFontDetails();
        if (dlg.ShowDialog() == DialogResult.OK)
        {
            options.Font = dlg.FontDialog.Font;
            // OK is only set by ButtonUpdate_Click once the text parses as 0..200, so Parse cannot
            // fail here.
            options.MaxFileSizeValue = int.Parse(dlg.TextMaxFileSize.Text);
            options.MaxFileSizeType = dlg.ComboSizeType.SelectedIndex;
            return true;
        }
        else
        { return false; }
    }
    private void FrmOptions_Activated(object sender, EventArgs e)
    {
        if (!_activated)
        {
            ButtonChangeFont.Focus();
            _activated = true;
        }
    }
    private void ButtonUpdate_Click(object sender, EventArgs e)
    {
        // Accepts 0 to 200 inclusive. MaxLength 3 on the box already keeps input to three
        // characters.
        if (!int.TryParse(TextMaxFileSize.Text, out var maxLen) || maxLen < 0 || maxLen > 200)
        {
            Main.ReportError("Invalid Max Search and Replace entered");
            return;
        }
        DialogResult = DialogResult.OK;
    }
    private void ButtonCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }
    private void ButtonChangeFont_Click(object sender, EventArgs e)
    {
        FontDialog.FontMustExist = true;
        // Only monospaced fonts can be chosen.
        FontDialog.FixedPitchOnly = true;
        FontDialog.ShowApply = false;
        FontDialog.ShowColor = false;
        FontDialog.ShowEffects = false;
        if (FontDialog.ShowDialog() == DialogResult.OK)
        {
            UpdateFontDetails();
        }
    }
    private void UpdateFontDetails()
    {
        LabelFontDetails.Text = $"{FontDialog.Font.Name} {FontDialog.Font.Size}";
    }
    private void InitializeComponent()
    {
        ButtonUpdate = new global::System.Windows.Forms.Button();
        ButtonCancel = new global::System.Windows.Forms.Button();
        GroupFont = new global::System.Windows.Forms.GroupBox();
        ButtonChangeFont = new global::System.Windows.Forms.Button();
        LabelFontDetails = new global::System.Windows.Forms.Label();
        FontDialog = new global::System.Windows.Forms.FontDialog();
        GroupFileViewer = new global::System.Windows.Forms.GroupBox();
        ComboSizeType = new global::System.Windows.Forms.ComboBox();
        TextMaxFileSize = new global::System.Windows.Forms.TextBox();
        LabelMaxFileSize = new global::System.Windows.Forms.Label();
        GroupFont.SuspendLayout();
        GroupFileViewer.SuspendLayout();
        SuspendLayout();
        // 
        // ButtonUpdate
        // 
        ButtonUpdate.Location = new global::System.Drawing.Point(96, 131);
        ButtonUpdate.Name = "ButtonUpdate";
        ButtonUpdate.Size = new global::System.Drawing.Size(62, 28);
        ButtonUpdate.TabIndex = 4;
        ButtonUpdate.Text = "Update";
        ButtonUpdate.UseVisualStyleBackColor = true;
        ButtonUpdate.Click += ButtonUpdate_Click;
        // 
        // ButtonCancel
        // 
        ButtonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
        ButtonCancel.Location = new global::System.Drawing.Point(164, 131);
        ButtonCancel.Name = "ButtonCancel";
        ButtonCancel.Size = new global::System.Drawing.Size(62, 28);
        ButtonCancel.TabIndex = 5;
        ButtonCancel.Text = "Cancel";
        ButtonCancel.UseVisualStyleBackColor = true;
        ButtonCancel.Click += ButtonCancel_Click;
        // 
        // GroupFont
        // 
        GroupFont.Controls.Add(ButtonChangeFont);
        GroupFont.Controls.Add(LabelFontDetails);
        GroupFont.Location = new global::System.Drawing.Point(7, 2);
        GroupFont.Name = "GroupFont";
        GroupFont.Size = new global::System.Drawing.Size(219, 74);
        GroupFont.TabIndex = 6;
        GroupFont.TabStop = false;
        GroupFont.Text = "Font";
        // 
        // ButtonChangeFont
        // 
        ButtonChangeFont.Location = new global::System.Drawing.Point(73, 38);
        ButtonChangeFont.Name = "ButtonChangeFont";
        ButtonChangeFont.Size = new global::System.Drawing.Size(59, 28);
        ButtonChangeFont.TabIndex = 1;
        ButtonChangeFont.Text = "Change";
        ButtonChangeFont.UseVisualStyleBackColor = true;
        ButtonChangeFont.Click += ButtonChangeFont_Click;
        // 
        // LabelFontDetails
        // 
        LabelFontDetails.Location = new global::System.Drawing.Point(6, 16);
        LabelFontDetails.Name = "LabelFontDetails";
        LabelFontDetails.Size = new global::System.Drawing.Size(196, 19);
        LabelFontDetails.TabIndex = 2;
        LabelFontDetails.Text = "Font Details";
        LabelFontDetails.TextAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // GroupFileViewer
        // 
        GroupFileViewer.Controls.Add(ComboSizeType);
        GroupFileViewer.Controls.Add(TextMaxFileSize);
        GroupFileViewer.Controls.Add(LabelMaxFileSize);
        GroupFileViewer.Location = new global::System.Drawing.Point(7, 82);
        GroupFileViewer.Name = "GroupFileViewer";
        GroupFileViewer.Size = new global::System.Drawing.Size(219, 43);
        GroupFileViewer.TabIndex = 13;
        GroupFileViewer.TabStop = false;
        GroupFileViewer.Text = "File Viewer";
        // 
        // ComboSizeType
        // 
        ComboSizeType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
        ComboSizeType.FormattingEnabled = true;
        ComboSizeType.Items.AddRange(new object[] { "Bytes", "KB", "MB", "GB" });
        ComboSizeType.Location = new global::System.Drawing.Point(140, 14);
        ComboSizeType.Name = "ComboSizeType";
        ComboSizeType.Size = new global::System.Drawing.Size(62, 23);
        ComboSizeType.TabIndex = 3;
        // 
        // TextMaxFileSize
        // 
        TextMaxFileSize.Location = new global::System.Drawing.Point(87, 15);
        TextMaxFileSize.MaxLength = 3;
        TextMaxFileSize.Name = "TextMaxFileSize";
        TextMaxFileSize.Size = new global::System.Drawing.Size(45, 23);
        TextMaxFileSize.TabIndex = 2;
        // 
        // LabelMaxFileSize
        // 
        LabelMaxFileSize.Location = new global::System.Drawing.Point(6, 18);
        LabelMaxFileSize.Name = "LabelMaxFileSize";
        LabelMaxFileSize.Size = new global::System.Drawing.Size(69, 17);
        LabelMaxFileSize.TabIndex = 1;
        LabelMaxFileSize.Text = "Max File Size";
        LabelMaxFileSize.TextAlign = global::System.Drawing.ContentAlignment.TopRight;
        // 
        // FrmOptions
        // 
        AcceptButton = ButtonUpdate;
        AutoScaleDimensions = new global::System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        CancelButton = ButtonCancel;
        ClientSize = new global::System.Drawing.Size(231, 165);
        ControlBox = false;
        Controls.Add(GroupFileViewer);
        Controls.Add(GroupFont);
        Controls.Add(ButtonCancel);
        Controls.Add(ButtonUpdate);
        FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
        Name = "FrmOptions";
        ShowInTaskbar = false;
        StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Options";
        Activated += new EventHandler(FrmOptions_Activated);
        GroupFont.ResumeLayout(false);
        GroupFileViewer.ResumeLayout(false);
        GroupFileViewer.PerformLayout();
        ResumeLayout(false);
    }
}
