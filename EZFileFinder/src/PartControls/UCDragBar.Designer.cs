namespace EZFileFinder.PartControls;

partial class UCDragBar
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

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		SuspendLayout();
		// 
		// UCDragBar
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.ActiveBorder;
		Cursor = System.Windows.Forms.Cursors.SizeNS;
		Name = "UCDragBar";
		Size = new System.Drawing.Size(446, 20);
		MouseDown += OnMouseDown;
		MouseMove += OnMouseMove;
		MouseUp += OnMouseUp;
		ResumeLayout(false);
	}

	#endregion
}
