using System;
using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The page's horizontal scroll bar. Besides the user's scrolling, the page's workspace moves it
    /// by touch (ScrollTo), which raises Scroll as the user's scrolling does.
    /// </summary>
    public partial class ItiHScrollBar : HScrollBar
    {
        /// <summary>
        /// Moves the bar to nValue, held within the reachable range, and raises Scroll.
        /// </summary>
        public void ScrollTo(int nValue)
        {
            if (!Enabled)
                return;
            int nOld = Value;
            int nNew = Math.Max(Minimum, Math.Min(Math.Max(Minimum, Maximum - LargeChange + 1), nValue));
            if (nNew == nOld)
                return;
            Value = nNew;
            OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, nOld, nNew, ScrollOrientation.HorizontalScroll));
        }
    }
}
