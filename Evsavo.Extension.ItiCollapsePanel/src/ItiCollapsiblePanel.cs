/*
 * Draws its own title bar above a content panel and turns left clicks on that bar into either a
 * collapse/expand toggle or a request for a dialog. The panel's top Padding equals the title
 * height, so panelContent, docked to Fill, always starts just below the bar. UpdateTitleHeight
 * keeps that padding, the minimum size and a collapsed height in step with the title font. Every
 * property that changes the look only invalidates, and OnPaint rebuilds the bar from the fields
 * each time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

namespace Evsavo.Extension.ItiCollapsePanel
{
    /// <summary>
    ///   Panel with a gradient title bar. Clicking the title bar collapses the panel down to the
    ///   title bar or expands it back to its earlier height; the button left of the arrow asks
    ///   the owner to show the content in a dialog. The content goes in panelContent.
    /// </summary>
    public class ItiCollapsiblePanel : Panel
    {
        /// <summary>
        /// Smallest title bar height in pixels, whatever the font.
        /// </summary>
        private const int MIN_TITLE_HEIGHT = 24;

        /// <summary>The panel that holds the content, below the title bar.</summary>
        public Panel panelContent;

        private PanelState m_panelState = PanelState.Expanded;
        /// <summary>
        /// Height to restore on expand. It is written only when collapsing and read only when
        /// leaving Collapsed, so it always holds a height the panel really had.
        /// </summary>
        private int m_expandedHeight;
        private int m_titleHeight = MIN_TITLE_HEIGHT;
        private string m_titleText = string.Empty;
        private Font m_titleFont;
        private Color m_titleFontColour = Color.White;
        private Color m_startColour = Color.White;
        private Color m_endColour = Color.SteelBlue;
        private Image m_image;

        public event PanelStateChangedEventHandler PanelStateChanged;
        /// <summary>
        /// Raised when the dialog button in the title bar is clicked; the panel itself shows
        /// nothing.
        /// </summary>
        public event PanelClickShowDialogButton PanelClickShowDialogBtn;

        public ItiCollapsiblePanel()
        {
            // UserPaint with double buffering lets OnPaint draw the whole bar without flicker, and
            // ResizeRedraw repaints on every resize so the gradient and buttons follow the new
            // width.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            InitializeComponent();
            // Must come before UpdateTitleHeight, which reads this font's height.
            m_titleFont = new Font(Font, FontStyle.Bold);
            UpdateTitleHeight();
        }

        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.SuspendLayout();
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            this.Controls.Add(this.panelContent);
            this.ResumeLayout(false);
        }

        #region Properties

        /// <summary>
        ///   Collapsing keeps the current height for the next expand and shrinks the panel to its
        ///   title bar; expanding restores that height. PanelStateChanged follows every change.
        /// </summary>
        public PanelState PanelState
        {
            get { return m_panelState; }
            set
            {
                // Setting the same state again does nothing and raises no event.
                if (m_panelState == value)
                    return;
                PanelState old = m_panelState;
                m_panelState = value;
                if (value == PanelState.Collapsed)
                {
                    // Saved before the height changes. Example: expanded at 300 with a 24-pixel
                    // bar, collapsing stores 300 and sets 24; expanding later sets 300 again.
                    m_expandedHeight = Height;
                    panelContent.Visible = false;
                    // Allowed because the MinimumSize height equals the title height.
                    Height = m_titleHeight;
                }
                else if (old == PanelState.Collapsed)
                {
                    panelContent.Visible = true;
                    Height = m_expandedHeight;
                }
                Invalidate();
                OnPanelStateChanged(new PanelEventArgs(this));
            }
        }

        public string TitleText
        {
            get { return m_titleText; }
            set
            {
                m_titleText = value ?? string.Empty;
                // Only the bar shows the text, so only the bar is repainted.
                Invalidate(TitleRectangle);
            }
        }

        public Font TitleFont
        {
            get { return m_titleFont; }
            set
            {
                m_titleFont = value ?? Font;
                // A new font may change the bar height, the padding and a collapsed height, hence
                // the full repaint.
                UpdateTitleHeight();
                Invalidate();
            }
        }

        public Color TitleFontColour
        {
            get { return m_titleFontColour; }
            set
            {
                m_titleFontColour = value;
                Invalidate(TitleRectangle);
            }
        }

        /// <summary>Left colour of the title bar gradient.</summary>
        public Color StartColour
        {
            get { return m_startColour; }
            set
            {
                m_startColour = value;
                // The whole panel is repainted because the expanded border is drawn in this colour
                // too.
                Invalidate();
            }
        }

        /// <summary>Right colour of the title bar gradient.</summary>
        public Color EndColour
        {
            get { return m_endColour; }
            set
            {
                m_endColour = value;
                Invalidate(TitleRectangle);
            }
        }

        /// <summary>Icon drawn at the left end of the title bar; null for none.</summary>
        public Image Image
        {
            get { return m_image; }
            set
            {
                m_image = value;
                Invalidate(TitleRectangle);
            }
        }

        #endregion

        #region Layout

        private Rectangle TitleRectangle
        {
            get { return new Rectangle(0, 0, Width, m_titleHeight); }
        }

        private Rectangle ExpandButtonRectangle
        {
            // The arrow button is a square as tall as the bar at its right end. With Width 200 and
            // a 24-pixel bar it spans x 176 to 200.
            get { return new Rectangle(Width - m_titleHeight, 0, m_titleHeight, m_titleHeight); }
        }

        private Rectangle DialogButtonRectangle
        {
            // The dialog button is the same square just left of the arrow, x 152 to 176 in that
            // example.
            get { return new Rectangle(Width - 2 * m_titleHeight, 0, m_titleHeight, m_titleHeight); }
        }

        /// <summary>
        ///   The title bar is tall enough for the title font; the content starts below it, and
        ///   the panel is never made shorter than its title bar.
        /// </summary>
        private void UpdateTitleHeight()
        {
            // Adds eight pixels of margin to the font height but never goes below 24: a font 13
            // pixels high gives 24, one 20 high gives 28.
            m_titleHeight = Math.Max(MIN_TITLE_HEIGHT, m_titleFont.Height + 8);
            // Top padding pushes the Fill-docked content below the bar.
            Padding = new Padding(0, m_titleHeight, 0, 0);
            MinimumSize = new Size(0, m_titleHeight);
            if (m_panelState == PanelState.Collapsed)
                Height = m_titleHeight;
        }

        #endregion

        #region Event

        protected virtual void OnPanelStateChanged(PanelEventArgs e)
        {
            if (PanelStateChanged != null)
                PanelStateChanged(this, e);
        }

        protected virtual void OnPanelClickShowDialogBtn(EventArgs e)
        {
            if (PanelClickShowDialogBtn != null)
                PanelClickShowDialogBtn(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only left clicks inside the bar count; clicks on the panel below it are ignored.
            if (e.Button != MouseButtons.Left || e.Y >= m_titleHeight)
                return;
            // The dialog button is tested first; any other point in the bar, the arrow or the
            // text, toggles the state.
            if (DialogButtonRectangle.Contains(e.Location))
                OnPanelClickShowDialogBtn(EventArgs.Empty);
            else
                PanelState = (m_panelState == PanelState.Collapsed) ? PanelState.Expanded : PanelState.Collapsed;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // LinearGradientBrush rejects an empty rectangle, so nothing is drawn while the panel
            // has no width.
            if (Width <= 0 || m_titleHeight <= 0)
                return;
            Graphics g = e.Graphics;
            Rectangle title = TitleRectangle;
            using (LinearGradientBrush brush = new LinearGradientBrush(title, m_startColour, m_endColour, LinearGradientMode.Horizontal))
            {
                g.FillRectangle(brush, title);
            }

            int textLeft = 4;
            if (m_image != null)
            {
                // Gives a square icon slot with 3 pixels spare above and below, never larger than
                // the image's bigger side. With a 24-pixel bar and a 32x16 image the side is 18 at
                // y 3, and the text starts at 4 + 18 + 4 = 26.
                int side = Math.Min(m_titleHeight - 6, Math.Max(m_image.Width, m_image.Height));
                g.DrawImage(m_image, new Rectangle(textLeft, (m_titleHeight - side) / 2, side, side));
                textLeft += side + 4;
            }
            // Text stops at the dialog button. The width is held at 0 or more on narrow panels,
            // and EndEllipsis cuts long titles.
            Rectangle textRect = new Rectangle(textLeft, 0, Math.Max(0, DialogButtonRectangle.Left - textLeft), m_titleHeight);
            TextRenderer.DrawText(g, m_titleText, m_titleFont, textRect, m_titleFontColour,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);

            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(m_titleFontColour, 2f))
            {
                // Show-dialog button: a small window with its caption line.
                Rectangle rcDialog = DialogButtonRectangle;
                Rectangle win = new Rectangle(rcDialog.Left + rcDialog.Width / 4, rcDialog.Top + rcDialog.Height / 4, rcDialog.Width / 2, rcDialog.Height / 2);
                g.DrawRectangle(pen, win);
                g.DrawLine(pen, win.Left, win.Top + 3, win.Right, win.Top + 3);

                // Arrow: points up while expanded (click to collapse), down while collapsed.
                Rectangle rcArrow = ExpandButtonRectangle;
                int cx = rcArrow.Left + rcArrow.Width / 2;
                int cy = rcArrow.Top + rcArrow.Height / 2;
                int r = rcArrow.Width / 5;
                // dir flips the chevron. With a 24-pixel bar at x 176 (r 4), expanded (dir -1)
                // gives points (184,14), (188,10), (192,14), apex up; collapsed gives (184,10),
                // (188,14), (192,10).
                int dir = (m_panelState == PanelState.Collapsed) ? 1 : -1;
                g.DrawLines(pen, new Point[] {
                    new Point(cx - r, cy - dir * r / 2),
                    new Point(cx, cy + dir * r / 2),
                    new Point(cx + r, cy - dir * r / 2) });
            }

            if (m_panelState != PanelState.Collapsed)
            {
                using (Pen border = new Pen(m_startColour))
                {
                    // Width - 1 and Height - 1 keep the right and bottom edges inside the client
                    // area; a collapsed bar gets no border.
                    g.DrawRectangle(border, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        #endregion
    }
}
