using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The page's drawing surface. MainFrame paints the page on it (Paint) and handles its mouse
    /// and keys; it takes the focus, so the keys reach it. Touch gestures are handled here: a pinch
    /// zooms the page through MainFrame's zoom (the zoom at the pinch's start times the change of
    /// the fingers' distance), a pan moves the page's scroll bars.
    /// </summary>
    public partial class Background : PictureBox
    {
        #region Delegates

        public delegate void ZoomingByPinchEventHandler(object sender, MouseEventArgs e, float zoomValue);
        public delegate float GetZoomEventHandler();

        #endregion

        #region Fields

        /// <summary>
        /// True while objects are being selected by touch; the view clears it when the selection
        /// is taken.
        /// </summary>
        public bool bTouchSelecting;

        private ItiHScrollBar m_hScroll;
        private ItiVScrollBar m_vScroll;
        private ZoomingByPinchEventHandler m_zoomingByPinch;
        private GetZoomEventHandler m_getZoom;

        private int m_nPinchDistance;
        private float m_fPinchZoom;
        private Point m_ptPan;

        #endregion

        public Background(ItiHScrollBar hScroll, ItiVScrollBar vScroll, ZoomingByPinchEventHandler zoomingByPinch, GetZoomEventHandler getZoom)
        {
            m_hScroll = hScroll;
            m_vScroll = vScroll;
            m_zoomingByPinch = zoomingByPinch;
            m_getZoom = getZoom;
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        #region Touch gestures

        private const int WM_GESTURE = 0x0119;
        private const int GID_ZOOM = 3;
        private const int GID_PAN = 4;
        private const int GF_BEGIN = 1;

        [StructLayout(LayoutKind.Sequential)]
        private struct GESTUREINFO
        {
            public int cbSize;
            public int dwFlags;
            public int dwID;
            public IntPtr hwndTarget;
            public short x;
            public short y;
            public int dwInstanceID;
            public int dwSequenceID;
            public long ullArguments;
            public int cbExtraArgs;
        }

        [DllImport("user32.dll")]
        private static extern bool GetGestureInfo(IntPtr hGestureInfo, ref GESTUREINFO pGestureInfo);

        [DllImport("user32.dll")]
        private static extern bool CloseGestureInfoHandle(IntPtr hGestureInfo);

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_GESTURE && OnGesture(m.LParam))
            {
                m.Result = IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Handles a zoom or pan gesture; false leaves the message to the default handling.
        /// </summary>
        private bool OnGesture(IntPtr hGesture)
        {
            GESTUREINFO gi = new GESTUREINFO();
            gi.cbSize = Marshal.SizeOf(typeof(GESTUREINFO));
            try
            {
                if (!GetGestureInfo(hGesture, ref gi))
                    return false;
            }
            catch (Exception)
            {
                // Only Windows delivers gestures, with the call to read them.
                return false;
            }

            bool bBegin = (gi.dwFlags & GF_BEGIN) != 0;
            Point ptScreen = new Point(gi.x, gi.y);
            switch (gi.dwID)
            {
                case GID_ZOOM:
                    if (bBegin)
                    {
                        m_nPinchDistance = (int)gi.ullArguments;
                        m_fPinchZoom = m_getZoom();
                    }
                    else if (m_nPinchDistance > 0 && m_fPinchZoom > 0f)
                    {
                        Point pt = PointToClient(ptScreen);
                        m_zoomingByPinch(this, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0),
                            m_fPinchZoom * (int)gi.ullArguments / m_nPinchDistance);
                    }
                    break;
                case GID_PAN:
                    if (!bBegin)
                    {
                        m_hScroll.ScrollTo(m_hScroll.Value - (ptScreen.X - m_ptPan.X));
                        m_vScroll.ScrollTo(m_vScroll.Value - (ptScreen.Y - m_ptPan.Y));
                    }
                    m_ptPan = ptScreen;
                    break;
                default:
                    return false;
            }
            CloseGestureInfoHandle(hGesture);
            return true;
        }

        #endregion
    }
}
