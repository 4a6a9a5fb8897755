/*
 * Exercises printing, print preview, printer setup and export to image and PDF through the main
 * window. Start builds a document whose background form has a black square and whose page has a
 * filled black shape. Each rendered page is then checked by sampling pixel brightness at the
 * square or the shape. Print jobs go through a PreviewPrintController set on the window's
 * printDocument, so the pages stay in memory as images. Private menu handlers are called by
 * reflection, and registry values and temporary files are restored or deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evsavo.Objects;
using Evsavo.PropSheet.Commons;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// Printing and export. The printer is CUPS's cups-pdf (.ci/run sets it up); the
    /// print jobs are caught with a PreviewPrintController.
    /// </summary>
    public class PrintJobsTests
    {
        /// <summary>
        /// The main window with a paper form of 300 x 300 pixels at 100 dpi (a black square at
        /// 100..110 in it) and a filled black shape at 200..220 on it.
        /// </summary>
        private static MainFrame Start()
        {
            MainFrame frame = TestApp.Start();
            SetForm(frame.Document);
            ItiShape shape = new ItiShape(frame.Document);
            shape.Region = new RectangleF(200, 200, 20, 20);
            // A filled black brush makes the shape's pixels dark wherever it prints.
            shape.m_bFilled = true;
            shape.m_colorBrush = Color.Black;
            // Set to be printed, so it appears on every printed page.
            shape.IsPrinted = true;
            frame.Document.m_listObjects.Add(shape);
            frame.UpdateToolStrip();
            return frame;
        }

        private static void SetForm(ItiDocument doc)
        {
            Bitmap form = new Bitmap(300, 300);
            // At 100 dpi, one form pixel is one hundredth of an inch. That is why paper sizes
            // given in hundredths of an inch come out in pixels below.
            form.SetResolution(100, 100);
            using (Graphics g = Graphics.FromImage(form))
            {
                g.Clear(Color.White);
                // The black square covers 100..110 on both axes, so pixel 105 shows whether the
                // form was drawn.
                g.FillRectangle(Brushes.Black, 100, 100, 10, 10);
            }
            doc.BackgroundImage = form;
        }

        private static void Click(MainFrame frame, string strHandler)
        {
            // Only non-public instance methods are searched. The handler receives a null sender.
            typeof(MainFrame).GetMethod(strHandler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(frame, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private static bool Dark(Image image, int x, int y)
        {
            // Dark means a brightness below one half. The cast throws for an image that is not a
            // Bitmap.
            return ((Bitmap)image).GetPixel(x, y).GetBrightness() < 0.5f;
        }

        private static PreviewPrintController CatchPrint(MainFrame frame)
        {
            PreviewPrintController controller = new PreviewPrintController();
            // Once this controller is set, printing keeps each page as a preview image to read
            // back.
            frame.printDocument.PrintController = controller;
            return controller;
        }

        /// <summary>
        /// A 3-row table (a, b, c in field 1) with row 1 unchecked, and a text linked to field 1
        /// showing row 1.
        /// </summary>
        private static ItiRect AddBook(MainFrame frame)
        {
            // One field and three rows; column 0 holds each row's check.
            frame.Document.m_itiTable.NewTable(1, 3);
            var sheet = frame.Document.m_itiTable.m_sheet;
            for (int r = 0; r < 3; r++)
                sheet.SetValue(r, 1, "abc".Substring(r, 1));
            // False in column 0 unchecks row 1, so book printing skips it.
            sheet.SetValue(1, 0, false);
            ItiRect rect = new ItiRect(frame.Document);
            rect.Region = new RectangleF(10, 10, 100, 30);
            rect.TableFieldIndex = 1;
            rect.TableRowIndex = 1;
            // Refresh loads the linked cell, so the text starts as "b".
            rect.Refresh();
            frame.Document.m_listObjects.Add(rect);
            frame.Document.m_bIsBookPrintMode = true;
            return rect;
        }

        [Fact]
        public void PrintingTheCurrentDocumentPrintsItsObjectsOnly()
        {
            MainFrame frame = Start();
            try
            {
                PreviewPrintController controller = CatchPrint(frame);
                Click(frame, "menuStripFilePrint_Click");
                PreviewPageInfo[] pages = controller.GetPreviewPageInfo();
                // A document without book mode prints a single page.
                Assert.Single(pages);
                // The page is drawn at the printer's resolution: 96 dpi here, the shape at 2.1 in.
                Assert.True(Dark(pages[0].Image, 201, 201));
                // The form's square is absent, because the background is printed only when
                // m_bPrintBackImage is on.
                Assert.False(Dark(pages[0].Image, 101, 101));
                // No error was logged while printing.
                Assert.Equal("", TestApp.Log());
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void BookModePrintsOnePagePerCheckedRowAndPutsTheRowsBack()
        {
            MainFrame frame = Start();
            try
            {
                ItiRect rect = AddBook(frame);
                // Each page is a point of document index and table row. Rows 0 and 2 are listed,
                // and unchecked row 1 is skipped.
                List<Point> pages = frame.GetPrintPages(new[] { 0 });
                Assert.Equal(new[] { new Point(0, 0), new Point(0, 2) }, pages);
                List<string> texts = new List<string>();
                foreach (Point page in pages)
                    frame.DrawPrintPage(page, view => texts.Add(rect.Text));
                Assert.Equal(new[] { "a", "c" }, texts);
                // After the pages are drawn, the text is back on its own row, 1, with its own
                // text.
                Assert.Equal(1, rect.TableRowIndex);
                Assert.Equal("b", rect.Text);

                PreviewPrintController controller = CatchPrint(frame);
                Click(frame, "menuStripFilePrint_Click");
                // A real print job gives one page per checked row, two in all.
                Assert.Equal(2, controller.GetPreviewPageInfo().Length);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void AllOrChosenDocumentsPrintTheirPagesWhenThereAreSeveral()
        {
            MainFrame frame = Start();
            try
            {
                // With one document, printing all documents is disabled.
                Assert.False(GetItem(frame, "menuFilePrintAll").Enabled);
                Click(frame, "tabControl_AddPressed");
                Click(frame, "tabControl_AddPressed");
                // Two more tabs give three documents, which turns on both multi-document print
                // items.
                Assert.True(GetItem(frame, "menuFilePrintAll").Enabled);
                Assert.True(GetItem(frame, "menuFilePrintCustom").Enabled);
                // A document without a background prints nothing.
                SetForm(frame._iti6document.m_listDocument[2]);
                // Document 1 has no background and is left out. The row -1 marks a document
                // printed without book rows.
                Assert.Equal(new[] { new Point(0, -1), new Point(2, -1) }, frame.GetPrintPages(new[] { 0, 1, 2 }));
                // Only the chosen documents are asked for, so document 0 drops out as well.
                Assert.Equal(new[] { new Point(2, -1) }, frame.GetPrintPages(new[] { 1, 2 }));

                // Each document prints on its own orientation.
                frame._iti6document.m_listDocument[2].m_bPrintPortrait = false;
                JobsPrinter controller = new JobsPrinter();
                frame.printDocument.PrintController = controller;
                // Printing several documents must leave the current page where it was.
                int nCurrent = frame.CurrentPage;
                Click(frame, "menuFilePrintAll_Click");
                Assert.Equal(2, controller.Pages.Count);
                Assert.True(Dark(controller.Pages[0], 201, 201));
                // Document 2 has no shape, so its page stays light where document 0's page is
                // dark.
                Assert.False(Dark(controller.Pages[1], 201, 201));
                // The first page is portrait and the second landscape, following each document's
                // setting.
                Assert.Equal(new[] { false, true }, controller.Landscape);
                Assert.Equal(nCurrent, frame.CurrentPage);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        /// <summary>The printer: keeps the pages of all its runs, and whether each was landscape.</summary>
        private class JobsPrinter : PreviewPrintController
        {
            public List<Image> Pages = new List<Image>();
            public List<bool> Landscape = new List<bool>();

            public override Graphics OnStartPage(PrintDocument document, PrintPageEventArgs e)
            {
                // The page's orientation is recorded before the base class starts the page, one
                // entry per page.
                Landscape.Add(e.PageSettings.Landscape);
                return base.OnStartPage(document, e);
            }

            public override void OnEndPrint(PrintDocument document, PrintEventArgs e)
            {
                base.OnEndPrint(document, e);
                // The next run disposes of this run's images.
                Pages.AddRange(GetPreviewPageInfo().Select(p => new Bitmap(p.Image)));
            }
        }

        private static ToolStripMenuItem GetItem(MainFrame frame, string strName)
        {
            // Menu items are private fields of the window, read by name.
            return (ToolStripMenuItem)typeof(MainFrame).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frame);
        }

        [Fact]
        public void PreviewShowsThePaperAsItPrints()
        {
            MainFrame frame = Start();
            try
            {
                Click(frame, "menuFilePrintPreview_Click");
                // The preview opens as its own form. Single fails if none or several are open.
                PreviewForm preview = Application.OpenForms.OfType<PreviewForm>().Single();
                Assert.True(preview.Visible);
                // 827 x 1169 is A4 (8.27 x 11.69 in) at the form's 100 dpi.
                Assert.Equal(new Size(827, 1169), preview.BackgroundImage.Size);
                // The shape at 200..220 is dark at 205.
                Assert.True(Dark(preview.BackgroundImage, 205, 205));
                preview.Hide();
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void PrintWithBackgroundTogglesAndPrintsTheForm()
        {
            MainFrame frame = Start();
            try
            {
                // The background is off to start with, so the square's pixel is light.
                Assert.False(Dark(frame.RenderCurrentPages(100, 100, false, true)[0], 105, 105));
                Click(frame, "menuFilePrintWithBackground_Click");
                Assert.True(frame.Document.m_bPrintBackImage);
                // The menu item's check mark follows the document's flag.
                Assert.True(GetItem(frame, "menuFilePrintWithBackground").Checked);
                Assert.True(Dark(frame.RenderCurrentPages(100, 100, false, true)[0], 105, 105));
                Click(frame, "menuFilePrintWithBackground_Click");
                Assert.False(frame.Document.m_bPrintBackImage);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void PrinterSetupSetsPaperAndOrientation()
        {
            MainFrame frame = Start();
            try
            {
                // B5 is given as 717 x 1012 hundredths of an inch. The false makes it landscape.
                frame.SetUpPrint("PDF", new PaperSize("B5", 717, 1012), false);
                Assert.Equal("PDF", frame.Document.m_strPrinterName);
                Assert.False(frame.Document.m_bPrintPortrait);
                // At 100 dpi, hundredths of an inch equal pixels, and landscape swaps the sides:
                // 1012 x 717.
                Assert.Equal(new Size(1012, 717), frame.RenderCurrentPages(100, 100, false, true)[0].Size);
                // Changing the printer setup marks the document as modified.
                Assert.True(frame._iti6document.IsModified);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void PrinterSetupKeepsTheOrientationChosenAfterPrinter()
        {
            MainFrame frame = Start();
            try
            {
                // The setup dialogs are answered by Drive.LandscapeAfterPrinter while the using
                // block lasts. The orientation chosen after the printer must be what the document
                // keeps.
                using (Drive.Answer(Drive.LandscapeAfterPrinter))
                    Click(frame, "menuFileSetUpPrint_Click");
                Assert.False(frame.Document.m_bPrintPortrait);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void PositionAdjustMovesAndScalesThePrintAndCancelPutsItBack()
        {
            MainFrame frame = Start();
            try
            {
                ItiDocument doc = frame.Document;
                using (ConfirmPrint dlg = new ConfirmPrint(doc, (int)ItiEnumUnit.mm, frame.RenderAdjustPage))
                {
                    dlg.Show(frame);
                    // The unit is switched to inches before the values are entered, so 1 means one
                    // inch.
                    dlg.cmbUnit.SelectedIndex = (int)ItiEnumUnit.inch;
                    dlg.numOffsetX.Value = 1;
                    dlg.numScaleY.Value = 50;
                    // One inch is stored as 72 in the offset.
                    Assert.Equal(new PointF(72, 0), doc.m_ptfPrintOffset);
                    // 50 in the Y scale box is stored as 2 in the scale.
                    Assert.Equal(new SizeF(1, 2), doc.m_szfPrintScale);
                    // One inch to the right, half as high: the shape at 300, 100.
                    Bitmap page = frame.RenderCurrentPages(100, 100, false, true)[0];
                    // At 100 dpi, one inch is 100 pixels: the shape moves from x 200 to 300, and
                    // its y of 200 is halved to 100.
                    Assert.True(Dark(page, 305, 103));
                    // Nothing is left at the shape's old place.
                    Assert.False(Dark(page, 205, 205));
                    dlg.DialogResult = DialogResult.Cancel;
                    dlg.Close();
                }
                // Cancel puts the offset and scale back to their values before the dialog.
                Assert.Equal(PointF.Empty, doc.m_ptfPrintOffset);
                Assert.Equal(new SizeF(1, 1), doc.m_szfPrintScale);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void PaintMapsTheFormOntoThePaper()
        {
            MainFrame frame = Start();
            try
            {
                ItiDocument doc = frame.Document;
                doc.m_bPrintBackImage = true;
                ItiObjectView view = frame.View;
                // The paper is A4, as the preview's 827 x 1169 size shows.
                SizeF a4 = MainFrame.GetPaperSize(doc);
                // The hard margin (hundredths of an inch) is taken off: 0.5 in at 100 dpi is 50.
                Assert.True(Dark(frame.RenderPrintPage(view, a4, 100, 100, new PointF(50, 50), false), 55, 55));
                // At 200 dpi the form's pixels are doubled.
                Assert.True(Dark(frame.RenderPrintPage(view, a4, 200, 200, PointF.Empty, false), 215, 215));
                // Stretched to the page: 827 / 300 on both axes with the ratio locked.
                doc.m_bStretchToPage = true;
                Bitmap page = frame.RenderPrintPage(view, a4, 100, 100, PointF.Empty, false);
                // The square at 100..110 becomes roughly 276..303 after scaling by 827 / 300, so
                // 290 is dark.
                Assert.True(Dark(page, 290, 290));
                // The unscaled square's place is now white.
                Assert.False(Dark(page, 105, 105));
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheScreenShowsThePaperOverTheZoomedScrolledPage()
        {
            MainFrame frame = Start();
            // The paper outline setting is saved and put back in finally.
            bool bShow = ItiRegistry.Default.ShowPaperScale;
            try
            {
                ItiRegistry.Default.ShowPaperScale = true;
                frame.Document.m_fZoom = 0.5f;
                // The back screen is resized for the new zoom before painting.
                frame.ResizeBackScreen(frame, EventArgs.Empty);
                Bitmap screen = new Bitmap(800, 800);
                using (Graphics g = Graphics.FromImage(screen))
                    frame.View.Paint(frame.Workspace, g, false, false, PointF.Empty, PointF.Empty);
                // The paper (A4 at the form's 100 dpi) starts at the form's corner: 150 * 0.5 plus
                // the scroll, and is 827 * 0.5 wide.
                int x = 75 + frame.WorkspaceLocation.X, y = 75 + frame.WorkspaceLocation.Y + 200;
                Assert.True(Red(screen, x, y));
                // The paper's right edge is 413 pixels on, which is 827 * 0.5 rounded down.
                Assert.True(Red(screen, x + 413, y));
            }
            finally
            {
                ItiRegistry.Default.ShowPaperScale = bShow;
                TestApp.Close(frame);
            }
        }

        private static bool Red(Bitmap bitmap, int x, int y)
        {
            // Three pixels across are sampled, so a line off by one pixel through rounding is
            // still found.
            for (int dx = -1; dx <= 1; dx++)
            {
                Color c = bitmap.GetPixel(x + dx, y);
                // Red means a high red value with low green and blue.
                if (c.R > 200 && c.G < 80 && c.B < 80)
                    return true;
            }
            return false;
        }

        [Fact]
        public void SaveAsImageWritesThePageAtTheFormsResolution()
        {
            MainFrame frame = Start();
            // A unique name in the temp folder keeps runs from colliding. The file is deleted in
            // finally.
            string strFile = Path.Combine(Path.GetTempPath(), "i11_print_" + Guid.NewGuid() + ".png");
            try
            {
                Assert.True(frame.SaveToImage(strFile));
                using (Image image = Image.FromFile(strFile))
                {
                    // A4 at the form's 100 dpi (Mono's encoders write no resolution into the file).
                    Assert.Equal(new Size(827, 1169), image.Size);
                    // The shape at 200..220 is dark at 205 in the saved image.
                    Assert.True(Dark(image, 205, 205));
                }
            }
            finally
            {
                File.Delete(strFile);
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void SaveAsPdfWritesEveryPageOfTheDocument()
        {
            MainFrame frame = Start();
            string strFile = Path.Combine(Path.GetTempPath(), "i11_print_" + Guid.NewGuid() + ".pdf");
            try
            {
                // The book table gives two checked rows, and so two PDF pages.
                AddBook(frame);
                Assert.True(frame.SaveToPDF(strFile));
                var pdf = PdfReader.Open(strFile, PdfDocumentOpenMode.Import);
                Assert.Equal(2, pdf.PageCount);
                // The page is 827 pixels at 100 dpi, 8.27 inches, or 827 * 0.72 ≈ 595.4 points,
                // checked to one decimal place.
                Assert.Equal(827 * 0.72, pdf.Pages[0].Width.Point, 1);
                // No error was logged while exporting.
                Assert.Equal("", TestApp.Log());
            }
            finally
            {
                File.Delete(strFile);
                TestApp.Close(frame);
            }
        }
    }
}
