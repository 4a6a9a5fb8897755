using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.Objects;
using FarPoint.Win.Spread;

namespace Evsavo
{
    /// <summary>
    /// The table pane's jobs the menus and tool strips call: the formula sheet, zoom steps,
    /// clearing the table, the table in its own window, the table named on the command line and
    /// printing the table.
    /// </summary>
    internal partial class MainFrame
    {
        #region Fields

        /// <summary>
        /// The cell whose edit runs and its value before (fpSpread_EditModeOn/Off); -1: none.
        /// </summary>
        private int m_nEditRow = -1;
        private int m_nEditColumn = -1;
        private object m_objEditValue;

        /// <summary>
        /// The size of the column or row whose border is dragged, before the drag; -1: none.
        /// </summary>
        private int m_nSizeBefore = -1;

        private PrintDocument m_printTableDocument;

        /// <summary>
        /// The pages of the table print run: the first and the end (exclusive) row and column of
        /// each, in print order (down, then across), and the page printed next.
        /// </summary>
        private List<Rectangle> m_listTablePages;
        private int m_nTablePageNow;
        private int m_nTablePageEnd;

        #endregion

        #region Formula sheet

        /// <summary>
        /// Puts every text's value (the number without its format, or the text) at row Index - 1,
        /// column 500 of the formula sheet, then every text's formula at its cell (column 499 for
        /// the texts of a label table). Setting a formula computes it and the sheet's CellChanged
        /// (fpSheetFormula_CellChanged) shows the result in the text.
        /// </summary>
        private void RefreshFormulaSheet()
        {
            SheetView sheet = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : SheetForFormula;
            if (sheet == null || Document == null)
                return;
            List<ItiRect> rects = new List<ItiRect>();
            CollectTexts(Document.m_listObjects, rects, new HashSet<ItiDrawObject>());
            foreach (ItiRect rect in rects)
            {
                if (rect.Index < 1 || rect.Index > sheet.RowCount || rect.IsInLabelTable || rect.TextMode == ItiRectTextMode.Formula)
                    continue;
                string value = (rect.TextMode == ItiRectTextMode.Date || rect.m_strNumerical == "") ? rect.Text : rect.m_strNumerical;
                try
                {
                    if (sheet.GetFormula(rect.Index - 1, 500) != "" || Convert.ToString(sheet.GetValue(rect.Index - 1, 500)) != value)
                        sheet.SetValue(rect.Index - 1, 500, value);
                }
                catch (Exception ex)
                {
                    // A formula reading the value could not show its result.
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
            foreach (ItiRect rect in rects)
            {
                if (rect.Index < 1 || rect.Index > sheet.RowCount || rect.TextMode != ItiRectTextMode.Formula)
                    continue;
                int nColumn = rect.IsInLabelTable ? 499 : 500;
                try
                {
                    sheet.SetFormula(rect.Index - 1, nColumn, SheetFormulaOf(rect.Formula));
                }
                catch (FormatException)
                {
                    // A formula the sheet cannot read shows nothing.
                    sheet.SetValue(rect.Index - 1, nColumn, "#VALUE!");
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
        }

        private static void CollectTexts(List<ItiDrawObject> list, List<ItiRect> rects, HashSet<ItiDrawObject> seen)
        {
            foreach (ItiDrawObject obj in list)
            {
                if (!seen.Add(obj))
                    continue;
                if (obj is ItiRect)
                    rects.Add((ItiRect)obj);
                else if (obj is ItiGroup)
                    CollectTexts(((ItiGroup)obj).m_listGroupObject, rects, seen);
                else if (obj is ItiLabelTable)
                    CollectTexts(new List<ItiDrawObject>(((ItiLabelTable)obj).m_listRects), rects, seen);
            }
        }

        /// <summary>
        /// A text's stored formula (as the text sheet makes it) in the formula sheet's words: a
        /// text "nX" is the cell of the text with Index X (row X of column 500, "SG"), a table
        /// cell "tA1" is the cell A1; in quoted text the escape marks become their characters,
        /// but for the double quote, which the result keeps marked.
        /// </summary>
        internal static string SheetFormulaOf(string strFormula)
        {
            StringBuilder sb = new StringBuilder();
            string strTextColumn = ColumnLettersOf(500);
            int i = 0;
            while (i < strFormula.Length)
            {
                char ch = strFormula[i];
                if (ch == '"' || ch == '\'')
                {
                    int nEnd = strFormula.IndexOf(ch, i + 1);
                    if (nEnd < 0)
                        nEnd = strFormula.Length - 1;
                    string strText = strFormula.Substring(i + 1, Math.Max(0, nEnd - i - 1))
                        .Replace("^þ^", "\n").Replace("^ý^", "\\").Replace("^ü^", ch == '\'' ? "''" : "'");
                    sb.Append(ch).Append(strText).Append(ch);
                    i = nEnd + 1;
                }
                else if (char.IsLetter(ch))
                {
                    int nStart = i;
                    while (i < strFormula.Length && (char.IsLetterOrDigit(strFormula[i]) || strFormula[i] == '_'))
                        i++;
                    string strName = strFormula.Substring(nStart, i - nStart);
                    int n;
                    if (strName.Length > 1 && strName[0] == 'n' && int.TryParse(strName.Substring(1), NumberStyles.None, CultureInfo.InvariantCulture, out n))
                        sb.Append(strTextColumn).Append(n);
                    else if (strName.Length > 2 && strName[0] == 't' && char.IsUpper(strName[1]))
                        sb.Append(strName.Substring(1));
                    else
                        sb.Append(strName);
                }
                else
                {
                    sb.Append(ch);
                    i++;
                }
            }
            return sb.ToString();
        }

        private static string ColumnLettersOf(int column)
        {
            string s = "";
            for (int n = column + 1; n > 0; n = (n - 1) / 26)
                s = (char)('A' + (n - 1) % 26) + s;
            return s;
        }

        #endregion

        #region Zoom steps

        /// <summary>
        /// Zooms the table to the next step of the zoom list above (nStep 1) or below (-1) the
        /// zoom shown, as choosing it in the zoom box does.
        /// </summary>
        private void StepTableZoom(int nStep)
        {
            if (Document == null || SpreadMain.ActiveSheet == null)
                return;
            int nNow = (int)Math.Round(SpreadMain.ActiveSheet.ZoomFactor * 100);
            int[] list = ItiTableView.m_nlistZoomTable;
            int nIdx = nStep > 0 ? Array.FindIndex(list, z => z > nNow) : Array.FindLastIndex(list, z => z < nNow);
            if (nIdx < 0)
                return;
            if (ToolTableZoom.SelectedIndex != nIdx)
                ToolTableZoom.SelectedIndex = nIdx;
            else
                toolStripComboBoxTableZoom_SelectedIndexChanged(ToolTableZoom, EventArgs.Empty);
        }

        /// <summary>
        /// The step of the zoom list nearest to a zoom in percent.
        /// </summary>
        private static int NearestTableZoomStep(float fPercent)
        {
            int[] list = ItiTableView.m_nlistZoomTable;
            int nBest = 0;
            for (int i = 1; i < list.Length; i++)
            {
                if (Math.Abs(list[i] - fPercent) < Math.Abs(list[nBest] - fPercent))
                    nBest = i;
            }
            return nBest;
        }

        #endregion

        #region Clearing the table

        /// <summary>
        /// The page has no table again (as a new page): the sheet leaves the pane and the table
        /// starts anew, keeping only the Enter direction and the separator setting. A table link
        /// or label table, which needs the table, is removed first after asking; false when that
        /// was refused.
        /// </summary>
        private bool InitTable()
        {
            ItiDrawObject drawObject = isTableOrLabelObjectExist(true);
            if (drawObject != null)
            {
                string strWarn = drawObject is ItiLabelTable
                    ? "表データを初期化するため、ラベル表オブジェクトを削除します。よろしいですか？"
                    : "表データを初期化するため、表リンクオブジェクトを削除します。よろしいですか？";
                if (MessageBox.Show(strWarn, Application.ProductName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                    return false;
                RemoveTableObject(drawObject);
            }
            ItiTable old = Document.m_itiTable;
            SpreadMain.EditMode = false;
            Document.m_itiTable = new ItiTable();
            Document.m_itiTable.m_enterAction = old.m_enterAction;
            Document.m_itiTable.m_bSetSeperator = old.m_bSetSeperator;
            SpreadMain.Sheets.Clear();
            SpreadMain.Visible = false;
            if (Document.BackgroundImage != null)
                _iti6document.IsModified = true;
            ShowProperty();
            Workspace.Invalidate();
            UpdateToolStrip();
            return true;
        }

        #endregion

        #region The table in its own window

        /// <summary>
        /// Moves the page's table pane (the table tool strip and the sheet) into an ItiTblDlgFrame
        /// at the pane's place and closes the pane; closing the window puts them back.
        /// </summary>
        private void UndockTable()
        {
            ItiFpSpread spread = SpreadMain;
            CustomToolStrip strip = ToolTable;
            CustomSplitConatiner container = ContainerAll;
            Control panel = spread != null ? spread.Parent : null;
            if (panel == null || container == null)
                return;
            ItiTblDlgFrame frame = new ItiTblDlgFrame();
            Rectangle rc = panel.RectangleToScreen(panel.ClientRectangle);
            frame.StartPosition = FormStartPosition.Manual;
            frame.Location = rc.Location;
            frame.Size = new Size(Math.Max(360, rc.Width), Math.Max(240, rc.Height));
            if (CurrentSheet != null && CurrentSheet.Title != "")
                frame.Text = "表データ - " + CurrentSheet.Title;
            panel.Controls.Remove(spread);
            panel.Controls.Remove(strip);
            frame.Controls.Add(spread);
            frame.Controls.Add(strip);
            container.Panel2Collapsed = true;
            // When the main window closes, the window closes and gives the pane back to its page
            // first (the page's controls are disposed with the main window).
            FormClosedEventHandler mainClosed = (s, e) =>
            {
                if (!frame.IsDisposed)
                    frame.Close();
            };
            FormClosed += mainClosed;
            frame.FormClosed += delegate
            {
                FormClosed -= mainClosed;
                DockTable(frame, spread, strip, panel, container);
            };
            frame.Show(this);
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        /// <summary>
        /// Puts the table pane back from its window into the page it came from.
        /// </summary>
        private void DockTable(Form frame, ItiFpSpread spread, CustomToolStrip strip, Control panel, CustomSplitConatiner container)
        {
            frame.Controls.Remove(spread);
            frame.Controls.Remove(strip);
            if (panel.IsDisposed || container.IsDisposed)
            {
                // The page was closed while its table had a window of its own.
                spread.Dispose();
                strip.Dispose();
                return;
            }
            panel.Controls.Add(spread);
            panel.Controls.SetChildIndex(spread, 0);
            panel.Controls.Add(strip);
            panel.Controls.SetChildIndex(strip, 1);
            container.Panel2Collapsed = false;
            if (IsDisposed || Disposing)
                return;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        #endregion

        #region The table named on the command line

        /// <summary>
        /// Opens the table file named as the program's second argument (ItiApp.TableName) into
        /// the current page, without messages; the document named first is open by then.
        /// </summary>
        public void OpenCommandLineTable()
        {
            if (string.IsNullOrEmpty(ItiApp.TableName) || Document == null || Document.m_itiTable == null)
                return;
            if (!Document.m_itiTable.OpenTable(ItiApp.TableName, true))
            {
                ItiApp.WriteBJYLogFile("The table file " + ItiApp.TableName + " could not be read.");
                return;
            }
            ItiRegistry.AutoValue.PreviousTablePath = ItiApp.TableName;
            ShowTablePane();
            ToolTableZoom.Text = Convert.ToString(Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor * 100)) + "%";
            ToolTableTrackerBar.BarControl.Value = Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor * 100);
            RefreshObjects(false);
            UpdateToolStrip();
        }

        #endregion

        #region Printing the table

        /// <summary>
        /// The print job of the table (its printer and page settings stay for the run of the
        /// program): the sheet's cells at their size, with the column and row headers on every
        /// page, as many pages down and across as the table needs.
        /// </summary>
        internal PrintDocument TablePrintDocument
        {
            get
            {
                if (m_printTableDocument == null)
                {
                    m_printTableDocument = new PrintDocument();
                    m_printTableDocument.DocumentName = "表データ";
                    m_printTableDocument.BeginPrint += printTableDocument_BeginPrint;
                    m_printTableDocument.PrintPage += printTableDocument_PrintPage;
                    m_printTableDocument.EndPrint += printTableDocument_EndPrint;
                }
                return m_printTableDocument;
            }
        }

        /// <summary>
        /// Prints the table after the print dialog, or shows its print preview.
        /// </summary>
        private void PrintTable(bool bPreview)
        {
            if (Document == null || Document.m_itiTable == null || Document.m_itiTable.m_sheet == null || SpreadMain.ActiveSheet == null)
                return;
            SpreadMain.EditMode = false;
            // The document's own controller comes back after each run: Mono's preview leaves its
            // preview controller on the document and Mono's print dialog wraps the controller in
            // its status one, so a print after a preview went into the preview, and a preview
            // after a print went to the printer.
            PrintController controller = TablePrintDocument.PrintController;
            try
            {
                if (bPreview)
                {
                    bIsTablePreview = true;
                    using (PrintPreviewDialog dlg = new PrintPreviewDialog())
                    {
                        dlg.Document = TablePrintDocument;
                        dlg.Text = "表データの印刷プレビュー";
                        dlg.Size = new Size(Math.Max(640, Width * 3 / 4), Math.Max(480, Height * 3 / 4));
                        dlg.StartPosition = FormStartPosition.CenterParent;
                        dlg.ShowDialog(this);
                    }
                }
                else
                {
                    // The dialog offers the table's pages for a range.
                    PrinterSettings settings = TablePrintDocument.PrinterSettings;
                    int nPages = TablePageCount(SpreadMain.ActiveSheet, TablePrintDocument.DefaultPageSettings);
                    settings.MinimumPage = 1;
                    settings.MaximumPage = nPages;
                    settings.FromPage = 1;
                    settings.ToPage = nPages;
                    using (PrintDialog dlg = new PrintDialog())
                    {
                        dlg.Document = TablePrintDocument;
                        dlg.AllowSomePages = true;
                        dlg.UseEXDialog = true;
                        if (dlg.ShowDialog(this) != DialogResult.OK)
                            return;
                    }
                    TablePrintDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
                MessageBox.Show(ex.Message, Application.ProductName);
            }
            finally
            {
                bIsTablePreview = false;
                TablePrintDocument.PrintController = controller;
            }
        }

        /// <summary>
        /// The sheet as it is now goes into SpreadForPrint; edits made while the job runs do not
        /// reach the pages.
        /// </summary>
        private void printTableDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            SpreadForPrint.Sheets.Clear();
            SpreadForPrint.Sheets.Add(SpreadMain.ActiveSheet.Clone());
            m_listTablePages = null;
        }

        private void printTableDocument_EndPrint(object sender, PrintEventArgs e)
        {
            SpreadForPrint.Sheets.Clear();
            m_listTablePages = null;
        }

        private const float TABLE_PRINT_SCALE = 100f / 96f;

        /// <summary>
        /// Mono's printing surface misplaces text under page units, so there a page is drawn into
        /// a bitmap of the paper first.
        /// </summary>
        private static readonly bool s_bTablePrintThroughBitmap = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// The paper (hundredths of an inch, turned for landscape: Mono keeps its bounds upright)
        /// and the area inside its margins.
        /// </summary>
        private static Rectangle TablePrintArea(PageSettings ps, out Size szPaper)
        {
            szPaper = new Size(ps.PaperSize.Width, ps.PaperSize.Height);
            if (ps.Landscape)
                szPaper = new Size(szPaper.Height, szPaper.Width);
            Margins m = ps.Margins;
            return Rectangle.FromLTRB(m.Left, m.Top, Math.Max(m.Left + 1, szPaper.Width - m.Right), Math.Max(m.Top + 1, szPaper.Height - m.Bottom));
        }

        private Font TablePrintFont()
        {
            return new Font(SpreadMain.Font.FontFamily, 9f);
        }

        /// <summary>
        /// The pages of the sheet in a printable area (hundredths of an inch), measured with g
        /// in those units, and the row header's width there.
        /// </summary>
        private List<Rectangle> LayoutTablePages(Graphics g, SheetView sheet, Rectangle bounds, Font font, out float fRowHeader)
        {
            fRowHeader = g.MeasureString(sheet.RowCount.ToString(CultureInfo.InvariantCulture) + "0", font).Width;
            float fColumnHeader = 22 * TABLE_PRINT_SCALE * sheet.ColumnHeaderRowCount;
            return TablePages(sheet, bounds.Width - fRowHeader, bounds.Height - fColumnHeader - font.Height, TABLE_PRINT_SCALE);
        }

        /// <summary>
        /// A graphics on a small bitmap that measures in hundredths of an inch.
        /// </summary>
        private static Graphics MeasuringGraphics(Bitmap bmp)
        {
            Graphics g = Graphics.FromImage(bmp);
            // Through a transform, as Mono's graphics draw nothing under the Inch unit.
            g.PageUnit = GraphicsUnit.Pixel;
            g.ScaleTransform(g.DpiX / 100f, g.DpiY / 100f);
            return g;
        }

        /// <summary>
        /// How many pages the sheet prints on with the page settings.
        /// </summary>
        private int TablePageCount(SheetView sheet, PageSettings ps)
        {
            Size szPaper;
            Rectangle bounds = TablePrintArea(ps, out szPaper);
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = MeasuringGraphics(bmp))
            using (Font font = TablePrintFont())
            {
                float fRowHeader;
                return LayoutTablePages(g, sheet, bounds, font, out fRowHeader).Count;
            }
        }

        /// <summary>
        /// Splits the sheet into pages: columns and rows are taken while they fit the printable
        /// area beside the row header and under the column header (each page takes at least one).
        /// </summary>
        private List<Rectangle> TablePages(SheetView sheet, float fWidth, float fHeight, float fScale)
        {
            List<int> columnStarts = Splits(sheet.ColumnCount, c => sheet.GetColumnWidth(c) * fScale, fWidth);
            List<int> rowStarts = Splits(sheet.RowCount, r => sheet.GetRowHeight(r) * fScale, fHeight);
            List<Rectangle> pages = new List<Rectangle>();
            for (int i = 0; i + 1 < columnStarts.Count; i++)
            {
                for (int j = 0; j + 1 < rowStarts.Count; j++)
                    pages.Add(Rectangle.FromLTRB(columnStarts[i], rowStarts[j], columnStarts[i + 1], rowStarts[j + 1]));
            }
            if (pages.Count == 0)
                pages.Add(Rectangle.FromLTRB(0, 0, sheet.ColumnCount, sheet.RowCount));
            return pages;
        }

        private static List<int> Splits(int nCount, Func<int, float> size, float fRoom)
        {
            List<int> starts = new List<int>();
            starts.Add(0);
            float fUsed = 0;
            for (int i = 0; i < nCount; i++)
            {
                float f = size(i);
                if (fUsed > 0 && fUsed + f > fRoom)
                {
                    starts.Add(i);
                    fUsed = 0;
                }
                fUsed += f;
            }
            if (nCount > 0)
                starts.Add(nCount);
            return starts;
        }

        /// <summary>
        /// Prints the next page of the run: the layout is made at the first page, a range of
        /// pages chosen in the print dialog is kept to.
        /// </summary>
        private void printTableDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            SheetView sheet = SpreadForPrint.ActiveSheet;
            if (sheet == null)
            {
                e.HasMorePages = false;
                return;
            }
            Size szPaper;
            Rectangle bounds = TablePrintArea(e.PageSettings, out szPaper);
            if (m_listTablePages == null)
            {
                using (Bitmap bmp = new Bitmap(1, 1))
                using (Graphics g = MeasuringGraphics(bmp))
                using (Font font = TablePrintFont())
                {
                    float fRowHeader;
                    m_listTablePages = LayoutTablePages(g, sheet, bounds, font, out fRowHeader);
                }
                m_nPrintTablePages = m_listTablePages.Count;
                PrinterSettings ps = e.PageSettings.PrinterSettings;
                bool bSome = !bIsTablePreview && ps.PrintRange == PrintRange.SomePages;
                m_nTablePageNow = bSome ? Math.Max(0, ps.FromPage - 1) : 0;
                m_nTablePageEnd = bSome ? Math.Min(m_nPrintTablePages, Math.Max(ps.ToPage, ps.FromPage)) : m_nPrintTablePages;
            }
            if (m_nTablePageNow >= m_listTablePages.Count)
            {
                e.HasMorePages = false;
                return;
            }
            float fHardX = e.PageSettings.HardMarginX, fHardY = e.PageSettings.HardMarginY;
            if (!s_bTablePrintThroughBitmap)
            {
                // The printer's drawing starts at its hard margins.
                e.Graphics.TranslateTransform(-fHardX, -fHardY);
                DrawTablePage(e.Graphics, sheet, bounds, m_listTablePages[m_nTablePageNow]);
            }
            else
            {
                float fDpiX = Math.Min(e.Graphics.DpiX, 300f), fDpiY = Math.Min(e.Graphics.DpiY, 300f);
                using (Bitmap bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(szPaper.Width * fDpiX / 100f)), Math.Max(1, (int)Math.Ceiling(szPaper.Height * fDpiY / 100f))))
                {
                    bmp.SetResolution(fDpiX, fDpiY);
                    using (Graphics g = MeasuringGraphics(bmp))
                    {
                        g.Clear(Color.White);
                        g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        DrawTablePage(g, sheet, bounds, m_listTablePages[m_nTablePageNow]);
                    }
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.DrawImage(bmp, -fHardX * e.Graphics.DpiX / 100f, -fHardY * e.Graphics.DpiY / 100f,
                        bmp.Width * e.Graphics.DpiX / fDpiX, bmp.Height * e.Graphics.DpiY / fDpiY);
                }
            }
            m_nTablePageNow++;
            e.HasMorePages = m_nTablePageNow < m_nTablePageEnd;
            if (!e.HasMorePages)
                m_listTablePages = null;
        }

        /// <summary>
        /// Draws a page of the table in hundredths of an inch of the paper. Sizes are the
        /// sheet's (screen pixels at 100%); the column and row headers are on every page, the
        /// check column shows its boxes and the page number goes under the table.
        /// </summary>
        private void DrawTablePage(Graphics g, SheetView sheet, Rectangle bounds, Rectangle page)
        {
            const float fScale = TABLE_PRINT_SCALE;
            using (Font font = TablePrintFont())
            using (Pen penGrid = new Pen(Color.Gray, 1f))
            using (StringFormat sfCenter = new StringFormat(StringFormatFlags.NoWrap))
            {
                sfCenter.Alignment = StringAlignment.Center;
                sfCenter.LineAlignment = StringAlignment.Center;
                sfCenter.Trimming = StringTrimming.EllipsisCharacter;
                float fHeaderRow = 22 * fScale;
                float fRowHeader;
                LayoutTablePages(g, sheet, bounds, font, out fRowHeader);
                float fColumnHeader = fHeaderRow * sheet.ColumnHeaderRowCount;

                // Column header rows.
                float x = bounds.Left + fRowHeader;
                for (int c = page.Left; c < page.Right; c++)
                {
                    float w = sheet.GetColumnWidth(c) * fScale;
                    for (int h = 0; h < sheet.ColumnHeaderRowCount; h++)
                    {
                        RectangleF cell = new RectangleF(x, bounds.Top + h * fHeaderRow, w, fHeaderRow);
                        g.FillRectangle(Brushes.Gainsboro, cell);
                        g.DrawRectangle(penGrid, cell.X, cell.Y, cell.Width, cell.Height);
                        g.DrawString(sheet.ColumnHeader.Cells[h, c].Text, font, Brushes.Black, cell, sfCenter);
                    }
                    x += w;
                }
                g.FillRectangle(Brushes.Gainsboro, bounds.Left, bounds.Top, fRowHeader, fColumnHeader);
                g.DrawRectangle(penGrid, bounds.Left, bounds.Top, fRowHeader, fColumnHeader);

                // Rows: the row number, then the cells.
                float y = bounds.Top + fColumnHeader;
                for (int r = page.Top; r < page.Bottom; r++)
                {
                    float hgt = sheet.GetRowHeight(r) * fScale;
                    RectangleF head = new RectangleF(bounds.Left, y, fRowHeader, hgt);
                    g.FillRectangle(Brushes.Gainsboro, head);
                    g.DrawRectangle(penGrid, head.X, head.Y, head.Width, head.Height);
                    g.DrawString((r + 1).ToString(CultureInfo.InvariantCulture), font, Brushes.Black, head, sfCenter);
                    x = bounds.Left + fRowHeader;
                    for (int c = page.Left; c < page.Right; c++)
                    {
                        float w = sheet.GetColumnWidth(c) * fScale;
                        RectangleF cell = new RectangleF(x, y, w, hgt);
                        g.DrawRectangle(penGrid, cell.X, cell.Y, cell.Width, cell.Height);
                        DrawTableCell(g, sheet, r, c, cell, font);
                        x += w;
                    }
                    y += hgt;
                }
                g.DrawString(string.Format("{0} / {1}", m_nTablePageNow + 1, m_nPrintTablePages), font, Brushes.Black,
                    new RectangleF(bounds.Left, bounds.Bottom - font.Height, bounds.Width, font.Height), sfCenter);
            }
        }

        private static void DrawTableCell(Graphics g, SheetView sheet, int r, int c, RectangleF cell, Font font)
        {
            object value = sheet.GetValue(r, c);
            if (value == null)
                return;
            if (value is bool)
            {
                float f = Math.Min(12f, Math.Min(cell.Width, cell.Height) - 4f);
                if (f < 4f)
                    return;
                RectangleF box = new RectangleF(cell.X + (cell.Width - f) / 2, cell.Y + (cell.Height - f) / 2, f, f);
                g.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
                if ((bool)value)
                {
                    using (Pen pen = new Pen(Color.Black, 1.5f))
                        g.DrawLines(pen, new PointF[] {
                            new PointF(box.Left + f * 0.2f, box.Top + f * 0.5f),
                            new PointF(box.Left + f * 0.42f, box.Top + f * 0.75f),
                            new PointF(box.Left + f * 0.8f, box.Top + f * 0.25f) });
                }
                return;
            }
            string strText = sheet.Cells[r, c].Text;
            bool bNumber = value is double || value is int || value is decimal || value is float || value is long;
            using (StringFormat sf = new StringFormat(strText.IndexOf('\n') >= 0 ? 0 : StringFormatFlags.NoWrap))
            {
                sf.Alignment = bNumber ? StringAlignment.Far : StringAlignment.Near;
                sf.LineAlignment = strText.IndexOf('\n') >= 0 ? StringAlignment.Near : StringAlignment.Center;
                sf.Trimming = StringTrimming.EllipsisCharacter;
                RectangleF inner = RectangleF.Inflate(cell, -2f, -1f);
                g.DrawString(strText, font, Brushes.Black, inner, sf);
            }
        }

        #endregion
    }
}
