/*
 * Asks the user a yes/no question before refreshing results or deleting files, and can remember
 * the answer for each action so later calls skip the question. Display reads the action's stored
 * state from Main.Options, returns at once for a remembered answer, and otherwise shows the
 * message modally. The Yes and No buttons set the form's DialogResult, which ShowDialog hands back
 * to Display. Display then writes 1 or 2 into that action's option only when Don't Ask Again is
 * ticked. Display itself never clears a stored state.
 */
using System;
using System.Windows.Forms;

namespace ResultsFiles
{
    internal class frmResultsQuery : Form
    {
        #region " Windows Form Designer generated code "

        public frmResultsQuery()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.
        // Do not modify it using the code editor.
        private Button cmdYes;

        private Label lblText;
        private Button cmdNo;

        private CheckBox chkDontAskAgain;
        private void InitializeComponent()
        {
            cmdYes = new Button();
            lblText = new Label();
            cmdNo = new Button();
            chkDontAskAgain = new CheckBox();
            SuspendLayout();
            //
            //cmdYes
            //
            cmdYes.Location = new System.Drawing.Point(279, 128);
            cmdYes.Name = "cmdYes";
            cmdYes.Size = new System.Drawing.Size(83, 31);
            cmdYes.Text = "Yes";
            cmdYes.UseVisualStyleBackColor = true;
            cmdYes.Click += new System.EventHandler(cmdYes_Click);
            //
            //lblText
            //
            lblText.BackColor = System.Drawing.SystemColors.Window;
            lblText.BorderStyle = BorderStyle.FixedSingle;
            lblText.Location = new System.Drawing.Point(4, 6);
            lblText.Name = "lblText";
            lblText.Size = new System.Drawing.Size(447, 113);
            lblText.Text = "Label1";
            lblText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            //cmdNo
            //
            cmdNo.Location = new System.Drawing.Point(369, 128);
            cmdNo.Name = "cmdNo";
            cmdNo.Size = new System.Drawing.Size(83, 31);
            cmdNo.Text = "No";
            cmdNo.UseVisualStyleBackColor = true;
            cmdNo.Click += new System.EventHandler(cmdNo_Click);
            //
            //chkDontAskAgain
            //
            chkDontAskAgain.AutoSize = true;
            chkDontAskAgain.Location = new System.Drawing.Point(4, 130);
            chkDontAskAgain.Name = "chkDontAskAgain";
            chkDontAskAgain.Size = new System.Drawing.Size(130, 21);
            chkDontAskAgain.Text = "Don't Ask Again";
            chkDontAskAgain.UseVisualStyleBackColor = true;
            //
            //frmResultsQuery
            //
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            ClientSize = new System.Drawing.Size(455, 166);
            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Warning";
            Controls.Add(chkDontAskAgain);
            Controls.Add(cmdNo);
            Controls.Add(cmdYes);
            Controls.Add(lblText);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion " Windows Form Designer generated code "

        /// <summary>
        /// The values pick which Main.Options state Display reads and writes.
        /// </summary>
        public enum enActionType
        {
            eResultsRefresh = 1,
            eFilesDelete = 2
        }

        /// <summary>
        /// A stored state of 1 answers yes and 2 answers no, without showing the form. Any other
        /// value shows the question.
        /// </summary>
        public bool Display(enActionType eActionType, string sMessage)
        {
            // Set before the stored state is checked, so the label changes even when the form is
            // never shown.
            lblText.Text = sMessage;
            // Stays 0 for an action outside both cases, which falls to the default branch and
            // always shows the question.
            var iState = 0;
            switch (eActionType)
            {
                case enActionType.eResultsRefresh:
                    iState = Main.Options.RefreshDeleteState;
                    break;
                case enActionType.eFilesDelete:
                    iState = Main.Options.FilesDeleteState;
                    break;
            }

            switch (iState)
            {
                case 1: // ALWAYS
                    return true;

                case 2: // NEVER
                    return false;

                default:
                    // Any result other than Yes or No, such as the window being closed without a
                    // button, counts as no and stores nothing.
                    switch (ShowDialog())
                    {
                        case DialogResult.Yes:
                            // The answer is remembered only when the box is ticked. Every action
                            // except eFilesDelete is stored in RefreshDeleteState.
                            if (chkDontAskAgain.Checked)
                            {
                                switch (eActionType)
                                {
                                    case enActionType.eFilesDelete:
                                        Main.Options.FilesDeleteState = 1;
                                        break;
                                    default:
                                        Main.Options.RefreshDeleteState = 1;
                                        break;
                                }
                            }
                            return true;

                        // With FilesDeleteState at 0 and the box ticked, No stores 2 here, so the
                        // next eFilesDelete call returns false at once without showing the form.
                        case DialogResult.No:
                            if (chkDontAskAgain.Checked)
                            {
                                switch (eActionType)
                                {
                                    case enActionType.eFilesDelete:
                                        Main.Options.FilesDeleteState = 2;
                                        break;
                                    default:
                                        Main.Options.RefreshDeleteState = 2;
                                        break;
                                }
                            }
                            return false;

                        default:
                            return false;
                    }
            }
        }

        private void cmdYes_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form is what makes ShowDialog return this value.
            DialogResult = DialogResult.Yes;
            // Closing a form shown with ShowDialog hides it without disposing it, so the same
            // instance can be shown again by a later Display.
            Close();
        }

        private void cmdNo_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
