namespace EZFileFinder.PartControls;

partial class UCHeader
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
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHeader));
		label2 = new System.Windows.Forms.Label();
		minMaxButton = new System.Windows.Forms.Button();
		toolTip1 = new System.Windows.Forms.ToolTip(components);
		SuspendLayout();
		// 
		// label2
		// 
		label2.Location = new System.Drawing.Point(28, 0);
		label2.Name = "label2";
		label2.Size = new System.Drawing.Size(500, 20);
		label2.TabIndex = 1;
		label2.Text = "label2";
		label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// minMaxButton
		// 
		minMaxButton.FlatAppearance.BorderSize = 0;
		minMaxButton.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
		minMaxButton.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
		minMaxButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		minMaxButton.Image = (System.Drawing.Image)resources.GetObject("minMaxButton.Image");
		minMaxButton.Location = new System.Drawing.Point(0, 0);
		minMaxButton.Name = "minMaxButton";
		minMaxButton.Size = new System.Drawing.Size(20, 20);
		minMaxButton.TabIndex = 2;
		toolTip1.SetToolTip(minMaxButton, "Toggle simple/advanced options.");
		minMaxButton.UseVisualStyleBackColor = true;
		minMaxButton.Click += minMaxButton_Click;
		// 
		// UCHeader
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.InactiveCaption;
		Controls.Add(minMaxButton);
		Controls.Add(label2);
		Name = "UCHeader";
		Size = new System.Drawing.Size(690, 20);
		ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Label label2;
	private System.Windows.Forms.Button minMaxButton;
	private System.Windows.Forms.ToolTip toolTip1;
}
