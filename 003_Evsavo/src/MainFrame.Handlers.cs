using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.Properties;

namespace Evsavo
{
    /// <summary>
    /// Handlers wired by the designer code and the page builder, and the shared guards they
    /// call.
    /// </summary>
    internal partial class MainFrame
    {
        #region Shared guards and property panel

        /// <summary>
        /// False (with the reason shown) while a formula is being entered, or while a text matrix
        /// waits for its rows and columns: then the command must not run.
        /// </summary>
        private bool CanDoOperation(object sender)
        {
            if (!ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Resources.MsgEquInputSettle, Application.ProductName);
                return false;
            }
            if (View != null && View.ObjectCount > 0 && View.SelctedObject is ItiRectSet)
            {
                View.RectSetDlgFunction(sender, (ItiRectSet)View.SelctedObject);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Marks the document changed (or not) and refreshes the commands that depend on it.
        /// </summary>
        public void UpdateSaveBtn(bool bModified)
        {
            _iti6document.IsModified = bModified;
            UpdateToolStrip();
        }

        /// <summary>
        /// The sheet that edits the selection's kind, or null.
        /// </summary>
        private InterfaceObjectProperty GetPropertySheet()
        {
            if (View == null || View.ObjectCount < 1)
                return null;
            Type type = View.SelctedObject.GetPropertyType();
            if (type == null)
                return null;
            // A mixed selection has no one sheet.
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                if (obj.GetPropertyType() != type)
                    return null;
            }
            foreach (InterfaceObjectProperty sheet in m_listPortrateProperties)
            {
                if (sheet.GetType() == type)
                    return sheet;
            }
            return null;
        }

        /// <summary>
        /// Shows the selection's sheet in the property panel with the selection's values.
        /// </summary>
        public void ShowProperty()
        {
            if (NotRefreshProperty)
                return;
            InterfaceObjectProperty sheet = GetPropertySheet();
            if (sheet == null)
            {
                ClearProperty();
                return;
            }
            Control container = sheet.PropertyContainer;
            Panel content = m_prpPanelCollapsePanel.panelContent;
            if (container != null && !content.Controls.Contains(container))
            {
                content.Controls.Clear();
                container.Dock = DockStyle.Fill;
                content.Controls.Add(container);
            }
            sheet.RestoreProperties();
            m_prpPanelCollapsePanel.Visible = ItiRegistry.AutoValue.ShowPropertyPanel;
        }

        /// <summary>
        /// Takes the sheet out of the property panel.
        /// </summary>
        public void ClearProperty()
        {
            if (m_prpPanelCollapsePanel == null)
                return;
            m_prpPanelCollapsePanel.panelContent.Controls.Clear();
            m_prpPanelCollapsePanel.Visible = false;
        }

        /// <summary>
        /// Reloads the shown sheet's values in place (the sheet keeps its controls and focus).
        /// </summary>
        public void RefreshProperty()
        {
            InterfaceObjectProperty sheet = GetPropertySheet();
            if (sheet == null)
            {
                ClearProperty();
                return;
            }
            if (sheet.PropertyContainer != null && m_prpPanelCollapsePanel.panelContent.Controls.Contains(sheet.PropertyContainer))
                sheet.RestoreProperties();
            else
                ShowProperty();
        }

        /// <summary>
        /// Shows the property frame as its own window (true) or puts it away (false).
        /// </summary>
        public void ShowPropertyWnd(bool bShow)
        {
            if (form_property == null)
                return;
            if (bShow)
            {
                if (!form_property.Visible)
                    form_property.Show(this);
            }
            else
            {
                form_property.Hide();
            }
        }

        /// <summary>
        /// The object list panel (the objects issue writes its window): shown with content when
        /// bUndock is false.
        /// </summary>
        public void ShowObjectListDialog(bool bUndock)
        {
            ItiRegistry.AutoValue.ObjectListDialogShowed = bUndock ? OBJECT_WINDOW_UNDOCKED : OBJECT_WINDOW_DOCKED;
            UpdateObjectWindows();
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// The object information (rotation) panel; as ShowObjectListDialog.
        /// </summary>
        public void ShowFixSubDialog(bool bUndock)
        {
            ItiRegistry.AutoValue.FixSubDialogShowed = bUndock ? OBJECT_WINDOW_UNDOCKED : OBJECT_WINDOW_DOCKED;
            UpdateObjectWindows();
            if (form_view_fixsub != null)
                form_view_fixsub.Restore();
        }

        /// <summary>
        /// Opens the in-place text editor over a text object (objects issue).
        /// </summary>
        public void ShowItiFormatBox(ItiRect rect)
        {
        }

        /// <summary>
        /// Keeps the in-place text editor over its object after zoom, scroll or resize (objects
        /// issue).
        /// </summary>
        public void UpdateItiRectRegion()
        {
        }

        /// <summary>
        /// Refreshes the text data list window (DlgViewRectObject) when it is open.
        /// </summary>
        public void RefreshObjectRectList()
        {
            if (form_view_text_object != null)
                form_view_text_object.Restore();
        }

        /// <summary>
        /// Recalculates the formula sheet and puts the results into the objects (table issue).
        /// </summary>
        public void FormulaRefresh()
        {
        }

        private void chkUndockProperty_Click(object sender, EventArgs e)
        {
            ShowPropertyWnd(!form_property.Visible);
        }

        private void chkUndockObjList_Click(object sender, EventArgs e)
        {
            ShowObjectListDialog(true);
        }

        private void chkUndockFixSub_Click(object sender, EventArgs e)
        {
            ShowFixSubDialog(true);
        }

        private void m_prpObjListCollapsePanel_PanelStateChanged(object sender, Evsavo.Extension.ItiCollapsePanel.PanelEventArgs e)
        {
            if (form_view_objects != null && m_prpObjListCollapsePanel.panelContent.Controls.Count > 0)
                form_view_objects.RefreshGhostVScrollBar();
        }

        private void menuStripTitlebarProperty_Click(object sender, EventArgs e)
        {
        }

        private void restoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPropertyWnd(false);
        }

        /// <summary>Shows or hides the object list (shown: menu item checked).</summary>
        private void menuObjectManager_Click(object sender, EventArgs e)
        {
            if (ItiRegistry.AutoValue.ObjectListDialogShowed < OBJECT_WINDOW_CLOSED)
            {
                ItiRegistry.AutoValue.ObjectListDialogShowed = OBJECT_WINDOW_CLOSED;
                UpdateObjectWindows();
            }
            else
                ShowObjectListDialog(false);
            UpdateToolStrip();
        }

        /// <summary>
        /// Opens the text data list (文字オブジェクト入力データ一覧) as a window beside the page, or
        /// closes it (open: menu item checked).
        /// </summary>
        private void menuRectObjectManager_Click(object sender, EventArgs e)
        {
            if (form_view_text_object != null)
            {
                form_view_text_object.Close();
            }
            else
            {
                form_view_text_object = new DlgViewRectObject();
                form_view_text_object.Show(this);
            }
            UpdateToolStrip();
        }

        #endregion

        #region File (documents issue)

        private void menuFileOpen_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            if (!ConfirmSaveModified())
                return;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "ファイルを開く";
                dlg.Filter = "書類ファイル (*.iti)|*.iti|すべてのファイル (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                OpenFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Reads a document file into the pages (documents issue: the file format).
        /// </summary>
        public bool OpenFile(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                MessageBox.Show(string.Format(Resources.FileNoFile, strFileName), Application.ProductName);
                ItiRegistry.AutoValue.RecentFileList.Remove(strFileName);
                UpdateRecentFileList("");
                return false;
            }
            return false;
        }

        /// <summary>
        /// Writes the document, every page, to a file (documents issue: the file format).
        /// </summary>
        private bool SaveFile(string strFileName)
        {
            return false;
        }

        private void menuFileSave_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            if (m_strFilePath == "")
            {
                menuFileSaveAs_Click(sender, e);
                return;
            }
            if (SaveFile(m_strFilePath))
            {
                _iti6document.IsModified = false;
                UpdateRecentFileList(m_strFilePath);
            }
            UpdateToolStrip();
        }

        private void menuFileSaveAs_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "名前を付けて保存";
                dlg.Filter = "書類ファイル (*.iti)|*.iti";
                dlg.DefaultExt = "iti";
                if (m_strFilePath != "")
                    dlg.FileName = m_strFilePath;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (SaveFile(dlg.FileName))
                {
                    m_strFilePath = dlg.FileName;
                    _iti6document.IsModified = false;
                    UpdateRecentFileList(m_strFilePath);
                }
            }
            UpdateToolStrip();
        }

        private void menuFileAppExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void MainFrame_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainFrame_DragDrop(object sender, DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null || files.Length == 0)
                return;
            if (!ConfirmSaveModified())
                return;
            OpenFile(files[0]);
        }

        #endregion

        #region Tabs (documents issue)

        /// <summary>
        /// Tab menu "挿入": a new page before the current one.
        /// </summary>
        private void menuCreateTab_Click(object sender, EventArgs e)
        {
            InsertPos = CurrentPage;
            procNewTab();
            ApplyTableSplitter();
            ResizeBackScreen(this, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// The "+" button: a new page after the last one.
        /// </summary>
        private void tabControl_AddPressed(object sender, EventArgs e)
        {
            InsertPos = tabControl.TabPages.Count;
            procNewTab();
            ApplyTableSplitter();
            ResizeBackScreen(this, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// Tab menu "削除": removes the current page after asking; the last page stays.
        /// </summary>
        private void menuRemoveTab_Click(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Count <= 1)
                return;
            if (MessageBox.Show("選択したタブを削除しますか？", Application.ProductName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;

            int nRemove = CurrentPage;
            Crownwood.Magic.Controls.TabPage page = tabControl.TabPages[nRemove];
            m_bTabInserting = true;
            RemovePageEntries();
            tabControl.TabPages.RemoveAt(nRemove);
            page.Dispose();
            m_bTabInserting = false;

            CurrentPage = Math.Min(nRemove, tabControl.TabPages.Count - 1);
            tabControl.SelectedIndex = CurrentPage;
            _iti6document.IsModified = true;
            ResizeBackScreen(this, e);
            UpdateToolStrip();
        }

        private void menuRenameTab_Click(object sender, EventArgs e)
        {
        }

        private void menuMoveTab_Click(object sender, EventArgs e)
        {
        }

        private void menuSelectAllTab_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A tab's title is its page's sheet name (the sender is the tab).
        /// </summary>
        private void tabControl_TabTitleChanged(object sender, EventArgs e)
        {
            if (Document != null && CurrentSheet != null && sender == CurrentSheet)
                Document.SheetName = CurrentSheet.Title;
        }

        private void tabControl_ClickNoTab(object sender, MouseEventArgs e)
        {
        }

        private void tabControl_PageDragStart(object sender, MouseEventArgs e)
        {
        }

        private void tabControl_PageDragMove(object sender, MouseEventArgs e)
        {
        }

        private void tabControl_PageDragEnd(object sender, MouseEventArgs e)
        {
        }

        private void tabControl_PageDragQuit(object sender, MouseEventArgs e)
        {
        }

        private void timerDrag_Tick(object sender, EventArgs e)
        {
        }

        private void txtRenameTab_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtRenameTab_VisibleChanged(object sender, EventArgs e)
        {
        }

        private void txtRenameTab_Enter(object sender, EventArgs e)
        {
        }

        private void txtRenameTab_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtRenameTab_Leave(object sender, EventArgs e)
        {
        }

        private void txtRenameTab_LostFocus(object sender, EventArgs e)
        {
        }

        #endregion

        #region Window menu

        /// <summary>
        /// Only the page: the table pane closes (its splitter distance is kept).
        /// </summary>
        private void menuWindowObjectView_Click(object sender, EventArgs e)
        {
            CloseUndockedTable();
            if (!ContainerAll.Panel2Collapsed && ContainerAll.SplitterDistance > ContainerAll.Panel1MinSize)
                ItiRegistry.AutoValue.SplitterDistance = ContainerAll.SplitterDistance;
            ContainerAll.Panel1Collapsed = false;
            ContainerAll.Panel2Collapsed = true;
            ResizeBackScreen(sender, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// Only the table: the page side shrinks to its least size.
        /// </summary>
        private void menuWindowTable_Click(object sender, EventArgs e)
        {
            CloseUndockedTable();
            if (!ContainerAll.Panel2Collapsed && ContainerAll.SplitterDistance > ContainerAll.Panel1MinSize)
                ItiRegistry.AutoValue.SplitterDistance = ContainerAll.SplitterDistance;
            ContainerAll.Panel1Collapsed = false;
            ContainerAll.Panel2Collapsed = false;
            ContainerAll.SplitterDistance = ContainerAll.Panel1MinSize;
            ResizeBackScreen(sender, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// Both: the left panel, the page and the table pane at its stored splitter distance.
        /// </summary>
        private void menuWindowBoth_Click(object sender, EventArgs e)
        {
            CloseUndockedTable();
            splitContainerView.Panel1Collapsed = false;
            ContainerAll.Panel1Collapsed = false;
            ContainerAll.Panel2Collapsed = false;
            int nDistance = ItiRegistry.AutoValue.SplitterDistance;
            if (nDistance > ContainerAll.Panel1MinSize && nDistance < ContainerAll.Width)
                ContainerAll.SplitterDistance = nDistance;
            ResizeBackScreen(sender, e);
            UpdateToolStrip();
        }

        private void menuWindowAtTop_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.ShowAtTop = !ItiRegistry.AutoValue.ShowAtTop;
            TopMost = ItiRegistry.AutoValue.ShowAtTop;
            UpdateToolStrip();
        }

        /// <summary>
        /// A table moved into its own window is put back first.
        /// </summary>
        private void CloseUndockedTable()
        {
            if (SpreadMain != null && SpreadMain.Parent != null && !(SpreadMain.Parent is SplitterPanel) && SpreadMain.Parent is Form)
                ((Form)SpreadMain.Parent).Close();
        }

        #endregion

        #region Background (background issue)

        /// <summary>
        /// Loads an image file as the page's background, keeping its resolution; angle and zoom
        /// start again.
        /// </summary>
        private void menuBackgroundFromFile_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "背景画像の読み込み";
                dlg.Filter = "画像ファイル (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|すべてのファイル (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                Bitmap bitmap;
                try
                {
                    bitmap = LoadBitmapFromFile(dlg.FileName);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                    MessageBox.Show("画像を読み込めませんでした。", Application.ProductName);
                    return;
                }
                SetBackgroundImage(bitmap);
            }
        }

        /// <summary>
        /// A copy of the image in a file (the file is not held open), with its resolution.
        /// </summary>
        private static Bitmap LoadBitmapFromFile(string strFileName)
        {
            using (Image image = Image.FromFile(strFileName))
            {
                Bitmap bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
                bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
                }
                return bitmap;
            }
        }

        /// <summary>
        /// Makes a bitmap the page's background at 100% and unturned.
        /// </summary>
        private void SetBackgroundImage(Bitmap bitmap)
        {
            Document.BackgroundImage = bitmap;
            Document.m_fAngle = 0f;
            Document.m_fZoom = 1f;
            Document.m_bIsAllView = false;
            SetZoomIndexFromZoom();
            ShowZoomOnToolStrip();
            View.ClearSelectObjectList(Workspace, false);
            _iti6document.IsModified = true;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
            ShowStartUpDlg(false);
        }

        private void toolStripBackgroundFromScanner_Click(object sender, EventArgs e)
        {
        }

        private void toolStripBackgroundFromScannerRenzoku_Click(object sender, EventArgs e)
        {
        }

        private void menuFileSetTwain_Click(object sender, EventArgs e)
        {
        }

        private void menuBackgroundRotateCW_Click(object sender, EventArgs e)
        {
            RotateBackground(RotateFlipType.Rotate90FlipNone);
        }

        private void menuBackgroundRotateCCW_Click(object sender, EventArgs e)
        {
            RotateBackground(RotateFlipType.Rotate270FlipNone);
        }

        /// <summary>
        /// "Flip" is the 180 degree turn (its menu text).
        /// </summary>
        private void menuBackgroundRotateFlip_Click(object sender, EventArgs e)
        {
            RotateBackground(RotateFlipType.Rotate180FlipNone);
        }

        /// <summary>
        /// Turns the background; a quarter turn swaps the two resolutions.
        /// </summary>
        private void RotateBackground(RotateFlipType type)
        {
            if (!CanDoOperation(this))
                return;
            Bitmap image = Document.BackgroundImage;
            if (image == null)
                return;
            float fResX = image.HorizontalResolution;
            float fResY = image.VerticalResolution;
            // A copy is turned: libgdiplus (Mono) fails turning a bitmap that has been drawn on.
            Bitmap rotated = (Bitmap)image.Clone();
            rotated.RotateFlip(type);
            if (type == RotateFlipType.Rotate90FlipNone || type == RotateFlipType.Rotate270FlipNone)
                rotated.SetResolution(fResY, fResX);
            else
                rotated.SetResolution(fResX, fResY);
            Document.BackgroundImage = rotated;
            _iti6document.IsModified = true;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        private void menuBackgroundAdjustAngle_Click(object sender, EventArgs e)
        {
        }

        private void menuBackgroundInitAngle_Click(object sender, EventArgs e)
        {
        }

        private void menuBackgroundSetDPI_Click(object sender, EventArgs e)
        {
        }

        private void menuBackgroundEdit_Click(object sender, EventArgs e)
        {
        }

        private void menuBackgroundAdjustOffset_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the background image to a file, with its resolution.
        /// </summary>
        private void menuBackgroundExpert_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "背景画像の保存";
                dlg.Filter = "PNG (*.png)|*.png|BMP (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg|TIFF (*.tif)|*.tif";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                ImageFormat format;
                switch (dlg.FilterIndex)
                {
                    case 2: format = ImageFormat.Bmp; break;
                    case 3: format = ImageFormat.Jpeg; break;
                    case 4: format = ImageFormat.Tiff; break;
                    default: format = ImageFormat.Png; break;
                }
                try
                {
                    Document.BackgroundImage.Save(dlg.FileName, format);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                    MessageBox.Show("画像を保存できませんでした。", Application.ProductName);
                }
            }
        }

        #endregion

        #region Zoom and scrolling (background issue)

        private void toolStripBackgroundZoomIn_Click(object sender, EventArgs e)
        {
            ZoomToIndex(Document.m_nindexZoom + 1);
        }

        private void toolStripBackgroundZoomOut_Click(object sender, EventArgs e)
        {
            ZoomToIndex(Document.m_nindexZoom - 1);
        }

        private void toolStripBackgroundZoomNormal_Click(object sender, EventArgs e)
        {
            ZoomToPercent(100f);
        }

        private void toolStripBackgroundZoomAll_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            Document.m_bIsAllView = true;
            ResizeBackScreen(sender, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// Zooms to one of the zoom steps.
        /// </summary>
        private void ZoomToIndex(int nIndex)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            nIndex = Math.Max(0, Math.Min(ItiObjectView.m_nlistZoom.Length - 1, nIndex));
            ZoomToPercent(ItiObjectView.m_nlistZoom[nIndex]);
        }

        /// <summary>
        /// Zooms to a percentage within the zoom steps' range.
        /// </summary>
        private void ZoomToPercent(float fPercent)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            float fMin = ItiObjectView.m_nlistZoom[0];
            float fMax = ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1];
            fPercent = Math.Max(fMin, Math.Min(fMax, fPercent));
            Document.m_fZoom = fPercent / 100f;
            Document.m_bIsAllView = false;
            SetZoomIndexFromZoom();
            ShowZoomOnToolStrip();
            ResizeBackScreen(this, EventArgs.Empty);
            if (TextEditor.Visible)
                UpdateItiRectRegion();
            UpdateToolStrip();
        }

        private void toolStripComboBoxZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading || Document == null || ToolComboBoxZoom.SelectedIndex < 0)
                return;
            ZoomToIndex(ToolComboBoxZoom.SelectedIndex);
        }

        private void toolStripComboBoxZoom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData != Keys.Enter || Document == null)
                return;
            float fPercent;
            if (!float.TryParse(ToolComboBoxZoom.Text.Replace("%", ""), out fPercent))
            {
                ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(Document.m_fZoom * 100f)) + "%";
                return;
            }
            ZoomToPercent(fPercent);
        }

        private void toolStripComboBoxZoom_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
        }

        private void toolStripComboBoxZoom_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
        }

        private void ToolBackgroundTrackerBar_ValueChanged()
        {
            if (IsLoading || Document == null)
                return;
            ZoomToPercent(ToolBackgroundTrackerBar.BarControl.Value);
        }

        private void hscrollObjectView_Scroll(object sender, ScrollEventArgs e)
        {
            WorkspaceLocation = new Point(-HScrollObject.Value, WorkspaceLocation.Y);
            HorizontalRuler.Invalidate();
            UpdateItiRectRegion();
            Workspace.Invalidate();
        }

        private void vscrollObjectView_Scroll(object sender, ScrollEventArgs e)
        {
            if (VScrollObject.Maximum - VScrollObject.LargeChange > 0)
                Document.VPositionRatio = (float)VScrollObject.Value / (float)(VScrollObject.Maximum - VScrollObject.LargeChange);
            WorkspaceLocation = new Point(WorkspaceLocation.X, -VScrollObject.Value);
            VerticalRuler.Invalidate();
            UpdateItiRectRegion();
            Workspace.Invalidate();
        }

        private void panelHRuler_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panelVRuler_Paint(object sender, PaintEventArgs e)
        {
        }

        private void panelOriginRuler_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Marks the mouse position on the rulers (point in the workspace's parent).
        /// </summary>
        private void DrawRulerCaret(Point ptCaret)
        {
            s_ptLastRulerCaret = ptCaret;
        }

        private void ToolBackground_SizeChanged(object sender, EventArgs e)
        {
        }

        private void ToolTable_SizeChanged(object sender, EventArgs e)
        {
        }

        private void ToolBackgroundOverflowButton_Click(object sender, EventArgs e)
        {
        }

        private void previewBox_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The context menu's hand tool: toggles the hold as Space does.
        /// </summary>
        private void contextHold_Click(object sender, EventArgs e)
        {
            if (bIsHoldView)
            {
                MainFrame_KeyUp(this, new KeyEventArgs(Keys.Space));
                return;
            }
            if (View.m_listCopiedObj.Count > 0)
                return;
            bIsHoldView = true;
            cursorPre = Workspace.Cursor;
            Workspace.Cursor = m_cursorHandUnhold;
            enumPreCreateState = View.m_itiCreateOption;
            Workspace.Focus();
            UpdateToolStrip();
        }

        #endregion

        #region Page mouse (objects issue)

        private void pictureBoxObjectView_MouseDown(object sender, MouseEventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            Workspace.Focus();
            if (bIsHoldView)
            {
                if (e.Button == MouseButtons.Left)
                {
                    bMouseCaptured = true;
                    ptLBtnDown = e.Location;
                    ptLastPicLocation = WorkspaceLocation;
                    Workspace.Cursor = m_cursorHandHold;
                }
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                bClicked = true;
                View.On_LButtonDown(sender, e);
            }
        }

        private void pictureBoxObjectView_MouseMove(object sender, MouseEventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (bIsHoldView)
            {
                if (bMouseCaptured)
                    PanWorkspace(e.Location);
                return;
            }
            View.On_MouseMoving(sender, e, bClicked);
        }

        private void pictureBoxObjectView_MouseUp(object sender, MouseEventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (bIsHoldView)
            {
                bMouseCaptured = false;
                Workspace.Cursor = m_cursorHandUnhold;
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                bClicked = false;
                View.On_LButtonUp(sender, e);
                UpdateToolStrip();
            }
            else if (e.Button == MouseButtons.Right)
            {
                contextObjectView.Show(Workspace, e.Location);
            }
        }

        private void pictureBoxObjectView_DoubleClick(object sender, MouseEventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (bIsHoldView || e.Button != MouseButtons.Left)
                return;
            View.On_MouseDblClick(sender, e);
        }

        /// <summary>
        /// The hand tool moves the canvas with the mouse, within the scroll bars' range.
        /// </summary>
        private void PanWorkspace(Point ptMouse)
        {
            int x = ptLastPicLocation.X + ptMouse.X - ptLBtnDown.X;
            int y = ptLastPicLocation.Y + ptMouse.Y - ptLBtnDown.Y;
            if (HScrollObject.Enabled)
            {
                int nValue = Math.Max(HScrollObject.Minimum, Math.Min(HScrollObject.Maximum - HScrollObject.LargeChange, -x));
                HScrollObject.Value = nValue;
                x = -nValue;
            }
            else
                x = WorkspaceLocation.X;
            if (VScrollObject.Enabled)
            {
                int nValue = Math.Max(VScrollObject.Minimum, Math.Min(VScrollObject.Maximum - VScrollObject.LargeChange, -y));
                VScrollObject.Value = nValue;
                y = -nValue;
            }
            else
                y = WorkspaceLocation.Y;
            WorkspaceLocation = new Point(x, y);
            InvalidateRulersAndWorkspace();
            UpdateItiRectRegion();
        }

        /// <summary>
        /// Chooses what a drag on the page creates, from the Object menu's items.
        /// </summary>
        private void menuObjectNew_Click(object sender, EventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (!CanDoOperation(sender))
                return;

            if (sender == menuObjectFieldInfo)
            {
                toolStripObjectFieldInfo_Click(sender, e);
                return;
            }

            ItiEnumCreateOption option = ItiEnumCreateOption.select;
            if (sender == menuObjectNewText)
                option = ItiEnumCreateOption.createText;
            else if (sender == menuObjectNewMatrix)
                option = ItiEnumCreateOption.createRectSet;
            else if (sender == menuObjectNewCheck)
                option = ItiEnumCreateOption.createChecker;
            else if (sender == menuObjectNewTableLinker)
                option = ItiEnumCreateOption.createTableLinker;
            else if (sender == menuObjectNewLabelTableLnk)
                option = ItiEnumCreateOption.createLabelTable;
            else if (SetCreatingShape(sender))
                option = ItiEnumCreateOption.createShap;

            SetCreateOption(option);
        }

        /// <summary>
        /// Puts the view into a create mode (select = no creating).
        /// </summary>
        private void SetCreateOption(ItiEnumCreateOption option)
        {
            View.ClearSelectObjectList(Workspace, true);
            ClearProperty();
            View.m_itiCreateOption = option;
            enumPreCreateState = ItiEnumCreateOption.select;
            Workspace.Cursor = option == ItiEnumCreateOption.select ? Cursors.Default : Cursors.Cross;
            UpdateToolStrip();
            Workspace.Focus();
        }

        private void toolStripObjectSelectObject_Click(object sender, EventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            SetCreateOption(ItiEnumCreateOption.select);
        }

        /// <summary>
        /// Field information on the page on or off.
        /// </summary>
        private void toolStripObjectFieldInfo_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            Document.m_bShowField = !Document.m_bShowField;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        private void menuObjectNewImage_Click(object sender, EventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (!CanDoOperation(sender))
                return;
            SetCreateOption(ItiEnumCreateOption.createImage);
        }

        private void menuObjectNewRecogRegion_Click(object sender, EventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (!CanDoOperation(sender))
                return;
            SetCreateOption(ItiEnumCreateOption.createRecogRegion);
        }

        /// <summary>
        /// Recognises the table ruled in the background (objects issue).
        /// </summary>
        private void toolStripObjectRecogRegion_Click(object sender, EventArgs e)
        {
        }

        private void context_everyword_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tab selects the next object of the page (Shift+Tab the one before), round the list; a
        /// group is selected as its members.
        /// </summary>
        private bool ProcessTabKey(Keys keyData)
        {
            List<ItiDrawObject> list = Document.m_listObjects;
            if (list.Count == 0)
                return true;
            bool bBack = (keyData & Keys.Shift) == Keys.Shift;
            int nCurrent = -1;
            if (View.ObjectCount > 0)
            {
                ItiDrawObject selected = View.SelctedObject;
                if (selected.m_bIsGroupMember && selected.m_itiGroupParent != null)
                    selected = selected.m_itiGroupParent;
                nCurrent = list.IndexOf(selected);
            }
            int nNext;
            if (nCurrent < 0)
                nNext = bBack ? list.Count - 1 : 0;
            else
                nNext = (nCurrent + (bBack ? -1 : 1) + list.Count) % list.Count;

            View.ClearSelectObjectList(Workspace, false);
            ItiDrawObject next = list[nNext];
            if (next is ItiGroup)
            {
                foreach (ItiDrawObject member in ((ItiGroup)next).m_listGroupObject)
                {
                    member.SetSelection = true;
                    View.SelctedObjectAll.Add(member);
                }
            }
            else
            {
                next.SetSelection = true;
                View.SelctedObjectAll.Add(next);
            }
            ShowProperty();
            Workspace.Invalidate();
            UpdateToolStrip();
            return true;
        }

        #endregion

        #region Edit and Object menus (edit issue)

        /// <summary>
        /// Copies the first selected text object's text to the clipboard.
        /// </summary>
        private void menuEditCopyText_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                ItiRect rect = obj as ItiRect;
                if (rect != null && rect.Text.Length > 0)
                {
                    try
                    {
                        Clipboard.SetText(rect.Text);
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteEVNETECLogFile(ex.ToString());
                    }
                    break;
                }
            }
            UpdateToolStrip();
        }

        private void menuObjectAlignTop_Click(object sender, EventArgs e)
        {
            AlignVertically(false);
        }

        private void menuObjectAlignBottom_Click(object sender, EventArgs e)
        {
            AlignVertically(true);
        }

        /// <summary>
        /// Top or bottom edges meet those of the reference region (the left and right aligns on Y).
        /// </summary>
        private void AlignVertically(bool bBottom)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            RectangleF standRegion = ItiDrawObject.GetStandRegion(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    float fTop = bBottom ? standRegion.Bottom - objectItem.Region.Height : standRegion.Top;
                    objectItem.Region = new RectangleF(new PointF(objectItem.Region.Left, fTop), objectItem.Region.Size);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            _iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();
            Workspace.Focus();
        }

        /// <summary>
        /// Moves each selected object nSteps towards the front of its own list (the group's list
        /// for a member).
        /// </summary>
        public void Object_Order_Front(bool bFromObjectList, int nSteps, bool bAddUndo)
        {
            MoveInOrder(bFromObjectList, nSteps, bAddUndo);
        }

        /// <summary>
        /// Moves each selected object nSteps towards the back of its own list.
        /// </summary>
        public void Object_Order_Back(bool bFromObjectList, int nSteps, bool bAddUndo)
        {
            MoveInOrder(bFromObjectList, -nSteps, bAddUndo);
        }

        private void MoveInOrder(bool bFromObjectList, int nSteps, bool bAddUndo)
        {
            if (!bFromObjectList)
                contextObjectView.Close();
            if (View.ObjectCount < 1 || nSteps == 0)
                return;
            if (bAddUndo)
                ItiUndoRedoAction.Add(Document);

            List<ItiDrawObject> objects = new List<ItiDrawObject>(View.SelctedObjectAll);
            // The one nearest the end it moves to goes first, so the objects keep their order.
            objects.Sort(delegate(ItiDrawObject a, ItiDrawObject b)
            {
                int nA = OwnerList(a).IndexOf(a);
                int nB = OwnerList(b).IndexOf(b);
                return nSteps > 0 ? nB.CompareTo(nA) : nA.CompareTo(nB);
            });
            foreach (ItiDrawObject obj in objects)
            {
                List<ItiDrawObject> list = OwnerList(obj);
                int nIndex = list.IndexOf(obj);
                if (nIndex < 0)
                    continue;
                int nNew = Math.Max(0, Math.Min(list.Count - 1, nIndex + nSteps));
                list.RemoveAt(nIndex);
                list.Insert(nNew, obj);
            }

            _iti6document.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            Workspace.Invalidate();
        }

        private List<ItiDrawObject> OwnerList(ItiDrawObject obj)
        {
            if (obj.m_bIsGroupMember && obj.m_itiGroupParent is ItiGroup)
                return (obj.m_itiGroupParent as ItiGroup).m_listGroupObject;
            return Document.m_listObjects;
        }

        /// <summary>
        /// Locks the selected objects, or unlocks them all when any is locked (the menu shows
        /// that as checked); groups and label tables pass it to their parts.
        /// </summary>
        private void menuObjectLock_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 1)
                return;
            bool bAnyLocked = false;
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                if (obj.SetLockRegion)
                {
                    bAnyLocked = true;
                    break;
                }
            }
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                SetLock(obj, !bAnyLocked);
            }
            _iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            ShowProperty();
        }

        /// <summary>
        /// Locks every object of the page.
        /// </summary>
        private void menuObjectLockAll_Click(object sender, EventArgs e)
        {
            if (Document == null)
                return;
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                SetLock(obj, true);
            }
            _iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            ShowProperty();
        }

        private static void SetLock(ItiDrawObject obj, bool bLock)
        {
            if (obj is ItiGroup)
            {
                foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                    member.SetLockRegion = bLock;
            }
            else if (obj is ItiLabelTable)
            {
                foreach (ItiRect rect in ((ItiLabelTable)obj).m_listRects)
                    rect.SetLockRegion = bLock;
            }
            obj.SetLockRegion = bLock;
        }

        /// <summary>
        /// Transparent background on or off for the selected objects of the kinds that have one.
        /// </summary>
        private void menuObjectTransparency_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 1)
                return;
            bool bTransparent = !menuObjectTransparency.Checked;
            ItiUndoRedoAction.Add(Document);
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                if (HasBackground(obj))
                    obj.IsNoBackColor = bTransparent;
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
            ShowProperty();
        }

        /// <summary>
        /// Every object of the page with a background becomes transparent.
        /// </summary>
        private void menuObectTransparentAll_Click(object sender, EventArgs e)
        {
            if (Document == null)
                return;
            ItiUndoRedoAction.Add(Document);
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                    {
                        if (HasBackground(member))
                            member.IsNoBackColor = true;
                    }
                }
                else if (HasBackground(obj))
                {
                    obj.IsNoBackColor = true;
                }
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
            ShowProperty();
        }

        /// <summary>
        /// The kinds that have a background colour (as UpdateToolStrip lists them).
        /// </summary>
        private static bool HasBackground(ItiDrawObject obj)
        {
            return obj is ItiRect || obj is ItiCheck || obj is ItiImage || obj is ItiTableLink || obj is ItiRectSet
                || (obj is ItiLabelTable && ((ItiLabelTable)obj).m_listRects.Count > 0);
        }

        /// <summary>
        /// Deletes the objects whose region does not meet the background image.
        /// </summary>
        private void menuObjectDeleteOutdoor_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;
            if (!CanDoOperation(sender))
                return;
            Size imageSize;
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                PointF screen = ItiApp.ScreenResolution;
                imageSize = new Size(Convert.ToInt32(Document.BackgroundImage.Width / Document.BackgroundImage.HorizontalResolution * screen.X),
                                     Convert.ToInt32(Document.BackgroundImage.Height / Document.BackgroundImage.VerticalResolution * screen.Y));
            }
            else
            {
                imageSize = Document.BackgroundImage.Size;
            }
            RectangleF imageRect = new RectangleF(PointF.Empty, imageSize);
            List<ItiDrawObject> outside = Document.m_listObjects.FindAll(o => !imageRect.IntersectsWith(o.Region));
            if (outside.Count == 0)
                return;
            ItiUndoRedoAction.Add(Document);
            View.ClearSelectObjectList(Workspace, false);
            foreach (ItiDrawObject obj in outside)
            {
                Document.m_listObjects.Remove(obj);
            }
            ClearProperty();
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        private void toolStripObjectRotateCW90_Click(object sender, EventArgs e)
        {
            RotateSelectedObjects(90f);
        }

        private void toolStripObjectRotateImageCCW90_Click(object sender, EventArgs e)
        {
            RotateSelectedObjects(270f);
        }

        private void toolStripObjectRotateImageFlip_Click(object sender, EventArgs e)
        {
            RotateSelectedObjects(180f);
        }

        /// <summary>
        /// Turns the unlocked shapes, texts and checks of the selection that are not group
        /// members.
        /// </summary>
        private void RotateSelectedObjects(float fDegree)
        {
            if (View == null || View.ObjectCount < 1)
                return;
            if (!CanDoOperation(this))
                return;
            ItiUndoRedoAction.Add(Document);
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                if (obj.SetLockRegion || obj.m_bIsGroupMember)
                    continue;
                if (obj is ItiShape || obj is ItiCheck || (obj is ItiRect && !((ItiRect)obj).m_bIsPreviewRect))
                {
                    obj.Curl = (obj.Curl + fDegree) % 360f;
                }
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
            RefreshProperty();
        }

        #endregion

        #region Text tool bar (text sheet issue)

        private void txt_name_TextChanged(object sender, EventArgs e)
        {
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
        }

        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
        }

        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxFontName_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void comboBoxFontName_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
        }

        private void comboBoxFontName_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void comboBoxFontName_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
        }

        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void comboBoxFontSize_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
        }

        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
        }

        private void checkBoxFontSizeAuto_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tmTickValue_Tick(object sender, EventArgs e)
        {
        }

        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxFontBold_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxFontItalic_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxFontStrike_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void checkBoxFontUnderline_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void labelFontColor_Click(object sender, EventArgs e)
        {
        }

        private void numericUpDownLineSpace_ValueChanged(object sender, EventArgs e)
        {
        }

        private void numericUpDownLetterDistance_ValueChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Table (table issue)

        private void menuTableMovingDirectionDown_Click(object sender, EventArgs e)
        {
            SetEnterAction(ItiTableEnterAction.down);
        }

        private void menuTableMovingDirectionRight_Click(object sender, EventArgs e)
        {
            SetEnterAction(ItiTableEnterAction.right);
        }

        private void menuTableMovingDirectionUp_Click(object sender, EventArgs e)
        {
            SetEnterAction(ItiTableEnterAction.up);
        }

        private void menuTableMovingDirectionLeft_Click(object sender, EventArgs e)
        {
            SetEnterAction(ItiTableEnterAction.left);
        }

        /// <summary>
        /// Where Enter moves in the table.
        /// </summary>
        private void SetEnterAction(ItiTableEnterAction action)
        {
            if (Document == null || Document.m_itiTable == null)
                return;
            Document.m_itiTable.m_enterAction = action;
            UpdateToolStrip();
        }

        private void menuTableZoomIn_Click(object sender, EventArgs e)
        {
            ToolTableZoomInOut(10);
        }

        private void menuTableZoomOut_Click(object sender, EventArgs e)
        {
            ToolTableZoomInOut(-10);
        }

        /// <summary>
        /// Thousands separators in the table's numbers on or off.
        /// </summary>
        private void menuTableUseSeperator_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.m_itiTable == null || Document.m_itiTable.m_sheet == null)
                return;
            Document.m_itiTable.SetSeperator(!Document.m_itiTable.m_bSetSeperator);
            TableSettingChanged();
        }

        /// <summary>
        /// The table's first row as the field names on or off.
        /// </summary>
        private void menuTableViewField_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.m_itiTable == null || Document.m_itiTable.m_sheet == null)
                return;
            Document.m_itiTable.SetHeader(!Document.m_itiTable.m_bSetHeader);
            TableSettingChanged();
        }

        /// <summary>
        /// After a change of the table's display the linked objects show it again.
        /// </summary>
        private void TableSettingChanged()
        {
            RefreshObjects(false);
            if (Document.BackgroundImage != null)
                _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        private void menuTableInit_Click(object sender, EventArgs e)
        {
        }

        private void menuTablePrint_Click(object sender, EventArgs e)
        {
        }

        private void menuTablePrintPreview_Click(object sender, EventArgs e)
        {
        }

        private void menuTableSetUpPrint_Click(object sender, EventArgs e)
        {
        }

        private void toolStripTableDock_Click(object sender, EventArgs e)
        {
        }

        private void fpSpread_EditModeOn(object sender, EventArgs e)
        {
        }

        private void fpSpread_EditModeOff(object sender, EventArgs e)
        {
        }

        private void fpSpread_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region Printing (printing issue)

        private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.HasMorePages = false;
        }

        private void menuStripFilePrint_Click(object sender, EventArgs e)
        {
        }

        private void toolStripFilePrint_Click(object sender, EventArgs e)
        {
            menuStripFilePrint_Click(sender, e);
        }

        private void menuFilePrintAll_Click(object sender, EventArgs e)
        {
        }

        private void menuFilePrintCustom_Click(object sender, EventArgs e)
        {
        }

        private void menuFilePrintPreview_Click(object sender, EventArgs e)
        {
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

        private void menuFileSetUpPrint_Click(object sender, EventArgs e)
        {
        }

        private void menuFilePrintAdjust_Click(object sender, EventArgs e)
        {
        }

        private void menuFileSaveToImage_Click(object sender, EventArgs e)
        {
        }

        private void menuFileSaveToPDF_Click(object sender, EventArgs e)
        {
        }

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

        #region Settings (view issue)

        private void menuSettingDefaultProperty_Click(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
