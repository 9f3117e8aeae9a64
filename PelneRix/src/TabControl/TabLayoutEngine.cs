/*
 * Measures each tab title with the given font and places the headers left to right, shifted by the
 * scroll offset, writing Bounds and CloseBounds straight into each TabItem. Each pass also decides
 * whether the four scroll buttons exist and places them at the strip's right edge. The CanScroll
 * flags only report whether a button rectangle is non-empty, and all four rectangles are set or
 * cleared together. Static helpers split a client rectangle into the 36-pixel strip and the
 * content area below it.
 */
namespace PelneRix.TabControl;

/// <summary>
/// Responsible for measuring and positioning all tab headers.
/// Has no knowledge of rendering or user input.
/// </summary>
internal class TabLayoutEngine
{
    // ── Constants ─────────────────────────────────────────────────────────────

    public const int TabStripHeight = 36;   // total strip height including top padding
    public const int TabHeight = 32;         // individual tab header height
    public const int CornerRadius = 6;
    private const int HorizontalPadding = 8;
    private const int IconSize = 16;
    private const int IconTextGap = 6;
    private const int TextCloseGap = 6;
    private const int CloseSize = 12;

    // ── Public result (written after every layout pass) ───────────────────────

    public Rectangle ScrollStartRect { get; private set; } = Rectangle.Empty;
    public Rectangle ScrollLeftRect { get; private set; } = Rectangle.Empty;
    public Rectangle ScrollRightRect { get; private set; } = Rectangle.Empty;
    public Rectangle ScrollEndRect { get; private set; } = Rectangle.Empty;

    /// <summary>
    /// All four flags change together, because LayoutTabs assigns all four rectangles in the same
    /// branch.
    /// </summary>
    public bool CanScrollLeft
    {
        get
        {
            return ScrollLeftRect != Rectangle.Empty;
        }
    }

    public bool CanScrollRight
    {
        get
        {
            return ScrollRightRect != Rectangle.Empty;
        }
    }

    public bool CanScrollStart
    {
        get
        {
            return ScrollStartRect != Rectangle.Empty;
        }
    }

    public bool CanScrollEnd
    {
        get
        {
            return ScrollEndRect != Rectangle.Empty;
        }
    }

    // ── Static geometry helpers ───────────────────────────────────────────────

    public static Rectangle TabStripBounds(Rectangle client)
    {
        return new Rectangle(client.X, client.Y, client.Width, TabStripHeight);
    }

    public static int ButtonsLeftPosition(Rectangle client)
    {
        // Reserves room for four 28-pixel buttons, three 2-pixel gaps and a 4-pixel margin, 122
        // pixels in all; a 620-pixel-wide client gives 498.
        return client.Width - (28 * 4 + 2 * 3 + 4);
    }

    public static Rectangle ContentBounds(Rectangle client)
    {
        // Takes everything below the strip, at full width.
        return new Rectangle(
            client.X,
            client.Y + TabStripHeight,
            client.Width,
            client.Height - TabStripHeight);
    }

    // ── Layout ────────────────────────────────────────────────────────────────

    /// <summary>
    /// Measures every tab title and assigns Bounds / CloseBounds rectangles.
    /// Driven entirely by the supplied Font.
    /// </summary>
    public void LayoutTabs(IList<TabItem> tabs, Rectangle stripBounds, int scrollOffset, Font font)
    {
        // On empty input there is nothing to scroll, so the scroll buttons go; on a zero width the
        // previous pass stays in place.
        if (tabs.Count == 0)
        {
            ScrollEndRect = ScrollRightRect = ScrollLeftRect = ScrollStartRect = Rectangle.Empty;
            return;
        }
        else if (stripBounds.Width == 0)
        {
            return;
        }

        // The 4-pixel left margin is shifted left by the scroll offset, so tabs scrolled past the
        // start get X values left of the strip.
        int startX = stripBounds.X + 4 - scrollOffset;
        // Tabs sit on the strip's bottom edge, leaving 4 pixels above them (36 - 32).
        int tabY = stripBounds.Bottom - TabHeight;

        // A 1x1 bitmap supplies a Graphics for measuring, so no paint context or window handle is
        // needed.
        using (var tmpBmp = new Bitmap(1, 1))
        using (var g = Graphics.FromImage(tmpBmp))
        {
            foreach (var tab in tabs)
            {
                // Width is 8 + (16 + 6 with an icon) + text width + 6 + 12 + 8; a 50-pixel title
                // with no icon gives 90.
                int w = HorizontalPadding;
                if (tab.Icon != null)
                {
                    w += IconSize + IconTextGap;
                }

                // A null title is measured as empty, so the tab still gets its fixed padding and
                // close-box width.
                var textSize = TextRenderer.MeasureText(g, tab.Text ?? string.Empty, font);
                w += textSize.Width;
                w += TextCloseGap;
                w += CloseSize;
                w += HorizontalPadding;

                var tabRect = new Rectangle(startX, tabY, w, TabHeight);
                tab.Bounds = tabRect;

                // The close box is right-aligned inside the padding and centred vertically: (32 -
                // 12) / 2 puts it 10 pixels below the tab's top.
                int closeX = tabRect.Right - HorizontalPadding - CloseSize;
                int closeY = tabRect.Y + (tabRect.Height - CloseSize) / 2;
                tab.CloseBounds = new Rectangle(closeX, closeY, CloseSize, CloseSize);

                // Consecutive tabs are separated by a 2-pixel gap.
                startX += w + 2;
            }

            // Undoes the margin and the offset to get the total width of all tabs plus their gaps:
            // tabs 90 and 100 wide give 92 + 102 = 194 whatever the offset.
            int lastTabRightEdge = startX - (stripBounds.X + 4) + scrollOffset;
            // The tabs must end 20 pixels before the place of the scroll buttons, or the buttons
            // show.
            int visibleWidth = ButtonsLeftPosition(stripBounds) - 20;
            // With a 620-pixel strip the visible width is 478, so 194 pixels of tabs give 0, while
            // 600 pixels give a maxScroll of 122.
            int maxScroll = Math.Max(0, lastTabRightEdge - visibleWidth);

            bool canScrollNext = scrollOffset < maxScroll;
            // Buttons also show when the offset is above zero, even if it already passes
            // maxScroll.
            bool canScrollPrev = scrollOffset > 0;

            int buttonSize = 28;
            // Centres the 28-pixel buttons in the 36-pixel strip, 4 pixels from its top.
            int buttonY = stripBounds.Y + (TabStripHeight - buttonSize) / 2;

            if (canScrollNext || canScrollPrev)
            {
                // Buttons are placed right to left from a 4-pixel right margin with 2-pixel gaps,
                // so the start button lands at Right - 122, the same place ButtonsLeftPosition
                // reports for a strip at x 0.
                ScrollEndRect = new Rectangle(stripBounds.Right - 4 - buttonSize, buttonY, buttonSize, buttonSize);
                ScrollRightRect = new Rectangle(ScrollEndRect.X - 2 - buttonSize, buttonY, buttonSize, buttonSize);
                ScrollLeftRect = new Rectangle(ScrollRightRect.X - 2 - buttonSize, buttonY, buttonSize, buttonSize);
                ScrollStartRect = new Rectangle(ScrollLeftRect.X - 2 - buttonSize, buttonY, buttonSize, buttonSize);
            }
            else
            {
                ScrollEndRect = Rectangle.Empty;
                ScrollRightRect = Rectangle.Empty;
                ScrollLeftRect = Rectangle.Empty;
                ScrollStartRect = Rectangle.Empty;
            }
        }
    }
}
