using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A text matrix waiting to become text objects: m_nNumRows by m_nNumColumns cells whose
    /// bottoms and rights (measured from the top-left, cumulative) are m_listHeight and
    /// m_listWidth. Its inner lines can be dragged (ResizeTexture); it is shown on the screen
    /// only, and GetCellRegions gives the cells the text objects take.
    /// </summary>
    [Serializable]
    public partial class ItiRectSet : ItiDrawObject
    {
        public int m_nNumRows = 1;
        public int m_nNumColumns = 1;
        public List<float> m_listHeight = new List<float>();
        public List<float> m_listWidth = new List<float>();
        /// <summary>Set while an inner line is dragged.</summary>
        public bool m_bIsMovingCrossLine;
        /// <summary>The line dragged: a row bottom (true) or a column right, and its index.</summary>
        [NonSerialized] private bool m_bMovingRow;
        [NonSerialized] private int m_nMovingLine = -1;

        public ItiRectSet(ItiDocument itiDoc)
            : base(itiDoc)
        {
        }

        /// <summary>Setting the region scales the rows and columns with it.</summary>
        public override RectangleF Region
        {
            get { return base.Region; }
            set
            {
                RectangleF rtOld = base.Region;
                if (m_listWidth != null && rtOld.Width != 0 && value.Width != rtOld.Width)
                {
                    float f = value.Width / rtOld.Width;
                    for (int i = 0; i < m_listWidth.Count; i++)
                        m_listWidth[i] *= f;
                }
                if (m_listHeight != null && rtOld.Height != 0 && value.Height != rtOld.Height)
                {
                    float f = value.Height / rtOld.Height;
                    for (int i = 0; i < m_listHeight.Count; i++)
                        m_listHeight[i] *= f;
                }
                base.Region = value;
            }
        }

        public override object Clone()
        {
            ItiRectSet o = (ItiRectSet)base.Clone();
            o.m_listHeight = new List<float>(m_listHeight);
            o.m_listWidth = new List<float>(m_listWidth);
            return o;
        }

        /// <summary>The cells, row by row, in document units.</summary>
        public List<RectangleF> GetCellRegions()
        {
            List<RectangleF> cells = new List<RectangleF>();
            RectangleF rt = NormalRegion;
            float top = 0;
            for (int r = 0; r < m_listHeight.Count; r++)
            {
                float left = 0;
                for (int c = 0; c < m_listWidth.Count; c++)
                {
                    cells.Add(new RectangleF(rt.Left + left, rt.Top + top, m_listWidth[c] - left, m_listHeight[r] - top));
                    left = m_listWidth[c];
                }
                top = m_listHeight[r];
            }
            return cells;
        }

        /// <summary>
        /// Whether pt is on an inner line; the line is remembered for ResizeTexture and the cursor
        /// for it comes back in cursor.
        /// </summary>
        public bool IsOnCrossLine(PointF pt, ref Cursor cursor)
        {
            bool bRow;
            int n = FindInnerRule(NormalRegion, m_listHeight, m_listWidth, pt, out bRow);
            if (n < 0)
                return false;
            m_bMovingRow = bRow;
            m_nMovingLine = n;
            cursor = bRow ? Cursors.HSplit : Cursors.VSplit;
            return true;
        }

        /// <summary>
        /// Moves the remembered inner line to pt, between its neighbours; bEnd finishes the drag.
        /// </summary>
        public void ResizeTexture(object sender, PointF pt, bool bEnd)
        {
            if (m_nMovingLine >= 0)
            {
                RectangleF rt = NormalRegion;
                MoveInnerRule(m_bMovingRow ? m_listHeight : m_listWidth, m_nMovingLine, m_bMovingRow ? pt.Y - rt.Top : pt.X - rt.Left);
            }
            m_bIsMovingCrossLine = !bEnd;
            if (bEnd)
                m_nMovingLine = -1;
            Control c = sender as Control;
            if (c != null)
                c.Invalidate();
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint)
                return;
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                RectangleF rt = NormalRegion;
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, 255, 255, 160)))
                    graphics.FillRectangle(brush, rt);
                using (Pen pen = new Pen(Color.FromArgb(0, 128, 0), 0f))
                {
                    graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                    pen.DashStyle = DashStyle.Dash;
                    for (int i = 0; i < m_listHeight.Count - 1; i++)
                        graphics.DrawLine(pen, rt.Left, rt.Top + m_listHeight[i], rt.Right, rt.Top + m_listHeight[i]);
                    for (int i = 0; i < m_listWidth.Count - 1; i++)
                        graphics.DrawLine(pen, rt.Left + m_listWidth[i], rt.Top, rt.Left + m_listWidth[i], rt.Bottom);
                }
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }
    }
}
