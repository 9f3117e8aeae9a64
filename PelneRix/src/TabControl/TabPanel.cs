/*
 * A custom-painted control keeps an ordered tab list and a selected index, and shows the selected
 * tab's content in a child panel below the strip. It hands measuring to TabLayoutEngine, mouse
 * handling to TabInteractionEngine, offsets to TabScrollController, tooltips to TabTooltipService
 * and drawing to TabRenderer. Mouse input goes to the interaction engine, whose click and scroll
 * events come back to handlers here. A change of tabs, size or scroll offset runs
 * PerformLayoutNow, which keeps the tab rectangles current for painting and hit tests. Selecting a
 * tab scrolls it into view, swaps the hosted content and raises SelectedTabChanged. Close clicks
 * are only forwarded, and removal is left to the caller.
 */
using System.ComponentModel;

namespace PelneRix.TabControl;

/// <summary>
/// Main tab strip + content-host control.
/// Owns all sub-engines; never performs layout or drawing itself.
/// </summary>
internal class TabPanel : Control
{
    private readonly TabScrollController _scroll;
    private readonly TabInteractionEngine _interaction;
    private readonly TabTooltipService _tooltips;
    private readonly List<TabItem> _tabs = new List<TabItem>();
    private readonly Panel _contentHost;
    private readonly TabLayoutEngine _layout;

    /// <summary>
    /// -1 means no tab is selected.
    /// </summary>
    private int _selectedIndex = -1;

    private TabItem _dragHoverTab;
    /// <summary>
    /// True only while a file drag is over the control; other drags leave it false.
    /// </summary>
    private bool _dragHoverEnabled;

    readonly System.Windows.Forms.Timer _dragHoverTimer;

    public event EventHandler<TabItemEventArgs> CloseTabClicked;
    public event EventHandler<TabItemEventArgs> SelectedTabChanged;

    public TabPanel()
    {
        // All drawing happens in OnPaint, double-buffered, and a resize repaints the whole
        // control.
        base.SetStyle(
            ControlStyles.OptimizedDoubleBuffer |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.UserPaint, true);

        _layout = new TabLayoutEngine();

        _scroll = new TabScrollController();
        _scroll.ScrollOffsetChanged += new EventHandler(_scroll_ScrollOffsetChanged);

        // The engine gets the live list and layout engine, so hit tests and button rectangles
        // follow this panel's layout passes without copying.
        _interaction = new TabInteractionEngine(this, _tabs, _layout);
        _interaction.TabClicked += Interaction_TabClicked;
        _interaction.CloseClicked += Interaction_CloseClicked;
        _interaction.ScrollStartRequested += _interaction_ScrollStartRequested;
        _interaction.ScrollLeftRequested += _interaction_ScrollLeftRequested;
        _interaction.ScrollRightRequested += _interaction_ScrollRightRequested;
        _interaction.ScrollEndRequested += _interaction_ScrollEndRequested;

        // Tooltips reuse the interaction engine's hit tests through delegates.
        _tooltips = new TabTooltipService(
            this,
            p => _interaction.HitTestTab(p),
            p => _interaction.IsInTabStrip(p),
            p => _interaction.IsOverClose(p));

        // Not docked: OnResize places it under the strip by hand.
        _contentHost = new Panel
        {
            Dock = DockStyle.None,
            BackColor = Color.White
        };
        Controls.Add(_contentHost);

        AllowDrop = true;

        // A drag that rests on one tab for the system hover time selects that tab.
        _dragHoverTimer = new System.Windows.Forms.Timer
        {
            Interval = SystemInformation.MouseHoverTime
        };
        _dragHoverTimer.Tick += DragHoverTimer_Tick;
    }

    // ── Public API ────────────────────────────────────────────────────────────
    #region Public API
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public IList<TabItem> Tabs
    {
        get
        {
            return _tabs;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public int SelectedIndex
    {
        get
        {
            return _selectedIndex;
        }
        set
        {
            // Setting the current index does nothing and raises no event; RemoveTab resets the
            // field to -1 first to force a refresh.
            if (value == _selectedIndex)
            {
                return;
            }

            // Values outside -1..Count-1 are ignored silently; with 3 tabs, 3 changes nothing.
            if (value < -1 || value >= _tabs.Count)
            {
                return;
            }

            _selectedIndex = value;
            // The controller is given the strip and the scroll-button positions to bring the tab
            // into view; any ScrollOffsetChanged it raises relayouts the tabs.
            _scroll.EnsureVisible(
                _tabs,
                _selectedIndex,
                TabLayoutEngine.TabStripBounds(ClientRectangle),
                _interaction.ScrollStartRect,
                TabLayoutEngine.ButtonsLeftPosition(ClientRectangle));
            UpdateContentHost();
            Invalidate();

            if (SelectedTab != null && IsHandleCreated)
            {
                // Focus is posted for later, so the content gets focus after the current handler
                // and the layout have finished. Without a window handle there is nothing to post to
                // nor to focus yet.
                BeginInvoke(new Action(() =>
               {
                   SelectedTab?.Content?.Focus();
               }));
            }

            if (_selectedIndex >= 0)
            {
                SelectedTabChanged?.Invoke(this, new TabItemEventArgs(_tabs[_selectedIndex]));
            }
            else
            {
                // A cleared selection is reported with a null tab.
                SelectedTabChanged?.Invoke(this, new TabItemEventArgs(null));
            }
        }
    }

    /// <summary>
    /// Matches on reference equality and returns the first tab holding the control, or -1; null
    /// entries are skipped.
    /// </summary>
    public int GetIndexForControl(object control)
    {
        for (var i = 0; i < _tabs.Count; i++)
        {
            var tab = _tabs[i];
            if (tab != null && tab.Content == control)
            {
                return i;
            }
        }

        return -1;
    }

    public int TabPageCount
    {
        get
        {
            return _tabs.Count;
        }
    }

    public TabItem TabPageFromIndex(int index)
    {
        // There is no range check: an index outside 0..Count-1 makes the list throw
        // ArgumentOutOfRangeException.
        return _tabs[index];
    }

    public int TabPageToIndex(TabItem tabItem)
    {
        if (tabItem == null)
        {
            return -1;
        }

        // TabItem does not override Equals, so this finds the same instance, or -1.
        return _tabs.IndexOf(tabItem);
    }

    public TabItem SelectedTab
    {
        get
        {
            if (_selectedIndex < 0 || _selectedIndex >= _tabs.Count)
            {
                return null;
            }

            return _tabs[_selectedIndex];
        }
    }

    /// <summary>Add a tab and make it active.</summary>
    public void AddTab(TabItem tab)
    {
        // The tab is attached and laid out before it becomes selected, so its Bounds exist when
        // the selection scrolls it into view.
        _tabs.Add(tab);
        tab.TabPanel = this;
        PerformLayoutNow();
        SelectedIndex = _tabs.Count - 1;
    }

    /// <summary>Remove a tab (does not dispose its content control).</summary>
    public void RemoveTab(TabItem tab)
    {
        int removedIndex = _tabs.IndexOf(tab);
        // A tab not in the list is ignored.
        if (removedIndex < 0)
        {
            return;
        }

        if (tab.Content != null && _contentHost.Controls.Contains(tab.Content))
        {
            _contentHost.Controls.Remove(tab.Content);
        }

        _tabs.RemoveAt(removedIndex);
        // Detached tabs no longer relayout this panel when their title or icon changes.
        tab.TabPanel = null;
        PerformLayoutNow();

        if (_tabs.Count == 0)
        {
            // With no tabs left the host is emptied and the selection cleared, which raises
            // SelectedTabChanged with a null tab.
            _contentHost.Controls.Clear();
            SelectedIndex = -1;
            return;
        }

        if (_selectedIndex >= _tabs.Count)
        {
            // The last tab was selected and removed, so the new last tab takes over: with 3 tabs
            // and 2 selected, removing 2 selects 1.
            SelectedIndex = _tabs.Count - 1;
        }
        else
        {
            // The selection follows the selected tab when a tab left of it is removed, and the
            // refresh is forced either way, since the items shifted.
            int keepIndex = removedIndex < _selectedIndex ? _selectedIndex - 1 : _selectedIndex;
            _selectedIndex = -1;
            // With four tabs and 2 selected, removing tab 0 keeps the same tab at 1, and removing
            // tab 2 itself selects the tab that moved into slot 2.
            SelectedIndex = keepIndex;
        }
    }
    #endregion
    // Called by TabItem when Icon or Text changes.
    internal void TabUpdated()
    {
        // Tab widths depend on title and icon, so both need a fresh layout.
        PerformLayoutNow();
        Invalidate();
    }

    // ── Windows Forms overrides ───────────────────────────────────────────────

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        var contentRect = TabLayoutEngine.ContentBounds(ClientRectangle);
        // Insets the host by 1 pixel on each side: a 620x494 client puts it at (1, 37), size
        // 618x456.
        contentRect.Inflate(-1, -1);
        _contentHost.Bounds = contentRect;
        // The strip width decides how far the tabs can scroll and whether the buttons show.
        PerformLayoutNow();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (Width <= 0 || Height <= 0)
        {
            return;
        }

        // The renderer reads hover and pressed state from the interaction engine.
        TabRenderer.Draw(e.Graphics, ClientRectangle, _tabs, _interaction, _selectedIndex);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        _interaction.OnMouseMove(e);
        _tooltips.OnMouseMove(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        _interaction.OnMouseLeave();
        _tooltips.OnMouseLeave();
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        _interaction.OnMouseDown(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        _interaction.OnMouseUp(e);
    }

    // ── Interaction event wiring ──────────────────────────────────────────────

    private void Interaction_TabClicked(object sender, TabItemEventArgs e)
    {
        if (e.Tab == null)
        {
            return;
        }

        int idx = _tabs.IndexOf(e.Tab);
        if (idx >= 0)
        {
            // If the tab was already selected the setter returns early, so the second
            // EnsureVisible still scrolls a partly hidden selected tab into view.
            SelectedIndex = idx;
            _scroll.EnsureVisible(
                _tabs,
                idx,
                TabLayoutEngine.TabStripBounds(ClientRectangle),
                _interaction.ScrollStartRect,
                TabLayoutEngine.ButtonsLeftPosition(ClientRectangle));
            Invalidate();
        }
    }

    private void Interaction_CloseClicked(object sender, TabItemEventArgs e)
    {
        // Only forwarded; TabContainer decides whether the tab is removed.
        CloseTabClicked?.Invoke(this, e);
    }

    private void _interaction_ScrollStartRequested(object sender, EventArgs e)
    {
        _scroll.SetScrollOffset(0);
        Invalidate();
    }

    private void _interaction_ScrollLeftRequested(object sender, EventArgs e)
    {
        _scroll.ScrollLeft();
        Invalidate();
    }

    private void _interaction_ScrollRightRequested(object sender, EventArgs e)
    {
        // With no tabs there is nothing to scroll to.
        int lastIdx = _tabs.Count - 1;
        if (lastIdx < 0)
        {
            return;
        }

        var stripBounds = TabLayoutEngine.TabStripBounds(ClientRectangle);
        var startPos = _layout.ScrollStartRect;
        // Rectangle.Empty has Left 0, which means no buttons, so the whole strip width is used; a
        // last tab ending left of that edge is already fully shown.
        int leftEdge = startPos.Left == 0 ? stripBounds.Width : startPos.Left;
        if (_tabs[lastIdx].Bounds.Right < leftEdge)
        {
            return;
        }

        _scroll.ScrollRight();
        Invalidate();
    }

    private void _interaction_ScrollEndRequested(object sender, EventArgs e)
    {
        int lastIdx = _tabs.Count - 1;
        if (lastIdx < 0)
        {
            return;
        }

        var stripBounds = TabLayoutEngine.TabStripBounds(ClientRectangle);
        var startPos = _layout.ScrollStartRect;
        int leftEdge = startPos.Left == 0 ? stripBounds.Width : startPos.Left;
        var lastTab = _tabs[lastIdx];
        if (lastTab.Bounds.Right < leftEdge)
        {
            return;
        }

        // Moves the last tab's right edge to 2 pixels left of the edge: Right 700, edge 498 and
        // offset 30 give 204 and a new offset of 234.
        var rightOffset = lastTab.Bounds.Right - (leftEdge - 2);
        int newOffset = _scroll.ScrollOffset + rightOffset;
        _scroll.SetScrollOffset(newOffset);
        Invalidate();
    }

    private void _scroll_ScrollOffsetChanged(object sender, EventArgs e)
    {
        // The offset is applied to the tab rectangles only here, before the repaint.
        PerformLayoutNow();
        Invalidate();
    }

    #region Drag and drop
    protected override void OnDragEnter(DragEventArgs e)
    {
        base.OnDragEnter(e);

        // Only file drops are accepted; other drags get no effect and never start hover selection.
        if (e.Data != null && e.Data.GetDataPresent(DataFormats.FileDrop))
        {
            e.Effect = DragDropEffects.Copy;
            _dragHoverEnabled = true;
        }
        else
        {
            e.Effect = DragDropEffects.None;
            _dragHoverEnabled = false;
        }
    }

    protected override void OnDragOver(DragEventArgs e)
    {
        base.OnDragOver(e);
        if (!_dragHoverEnabled)
        {
            return;
        }

        // Convert screen coords to client coords
        var clientPoint = PointToClient(new Point(e.X, e.Y));

        // Hit test to find tab under cursor
        TabItem tabUnderCursor = HitTestTab(clientPoint);

        // Leaving all tabs stops the countdown.
        if (tabUnderCursor == null)
        {
            _dragHoverTimer.Stop();
            _dragHoverTab = null;
            return;
        }

        // The timer restarts only when the tab changes, so resting on one tab lets it run out.
        if (_dragHoverTab != tabUnderCursor)
        {
            _dragHoverTab = tabUnderCursor;
            _dragHoverTimer.Stop();
            _dragHoverTimer.Start();
        }
    }

    protected override void OnDragLeave(EventArgs e)
    {
        base.OnDragLeave(e);
        _dragHoverTimer.Stop();
        _dragHoverTab = null;
    }

    private void DragHoverTimer_Tick(object sender, EventArgs e)
    {
        // Stopped first so it fires once per hovered tab.
        _dragHoverTimer.Stop();

        if (_dragHoverTab != null)
        {
            int index = _tabs.IndexOf(_dragHoverTab);
            // A tab removed during the drag has index -1 and is not selected.
            if (index >= 0)
            {
                SelectedIndex = index;
            }
        }
    }
    #endregion

    private void UpdateContentHost()
    {
        // Layout resumes in finally even if adding the content throws.
        _contentHost.SuspendLayout();
        try
        {
            // The host holds only the selected tab's content; the others are taken out but not
            // disposed.
            _contentHost.Controls.Clear();

            if (_selectedIndex >= 0 && _selectedIndex < _tabs.Count)
            {
                var tab = _tabs[_selectedIndex];
                if (tab.Content != null)
                {
                    tab.Content.Dock = DockStyle.Fill;
                    _contentHost.Controls.Add(tab.Content);
                    tab.Content.Visible = true;
                }
            }
        }
        finally
        {
            _contentHost.ResumeLayout(true);
        }
    }

    private void PerformLayoutNow()
    {
        // Uses the control's current Font and scroll offset.
        _layout.LayoutTabs(
            _tabs,
            TabLayoutEngine.TabStripBounds(ClientRectangle),
            _scroll.ScrollOffset,
            Font);
    }

    // The interaction engine has its own HitTestTab;
    // this copy serves _dragHoverTab, which is a drag-only concern.
    private TabItem HitTestTab(Point p)
    {
        // Tabs are checked in order and the first hit wins.
        for (int i = 0; i < _tabs.Count; i++)
        {
            if (_tabs[i].Bounds.Contains(p))
            {
                return _tabs[i];
            }
        }

        return null;
    }
}
