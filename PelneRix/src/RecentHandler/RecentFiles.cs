using System;
using System.Linq;

namespace PelneRix.RecentHandler;

/// <summary>
/// Lists the recent documents, newest first, and returns the one the user picks.
/// </summary>
internal class RecentFiles : System.Windows.Forms.Form
{
    private System.Windows.Forms.ListView listFiles = null!;
    private System.Windows.Forms.ColumnHeader columnFile = null!;
    private System.Windows.Forms.ColumnHeader columnDate = null!;
    private System.Windows.Forms.Button buttonRemove = null!;
    private System.Windows.Forms.Button buttonClear = null!;
    private System.Windows.Forms.Button buttonOK = null!;
    private System.Windows.Forms.Button buttonCancel = null!;

    public RecentFiles()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Returns the chosen file name, or null when the dialog is cancelled or nothing is chosen.
    /// </summary>
    public string? Display()
    {
        FillList();

        // OK with nothing selected, for example after Clear empties the list, also gives null.
        if (ShowDialog() != System.Windows.Forms.DialogResult.OK || listFiles.SelectedItems.Count == 0)
            return null;

        // Text is the first column, the file name.
        return listFiles.SelectedItems[0].Text;
    }

    private void FillList()
    {
        listFiles.Items.Clear();
        foreach (var doc in Main.RecentOptions.RecentDocuments.OrderByDescending (doc => doc.UpdateDate))
        {
            listFiles.Items.Add (new System.Windows.Forms.ListViewItem ([doc.FileName, doc.UpdateDate.ToString ("yyyy-MM-dd HH:mm:ss")]));
        }

        // The newest entry is preselected, so Open or Enter works without a click.
        if (listFiles.Items.Count > 0)
            listFiles.Items[0].Selected = true;
    }

    private void buttonRemove_Click (object? sender, EventArgs e)
    {
        // MultiSelect is false, so this removes at most one entry.
        foreach (System.Windows.Forms.ListViewItem item in listFiles.SelectedItems)
            Main.RemoveDocument (item.Text);
        // The list is rebuilt from Main.RecentOptions rather than dropping rows, so it shows what
        // Main kept.
        FillList();
    }

    private void buttonClear_Click (object? sender, EventArgs e)
    {
        Main.ClearList();
        FillList();
    }

    private void listFiles_ItemActivate (object? sender, EventArgs e)
    {
        DialogResult = System.Windows.Forms.DialogResult.OK;
    }

    private void InitializeComponent()
    {
        listFiles = new System.Windows.Forms.ListView();
        columnFile = new System.Windows.Forms.ColumnHeader();
        columnDate = new System.Windows.Forms.ColumnHeader();
        buttonRemove = new System.Windows.Forms.Button();
        buttonClear = new System.Windows.Forms.Button();
        buttonOK = new System.Windows.Forms.Button();
        buttonCancel = new System.Windows.Forms.Button();
        SuspendLayout();

        //
        // listFiles
        //
        listFiles.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        listFiles.Columns.AddRange ([columnFile, columnDate]);
        listFiles.FullRowSelect = true;
        listFiles.HideSelection = false;
        listFiles.Location = new System.Drawing.Point (12, 12);
        listFiles.MultiSelect = false;
        listFiles.Name = "listFiles";
        listFiles.Size = new System.Drawing.Size (633, 368);
        listFiles.TabIndex = 0;
        listFiles.View = System.Windows.Forms.View.Details;
        listFiles.ItemActivate += listFiles_ItemActivate;
        columnFile.Text = "File";
        columnFile.Width = 470;
        columnDate.Text = "Last used";
        columnDate.Width = 140;

        //
        // buttonRemove
        //
        buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonRemove.Location = new System.Drawing.Point (12, 386);
        buttonRemove.Name = "buttonRemove";
        buttonRemove.Size = new System.Drawing.Size (101, 32);
        buttonRemove.TabIndex = 1;
        buttonRemove.Text = "Remove";
        buttonRemove.UseVisualStyleBackColor = true;
        buttonRemove.Click += buttonRemove_Click;

        //
        // buttonClear
        //
        buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonClear.Location = new System.Drawing.Point (119, 386);
        buttonClear.Name = "buttonClear";
        buttonClear.Size = new System.Drawing.Size (101, 32);
        buttonClear.TabIndex = 2;
        buttonClear.Text = "Clear";
        buttonClear.UseVisualStyleBackColor = true;
        buttonClear.Click += buttonClear_Click;

        //
        // buttonOK
        //
        buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        buttonOK.Location = new System.Drawing.Point (437, 386);
        buttonOK.Name = "buttonOK";
        buttonOK.Size = new System.Drawing.Size (101, 32);
        buttonOK.TabIndex = 3;
        buttonOK.Text = "Open";
        buttonOK.UseVisualStyleBackColor = true;

        //
        // buttonCancel
        //
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Location = new System.Drawing.Point (544, 386);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Size = new System.Drawing.Size (101, 32);
        buttonCancel.TabIndex = 4;
        buttonCancel.Text = "Cancel";
        buttonCancel.UseVisualStyleBackColor = true;

        //
        // RecentFiles
        //
        AcceptButton = buttonOK;
        CancelButton = buttonCancel;
        AutoScaleDimensions = new System.Drawing.SizeF (7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size (657, 425);
        Controls.Add (buttonCancel);
        Controls.Add (buttonOK);
        Controls.Add (buttonClear);
        Controls.Add (buttonRemove);
        Controls.Add (listFiles);
        Name = "RecentFiles";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Recent Documents";
        ResumeLayout (false);
    }
}
