namespace EZFileFinder.PartControls;

partial class UCCommonButtons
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCommonButtons));
		addList = new System.Windows.Forms.Button();
		recent = new System.Windows.Forms.Button();
		favourite = new System.Windows.Forms.Button();
		addFavourite = new System.Windows.Forms.Button();
		flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
		toolTip1 = new System.Windows.Forms.ToolTip(components);
		flowLayoutPanel1.SuspendLayout();
		SuspendLayout();
		// 
		// addList
		// 
		addList.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		addList.FlatAppearance.BorderSize = 0;
		addList.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
		addList.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
		addList.Image = (System.Drawing.Image)resources.GetObject("addList.Image");
		addList.Location = new System.Drawing.Point(2, 2);
		addList.Margin = new System.Windows.Forms.Padding(2);
		addList.Name = "addList";
		addList.Size = new System.Drawing.Size(24, 24);
		addList.TabIndex = 0;
		toolTip1.SetToolTip(addList, "Add to list.");
		addList.UseVisualStyleBackColor = true;
		addList.Click += addList_Click;
		// 
		// recent
		// 
		recent.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		recent.FlatAppearance.BorderSize = 0;
		recent.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
		recent.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
		recent.Image = (System.Drawing.Image)resources.GetObject("recent.Image");
		recent.Location = new System.Drawing.Point(30, 2);
		recent.Margin = new System.Windows.Forms.Padding(2);
		recent.Name = "recent";
		recent.Size = new System.Drawing.Size(24, 24);
		recent.TabIndex = 1;
		toolTip1.SetToolTip(recent, "Show recent items.");
		recent.UseVisualStyleBackColor = true;
		recent.Click += recent_Click;
		// 
		// favourite
		// 
		favourite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		favourite.FlatAppearance.BorderSize = 0;
		favourite.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
		favourite.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
		favourite.Image = (System.Drawing.Image)resources.GetObject("favourite.Image");
		favourite.Location = new System.Drawing.Point(58, 2);
		favourite.Margin = new System.Windows.Forms.Padding(2);
		favourite.Name = "favourite";
		favourite.Size = new System.Drawing.Size(24, 24);
		favourite.TabIndex = 2;
		toolTip1.SetToolTip(favourite, "Show favourite items.");
		favourite.UseVisualStyleBackColor = true;
		favourite.Click += favourite_Click;
		// 
		// addFavourite
		// 
		addFavourite.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
		addFavourite.FlatAppearance.BorderSize = 0;
		addFavourite.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ControlDark;
		addFavourite.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ActiveCaption;
		addFavourite.Image = (System.Drawing.Image)resources.GetObject("addFavourite.Image");
		addFavourite.Location = new System.Drawing.Point(86, 2);
		addFavourite.Margin = new System.Windows.Forms.Padding(2);
		addFavourite.Name = "addFavourite";
		addFavourite.Size = new System.Drawing.Size(24, 24);
		addFavourite.TabIndex = 3;
		toolTip1.SetToolTip(addFavourite, "Add to favourite items.");
		addFavourite.UseVisualStyleBackColor = true;
		addFavourite.Click += addFavourite_Click;
		// 
		// flowLayoutPanel1
		// 
		flowLayoutPanel1.Controls.Add(addList);
		flowLayoutPanel1.Controls.Add(recent);
		flowLayoutPanel1.Controls.Add(favourite);
		flowLayoutPanel1.Controls.Add(addFavourite);
		flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		flowLayoutPanel1.Name = "flowLayoutPanel1";
		flowLayoutPanel1.Size = new System.Drawing.Size(135, 30);
		flowLayoutPanel1.TabIndex = 4;
		flowLayoutPanel1.WrapContents = false;
		// 
		// UCCommonButtons
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(flowLayoutPanel1);
		MaximumSize = new System.Drawing.Size(135, 35);
		Name = "UCCommonButtons";
		Size = new System.Drawing.Size(135, 30);
		flowLayoutPanel1.ResumeLayout(false);
		ResumeLayout(false);
	}

	#endregion

	private System.Windows.Forms.Button addList;
	private System.Windows.Forms.Button recent;
	private System.Windows.Forms.Button favourite;
	private System.Windows.Forms.Button addFavourite;
	private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
	private System.Windows.Forms.ToolTip toolTip1;
}
