// Stand-in for Crownwood Magic (Crownwood.Magic.Controls): the document tab control. An owner-drawn
// control that holds its TabPages (only the selected one is visible) and draws a strip of titled
// tabs along its bottom edge, with scroll arrows and a "+" button. It raises the selection, add,
// drag, double-click, no-tab-click and title events, and shows ContextPopupMenu on a right-click. Tabs
// can be selected together (TabPage.Selected); GetTabRect and ScrollTabs serve the caller's tab drag.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.Magic.Menus;

namespace Crownwood.Magic.Controls
{
    /// <summary>A page of the tab control; Title is the text on its tab.</summary>
    public class TabPage : Panel
    {
        private string m_title = "";

        public string Title
        {
            get { return m_title; }
            set
            {
                value = value ?? "";
                if (m_title == value) return;
                m_title = value;
                TitleChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler TitleChanged;

        /// <summary>The page is one of the selected tabs (all of them after "select all"); choosing a
        /// tab makes it the only selected one.</summary>
        public bool Selected { get; set; }
    }

    /// <summary>The pages of a TabControl. Adding or removing pages never raises selection events.</summary>
    public class TabPageCollection : Collection<TabPage>
    {
        private readonly TabControl m_owner;

        internal TabPageCollection(TabControl owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, TabPage page)
        {
            base.InsertItem(index, page);
            m_owner.OnPageInserted(index, page);
        }

        protected override void RemoveItem(int index)
        {
            TabPage page = this[index];
            base.RemoveItem(index);
            m_owner.OnPageRemoved(index, page);
        }

        protected override void SetItem(int index, TabPage page)
        {
            RemoveItem(index);
            InsertItem(index, page);
        }

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }

    public class TabControl : Control
    {
        /// <summary>When the tab strip is shown. ShowAlways keeps it visible even with one page.</summary>
        public enum HideTabsModes
        {
            /// <summary>
            /// Only ShowAlways exists in this stub, and HideTabsMode is never read, so the strip is
            /// always drawn; Magic's own enum also has modes that hide the tabs, such as HideAlways
            /// and HideUsingLogic.
            /// </summary>
            ShowAlways
        }

        public delegate void DoubleClickTabHandler(TabControl sender, TabPage page);

        private readonly TabPageCollection m_pages;
        private int m_selected = -1;
        private int m_first;            // first tab shown in the strip (scrolled by the arrows)
        private int m_hot = -1;         // tab under the mouse
        private int m_dragIndex = -1;   // tab pressed with the left button
        private bool m_dragging;
        private Point m_dragStart;

        public TabControl()
        {
            m_pages = new TabPageCollection(this);
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                     ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        #region Events

        public event EventHandler SelectionChanging;
        public event EventHandler SelectionChanged;
        public event EventHandler AddPressed;
        /// <summary>Raised when a page's Title changes; the sender is that TabPage.</summary>
        public event EventHandler TabTitleChanged;
        public event MouseEventHandler ClickNoTab;
        public event MouseEventHandler PageDragStart;
        public event MouseEventHandler PageDragMove;
        public event MouseEventHandler PageDragEnd;
        public event MouseEventHandler PageDragQuit;
        public event DoubleClickTabHandler DoubleClickTab;

        #endregion

        #region Properties

        public TabPageCollection TabPages { get { return m_pages; } }

        public PopupMenu ContextPopupMenu { get; set; }

        public HideTabsModes HideTabsMode { get; set; } = HideTabsModes.ShowAlways;

        /// <summary>Fill colour of the selected tab.</summary>
        public Color BackTab { get; set; } = SystemColors.Window;
        /// <summary>Colour of the arrow and "+" buttons when they can be used, and when they cannot.</summary>
        public Color ButtonActiveColor { get; set; } = SystemColors.ControlText;
        public Color ButtonInactiveColor { get; set; } = SystemColors.GrayText;
        /// <summary>Title colour of the selected tab, of the others, and of the tab under the mouse when HotTrack is on.</summary>
        public Color TextColor { get; set; } = SystemColors.ControlText;
        public Color TextInactiveColor { get; set; } = SystemColors.ControlText;
        public Color HotTextColor { get; set; } = SystemColors.HotTrack;
        public bool HotTrack { get; set; }
        public bool ShowAdd { get; set; }
        public bool ShowArrows { get; set; }
        // Kept as set by the designer; the strip always shows every tab at its natural width.
        public bool ShowExtra { get; set; }
        public bool MultiSelect { get; set; }
        /// <summary>
        /// This stub stores the value but never reads it, so tabs keep their natural width and
        /// scroll with the arrows instead; in Magic, ShrinkPagesToFit narrows the tabs until they
        /// all fit the strip.
        /// </summary>
        public bool ShrinkPagesToFit { get; set; }

        public int SelectedIndex
        {
            get { return m_selected; }
            set
            {
                if (value < -1 || value >= m_pages.Count) throw new ArgumentOutOfRangeException("value");
                if (value == m_selected) return;
                SelectionChanging?.Invoke(this, EventArgs.Empty);
                m_selected = value;
                for (int i = 0; i < m_pages.Count; i++) m_pages[i].Selected = i == value;
                ShowSelectedPage();
                EnsureTabVisible(value);
                Invalidate();
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The pages fill the control above the tab strip.</summary>
        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(0, 0, Width, Math.Max(0, Height - StripHeight)); }
        }

        #endregion

        #region Pages

        internal void OnPageInserted(int index, TabPage page)
        {
            page.TitleChanged += Page_TitleChanged;
            page.Visible = false;
            Controls.Add(page);
            if (m_selected < 0)
            {
                m_selected = index;
                page.Visible = true;
            }
            else if (index <= m_selected)
            {
                m_selected++;
            }
            Invalidate();
        }

        internal void OnPageRemoved(int index, TabPage page)
        {
            page.TitleChanged -= Page_TitleChanged;
            Controls.Remove(page);
            if (index < m_selected)
            {
                m_selected--;
            }
            else if (index == m_selected)
            {
                m_selected = Math.Min(index, m_pages.Count - 1);
                ShowSelectedPage();
            }
            m_first = Math.Max(0, Math.Min(m_first, m_pages.Count - 1));
            ScrollBack();
            m_hot = -1;
            Invalidate();
        }

        private void Page_TitleChanged(object sender, EventArgs e)
        {
            Invalidate();
            TabTitleChanged?.Invoke(sender, EventArgs.Empty);
        }

        private void ShowSelectedPage()
        {
            if (m_selected >= 0) m_pages[m_selected].Visible = true;
            for (int i = 0; i < m_pages.Count; i++)
                if (i != m_selected) m_pages[i].Visible = false;
        }

        #endregion

        #region Strip layout

        private int StripHeight { get { return Font.Height + 8; } }

        private Rectangle StripRect
        {
            get { return new Rectangle(0, Math.Max(0, Height - StripHeight), Width, StripHeight); }
        }

        private int ButtonWidth { get { return StripHeight - 4; } }

        private Rectangle LeftArrowRect
        {
            get { return ShowArrows ? new Rectangle(2, StripRect.Y + 2, ButtonWidth, ButtonWidth) : Rectangle.Empty; }
        }

        private Rectangle RightArrowRect
        {
            get { return ShowArrows ? new Rectangle(2 + ButtonWidth, StripRect.Y + 2, ButtonWidth, ButtonWidth) : Rectangle.Empty; }
        }

        /// <summary>Right edge up to which tabs may be drawn (the "+" button keeps its place at the end).</summary>
        private int TabLimit { get { return Width - (ShowAdd ? ButtonWidth + 6 : 2); } }

        /// <summary>Tab rectangles; tabs scrolled off to the left are empty.</summary>
        private Rectangle[] TabRects()
        {
            Rectangle strip = StripRect;
            Rectangle[] rects = new Rectangle[m_pages.Count];
            int x = ShowArrows ? 2 * ButtonWidth + 6 : 2;
            for (int i = m_first; i < m_pages.Count; i++)
            {
                int w = Math.Max(40, TextRenderer.MeasureText(m_pages[i].Title, Font).Width + 16);
                rects[i] = new Rectangle(x, strip.Y, w, strip.Height - 1);
                x += w;
            }
            return rects;
        }

        private Rectangle AddRect(Rectangle[] tabs)
        {
            if (!ShowAdd) return Rectangle.Empty;
            int x = tabs.Length > 0 && m_first < tabs.Length ? tabs[tabs.Length - 1].Right + 4 : (ShowArrows ? 2 * ButtonWidth + 8 : 4);
            x = Math.Min(x, TabLimit + 4);
            return new Rectangle(x, StripRect.Y + 2, ButtonWidth, ButtonWidth);
        }

        private bool CanScrollRight(Rectangle[] tabs)
        {
            return tabs.Length > 0 && tabs[tabs.Length - 1].Right > TabLimit;
        }

        private int TabAt(Point pt)
        {
            Rectangle[] tabs = TabRects();
            for (int i = m_first; i < tabs.Length; i++)
                if (tabs[i].X < TabLimit && tabs[i].Contains(pt)) return i;
            return -1;
        }

        /// <summary>The tab's rectangle in client coordinates; empty for a tab scrolled off to the left.</summary>
        public Rectangle GetTabRect(int index)
        {
            Rectangle[] tabs = TabRects();
            return index >= 0 && index < tabs.Length ? tabs[index] : Rectangle.Empty;
        }

        /// <summary>Scrolls the strip one tab left (step &lt; 0) or right; false when it cannot go further.</summary>
        public bool ScrollTabs(int step)
        {
            if (step < 0 ? m_first == 0 : !CanScrollRight(TabRects())) return false;
            m_first += step < 0 ? -1 : 1;
            Invalidate();
            return true;
        }

        private void EnsureTabVisible(int index)
        {
            if (index < 0) return;
            if (index < m_first) m_first = index;
            while (m_first < index && TabRects()[index].Right > TabLimit) m_first++;
        }

        /// <summary>Scrolls tabs back in from the left while the last one still fits.</summary>
        private void ScrollBack()
        {
            while (m_first > 0)
            {
                m_first--;
                if (CanScrollRight(TabRects()))
                {
                    m_first++;
                    break;
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ScrollBack();
        }

        #endregion

        #region Painting

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            PerformLayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Rectangle strip = StripRect;
            using (SolidBrush back = new SolidBrush(BackColor)) g.FillRectangle(back, strip);

            Rectangle[] tabs = TabRects();
            g.SetClip(new Rectangle(0, strip.Y, Math.Max(0, TabLimit), strip.Height));
            for (int i = m_first; i < tabs.Length; i++)
            {
                Rectangle r = tabs[i];
                Color text;
                if (i == m_selected || m_pages[i].Selected)
                {
                    using (SolidBrush b = new SolidBrush(BackTab)) g.FillRectangle(b, r);
                    if (i == m_selected)
                        using (SolidBrush b = new SolidBrush(TextColor)) g.FillRectangle(b, r.X, r.Bottom - 2, r.Width, 2);
                    text = TextColor;
                }
                else
                {
                    text = HotTrack && i == m_hot ? HotTextColor : TextInactiveColor;
                }
                g.DrawLine(SystemPens.ControlDarkDark, r.Right - 1, r.Y + 3, r.Right - 1, r.Bottom - 3);
                TextRenderer.DrawText(g, m_pages[i].Title, Font, r, text,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
            }
            g.ResetClip();

            if (ShowArrows)
            {
                DrawArrow(g, LeftArrowRect, true, m_first > 0);
                DrawArrow(g, RightArrowRect, false, CanScrollRight(tabs));
            }
            if (ShowAdd)
            {
                Rectangle rcAdd = AddRect(tabs);
                using (Pen p = new Pen(ButtonActiveColor, 2))
                {
                    int cx = rcAdd.X + rcAdd.Width / 2, cy = rcAdd.Y + rcAdd.Height / 2, h = rcAdd.Width / 3;
                    g.DrawLine(p, cx - h, cy, cx + h, cy);
                    g.DrawLine(p, cx, cy - h, cx, cy + h);
                }
            }
        }

        private void DrawArrow(Graphics g, Rectangle r, bool left, bool enabled)
        {
            int cx = r.X + r.Width / 2, cy = r.Y + r.Height / 2, h = r.Height / 4;
            Point[] pts = left
                ? new[] { new Point(cx + h / 2, cy - h), new Point(cx + h / 2, cy + h), new Point(cx - h / 2, cy) }
                : new[] { new Point(cx - h / 2, cy - h), new Point(cx - h / 2, cy + h), new Point(cx + h / 2, cy) };
            using (SolidBrush b = new SolidBrush(enabled ? ButtonActiveColor : ButtonInactiveColor)) g.FillPolygon(b, pts);
        }

        #endregion

        #region Mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!StripRect.Contains(e.Location)) return;
            Rectangle[] tabs = TabRects();
            if (e.Button == MouseButtons.Left)
            {
                if (LeftArrowRect.Contains(e.Location))
                {
                    if (m_first > 0) { m_first--; Invalidate(); }
                    return;
                }
                if (RightArrowRect.Contains(e.Location))
                {
                    if (CanScrollRight(tabs)) { m_first++; Invalidate(); }
                    return;
                }
                if (AddRect(tabs).Contains(e.Location))
                {
                    AddPressed?.Invoke(this, EventArgs.Empty);
                    return;
                }
            }
            int tab = TabAt(e.Location);
            if (tab < 0)
            {
                ClickNoTab?.Invoke(this, e);
                return;
            }
            SelectedIndex = tab;
            if (e.Button == MouseButtons.Left)
            {
                m_dragIndex = tab;
                m_dragStart = e.Location;
            }
            else if (e.Button == MouseButtons.Right && ContextPopupMenu != null)
            {
                ContextPopupMenu.Show(this, e.Location);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_dragIndex >= 0 && (e.Button & MouseButtons.Left) != 0)
            {
                if (!m_dragging && (Math.Abs(e.X - m_dragStart.X) > SystemInformation.DragSize.Width / 2 ||
                                    Math.Abs(e.Y - m_dragStart.Y) > SystemInformation.DragSize.Height / 2))
                {
                    m_dragging = true;
                    Capture = true;
                    PageDragStart?.Invoke(this, e);
                }
                if (m_dragging)
                {
                    PageDragMove?.Invoke(this, e);
                    return;
                }
            }
            int hot = StripRect.Contains(e.Location) ? TabAt(e.Location) : -1;
            if (hot != m_hot)
            {
                m_hot = hot;
                Invalidate(StripRect);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_dragIndex = -1;
            if (!m_dragging) return;
            m_dragging = false;
            Capture = false;
            if (ClientRectangle.Contains(e.Location))
                PageDragEnd?.Invoke(this, e);
            else
                PageDragQuit?.Invoke(this, e);
        }

        protected override void OnMouseCaptureChanged(EventArgs e)
        {
            base.OnMouseCaptureChanged(e);
            if (!m_dragging) return;
            // The drag was broken off (another window took the mouse).
            m_dragging = false;
            m_dragIndex = -1;
            Point pt = PointToClient(MousePosition);
            PageDragQuit?.Invoke(this, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (m_hot < 0) return;
            m_hot = -1;
            Invalidate(StripRect);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button != MouseButtons.Left) return;
            int tab = TabAt(e.Location);
            if (tab >= 0) DoubleClickTab?.Invoke(this, m_pages[tab]);
        }

        #endregion
    }
}
