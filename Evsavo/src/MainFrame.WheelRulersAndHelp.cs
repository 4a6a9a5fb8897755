using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;


using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo
{
    #region MainFrame
    partial class MainFrame : Form, IMessageFilter
    {
        #region Ribbon Event Handlers (24)
        /// <summary>
        /// Handles the wheel over the object view. With Ctrl alone held (Ctrl+Shift does not
        /// match), the wheel zooms in steps of 0.1 when the pointer is over the workspace, or moves
        /// focus to the spread grid when the pointer is over it. Without Ctrl, the wheel scrolls
        /// the view vertically, but only while the vertical scrollbar is enabled.
        /// </summary>
        public void pictureBoxObjectView_MouseWheel(object sender, MouseEventArgs e)
        {
            Trace.WriteLine("pictureBoxObjectView_MouseWheel (" + e.X + ", " + e.Y + ")");

            if (Control.ModifierKeys == Keys.Control)
            {
                // The bounds start at 0,0 because e.Location is read as workspace client
                // coordinates.
                Rectangle rc = new Rectangle(0, 0, Workspace.Width, Workspace.Height);

                if (rc.Contains(e.Location) == true)
                {
                    this.MouseWheelProcess(sender, e, 0.1f);
                }
                else
                {
                    // Both points are converted to screen coordinates so the pointer can be tested
                    // against the grid's on-screen rectangle.
                    Point ptMouse = Workspace.PointToScreen(e.Location);

                    Point ptSpread = SpreadMain.PointToScreen(new Point(0, 0));

                    rc = new Rectangle(ptSpread.X, ptSpread.Y, SpreadMain.Width, SpreadMain.Height);

                    if (rc.Contains(ptMouse) == true)
                    {
                        SpreadMain.Focus();
                    }
                }
            }
            else if (VScrollObject.Enabled != false)
            {
                // One notch up (Delta 120) with 3 scroll lines per notch gives 15*120*3/120 = 45,
                // so Value drops by 45. The multiplication runs before the integer division, so
                // the step is not rounded away. The result is clamped to
                // Minimum..Maximum-LargeChange, which is the highest value a user can scroll to.
                VScrollObject.Value = Math.Max(VScrollObject.Minimum, 
                    Math.Min(VScrollObject.Maximum - VScrollObject.LargeChange, 
                    VScrollObject.Value - 15 * e.Delta * SystemInformation.MouseWheelScrollLines / 120));
                // Stores the scroll position as a fraction of the scrollable range. For example,
                // Value 45 with Maximum 1000 and LargeChange 100 gives 45/900 = 0.05.
                this.Document.VPositionRatio = (float)this.VScrollObject.Value / (float)(this.VScrollObject.Maximum - this.VScrollObject.LargeChange);
                // The workspace moves up by the scroll value, and its X position is kept.
                this.WorkspaceLocation = new Point(this.WorkspaceLocation.X, -this.VScrollObject.Value);
                // Update repaints the ruler right away instead of waiting for the next paint
                // cycle.
                VerticalRuler.Invalidate();
                VerticalRuler.Update();
                this.UpdateItiRectRegion();
                Workspace.Invalidate();
            }
        }

        /// <summary>
        /// Returns the current zoom factor, or 0 when no document is set.
        /// </summary>
        public float GetDocumentMFZoom()
        {
            if (Document != null)
            {
                return Document.m_fZoom;
            }
            return 0f;
        }

        /// <summary>
        /// Sets the zoom to an absolute factor, clamps it to the percent steps in m_nlistZoom,
        /// picks the step index next to the new zoom, and refreshes the zoom controls. It treats
        /// m_nlistZoom as ordered from smallest to largest: index 0 is the lower bound and the last
        /// index is the upper bound.
        /// </summary>
        public void ZoomingByPinch(object sender, MouseEventArgs e, float zoomValue)
        {
            // Changes under 0.01, which is one percent, are ignored. The controls are not touched
            // and no redraw happens.
            if (Math.Abs(Document.m_fZoom - zoomValue) < 0.01)
            {
                return; // return if previous zoom
            }

            // Zooming in or equal: only the upper limit can be passed, so only that limit is
            // clamped.
            if (Document.m_fZoom <= zoomValue)
            {
                Document.m_fZoom = zoomValue;
                if (Document.m_fZoom * 100 > ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1])
                {
                    Document.m_fZoom = ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1] / 100.0f;
                }

                // Scans down from the top step to the largest step not above the new percent. If
                // the steps were 100, 150, 200 and the zoom were 1.7, the index would land on 150.
                Document.m_nindexZoom = ItiObjectView.m_nlistZoom.Length - 1;
                while (Document.m_nindexZoom > -1)
                {
                    if (ItiObjectView.m_nlistZoom[Document.m_nindexZoom] <=
                                    Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                    {
                        break;
                    }
                    Document.m_nindexZoom--;
                }
            }
            else
            {
                // Zooming out: only the lower limit is clamped.
                Document.m_fZoom = zoomValue;
                if (Document.m_fZoom * 100 < ItiObjectView.m_nlistZoom[0])
                {
                    Document.m_fZoom = ItiObjectView.m_nlistZoom[0] / 100.0f;
                }

                // Scans up to the smallest step not below the new percent. With steps 100, 150,
                // 200 and zoom 1.7, the index lands on 200.
                Document.m_nindexZoom = 0;
                while (Document.m_nindexZoom < ItiObjectView.m_nlistZoom.Length)
                {
                    if (ItiObjectView.m_nlistZoom[Document.m_nindexZoom] >=
                                    Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                    {
                        break;
                    }
                    Document.m_nindexZoom++;
                }
            }

            // Either scan can end at -1 or at Length, so the index is clamped back into the array.
            Document.m_nindexZoom = Math.Min(Document.m_nindexZoom, ItiObjectView.m_nlistZoom.Length - 1);
            Document.m_nindexZoom = Math.Max(0, Document.m_nindexZoom);

            // Shows the rounded percent in the combo box; a zoom of 1.234 displays as "123%".
            ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100)) + "%";

            // IsLoading is raised only while the trackbar value is set from code, and lowered
            // right after.
            this.IsLoading = true;
            // nPreviousZoom holds the trackbar's value before the update. The view is redrawn only
            // when the whole-percent zoom actually changed.
            int nPreviousZoom = ToolBackgroundTrackerBar.BarControl.Value;
            ToolBackgroundTrackerBar.BarControl.Value = Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100);
            this.IsLoading = false;
                       
            if (ToolBackgroundTrackerBar.BarControl.Value != nPreviousZoom)
            {              
                // A changed zoom leaves whole-page view and rebuilds the back screen at the new
                // size. The text editor overlay is repositioned only while it is shown.
                Document.m_bIsAllView = false;
                ResizeBackScreen(sender, e);

                if(this.TextEditor.Visible == true)
                {
                    this.UpdateItiRectRegion();
                }
            }
        }

        /// <summary>
        /// Moves the zoom by zoomValue in the direction of the wheel, then runs the same clamping
        /// and index search as ZoomingByPinch. A Delta of 0 leaves the zoom unchanged. Unlike
        /// ZoomingByPinch, this method always resizes and redraws, even when the percent did not
        /// change.
        /// </summary>
        public void MouseWheelProcess(object sender, MouseEventArgs e,
            float zoomValue)
        {
            if (e.Delta > 0)
            {
                Document.m_fZoom += zoomValue;
                if (Document.m_fZoom * 100 > ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1])
                {
                    Document.m_fZoom = ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1] / 100.0f;
                }

                // Same top-down scan as in ZoomingByPinch: it finds the largest step that is not
                // above the new percent.
                Document.m_nindexZoom = ItiObjectView.m_nlistZoom.Length - 1;
                while (Document.m_nindexZoom > -1)
                {
                    if (ItiObjectView.m_nlistZoom[Document.m_nindexZoom] <=
                                    Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                    {
                        break;
                    }
                    Document.m_nindexZoom--;
                }
            }
            else if (e.Delta < 0)
            {
                Document.m_fZoom -= zoomValue;
                if (Document.m_fZoom * 100 < ItiObjectView.m_nlistZoom[0])
                {
                    Document.m_fZoom = ItiObjectView.m_nlistZoom[0] / 100.0f;
                }

                // Same bottom-up scan: it finds the smallest step that is not below the new
                // percent.
                Document.m_nindexZoom = 0;
                while (Document.m_nindexZoom < ItiObjectView.m_nlistZoom.Length)
                {
                    if (ItiObjectView.m_nlistZoom[Document.m_nindexZoom] >=
                                    Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100))
                    {
                        break;
                    }
                    Document.m_nindexZoom++;
                }
            }

            Document.m_nindexZoom = Math.Min(Document.m_nindexZoom, ItiObjectView.m_nlistZoom.Length - 1);
            Document.m_nindexZoom = Math.Max(0, Document.m_nindexZoom);

            ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100)) + "%";

            this.IsLoading = true;
            ToolBackgroundTrackerBar.BarControl.Value = Convert.ToInt32(ItiApp.MainFrame.Document.m_fZoom * 100);
            this.IsLoading = false;

            Document.m_bIsAllView = false;
            ResizeBackScreen(sender, e);

            if (this.TextEditor.Visible == true)
            {
                this.UpdateItiRectRegion();
            }
        }

        /// <summary>
        /// A left press on the horizontal ruler starts dragging a horizontal guide, but only while
        /// rulers are on. The current cursor is saved in cursorPre.
        /// </summary>
        private void panelHRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                Document.m_bIsRulerOn == true)
            {
                this.Document.m_bIsGuideOn = true;

                cursorPre = this.Cursor;
                this.Cursor = Cursors.HSplit;
                m_ptButtonPos = Workspace.PointToClient(OriginRuler.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// While the button is held, the workspace is repainted first to erase the previous preview
        /// line. A dotted line is then drawn straight onto the control at the pointer's Y. This
        /// line is not part of the paint output, so the next repaint removes it.
        /// </summary>
        private void panelHRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));

                // The visible area of the workspace's parent, expressed in workspace coordinates.
                // Its X is the left edge of what is visible, which goes negative when the
                // workspace is scrolled.
                Rectangle rcWorkspaceOriginal = Workspace.RectangleToClient(Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle));

                Workspace.Invalidate();
                Workspace.Update();

                Pen myPen = new Pen(Color.Black);
                myPen.DashStyle = DashStyle.Dot;
                Graphics gWorkspace = Workspace.CreateGraphics();
                gWorkspace.DrawLine(myPen, rcWorkspaceOriginal.X, point.Y, Workspace.Width, point.Y);
                gWorkspace.Dispose();
                gWorkspace = null;

                // The ruler caret gets the pointer position in the parent's client coordinates.
                DrawRulerCaret(Workspace.Parent.PointToClient(HorizontalRuler.PointToScreen(e.Location)));
                point = OriginRuler.PointToScreen(e.Location);

                Rectangle rcWorkspace = Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle);

                // The split cursor shows only while the pointer is over the visible workspace.
                // Elsewhere the default cursor is shown.
                if (rcWorkspace.Contains(point) == true)
                {
                    this.Cursor = Cursors.HSplit;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// On release, the pointer is converted to document units and the scroll offset is removed.
        /// A guide is added only when the point lies between half and one-and-a-half times the
        /// background height. With a height of 1000, a release at 700 is accepted and stored as
        /// 200, relative to the page top.
        /// </summary>
        private void panelHRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));
                PointF ptUnit = new PointF();

                // For non-pixel units the shared converter is used. For pixel units, the point is
                // divided by the zoom to give unzoomed pixels.
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    ptUnit = ItiObjectView.ConvertToUnitPoint(point);
                }
                else
                {
                    ptUnit = new PointF(point.X / ItiApp.MainFrame.Document.m_fZoom, point.Y / ItiApp.MainFrame.Document.m_fZoom);
                }

                Workspace.Update();
                this.Cursor = Cursors.Default;

                // WorkspaceLocation.Y is negative when scrolled, so subtracting it adds back the
                // scrolled distance. A location of -300 at zoom 2 adds 150.
                ptUnit.Y = ptUnit.Y - ItiApp.MainFrame.WorkspaceLocation.Y / ItiApp.MainFrame.Document.m_fZoom;

                // Height/2*3 uses integer division first: a height of 1001 gives an upper bound of
                // 1500.
                if (ptUnit.Y < Document.BackgroundImage.Height / 2 ||
                    ptUnit.Y > Document.BackgroundImage.Height / 2 * 3)
                {
                    return;
                }
                
                Document.m_listHGuide.Add(ptUnit.Y - Document.BackgroundImage.Height / 2);

                // The new guide becomes the only selected guide. Selections in both directions are
                // cleared.
                View.m_listSelectedVGuide.Clear();
                View.m_listSelectedHGuide.Clear();
                View.m_listSelectedHGuide.Add(ptUnit.Y - Document.BackgroundImage.Height / 2);
                Workspace.Invalidate();

                UpdateToolStrip();
            }
        }

        /// <summary>
        /// Same as the horizontal ruler press, for a vertical guide with a vertical split cursor.
        /// </summary>
        private void panelVRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                    Document.m_bIsRulerOn == true)
            {
                this.Document.m_bIsGuideOn = true;

                cursorPre = this.Cursor;
                this.Cursor = Cursors.VSplit;
                m_ptButtonPos = Workspace.PointToClient(OriginRuler.PointToScreen(e.Location));
            }
        }

        /// <summary>
        /// Same preview as the horizontal ruler, drawn as a dotted vertical line at the pointer's
        /// X.
        /// </summary>
        private void panelVRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));

                Rectangle rcWorkspaceOriginal = Workspace.RectangleToClient(Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle));

                Workspace.Invalidate();
                Workspace.Update();

                Pen myPen = new Pen(Color.Black);
                myPen.DashStyle = DashStyle.Dot;
                Graphics gWorkspace = Workspace.CreateGraphics(); 
                gWorkspace.DrawLine(myPen, point.X, rcWorkspaceOriginal.Y, point.X, Workspace.Height);
                gWorkspace.Dispose();
                gWorkspace = null;

                DrawRulerCaret(Workspace.Parent.PointToClient(VerticalRuler.PointToScreen(e.Location)));
                point = OriginRuler.PointToScreen(e.Location);

                Rectangle rcWorkspace = Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle);

                if (rcWorkspace.Contains(point) == true)
                {
                    this.Cursor = Cursors.VSplit;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of the horizontal release. The X value is accepted between half and
        /// one-and-a-half times the background width, then stored relative to the page's left edge.
        /// </summary>
        private void panelVRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));
                PointF ptUnit = new PointF();
                if (!ItiDocument.DisplaySystemPixelUnit)
                {
                    ptUnit = ItiObjectView.ConvertToUnitPoint(point);
                }
                else
                {
                    ptUnit = new PointF(point.X / ItiApp.MainFrame.Document.m_fZoom, point.Y / ItiApp.MainFrame.Document.m_fZoom);
                }

                Workspace.Update();
                this.Cursor = Cursors.Default;
                // Removes the horizontal scroll offset in unzoomed units, as for Y on the
                // horizontal ruler.
                ptUnit.X = ptUnit.X - ItiApp.MainFrame.WorkspaceLocation.X / ItiApp.MainFrame.Document.m_fZoom;

                if (ptUnit.X < Document.BackgroundImage.Width / 2 ||
                    ptUnit.X > Document.BackgroundImage.Width / 2 * 3)
                {
                    return;
                }
                
                Document.m_listVGuide.Add(ptUnit.X - Document.BackgroundImage.Width / 2);
                View.m_listSelectedVGuide.Clear();
                View.m_listSelectedHGuide.Clear();
                View.m_listSelectedVGuide.Add(ptUnit.X - Document.BackgroundImage.Width / 2);
                Workspace.Invalidate();

                UpdateToolStrip();
            }
        }

        /// <summary>
        /// Releasing a drag from the origin corner sets the ruler origin, unless the release lands
        /// left of or above the workspace, or the release ends a double-click.
        /// </summary>
        private void panelOriginRuler_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));

                Workspace.Invalidate();
                Workspace.Update();
                this.Cursor = Cursors.Default;

                // Releasing outside the workspace also clears the double-click flag, so the next
                // release is handled normally.
                if (point.X < 0 || point.Y < 0)
                {
                    m_bDblClk = false;
                    return;
                }

                // A double-click on the origin corner sets m_bDblClk, and its trailing release
                // arrives here. Skipping that release keeps the reset origin from being
                // overwritten by the release point.
                if (m_bDblClk == true)
                {
                    m_bDblClk = false;
                    return;
                }

                // The origin is stored unzoomed: a release at (300, 150) at zoom 1.5 gives (200,
                // 100). The scroll offset is taken off first, as for the guides above.
                Document.m_ptViewOffset = new PointF((point.X - WorkspaceLocation.X) / Document.m_fZoom,
                                             (point.Y - WorkspaceLocation.Y) / Document.m_fZoom);
            }
        }

        /// <summary>
        /// Only switches to the cross cursor; unlike the guide rulers, it sets no guide flag.
        /// </summary>
        private void panelOriginRuler_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                Document.m_bIsRulerOn == true)
            {
                cursorPre = this.Cursor;
                this.Cursor = Cursors.Cross;
            }
        }

        /// <summary>
        /// Previews the new origin with two dotted lines forming a crosshair, erased and redrawn on
        /// every move.
        /// </summary>
        private void panelOriginRuler_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {                
                Point point = e.Location;
                point = Workspace.PointToClient(OriginRuler.PointToScreen(point));

                Rectangle rcWorkspaceOriginal = Workspace.RectangleToClient(Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle));

                Workspace.Invalidate();
                Workspace.Update();

                Pen myPen = new Pen(Color.Black);
                myPen.DashStyle = DashStyle.Dot;
                Graphics gWorkspace = Workspace.CreateGraphics();
                gWorkspace.DrawLine(myPen, rcWorkspaceOriginal.X, point.Y, Workspace.Width, point.Y);
                gWorkspace.DrawLine(myPen, point.X, rcWorkspaceOriginal.Y, point.X, Workspace.Height);
                gWorkspace.Dispose();
                gWorkspace = null;

                DrawRulerCaret(Workspace.Parent.PointToClient(OriginRuler.PointToScreen(e.Location)));
                point = OriginRuler.PointToScreen(e.Location);

                Rectangle rcWorkspace = Workspace.Parent.RectangleToScreen(Workspace.Parent.ClientRectangle); 

                if (rcWorkspace.Contains(point) == true)
                {
                    this.Cursor = Cursors.Cross;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Clicking the container panel gives focus back to the workspace and hides the tab rename
        /// box.
        /// </summary>
        private void ContainerPanel_MouseDown(object sender, MouseEventArgs e)
        {
            Workspace.Focus();
            txtRenameTab.Visible = false;
            this.UpdateToolStrip();
        }

        /// <summary>
        /// A double-click resets the origin to half the background size, which is the page corner
        /// under the offset used for guides. The flag set here makes the following mouse-up leave
        /// this origin in place. Both rulers are invalidated so they redraw from the new origin.
        /// </summary>
        private void panelOriginRuler_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Document.m_bIsRulerOn == false)
            {
                return;
            }
            Document.m_ptViewOffset = new Point(Document.BackgroundImage.Width / 2,
                        Document.BackgroundImage.Height / 2);
            m_bDblClk = true;
            HorizontalRuler.Invalidate();
            VerticalRuler.Invalidate();
        }

        /// <summary>
        /// Opens the help file in the application's startup folder at its table of contents. Any
        /// exception is only written to the log.
        /// </summary>
        private void menuHelpSearch_Click(object sender, EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, Application.StartupPath + "\\EvsaVo.chm", HelpNavigator.TableOfContents);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message);
            }
        }

        /// <summary>
        /// Opens the registration web page with Process.Start.
        /// </summary>
        private void menuHelpRegister_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.vendor.example/pc/register-w07");
        }

        /// <summary>
        /// Opens the download page with Process.Start.
        /// </summary>
        private void menuHelpUpdate_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor.example/03download/pro7/");
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            // The about dialog is modal and owned by this frame.
            AboutItiPro aboutDlg = new AboutItiPro();
            aboutDlg.ShowDialog(this);
        }

        /// <summary>
        /// Opens the tutorial help file the same way as the main help, with the same logging on
        /// failure.
        /// </summary>
        private void menuHelpTutorial_Click(object sender, EventArgs e)
        {
            try
            {
                Help.ShowHelp(this, Application.StartupPath + "\\EvsaVo_Tutorial.chm", HelpNavigator.TableOfContents);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message);
            }
        }
        #endregion
    }
    #endregion
}
