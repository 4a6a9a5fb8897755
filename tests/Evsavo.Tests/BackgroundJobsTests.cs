using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// Calls MainFrame's handlers as the menus do, and answers the modal dialog they open.
    /// </summary>
    internal static class Drive
    {
        /// <summary>A handler, called as its menu item calls it.</summary>
        internal static void Click(object target, string strHandler)
        {
            Call(target, strHandler, target, EventArgs.Empty);
        }

        internal static object Call(object target, string strMethod, params object[] args)
        {
            MethodInfo mi = target.GetType().GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return mi.Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        internal static T Field<T>(object target, string strField)
        {
            return (T)target.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        /// <summary>
        /// The next modal dialog is filled by answer, then accepted (its accept button) or
        /// cancelled. Dispose after the call that opens it.
        /// </summary>
        internal static IDisposable Answer(Action<Form> answer, bool bAccept = true)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form[] forms = new Form[Application.OpenForms.Count];
                ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                foreach (Form form in forms)
                {
                    if (!form.Modal)
                        continue;
                    timer.Stop();
                    answer(form);
                    if (bAccept && form.AcceptButton != null)
                        form.AcceptButton.PerformClick();
                    else
                        form.DialogResult = bAccept ? DialogResult.OK : DialogResult.Cancel;
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Mono's page setup dialog: Printer... (its printer list answered with OK when it shows),
        /// then landscape.
        /// </summary>
        internal static void LandscapeAfterPrinter(Form setup)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    Form printers = Application.OpenForms["PrinterForm"];
                    if (printers == null)
                        return;
                    timer.Stop();
                    printers.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Find<Button>(setup, b => b.Name == "button_printer").PerformClick();
            }
            Find<RadioButton>(setup, r => r.Name == "radio_landscape").Checked = true;
        }

        internal static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t))
                    return t;
                T found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The file name box of Mono's file dialogs.</summary>
        internal static void SetFileName(Form form, string strPath)
        {
            Find<ComboBox>(form, c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = strPath;
        }

        internal static void Numbers(Form form, params decimal[] values)
        {
            for (int i = 0; i < values.Length; i++)
                ((ItiNumberDialog)form).Numbers[i].Value = values[i];
        }

        /// <summary>A one-colour image of the size, saved with the resolution.</summary>
        internal static Bitmap Image(int w, int h, float fDpiX, float fDpiY, Color color)
        {
            Bitmap bmp = new Bitmap(w, h, PixelFormat.Format24bppRgb);
            bmp.SetResolution(fDpiX, fDpiY);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(color);
            return bmp;
        }

        internal static string Folder()
        {
            string strDir = Path.Combine(Path.GetTempPath(), "evsavo-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }

        internal static MainFrame StartWithBackground(Bitmap bmp)
        {
            MainFrame frame = TestApp.Start();
            Call(frame, "SetBackgroundImage", bmp);
            Application.DoEvents();
            return frame;
        }

        internal static void Pump(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    public class BackgroundJobsTests
    {
        [Fact]
        public void AnImageFileBecomesThePagesBackgroundWithItsResolution()
        {
            string strDir = Drive.Folder();
            string strFile = Path.Combine(strDir, "form.png");
            ItiImageFile.Save(Drive.Image(3000, 2000, 150f, 150f, Color.Red), strFile, ImageFormat.Png);
            MainFrame frame = TestApp.Start();
            try
            {
                using (Drive.Answer(f => Drive.SetFileName(f, strFile)))
                    Drive.Click(frame, "menuBackgroundFromFile_Click");
                Bitmap bg = frame.Document.BackgroundImage;
                Assert.Equal(new Size(3000, 2000), bg.Size);
                Assert.Equal(150f, bg.HorizontalResolution, 1);
                Assert.Equal(Color.Red.ToArgb(), bg.GetPixel(5, 5).ToArgb());
                Assert.Equal(1f, frame.Document.m_fZoom);
                Assert.Equal(new PointF(1500, 1000), frame.Document.m_ptViewOffset);
                Assert.True(frame._iti6document.IsModified);
                Assert.True(Drive.Field<ToolStripMenuItem>(frame, "menuBackgroundRotate").Enabled);
                // And it shows on the screen, larger than the page area: its middle is red.
                frame.Workspace.Refresh();
                Application.DoEvents();
                Point ptCentre = frame.Workspace.PointToScreen(new Point(frame.Workspace.Width / 2, frame.Workspace.Height / 2));
                using (Bitmap shot = new Bitmap(1, 1))
                {
                    using (Graphics g = Graphics.FromImage(shot))
                        g.CopyFromScreen(ptCentre, Point.Empty, new Size(1, 1));
                    Assert.Equal(Color.Red.ToArgb(), shot.GetPixel(0, 0).ToArgb());
                }
            }
            finally
            {
                TestApp.Close(frame);
                Directory.Delete(strDir, true);
            }
        }

        /// <summary>
        /// The scanner stand-in delivers the files of the folder EVSAVO_SCANNER_FOLDER names.
        /// </summary>
        private static string ScannerWith(params Bitmap[] sheets)
        {
            string strDir = Drive.Folder();
            for (int i = 0; i < sheets.Length; i++)
                ItiImageFile.Save(sheets[i], Path.Combine(strDir, "sheet" + i + ".png"), ImageFormat.Png);
            Environment.SetEnvironmentVariable("EVSAVO_SCANNER_FOLDER", strDir);
            return strDir;
        }

        private static void EndScanner(string strDir)
        {
            Environment.SetEnvironmentVariable("EVSAVO_SCANNER_FOLDER", null);
            File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "NONE" + Environment.NewLine);
            Directory.Delete(strDir, true);
        }

        [Fact]
        public void TheTwainDeviceChosenIsKeptForTheNextScans()
        {
            MainFrame frame = TestApp.Start();
            try
            {
                File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "NONE" + Environment.NewLine);
                using (Drive.Answer(f => { }))
                    Drive.Click(frame, "menuFileSetTwain_Click");
                Assert.Equal("Folder Scanner", File.ReadAllLines(ItiApp.WorkPath + "SelectedTwain.dat")[0]);
                Assert.Equal(3, ItiDocument.GetTwainState());
            }
            finally
            {
                File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "NONE" + Environment.NewLine);
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void AScannedSheetBecomesTheBackgroundThroughTheMessageFilter()
        {
            string strDir = ScannerWith(Drive.Image(300, 200, 150f, 150f, Color.Red), Drive.Image(200, 300, 200f, 200f, Color.Blue));
            MainFrame frame = TestApp.Start();
            try
            {
                File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "Folder Scanner" + Environment.NewLine);
                Drive.Click(frame, "toolStripBackgroundFromScanner_Click");
                Drive.Pump(() => frame.Document.BackgroundImage != null);
                Bitmap bg = frame.Document.BackgroundImage;
                Assert.Equal(new Size(300, 200), bg.Size);
                Assert.Equal(150f, bg.HorizontalResolution, 1);
                Assert.Equal(Color.Red.ToArgb(), bg.GetPixel(3, 3).ToArgb());
                Assert.Single(frame.tabControl.TabPages);
                Assert.False(Drive.Field<bool>(frame, "msgfilter"));
                Assert.Equal(3, ItiDocument.GetTwainState());
            }
            finally
            {
                TestApp.Close(frame);
                EndScanner(strDir);
            }
        }

        [Fact]
        public void ContinuousScanningMakesOnePagePerSheet()
        {
            string strDir = ScannerWith(Drive.Image(300, 200, 150f, 150f, Color.Red), Drive.Image(200, 300, 200f, 200f, Color.Blue));
            MainFrame frame = TestApp.Start();
            try
            {
                File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "Folder Scanner" + Environment.NewLine);
                Drive.Click(frame, "toolStripBackgroundFromScannerRenzoku_Click");
                Drive.Pump(() => frame._iti6document.DocumentCount == 2 && frame.Document.BackgroundImage != null);
                Assert.Equal(2, frame.tabControl.TabPages.Count);
                Assert.Equal(1, frame.CurrentPage);
                Assert.Equal(Color.Blue.ToArgb(), frame.Document.BackgroundImage.GetPixel(3, 3).ToArgb());
                Assert.Equal(200f, frame.Document.BackgroundImage.VerticalResolution, 1);
                Assert.Equal(Color.Red.ToArgb(), frame._iti6document.m_listDocument[0].BackgroundImage.GetPixel(3, 3).ToArgb());
            }
            finally
            {
                TestApp.Close(frame);
                EndScanner(strDir);
            }
        }

        [Fact]
        public void AScannerWithNoSheetsReportsAndLeavesThePageAlone()
        {
            string strDir = ScannerWith();
            MainFrame frame = TestApp.Start();
            try
            {
                File.WriteAllText(ItiApp.WorkPath + "SelectedTwain.dat", "Folder Scanner" + Environment.NewLine);
                using (Drive.Answer(f => { }))
                    Drive.Click(frame, "toolStripBackgroundFromScanner_Click");
                Assert.Null(frame.Document.BackgroundImage);
                Assert.False(Drive.Field<bool>(frame, "msgfilter"));
                Assert.Equal(3, ItiDocument.GetTwainState());
            }
            finally
            {
                TestApp.Close(frame);
                EndScanner(strDir);
            }
        }

        [Fact]
        public void TurningRightSwapsTheSidesAndTheResolutions()
        {
            Bitmap bmp = Drive.Image(300, 200, 150f, 100f, Color.White);
            bmp.SetPixel(0, 0, Color.Black);
            MainFrame frame = Drive.StartWithBackground(bmp);
            try
            {
                Drive.Click(frame, "menuBackgroundRotateCW_Click");
                Bitmap bg = frame.Document.BackgroundImage;
                Assert.Equal(new Size(200, 300), bg.Size);
                Assert.Equal(100f, bg.HorizontalResolution, 1);
                Assert.Equal(150f, bg.VerticalResolution, 1);
                Assert.Equal(Color.Black.ToArgb(), bg.GetPixel(199, 0).ToArgb());
                Assert.Equal(new PointF(100, 150), frame.Document.m_ptViewOffset);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void StraighteningTurnsTheImageAndTheResetBringsItBack()
        {
            Bitmap bmp = Drive.Image(300, 200, 150f, 150f, Color.Red);
            MainFrame frame = Drive.StartWithBackground(bmp);
            Bitmap unturned = frame.Document.BackgroundImage;
            try
            {
                using (Drive.Answer(f => Drive.Numbers(f, 10m)))
                    Drive.Click(frame, "menuBackgroundAdjustAngle_Click");
                Bitmap bg = frame.Document.BackgroundImage;
                Assert.Equal(10f, frame.Document.m_fAngle);
                Assert.Equal(bmp.Size, bg.Size);
                Assert.Equal(150f, bg.HorizontalResolution, 1);
                Assert.Equal(Color.White.ToArgb(), bg.GetPixel(0, 0).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), bg.GetPixel(150, 100).ToArgb());
                Assert.True(Drive.Field<ToolStripMenuItem>(frame, "menuBackgroundInitAngle").Enabled);

                Drive.Click(frame, "menuBackgroundInitAngle_Click");
                Assert.Equal(0f, frame.Document.m_fAngle);
                Assert.Same(unturned, frame.Document.BackgroundImage);
                Assert.False(Drive.Field<ToolStripMenuItem>(frame, "menuBackgroundInitAngle").Enabled);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheResolutionSetIsTheImagesAndTheStatusBarsToo()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(300, 200, 150f, 150f, Color.Red));
            try
            {
                using (Drive.Answer(f => Drive.Numbers(f, 200m, 300m)))
                    Drive.Click(frame, "menuBackgroundSetDPI_Click");
                Assert.Equal(200f, frame.Document.BackgroundImage.HorizontalResolution, 1);
                Assert.Equal(300f, frame.Document.BackgroundImage.VerticalResolution, 1);
                Assert.Equal("200 x 300 dpi", Drive.Field<ToolStripStatusLabel>(frame, "statusImageDPI").Text);
                Assert.Equal("300 x 200 ピクセル", Drive.Field<ToolStripStatusLabel>(frame, "statusImageSize").Text);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheBackgroundIsSavedWithItsResolution()
        {
            string strDir = Drive.Folder();
            string strFile = Path.Combine(strDir, "saved.png");
            MainFrame frame = Drive.StartWithBackground(Drive.Image(300, 200, 150f, 150f, Color.Red));
            try
            {
                using (Drive.Answer(f => Drive.SetFileName(f, strFile)))
                    Drive.Click(frame, "menuBackgroundExpert_Click");
                using (Image saved = Image.FromFile(strFile))
                {
                    Assert.Equal(new Size(300, 200), saved.Size);
                    Assert.Equal(150f, saved.HorizontalResolution, 0);
                }
            }
            finally
            {
                TestApp.Close(frame);
                Directory.Delete(strDir, true);
            }
        }

        [Fact]
        public void RetouchingChangesBrightnessAndContrast()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(10, 10, 150f, 150f, Color.FromArgb(100, 100, 100)));
            try
            {
                using (Drive.Answer(f => Drive.Numbers(f, 20m, 0m)))
                    Drive.Click(frame, "menuBackgroundEdit_Click");
                // 100 + 20% of 255 = 151.
                Assert.Equal(151, frame.Document.BackgroundImage.GetPixel(5, 5).R);
                using (Drive.Answer(f => Drive.Numbers(f, 0m, 100m)))
                    Drive.Click(frame, "menuBackgroundEdit_Click");
                // Twice as far from 128: 128 + 2 * 23 = 174.
                Assert.Equal(174, frame.Document.BackgroundImage.GetPixel(5, 5).G);
                Assert.Equal(150f, frame.Document.BackgroundImage.HorizontalResolution, 1);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void ZoomStepsFitAndTheSliderSetTheCanvas()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(600, 400, 150f, 150f, Color.Red));
            try
            {
                Drive.Click(frame, "toolStripBackgroundZoomIn_Click");
                Assert.Equal(1.25f, frame.Document.m_fZoom);
                Assert.Equal("125%", frame.ToolComboBoxZoom.Text);
                // The canvas is twice the zoomed image; the bar's value is the negative offset.
                Assert.Equal(1500, frame.HScrollObject.Maximum);
                Assert.Equal(-frame.HScrollObject.Value, frame.WorkspaceLocation.X);

                Drive.Click(frame, "toolStripBackgroundZoomAll_Click");
                Size client = frame.WorkspacePanelObject.ClientSize;
                Assert.True(frame.Document.m_bIsAllView);
                Assert.True(600 * frame.Document.m_fZoom <= client.Width + 1 && 400 * frame.Document.m_fZoom <= client.Height + 1);

                frame.ToolBackgroundTrackerBar.BarControl.InValue = 50;
                Assert.Equal(0.5f, frame.Document.m_fZoom);
                Assert.False(frame.Document.m_bIsAllView);

                frame.ToolComboBoxZoom.Text = "75%";
                Drive.Call(frame, "toolStripComboBoxZoom_KeyDown", frame, new KeyEventArgs(Keys.Enter));
                Assert.Equal(0.75f, frame.Document.m_fZoom);
                Drive.Click(frame, "toolStripBackgroundZoomNormal_Click");
                Assert.Equal(1f, frame.Document.m_fZoom);
                Assert.Equal(100, frame.ToolBackgroundTrackerBar.BarControl.Value);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheScrollBarsAndTheHandToolMoveThePage()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(1200, 1600, 150f, 150f, Color.Red));
            try
            {
                frame.HScrollObject.Value = 100;
                Drive.Call(frame, "hscrollObjectView_Scroll", frame.HScrollObject, new ScrollEventArgs(ScrollEventType.ThumbTrack, 100));
                Assert.Equal(-100, frame.WorkspaceLocation.X);
                frame.VScrollObject.Value = 200;
                Drive.Call(frame, "vscrollObjectView_Scroll", frame.VScrollObject, new ScrollEventArgs(ScrollEventType.ThumbTrack, 200));
                Assert.Equal(-200, frame.WorkspaceLocation.Y);
                Assert.Equal(200f / (frame.VScrollObject.Maximum - frame.VScrollObject.LargeChange), frame.Document.VPositionRatio, 3);

                Drive.Click(frame, "contextHold_Click");
                Assert.True(frame.bIsHoldView);
                Drive.Call(frame, "pictureBoxObjectView_MouseDown", frame.Workspace, new MouseEventArgs(MouseButtons.Left, 1, 50, 50, 0));
                Drive.Call(frame, "pictureBoxObjectView_MouseMove", frame.Workspace, new MouseEventArgs(MouseButtons.Left, 0, 30, 40, 0));
                Assert.Equal(new Point(-120, -210), frame.WorkspaceLocation);
                Assert.Equal(120, frame.HScrollObject.Value);
                Drive.Call(frame, "pictureBoxObjectView_MouseUp", frame.Workspace, new MouseEventArgs(MouseButtons.Left, 1, 30, 40, 0));
                Drive.Click(frame, "contextHold_Click");
                Assert.False(frame.bIsHoldView);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheRulerHasItsZeroAtTheOriginAsZoomedAndScrolled()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(1200, 1600, 100f, 100f, Color.Red));
            try
            {
                Control ruler = frame.HorizontalRuler;
                int nOffset = ruler.PointToClient(frame.Workspace.PointToScreen(Point.Empty)).X;
                // The origin (in canvas pixels) is put under the ruler's middle.
                int x0 = ruler.Width / 2;
                frame.Document.m_ptViewOffset = new PointF(x0 - nOffset - frame.WorkspaceLocation.X, 0);
                using (Bitmap bmp = new Bitmap(ruler.Width, ruler.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        Drive.Call(frame, "panelHRuler_Paint", ruler, new PaintEventArgs(g, ruler.ClientRectangle));
                    }
                    // A labelled (long) tick at 0 mm; at 100 dpi the next label, 20 mm on, is
                    // 79 pixels away.
                    Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(x0, ruler.Height * 2 / 5 + 1).ToArgb());
                    Assert.Contains(Color.Black.ToArgb(), new[] { bmp.GetPixel(x0 + 78, ruler.Height * 2 / 5 + 1).ToArgb(), bmp.GetPixel(x0 + 79, ruler.Height * 2 / 5 + 1).ToArgb() });
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(x0 + 40, ruler.Height * 2 / 5 + 1).ToArgb());
                }

                // The origin dropped from the corner lands where it was dropped, scrolled or not,
                // also after a double-click on the corner (whose last release is over the corner).
                Drive.Call(frame, "panelOriginRuler_MouseDoubleClick", frame.OriginRuler, new MouseEventArgs(MouseButtons.Left, 2, 2, 2, 0));
                Drive.Call(frame, "panelOriginRuler_MouseUp", frame.OriginRuler, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Point ptDrop = frame.OriginRuler.PointToClient(frame.Workspace.PointToScreen(new Point(100, 80)));
                Drive.Call(frame, "panelOriginRuler_MouseUp", frame.OriginRuler, new MouseEventArgs(MouseButtons.Left, 1, ptDrop.X, ptDrop.Y, 0));
                Assert.Equal(100 - frame.WorkspaceLocation.X, frame.Document.m_ptViewOffset.X, 1);
                Assert.Equal(80 - frame.WorkspaceLocation.Y, frame.Document.m_ptViewOffset.Y, 1);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }

        [Fact]
        public void TheStatusBarShowsTheImageAndTheLockKeys()
        {
            MainFrame frame = Drive.StartWithBackground(Drive.Image(300, 200, 150f, 72f, Color.Red));
            try
            {
                Drive.Call(frame, "UpdateStatusBar");
                Assert.Equal("300 x 200 ピクセル", Drive.Field<ToolStripStatusLabel>(frame, "statusImageSize").Text);
                Assert.Equal("150 x 72 dpi", Drive.Field<ToolStripStatusLabel>(frame, "statusImageDPI").Text);
                Assert.Equal(Control.IsKeyLocked(Keys.CapsLock) ? "CAPS" : "", Drive.Field<ToolStripStatusLabel>(frame, "statusCAPSLOCK").Text);
            }
            finally
            {
                TestApp.Close(frame);
            }
        }
    }
}
