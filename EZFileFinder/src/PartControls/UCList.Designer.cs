namespace EZFileFinder.PartControls;

partial class UCList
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
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCList));
		cmdListRemove = new System.Windows.Forms.Button();
		lvwListMain = new System.Windows.Forms.ListView();
		colDetails = new System.Windows.Forms.ColumnHeader();
		Panel1 = new System.Windows.Forms.Panel();
		ToolTip1 = new System.Windows.Forms.ToolTip(components);
		Panel1.SuspendLayout();
		SuspendLayout();
		// 
		// cmdListRemove
		// 
		cmdListRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
		cmdListRemove.Image = (System.Drawing.Image)resources.GetObject("cmdListRemove.Image");
		cmdListRemove.Location = new System.Drawing.Point(496, 86);
		cmdListRemove.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		cmdListRemove.Name = "cmdListRemove";
		cmdListRemove.Size = new System.Drawing.Size(24, 24);
		cmdListRemove.TabIndex = 1;
		cmdListRemove.Click += cmdListRemove_Click;
		// 
		// lvwListMain
		// 
		lvwListMain.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		lvwListMain.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { colDetails });
		lvwListMain.FullRowSelect = true;
		lvwListMain.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
		lvwListMain.LabelEdit = true;
		lvwListMain.Location = new System.Drawing.Point(4, 3);
		lvwListMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		lvwListMain.Name = "lvwListMain";
		lvwListMain.Size = new System.Drawing.Size(484, 106);
		lvwListMain.TabIndex = 0;
		lvwListMain.UseCompatibleStateImageBehavior = false;
		lvwListMain.View = System.Windows.Forms.View.Details;
		lvwListMain.AfterLabelEdit += lvwListMain_AfterLabelEdit;
		lvwListMain.KeyDown += lvwListMain_KeyDown;
		// 
		// colDetails
		// 
		colDetails.Text = "Details";
		// 
		// Panel1
		// 
		Panel1.Controls.Add(cmdListRemove);
		Panel1.Controls.Add(lvwListMain);
		Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
		Panel1.Location = new System.Drawing.Point(0, 0);
		Panel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		Panel1.Name = "Panel1";
		Panel1.Size = new System.Drawing.Size(523, 121);
		Panel1.TabIndex = 0;
		Panel1.SizeChanged += UctrlList_SizeChanged;
		// 
		// UCList
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(Panel1);
		Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
		Name = "UCList";
		Size = new System.Drawing.Size(523, 121);
		Panel1.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Button cmdListRemove;
	private System.Windows.Forms.ListView lvwListMain;
	private System.Windows.Forms.ColumnHeader colDetails;
	private System.Windows.Forms.Panel Panel1;
	private System.Windows.Forms.ToolTip ToolTip1;
}
