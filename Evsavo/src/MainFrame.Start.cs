using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.Extension;
using Evsavo.Extension.TwainLib;
using Evsavo.PropSheet;

namespace Evsavo
{
    /// <summary>
    /// The start of the program (Load, Shown, File New), the start-up dialog, the recent file
    /// list, the tool tips, and the sizing of the page's workspace.
    /// </summary>
    internal partial class MainFrame
    {
        #region Fields

        /// <summary>
        /// The largest number of files the recent file list keeps.
        /// </summary>
        private const int MAX_RECENT_FILES = 8;

        /// <summary>
        /// Width of the vertical ruler and height of the horizontal ruler, in pixels.
        /// </summary>
        private const int RULER_SIZE = 20;

        /// <summary>
        /// The path of the open document file; "" while it has never been saved.
        /// </summary>
        public string m_strFilePath = "";

        /// <summary>
        /// The recent file entries of the File menu (between the separators around menuFileMRU).
        /// </summary>
        private List<ToolStripMenuItem> m_listRecentMenuItems = new List<ToolStripMenuItem>();

        #endregion

        #region Window handle

        /// <summary>
        /// The designer builds the window disabled and Shown enables it. Mono takes a form's
        /// native enabled state only when its handle is made and never changes it afterwards for
        /// the application's main form, so a window made disabled would never take a click. The
        /// handle is therefore made while enabled, and the window is disabled again right after;
        /// on .NET this gives the same state as before.
        /// </summary>
        protected override void CreateHandle()
        {
            bool bDisabled = !Enabled;
            if (bDisabled)
                Enabled = true;
            base.CreateHandle();
            if (bDisabled)
                Enabled = false;
        }

        #endregion

        #region Property forms and tool tips

        /// <summary>
        /// The table-link and label-table sheets (the other kinds' sheets are declared with the
        /// designer's fields).
        /// </summary>
        public ItiPrpTableLink m_prpTableLink;
        public Evsavo.PropSheet.Commons.ItiPrpLabelTable m_prpLabelTable;

        /// <summary>
        /// Makes the property frame and the sheet of each object kind. The frame's name box and
        /// page sit in the left property panel (ShowPropertyWnd(true) moves them into the
        /// frame's own window); ShowProperty puts the selection's sheet on the page.
        /// </summary>
        private void LoadPropertyForms()
        {
            form_property = new ItiPrpDlgFrame();
            m_prpRect = new ItiPrpRect();
            m_prpShape = new ItiPrpShape();
            m_prpImage = new ItiPrpImage();
            m_prpCheck = new ItiPrpCheck();
            m_prpTableLink = new ItiPrpTableLink();
            m_prpLabelTable = new Evsavo.PropSheet.Commons.ItiPrpLabelTable();

            m_listPortrateProperties.Clear();
            m_listPortrateProperties.Add(m_prpRect);
            m_listPortrateProperties.Add(m_prpShape);
            m_listPortrateProperties.Add(m_prpImage);
            m_listPortrateProperties.Add(m_prpCheck);
            m_listPortrateProperties.Add(m_prpTableLink);
            m_listPortrateProperties.Add(m_prpLabelTable);

            // The name box renames the selected text object through the text sheet.
            form_property.txt_name.TextChanged += m_prpRect.txt_name_TextChanged;
            form_property.txt_name.GotFocus += m_prpRect.txt_name_GotFocus;
            form_property.txt_name.LostFocus += m_prpRect.txt_name_LostFocus;
            form_property.txt_name.KeyDown += m_prpRect.txt_name_KeyDown;

            DockPropertyFrame(true);
            form_property.VisibleChanged += form_property_VisibleChanged;
            // The text tool bar's pop-up is no child of the window: it goes with it (left to the
            // finalizer, Mono disposes its controls there and fails).
            Disposed += (s, e) => contextMenuForTextObj.Dispose();
            m_prpPanelCollapsePanel.PanelStateChanged += m_prpPanelCollapsePanel_PanelStateChanged;
        }

        /// <summary>
        /// The menus show their tool tips in the status bar (menuToolTipShow); the ribbon buttons
        /// and the object strip get the tool tip of the menu command they share.
        /// </summary>
        private void LoadToolTipInformation()
        {
            itiMenuBar.ShowItemToolTips = false;

            if (m_ToolTipControl == null)
            {
                m_ToolTipControl = new ToolTip();
            }
            m_ToolTipControl.AutoPopDelay = 5000;
            m_ToolTipControl.InitialDelay = 500;
            m_ToolTipControl.ReshowDelay = 100;
            m_ToolTipControl.ShowAlways = true;

            SetToolTip(toolRibbonFileNew, menuFileNew);
            SetToolTip(toolRibbonFileOpen, menuFileOpen);
            SetToolTip(toolRibbonFileSave, menuFileSave);
            SetToolTip(toolRibbonFileSaveToPDF, menuFileSaveToPDF);
            SetToolTip(toolRibbonBackgroundFromScanner, menuBackgroundFromScanner);
            SetToolTip(toolRibbonBackgroundImport, menuBackgroundFromFile);
            SetToolTip(toolRibbonBackgroundExport, menuBackgroundExpert);
            SetToolTip(toolRibbonObjectAlignLeft, menuObjectAlignLeft);
            SetToolTip(toolRibbonObjectAlignRight, menuObjectAlignRight);
            SetToolTip(toolRibbonObjectAlignTop, menuObjectAlignTop);
            SetToolTip(toolRibbonObjectAlignBottom, menuObjectAlignBottom);
            SetToolTip(toolRibbonObjectAlignCenter, menuObjectAlignCenter);
            SetToolTip(toolRibbonObjectAlignMiddle, menuObjectAlignMiddle);
            // These two are wired crosswise (MainFrame_Ribbon.Designer.cs); the tip follows the
            // handler each one runs.
            SetToolTip(toolRibbonObjectAlignEqualizeHorzSpace, menuObjectAlignEqualizeVertSpace);
            SetToolTip(toolRibbonObjectAlignEqualizeVertSpace, menuObjectAlignEqualizeHorzSpace);
            SetToolTip(toolRibbonObjectAlignEqualizeHeight, menuObjectAlignEqualizeHeight);
            SetToolTip(toolRibbonObjectAlignEqualizeWidth, menuObjectAlignEqualizeWidth);
            SetToolTip(toolRibbonObjectAlignEqualizeSize, menuObjectAlignEqualizeSize);
            SetToolTip(toolRibbonFilePrint, menuFilePrint);
            SetToolTip(toolRibbonFilePrintPosition, menuFilePrintAdjust);
            SetToolTip(toolRibbonFilePrintPreview, menuFilePrintPreview);
            SetToolTip(toolRibbonFilePrintBackground, menuFilePrintWithBackground);
            SetToolTip(toolRibbonEditRecog, menuObjectNewRecogRegion);
            SetToolTip(toolRibbonEditAutoTable, menuObjectRecognizeTable);
            SetToolTip(toolRibbonEditReplace, menuEditReplaceText);
            SetToolTip(toolRibbonEditSearch, menuEditFindText);

            SetToolTip(toolStripObjectNewText, menuObjectNewText);
            SetToolTip(toolStripObjectNewMatrix, menuObjectNewMatrix);
            SetToolTip(toolStripObjectNewCheck, menuObjectNewCheck);
            SetToolTip(toolStripObjectNewShape, menuObjectNewShape);
            SetToolTip(toolStripObjectNewImage, menuObjectNewImage);
            SetToolTip(toolStripObjectNewTableLinker, menuObjectNewTableLinker);
            SetToolTip(toolStripObjectNewLabelTableLnk, menuObjectNewLabelTableLnk);
        }

        private void SetToolTip(Control control, ToolStripItem item)
        {
            if (control != null && item != null && !string.IsNullOrEmpty(item.ToolTipText))
            {
                m_ToolTipControl.SetToolTip(control, item.ToolTipText);
            }
        }

        /// <summary>
        /// Leaving a menu item takes its tool tip out of the status bar.
        /// </summary>
        private void ShowTooltipsNormal(object sender, EventArgs e)
        {
            statusHelp.Text = "";
        }

        #endregion

        #region Start-up dialog

        /// <summary>
        /// Shows the start-up dialog (modeless, over the window), or closes it.
        /// </summary>
        public void ShowStartUpDlg(bool bShow)
        {
            if (bShow)
            {
                if (startupdlg == null || startupdlg.IsDisposed)
                {
                    startupdlg = new StartUpDialog();
                    startupdlg.bFirstShown = !m_bIsShowStartDialog;
                }
                m_bIsShowStartDialog = true;
                if (!startupdlg.Visible)
                {
                    startupdlg.Show(this);
                }
                startupdlg.Activate();
            }
            else
            {
                StartUpDialog dlg = startupdlg;
                startupdlg = null;
                if (dlg != null && !dlg.IsDisposed)
                {
                    // The dialog disables itself before asking for a scan; a disabled form does
                    // not close under Mono.
                    dlg.Enabled = true;
                    dlg.Close();
                }
            }
        }

        /// <summary>
        /// Carries out what the start-up dialog asked for. The dialog closes first; closing it
        /// (by the user or from here) reports ClosedByUser.
        /// </summary>
        public void ProcessReqireOfStartUpDlg(ItiStartUpReqire reqire, string strFileName, bool bFirstShown)
        {
            switch (reqire)
            {
                case ItiStartUpReqire.FileOpen:
                    ShowStartUpDlg(false);
                    if (strFileName == "")
                    {
                        menuFileOpen_Click(this, EventArgs.Empty);
                    }
                    else
                    {
                        OpenFile(strFileName);
                    }
                    break;
                case ItiStartUpReqire.ImageFromFile:
                    ShowStartUpDlg(false);
                    menuBackgroundFromFile_Click(this, EventArgs.Empty);
                    break;
                case ItiStartUpReqire.ImageFromScanner:
                    // The dialog disabled itself and this window before asking: both are enabled
                    // again (the dialog as it closes).
                    ShowStartUpDlg(false);
                    Enabled = true;
                    toolStripBackgroundFromScanner_Click(this, EventArgs.Empty);
                    Enabled = true;
                    break;
                case ItiStartUpReqire.ClosedByUser:
                    startupdlg = null;
                    m_bIsShowStartDialog = false;
                    Enabled = true;
                    break;
            }
            UpdateToolStrip();
        }

        #endregion

        #region Message filter

        /// <summary>
        /// IMessageFilter: while a scan runs (msgfilter) every message goes to the scanner's
        /// source first; the messages it takes are not handled by the window. When it has the
        /// sheets ready they are transferred (one, or in continuous scanning all of them) and
        /// put on the pages.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (!msgfilter)
            {
                return false;
            }
            Twain twain = ItiDocument.TwainSession;
            TwainCommand cmd = twain != null ? twain.PassMessage(ref m) : TwainCommand.Not;
            switch (cmd)
            {
                case TwainCommand.Not:
                    return false;
                case TwainCommand.CloseRequest:
                case TwainCommand.CloseOk:
                    EndScan();
                    break;
                case TwainCommand.TransferReady:
                    int nMax = 1;
                    if (bRenzokuScanner)
                    {
                        nMax = 20 - PageCount + (Document.BackgroundImage == null ? 1 : 0);
                    }
                    List<Bitmap> listImages = twain.TransferPictures(Math.Max(1, nMax));
                    EndScan();
                    PutScannedImages(listImages);
                    break;
            }
            return true;
        }

        #endregion

        #region Toolbar locations

        /// <summary>
        /// Puts the bars as the settings say: the status bar, the table pane's splitter distance
        /// and the View menu's checks.
        /// </summary>
        public void LoadToolbarLocation()
        {
            itiStatusBar.Visible = ItiRegistry.AutoValue.IsStatusBar;
            menuViewStatusBar.Checked = ItiRegistry.AutoValue.IsStatusBar;
            menuViewMainToolbar.Checked = ItiRegistry.AutoValue.IsMainTBar;
            menuViewEditToolbar.Checked = ItiRegistry.AutoValue.IsEditTBar;
            menuViewObjectToolbar.Checked = ItiRegistry.AutoValue.IsObjectTBar;
            menuViewCreateShapeToolbar.Checked = ItiRegistry.AutoValue.IsCreateShapeTBar;
            menuViewArrangeToolbar.Checked = ItiRegistry.AutoValue.IsArrangeTBar;
            menuViewControlToolbar.Checked = ItiRegistry.AutoValue.IsControlTBar;
            mozToolbar.Visible = ItiRegistry.AutoValue.IsObjectTBar;

            if (ContainerAll != null && !ContainerAll.Panel2Collapsed && ItiRegistry.AutoValue.SplitterDistance > 0
                && ItiRegistry.AutoValue.SplitterDistance < ContainerAll.Width)
            {
                ContainerAll.SplitterDistance = ItiRegistry.AutoValue.SplitterDistance;
            }
        }

        /// <summary>
        /// Keeps the bars' state in the settings for the next start.
        /// </summary>
        public void StoreToolbarLocation()
        {
            ItiRegistry.AutoValue.IsStatusBar = itiStatusBar.Visible;
            ItiRegistry.AutoValue.IsMainTBar = menuViewMainToolbar.Checked;
            ItiRegistry.AutoValue.IsEditTBar = menuViewEditToolbar.Checked;
            ItiRegistry.AutoValue.IsObjectTBar = menuViewObjectToolbar.Checked;
            ItiRegistry.AutoValue.IsCreateShapeTBar = menuViewCreateShapeToolbar.Checked;
            ItiRegistry.AutoValue.IsArrangeTBar = menuViewArrangeToolbar.Checked;
            ItiRegistry.AutoValue.IsControlTBar = menuViewControlToolbar.Checked;

            if (ContainerAll != null && !ContainerAll.Panel2Collapsed && ContainerAll.SplitterDistance > 0)
            {
                ItiRegistry.AutoValue.SplitterDistance = ContainerAll.SplitterDistance;
            }
        }

        /// <summary>
        /// Puts the bars back to their first places: every bar on, the object strip shown.
        /// </summary>
        private void ToolBarReset()
        {
            ItiRegistry.AutoValue.IsMainTBar = true;
            ItiRegistry.AutoValue.IsEditTBar = true;
            ItiRegistry.AutoValue.IsObjectTBar = true;
            ItiRegistry.AutoValue.IsCreateShapeTBar = true;
            ItiRegistry.AutoValue.IsArrangeTBar = true;
            ItiRegistry.AutoValue.IsControlTBar = true;
            LoadToolbarLocation();
        }

        /// <summary>
        /// Large (true) or small icons on the page tool strips.
        /// </summary>
        private void SwitchToolBarIcon(bool bLarge)
        {
            Size size = bLarge ? new Size(32, 32) : new Size(16, 16);
            foreach (CustomToolStrip strip in lsttoolStripBackground)
            {
                strip.ImageScalingSize = size;
            }
            foreach (CustomToolStrip strip in lsttoolStripTable)
            {
                strip.ImageScalingSize = size;
            }
        }

        #endregion

        #region Recent files

        /// <summary>
        /// Adds a file to the recent file list (newest last, at most MAX_RECENT_FILES) and
        /// rebuilds the File menu's entries, newest first; "" only rebuilds the menu.
        /// </summary>
        public void UpdateRecentFileList(string strFileName)
        {
            List<string> list = ItiRegistry.AutoValue.RecentFileList;
            if (!string.IsNullOrEmpty(strFileName))
            {
                list.Remove(strFileName);
                list.Add(strFileName);
            }
            while (list.Count > MAX_RECENT_FILES)
            {
                list.RemoveAt(0);
            }

            foreach (ToolStripMenuItem item in m_listRecentMenuItems)
            {
                menuFile.DropDownItems.Remove(item);
                item.Dispose();
            }
            m_listRecentMenuItems.Clear();

            // The placeholder stands in the menu while the list is empty.
            menuFileMRU.Visible = list.Count == 0;

            int nInsert = menuFile.DropDownItems.IndexOf(toolStripSeparatorAfterRecent);
            for (int i = 0; i < list.Count; i++)
            {
                string strPath = list[list.Count - 1 - i];
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Text = "&" + Convert.ToString(i + 1) + " " + strPath;
                item.ToolTipText = strPath;
                item.Tag = strPath;
                item.Click += new EventHandler(menuFileRecent_Click);
                item.Paint += new PaintEventHandler(menuToolTipShow);
                item.MouseLeave += new EventHandler(ShowTooltipsNormal);
                menuFile.DropDownItems.Insert(nInsert + i, item);
                m_listRecentMenuItems.Add(item);
            }
        }

        private void menuFileRecent_Click(object sender, EventArgs e)
        {
            string strPath = (string)((ToolStripItem)sender).Tag;
            if (!File.Exists(strPath))
            {
                MessageBox.Show(string.Format(Properties.Resources.FileNoFile, strPath), Application.ProductName);
                ItiRegistry.AutoValue.RecentFileList.Remove(strPath);
                UpdateRecentFileList("");
                return;
            }
            if (!ConfirmSaveModified())
            {
                return;
            }
            OpenFile(strPath);
        }

        #endregion

        #region File New

        /// <summary>
        /// Asks whether to save a modified document. False means the user cancelled (or the
        /// save did not happen), so the caller stops.
        /// </summary>
        private bool ConfirmSaveModified()
        {
            if (_iti6document == null || !_iti6document.IsModified)
            {
                return true;
            }
            DialogResult result = MessageBox.Show("現在の書類は変更されています。保存しますか？", Application.ProductName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            if (result == DialogResult.Yes)
            {
                menuFileSave_Click(this, EventArgs.Empty);
                return !_iti6document.IsModified;
            }
            return true;
        }

        /// <summary>
        /// File > New from the menu and the ribbon: a modified document is offered for saving
        /// first.
        /// </summary>
        private void menuFileNew_Click_TMP(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            if (!ConfirmSaveModified())
                return;
            menuFileNew_Click(sender, e);
        }

        /// <summary>
        /// Clears every page, view and list and the undo history, and makes one new page. At the
        /// start (sender is the window) the start-up dialog follows when the settings ask for it.
        /// </summary>
        private void menuFileNew_Click(object sender, EventArgs e)
        {
            ShowStartUpDlg(false);
            EndPageEditing();

            RemoveAllPages();
            ItiUndoRedoAction.ClearHistory();
            // The shared settings (grid, unit) start anew as well.
            _iti6document = new Iti6Document();

            procNewTab(true, false, false);
            ApplyTableSplitter();

            m_strFilePath = "";
            _iti6document.IsModified = false;

            ResizeBackScreen(this, e);
            UpdateToolStrip();

            if (sender == this && ItiRegistry.AutoValue.ShowStartUpDialog)
            {
                ShowStartUpDlg(true);
            }
        }

        #endregion

        #region Page layout

        /// <summary>
        /// Sizes the page's workspace and scroll bars for the background image at the current
        /// zoom. The canvas is twice the image in each direction with the image in its middle;
        /// WorkspaceLocation is the negative scroll offset. With m_bIsAllView the zoom is chosen
        /// so the whole image fits the window.
        /// </summary>
        public void ResizeBackScreen(object sender, EventArgs e)
        {
            if (Document == null || Workspace == null || WorkspacePanelObject == null || LayoutPane == null)
                return;

            Bitmap image = Document.BackgroundImage;
            bool bHasImage = image != null;

            // The scroll bars take room only while there is an image to scroll.
            float fBar = bHasImage ? SystemInformation.VerticalScrollBarWidth : 0f;
            float fBarH = bHasImage ? SystemInformation.HorizontalScrollBarHeight : 0f;
            if (LayoutPane.ColumnStyles[2].Width != fBar || LayoutPane.RowStyles[3].Height != fBarH)
            {
                LayoutPane.ColumnStyles[2].Width = fBar;
                LayoutPane.RowStyles[3].Height = fBarH;
                LayoutPane.PerformLayout();
            }
            HScrollObject.Visible = bHasImage;
            VScrollObject.Visible = bHasImage;

            Size client = WorkspacePanelObject.ClientSize;
            client = new Size(Math.Max(1, client.Width), Math.Max(1, client.Height));
            Workspace.Location = Point.Empty;
            Workspace.Size = client;

            if (!bHasImage)
            {
                HScrollObject.Enabled = false;
                VScrollObject.Enabled = false;
                WorkspaceLocation = Point.Empty;
                InvalidateRulersAndWorkspace();
                return;
            }

            SizeF imageSize = GetImageScreenSize(image);
            if (Document.m_bIsAllView)
            {
                float fZoom = Math.Min(client.Width / imageSize.Width, client.Height / imageSize.Height);
                fZoom = Math.Max(ItiObjectView.m_nlistZoom[0] / 100f, Math.Min(ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1] / 100f, fZoom));
                Document.m_fZoom = fZoom;
                SetZoomIndexFromZoom();
                ShowZoomOnToolStrip();
            }

            Size canvas = new Size(Math.Max(1, (int)Math.Round(2f * imageSize.Width * Document.m_fZoom)),
                                   Math.Max(1, (int)Math.Round(2f * imageSize.Height * Document.m_fZoom)));

            // The centre of the view keeps its place on the canvas; a fit (or a bar not in use
            // yet) centres the image.
            float fRatioX = Document.m_bIsAllView ? 0.5f : GetScrollCentreRatio(HScrollObject);
            float fRatioY = Document.m_bIsAllView ? 0.5f : GetScrollCentreRatio(VScrollObject);

            int x = SetUpScrollBar(HScrollObject, canvas.Width, client.Width, fRatioX);
            int y = SetUpScrollBar(VScrollObject, canvas.Height, client.Height, fRatioY);
            WorkspaceLocation = new Point(x, y);
            if (VScrollObject.Enabled && VScrollObject.Maximum - VScrollObject.LargeChange > 0)
            {
                Document.VPositionRatio = (float)VScrollObject.Value / (float)(VScrollObject.Maximum - VScrollObject.LargeChange);
            }

            if (TextEditor != null && TextEditor.Visible)
            {
                UpdateItiRectRegion();
            }
            InvalidateRulersAndWorkspace();
        }

        /// <summary>
        /// The size of the background image on screen at zoom 1.
        /// </summary>
        private SizeF GetImageScreenSize(Bitmap image)
        {
            if (ItiDocument.DisplaySystemPixelUnit)
            {
                return new SizeF(image.Width, image.Height);
            }
            PointF screen = ItiApp.ScreenResolution;
            return new SizeF(image.Width * screen.X / image.HorizontalResolution, image.Height * screen.Y / image.VerticalResolution);
        }

        /// <summary>
        /// Where the middle of the view lies on the canvas (0..1); 0.5 while the bar is not in use.
        /// </summary>
        private static float GetScrollCentreRatio(ScrollBar bar)
        {
            if (!bar.Enabled || bar.Maximum <= 0)
                return 0.5f;
            return (bar.Value + bar.LargeChange / 2f) / bar.Maximum;
        }

        /// <summary>
        /// Sets a bar for a canvas length and a view length and returns the canvas offset: the
        /// negative scroll value, or with a canvas shorter than the view, the offset that
        /// centres it.
        /// </summary>
        private static int SetUpScrollBar(ScrollBar bar, int nCanvas, int nView, float fCentreRatio)
        {
            if (nCanvas <= nView)
            {
                bar.Enabled = false;
                bar.Minimum = 0;
                bar.Maximum = 0;
                bar.Value = 0;
                return (nView - nCanvas) / 2;
            }
            bar.Enabled = true;
            bar.Minimum = 0;
            bar.Maximum = nCanvas;
            bar.LargeChange = nView;
            bar.SmallChange = Math.Max(1, nView / 10);
            int nValue = (int)Math.Round(fCentreRatio * nCanvas - nView / 2f);
            nValue = Math.Max(0, Math.Min(nCanvas - nView, nValue));
            bar.Value = nValue;
            return -nValue;
        }

        /// <summary>
        /// Finds the zoom step at or below the current zoom.
        /// </summary>
        private void SetZoomIndexFromZoom()
        {
            int nPercent = Convert.ToInt32(Document.m_fZoom * 100f);
            int nIndex = 0;
            for (int i = 0; i < ItiObjectView.m_nlistZoom.Length; i++)
            {
                if (ItiObjectView.m_nlistZoom[i] <= nPercent)
                    nIndex = i;
            }
            Document.m_nindexZoom = nIndex;
        }

        /// <summary>
        /// Shows the page's zoom in the tool strip's combo and track bar; IsLoading keeps the
        /// track bar's handler from zooming again.
        /// </summary>
        private void ShowZoomOnToolStrip()
        {
            int nPercent = Convert.ToInt32(Document.m_fZoom * 100f);
            ToolComboBoxZoom.Text = Convert.ToString(nPercent) + "%";
            bool bLoading = IsLoading;
            IsLoading = true;
            ToolBackgroundTrackerBar.BarControl.Value = nPercent;
            IsLoading = bLoading;
        }

        private void InvalidateRulersAndWorkspace()
        {
            if (HorizontalRuler != null)
                HorizontalRuler.Invalidate();
            if (VerticalRuler != null)
                VerticalRuler.Invalidate();
            if (OriginRuler != null)
                OriginRuler.Invalidate();
            Workspace.Invalidate();
        }

        /// <summary>
        /// Shows or hides the page's rulers: the layout pane's ruler column and row take the
        /// ruler's size or nothing.
        /// </summary>
        public void ShowRuler(bool bShow)
        {
            if (LayoutPane == null)
                return;
            float fSize = bShow ? RULER_SIZE : 0f;
            LayoutPane.ColumnStyles[0].Width = fSize;
            LayoutPane.RowStyles[1].Height = fSize;
            HorizontalRuler.Visible = bShow;
            VerticalRuler.Visible = bShow;
            OriginRuler.Visible = bShow;
            LayoutPane.PerformLayout();
        }

        /// <summary>
        /// Opens the page's table pane (the lower part of ContainerAll) at the stored splitter
        /// distance.
        /// </summary>
        private void ShowTablePane()
        {
            if (ContainerAll == null)
                return;
            if (ContainerAll.Panel2Collapsed)
            {
                if (ItiRegistry.AutoValue.SplitterDistance > ContainerAll.Panel1MinSize
                    && ItiRegistry.AutoValue.SplitterDistance < ContainerAll.Width)
                {
                    ContainerAll.SplitterDistance = ItiRegistry.AutoValue.SplitterDistance;
                }
                ContainerAll.Panel2Collapsed = false;
            }
            if (SpreadMain.Sheets.Count > 0)
            {
                SpreadMain.Visible = true;
            }
        }

        /// <summary>
        /// A new page's table pane opens at the stored splitter distance; a distance that does
        /// not fit the page leaves the page two thirds of the width.
        /// </summary>
        private void ApplyTableSplitter()
        {
            if (ContainerAll == null || ContainerAll.Panel2Collapsed || ContainerAll.Width <= 0)
                return;
            int nDistance = ItiRegistry.AutoValue.SplitterDistance;
            int nMax = ContainerAll.Width - ContainerAll.Panel2MinSize - ContainerAll.SplitterWidth;
            if (nDistance <= ContainerAll.Panel1MinSize || nDistance >= nMax)
                nDistance = ContainerAll.Width * 2 / 3;
            if (nDistance > ContainerAll.Panel1MinSize && nDistance < nMax)
                ContainerAll.SplitterDistance = nDistance;
        }

        /// <summary>
        /// A size change of the left panel or of the page's table side re-lays the workspace.
        /// </summary>
        private void ResizeSplitContainer(object sender, EventArgs e)
        {
            if (!m_bIsShown)
                return;
            ResizeBackScreen(sender, e);
        }

        private void tableLayoutPane_CellPaint(object sender, TableLayoutCellPaintEventArgs e)
        {
            // The empty corner under the vertical scroll bar takes the bar's colour.
            if (e.Column == 2 && e.Row == 3)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, e.CellBounds);
            }
        }

        private void splitContainerView_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion

        #region Keys and status bar

        /// <summary>
        /// Releasing a key undoes what holding it did in MainFrame_KeyDown: Space ends the hand
        /// tool, Shift the rotater, Ctrl gives back the parked create mode.
        /// </summary>
        public void MainFrame_KeyUp(object sender, KeyEventArgs e)
        {
            if (View != null && Workspace != null)
            {
                if (e.KeyCode == Keys.Space && bIsHoldView)
                {
                    bIsHoldView = false;
                    bMouseCaptured = false;
                    Workspace.Cursor = cursorPre ?? Cursors.Default;
                    View.m_itiCreateOption = enumPreCreateState;
                    enumPreCreateState = ItiEnumCreateOption.select;
                    e.Handled = true;
                    UpdateToolStrip();
                }
                else if (e.KeyCode == Keys.ShiftKey && bHoldRotater)
                {
                    bHoldRotater = false;
                    Workspace.Cursor = cursorPre ?? Cursors.Default;
                    View.m_itiCreateOption = enumPreCreateState;
                    enumPreCreateState = ItiEnumCreateOption.select;
                }
                else if (e.KeyCode == Keys.ControlKey && !bIsHoldView && !bHoldRotater
                    && enumPreCreateState != ItiEnumCreateOption.select)
                {
                    View.m_itiCreateOption = enumPreCreateState;
                    enumPreCreateState = ItiEnumCreateOption.select;
                    Workspace.Cursor = Cursors.Cross;
                    UpdateToolStrip();
                }
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Image size, image resolution, table size and the lock keys in the status bar.
        /// </summary>
        private void UpdateStatusBar()
        {
            Bitmap image = Document != null ? Document.BackgroundImage : null;
            if (image != null)
            {
                statusImageSize.Text = string.Format("{0} x {1} ピクセル", image.Width, image.Height);
                statusImageDPI.Text = string.Format("{0} x {1} dpi", Math.Round(image.HorizontalResolution), Math.Round(image.VerticalResolution));
            }
            else
            {
                statusImageSize.Text = "";
                statusImageDPI.Text = "";
            }

            if (SpreadMain != null && SpreadMain.Sheets.Count > 0 && SpreadMain.ActiveSheet != null)
            {
                // Column 0 is the row-use check column, so the data columns are one fewer.
                statusTableSize.Text = string.Format("{0} 行 x {1} 列", SpreadMain.ActiveSheet.RowCount, Math.Max(0, SpreadMain.ActiveSheet.ColumnCount - 1));
            }
            else
            {
                statusTableSize.Text = "";
            }

            statusIsKANA.Text = IsKeyLockedSafe(Keys.KanaMode) ? "KANA" : "";
            statusCAPSLOCK.Text = IsKeyLockedSafe(Keys.CapsLock) ? "CAPS" : "";
            statusNUM.Text = IsKeyLockedSafe(Keys.NumLock) ? "NUM" : "";
            statusSCROLL.Text = IsKeyLockedSafe(Keys.Scroll) ? "SCRL" : "";
        }

        /// <summary>
        /// Control.IsKeyLocked knows only some keys (and not every host); an unknown state reads
        /// as off.
        /// </summary>
        private static bool IsKeyLockedSafe(Keys key)
        {
            try
            {
                return Control.IsKeyLocked(key);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Page painting and switching

        /// <summary>
        /// The page is drawn by its view.
        /// </summary>
        private void pictureBoxObjectView_Paint(object sender, PaintEventArgs e)
        {
            if (View == null || Document == null)
                return;
            // Mono's GDI+ moves the clip by the outer transform when a container is begun inside
            // another, so with the paint's clip every object (drawn in its own container inside
            // the page's) was cut away once the page was scrolled; the page is drawn unclipped.
            e.Graphics.ResetClip();
            View.Paint(sender, e.Graphics, false, false, PointF.Empty, PointF.Empty);
        }

        /// <summary>
        /// Before another tab is chosen, in-place editing on the page being left ends.
        /// </summary>
        private void tabControl_SelectionChanging(object sender, EventArgs e)
        {
            if (m_bTabInserting || View == null)
                return;
            EndInPlaceEditing();
        }

        /// <summary>
        /// The current page follows the chosen tab; panels, tool strip and view follow it.
        /// </summary>
        private void tabControl_SelectionChanged(object sender, EventArgs e)
        {
            if (m_bTabInserting || _lstitiobject_viewer == null)
                return;
            int nIndex = tabControl.SelectedIndex;
            if (nIndex < 0 || nIndex >= _lstitiobject_viewer.Count)
                return;
            CurrentPage = nIndex;
            if (form_property != null)
            {
                ShowProperty();
            }
            ResizeBackScreen(this, e);
            UpdateToolStrip();
        }

        #endregion
    }
}
