using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The table pane's spreadsheet control. It is made with the window's handler for the pinch
    /// (two-finger zoom) gesture, which gets the zoom the pinch asks for; the mouse wheel with
    /// Ctrl zooms through the spread's own UserZooming.
    /// </summary>
    public partial class ItiFpSpread : FarPoint.Win.Spread.FpSpread
    {
        public delegate void ZoomingByPinchEventHandler(object sender, MouseEventArgs e, float zoomValue);

        private readonly ZoomingByPinchEventHandler m_zoomingByPinch;

        public ItiFpSpread(ZoomingByPinchEventHandler zoomingByPinch)
        {
            m_zoomingByPinch = zoomingByPinch;
        }

        /// <summary>
        /// Moves the active cell one step as the arrow key does (the selection follows and the
        /// cell is scrolled into view); the table's Enter uses it.
        /// </summary>
        public void MoveActiveCell(Keys arrow)
        {
            OnKeyDown(new KeyEventArgs(arrow));
        }

        /// <summary>
        /// Hands a pinch at the point to the window's handler with the zoom factor it asks for.
        /// </summary>
        protected virtual void OnZoomingByPinch(MouseEventArgs e, float zoomValue)
        {
            if (m_zoomingByPinch != null)
                m_zoomingByPinch(this, e, zoomValue);
        }
    }
}
