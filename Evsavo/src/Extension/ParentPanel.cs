using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The panel that holds the page's workspace, text editor and print spread. The workspace is
    /// moved inside it by the page's scroll bars; the wheel over the panel itself (outside the
    /// workspace) moves them too: vertical, or horizontal with Shift.
    /// </summary>
    public partial class ParentPanel : Panel
    {
        #region Fields

        private ItiHScrollBar m_hScroll;
        private ItiVScrollBar m_vScroll;

        #endregion

        public ParentPanel(ItiHScrollBar hScroll, ItiVScrollBar vScroll)
        {
            m_hScroll = hScroll;
            m_vScroll = vScroll;
            DoubleBuffered = true;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (Control.ModifierKeys == Keys.Control)
                return;
            int nStep = 15 * e.Delta * SystemInformation.MouseWheelScrollLines / 120;
            if (Control.ModifierKeys == Keys.Shift)
                m_hScroll.ScrollTo(m_hScroll.Value - nStep);
            else
                m_vScroll.ScrollTo(m_vScroll.Value - nStep);
        }
    }
}
