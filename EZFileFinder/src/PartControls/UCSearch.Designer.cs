using System.Windows.Forms;

namespace EZFileFinder.PartControls;

partial class UCSearch
{
    private System.ComponentModel.IContainer? components = null;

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
        UctrlSearchAdditional1 = new UCSearchAdditional();
        UctrlSearchContents1 = new UCSearchContents();
        UctrlSearchTypes1 = new UCSearchTypes();
        UctrlSearchFolders1 = new UCSearchFolders();
        SuspendLayout();
        // 
        // UctrlSearchAdditional1
        // 
        UctrlSearchAdditional1.AutoSize = true;
        UctrlSearchAdditional1.BorderStyle = BorderStyle.FixedSingle;
        UctrlSearchAdditional1.Dock = DockStyle.Top;
        UctrlSearchAdditional1.Location = new System.Drawing.Point(0, 211);
        UctrlSearchAdditional1.Margin = new Padding(5);
        UctrlSearchAdditional1.Name = "UctrlSearchAdditional1";
        UctrlSearchAdditional1.Size = new System.Drawing.Size(747, 25);
        UctrlSearchAdditional1.TabIndex = 3;
        UctrlSearchAdditional1.Modified += UctrlSearchAdditional1_Modified;
        // 
        // UctrlSearchContents1
        // 
        UctrlSearchContents1.AutoSize = true;
        UctrlSearchContents1.BorderStyle = BorderStyle.FixedSingle;
        UctrlSearchContents1.Dock = DockStyle.Top;
        UctrlSearchContents1.Location = new System.Drawing.Point(0, 133);
        UctrlSearchContents1.Margin = new Padding(5);
        UctrlSearchContents1.Name = "UctrlSearchContents1";
        UctrlSearchContents1.Size = new System.Drawing.Size(747, 78);
        UctrlSearchContents1.TabIndex = 2;
        UctrlSearchContents1.Modified += UctrlSearchContents1_Modified;
        // 
        // UctrlSearchTypes1
        // 
        UctrlSearchTypes1.AutoSize = true;
        UctrlSearchTypes1.BorderStyle = BorderStyle.FixedSingle;
        UctrlSearchTypes1.Dock = DockStyle.Top;
        UctrlSearchTypes1.Location = new System.Drawing.Point(0, 78);
        UctrlSearchTypes1.Margin = new Padding(5);
        UctrlSearchTypes1.Name = "UctrlSearchTypes1";
        UctrlSearchTypes1.Size = new System.Drawing.Size(747, 55);
        UctrlSearchTypes1.TabIndex = 1;
        UctrlSearchTypes1.Modified += UctrlSearchTypes1_Modified;
        // 
        // UctrlSearchFolders1
        // 
        UctrlSearchFolders1.AutoSize = true;
        UctrlSearchFolders1.BorderStyle = BorderStyle.FixedSingle;
        UctrlSearchFolders1.Dock = DockStyle.Top;
        UctrlSearchFolders1.Location = new System.Drawing.Point(0, 0);
        UctrlSearchFolders1.Margin = new Padding(5);
        UctrlSearchFolders1.Name = "UctrlSearchFolders1";
        UctrlSearchFolders1.Size = new System.Drawing.Size(747, 78);
        UctrlSearchFolders1.TabIndex = 0;
        UctrlSearchFolders1.Modified += UctrlSearchFolders1_Modified;
        // 
        // UCSearch
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoScroll = true;
        Controls.Add(UctrlSearchAdditional1);
        Controls.Add(UctrlSearchContents1);
        Controls.Add(UctrlSearchTypes1);
        Controls.Add(UctrlSearchFolders1);
        Margin = new Padding(4, 3, 4, 3);
        Name = "UCSearch";
        Size = new System.Drawing.Size(747, 442);
        ResumeLayout(false);
        PerformLayout();
    }

    private UCSearchFolders UctrlSearchFolders1;
    private UCSearchTypes UctrlSearchTypes1;
    private UCSearchContents UctrlSearchContents1;
    private UCSearchAdditional UctrlSearchAdditional1;
}
