/*
 * A modal dialog that lets the user check which result columns are visible and change their order.
 * Display fills the checklist from the caller's columns, shows the dialog and, only on OK,
 * rewrites that same list in the shown order with Visible taken from each check box. The up and
 * down buttons swap the selected item with its neighbour and keep each item's check state. Reset
 * refills the list with the default columns; nothing reaches the caller until OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ResultsFiles
{
    public class frmResultsColumns : Form
    {
        #region " Windows Form Designer generated code "

        public frmResultsColumns() : base()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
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

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //The Windows Form Designer requires the following procedure
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.Button cmdDown;

        private System.Windows.Forms.Button cmdUp;
        private System.Windows.Forms.Label lblColumns;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.CheckedListBox CheckedListBox1;
        private System.Windows.Forms.Button cmdReset;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmResultsColumns));
            cmdDown = new System.Windows.Forms.Button();
            cmdUp = new System.Windows.Forms.Button();
            lblColumns = new System.Windows.Forms.Label();
            cmdCancel = new System.Windows.Forms.Button();
            cmdOK = new System.Windows.Forms.Button();
            CheckedListBox1 = new System.Windows.Forms.CheckedListBox();
            cmdReset = new System.Windows.Forms.Button();
            SuspendLayout();
            //
            //cmdDown
            //
            cmdDown.Image = (System.Drawing.Image)resources.GetObject("cmdDown.Image");
            cmdDown.Location = new System.Drawing.Point(185, 151);
            cmdDown.Name = "cmdDown";
            cmdDown.Size = new System.Drawing.Size(27, 25);
            cmdDown.UseVisualStyleBackColor = true;
            cmdDown.Click += new System.EventHandler(cmdDown_Click);
            //
            //cmdUp
            //
            cmdUp.Image = (System.Drawing.Image)resources.GetObject("cmdUp.Image");
            cmdUp.Location = new System.Drawing.Point(185, 116);
            cmdUp.Name = "cmdUp";
            cmdUp.Size = new System.Drawing.Size(27, 25);
            cmdUp.UseVisualStyleBackColor = true;
            cmdUp.Click += new System.EventHandler(cmdUp_Click);
            //
            //lblColumns
            //
            lblColumns.Location = new System.Drawing.Point(4, 5);
            lblColumns.Name = "lblColumns";
            lblColumns.Size = new System.Drawing.Size(76, 25);
            lblColumns.Text = "Columns";
            //
            //cmdCancel
            //
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(137, 293);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(75, 28);
            cmdCancel.Text = "Cancel";
            //
            //cmdOK
            //
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            cmdOK.Location = new System.Drawing.Point(60, 293);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(69, 28);
            cmdOK.Text = "OK";
            //
            //CheckedListBox1
            //
            CheckedListBox1.FormattingEnabled = true;
            CheckedListBox1.Location = new System.Drawing.Point(8, 41);
            CheckedListBox1.Name = "CheckedListBox1";
            CheckedListBox1.Size = new System.Drawing.Size(168, 242);
            //
            //cmdReset
            //
            cmdReset.Location = new System.Drawing.Point(149, 5);
            cmdReset.Name = "cmdReset";
            cmdReset.Size = new System.Drawing.Size(63, 28);
            cmdReset.Text = "Reset";
            cmdReset.UseVisualStyleBackColor = true;
            cmdReset.Click += new System.EventHandler(cmdReset_Click);
            //
            //frmResultsColumns
            //
            AcceptButton = cmdOK;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(219, 326);
            ControlBox = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "View Columns";
            ShowInTaskbar = false;
            Controls.Add(cmdReset);
            Controls.Add(CheckedListBox1);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            Controls.Add(lblColumns);
            Controls.Add(cmdDown);
            Controls.Add(cmdUp);
            Activated += new System.EventHandler(frmResultsColumns_Activated);
            ResumeLayout(false);

        }

        #endregion " Windows Form Designer generated code "

        /// <summary>
        /// Makes sure focus moves to the checklist only on the first activation after each Display
        /// call.
        /// </summary>
        private bool m_Activated;

        /// <summary>
        /// Returns false on Cancel and leaves colColumns untouched.
        /// </summary>
        public bool Display(List<Data.ResultsColumn> colColumns)
        {
            m_Activated = false;
            Populate(colColumns);
            if (ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            // The caller's list is emptied and refilled with the column objects now in the
            // checklist, which after Reset are new default objects, not the caller's.
            colColumns.Clear();
            for (var i = 0; i <= CheckedListBox1.Items.Count - 1; i++)
            {
                var oCol = (Data.ResultsColumn)CheckedListBox1.Items[i];
                // Visible is written onto each column object here, so it matches the check box
                // only after OK.
                oCol.Visible = CheckedListBox1.CheckedIndices.Contains(i);
                colColumns.Add(oCol);
            }

            return true;
        }

        private void frmResultsColumns_Activated(object sender, EventArgs e)
        {
            if (!m_Activated)
            {
                CheckedListBox1.Focus();
                m_Activated = true;
            }
        }

        /// <summary>
        /// Reads both check states before removing anything, because removing items shifts indices
        /// and drops their check states.
        /// </summary>
        private void cmdUp_Click(object sender, EventArgs e)
        {
            var index = CheckedListBox1.SelectedIndex;
            // Index 0 has nothing above it, and -1 means nothing is selected.
            if (index > 0)
            {
                var one = CheckedListBox1.CheckedIndices.Contains(index - 1);
                var two = CheckedListBox1.CheckedIndices.Contains(index);
                var oBefore = (Data.ResultsColumn)CheckedListBox1.Items[index - 1];
                var oCol = (Data.ResultsColumn)CheckedListBox1.Items[index];
                CheckedListBox1.Items.Remove(oBefore);
                CheckedListBox1.Items.Remove(oCol);
                CheckedListBox1.Items.Insert(index - 1, oBefore);
                // Inserting both at index - 1 puts oCol above oBefore: with index 3, oCol ends at
                // 2 and oBefore at 3.
                CheckedListBox1.Items.Insert(index - 1, oCol);
                // Each item's old check state follows it to its new slot.
                CheckedListBox1.SetItemCheckState(index, one ? CheckState.Checked : CheckState.Unchecked);
                CheckedListBox1.SetItemCheckState(index - 1, two ? CheckState.Checked : CheckState.Unchecked);
                CheckedListBox1.SelectedIndex = index - 1;
            }
        }

        private void cmdDown_Click(object sender, EventArgs e)
        {
            var index = CheckedListBox1.SelectedIndex;
            // The last item can't move down, and -1 means nothing is selected.
            if (index >= 0 && index < CheckedListBox1.Items.Count - 1)
            {
                var one = CheckedListBox1.CheckedIndices.Contains(index + 1);
                var two = CheckedListBox1.CheckedIndices.Contains(index);
                var oAfter = (Data.ResultsColumn)CheckedListBox1.Items[index + 1];
                var oCol = (Data.ResultsColumn)CheckedListBox1.Items[index];
                CheckedListBox1.Items.Remove(oAfter);
                CheckedListBox1.Items.Remove(oCol);
                CheckedListBox1.Items.Insert(index, oAfter);
                // With index 3, oAfter ends at 3 and oCol at 4.
                CheckedListBox1.Items.Insert(index + 1, oCol);
                CheckedListBox1.SetItemCheckState(index, one ? CheckState.Checked : CheckState.Unchecked);
                CheckedListBox1.SetItemCheckState(index + 1, two ? CheckState.Checked : CheckState.Unchecked);
                CheckedListBox1.SelectedIndex = index + 1;
            }
        }

        private void cmdReset_Click(object sender, EventArgs e)
        {
            // The defaults replace only the shown list; the caller's columns change only if the
            // user then presses OK.
            Populate(Main.GetListOfColumns());
        }

        private void Populate(List<Data.ResultsColumn> columns)
        {
            // The checklist holds the column objects themselves, so Display can read them back by
            // casting.
            CheckedListBox1.Items.Clear();
            foreach (Data.ResultsColumn oThisCol in columns)
                CheckedListBox1.Items.Add(oThisCol, oThisCol.Visible);
        }
    }
}
