using System.ComponentModel;
using EZFileFinder.Properties;

namespace EZFileFinder.MainForms;

public partial class MainForm
{
    /// <summary>
    ///   Required designer variable.
    /// </summary>
    private IContainer components = null!;

    /// <summary>
    ///   Clean up any resources being used.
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
    ///   Required method for Designer support - do not modify
    ///   the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new(typeof(MainForm));
        MenuStrip1 = new MenuStrip();
        tsmTools = new ToolStripMenuItem();
        tsmOptions = new ToolStripMenuItem();
        openFileDialog1 = new OpenFileDialog();
        MenuStrip1.SuspendLayout();
        SuspendLayout();
        // 
        // MenuStrip1
        // 
        MenuStrip1.Items.AddRange([
            tsmTools,
        ]);
        MenuStrip1.Location = new Point(0, 24);
        MenuStrip1.Name = "MenuStrip1";
        MenuStrip1.Padding = new Padding(7, 2, 0, 2);
        MenuStrip1.Size = new Size(746, 24);
        MenuStrip1.TabIndex = 2;
        MenuStrip1.Visible = false;
        // 
        // tsmTools
        // 
        tsmTools.DropDownItems.AddRange([
            tsmOptions,
        ]);
        tsmTools.MergeAction = MergeAction.Insert;
        tsmTools.MergeIndex = 1;
        tsmTools.Name = "tsmTools";
        tsmTools.Size = new Size(47, 20);
        tsmTools.Text = "Tools";
        // 
        // tsmOptions
        // 
        tsmOptions.Name = "tsmOptions";
        tsmOptions.Size = new Size(125, 22);
        tsmOptions.Text = "Options...";
        tsmOptions.Click += tsmOptions_Click;
        // 
        // openFileDialog1
        // 
        openFileDialog1.FileName = "NewDocument";
        openFileDialog1.Filter = "EZFileFinder Files (*.ezff)|*.ezff|All Files (*.*)|*.*";
        // 
        // MainForm
        // 
        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        ClientSize = new Size(881, 473);
        Controls.Add(MenuStrip1);
        Icon = (Icon)resources.GetObject("$this.Icon");
        Margin = new Padding(4, 3, 4, 3);
        MinimumSize = new Size(760, 464);
        Name = "MainForm";
        Text = "EZFileFinder";
        Controls.SetChildIndex(MenuStrip1, 0);
        MenuStrip1.ResumeLayout(false);
        MenuStrip1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion

    private MenuStrip MenuStrip1 = null!;
    private ToolStripMenuItem tsmTools = null!;
    private ToolStripMenuItem tsmOptions = null!;
    private OpenFileDialog openFileDialog1 = null!;
}
