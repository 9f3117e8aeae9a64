/*
 * Shows a tab's tooltip after the cursor rests over it for 500 ms. Delegates supplied by the owner
 * control decide whether a point is in the strip, over a close box, or on a tab. The owner must
 * forward its mouse-move and mouse-leave events to OnMouseMove and OnMouseLeave. The WinForms
 * timer then raises HoverTimer_Tick, which shows the text near the cursor once per rest.
 */
using PelneRix.TabControl;

using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelneRix.TabControl
{
    internal class TabTooltipService
    {
        #region --// Section: Constants & Fields //--
        private readonly ToolTip _toolTip;
        private readonly Timer _hoverTimer;
        /// <summary>
        /// The tab under the cursor, matched by reference; null over empty strip space or after a
        /// reset.
        /// </summary>
        private TabItem _hoveredTab;
        private Point _hoverStartPoint;
        private bool _tooltipShownForTab;
        private readonly Control _owner;
        private readonly Func<Point, TabItem> _hitTestTab;
        private readonly Func<Point, bool> _isInTabStrip;
        private readonly Func<Point, bool> _isOverClose;
        #endregion
        #region --// Section: Constructor //--
        public TabTooltipService(Control owner, Func<Point, TabItem> hitTestTab, Func<Point, bool> isInTabStrip, Func<Point, bool> isOverClose)
        {
            _owner = owner;
            _hitTestTab = hitTestTab;
            _isInTabStrip = isInTabStrip;
            _isOverClose = isOverClose;
            _toolTip = new ToolTip();
            _hoverTimer = new Timer { Interval = 500 };
            _hoverTimer.Tick += HoverTimer_Tick;
            // Both go with the owner, so no tick reaches a disposed owner.
            _owner.Disposed += (sender, e) => { _hoverTimer.Dispose(); _toolTip.Dispose(); };
        }
        #endregion

        #region --// Section: Event Handlers //--
        public void OnMouseMove(MouseEventArgs e)
        {
            var p = e.Location;

            // Leaving the strip or moving onto a close box hides any tooltip and forgets the
            // hovered tab, so returning to the same tab starts a fresh 500 ms wait.
            if (!_isInTabStrip(p) || _isOverClose(p))
            {
                ResetTooltip();
                return;
            }

            var hit = _hitTestTab(p);
            if (!ReferenceEquals(hit, _hoveredTab))
            {
                _hoveredTab = hit;
                _tooltipShownForTab = false;
                _hoverStartPoint = p;
                _hoverTimer.Stop();
                if (hit != null)
                    _hoverTimer.Start();
            }
            else if (_hoveredTab != null)
            {
                // Moves of up to 4 px on both axes are ignored. From (10,10), a move to (14,14)
                // keeps the timer running, but (15,10) restarts it and lets the tooltip show
                // again.
                if (Math.Abs(p.X - _hoverStartPoint.X) > 4 || Math.Abs(p.Y - _hoverStartPoint.Y) > 4)
                {
                    _tooltipShownForTab = false;
                    _hoverStartPoint = p;
                    _hoverTimer.Stop();
                    _hoverTimer.Start();
                }
            }
        }

        public void OnMouseLeave()
        {
            ResetTooltip();
        }
        #endregion

        #region --// Section: Timer & Tooltip //--
        private void HoverTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first turns each Start into a single delay rather than a repeating one.
            _hoverTimer.Stop();
            if (_hoveredTab == null || _tooltipShownForTab) return;
            var p = _owner.PointToClient(Cursor.Position);
            // The text falls back from Tooltip to Text to empty. It appears 16 px below and right
            // of the current cursor and hides after 4000 ms.
            _toolTip.Show(_hoveredTab.Tooltip ?? _hoveredTab.Text ?? string.Empty, _owner, p.X + 16, p.Y + 16, 4000);
            _tooltipShownForTab = true;
        }

        private void ResetTooltip()
        {
            _toolTip.Hide(_owner);
            _hoveredTab = null;
            _tooltipShownForTab = false;
            _hoverTimer.Stop();
        }
        #endregion
    }

}
