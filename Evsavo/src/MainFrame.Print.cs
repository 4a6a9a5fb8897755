using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using Evsavo.Objects;
using Evsavo.PropSheet.Commons;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Evsavo
{
    /// <summary>
    /// Printing and export: the objects (and, when asked, the background) printed onto the paper
    /// form in the printer, one page per document, or in book mode one page per checked table row;
    /// the preview, the printer setup, the position adjustment, and the page saved as an image or a
    /// PDF.
    /// </summary>
    internal partial class MainFrame
    {
        #region Print pages

        /// <summary>
        /// The pages of the print job under way, in order: X is the document (tab) index, Y the
        /// table row the page prints in book mode, -1 for the document as it is. nNowPage is the
        /// next one to print.
        /// </summary>
        private List<Point> m_listPrintPages = new List<Point>();

        /// <summary>
        /// Mono's printing surface puts text at the wrong place under page units and transforms,
        /// so there a page is drawn into a bitmap at the printer's resolution first.
        /// </summary>
        private static readonly bool s_bPrintThroughBitmap = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// The print pages of the given documents. A document without a background prints nothing
        /// (Paint draws nothing without it); one in book mode prints a page for every table row
        /// whose check column is on.
        /// </summary>
        internal List<Point> GetPrintPages(IEnumerable<int> documents)
        {
            List<Point> pages = new List<Point>();
            foreach (int nDocument in documents)
            {
                ItiDocument doc = _iti6document.m_listDocument[nDocument];
                if (doc.BackgroundImage == null)
                    continue;
                SheetView sheet = doc.m_itiTable != null ? doc.m_itiTable.m_sheet : null;
                if (!doc.m_bIsBookPrintMode || sheet == null)
                {
                    pages.Add(new Point(nDocument, -1));
                    continue;
                }
                for (int nRow = 0; nRow < sheet.RowCount; nRow++)
                {
                    if (Equals(sheet.GetValue(nRow, 0), true))
                        pages.Add(new Point(nDocument, nRow));
                }
            }
            return pages;
        }

        /// <summary>
        /// Makes the print page's document the current one for the drawing (its view, document and
        /// table pane), in book mode with the objects bound to the page's row through
        /// RefreshObjects(true); then puts back the current page, the active row and the objects'
        /// own rows.
        /// </summary>
        internal void DrawPrintPage(Point page, Action<ItiObjectView> draw)
        {
            int nCurrentPage = CurrentPage;
            bool bOnlyContentsSaved = bOnlyContents;
            CurrentPage = page.X;
            SheetView sheet = page.Y >= 0 ? Document.m_itiTable.m_sheet : null;
            int nActiveRow = 0;
            List<KeyValuePair<ItiDrawObject, int>> listRows = null;
            try
            {
                if (sheet != null)
                {
                    listRows = GetObjectRows();
                    nActiveRow = sheet.ActiveRowIndex;
                    sheet.ActiveRowIndex = page.Y;
                    bOnlyContents = false;
                }
                RefreshObjects(true);
                draw(View);
            }
            finally
            {
                if (sheet != null)
                {
                    sheet.ActiveRowIndex = nActiveRow;
                    bOnlyContents = bOnlyContentsSaved;
                    foreach (KeyValuePair<ItiDrawObject, int> row in listRows)
                        SetObjectRow(row.Key, row.Value);
                }
                RefreshObjects(false);
                CurrentPage = nCurrentPage;
            }
        }

        /// <summary>
        /// The table rows the objects RefreshObjects binds (top level and group members) show now.
        /// </summary>
        private List<KeyValuePair<ItiDrawObject, int>> GetObjectRows()
        {
            List<KeyValuePair<ItiDrawObject, int>> list = new List<KeyValuePair<ItiDrawObject, int>>();
            List<ItiDrawObject> objects = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                objects.Add(obj);
                if (obj is ItiGroup)
                    objects.AddRange(((ItiGroup)obj).m_listGroupObject);
            }
            foreach (ItiDrawObject obj in objects)
            {
                if (obj is ItiRect)
                    list.Add(new KeyValuePair<ItiDrawObject, int>(obj, ((ItiRect)obj).TableRowIndex));
                else if (obj is ItiCheck)
                    list.Add(new KeyValuePair<ItiDrawObject, int>(obj, ((ItiCheck)obj).TableRowIndex));
                else if (obj is ItiTableLink)
                    list.Add(new KeyValuePair<ItiDrawObject, int>(obj, ((ItiTableLink)obj).BeginRow));
                else if (obj is ItiLabelTable)
                    list.Add(new KeyValuePair<ItiDrawObject, int>(obj, ((ItiLabelTable)obj).BeginRow));
            }
            return list;
        }

        private static void SetObjectRow(ItiDrawObject obj, int nRow)
        {
            if (obj is ItiRect)
                ((ItiRect)obj).TableRowIndex = nRow;
            else if (obj is ItiCheck)
                ((ItiCheck)obj).TableRowIndex = nRow;
            else if (obj is ItiTableLink)
                ((ItiTableLink)obj).BeginRow = nRow;
            else if (obj is ItiLabelTable)
                ((ItiLabelTable)obj).BeginRow = nRow;
        }

        /// <summary>
        /// The document's paper in hundredths of an inch, turned for landscape.
        /// </summary>
        internal static SizeF GetPaperSize(ItiDocument doc)
        {
            if (doc.m_bPrintPortrait)
                return new SizeF(doc.m_PaperSize.Width, doc.m_PaperSize.Height);
            return new SizeF(doc.m_PaperSize.Height, doc.m_PaperSize.Width);
        }

        /// <summary>
        /// The printed page as a white bitmap of the paper (szPaper, in hundredths of an inch) at
        /// the given resolution, with what Paint prints on it.
        /// </summary>
        internal Bitmap RenderPrintPage(ItiObjectView view, SizeF szPaper, float fDpiX, float fDpiY, PointF ptMargin, bool bPDF)
        {
            Bitmap bitmap = new Bitmap(Math.Max(1, (int)Math.Ceiling(szPaper.Width * fDpiX / 100f)), Math.Max(1, (int)Math.Ceiling(szPaper.Height * fDpiY / 100f)), PixelFormat.Format24bppRgb);
            bitmap.SetResolution(fDpiX, fDpiY);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                view.Paint(printDocument, graphics, true, bPDF, ptMargin, view.Document.m_ptfPrintOffset);
            }
            return bitmap;
        }

        /// <summary>
        /// The print pages of the current document drawn at the given resolution (the preview, the
        /// image, the PDF and the adjustment dialog use them).
        /// </summary>
        internal List<Bitmap> RenderCurrentPages(float fDpiX, float fDpiY, bool bPDF, bool bFirstOnly)
        {
            List<Bitmap> list = new List<Bitmap>();
            foreach (Point page in GetPrintPages(new int[] { CurrentPage }))
            {
                DrawPrintPage(page, view => list.Add(RenderPrintPage(view, GetPaperSize(view.Document), fDpiX, fDpiY, PointF.Empty, bPDF)));
                if (bFirstOnly)
                    break;
            }
            return list;
        }

        /// <summary>
        /// The document's printer when it is installed, otherwise the default one, with the
        /// document's paper and orientation.
        /// </summary>
        private static void SetPrinter(PrintDocument pd, ItiDocument doc)
        {
            foreach (string strPrinter in PrinterSettings.InstalledPrinters)
            {
                if (strPrinter == doc.m_strPrinterName)
                {
                    pd.PrinterSettings.PrinterName = strPrinter;
                    break;
                }
            }
            pd.DefaultPageSettings.PaperSize = doc.m_PaperSize;
            pd.DefaultPageSettings.Landscape = !doc.m_bPrintPortrait;
        }

        /// <summary>
        /// Prints each document's pages as a job of its own, on that document's printer, paper and
        /// orientation (Mono's printing keeps the first page's for the whole job).
        /// </summary>
        internal void PrintPages(List<Point> pages)
        {
            if (pages.Count == 0)
                return;
            try
            {
                foreach (IGrouping<int, Point> document in pages.GroupBy(p => p.X))
                {
                    m_listPrintPages = document.ToList();
                    nNowPage = 0;
                    SetPrinter(printDocument, _iti6document.m_listDocument[document.Key]);
                    printDocument.DocumentName = Text;
                    printDocument.Print();
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                MessageBox.Show("印刷できませんでした。\n" + ex.Message, Application.ProductName);
            }
            finally
            {
                nNowPage = -1;
                Workspace.Invalidate();
            }
        }

        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (nNowPage < 0 || nNowPage >= m_listPrintPages.Count)
            {
                e.HasMorePages = false;
                return;
            }
            // The hard margins are where the printer's drawing starts, in hundredths of an inch.
            PointF ptMargin = new PointF(e.PageSettings.HardMarginX, e.PageSettings.HardMarginY);
            DrawPrintPage(m_listPrintPages[nNowPage], view =>
            {
                if (!s_bPrintThroughBitmap)
                {
                    view.Paint(printDocument, e.Graphics, true, false, ptMargin, view.Document.m_ptfPrintOffset);
                    return;
                }
                float fDpiX = Math.Min(e.Graphics.DpiX, 300f);
                float fDpiY = Math.Min(e.Graphics.DpiY, 300f);
                // Mono's PageBounds stays portrait in landscape: the paper is turned here.
                SizeF szPaper = new SizeF(e.PageSettings.PaperSize.Width, e.PageSettings.PaperSize.Height);
                if (e.PageSettings.Landscape)
                    szPaper = new SizeF(szPaper.Height, szPaper.Width);
                using (Bitmap bitmap = RenderPrintPage(view, szPaper, fDpiX, fDpiY, ptMargin, false))
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.DrawImage(bitmap, 0f, 0f, bitmap.Width * e.Graphics.DpiX / fDpiX, bitmap.Height * e.Graphics.DpiY / fDpiY);
                }
            });
            nNowPage++;
            e.HasMorePages = nNowPage < m_listPrintPages.Count;
        }

        #endregion

        #region Print menu

        /// <summary>
        /// Prints the current document (Ctrl+P, and the ribbon's print button).
        /// </summary>
        private void menuStripFilePrint_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            PrintPages(GetPrintPages(new int[] { CurrentPage }));
        }

        private void toolStripFilePrint_Click(object sender, EventArgs e)
        {
            menuStripFilePrint_Click(sender, e);
        }

        private void menuFilePrintAll_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            List<int> documents = new List<int>();
            for (int i = 0; i < _iti6document.DocumentCount; i++)
                documents.Add(i);
            PrintPages(GetPrintPages(documents));
        }

        /// <summary>
        /// Prints the documents ticked in a list of the tabs.
        /// </summary>
        private void menuFilePrintCustom_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            using (Form dlg = ItiApp.NewDialog("印刷する書類の選択", new Size(260, 300)))
            {
                CheckedListBox list = new CheckedListBox();
                list.CheckOnClick = true;
                list.Dock = DockStyle.Fill;
                for (int i = 0; i < tabControl.TabPages.Count; i++)
                    list.Items.Add(tabControl.TabPages[i].Title, i == CurrentPage);
                Button btnOK = new Button();
                btnOK.Text = "印刷";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.Dock = DockStyle.Bottom;
                Button btnCancel = new Button();
                btnCancel.Text = "キャンセル";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Dock = DockStyle.Bottom;
                dlg.Controls.Add(list);
                dlg.Controls.Add(btnOK);
                dlg.Controls.Add(btnCancel);
                dlg.AcceptButton = btnOK;
                dlg.CancelButton = btnCancel;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                List<int> documents = new List<int>();
                foreach (int i in list.CheckedIndices)
                    documents.Add(i);
                PrintPages(GetPrintPages(documents));
            }
        }

        /// <summary>
        /// Shows the current document's pages as they would print.
        /// </summary>
        private void menuFilePrintPreview_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            List<Bitmap> pages = RenderCurrentPages(100f, 100f, false, false);
            if (pages.Count == 0)
            {
                MessageBox.Show("印刷するページがありません。", Application.ProductName);
                return;
            }
            frmPreview.SetPages(pages);
            if (!frmPreview.Visible)
                frmPreview.Show(this);
            frmPreview.Activate();
        }

        /// <summary>
        /// Printing with the background on or off (UpdateToolStrip shows it).
        /// </summary>
        private void menuFilePrintWithBackground_Click(object sender, EventArgs e)
        {
            if (Document == null)
                return;
            Document.m_bPrintBackImage = !Document.m_bPrintBackImage;
            _iti6document.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>
        /// The printer, paper and orientation of the current document.
        /// </summary>
        private void menuFileSetUpPrint_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (PrintDocument pd = new PrintDocument())
            using (PageSetupDialog dlg = new PageSetupDialog())
            {
                SetPrinter(pd, Document);
                dlg.Document = pd;
                dlg.AllowMargins = false;
                dlg.AllowPrinter = true;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                // From the dialog's settings: after Printer... Mono's dialog keeps its edits in
                // page settings of its own instead of the document's.
                SetUpPrint(dlg.PrinterSettings.PrinterName, dlg.PageSettings.PaperSize, !dlg.PageSettings.Landscape);
            }
        }

        internal void SetUpPrint(string strPrinterName, PaperSize paperSize, bool bPortrait)
        {
            Document.m_strPrinterName = strPrinterName;
            Document.m_PaperSize = paperSize;
            Document.m_bPrintPortrait = bPortrait;
            View.ResetPrintArea();
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// The offset and scale of the print, in ConfirmPrint; its place and size are kept for the
        /// next time.
        /// </summary>
        private void menuFilePrintAdjust_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (ConfirmPrint dlg = new ConfirmPrint(Document, (int)_iti6document.m_enumUnit, RenderAdjustPage))
            {
                if (m_szPrinterOffsetWindow != Size.Empty)
                {
                    dlg.StartPosition = FormStartPosition.Manual;
                    dlg.Location = m_ptPrinterOffsetWindow;
                    dlg.Size = m_szPrinterOffsetWindow;
                }
                DialogResult result = dlg.ShowDialog(this);
                m_ptPrinterOffsetWindow = dlg.Location;
                m_szPrinterOffsetWindow = dlg.Size;
                if (result != DialogResult.OK)
                    return;
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// The first print page of the current document with its background, for the adjustment
        /// dialog, so the form shows where the print lands on the paper.
        /// </summary>
        internal Bitmap RenderAdjustPage(float fDpi)
        {
            bool bPrintBackImage = Document.m_bPrintBackImage;
            Document.m_bPrintBackImage = true;
            try
            {
                List<Bitmap> pages = RenderCurrentPages(fDpi, fDpi, false, true);
                return pages.Count > 0 ? pages[0] : null;
            }
            finally
            {
                Document.m_bPrintBackImage = bPrintBackImage;
            }
        }

        #endregion

        #region Export

        /// <summary>
        /// Saves the print result as an image at the background's resolution, in the format of the
        /// chosen extension.
        /// </summary>
        private void menuFileSaveToImage_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "印刷結果を画像で保存";
                dlg.Filter = "PNG (*.png)|*.png|JPEG (*.jpg)|*.jpg;*.jpeg|ビットマップ (*.bmp)|*.bmp|TIFF (*.tif)|*.tif;*.tiff|GIF (*.gif)|*.gif";
                dlg.FileName = Document.SheetName;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                SaveToImage(dlg.FileName);
            }
        }

        /// <summary>
        /// Writes the current document's print pages as images (file_2.png ... after the first
        /// when book mode gives more than one).
        /// </summary>
        internal bool SaveToImage(string strFileName)
        {
            try
            {
                List<Bitmap> pages = RenderCurrentPages(Document.BackgroundImage.HorizontalResolution, Document.BackgroundImage.VerticalResolution, false, false);
                ImageFormat format = GetImageFormat(Path.GetExtension(strFileName));
                for (int i = 0; i < pages.Count; i++)
                {
                    string strName = i == 0 ? strFileName : Path.Combine(Path.GetDirectoryName(Path.GetFullPath(strFileName)), Path.GetFileNameWithoutExtension(strFileName) + "_" + (i + 1) + Path.GetExtension(strFileName));
                    pages[i].Save(strName, format);
                    pages[i].Dispose();
                }
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                MessageBox.Show("画像を保存できませんでした。\n" + ex.Message, Application.ProductName);
                return false;
            }
        }

        internal static ImageFormat GetImageFormat(string strExtension)
        {
            switch (strExtension.ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return ImageFormat.Jpeg;
                case ".bmp":
                    return ImageFormat.Bmp;
                case ".tif":
                case ".tiff":
                    return ImageFormat.Tiff;
                case ".gif":
                    return ImageFormat.Gif;
                default:
                    return ImageFormat.Png;
            }
        }

        private void menuFileSaveToPDF_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "PDF形式で保存";
                dlg.Filter = "PDF (*.pdf)|*.pdf";
                dlg.DefaultExt = "pdf";
                dlg.FileName = Document.SheetName;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                SaveToPDF(dlg.FileName);
            }
        }

        /// <summary>
        /// Writes every print page of the current document to a PDF: each page drawn through Paint
        /// (bPDF) at the background's resolution and placed over the whole paper.
        /// </summary>
        internal bool SaveToPDF(string strFileName)
        {
            try
            {
                SizeF szPaper = GetPaperSize(Document);
                List<Bitmap> pages = RenderCurrentPages(Document.BackgroundImage.HorizontalResolution, Document.BackgroundImage.VerticalResolution, true, false);
                using (PdfDocument pdf = new PdfDocument())
                {
                    foreach (Bitmap bitmap in pages)
                    {
                        PdfPage page = pdf.AddPage();
                        page.Width = XUnit.FromPoint(szPaper.Width * 0.72);
                        page.Height = XUnit.FromPoint(szPaper.Height * 0.72);
                        using (MemoryStream ms = new MemoryStream())
                        {
                            bitmap.Save(ms, ImageFormat.Png);
                            bitmap.Dispose();
                            ms.Position = 0;
                            using (XGraphics gfx = XGraphics.FromPdfPage(page))
                            using (XImage image = XImage.FromStream(ms))
                            {
                                gfx.DrawImage(image, 0, 0, page.Width.Point, page.Height.Point);
                            }
                        }
                    }
                    pdf.Save(strFileName);
                }
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                MessageBox.Show("PDFを保存できませんでした。\n" + ex.Message, Application.ProductName);
                return false;
            }
        }

        #endregion

        #region Preview window

        /// <summary>
        /// The preview window is dragged by its body.
        /// </summary>
        private void frmPreview_MouseDown(object sender, MouseEventArgs e)
        {
            m_ptButtonPos = e.Location;
        }

        private void frmPreview_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            Point pt = Cursor.Position;
            frmPreview.Location = new Point(pt.X - m_ptButtonPos.X, pt.Y - m_ptButtonPos.Y);
        }

        #endregion
    }
}
