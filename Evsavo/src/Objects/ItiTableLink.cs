using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A table on the page showing the rows of the document's table from BeginRow on (the rows
    /// whose first column is checked, as a label table takes them): m_nNumRows rows of the fields
    /// in m_listSelectOrder (1-based field ids, the sheet's column numbers). Each cell is a text
    /// object in m_listLinkRect (row by row); the first row's cells carry each column's text
    /// settings. m_listWidth and m_listHeight are the cumulative right edges and bottoms of the
    /// columns and rows, measured from the top-left. A cell is row i, field f of the formula
    /// sheet, so formulas call it "t" + its A1 name.
    /// </summary>
    [Serializable]
    public partial class ItiTableLink : ItiDrawObject
    {
        #region Fields
        public List<ItiRect> m_listLinkRect = new List<ItiRect>();
        /// <summary>The shown fields, in the order they are shown.</summary>
        public List<int> m_listSelectOrder = new List<int>();
        /// <summary>Every field of the table, in the order the sheet lists them.</summary>
        public List<int> m_listFieldOrder = new List<int>();
        public List<float> m_listWidth = new List<float>();
        public List<float> m_listHeight = new List<float>();
        public int m_nNumRows = 5;
        private int m_nBeginRow;
        public bool m_bShowEdge = true;
        public Color m_colorEdge = Color.Black;
        /// <summary>Width of the rules in points.</summary>
        public int m_nWeightTextureLine = 1;
        /// <summary>Space inside each cell, left and right / top and bottom, in document units.</summary>
        public int m_nTextureHorizoDistance;
        public int m_nTextureVerticDistance;
        /// <summary>Whether the cells were last sized to their contents.</summary>
        public bool m_bCellSizeFit;
        private bool m_bNoBackInPrint;
        private bool m_bGeneralizedFontSize;
        /// <summary>Set while an inner rule is dragged.</summary>
        public bool m_bIsMovingCrossLine;
        [NonSerialized] private bool m_bMovingRow;
        [NonSerialized] private int m_nMovingLine = -1;
        #endregion

        public ItiTableLink(ItiDocument itiDoc)
            : base(itiDoc)
        {
        }

        public override bool MustGenerateRegionChange
        {
            get { return true; }
        }

        public override Type GetPropertyType()
        {
            return typeof(Evsavo.PropSheet.ItiPrpTableLink);
        }

        private FarPoint.Win.Spread.SheetView Sheet
        {
            get
            {
                if (m_pDocument == null || m_pDocument.m_itiTable == null)
                    return null;
                return m_pDocument.m_itiTable.m_sheet;
            }
        }

        #region Settings
        public bool NoBackInPrint
        {
            get { return m_bNoBackInPrint; }
            set
            {
                m_bNoBackInPrint = value;
                foreach (ItiRect r in m_listLinkRect)
                    r.m_bNoBackInPrint = value;
            }
        }

        public bool DefaultFontSizeAutoLimit
        {
            get { return m_listLinkRect.Count > 0 && m_listLinkRect[0].DefaultFontSizeAutoLimit; }
            set { foreach (ItiRect r in m_listLinkRect) r.DefaultFontSizeAutoLimit = value; }
        }

        public int DefaultFontSizeMin
        {
            get { return m_listLinkRect.Count > 0 ? m_listLinkRect[0].DefaultFontSizeMin : 0; }
            set { foreach (ItiRect r in m_listLinkRect) r.DefaultFontSizeMin = value; }
        }

        public int DefaultFontSizeMax
        {
            get { return m_listLinkRect.Count > 0 ? m_listLinkRect[0].DefaultFontSizeMax : 0; }
            set { foreach (ItiRect r in m_listLinkRect) r.DefaultFontSizeMax = value; }
        }

        /// <summary>All auto-sized cells drawn in one size: the smallest any of them needs.</summary>
        public bool IsGeneralizedFontSize
        {
            get { return m_bGeneralizedFontSize; }
            set
            {
                m_bGeneralizedFontSize = value;
                GeneralizeFontSize(value);
            }
        }

        /// <summary>
        /// Gives the auto-sized cells the smallest size any of them fits in (bOn), or lets each
        /// fit on its own again.
        /// </summary>
        public void GeneralizeFontSize(bool bOn)
        {
            foreach (ItiRect r in m_listLinkRect)
                r.m_fSharedFontSize = 0;
            if (!bOn)
                return;
            float fMin = float.MaxValue;
            foreach (ItiRect r in m_listLinkRect)
            {
                if (r.FontAutoSize && !string.IsNullOrEmpty(r.Text))
                    fMin = Math.Min(fMin, r.GetDrawFontSize());
            }
            if (fMin == float.MaxValue)
                return;
            foreach (ItiRect r in m_listLinkRect)
            {
                if (r.FontAutoSize)
                    r.m_fSharedFontSize = fMin;
            }
        }
        #endregion

        #region Rows and columns
        /// <summary>
        /// The first table row shown; setting it (also to its own value) takes the rows' values
        /// again and puts them on the formula sheet.
        /// </summary>
        public int BeginRow
        {
            get { return m_nBeginRow; }
            set
            {
                FarPoint.Win.Spread.SheetView sheet = Sheet;
                m_nBeginRow = Math.Max(0, sheet != null ? Math.Min(value, Math.Max(0, sheet.RowCount - 1)) : value);
                LoadRows();
            }
        }

        /// <summary>The table rows the page rows show (-1 past the end).</summary>
        private List<int> GetShownRows()
        {
            List<int> rows = new List<int>();
            FarPoint.Win.Spread.SheetView sheet = Sheet;
            int dbRow = m_nBeginRow;
            while (rows.Count < m_nNumRows)
            {
                if (sheet == null || dbRow >= sheet.RowCount)
                {
                    rows.Add(-1);
                    continue;
                }
                if (ItiCheck.IsTrueValue(sheet.GetValue(dbRow, 0)))
                    rows.Add(dbRow);
                dbRow++;
            }
            return rows;
        }

        private void LoadRows()
        {
            int nCols = m_listSelectOrder.Count;
            if (nCols == 0 || m_listLinkRect.Count < nCols * m_nNumRows)
                return;
            List<int> rows = GetShownRows();
            FarPoint.Win.Spread.SheetView formula = null;
            try
            {
                formula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : (ItiApp.MainFrame != null ? ItiApp.MainFrame.SheetForFormula : null);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            for (int i = 0; i < m_nNumRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    ItiRect r = m_listLinkRect[i * nCols + j];
                    r.m_pDocument = m_pDocument;
                    r.TableFieldIndex = m_listSelectOrder[j];
                    r.TableRowIndex = rows[i] < 0 ? int.MaxValue : rows[i];
                    if (formula == null)
                        continue;
                    try
                    {
                        formula.SetFormula(i, m_listSelectOrder[j] - 1, "");
                        formula.SetValue(i, m_listSelectOrder[j] - 1, r.m_strNumerical != "" ? r.m_strNumerical : r.Text);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteBJYLogFile(ex.ToString());
                    }
                }
            }
            if (m_bGeneralizedFontSize)
                GeneralizeFontSize(true);
        }

        /// <summary>
        /// Sets up a new table from the shown fields (m_listSelectOrder): every field in
        /// m_listFieldOrder, even columns and rows over the region, one cell per field and row.
        /// </summary>
        public void Initialize()
        {
            FarPoint.Win.Spread.SheetView sheet = Sheet;
            if (m_listFieldOrder.Count == 0 && sheet != null)
            {
                for (int c = 1; c < sheet.ColumnCount; c++)
                    m_listFieldOrder.Add(c);
            }
            if (m_listSelectOrder.Count == 0)
                m_listSelectOrder.AddRange(m_listFieldOrder);
            if (m_nNumRows < 1)
                m_nNumRows = 1;
            RectangleF rt = NormalRegion;
            base.Region = rt;
            int nCols = Math.Max(1, m_listSelectOrder.Count);
            m_listWidth.Clear();
            for (int j = 1; j <= m_listSelectOrder.Count; j++)
                m_listWidth.Add(rt.Width * j / nCols);
            m_listHeight.Clear();
            for (int i = 1; i <= m_nNumRows; i++)
                m_listHeight.Add(rt.Height * i / m_nNumRows);
            m_listLinkRect.Clear();
            RegulateItiRectCount();
            foreach (ItiRect r in m_listLinkRect)
            {
                r.FontAutoSize = true;
                r.NoWrap = false;
            }
            UpdateCellRegion();
            BeginRow = m_nBeginRow;
            AssignCellLabel();
        }

        /// <summary>A new cell in the text settings of its column's first cell (or the defaults).</summary>
        private ItiRect NewCell(int nCol)
        {
            bool bNoIncrease = ItiApp.bNoIncreaseIndex;
            ItiApp.bNoIncreaseIndex = true;
            ItiRect r;
            try
            {
                if (nCol < m_listLinkRect.Count && m_listLinkRect[nCol] != null)
                {
                    r = (ItiRect)m_listLinkRect[nCol].Clone();
                }
                else
                {
                    r = new ItiRect(m_pDocument);
                    r.IsFixCharNum = false;
                    r.UsePreSuffix = false;
                    r.IsPrinted = true;
                    r.m_bNoBackInPrint = m_bNoBackInPrint;
                    r.m_nTransparent = 100;
                }
            }
            finally
            {
                ItiApp.bNoIncreaseIndex = bNoIncrease;
            }
            r.Name = "";
            r.SetSelection = false;
            return r;
        }

        /// <summary>
        /// Makes the cells m_nNumRows by the shown fields (new ones take their column's settings)
        /// and the row bottoms m_nNumRows long (new rows as high as the last).
        /// </summary>
        public void RegulateItiRectCount()
        {
            int nCols = m_listSelectOrder.Count;
            int nNeed = nCols * m_nNumRows;
            while (m_listLinkRect.Count > nNeed)
                m_listLinkRect.RemoveAt(m_listLinkRect.Count - 1);
            while (m_listLinkRect.Count < nNeed)
                m_listLinkRect.Add(NewCell(nCols > 0 ? m_listLinkRect.Count % nCols : 0));
            while (m_listHeight.Count > m_nNumRows)
                m_listHeight.RemoveAt(m_listHeight.Count - 1);
            while (m_listHeight.Count < m_nNumRows)
            {
                float fLast = m_listHeight.Count > 0 ? m_listHeight[m_listHeight.Count - 1] : 0;
                float fRow = m_listHeight.Count > 0 ? fLast / m_listHeight.Count : Math.Max(1f, NormalRegion.Height / Math.Max(1, m_nNumRows));
                m_listHeight.Add(fLast + fRow);
            }
        }

        /// <summary>Gives the cells of the later rows the text settings of the first row's cell of their column.</summary>
        public void EqualSecondsToFirstCell()
        {
            int nCols = m_listSelectOrder.Count;
            RegulateItiRectCount();
            if (nCols == 0)
                return;
            bool bNoIncrease = ItiApp.bNoIncreaseIndex;
            ItiApp.bNoIncreaseIndex = true;
            try
            {
                for (int k = nCols; k < m_listLinkRect.Count; k++)
                {
                    ItiRect old = m_listLinkRect[k];
                    ItiRect r = (ItiRect)m_listLinkRect[k % nCols].Clone();
                    r.Region = old.Region;
                    r.Index = old.Index;
                    r.m_TableCellLabel = old.m_TableCellLabel;
                    r.Name = old.Name;
                    m_listLinkRect[k] = r;
                }
            }
            finally
            {
                ItiApp.bNoIncreaseIndex = bNoIncrease;
            }
            foreach (ItiRect r in m_listLinkRect)
                r.m_bNoBackInPrint = m_bNoBackInPrint;
        }

        /// <summary>Places every cell by the column edges and row bottoms, less the cell spacing, and fits the table's region to them.</summary>
        public void UpdateCellRegion()
        {
            RegulateItiRectCount();
            RectangleF rt = NormalRegion;
            int nCols = m_listSelectOrder.Count;
            for (int i = 0; i < m_nNumRows; i++)
            {
                float top = i == 0 ? 0 : m_listHeight[i - 1];
                for (int j = 0; j < nCols; j++)
                {
                    float left = j == 0 ? 0 : (j - 1 < m_listWidth.Count ? m_listWidth[j - 1] : 0);
                    float right = j < m_listWidth.Count ? m_listWidth[j] : rt.Width;
                    RectangleF cell = RectangleF.FromLTRB(rt.Left + left + m_nTextureHorizoDistance, rt.Top + top + m_nTextureVerticDistance,
                        rt.Left + right - m_nTextureHorizoDistance, rt.Top + m_listHeight[i] - m_nTextureVerticDistance);
                    if (cell.Width < 1) cell.Width = 1;
                    if (cell.Height < 1) cell.Height = 1;
                    m_listLinkRect[i * nCols + j].Region = cell;
                }
            }
            // The frame follows the cells: its size is the last column's edge and the last row's bottom.
            if (nCols > 0 && m_nNumRows > 0)
                base.Region = new RectangleF(rt.Left, rt.Top, nCols <= m_listWidth.Count ? m_listWidth[nCols - 1] : rt.Width, m_listHeight[m_nNumRows - 1]);
        }

        /// <summary>
        /// Column widths in proportion to the widest text of each column, keeping the table's
        /// width.
        /// </summary>
        public void ReSizeColumnsByText()
        {
            int nCols = m_listSelectOrder.Count;
            if (nCols == 0)
                return;
            float[] widths = new float[nCols];
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.PageUnit = ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point;
                float fUnit = ItiDocument.DisplaySystemPixelUnit ? ImageDpiX / 72f : 1f;
                for (int k = 0; k < m_listLinkRect.Count; k++)
                {
                    ItiRect r = m_listLinkRect[k];
                    string s = string.IsNullOrEmpty(r.Text) ? "0" : r.Text;
                    using (Font f = new Font(r.fontName, Math.Max(1f, r.fontSize) * fUnit, r.fontStyle, ItiDocument.DisplaySystemPixelUnit ? GraphicsUnit.Pixel : GraphicsUnit.Point))
                        widths[k % nCols] = Math.Max(widths[k % nCols], g.MeasureString(s, f).Width + 2 * m_nTextureHorizoDistance);
                }
            }
            float total = 0;
            foreach (float w in widths)
                total += Math.Max(1f, w);
            float fScale = total > 0 ? NormalRegion.Width / total : 1f;
            m_listWidth.Clear();
            float sum = 0;
            foreach (float w in widths)
            {
                sum += Math.Max(1f, w) * fScale;
                m_listWidth.Add(sum);
            }
            m_bCellSizeFit = true;
        }

        /// <summary>
        /// Takes deleted sheet columns out: their fields leave the lists (with their cells and
        /// widths) and the fields after them move down by nCount.
        /// </summary>
        public void RemoveColumns(int nBegin, int nCount)
        {
            int nCols = m_listSelectOrder.Count;
            for (int j = nCols - 1; j >= 0; j--)
            {
                int f = m_listSelectOrder[j];
                if (f >= nBegin && f < nBegin + nCount)
                {
                    for (int i = m_nNumRows - 1; i >= 0; i--)
                    {
                        if (i * nCols + j < m_listLinkRect.Count)
                            m_listLinkRect.RemoveAt(i * nCols + j);
                    }
                    if (j < m_listWidth.Count)
                    {
                        float w = m_listWidth[j] - (j > 0 ? m_listWidth[j - 1] : 0);
                        m_listWidth.RemoveAt(j);
                        for (int k = j; k < m_listWidth.Count; k++)
                            m_listWidth[k] -= w;
                    }
                    m_listSelectOrder.RemoveAt(j);
                    nCols--;
                }
            }
            m_listFieldOrder.RemoveAll(f => f >= nBegin && f < nBegin + nCount);
            for (int j = 0; j < m_listSelectOrder.Count; j++)
                if (m_listSelectOrder[j] >= nBegin + nCount) m_listSelectOrder[j] -= nCount;
            for (int j = 0; j < m_listFieldOrder.Count; j++)
                if (m_listFieldOrder[j] >= nBegin + nCount) m_listFieldOrder[j] -= nCount;
            if (m_listWidth.Count > 0 && m_listWidth[m_listWidth.Count - 1] > 0)
            {
                // The remaining columns share the table's width again.
                float f = NormalRegion.Width / m_listWidth[m_listWidth.Count - 1];
                for (int k = 0; k < m_listWidth.Count; k++)
                    m_listWidth[k] *= f;
            }
            if (m_listSelectOrder.Count > 0)
            {
                UpdateCellRegion();
                BeginRow = m_nBeginRow;
            }
        }

        /// <summary>
        /// Names the cells for formulas ("t" and the A1 name of their formula-sheet cell) and
        /// numbers them; false when the table shows no field or lacks cells.
        /// </summary>
        public bool AssignCellLabel()
        {
            int nCols = m_listSelectOrder.Count;
            if (nCols == 0 || m_listLinkRect.Count < nCols * m_nNumRows)
                return false;
            for (int i = 0; i < m_nNumRows; i++)
            {
                for (int j = 0; j < nCols; j++)
                {
                    ItiRect r = m_listLinkRect[i * nCols + j];
                    r.Index = i * nCols + j + 1;
                    r.m_TableCellLabel = "t" + ColumnName(m_listSelectOrder[j] - 1) + (i + 1).ToString();
                }
            }
            return true;
        }

        /// <summary>The spreadsheet name of a 0-based column: A, B, ... Z, AA, ...</summary>
        public static string ColumnName(int nColumn)
        {
            string s = "";
            int n = nColumn + 1;
            while (n > 0)
            {
                int m = (n - 1) % 26;
                s = (char)('A' + m) + s;
                n = (n - 1) / 26;
            }
            return s;
        }

        /// <summary>Takes the rows again and re-fits the cells.</summary>
        public void Refresh()
        {
            UpdateCellRegion();
            BeginRow = m_nBeginRow;
        }
        #endregion

        #region Region and rules
        /// <summary>Setting the region scales the columns and rows and places the cells.</summary>
        public override RectangleF Region
        {
            get { return base.Region; }
            set
            {
                RectangleF rtOld = base.Region;
                if (rtOld.Width != 0 && value.Width != rtOld.Width)
                {
                    float f = Math.Abs(value.Width / rtOld.Width);
                    for (int i = 0; i < m_listWidth.Count; i++)
                        m_listWidth[i] *= f;
                }
                if (rtOld.Height != 0 && value.Height != rtOld.Height)
                {
                    float f = Math.Abs(value.Height / rtOld.Height);
                    for (int i = 0; i < m_listHeight.Count; i++)
                        m_listHeight[i] *= f;
                }
                base.Region = value;
                if (m_listSelectOrder != null && m_listSelectOrder.Count > 0 && m_listLinkRect != null)
                    UpdateCellRegion();
            }
        }

        /// <summary>
        /// Whether pt is on an inner rule; the rule is remembered for ResizeTexture and the cursor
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

        /// <summary>Moves the remembered inner rule to pt, between its neighbours; bEnd finishes the drag.</summary>
        public void ResizeTexture(object sender, PointF pt, bool bEnd)
        {
            if (m_nMovingLine >= 0)
            {
                RectangleF rt = NormalRegion;
                if (MoveInnerRule(m_bMovingRow ? m_listHeight : m_listWidth, m_nMovingLine, m_bMovingRow ? pt.Y - rt.Top : pt.X - rt.Left))
                    UpdateCellRegion();
            }
            m_bIsMovingCrossLine = !bEnd;
            if (bEnd)
            {
                m_nMovingLine = -1;
                m_bCellSizeFit = false;
            }
            Control c = sender as Control;
            if (c != null)
                c.Invalidate();
        }
        #endregion

        #region Copy and draw
        public override object Clone()
        {
            ItiDocument docClone = m_pCloneDocument;
            bool bPreserveID = m_bPreserveID;
            ItiTableLink o = (ItiTableLink)base.Clone();
            o.m_listSelectOrder = new List<int>(m_listSelectOrder);
            o.m_listFieldOrder = new List<int>(m_listFieldOrder);
            o.m_listWidth = new List<float>(m_listWidth);
            o.m_listHeight = new List<float>(m_listHeight);
            o.m_listLinkRect = new List<ItiRect>();
            bool bNoIncrease = ItiApp.bNoIncreaseIndex;
            ItiApp.bNoIncreaseIndex = true;
            try
            {
                foreach (ItiRect r in m_listLinkRect)
                {
                    r.m_pCloneDocument = docClone;
                    r.m_bPreserveID = bPreserveID;
                    o.m_listLinkRect.Add((ItiRect)r.Clone());
                }
            }
            finally
            {
                ItiApp.bNoIncreaseIndex = bNoIncrease;
            }
            return o;
        }

        public override bool IsNoBackColor
        {
            get
            {
                foreach (ItiRect r in m_listLinkRect)
                    if (!r.IsNoBackColor) return false;
                return true;
            }
            set
            {
                m_nTransparent = (short)(value ? 100 : 0);
                foreach (ItiRect r in m_listLinkRect)
                    r.IsNoBackColor = value;
            }
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint && !IsPrinted)
                return;
            foreach (ItiRect r in m_listLinkRect)
                r.Draw(sender, graphics, bprint, bPDF);
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                RectangleF rt = NormalRegion;
                if (m_bShowEdge)
                {
                    float fWidth = Math.Max(0.1f, m_nWeightTextureLine * (ItiDocument.DisplaySystemPixelUnit ? ImageDpiX / 72f : 1f));
                    using (Pen pen = new Pen(m_colorEdge, fWidth))
                    {
                        graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                        for (int i = 0; i < m_listHeight.Count - 1; i++)
                            graphics.DrawLine(pen, rt.Left, rt.Top + m_listHeight[i], rt.Right, rt.Top + m_listHeight[i]);
                        for (int j = 0; j < m_listWidth.Count - 1; j++)
                            graphics.DrawLine(pen, rt.Left + m_listWidth[j], rt.Top, rt.Left + m_listWidth[j], rt.Bottom);
                    }
                }
                else if (!bprint)
                {
                    using (Pen pen = new Pen(Color.FromArgb(160, 160, 160), 0f))
                    {
                        pen.DashStyle = DashStyle.Dot;
                        graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                    }
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }
        #endregion
    }
}
