using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// A flat slider between MinValue and MaxValue (the zoom slider of the page's tool strips).
    /// Setting Value only moves the thumb; InValue and the user's dragging also raise ValueChanged.
    /// </summary>
    public partial class ItiTrackBar : UserControl
    {
        #region Delegates and events

        public delegate void ValueChangedEventHandler();

        /// <summary>
        /// Raised when the user moves the thumb, or InValue is set.
        /// </summary>
        public event ValueChangedEventHandler ValueChanged;

        #endregion

        #region Fields

        private const int THUMB_WIDTH = 8;

        private int m_nMinValue = 0;
        private int m_nMaxValue = 100;
        private int m_nValue = 0;

        #endregion

        public ItiTrackBar()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // The slider does not take the focus from the page.
            SetStyle(ControlStyles.Selectable, false);
            Size = new Size(100, 20);
        }

        #region Properties

        public int MinValue
        {
            get { return m_nMinValue; }
            set { m_nMinValue = value; Invalidate(); }
        }

        public int MaxValue
        {
            get { return m_nMaxValue; }
            set { m_nMaxValue = value; Invalidate(); }
        }

        /// <summary>
        /// The value; it is kept as set (the thumb stops at the ends of the range).
        /// </summary>
        public int Value
        {
            get { return m_nValue; }
            set
            {
                if (m_nValue == value)
                    return;
                m_nValue = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Sets the value and raises ValueChanged.
        /// </summary>
        public int InValue
        {
            get { return m_nValue; }
            set
            {
                Value = value;
                OnValueChanged();
            }
        }

        #endregion

        #region Methods

        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged();
        }

        /// <summary>
        /// The x of the thumb's centre for a value.
        /// </summary>
        private int ValueToX(int nValue)
        {
            int nWidth = ClientSize.Width - THUMB_WIDTH;
            if (m_nMaxValue <= m_nMinValue || nWidth <= 0)
                return THUMB_WIDTH / 2;
            int n = Math.Max(m_nMinValue, Math.Min(m_nMaxValue, nValue));
            return THUMB_WIDTH / 2 + (int)((long)(n - m_nMinValue) * nWidth / (m_nMaxValue - m_nMinValue));
        }

        /// <summary>
        /// The value for an x, within the range.
        /// </summary>
        private int XToValue(int x)
        {
            int nWidth = ClientSize.Width - THUMB_WIDTH;
            if (m_nMaxValue <= m_nMinValue || nWidth <= 0)
                return m_nMinValue;
            int nPos = Math.Max(0, Math.Min(nWidth, x - THUMB_WIDTH / 2));
            return m_nMinValue + (int)Math.Round((double)nPos * (m_nMaxValue - m_nMinValue) / nWidth);
        }

        private void TrackTo(int x)
        {
            int nValue = XToValue(x);
            if (nValue == m_nValue)
                return;
            Value = nValue;
            OnValueChanged();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                TrackTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left && Capture)
                TrackTo(e.X);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            int yMid = ClientSize.Height / 2;
            Color colorLine = Enabled ? SystemColors.ControlDarkDark : SystemColors.ControlDark;
            using (Pen pen = new Pen(colorLine))
            {
                g.DrawLine(pen, THUMB_WIDTH / 2, yMid, ClientSize.Width - THUMB_WIDTH / 2 - 1, yMid);
            }
            int x = ValueToX(m_nValue);
            Rectangle rcThumb = new Rectangle(x - THUMB_WIDTH / 2, Math.Max(0, yMid - 7), THUMB_WIDTH, Math.Min(ClientSize.Height, 14));
            using (Brush brush = new SolidBrush(Enabled ? SystemColors.ControlLightLight : SystemColors.Control))
            {
                g.FillRectangle(brush, rcThumb);
            }
            using (Pen pen = new Pen(colorLine))
            {
                g.DrawRectangle(pen, rcThumb.X, rcThumb.Y, rcThumb.Width - 1, rcThumb.Height - 1);
            }
        }

        #endregion
    }
}
