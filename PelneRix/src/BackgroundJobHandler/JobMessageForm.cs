/*
 * Shows a job handler's collected message log in a modal dialog with a multiline text box. Display
 * creates the form, fills the box from BigMessage, shows it modally and disposes it afterwards. OK
 * writes the edited box text back to the handler's BigMessage. Cancel closes without writing
 * anything back. Clear only empties the box, so it takes effect only if OK is pressed after it.
 */
namespace PelneRix.BackgroundJobHandler;

/// <summary>
/// Displays a message to the user about long-running job status messages.
/// </summary>
internal class JobMessageForm : System.Windows.Forms.Form
{
    private JobHandler? _jobHandler;

    private System.ComponentModel.IContainer? components = null;
    private System.Windows.Forms.TextBox textBox1 = null!;
    private System.Windows.Forms.Button buttonClear = null!;
    private System.Windows.Forms.Button buttonCancel = null!;
    private System.Windows.Forms.Button buttonOK = null!;

    public JobMessageForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Shows the collected job messages of the job handler in a modal dialog,
    /// where they can be edited or cleared.
    /// </summary>
    /// <param name="jobHandler"></param>
    private void DoDisplay (JobHandler jobHandler)
    {
        // Kept so buttonOK_Click can write the edited text back to this handler after the dialog
        // closes.
        _jobHandler = jobHandler;

        textBox1.Text = jobHandler.BigMessage;

        // Puts the caret at the start with nothing selected when the dialog opens.
        textBox1.SelectionStart = 0;
        textBox1.SelectionLength = 0;

        this.ShowDialog();
    }

    /// <summary>
    /// Displays the job messages dialog, which has a cancel button included.
    /// </summary>
    /// <param name="jobHandler">The job handler whose messages are displayed to the user</param>
    public static void Display (JobHandler jobHandler)
    {
        var form = new JobMessageForm();
        form.DoDisplay (jobHandler);
        // Called after ShowDialog returns, because a form shown as a modal dialog is hidden rather
        // than disposed when it closes.
        form.Dispose();
    }

    private void buttonClear_Click (object? sender, EventArgs e)
    {
        // Only the text box is emptied here; the handler's BigMessage stays unchanged unless OK is
        // then pressed.
        textBox1.Text = string.Empty;
    }

    private void buttonOK_Click (object? sender, EventArgs e)
    {
        // _jobHandler is null if the form was shown without DoDisplay, and then nothing is written
        // back.
        if (_jobHandler != null)
            _jobHandler.BigMessage = textBox1.Text!;
        this.Close();
    }

    private void buttonCancel_Click (object? sender, EventArgs e)
    {
        this.Close();
    }

    protected override void Dispose (bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose (disposing);
    }

    private void InitializeComponent()
    {
        textBox1 = new System.Windows.Forms.TextBox();
        buttonClear = new System.Windows.Forms.Button();
        buttonCancel = new System.Windows.Forms.Button();
        buttonOK = new System.Windows.Forms.Button();
        SuspendLayout();

        //
        // textBox1
        //
        textBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
            | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        textBox1.Location = new System.Drawing.Point (12, 12);
        textBox1.Multiline = true;
        textBox1.Name = "textBox1";
        textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        textBox1.Size = new System.Drawing.Size (633, 368);
        textBox1.TabIndex = 0;

        //
        // buttonClear
        //
        buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        buttonClear.Location = new System.Drawing.Point (12, 386);
        buttonClear.Name = "buttonClear";
        buttonClear.Size = new System.Drawing.Size (101, 32);
        buttonClear.TabIndex = 1;
        buttonClear.Text = "Clear message";
        buttonClear.UseVisualStyleBackColor = true;
        buttonClear.Click += buttonClear_Click;

        //
        // buttonCancel
        //
        buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        buttonCancel.Location = new System.Drawing.Point (544, 386);
        buttonCancel.Name = "buttonCancel";
        buttonCancel.Size = new System.Drawing.Size (101, 32);
        buttonCancel.TabIndex = 2;
        buttonCancel.Text = "Cancel";
        buttonCancel.UseVisualStyleBackColor = true;
        buttonCancel.Click += buttonCancel_Click;

        //
        // buttonOK
        //
        buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        buttonOK.Location = new System.Drawing.Point (437, 386);
        buttonOK.Name = "buttonOK";
        buttonOK.Size = new System.Drawing.Size (101, 32);
        buttonOK.TabIndex = 3;
        buttonOK.Text = "OK";
        buttonOK.UseVisualStyleBackColor = true;
        buttonOK.Click += buttonOK_Click;

        //
        // JobMessageForm
        //
        AutoScaleDimensions = new System.Drawing.SizeF (7F, 15F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        ClientSize = new System.Drawing.Size (657, 425);
        Controls.Add (buttonOK);
        Controls.Add (buttonCancel);
        Controls.Add (buttonClear);
        Controls.Add (textBox1);
        Name = "JobMessageForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        Text = "Job Messages";
        ResumeLayout (false);
        PerformLayout();
    }
}
