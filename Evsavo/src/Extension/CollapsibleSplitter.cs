using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// A bar beside a panel that can be collapsed (ControlToHide). A click on the bar raises
    /// Click, whose handler collapses or restores the panel; the bar is not dragged. The panel lies
    /// on the side the bar is docked to (Dock Left: the panel is on the left). The bar draws a grip
    /// in the middle with arrows that point the way the click will move the bar: towards the panel
    /// while it is shown, away from it while it is collapsed.
    /// </summary>
    public partial class CollapsibleSplitter : Splitter
    {
        #region Fields

        private const int GRIP_LENGTH = 80;

        private Control m_controlToHide;
        private VisualStyles m_visualStyle = VisualStyles.XP;
        private Border3DStyle m_borderStyle3D = Border3DStyle.Flat;
        private bool m_bHot;
        private bool m_bPressed;

        #endregion

        public CollapsibleSplitter()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // Click is raised from OnMouseUp, once per press and release on the bar.
            SetStyle(ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, false);
            Width = 8;
            Cursor = Cursors.Hand;
        }

        #region Properties

        /// <summary>
        /// The panel the bar collapses and restores.
        /// </summary>
        public Control ControlToHide
        {
            get { return m_controlToHide; }
            set
            {
                if (m_controlToHide != null)
                    m_controlToHide.VisibleChanged -= ControlToHide_VisibleChanged;
                m_controlToHide = value;
                if (m_controlToHide != null)
                    m_controlToHide.VisibleChanged += ControlToHide_VisibleChanged;
                Invalidate();
            }
        }

        /// <summary>
        /// Milliseconds between the steps of an animated collapse.
        /// </summary>
        public int AnimationDelay { get; set; }

        /// <summary>
        /// Pixels per step of an animated collapse.
        /// </summary>
        public int AnimationStep { get; set; }

        /// <summary>
        /// Whether the collapse is animated; the handlers that collapse the panels do it at once.
        /// </summary>
        public bool UseAnimations { get; set; }

        /// <summary>
        /// Whether the parent form grows when the panel is restored; the panels here stay inside
        /// the window.
        /// </summary>
        public bool ExpandParentForm { get; set; }

        /// <summary>
        /// True for the bar of the left property pane, false for a page's bar.
        /// </summary>
        public bool IsPropertySpliter { get; set; }

        public Border3DStyle BorderStyle3D
        {
            get { return m_borderStyle3D; }
            set { m_borderStyle3D = value; Invalidate(); }
        }

        public VisualStyles VisualStyle
        {
            get { return m_visualStyle; }
            set { m_visualStyle = value; Invalidate(); }
        }

        /// <summary>
        /// True while the panel is collapsed.
        /// </summary>
        private bool IsCollapsed
        {
            get
            {
                if (m_controlToHide == null)
                    return false;
                SplitContainer container = m_controlToHide.Parent as SplitContainer;
                if (container != null)
                    return m_controlToHide == container.Panel1 ? container.Panel1Collapsed : container.Panel2Collapsed;
                return !m_controlToHide.Visible;
            }
        }

        private bool IsVertical
        {
            get { return Dock != DockStyle.Top && Dock != DockStyle.Bottom; }
        }

        #endregion

        #region Methods

        private void ControlToHide_VisibleChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The base would start dragging the bar; this bar is only clicked.
            m_bPressed = e.Button == MouseButtons.Left;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (!m_bHot)
            {
                m_bHot = true;
                Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            m_bHot = false;
            m_bPressed = false;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool bClick = m_bPressed && e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location);
            m_bPressed = false;
            Invalidate();
            if (bClick)
                OnClick(EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle rc = ClientRectangle;
            using (Brush brush = new SolidBrush(BackColor))
            {
                g.FillRectangle(brush, rc);
            }
            ControlPaint.DrawBorder3D(g, rc, m_borderStyle3D);

            bool bVertical = IsVertical;
            int nLength = Math.Min(GRIP_LENGTH, bVertical ? rc.Height : rc.Width);
            Rectangle rcGrip = bVertical
                ? new Rectangle(rc.X + 1, rc.Y + (rc.Height - nLength) / 2, Math.Max(1, rc.Width - 2), nLength)
                : new Rectangle(rc.X + (rc.Width - nLength) / 2, rc.Y + 1, nLength, Math.Max(1, rc.Height - 2));

            Color colorGrip = m_bHot ? SystemColors.ControlLightLight : SystemColors.ControlLight;
            if (m_visualStyle == VisualStyles.LotusNotes)
            {
                using (Brush brush = new SolidBrush(m_bPressed ? SystemColors.ControlDark : colorGrip))
                {
                    g.FillRectangle(brush, rcGrip);
                }
                ControlPaint.DrawBorder3D(g, rcGrip, m_bPressed ? Border3DStyle.SunkenOuter : Border3DStyle.RaisedInner);
            }
            else
            {
                if (m_bHot)
                {
                    using (Brush brush = new SolidBrush(colorGrip))
                    {
                        g.FillRectangle(brush, rcGrip);
                    }
                }
                // A row of small dots along the grip, between the arrows.
                for (int i = 12; i < nLength - 12; i += 4)
                {
                    Point pt = bVertical
                        ? new Point(rcGrip.X + rcGrip.Width / 2 - 1, rcGrip.Y + i)
                        : new Point(rcGrip.X + i, rcGrip.Y + rcGrip.Height / 2 - 1);
                    g.FillRectangle(SystemBrushes.ControlLightLight, pt.X + 1, pt.Y + 1, 2, 2);
                    g.FillRectangle(SystemBrushes.ControlDark, pt.X, pt.Y, 2, 2);
                }
            }

            // The arrows point towards the panel while it is shown (the click collapses it), away
            // from it while it is collapsed.
            DockStyle side = Dock == DockStyle.None || Dock == DockStyle.Fill ? DockStyle.Left : Dock;
            if (IsCollapsed)
            {
                switch (side)
                {
                    case DockStyle.Left: side = DockStyle.Right; break;
                    case DockStyle.Right: side = DockStyle.Left; break;
                    case DockStyle.Top: side = DockStyle.Bottom; break;
                    default: side = DockStyle.Top; break;
                }
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (bVertical)
            {
                DrawArrow(g, new Point(rcGrip.X + rcGrip.Width / 2, rcGrip.Top + 5), side);
                DrawArrow(g, new Point(rcGrip.X + rcGrip.Width / 2, rcGrip.Bottom - 6), side);
            }
            else
            {
                DrawArrow(g, new Point(rcGrip.Left + 5, rcGrip.Y + rcGrip.Height / 2), side);
                DrawArrow(g, new Point(rcGrip.Right - 6, rcGrip.Y + rcGrip.Height / 2), side);
            }
        }

        /// <summary>
        /// A small filled triangle centred at pt, pointing to the given side.
        /// </summary>
        private void DrawArrow(Graphics g, Point pt, DockStyle side)
        {
            const int n = 3;
            Point[] pts;
            switch (side)
            {
                case DockStyle.Left:
                    pts = new Point[] { new Point(pt.X - n + 1, pt.Y), new Point(pt.X + 1, pt.Y - n), new Point(pt.X + 1, pt.Y + n) };
                    break;
                case DockStyle.Right:
                    pts = new Point[] { new Point(pt.X + n - 1, pt.Y), new Point(pt.X - 1, pt.Y - n), new Point(pt.X - 1, pt.Y + n) };
                    break;
                case DockStyle.Top:
                    pts = new Point[] { new Point(pt.X, pt.Y - n + 1), new Point(pt.X - n, pt.Y + 1), new Point(pt.X + n, pt.Y + 1) };
                    break;
                default:
                    pts = new Point[] { new Point(pt.X, pt.Y + n - 1), new Point(pt.X - n, pt.Y - 1), new Point(pt.X + n, pt.Y - 1) };
                    break;
            }
            g.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, pts);
        }

        #endregion
    }
}
