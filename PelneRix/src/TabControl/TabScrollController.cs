/*
 * Holds the tab strip's horizontal scroll offset in pixels and raises ScrollOffsetChanged on every
 * assignment, so listeners can redraw. The arrow methods move the offset by 60 px, and only
 * scrolling left is clamped at zero. EnsureVisible shifts the offset just far enough to bring one
 * tab inside the visible strip area.
 */
using PelneRix.TabControl;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace PelneRix.TabControl
{
    internal class TabScrollController
    {
        public event EventHandler ScrollOffsetChanged;
        #region --// Section: Constants //--
        private const int ScrollStep = 60;
        #endregion
        #region --// Section: Fields & Properties //--
        private int _scrollOffset;
        public void SetScrollOffset(int scrollOffset)
        {
            // The value is passed through unclamped, and the event still fires.
            ScrollOffset = scrollOffset;
        }

        public int ScrollOffset
        {
            get => _scrollOffset;
            private set
            {
                _scrollOffset = value;
                ScrollOffsetChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion
        #region --// Section: Scroll Methods //--
        public void ScrollLeft()
        {
            ScrollOffset -= ScrollStep;
            // Each assignment raises the event, so clamping fires it twice: an offset of 40
            // becomes -20, then 0.
            if (ScrollOffset < 0) ScrollOffset = 0;
        }

        public void ScrollRight()
        {
            ScrollOffset += ScrollStep;
        }

        public void EnsureVisible(IList<TabItem> tabs, int index, Rectangle stripBounds, Rectangle scrollStartRect, int buttonsLeftPosition)
        {
            if (index < 0 || index >= tabs.Count) return;
            var t = tabs[index];
            int left = t.Bounds.Left;
            int right = t.Bounds.Right;
            // The visible area runs from 4 px inside the strip to 40 px left of the first scroll
            // button, or 40 px left of the strip's right edge when there are no buttons.
            int visibleLeft = stripBounds.Left + 4;
            int visibleRight = (scrollStartRect == Rectangle.Empty
                                ? stripBounds.Right
                                : scrollStartRect.Left) - 40; // buttons
            if (left < visibleLeft)
            {
                // With visibleLeft 4 and a tab left edge of -50, the offset drops by 54 and is
                // then clamped at 0; returning here skips the right-edge check.
                ScrollOffset -= visibleLeft - left;
                if (ScrollOffset < 0) ScrollOffset = 0;
                return;
            }
            if (right > visibleRight)
            {
                // Without scroll buttons, the overshoot is measured from buttonsLeftPosition rather
                // than from visibleRight.
                if (scrollStartRect == Rectangle.Empty)
                    ScrollOffset += (right - buttonsLeftPosition) - 40;
                else
                    ScrollOffset += right - visibleRight;
            }
        }
        #endregion
    }

}
