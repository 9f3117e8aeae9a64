/*
 * Paints the whole tab strip in one pass. Draw reads the hover state, pressed state and
 * scroll-button rectangles from the interaction engine and clears to the strip color. It then
 * draws each tab's rounded body, icon and text, and close glyph, followed by the four scroll
 * buttons and finally the content border. Tab and close rectangles come ready on each TabItem, so
 * this class only paints and never measures. The static colors are read on every call, so changing
 * them takes effect on the next repaint.
 */
using PelneRix.TabControl;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace PelneRix.TabControl
{
    internal static class TabRenderer
    {
        #region --// Section: Constants //--
        /// <summary>
        /// Part codes tell DrawScrollButton which arrow glyph to draw; any other value gets only
        /// the button's background and border.
        /// </summary>
        private const int PartScrollStart = 1;
        private const int PartScrollLeft = 2;
        private const int PartScrollRight = 3;
        private const int PartScrollEnd = 4;
        #endregion

        #region --// Section: Colors //--
        public static Color InactiveTabColor { get; set; } = SystemColors.Control;
        public static Color InactiveTabColorFore { get; set; } = SystemColors.ControlText;
        public static Color ActiveTabColor { get; set; } = SystemColors.Window;
        public static Color ActiveTabColorFore { get; set; } = SystemColors.WindowText;
        public static Color HoverTabColor { get; set; } = SystemColors.Highlight;
        public static Color HoverTabColorFore { get; set; } = SystemColors.HighlightText;
        public static Color StripBackColor { get; set; } = Color.LightGray;
        public static Color BorderColor { get; set; } = Color.Black;
        #endregion

        #region --// Section: Drawing //--
        public static void Draw(Graphics g, Rectangle client, IList<TabItem> tabs, TabInteractionEngine interaction, int selectedIndex)
        {
            var scrollStartRect = interaction.ScrollStartRect;
            var scrollLeftRect = interaction.ScrollLeftRect;
            var scrollRightRect = interaction.ScrollRightRect;
            var scrollEndRect = interaction.ScrollEndRect;
            var hoveredTab = interaction.HoveredTab;
            var hoveredCloseTab = interaction.HoveredCloseTab;
            bool closePressed = interaction.ClosePressed;

            // Later calls paint over earlier ones, so this order sets stacking: tabs first, then
            // scroll buttons over any tab they overlap, then the content border last so its top
            // line can be cut around the selected tab.
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.Clear(StripBackColor);

            var stripBounds = TabLayoutEngine.TabStripBounds(client);
            var contentBounds = TabLayoutEngine.ContentBounds(client);

            using (var stripBrush = new SolidBrush(StripBackColor))
            {
                g.FillRectangle(stripBrush, stripBounds);

                for (int i = 0; i < tabs.Count; i++)
                {
                    var tab = tabs[i];
                    bool selected = i == selectedIndex;
                    // Hover is matched by reference, so a tab counts as hovered only when it is
                    // the same instance the interaction engine holds.
                    bool hovered = ReferenceEquals(tab, hoveredTab);
                    bool closeHovered = ReferenceEquals(tab, hoveredCloseTab);
                    DrawTab(g, tab, selected, hovered);
                    DrawTabContent(g, tab, selected, hovered);
                    // The pressed look appears only on the tab whose close box is hovered; a press
                    // with the cursor elsewhere leaves every close box unpressed.
                    DrawCloseButton(g, tab, closeHovered, closePressed && closeHovered);
                }

                // Each button counts as enabled exactly when its rectangle is non-empty, so a
                // button is hidden by giving it an empty rectangle.
                DrawScrollButton(g, scrollStartRect, !scrollStartRect.IsEmpty, PartScrollStart, interaction.HoverScrollStart);
                DrawScrollButton(g, scrollLeftRect, !scrollLeftRect.IsEmpty, PartScrollLeft, interaction.HoverScrollLeft);
                DrawScrollButton(g, scrollRightRect, !scrollRightRect.IsEmpty, PartScrollRight, interaction.HoverScrollRight);
                DrawScrollButton(g, scrollEndRect, !scrollEndRect.IsEmpty, PartScrollEnd, interaction.HoverScrollEnd);

                DrawContentBorder(g, contentBounds, tabs, selectedIndex);
            }
        }

        private static void DrawTab(Graphics g, TabItem tab, bool selected, bool hovered)
        {
            var bounds = tab.Bounds;
            // Fill priority is selected, then hovered, then inactive, so a hovered selected tab
            // keeps the active color.
            using (var path = CreateTopRoundedRect(bounds, TabLayoutEngine.CornerRadius))
            using (var fill = new SolidBrush(selected ? ActiveTabColor : hovered ? HoverTabColor : InactiveTabColor))
            using (var border = new Pen(BorderColor, 1f))
            {
                g.FillPath(fill, path);
                g.DrawPath(border, path);
            }
        }

        private static void DrawTabContent(Graphics g, TabItem tab, bool selected, bool hovered)
        {
            // Content starts 8 px in from the tab's left edge; a 16x16 icon is centred vertically
            // and moves the text start by 22 px, the icon plus a 6 px gap.
            int x = tab.Bounds.X + 8;
            int centerY = tab.Bounds.Y + tab.Bounds.Height / 2;

            if (tab.Icon != null)
            {
                var iconRect = new Rectangle(x, centerY - 8, 16, 16);
                g.DrawIcon(tab.Icon, iconRect);
                x += 22;
            }

            var foreColor = selected ? ActiveTabColorFore : hovered ? HoverTabColorFore : InactiveTabColorFore;
            // Width runs from x to the tab's right edge: for X=100 and Width=120 with an icon, x
            // is 130 and the width is 90. EndEllipsis shortens long titles to fit.
            var textRect = new Rectangle(x, tab.Bounds.Y, tab.Bounds.Width - x + tab.Bounds.X, tab.Bounds.Height);
            TextRenderer.DrawText(g, tab.Text ?? string.Empty, SystemFonts.DefaultFont, textRect, foreColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }

        private static void DrawCloseButton(Graphics g, TabItem tab, bool hovered, bool pressed)
        {
            var bounds = tab.CloseBounds;
            if (bounds.IsEmpty) return;

            // The backdrop is black at alpha 70 when hovered and 120 when also pressed, darkening
            // what lies beneath it.
            if (hovered)
            {
                using (var back = new SolidBrush(Color.FromArgb(pressed ? 120 : 70, Color.Black)))
                    g.FillRectangle(back, bounds);
            }

            // The X is inset 3 px from each side of the close rectangle and drawn as two 2 px
            // diagonals.
            int pad = 3;
            int left = bounds.Left + pad;
            int top = bounds.Top + pad;
            int right = bounds.Right - pad;
            int bottom = bounds.Bottom - pad;
            using (var pen = new Pen(Color.Black, 2f))
            {
                g.DrawLine(pen, left, top, right, bottom);
                g.DrawLine(pen, left, bottom, right, top);
            }
        }

        private static void DrawScrollButton(Graphics g, Rectangle r, bool enabled, int part, bool hovered)
        {
            if (!enabled || r.IsEmpty) return;

            using (var back = new SolidBrush(hovered ? Color.LightGray : Color.White))
                g.FillRectangle(back, r);
            using (var border = new Pen(Color.Black))
                g.DrawRectangle(border, r);

            using (var pen = new Pen(Color.Black, 2f))
            {
                int cx = r.X + r.Width / 2;
                int cy = r.Y + r.Height / 2;
                // The glyph scales with button height: for Height 18, size is 6, so each chevron
                // spans cy-6 to cy+6 and reaches 3 px either side of cx.
                int size = r.Height / 3;

                switch (part)
                {
                    // For size 6, Start draws a bar at cx-5 and a left chevron shifted 1 px right.
                    // End mirrors it with a right chevron shifted 1 px left and a bar at cx+5.
                    case PartScrollStart:
                        g.DrawLine(pen, cx - size / 2 - 2, cy - size, cx - size / 2 - 2, cy + size);
                        g.DrawLine(pen, cx + size / 2 + 1, cy - size, cx - size / 2 + 1, cy);
                        g.DrawLine(pen, cx - size / 2 + 1, cy, cx + size / 2 + 1, cy + size);
                        break;
                    case PartScrollLeft:
                        g.DrawLine(pen, cx + size / 2, cy - size, cx - size / 2, cy);
                        g.DrawLine(pen, cx - size / 2, cy, cx + size / 2, cy + size);
                        break;
                    case PartScrollRight:
                        g.DrawLine(pen, cx - size / 2, cy - size, cx + size / 2, cy);
                        g.DrawLine(pen, cx + size / 2, cy, cx - size / 2, cy + size);
                        break;
                    case PartScrollEnd:
                        g.DrawLine(pen, cx - size / 2 - 1, cy - size, cx + size / 2 - 1, cy);
                        g.DrawLine(pen, cx + size / 2 - 1, cy, cx - size / 2 - 1, cy + size);
                        g.DrawLine(pen, cx + size / 2 + 2, cy - size, cx + size / 2 + 2, cy + size);
                        break;
                }
            }
        }

        private static void DrawContentBorder(Graphics g, Rectangle content, IList<TabItem> tabs, int selectedIndex)
        {
            using (var pen = new Pen(BorderColor, 1f))
            {
                // The right and bottom sides sit at Right-1 and Bottom-1 so they fall on the
                // rectangle's last pixel column and row.
                g.DrawLine(pen, content.Left, content.Top, content.Left, content.Bottom);
                g.DrawLine(pen, content.Right - 1, content.Top, content.Right - 1, content.Bottom);
                g.DrawLine(pen, content.Left, content.Bottom - 1, content.Right, content.Bottom - 1);

                // With no valid selection, the top edge is one unbroken line.
                if (tabs.Count == 0 || selectedIndex < 0 || selectedIndex >= tabs.Count)
                {
                    g.DrawLine(pen, content.Left, content.Top, content.Right, content.Top);
                    return;
                }

                var selectedBounds = tabs[selectedIndex].Bounds;
                // The top edge is drawn only beside the selected tab: for content 0..500 and a tab
                // 100..180, the lines run 0..100 and 180..500.
                if (selectedBounds.Left > content.Left)
                    g.DrawLine(pen, content.Left, content.Top, selectedBounds.Left, content.Top);
                if (selectedBounds.Right < content.Right)
                    g.DrawLine(pen, selectedBounds.Right, content.Top, content.Right, content.Top);

                // In that example this overdraws 101..179 at content.Top in the active color, so
                // the selected tab reads as open into the content area.
                using (var activePen = new Pen(ActiveTabColor, 1f))
                    g.DrawLine(activePen, selectedBounds.Left + 1, content.Top, selectedBounds.Right - 1, content.Top);
            }
        }

        private static GraphicsPath CreateTopRoundedRect(Rectangle r, int radius)
        {
            // Only the top corners are rounded, by arcs starting at 180 and 270 degrees that each
            // sweep 90. GraphicsPath joins consecutive segments, so the top edge between the arcs
            // and the bottom edge from (Right, Bottom) to (X, Bottom) come out as connecting
            // lines. CloseFigure then returns to the first arc's start at (X, Y+radius).
            int diameter = radius * 2;
            var path = new GraphicsPath();
            path.AddArc(r.X, r.Y, diameter, diameter, 180f, 90f);
            path.AddArc(r.Right - diameter, r.Y, diameter, diameter, 270f, 90f);
            path.AddLine(r.Right, r.Y + radius, r.Right, r.Bottom);
            path.AddLine(r.X, r.Bottom, r.X, r.Y + radius);
            path.CloseFigure();
            return path;
        }
        #endregion
    }
}
