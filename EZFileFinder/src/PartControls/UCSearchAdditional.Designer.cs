namespace EZFileFinder.PartControls {
    partial class UCSearchAdditional {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            try {
                if (disposing && (components != null)) {
                    components.Dispose();
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            chkAdvSystem = new System.Windows.Forms.CheckBox();
            chkAdvHidden = new System.Windows.Forms.CheckBox();
            comboAdvDateType = new System.Windows.Forms.ComboBox();
            dtpAdvDateFrom = new System.Windows.Forms.DateTimePicker();
            comboAdvSizeTypeTwo = new System.Windows.Forms.ComboBox();
            lblAdvDateTo = new System.Windows.Forms.Label();
            txtAdvSizeTwo = new System.Windows.Forms.TextBox();
            lblAdvDateFrom = new System.Windows.Forms.Label();
            comboAdvSizeTypeOne = new System.Windows.Forms.ComboBox();
            dtpAdvDateTo = new System.Windows.Forms.DateTimePicker();
            lblAdvSizeAnd = new System.Windows.Forms.Label();
            chkAdvDate = new System.Windows.Forms.CheckBox();
            txtAdvSizeOne = new System.Windows.Forms.TextBox();
            chkAdvSize = new System.Windows.Forms.CheckBox();
            comboAdvSizeType = new System.Windows.Forms.ComboBox();
            pnlComplex = new System.Windows.Forms.Panel();
            UctrlHeader1 = new UCHeader();
            pnlComplex.SuspendLayout();
            SuspendLayout();
            // 
            // chkAdvSystem
            // 
            chkAdvSystem.Location = new System.Drawing.Point(4, 91);
            chkAdvSystem.Margin = new System.Windows.Forms.Padding(4);
            chkAdvSystem.Name = "chkAdvSystem";
            chkAdvSystem.Size = new System.Drawing.Size(223, 21);
            chkAdvSystem.TabIndex = 13;
            chkAdvSystem.Text = "Search System Files and Folders";
            chkAdvSystem.UseVisualStyleBackColor = true;
            chkAdvSystem.CheckedChanged += chkAdvSystem_CheckedChanged;
            // 
            // chkAdvHidden
            // 
            chkAdvHidden.Location = new System.Drawing.Point(4, 64);
            chkAdvHidden.Margin = new System.Windows.Forms.Padding(4);
            chkAdvHidden.Name = "chkAdvHidden";
            chkAdvHidden.Size = new System.Drawing.Size(223, 21);
            chkAdvHidden.TabIndex = 12;
            chkAdvHidden.Text = "Search Hidden Files and Folders";
            chkAdvHidden.UseVisualStyleBackColor = true;
            chkAdvHidden.CheckedChanged += chkAdvHidden_CheckedChanged;
            // 
            // comboAdvDateType
            // 
            comboAdvDateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboAdvDateType.Items.AddRange(new object[] { "Modified", "Created", "Accessed" });
            comboAdvDateType.Location = new System.Drawing.Point(25, 4);
            comboAdvDateType.Name = "comboAdvDateType";
            comboAdvDateType.Size = new System.Drawing.Size(202, 23);
            comboAdvDateType.TabIndex = 1;
            comboAdvDateType.Validated += AllValidated_Validated;
            // 
            // dtpAdvDateFrom
            // 
            dtpAdvDateFrom.Location = new System.Drawing.Point(291, 6);
            dtpAdvDateFrom.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            dtpAdvDateFrom.Name = "dtpAdvDateFrom";
            dtpAdvDateFrom.Size = new System.Drawing.Size(160, 23);
            dtpAdvDateFrom.TabIndex = 4;
            dtpAdvDateFrom.Validated += AllValidated_Validated;
            // 
            // comboAdvSizeTypeTwo
            // 
            comboAdvSizeTypeTwo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboAdvSizeTypeTwo.Items.AddRange(new object[] { "Bytes", "KB", "MB", "GB" });
            comboAdvSizeTypeTwo.Location = new System.Drawing.Point(592, 34);
            comboAdvSizeTypeTwo.Name = "comboAdvSizeTypeTwo";
            comboAdvSizeTypeTwo.Size = new System.Drawing.Size(106, 23);
            comboAdvSizeTypeTwo.TabIndex = 11;
            comboAdvSizeTypeTwo.Validated += AllValidated_Validated;
            // 
            // lblAdvDateTo
            // 
            lblAdvDateTo.AutoSize = true;
            lblAdvDateTo.Location = new System.Drawing.Point(453, 9);
            lblAdvDateTo.Name = "lblAdvDateTo";
            lblAdvDateTo.Size = new System.Drawing.Size(18, 15);
            lblAdvDateTo.TabIndex = 9;
            lblAdvDateTo.Text = "to";
            // 
            // txtAdvSizeTwo
            // 
            txtAdvSizeTwo.Location = new System.Drawing.Point(498, 34);
            txtAdvSizeTwo.MaxLength = 10;
            txtAdvSizeTwo.Name = "txtAdvSizeTwo";
            txtAdvSizeTwo.Size = new System.Drawing.Size(88, 23);
            txtAdvSizeTwo.TabIndex = 10;
            txtAdvSizeTwo.Validated += AllValidated_Validated;
            // 
            // lblAdvDateFrom
            // 
            lblAdvDateFrom.AutoSize = true;
            lblAdvDateFrom.Location = new System.Drawing.Point(250, 9);
            lblAdvDateFrom.Name = "lblAdvDateFrom";
            lblAdvDateFrom.Size = new System.Drawing.Size(35, 15);
            lblAdvDateFrom.TabIndex = 13;
            lblAdvDateFrom.Text = "From";
            // 
            // comboAdvSizeTypeOne
            // 
            comboAdvSizeTypeOne.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboAdvSizeTypeOne.Items.AddRange(new object[] { "Bytes", "KB", "MB", "GB" });
            comboAdvSizeTypeOne.Location = new System.Drawing.Point(344, 34);
            comboAdvSizeTypeOne.Name = "comboAdvSizeTypeOne";
            comboAdvSizeTypeOne.Size = new System.Drawing.Size(106, 23);
            comboAdvSizeTypeOne.TabIndex = 9;
            comboAdvSizeTypeOne.Validated += AllValidated_Validated;
            // 
            // dtpAdvDateTo
            // 
            dtpAdvDateTo.Location = new System.Drawing.Point(477, 6);
            dtpAdvDateTo.Name = "dtpAdvDateTo";
            dtpAdvDateTo.Size = new System.Drawing.Size(160, 23);
            dtpAdvDateTo.TabIndex = 5;
            dtpAdvDateTo.Validated += AllValidated_Validated;
            // 
            // lblAdvSizeAnd
            // 
            lblAdvSizeAnd.Location = new System.Drawing.Point(456, 34);
            lblAdvSizeAnd.Name = "lblAdvSizeAnd";
            lblAdvSizeAnd.Size = new System.Drawing.Size(36, 22);
            lblAdvSizeAnd.TabIndex = 10;
            lblAdvSizeAnd.Text = "and";
            // 
            // chkAdvDate
            // 
            chkAdvDate.Location = new System.Drawing.Point(4, 6);
            chkAdvDate.Name = "chkAdvDate";
            chkAdvDate.Size = new System.Drawing.Size(28, 22);
            chkAdvDate.TabIndex = 1;
            chkAdvDate.CheckedChanged += chkAdvDate_CheckedChanged;
            // 
            // txtAdvSizeOne
            // 
            txtAdvSizeOne.Location = new System.Drawing.Point(250, 34);
            txtAdvSizeOne.MaxLength = 10;
            txtAdvSizeOne.Name = "txtAdvSizeOne";
            txtAdvSizeOne.Size = new System.Drawing.Size(88, 23);
            txtAdvSizeOne.TabIndex = 8;
            txtAdvSizeOne.Validated += AllValidated_Validated;
            // 
            // chkAdvSize
            // 
            chkAdvSize.Location = new System.Drawing.Point(4, 36);
            chkAdvSize.Name = "chkAdvSize";
            chkAdvSize.Size = new System.Drawing.Size(91, 22);
            chkAdvSize.TabIndex = 6;
            chkAdvSize.CheckedChanged += chkAdvSize_CheckedChanged;
            // 
            // comboAdvSizeType
            // 
            comboAdvSizeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboAdvSizeType.Items.AddRange(new object[] { "Less than", "Less than or Equal to", "Equal to", "Between", "Greather than or Equal to", "Greather than" });
            comboAdvSizeType.Location = new System.Drawing.Point(25, 34);
            comboAdvSizeType.Name = "comboAdvSizeType";
            comboAdvSizeType.Size = new System.Drawing.Size(202, 23);
            comboAdvSizeType.TabIndex = 3;
            comboAdvSizeType.SelectedValueChanged += comboAdvSizeType_SelectedValueChanged;
            comboAdvSizeType.Validated += AllValidated_Validated;
            // 
            // pnlComplex
            // 
            pnlComplex.Controls.Add(chkAdvSystem);
            pnlComplex.Controls.Add(comboAdvDateType);
            pnlComplex.Controls.Add(chkAdvHidden);
            pnlComplex.Controls.Add(comboAdvSizeType);
            pnlComplex.Controls.Add(chkAdvSize);
            pnlComplex.Controls.Add(dtpAdvDateFrom);
            pnlComplex.Controls.Add(txtAdvSizeOne);
            pnlComplex.Controls.Add(comboAdvSizeTypeTwo);
            pnlComplex.Controls.Add(chkAdvDate);
            pnlComplex.Controls.Add(lblAdvDateTo);
            pnlComplex.Controls.Add(lblAdvSizeAnd);
            pnlComplex.Controls.Add(txtAdvSizeTwo);
            pnlComplex.Controls.Add(dtpAdvDateTo);
            pnlComplex.Controls.Add(lblAdvDateFrom);
            pnlComplex.Controls.Add(comboAdvSizeTypeOne);
            pnlComplex.Dock = System.Windows.Forms.DockStyle.Top;
            pnlComplex.Location = new System.Drawing.Point(0, 23);
            pnlComplex.Name = "pnlComplex";
            pnlComplex.Size = new System.Drawing.Size(715, 115);
            pnlComplex.TabIndex = 0;
            pnlComplex.Visible = false;
            // 
            // UctrlHeader1
            // 
            UctrlHeader1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            UctrlHeader1.Contents = "Additional";
            UctrlHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            UctrlHeader1.Location = new System.Drawing.Point(0, 0);
            UctrlHeader1.Maximised = false;
            UctrlHeader1.Name = "UctrlHeader1";
            UctrlHeader1.Size = new System.Drawing.Size(715, 23);
            UctrlHeader1.TabIndex = 1;
            UctrlHeader1.MinMax += UctrlHeader1_MinMax;
            // 
            // UCSearchAdditional
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(pnlComplex);
            Controls.Add(UctrlHeader1);
            Name = "UCSearchAdditional";
            Size = new System.Drawing.Size(715, 139);
            pnlComplex.ResumeLayout(false);
            pnlComplex.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.CheckBox chkAdvSystem;
        private System.Windows.Forms.CheckBox chkAdvHidden;
        private System.Windows.Forms.ComboBox comboAdvDateType;
        private System.Windows.Forms.DateTimePicker dtpAdvDateFrom;
        private System.Windows.Forms.ComboBox comboAdvSizeTypeTwo;
        private System.Windows.Forms.Label lblAdvDateTo;
        private System.Windows.Forms.TextBox txtAdvSizeTwo;
        private System.Windows.Forms.Label lblAdvDateFrom;
        private System.Windows.Forms.ComboBox comboAdvSizeTypeOne;
        private System.Windows.Forms.DateTimePicker dtpAdvDateTo;
        private System.Windows.Forms.Label lblAdvSizeAnd;
        private System.Windows.Forms.CheckBox chkAdvDate;
        private System.Windows.Forms.TextBox txtAdvSizeOne;
        private System.Windows.Forms.CheckBox chkAdvSize;
        private System.Windows.Forms.ComboBox comboAdvSizeType;
        private UCHeader UctrlHeader1;
        private System.Windows.Forms.Panel pnlComplex;
    }
}
