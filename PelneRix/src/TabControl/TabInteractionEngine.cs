namespace PelneRix.TabControl;

/// <summary>
/// Handles all user input for the tab strip: mouse move, click, hover states,
/// and close-button behaviour. Raises events for navigation actions.
/// Does not touch keyboard – that stays on the control itself.
/// </summary>
internal class TabInteractionEngine
{
    /// <summary>
    /// Invalidate and ClientRectangle are taken from this control; the engine never draws itself.
    /// </summary>
    private readonly Control _owner;
    /// <summary>
    /// This is the panel's own list, so hit tests always see the current tabs without a copy.
    /// </summary>
    private readonly IList<TabItem> _tabs;
    private readonly TabLayoutEngine _layout;

    // Pressed states for scroll buttons
    private bool _scrollLeftPressed = false;
    /// <summary>
    /// Set on mouse-down only when the button is enabled, and consumed on the next left mouse-up
    /// wherever the release lands.
    /// </summary>
    private bool _scrollRightPressed = false;
    private bool _scrollStartPressed=false;
    private bool _scrollEndPressed=false;
    /// <summary>
    /// The tab whose close button the last press was on; a close fires only for this tab.
    /// </summary>
    private TabItem _closePressedTab;

    // ── Public state ──────────────────────────────────────────────────────────

    public TabItem HoveredTab { get; private set; }
    public TabItem HoveredCloseTab { get; private set; }
    public bool ClosePressed { get; private set; }

    public Rectangle ScrollEndRect
    {
        get
        {
            return _layout.ScrollEndRect;
        }
    }

    public Rectangle ScrollRightRect
    {
        get
        {
            return _layout.ScrollRightRect;
        }
    }

    public Rectangle ScrollLeftRect
    {
        get
        {
            return _layout.ScrollLeftRect;
        }
    }

    public Rectangle ScrollStartRect
    {
        get
        {
            return _layout.ScrollStartRect;
        }
    }

    // ── Events ────────────────────────────────────────────────────────────────

    public event EventHandler<TabItemEventArgs> TabClicked;
    public event EventHandler<TabItemEventArgs> CloseClicked;
    public event EventHandler ScrollLeftRequested;
    public event EventHandler ScrollRightRequested;
    public event EventHandler ScrollStartRequested;
    public event EventHandler ScrollEndRequested;

    // ── Forwarded from layout (for renderer and tooltips) ─────────────────────

    public bool CanScrollLeft
    {
        get
        {
            return _layout.CanScrollLeft;
        }
    }

    public bool CanScrollRight
    {
        get
        {
            return _layout.CanScrollRight;
        }
    }

    public bool CanScrollStart
    {
        get
        {
            return _layout.CanScrollStart;
        }
    }

    public bool CanScrollEnd
    {
        get
        {
            return _layout.CanScrollEnd;
        }
    }

    public bool HoverScrollLeft { get; private set; }
    public bool HoverScrollRight { get; private set; }
    public bool HoverScrollStart { get; private set; }
    public bool HoverScrollEnd { get; private set; }

    // ── Ctor ──────────────────────────────────────────────────────────────────

    /// <param name="owner">The control that owns this engine (needed for Invalidate and ClientRectangle).</param>
    /// <param name="tabs">Reference to the live tab list (read-only access here).</param>
    /// <param name="layout">Layout engine reference (for scroll button rects).</param>
    public TabInteractionEngine(Control owner, IList<TabItem> tabs, TabLayoutEngine layout)
    {
        _owner = owner;
        _tabs = tabs;
        _layout = layout;
    }

    // ── Mouse ─────────────────────────────────────────────────────────────────

    /// <summary>
    /// Processes a mouse move event and invalidates the owner when the hover state changes.
    /// </summary>
    public void OnMouseMove(MouseEventArgs e)
    {
        var pt = e.Location;
        var oldHover = HoveredTab;
        var oldClose = HoveredCloseTab;

        var oldSL = HoverScrollLeft;
        var oldSR = HoverScrollRight;
        var oldSStart=HoverScrollStart;
        var oldSEnd=HoverScrollEnd;

        // Scroll buttons sit on top of the tab strip, so they are tested first and win over any
        // tab beneath them.
        HoverScrollStart = ScrollStartRect.Contains(pt);
        HoverScrollEnd = ScrollEndRect.Contains(pt);

        HoverScrollLeft = ScrollLeftRect.Contains(pt);
        HoverScrollRight = ScrollRightRect.Contains(pt);

        // Over a scroll button no tab counts as hovered, so tab hover and scroll hover never show
        // at the same time.
        if (HoverScrollLeft || HoverScrollRight || HoverScrollStart || HoverScrollEnd)
        {
            HoveredTab = null;
            HoveredCloseTab = null;
            // Repaint only when a scroll hover flag flips, so moving within one button does not
            // redraw on every move.
            if (HoverScrollLeft != oldSL || HoverScrollRight != oldSR || HoverScrollStart != oldSStart || HoverScrollEnd != oldSEnd)
            {
                _owner.Invalidate();
            }

            return;
        }

        // Clear scroll hover when leaving scroll zone
        HoverScrollLeft = false;
        HoverScrollRight = false;
        HoverScrollStart = false;
        HoverScrollEnd = false;

        // Use HitTestClose so we get the tab whose X button is under the cursor
        // even before hovering the tab body.
        HoveredCloseTab = HitTestClose(pt);

        // Derive HoveredTab from the close tab, or fall back to body hit test.
        HoveredTab = HoveredCloseTab ?? HitTestTab(pt);

        // Repaint only on a change of hovered tab or close button; plain moves inside one tab cost
        // nothing.
        if (HoveredTab != oldHover || HoveredCloseTab != oldClose)
        {
            _owner.Invalidate();
        }
    }

    public void OnMouseLeave()
    {
        HoveredTab = null;
        HoveredCloseTab = null;
        // A press that leaves the control is dropped, so releasing back over a close button later
        // does not close the tab.
        ClosePressed = false;
        _owner.Invalidate();
    }

    /// <summary>
    /// Handles left-button-down. Selection-click is deferred to OnMouseUp so
    /// a drag can start cleanly without stealing focus.
    /// </summary>
    public void OnMouseDown(MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        var pt = e.Location;

        // A disabled button has an empty rectangle, so Contains already fails; the Can check makes
        // that rule explicit.
        if (ScrollLeftRect.Contains(pt) && CanScrollLeft)
        {
            _scrollLeftPressed = true;
            return;
        }

        if (ScrollRightRect.Contains(pt) && CanScrollRight)
        {
            _scrollRightPressed = true;
            return;
        }

        if (ScrollStartRect.Contains(pt) && CanScrollStart)
        {
            _scrollStartPressed = true;
            return;
        }

        if (ScrollEndRect.Contains(pt) && CanScrollEnd)
        {
            _scrollEndPressed = true;
            return;
        }

        // A press on a tab body sets nothing here; selection happens on mouse-up, so only a close
        // press needs state.
        var closeTab = HitTestClose(pt);
        if (closeTab != null)
        {
            ClosePressed = true;
            _closePressedTab = closeTab;
            _owner.Invalidate();
            return;
        }
    }

    public void OnMouseUp(MouseEventArgs e)
    {
        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        var pt = e.Location;

        // The scroll action fires on release even if the cursor moved off the button, because only
        // the pressed flag is checked.
        if (_scrollLeftPressed)
        {
            _scrollLeftPressed = false;
            ScrollLeftRequested?.Invoke(this, EventArgs.Empty);
            return;
        }

        if (_scrollRightPressed)
        {
            _scrollRightPressed = false;
            ScrollRightRequested?.Invoke(this, EventArgs.Empty);
            return;
        }

        if (_scrollStartPressed)
        {
            _scrollStartPressed = false;
            ScrollStartRequested?.Invoke(this, EventArgs.Empty);
            return;
        }

        if (_scrollEndPressed)
        {
            _scrollEndPressed = false;
            ScrollEndRequested?.Invoke(this, EventArgs.Empty);
            return;
        }

        // If the release is over a scroll button, just clear all pressed states and return.
        if (ScrollLeftRect.Contains(pt) || ScrollRightRect.Contains(pt) || ScrollStartRect.Contains(pt) || ScrollEndRect.Contains(pt))
        {
            HoveredTab = null;
            HoveredCloseTab = null;
            ClosePressed = false;
            _owner.Invalidate();
            return;
        }

        // Computed once and reused, so the close test and the selection test below agree on one
        // hit.
        var overClose = HitTestClose(pt);

        // Close button: only fires if the press started on this tab's close button, and a release
        // that closes a tab selects none.
        if (ClosePressed && overClose == _closePressedTab)
        {
            ClosePressed = false;
            CloseClicked?.Invoke(this, new TabItemEventArgs(overClose));
            _owner.Invalidate();
            return;
        }

        ClosePressed = false;

        // Selection: fires on mouse-up, only if NOT over close.
        var overTab = HitTestTab(pt);
        // The close button lies inside the tab bounds, so a release on it is excluded from
        // selection.
        if (overTab != null && overTab != overClose)
        {
            TabClicked?.Invoke(this, new TabItemEventArgs(overTab));
        }

        _owner.Invalidate();
    }

    // ── Hit testing (public so TabPanel can use it for tooltips) ─────────

    public TabItem HitTestTab(Point p)
    {
        // The first match in list order wins; tabs do not overlap, since layout leaves a 2-pixel
        // gap between them.
        foreach (var t in _tabs)
        {
            if (t.Bounds.Contains(p))
            {
                return t;
            }
        }

        return null;
    }

    public TabItem HitTestClose(Point p)
    {
        foreach (var t in _tabs)
        {
            if (t.CloseBounds.Contains(p))
            {
                return t;
            }
        }

        return null;
    }

    public bool IsInTabStrip(Point p)
    {
        // Uses the fixed strip height, so the whole top band counts, including the area over the
        // scroll buttons.
        return TabLayoutEngine.TabStripBounds(_owner.ClientRectangle).Contains(p);
    }

    public bool IsOverClose(Point p)
    {
        return HitTestClose(p) != null;
    }
}
