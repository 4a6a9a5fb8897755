/*
 * Shows a tick mark whose checked state can be tied to one cell of the document's table sheet.
 * Setting TableFieldIndex or TableRowIndex reads that cell through LoadFromTable and IsTrueValue
 * into IsChecked. A later change of IsChecked writes the bool back to the same cell. The
 * m_bLoading flag keeps a value that was just read from being written back. Draw shows the box and
 * background only on screen, and the tick on screen and in print.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// A check mark: drawn (and printed) as a tick filling its region when checked; on the
    /// screen its box is shown too. Linked to a table field it shows the field's value of row
    /// TableRowIndex (true, 1, ○, ✓ ... count as checked) and a click writes the new state back.
    /// </summary>
    [Serializable]
    public partial class ItiCheck : ItiDrawObject
    {
        private bool m_bChecked;
        /// <summary>
        /// Field index into the sheet's columns; -1 means unlinked, and any value below 1 stops
        /// IsChecked from writing to the table.
        /// </summary>
        private int m_nTableFieldIndex = -1;
        private int m_nTableRowIndex;
        /// <summary>The state comes from the table: set while it is taken from there.</summary>
        public bool IsCheckedByTable;
        /// <summary>Linked to a row past the end of the table: shown unchecked and not toggled.</summary>
        public bool NoLinkData;
        public bool IsInLabelTable;
        [NonSerialized] private bool m_bLoading;

        /// <summary>
        /// Compared after trimming and lower-casing, so " YES " matches "yes". Text that parses as
        /// a number never reaches this list.
        /// </summary>
        private static readonly string[] s_strTrue = { "true", "1", "○", "〇", "◯", "✓", "✔", "レ", "on", "yes", "x", "×" };

        public ItiCheck(ItiDocument itiDoc)
            : base(itiDoc)
        {
        }

        /// <summary>Checked state; a change by the user goes to the linked table cell.</summary>
        public bool IsChecked
        {
            get { return m_bChecked; }
            set
            {
                m_bChecked = value;
                // No write-back while LoadFromTable is assigning the value, for a row past the
                // table, for an unlinked field or inside a label table. The field is still updated
                // first, so the display follows in every case.
                if (m_bLoading || NoLinkData || m_nTableFieldIndex < 1 || IsInLabelTable)
                    return;
                try
                {
                    FarPoint.Win.Spread.SheetView sheet = GetSheet();
                    // Row and column are range-checked against the sheet, so a stale index leaves
                    // the cell alone instead of growing or faulting the sheet.
                    if (sheet != null && m_nTableRowIndex >= 0 && m_nTableRowIndex < sheet.RowCount && m_nTableFieldIndex < sheet.ColumnCount)
                        sheet.SetValue(m_nTableRowIndex, m_nTableFieldIndex, value);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
        }

        /// <summary>The linked table field (1-based), -1 for none; setting it takes the value.</summary>
        public int TableFieldIndex
        {
            get { return m_nTableFieldIndex; }
            set
            {
                m_nTableFieldIndex = value;
                // Linking to a field reads its value at once. Unlinking clears NoLinkData, so the
                // red box of a missing row goes away.
                if (value > 0)
                    LoadFromTable();
                else
                    NoLinkData = false;
            }
        }

        /// <summary>The table row shown; setting it takes the value.</summary>
        public int TableRowIndex
        {
            get { return m_nTableRowIndex; }
            set
            {
                m_nTableRowIndex = value;
                if (m_nTableFieldIndex > 0)
                    LoadFromTable();
            }
        }

        private FarPoint.Win.Spread.SheetView GetSheet()
        {
            if (m_pDocument == null || m_pDocument.m_itiTable == null)
                return null;
            return m_pDocument.m_itiTable.m_sheet;
        }

        private void LoadFromTable()
        {
            FarPoint.Win.Spread.SheetView sheet;
            try
            {
                sheet = GetSheet();
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
                return;
            }
            if (sheet == null)
                return;
            // Set for the whole read so the IsChecked assignments below only change the field and
            // never write back. The finally clears it even on an early return.
            m_bLoading = true;
            try
            {
                IsCheckedByTable = true;
                // A row outside the sheet is flagged NoLinkData, which Draw shows as a red box,
                // and is shown unchecked.
                if (m_nTableRowIndex < 0 || m_nTableRowIndex >= sheet.RowCount)
                {
                    NoLinkData = true;
                    IsChecked = false;
                    return;
                }
                NoLinkData = false;
                // A field past the last column reads as null, which IsTrueValue turns into
                // unchecked.
                object value = m_nTableFieldIndex < sheet.ColumnCount ? sheet.GetValue(m_nTableRowIndex, m_nTableFieldIndex) : null;
                IsChecked = IsTrueValue(value);
            }
            finally
            {
                m_bLoading = false;
            }
        }

        /// <summary>Whether a table value means checked.</summary>
        public static bool IsTrueValue(object value)
        {
            if (value == null)
                return false;
            // A bool is used as it is, numbers go by non-zero, and other text is looked up in
            // s_strTrue. For example, "0.0" gives false, "2" gives true and "on" gives true.
            if (value is bool)
                return (bool)value;
            string s = Convert.ToString(value).Trim().ToLowerInvariant();
            double d;
            if (double.TryParse(s, out d))
                return d != 0;
            return Array.IndexOf(s_strTrue, s) >= 0;
        }

        public override bool CanRotate
        {
            get { return true; }
        }

        public override Type GetPropertyType()
        {
            return typeof(Evsavo.PropSheet.ItiPrpCheck);
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            if (bprint && !IsPrinted)
                return;
            GraphicsContainer gc = BeginObjectDraw(graphics, bprint);
            try
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                RectangleF rt = NormalRegion;
                float fSide = Math.Min(rt.Width, rt.Height);
                if (!bprint)
                {
                    // The white fill's alpha shrinks as m_nTransparent grows: 0 gives 90, 50 gives
                    // 45, and 100 or more skips the fill.
                    if (m_nTransparent < 100)
                    {
                        using (SolidBrush brush = new SolidBrush(Color.FromArgb((100 - m_nTransparent) * 90 / 100, Color.White)))
                            graphics.FillRectangle(brush, rt);
                    }
                    // A width of 0 draws a one-pixel line at any zoom.
                    using (Pen pen = new Pen(NoLinkData ? Color.Red : Color.FromArgb(128, 128, 128), 0f))
                        graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                }
                if (m_bChecked && fSide > 0)
                {
                    PointF c = new PointF(rt.Left + rt.Width / 2f, rt.Top + rt.Height / 2f);
                    // The tick is built at 80% of the shorter side and moved so its origin lands
                    // on the region's centre. The stroke is an eighth of that side, at least 0.1,
                    // so a 40-unit box gets a 32-unit tick with a 5-unit pen.
                    using (GraphicsPath path = ItiShape.GetItiShapeGraphicsPath(ItiKindShape.check1, new SizeF(fSide * 0.8f, fSide * 0.8f), 0, 0))
                    using (Matrix mtx = new Matrix())
                    using (Pen pen = new Pen(Color.Black, Math.Max(0.1f, fSide / 8f)))
                    {
                        pen.StartCap = pen.EndCap = LineCap.Round;
                        pen.LineJoin = LineJoin.Round;
                        mtx.Translate(c.X, c.Y);
                        path.Transform(mtx);
                        graphics.DrawPath(pen, path);
                    }
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
            finally
            {
                // Restores the graphics state that BeginObjectDraw saved, even after an exception,
                // so the next object is not drawn with this one's transform or smoothing.
                graphics.EndContainer(gc);
            }
        }
    }
}
