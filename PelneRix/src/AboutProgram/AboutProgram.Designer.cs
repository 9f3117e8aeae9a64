namespace PelneRix.AboutProgram;

partial class AboutProgram
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer? components = null;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new(typeof(AboutProgram));
		label1 = new Label();
		label2 = new Label();
		label3 = new Label();
		label4 = new Label();
		label5 = new Label();
		textName = new TextBox();
		textPurpose = new TextBox();
		textAuthor = new TextBox();
		textVersion = new TextBox();
		textOptionsPath = new TextBox();
		buttonWebSite = new Button();
		buttonClose = new Button();
		textRuntimeInfo = new TextBox();
		label6 = new Label();
		SuspendLayout();
		// 
		// label1
		// 
		label1.Location = new System.Drawing.Point(12, 9);
		label1.Name = "label1";
		label1.Size = new System.Drawing.Size(106, 23);
		label1.TabIndex = 0;
		label1.Text = "Name:";
		label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// label2
		// 
		label2.Location = new System.Drawing.Point(12, 37);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(106, 23);
		label2.TabIndex = 1;
		label2.Text = "Purpose:";
		label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// label3
		// 
		label3.Location = new System.Drawing.Point(12, 66);
		label3.Name = "label3";
		label3.Size = new System.Drawing.Size(106, 23);
		label3.TabIndex = 2;
		label3.Text = "Author:";
		label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// label4
		// 
		label4.Location = new System.Drawing.Point(12, 95);
		label4.Name = "label4";
		label4.Size = new System.Drawing.Size(106, 23);
		label4.TabIndex = 3;
		label4.Text = "Version:";
		label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// label5
		// 
		label5.Location = new System.Drawing.Point(12, 153);
		label5.Name = "label5";
		label5.Size = new System.Drawing.Size(106, 23);
		label5.TabIndex = 4;
		label5.Text = "Options path:";
		label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// textName
		// 
		textName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textName.BackColor = System.Drawing.SystemColors.Window;
		textName.BorderStyle = BorderStyle.FixedSingle;
		textName.Location = new System.Drawing.Point(124, 10);
		textName.Name = "textName";
		textName.ReadOnly = true;
		textName.Size = new System.Drawing.Size(394, 23);
		textName.TabIndex = 5;
		// 
		// textPurpose
		// 
		textPurpose.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textPurpose.BackColor = System.Drawing.SystemColors.Window;
		textPurpose.BorderStyle = BorderStyle.FixedSingle;
		textPurpose.Location = new System.Drawing.Point(124, 39);
		textPurpose.Name = "textPurpose";
		textPurpose.ReadOnly = true;
		textPurpose.Size = new System.Drawing.Size(394, 23);
		textPurpose.TabIndex = 6;
		// 
		// textAuthor
		// 
		textAuthor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textAuthor.BackColor = System.Drawing.SystemColors.Window;
		textAuthor.BorderStyle = BorderStyle.FixedSingle;
		textAuthor.Location = new System.Drawing.Point(124, 68);
		textAuthor.Name = "textAuthor";
		textAuthor.ReadOnly = true;
		textAuthor.Size = new System.Drawing.Size(394, 23);
		textAuthor.TabIndex = 7;
		// 
		// textVersion
		// 
		textVersion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textVersion.BackColor = System.Drawing.SystemColors.Window;
		textVersion.BorderStyle = BorderStyle.FixedSingle;
		textVersion.Location = new System.Drawing.Point(124, 97);
		textVersion.Name = "textVersion";
		textVersion.ReadOnly = true;
		textVersion.Size = new System.Drawing.Size(394, 23);
		textVersion.TabIndex = 8;
		// 
		// textOptionsPath
		// 
		textOptionsPath.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textOptionsPath.BackColor = System.Drawing.SystemColors.Window;
		textOptionsPath.BorderStyle = BorderStyle.FixedSingle;
		textOptionsPath.Location = new System.Drawing.Point(124, 155);
		textOptionsPath.Name = "textOptionsPath";
		textOptionsPath.ReadOnly = true;
		textOptionsPath.Size = new System.Drawing.Size(394, 23);
		textOptionsPath.TabIndex = 10;
		// 
		// buttonWebSite
		// 
		buttonWebSite.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		buttonWebSite.Location = new System.Drawing.Point(124, 184);
		buttonWebSite.Name = "buttonWebSite";
		buttonWebSite.Size = new System.Drawing.Size(394, 31);
		buttonWebSite.TabIndex = 11;
		buttonWebSite.Text = "Click to visit website";
		buttonWebSite.UseVisualStyleBackColor = true;
		buttonWebSite.Click += buttonWebSite_Click;
		// 
		// buttonClose
		// 
		buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		buttonClose.Location = new System.Drawing.Point(418, 221);
		buttonClose.Name = "buttonClose";
		buttonClose.Size = new System.Drawing.Size(100, 32);
		buttonClose.TabIndex = 12;
		buttonClose.Text = "Close";
		buttonClose.UseVisualStyleBackColor = true;
		buttonClose.Click += buttonClose_Click;
		// 
		// textRuntimeInfo
		// 
		textRuntimeInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		textRuntimeInfo.BackColor = System.Drawing.SystemColors.Window;
		textRuntimeInfo.BorderStyle = BorderStyle.FixedSingle;
		textRuntimeInfo.Location = new System.Drawing.Point(124, 126);
		textRuntimeInfo.Name = "textRuntimeInfo";
		textRuntimeInfo.ReadOnly = true;
		textRuntimeInfo.Size = new System.Drawing.Size(394, 23);
		textRuntimeInfo.TabIndex = 9;
		// 
		// label6
		// 
		label6.Location = new System.Drawing.Point(12, 124);
		label6.Name = "label6";
		label6.Size = new System.Drawing.Size(106, 23);
		label6.TabIndex = 12;
		label6.Text = "Runtime Info:";
		label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		// 
		// AboutProgram
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(527, 259);
		Controls.Add(textRuntimeInfo);
		Controls.Add(label6);
		Controls.Add(buttonClose);
		Controls.Add(buttonWebSite);
		Controls.Add(textOptionsPath);
		Controls.Add(textVersion);
		Controls.Add(textAuthor);
		Controls.Add(textPurpose);
		Controls.Add(textName);
		Controls.Add(label5);
		Controls.Add(label4);
		Controls.Add(label3);
		Controls.Add(label2);
		Controls.Add(label1);
		Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
		MaximizeBox = false;
		MinimumSize = new System.Drawing.Size(543, 298);
		Name = "AboutProgram";
		StartPosition = FormStartPosition.CenterParent;
		Text = "About This Program";
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion

	private Label label1;
	private Label label2;
	private Label label3;
	private Label label4;
	private Label label5;
	private TextBox textName;
	private TextBox textPurpose;
	private TextBox textAuthor;
	private TextBox textVersion;
	private TextBox textOptionsPath;
	private Button buttonWebSite;
	private Button buttonClose;
	private TextBox textRuntimeInfo;
	private Label label6;
}
