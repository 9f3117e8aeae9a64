namespace PelneRix.TabControl;

public class TabContainer : UserControl
{
    private global::System.ComponentModel.IContainer components = null;
    private TabPanel tabControl1;

    public event EventHandler<TabPageEvent> TabPageSelected;
    public event EventHandler<TabPageClosingEvent> TabPageClosing;
    public event EventHandler<TabPageEvent> TabPageClosed;

    public TabContainer()
    {
        InitializeComponent();
    }

    public TabItem TabPageFromIndex(int index)
    {
        return tabControl1.TabPageFromIndex(index);
    }

    public int TabPageToIndex(TabItem tabItem)
    {
        return tabControl1.TabPageToIndex(tabItem);
    }

    public int GetActiveIndex()
    {
        return tabControl1.SelectedIndex;
    }

    public void TryClose(int index)
    {
        var page = TabPageFromIndex(index);
        if (page == null)
        {
            return;
        } //Nothing to do.

        var args = new TabPageClosingEvent(page);
        TabPageClosing?.Invoke(this, args);
        if (!(args.Cancel))
        {
            RemoveTab(index);
        }
    }

    public void SetActiveTab(TabItem tabItem)
    {
        SetActiveTab(TabPageToIndex(tabItem));
    }

    public void SetActiveTab(int newIndex)
    {
        tabControl1.SelectedIndex = newIndex;
    }

    public int GetIndexForControl(object control)
    {
        return tabControl1.GetIndexForControl(control);
    }

    public int TabPageCount
    {
        get
        {
            return tabControl1.TabPageCount;
        }
    }

    public TabItem AddPage(Control content, string text, Icon icon = null, string toolTipText = null)
    {
        content.Dock=DockStyle.Fill;
        TabItem page = new TabItem(content, text, icon, toolTipText);
        tabControl1.AddTab(page);

        return page;
    }

    public void RemovePage(int index)
    {
        RemoveTab(index);
    }

    public void SelectNextTab()
    {
        int index = tabControl1.SelectedIndex + 1;
        if (index < TabPageCount)
        {
            tabControl1.SelectedIndex = index;
        }
    }

    public void SelectPreviousTab()
    {
        int index = tabControl1.SelectedIndex - 1;
        if (index >= 0)
        {
            tabControl1.SelectedIndex = index;
        }
    }

    public void ScrollTabs(bool scrollBack)
    {
        int index = tabControl1.SelectedIndex;
        if (scrollBack)
        {
            index--;
        }
        else
        {
            index++;
        }

        if (index >= TabPageCount)
        {
            index = 0;
        }
        else if (index < 0)
        {
            index = TabPageCount - 1;
        }

        if (index >= TabPageCount)
        {
            return;
        }

        tabControl1.SelectedIndex = index;
    }

    
    public void CloseAllTabs()
    {
        while (TabPageCount > 0)
        {
            RemovePage(0);
        }
    }

    #region Events
    private void tabControl1_DragOver(object sender, DragEventArgs e)
    {
    }

    private void TabControl1_SelectedTabChanged(object sender, TabItemEventArgs e)
    {
        int index = tabControl1.SelectedIndex;
        TabPageEvent args;
        if (index < 0)
        {
            args = new TabPageEvent(null);
        }
        else
        {
            args = new TabPageEvent(TabPageFromIndex(index));
        }

        TabPageSelected?.Invoke(this, args);
    }

    private void TabControl1_CloseTabClicked(object sender, TabItemEventArgs e)
    {
        TryClose(TabPageToIndex(e.Tab));
    }
    #endregion

    private void RemoveTab(int index)
    {
        var page = TabPageFromIndex(index);
        if (page == null)
        {
            return;
        } //Nothing to do.

        tabControl1.RemoveTab(page);
        TabPageClosed?.Invoke(this, new TabPageEvent(page));
    }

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
        this.tabControl1 = new TabPanel();
        this.SuspendLayout();
        // 
        // tabControl1
        // 
        this.tabControl1.AllowDrop = true;
        this.tabControl1.Dock = DockStyle.Fill;
        this.tabControl1.Location = new Point(0, 0);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.Size = new System.Drawing.Size(620, 494);
        this.tabControl1.TabIndex = 1;
        this.tabControl1.CloseTabClicked += TabControl1_CloseTabClicked;
        this.tabControl1.SelectedTabChanged += TabControl1_SelectedTabChanged;
        this.tabControl1.DragOver += new DragEventHandler(this.tabControl1_DragOver);
        // 
        // TabContainer
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.tabControl1);
        this.Name = "TabContainer";
        this.Size = new System.Drawing.Size(620, 494);
        this.ResumeLayout(false);
    }
    #endregion
}
