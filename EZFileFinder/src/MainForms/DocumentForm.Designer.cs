using PelneRix.TabDocumentInterface;
using EZFileFinder.PartControls;
using EZFileFinder.Properties;

namespace EZFileFinder.MainForms;

partial class DocumentForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null!;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        tclOne = new TabControl();
        tpgSearch = new TabPage();
        ucSearch1 = new UCSearch();
        tpgResults = new TabPage();
        ucResults1 = new UCResults();
        SaveFileDialog1 = new SaveFileDialog();
        ToolTip1 = new ToolTip(components);
        tclOne.SuspendLayout();
        tpgSearch.SuspendLayout();
        tpgResults.SuspendLayout();
        SuspendLayout();
        // 
        // tclOne
        // 
        tclOne.Controls.Add(tpgSearch);
        tclOne.Controls.Add(tpgResults);
        tclOne.Dock = DockStyle.Fill;
        tclOne.Location = new Point(0, 24);
        tclOne.Margin = new Padding(4, 3, 4, 3);
        tclOne.Name = "tclOne";
        tclOne.SelectedIndex = 0;
        tclOne.Size = new Size(710, 358);
        tclOne.TabIndex = 1;
        tclOne.SelectedIndexChanged += tclOne_SelectedIndexChanged;
        // 
        // tpgSearch
        // 
        tpgSearch.BackColor = SystemColors.Window;
        tpgSearch.Controls.Add(ucSearch1);
        tpgSearch.Location = new Point(4, 24);
        tpgSearch.Margin = new Padding(4, 3, 4, 3);
        tpgSearch.Name = "tpgSearch";
        tpgSearch.Padding = new Padding(4, 3, 4, 3);
        tpgSearch.Size = new Size(702, 330);
        tpgSearch.TabIndex = 0;
        tpgSearch.Text = "Search Options";
        // 
        // ucSearch1
        // 
        ucSearch1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        ucSearch1.AutoScroll = true;
        ucSearch1.Location = new Point(0, 0);
        ucSearch1.Margin = new Padding(4, 3, 4, 3);
        ucSearch1.Name = "ucSearch1";
        ucSearch1.Size = new Size(701, 328);
        ucSearch1.TabIndex = 0;
        ucSearch1.Modified += ucSearch1_Modified;
        // 
        // tpgResults
        // 
        tpgResults.Controls.Add(ucResults1);
        tpgResults.Location = new Point(4, 24);
        tpgResults.Margin = new Padding(4, 3, 4, 3);
        tpgResults.Name = "tpgResults";
        tpgResults.Padding = new Padding(4, 3, 4, 3);
        tpgResults.Size = new Size(702, 323);
        tpgResults.TabIndex = 1;
        tpgResults.Text = "Results";
        tpgResults.UseVisualStyleBackColor = true;
        // 
        // ucResults1
        // 
        ucResults1.Dock = DockStyle.Fill;
        ucResults1.Location = new Point(4, 3);
        ucResults1.Margin = new Padding(4, 3, 4, 3);
        ucResults1.Name = "ucResults1";
        ucResults1.Size = new Size(694, 317);
        ucResults1.TabIndex = 0;
        ucResults1.Modified += ucResults1_Modified;
        // 
        // SaveFileDialog1
        // 
        SaveFileDialog1.Filter = "EZFileFinder Files (*.ezff)|*.ezff|All Files (*.*)|*.*";
        // 
        // DocumentForm
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        BackColor = SystemColors.Control;
        Controls.Add(tclOne);
        Margin = new Padding(4, 3, 4, 3);
        Name = "DocumentForm";
        Size = new Size(710, 382);
        Controls.SetChildIndex(tclOne, 0);
        tclOne.ResumeLayout(false);
        tpgSearch.ResumeLayout(false);
        tpgResults.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private TabControl tclOne = null!;
    private TabPage tpgSearch = null!;
    private TabPage tpgResults = null!;
    private UCSearch ucSearch1 = null!;
    private UCResults ucResults1 = null!;
    private SaveFileDialog SaveFileDialog1 = null!;
    private ToolTip ToolTip1 = null!;
}
