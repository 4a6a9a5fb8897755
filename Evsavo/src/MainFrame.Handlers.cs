using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Evsavo.Extension.TwainLib;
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
        /// The sheet that edits the selection's kind, or null. An object names its sheet's type
        /// (GetPropertyType); a mixed selection has no one sheet.
        /// </summary>
        private InterfaceObjectProperty GetPropertySheet()
        {
            if (View == null || View.ObjectCount < 1)
                return null;
            Type type = View.SelctedObject.GetPropertyType();
            if (type == null)
                return null;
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
        /// Shows the selection's sheet in the property frame (docked in the left panel, or as its
        /// own window) and loads the selection's values into it.
        /// </summary>
        public void ShowProperty()
        {
            if (NotRefreshProperty || form_property == null)
                return;
            InterfaceObjectProperty sheet = GetPropertySheet();
            if (sheet == null)
            {
                ClearProperty();
                return;
            }
            form_property.SetSheet(sheet);
            // The sheet loads only while its page can be seen, so the panel is shown first.
            if (!form_property.Visible)
                m_prpPanelCollapsePanel.Visible = ItiRegistry.AutoValue.ShowPropertyPanel;
            LoadPropertyValues(sheet, true);
        }

        /// <summary>
        /// The name box shows the single selected object's name; the text sheet enables it for
        /// one text object (the other kinds are renamed elsewhere). Then the sheet and the text
        /// tool bar load the selection's values.
        /// </summary>
        private void LoadPropertyValues(InterfaceObjectProperty sheet, bool bFixSub)
        {
            form_property.txt_name.Text = View.ObjectCount == 1 ? View.SelctedObject.Name : "";
            form_property.txt_name.Enabled = false;
            sheet.RestoreProperties();
            if (bFixSub && form_view_fixsub != null)
                form_view_fixsub.Restore();
            if (contextMenuForTextObj.Visible)
                LoadTextObjectMenu();
        }

        /// <summary>
        /// Empties the property frame and hides the docked panel (and the text tool bar).
        /// </summary>
        public void ClearProperty()
        {
            if (m_prpPanelCollapsePanel == null || form_property == null)
                return;
            form_property.SetSheet(null);
            if (!form_property.Visible)
                m_prpPanelCollapsePanel.Visible = false;
            if (contextMenuForTextObj.Visible)
                contextMenuForTextObj.Close();
        }

        /// <summary>
        /// Reloads the shown sheet's values in place (the sheet keeps its controls and focus).
        /// After a turn typed in the angle box (m_bItiRectIsRotatingByAngleNumeric) the rotation
        /// window is left as it is, so that box keeps its focus and text.
        /// </summary>
        public void RefreshProperty()
        {
            bool bByAngle = m_bItiRectIsRotatingByAngleNumeric;
            m_bItiRectIsRotatingByAngleNumeric = false;
            if (NotRefreshProperty || form_property == null)
                return;
            InterfaceObjectProperty sheet = GetPropertySheet();
            if (sheet == null)
            {
                ClearProperty();
                return;
            }
            if (form_property.Sheet != sheet)
            {
                ShowProperty();
                return;
            }
            LoadPropertyValues(sheet, !bByAngle);
        }

        /// <summary>
        /// Shows the property frame as its own window (true), or puts it back into the left
        /// panel (false).
        /// </summary>
        public void ShowPropertyWnd(bool bShow)
        {
            if (form_property == null)
                return;
            if (bShow)
            {
                DockPropertyFrame(false);
                m_prpPanelCollapsePanel.Visible = false;
                if (!form_property.Visible)
                    form_property.Show(this);
                RefreshProperty();
            }
            else if (form_property.Visible)
            {
                // form_property_VisibleChanged docks the frame back.
                form_property.Hide();
            }
        }

        /// <summary>
        /// Moves the frame's name box and sheet page into the left property panel (true) or back
        /// into the frame's own window (false).
        /// </summary>
        private void DockPropertyFrame(bool bDock)
        {
            Control.ControlCollection target = bDock ? m_prpPanelCollapsePanel.panelContent.Controls : form_property.Controls;
            if (target.Contains(form_property.panelName))
                return;
            // The filled page first, then the name box docked above it (the designer's order).
            target.Add(form_property.panelProperty);
            target.Add(form_property.panelName);
        }

        /// <summary>
        /// The frame window closed (by the user or by ShowPropertyWnd): its content goes back
        /// into the left panel.
        /// </summary>
        private void form_property_VisibleChanged(object sender, EventArgs e)
        {
            if (form_property.Visible)
                return;
            DockPropertyFrame(true);
            ShowProperty();
        }

        /// <summary>
        /// The panel's page loads only while it can be seen: expanding it loads it again.
        /// </summary>
        private void m_prpPanelCollapsePanel_PanelStateChanged(object sender, Evsavo.Extension.ItiCollapsePanel.PanelEventArgs e)
        {
            if (m_prpPanelCollapsePanel.PanelState == Evsavo.Extension.ItiCollapsePanel.PanelState.Expanded)
                RefreshProperty();
        }

        /// <summary>
        /// The object list panel: shown with content when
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
        /// Opens the in-place text editor over a text object.
        /// </summary>
        public void ShowItiFormatBox(ItiRect rect)
        {
            TextEditor.BeginEdit(rect);
        }

        /// <summary>
        /// Keeps the in-place text editor over its object after zoom, scroll or resize.
        /// </summary>
        public void UpdateItiRectRegion()
        {
            TextEditor.UpdateRegion();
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
        /// Recalculates the formula sheet and puts the results into the objects: every text's
        /// value, then every text's formula, goes to its cell (MainFrame.Table.cs), and the
        /// sheet's CellChanged (fpSheetFormula_CellChanged) shows the results.
        /// </summary>
        public void FormulaRefresh()
        {
            RefreshFormulaSheet();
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

        /// <summary>
        /// "属性設定" of the property panel's title strip opens the settings.
        /// </summary>
        private void menuStripTitlebarProperty_Click(object sender, EventArgs e)
        {
            menuSettingDefaultProperty_Click(sender, e);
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

        #region File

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
        /// Reads a document file, the Iti6Document that SaveFile wrote, in place of the open
        /// document: every page is rebuilt with its background, objects, guides, settings and
        /// table data. The path is remembered and goes into the recent list. A table file given
        /// on the command line (ItiApp.TableName) is read into the first page. When the file
        /// cannot be read and no page is left (at the start), a new document is made instead.
        /// </summary>
        public bool OpenFile(string strFileName)
        {
            Iti6Document doc6 = null;
            if (!File.Exists(strFileName))
            {
                MessageBox.Show(string.Format(Resources.FileNoFile, strFileName), Application.ProductName);
                ItiRegistry.AutoValue.RecentFileList.Remove(strFileName);
                UpdateRecentFileList("");
            }
            else
            {
                try
                {
                    using (FileStream fs = File.OpenRead(strFileName))
                    {
                        doc6 = (Iti6Document)new BinaryFormatter().Deserialize(fs);
                    }
                    if (doc6.DocumentCount == 0)
                        throw new InvalidDataException("no page in " + strFileName);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                    MessageBox.Show(string.Format("ファイル {0} を開けませんでした。", strFileName), Application.ProductName);
                    doc6 = null;
                }
            }
            if (doc6 == null)
            {
                if (tabControl.TabPages.Count == 0)
                    menuFileNew_Click(null, EventArgs.Empty);
                return false;
            }

            ShowStartUpDlg(false);
            EndPageEditing();
            RemoveAllPages();
            ItiUndoRedoAction.ClearHistory();

            // The pages go in one by one: each is built by procNewTab and then takes the page
            // read from the file in place of the new one. Each is shown while it is built, so
            // that its table pane gets the window's width.
            List<ItiDocument> pages = doc6.m_listDocument;
            doc6.m_listDocument = new List<ItiDocument>();
            _iti6document = doc6;
            for (int i = 0; i < pages.Count; i++)
            {
                InsertPos = i;
                procNewTab(true, false, false);
                PutDocumentOnPage(pages[i], pages[i].SheetName);
                ApplyTableSplitter();
            }
            CurrentPage = 0;
            if (ItiApp.IsProcessCommandLaunch && ItiApp.TableName != "" && Document.m_itiTable.OpenTable(ItiApp.TableName, false))
                RefreshObjects(false);
            SelectPage(0);

            m_strFilePath = strFileName;
            _iti6document.IsModified = false;
            UpdateRecentFileList(strFileName);
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
            return true;
        }

        /// <summary>
        /// Writes the whole document, every page, to a file with BinaryFormatter (as the undo
        /// history writes objects). The file is written only once the document has been turned
        /// into bytes, so a failure leaves an existing file as it was.
        /// </summary>
        private bool SaveFile(string strFileName)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, _iti6document);
                    File.WriteAllBytes(strFileName, ms.ToArray());
                }
                return true;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                MessageBox.Show(string.Format("ファイル {0} に保存できませんでした。", strFileName), Application.ProductName);
                return false;
            }
        }

        /// <summary>
        /// Puts a document (read from a file or copied) on the current page in place of the one
        /// procNewTab made: the view shows it, the tab takes its name, the page's sheet gets its
        /// table, and the rulers and zoom boxes follow its settings.
        /// </summary>
        private void PutDocumentOnPage(ItiDocument doc, string strTitle)
        {
            Document = null;
            Document = doc;
            View.Document = doc;
            if (!string.IsNullOrEmpty(strTitle))
                CurrentSheet.Title = strTitle;
            doc.SheetName = CurrentSheet.Title;
            doc.m_itiTable.Attach(SpreadMain);
            ShowRuler(doc.m_bIsRulerOn);
            ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(doc.m_fZoom * 100f)) + "%";
            ToolTableZoom.Text = Convert.ToString(Convert.ToInt32(doc.m_fTableZoom * 100f)) + "%";
        }

        /// <summary>
        /// Ends what is being edited on the current page (the text editor, a label table, the
        /// tab name) and takes the sheet out of the property panel.
        /// </summary>
        private void EndPageEditing()
        {
            EndInPlaceEditing();
            if (form_property != null)
            {
                ClearProperty();
            }
        }

        /// <summary>
        /// Ends the in-place editing on the current page: the text editor, a label table and the
        /// tab name.
        /// </summary>
        private void EndInPlaceEditing()
        {
            EndRenameTab(true);
            if (TextEditor != null && TextEditor.Visible)
            {
                TextEditor.Enabled = false;
                TextEditor.Visible = false;
            }
            if (ForcedEdit_LabelTable != null)
            {
                ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                ForcedEdit_LabelTable = null;
            }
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

        /// <summary>
        /// Closing the window (also by File > Exit) offers a modified document for saving first;
        /// cancelling keeps the window open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel && !ConfirmSaveModified())
                e.Cancel = true;
        }

        /// <summary>
        /// When the window has closed: the start-up dialog goes, the bars' state is kept in the
        /// settings (Main writes them) and the undo snapshot files are deleted.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            ShowStartUpDlg(false);
            StoreToolbarLocation();
            ItiUndoRedoAction.ClearHistory();
            base.OnFormClosed(e);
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

        #region Tabs

        /// <summary>
        /// The tab whose name txtRenameTab edits, or null.
        /// </summary>
        private Crownwood.Magic.Controls.TabPage m_pageRenaming;

        /// <summary>
        /// The index of the tab being dragged; -1 while none is.
        /// </summary>
        private int m_nDragTab = -1;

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
        /// Tab menu "削除": removes the current page after asking; the last page stays. The page
        /// leaves every per-page list, the views and the document, and its neighbour is chosen.
        /// </summary>
        private void menuRemoveTab_Click(object sender, EventArgs e)
        {
            if (tabControl.TabPages.Count <= 1)
                return;
            EndRenameTab(true);
            if (MessageBox.Show("選択したタブを削除しますか？", Application.ProductName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
                return;
            RemovePage(CurrentPage);
        }

        /// <summary>
        /// Removes a page and chooses the one that takes its place (or the one before it, for the
        /// last page). The page count, which the tab limit checks, goes down with it.
        /// </summary>
        private void RemovePage(int nRemove)
        {
            CurrentPage = nRemove;
            EndPageEditing();
            Crownwood.Magic.Controls.TabPage page = tabControl.TabPages[nRemove];
            m_bTabInserting = true;
            RemovePageEntries();
            tabControl.TabPages.RemoveAt(nRemove);
            page.Dispose();
            PageCount -= 1;

            SelectPage(Math.Min(nRemove, tabControl.TabPages.Count - 1));
            _iti6document.IsModified = true;
        }

        /// <summary>
        /// Makes a page the current one and the only selected tab: the tab control chooses it, and
        /// panels, tool strip and view follow (tabControl_SelectionChanged, also when the tab was
        /// chosen already).
        /// </summary>
        private void SelectPage(int nPage)
        {
            CurrentPage = nPage;
            for (int i = 0; i < tabControl.TabPages.Count; i++)
                tabControl.TabPages[i].Selected = i == nPage;
            if (tabControl.SelectedIndex != nPage)
                tabControl.SelectedIndex = nPage;
            else
                tabControl_SelectionChanged(tabControl, EventArgs.Empty);
        }

        /// <summary>
        /// Tab menu "名前の変更" and a double click on a tab: the name is edited in txtRenameTab
        /// over the tab. Enter or leaving the box commits it, Esc cancels (txtRenameTab_*).
        /// </summary>
        private void menuRenameTab_Click(object sender, EventArgs e)
        {
            Crownwood.Magic.Controls.TabPage page = CurrentSheet;
            if (page == null)
                return;
            Rectangle rcTab = tabControl.GetTabRect(CurrentPage);
            if (rcTab.IsEmpty)
                return;
            EndRenameTab(true);
            txtRenameTab.Text = page.Title;
            m_pageRenaming = page;
            PlaceRenameBox();
            txtRenameTab.Visible = true;
            txtRenameTab.BringToFront();
            txtRenameTab.Focus();
            txtRenameTab.SelectAll();
        }

        /// <summary>
        /// The rename box lies on the tab, centred, and is as wide as the tab or the text.
        /// </summary>
        private void PlaceRenameBox()
        {
            int nPage = tabControl.TabPages.IndexOf(m_pageRenaming);
            Rectangle rcTab = tabControl.GetTabRect(nPage);
            if (rcTab.IsEmpty)
                return;
            int nWidth = Math.Max(rcTab.Width - 4, TextRenderer.MeasureText(txtRenameTab.Text, txtRenameTab.Font).Width + 8);
            txtRenameTab.SetBounds(rcTab.X + (rcTab.Width - nWidth) / 2, rcTab.Y + (rcTab.Height - txtRenameTab.Height) / 2, nWidth, txtRenameTab.Height);
        }

        /// <summary>
        /// Ends the renaming of a tab. Committed, a name that is not empty becomes the tab's title
        /// and (through TabTitleChanged) its page's SheetName; otherwise the name stays.
        /// </summary>
        private void EndRenameTab(bool bCommit)
        {
            Crownwood.Magic.Controls.TabPage page = m_pageRenaming;
            if (page == null)
                return;
            m_pageRenaming = null;
            string strTitle = txtRenameTab.Text.Trim();
            if (bCommit && strTitle != "" && strTitle != page.Title && tabControl.TabPages.Contains(page))
            {
                page.Title = strTitle;
                _iti6document.IsModified = true;
            }
            txtRenameTab.Visible = false;
            UpdateToolStrip();
        }

        /// <summary>
        /// Tab menu "移動またはコピー": the page goes before the chosen tab (or to the end), moved
        /// or copied.
        /// </summary>
        private void menuMoveTab_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender))
                return;
            EndRenameTab(true);
            int nBefore;
            bool bCopy;
            if (!ShowMoveTabDialog(out nBefore, out bCopy))
                return;
            MoveOrCopyPage(CurrentPage, nBefore, bCopy);
        }

        /// <summary>
        /// The move or copy dialog: the tab the page goes before, or "(末尾へ移動)", and whether a
        /// copy is made.
        /// </summary>
        private bool ShowMoveTabDialog(out int nBefore, out bool bCopy)
        {
            using (Form dlg = ItiApp.NewDialog("移動またはコピー", new Size(260, 250)))
            {
                Label label = new Label();
                label.Text = "挿入先(&B):";
                label.Location = new Point(10, 10);
                label.AutoSize = true;
                ListBox list = new ListBox();
                list.SetBounds(10, 30, 240, 150);
                foreach (Crownwood.Magic.Controls.TabPage page in tabControl.TabPages)
                    list.Items.Add(page.Title);
                list.Items.Add("(末尾へ移動)");
                list.SelectedIndex = CurrentPage;
                CheckBox chkCopy = new CheckBox();
                chkCopy.Text = "コピーを作成する(&C)";
                chkCopy.Location = new Point(10, 186);
                chkCopy.AutoSize = true;
                Button btnOK = new Button();
                btnOK.Text = "OK";
                btnOK.DialogResult = DialogResult.OK;
                btnOK.SetBounds(94, 216, 75, 24);
                Button btnCancel = new Button();
                btnCancel.Text = "キャンセル";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.SetBounds(175, 216, 75, 24);
                dlg.Controls.AddRange(new Control[] { label, list, chkCopy, btnOK, btnCancel });
                dlg.AcceptButton = btnOK;
                dlg.CancelButton = btnCancel;
                EvsavoLib.ResetControlFont(dlg);

                bool bOK = dlg.ShowDialog(this) == DialogResult.OK && list.SelectedIndex >= 0;
                nBefore = list.SelectedIndex;
                bCopy = chkCopy.Checked;
                return bOK;
            }
        }

        /// <summary>
        /// Moves the page nFrom before the page nBefore (the page count for the end), or puts a
        /// deep copy of it there, a page of its own with the name "name (2)"; the moved or new
        /// page becomes the current one.
        /// </summary>
        private void MoveOrCopyPage(int nFrom, int nBefore, bool bCopy)
        {
            CurrentPage = nFrom;
            EndPageEditing();
            if (bCopy)
            {
                ItiDocument copy = CopyDocument(Document);
                string strTitle = GetCopyTitle(CurrentSheet.Title);
                InsertPos = nBefore;
                if (procNewTab(false, false, true) < 0)
                    return;
                CurrentPage = nBefore;
                // The copy gets the ID of the page just made, so the undo history tells it apart.
                copy.ID = Document.ID;
                PutDocumentOnPage(copy, strTitle);
                SelectPage(nBefore);
                ApplyTableSplitter();
            }
            else
            {
                int nTo = nBefore > nFrom ? nBefore - 1 : nBefore;
                if (nTo == nFrom)
                    return;
                MovePageEntries(nFrom, nTo);
                SelectPage(nTo);
            }
            _iti6document.IsModified = true;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        /// <summary>
        /// A deep copy of a page, through the same stream the document file uses.
        /// </summary>
        private static ItiDocument CopyDocument(ItiDocument doc)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, doc);
                ms.Position = 0;
                return (ItiDocument)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// "name (2)", or the next number that no tab has, within the 32 characters of a name.
        /// </summary>
        private string GetCopyTitle(string strTitle)
        {
            for (int n = 2; ; n++)
            {
                string strSuffix = " (" + n.ToString() + ")";
                string strCopy = strTitle.Substring(0, Math.Min(strTitle.Length, txtRenameTab.MaxLength - strSuffix.Length)) + strSuffix;
                if (!tabControl.TabPages.Any(page => page.Title == strCopy))
                    return strCopy;
            }
        }

        /// <summary>
        /// Moves a page's entries to another place: its tab, its entry in every per-page list (the
        /// lst* fields and the views) and its document.
        /// </summary>
        private void MovePageEntries(int nFrom, int nTo)
        {
            int nCount = tabControl.TabPages.Count;
            foreach (FieldInfo field in typeof(MainFrame).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (!field.Name.StartsWith("lst") && field.Name != "_lstitiobject_viewer")
                    continue;
                IList list = field.GetValue(this) as IList;
                if (list != null && list.Count == nCount)
                    MoveListItem(list, nFrom, nTo);
            }
            MoveListItem(_iti6document.m_listDocument, nFrom, nTo);

            m_bTabInserting = true;
            Crownwood.Magic.Controls.TabPage page = tabControl.TabPages[nFrom];
            tabControl.TabPages.RemoveAt(nFrom);
            tabControl.TabPages.Insert(nTo, page);
            m_bTabInserting = false;
        }

        private static void MoveListItem(IList list, int nFrom, int nTo)
        {
            object item = list[nFrom];
            list.RemoveAt(nFrom);
            list.Insert(nTo, item);
        }

        /// <summary>
        /// Tab menu "すべてのタブを選択": every tab is selected (choosing a tab ends it).
        /// </summary>
        private void menuSelectAllTab_Click(object sender, EventArgs e)
        {
            foreach (Crownwood.Magic.Controls.TabPage page in tabControl.TabPages)
                page.Selected = true;
            tabControl.Invalidate();
        }

        /// <summary>
        /// A tab's title is its page's sheet name (the sender is the tab).
        /// </summary>
        private void tabControl_TabTitleChanged(object sender, EventArgs e)
        {
            Crownwood.Magic.Controls.TabPage page = sender as Crownwood.Magic.Controls.TabPage;
            int nPage = page != null ? tabControl.TabPages.IndexOf(page) : -1;
            if (nPage >= 0 && nPage < _iti6document.DocumentCount)
                _iti6document.m_listDocument[nPage].SheetName = page.Title;
        }

        /// <summary>
        /// A click on the tab strip beside the tabs ends the renaming of a tab.
        /// </summary>
        private void tabControl_ClickNoTab(object sender, MouseEventArgs e)
        {
            EndRenameTab(true);
        }

        /// <summary>
        /// A tab dragged along the strip: the drag cursor shows while it may be dropped, and the
        /// timer scrolls the strip while it is held at either end.
        /// </summary>
        private void tabControl_PageDragStart(object sender, MouseEventArgs e)
        {
            EndRenameTab(true);
            m_nDragTab = tabControl.SelectedIndex;
            tabControl.Cursor = m_cursorDragTab ?? Cursors.Default;
            timerDrag.Interval = 300;
            timerDrag.Start();
        }

        private void tabControl_PageDragMove(object sender, MouseEventArgs e)
        {
            if (m_nDragTab < 0)
                return;
            tabControl.Cursor = GetTabDropIndex(e.Location) >= 0 ? (m_cursorDragTab ?? Cursors.Default) : Cursors.No;
        }

        /// <summary>
        /// Dropped on the strip, the dragged page moves before the tab under the mouse.
        /// </summary>
        private void tabControl_PageDragEnd(object sender, MouseEventArgs e)
        {
            int nFrom = m_nDragTab;
            int nBefore = GetTabDropIndex(e.Location);
            EndTabDrag();
            if (nFrom >= 0 && nBefore >= 0)
                MoveOrCopyPage(nFrom, nBefore, false);
        }

        private void tabControl_PageDragQuit(object sender, MouseEventArgs e)
        {
            EndTabDrag();
        }

        private void EndTabDrag()
        {
            timerDrag.Stop();
            m_nDragTab = -1;
            tabControl.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The tab a page dropped at the point goes before: the first tab whose middle lies right
        /// of it, or the page count past the last tab; -1 off the tab strip.
        /// </summary>
        private int GetTabDropIndex(Point pt)
        {
            if (pt.Y < tabControl.DisplayRectangle.Bottom || pt.Y >= tabControl.Height || pt.X < 0 || pt.X >= tabControl.Width)
                return -1;
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                Rectangle rcTab = tabControl.GetTabRect(i);
                if (!rcTab.IsEmpty && pt.X < rcTab.X + rcTab.Width / 2)
                    return i;
            }
            return tabControl.TabPages.Count;
        }

        /// <summary>
        /// While a tab is dragged, the mouse held left of the first tab shown or at the right end
        /// of the strip scrolls the strip by one tab.
        /// </summary>
        private void timerDrag_Tick(object sender, EventArgs e)
        {
            if (m_nDragTab < 0)
            {
                timerDrag.Stop();
                return;
            }
            Point pt = tabControl.PointToClient(Cursor.Position);
            if (GetTabDropIndex(pt) < 0)
                return;
            for (int i = 0; i < tabControl.TabPages.Count; i++)
            {
                Rectangle rcTab = tabControl.GetTabRect(i);
                if (rcTab.IsEmpty)
                    continue;
                if (pt.X < rcTab.X)
                    tabControl.ScrollTabs(-1);
                else if (pt.X >= tabControl.Width - rcTab.Height)
                    tabControl.ScrollTabs(1);
                break;
            }
        }

        private void txtRenameTab_TextChanged(object sender, EventArgs e)
        {
            if (m_pageRenaming != null)
                PlaceRenameBox();
        }

        /// <summary>
        /// Hiding the box (a click elsewhere, a size change) commits the name.
        /// </summary>
        private void txtRenameTab_VisibleChanged(object sender, EventArgs e)
        {
            if (!txtRenameTab.Visible)
                EndRenameTab(true);
        }

        private void txtRenameTab_Enter(object sender, EventArgs e)
        {
            txtRenameTab.SelectAll();
        }

        private void txtRenameTab_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter && e.KeyCode != Keys.Escape)
                return;
            e.Handled = true;
            e.SuppressKeyPress = true;
            EndRenameTab(e.KeyCode == Keys.Enter);
            if (Workspace != null)
                Workspace.Focus();
        }

        private void txtRenameTab_Leave(object sender, EventArgs e)
        {
            EndRenameTab(true);
        }

        private void txtRenameTab_LostFocus(object sender, EventArgs e)
        {
            EndRenameTab(true);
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
            // Mono: a ruler or page sized to a new width and at once to none takes that width back from
            // its late resize event while its window stays hidden, and Both does not show it again; so
            // the page pane is laid out once, at its least size.
            LayoutPane.SuspendLayout();
            ContainerAll.Panel1Collapsed = false;
            ContainerAll.Panel2Collapsed = false;
            ContainerAll.SplitterDistance = ContainerAll.Panel1MinSize;
            LayoutPane.ResumeLayout();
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

        #region Background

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
                // A file without a resolution (read as 0 under Mono) counts as 96 dpi.
                bitmap.SetResolution(image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f,
                                     image.VerticalResolution > 0 ? image.VerticalResolution : 96f);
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
            // The rulers' origin starts at the page's top-left corner (on the canvas).
            Document.m_ptViewOffset = new PointF(bitmap.Width / 2, bitmap.Height / 2);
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

        /// <summary>
        /// One sheet from the scanner becomes the page's background.
        /// </summary>
        private void toolStripBackgroundFromScanner_Click(object sender, EventArgs e)
        {
            StartScan(sender, false);
        }

        /// <summary>
        /// Continuous scanning: every sheet the scanner has becomes the background of a page of
        /// its own (the first one goes into the current page when that has no background yet).
        /// </summary>
        private void toolStripBackgroundFromScannerRenzoku_Click(object sender, EventArgs e)
        {
            StartScan(sender, true);
        }

        /// <summary>
        /// Enables the chosen scanner (choosing one first when none is chosen); the sheets then
        /// arrive through PreFilterMessage.
        /// </summary>
        private void StartScan(object sender, bool bRenzoku)
        {
            if (msgfilter || !CanDoOperation(sender))
                return;
            if (bRenzoku && PageCount >= 20 && Document.BackgroundImage != null)
            {
                MessageBox.Show("タブの作成は最大２０個までとなります。", Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string strDevice = ItiDocument.GetSelectedTwain();
            if (strDevice == "" && ItiDocument.SelectTwain(Handle))
                strDevice = ItiDocument.GetSelectedTwain();
            if (strDevice == "")
                return;
            Twain twain = ItiDocument.TwainSession;
            if (twain == null || !twain.Acquire(strDevice))
            {
                MessageBox.Show("スキャナからの読み取りができませんでした。スキャナの接続を確認してください。", Application.ProductName);
                return;
            }
            bRenzokuScanner = bRenzoku;
            msgfilter = true;
            Application.AddMessageFilter(this);
        }

        /// <summary>
        /// Ends the scanner's part of a scan: the filter is taken off and the source closed.
        /// </summary>
        private void EndScan()
        {
            msgfilter = false;
            Application.RemoveMessageFilter(this);
            if (ItiDocument.TwainSession != null)
                ItiDocument.TwainSession.CloseSrc();
        }

        /// <summary>
        /// Takes the scanned sheets: one into the current page, or in continuous scanning one
        /// page each, inserted after the current page in the order scanned.
        /// </summary>
        private void PutScannedImages(List<Bitmap> listImages)
        {
            for (int i = 0; i < listImages.Count; i++)
            {
                if (bRenzokuScanner && (i > 0 || Document.BackgroundImage != null))
                {
                    InsertPos = CurrentPage + 1;
                    if (procNewTab(true, false, false) < 0)
                        break;
                    ApplyTableSplitter();
                }
                SetBackgroundImage(listImages[i]);
            }
            bRenzokuScanner = false;
        }

        /// <summary>
        /// File > TWAIN device: the source manager's dialog; the choice is kept for the next
        /// scans.
        /// </summary>
        private void menuFileSetTwain_Click(object sender, EventArgs e)
        {
            try
            {
                if (ItiDocument.SelectTwain(Handle) && ItiDocument.GetTwainState() != 3)
                    MessageBox.Show("スキャナからの読み取りができませんでした。スキャナの接続を確認してください。", Application.ProductName);
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.Message);
            }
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
        /// Turns the background (and the unstraightened one kept with it); a quarter turn swaps
        /// the two resolutions.
        /// </summary>
        private void RotateBackground(RotateFlipType type)
        {
            if (!CanDoOperation(this))
                return;
            if (Document.BackgroundImage == null)
                return;
            Bitmap rotated = RotateFlipBitmap(Document.BackgroundImage, type);
            if (Document.m_bmpUnturnedBackground != null)
                Document.m_bmpUnturnedBackground = RotateFlipBitmap(Document.m_bmpUnturnedBackground, type);
            Document.BackgroundImage = rotated;
            Document.m_ptViewOffset = new PointF(rotated.Width / 2, rotated.Height / 2);
            _iti6document.IsModified = true;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        private static Bitmap RotateFlipBitmap(Bitmap image, RotateFlipType type)
        {
            float fResX = image.HorizontalResolution;
            float fResY = image.VerticalResolution;
            // A copy is turned: libgdiplus (Mono) fails turning a bitmap that has been drawn on.
            Bitmap rotated = (Bitmap)image.Clone();
            rotated.RotateFlip(type);
            if (type == RotateFlipType.Rotate90FlipNone || type == RotateFlipType.Rotate270FlipNone)
                rotated.SetResolution(fResY, fResX);
            else
                rotated.SetResolution(fResX, fResY);
            return rotated;
        }

        /// <summary>
        /// Straightening: the dialog asks for the angle (within 45 degrees either way, clockwise
        /// positive), starting at the present one; its size and place are kept for next time.
        /// </summary>
        private void menuBackgroundAdjustAngle_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (ItiNumberDialog dlg = new ItiNumberDialog("傾き補正"))
            {
                dlg.AddNumber("角度 (度、右回りが +)", -45m, 45m, 1, (decimal)Document.m_fAngle);
                if (m_szForAngleForm != Size.Empty)
                    dlg.Size = m_szForAngleForm;
                if (m_ptForAngleForm != Point.Empty)
                {
                    dlg.StartPosition = FormStartPosition.Manual;
                    dlg.Location = m_ptForAngleForm;
                }
                DialogResult result = dlg.ShowDialog(this);
                m_szForAngleForm = dlg.Size;
                m_ptForAngleForm = dlg.Location;
                if (result != DialogResult.OK)
                    return;
                StraightenBackground((float)dlg.Numbers[0].Value);
            }
        }

        /// <summary>
        /// Brings back the background as it was before straightening.
        /// </summary>
        private void menuBackgroundInitAngle_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            StraightenBackground(0f);
        }

        /// <summary>
        /// Makes the background the unstraightened image turned by the angle (degrees,
        /// clockwise) about its middle; it keeps its size and resolution, and the corners left
        /// uncovered are white. Document.m_fAngle records the angle.
        /// </summary>
        private void StraightenBackground(float fAngle)
        {
            Bitmap unturned = Document.m_bmpUnturnedBackground;
            if (unturned == null)
            {
                // A page read from a file keeps only the straightened image: turning it back
                // stands in for the lost original.
                unturned = Document.m_fAngle == 0f ? Document.BackgroundImage : TurnBitmap(Document.BackgroundImage, -Document.m_fAngle);
            }
            if (fAngle == 0f)
            {
                Document.BackgroundImage = unturned;
                Document.m_bmpUnturnedBackground = null;
            }
            else
            {
                Document.BackgroundImage = TurnBitmap(unturned, fAngle);
                Document.m_bmpUnturnedBackground = unturned;
            }
            Document.m_fAngle = fAngle;
            _iti6document.IsModified = true;
            ResizeBackScreen(this, EventArgs.Empty);
            UpdateToolStrip();
        }

        private static Bitmap TurnBitmap(Bitmap image, float fAngle)
        {
            Bitmap turned = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            turned.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics g = Graphics.FromImage(turned))
            {
                g.Clear(Color.White);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.TranslateTransform(image.Width / 2f, image.Height / 2f);
                g.RotateTransform(fAngle);
                g.TranslateTransform(-image.Width / 2f, -image.Height / 2f);
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            return turned;
        }

        /// <summary>
        /// The background's resolution: a dialog for the horizontal and vertical dpi.
        /// </summary>
        private void menuBackgroundSetDPI_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            Bitmap image = Document.BackgroundImage;
            using (ItiNumberDialog dlg = new ItiNumberDialog("解像度(dpi)設定"))
            {
                dlg.AddNumber("横 (dpi)", 10m, 4800m, 0, (decimal)Math.Round(image.HorizontalResolution));
                dlg.AddNumber("縦 (dpi)", 10m, 4800m, 0, (decimal)Math.Round(image.VerticalResolution));
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                image.SetResolution((float)dlg.Numbers[0].Value, (float)dlg.Numbers[1].Value);
                if (Document.m_bmpUnturnedBackground != null)
                    Document.m_bmpUnturnedBackground.SetResolution((float)dlg.Numbers[0].Value, (float)dlg.Numbers[1].Value);
            }
            _iti6document.IsModified = true;
            ResizeBackScreen(menuBackgroundSetDPI, e);
            UpdateToolStrip();
        }

        /// <summary>
        /// The plain retouch: brightness and contrast of the background (each -100 to 100; 0
        /// leaves it as it is).
        /// </summary>
        private void menuBackgroundEdit_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null || !CanDoOperation(sender))
                return;
            using (ItiNumberDialog dlg = new ItiNumberDialog("背景画像の簡易修正"))
            {
                dlg.AddNumber("明るさ", -100m, 100m, 0, 0m);
                dlg.AddNumber("コントラスト", -100m, 100m, 0, 0m);
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                int nBrightness = (int)dlg.Numbers[0].Value;
                int nContrast = (int)dlg.Numbers[1].Value;
                if (nBrightness == 0 && nContrast == 0)
                    return;
                Document.BackgroundImage = RetouchBitmap(Document.BackgroundImage, nBrightness, nContrast);
                if (Document.m_bmpUnturnedBackground != null)
                    Document.m_bmpUnturnedBackground = RetouchBitmap(Document.m_bmpUnturnedBackground, nBrightness, nContrast);
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// A copy of the image with each colour value v made (v - 128) * (100 + contrast) / 100
        /// + 128 + brightness * 255 / 100, kept within 0..255.
        /// </summary>
        private static Bitmap RetouchBitmap(Bitmap image, int nBrightness, int nContrast)
        {
            byte[] table = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                float v = (i - 128) * (100f + nContrast) / 100f + 128f + nBrightness * 255f / 100f;
                table[i] = (byte)Math.Max(0, Math.Min(255, (int)Math.Round(v)));
            }
            Bitmap result = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            result.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            BitmapData data = result.LockBits(new Rectangle(0, 0, result.Width, result.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
            try
            {
                byte[] row = new byte[result.Width * 3];
                for (int y = 0; y < result.Height; y++)
                {
                    IntPtr pRow = new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride);
                    System.Runtime.InteropServices.Marshal.Copy(pRow, row, 0, row.Length);
                    for (int i = 0; i < row.Length; i++)
                        row[i] = table[row[i]];
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, pRow, row.Length);
                }
            }
            finally
            {
                result.UnlockBits(data);
            }
            return result;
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
                dlg.Filter = "PNG (*.png)|*.png|BMP (*.bmp)|*.bmp|JPEG (*.jpg)|*.jpg";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                ImageFormat format;
                switch (dlg.FilterIndex)
                {
                    case 2: format = ImageFormat.Bmp; break;
                    case 3: format = ImageFormat.Jpeg; break;
                    default: format = ImageFormat.Png; break;
                }
                try
                {
                    ItiImageFile.Save(Document.BackgroundImage, dlg.FileName, format);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                    MessageBox.Show("画像を保存できませんでした。", Application.ProductName);
                }
            }
        }

        #endregion

        #region Zoom and scrolling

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

        private static readonly Font s_fontRuler = new Font(FontFamily.GenericSansSerif, 7f);

        /// <summary>
        /// The horizontal ruler: the scale in the document's unit, 0 at the origin
        /// (Document.m_ptViewOffset), under the page as zoomed and scrolled, and the mouse
        /// position.
        /// </summary>
        private void panelHRuler_Paint(object sender, PaintEventArgs e)
        {
            DrawRuler((Control)sender, e.Graphics, true);
        }

        private void panelVRuler_Paint(object sender, PaintEventArgs e)
        {
            DrawRuler((Control)sender, e.Graphics, false);
        }

        /// <summary>
        /// The corner between the rulers names the unit.
        /// </summary>
        private void panelOriginRuler_Paint(object sender, PaintEventArgs e)
        {
            Control ruler = (Control)sender;
            e.Graphics.DrawLine(SystemPens.ControlDark, ruler.Width - 1, 0, ruler.Width - 1, ruler.Height);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, ruler.Height - 1, ruler.Width, ruler.Height - 1);
            if (Document == null || Document.BackgroundImage == null)
                return;
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(_iti6document.m_enumUnit.ToString(), s_fontRuler, Brushes.Black, new RectangleF(0, 0, ruler.Width, ruler.Height), format);
        }

        /// <summary>
        /// Draws a ruler along the workspace: ticks every 1, 2 or 5 times a power of ten of the
        /// unit (labelled, at least 50 pixels apart) with up to ten divisions between them.
        /// </summary>
        private void DrawRuler(Control ruler, Graphics g, bool bHorizontal)
        {
            int nLength = bHorizontal ? ruler.Width : ruler.Height;
            int nDepth = bHorizontal ? ruler.Height : ruler.Width;
            if (bHorizontal)
                g.DrawLine(SystemPens.ControlDark, 0, nDepth - 1, nLength, nDepth - 1);
            else
                g.DrawLine(SystemPens.ControlDark, nDepth - 1, 0, nDepth - 1, nLength);
            Bitmap image = Document != null ? Document.BackgroundImage : null;
            if (image == null || Workspace == null)
                return;

            // Ruler position p of the document value u (in the unit):
            // p = (u / fUnitsPerPixel + fOrigin) * zoom + nScroll + nOffset.
            Point ptWorkspace = ruler.PointToClient(Workspace.PointToScreen(Point.Empty));
            int nOffset = bHorizontal ? ptWorkspace.X : ptWorkspace.Y;
            int nScroll = bHorizontal ? WorkspaceLocation.X : WorkspaceLocation.Y;
            float fOrigin = bHorizontal ? Document.m_ptViewOffset.X : Document.m_ptViewOffset.Y;
            float fZoom = Document.m_fZoom;
            float fUnitsPerPixel = Iti6Document.UnitsPerPixel(_iti6document.m_enumUnit, bHorizontal ? image.HorizontalResolution : image.VerticalResolution);
            float fPixelsPerUnit = fZoom / fUnitsPerPixel;

            double dMajor = GetRulerStep(fPixelsPerUnit);
            int nDivide = 10;
            while (nDivide > 1 && dMajor / nDivide * fPixelsPerUnit < 5)
                nDivide = nDivide == 10 ? 5 : (nDivide == 5 ? 2 : 1);
            double dMinor = dMajor / nDivide;

            double uFirst = ((0 - nOffset - nScroll) / fZoom - fOrigin) * fUnitsPerPixel;
            double uLast = ((nLength - nOffset - nScroll) / fZoom - fOrigin) * fUnitsPerPixel;
            for (long k = (long)Math.Floor(uFirst / dMinor); k <= (long)Math.Ceiling(uLast / dMinor); k++)
            {
                double u = k * dMinor;
                float p = (float)((u / fUnitsPerPixel + fOrigin) * fZoom) + nScroll + nOffset;
                int nTick = k % nDivide == 0 ? nDepth * 3 / 5 : (nDivide % 2 == 0 && k % (nDivide / 2) == 0 ? nDepth * 2 / 5 : nDepth / 4);
                if (bHorizontal)
                    g.DrawLine(Pens.Black, p, nDepth - nTick, p, nDepth - 1);
                else
                    g.DrawLine(Pens.Black, nDepth - nTick, p, nDepth - 1, p);
                if (k % nDivide != 0)
                    continue;
                string strLabel = u.ToString("0.##");
                if (bHorizontal)
                {
                    g.DrawString(strLabel, s_fontRuler, Brushes.Black, p + 1, 0);
                }
                else
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(0, p - 1);
                    g.RotateTransform(-90);
                    g.DrawString(strLabel, s_fontRuler, Brushes.Black, 0, 0);
                    g.Restore(state);
                }
            }

            // The mouse position.
            Point ptCaret = ruler.PointToClient(WorkspacePanelObject.PointToScreen(s_ptLastRulerCaret));
            if (bHorizontal)
                g.DrawLine(Pens.Red, ptCaret.X, 0, ptCaret.X, nDepth);
            else
                g.DrawLine(Pens.Red, 0, ptCaret.Y, nDepth, ptCaret.Y);
        }

        /// <summary>
        /// The labelled step of a ruler: the smallest of 1, 2 or 5 times a power of ten units
        /// that is at least 50 screen pixels long.
        /// </summary>
        private static double GetRulerStep(float fPixelsPerUnit)
        {
            double dRaw = 50.0 / fPixelsPerUnit;
            double dPower = Math.Pow(10, Math.Floor(Math.Log10(dRaw)));
            foreach (double dMantissa in new double[] { 1, 2, 5 })
            {
                if (dMantissa * dPower >= dRaw - 1e-9)
                    return dMantissa * dPower;
            }
            return 10 * dPower;
        }

        /// <summary>
        /// Marks the mouse position on the rulers (point in the workspace's parent): the strips
        /// of the old and the new mark are repainted.
        /// </summary>
        private void DrawRulerCaret(Point ptCaret)
        {
            if (HorizontalRuler == null || VerticalRuler == null || WorkspacePanelObject == null)
                return;
            foreach (Point pt in new Point[] { s_ptLastRulerCaret, ptCaret })
            {
                Point ptH = HorizontalRuler.PointToClient(WorkspacePanelObject.PointToScreen(pt));
                Point ptV = VerticalRuler.PointToClient(WorkspacePanelObject.PointToScreen(pt));
                HorizontalRuler.Invalidate(new Rectangle(ptH.X - 1, 0, 3, HorizontalRuler.Height));
                VerticalRuler.Invalidate(new Rectangle(0, ptV.Y - 1, VerticalRuler.Width, 3));
            }
            s_ptLastRulerCaret = ptCaret;
        }

        /// <summary>
        /// The page's tool strip takes another height (icon size, wrapping): the workspace under
        /// it is sized again.
        /// </summary>
        private void ToolBackground_SizeChanged(object sender, EventArgs e)
        {
            if (m_bIsShown)
                ResizeBackScreen(sender, e);
        }

        private void ToolTable_SizeChanged(object sender, EventArgs e)
        {
        }

        private void ToolBackgroundOverflowButton_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The preview icon in the corner between the scroll bars shows the print preview.
        /// </summary>
        private void previewBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Document != null && Document.BackgroundImage != null)
                menuFilePrintPreview_Click(sender, e);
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

        #region Page mouse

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
                if (e.Button == MouseButtons.Right)
                    contextObjectView.Show(Workspace, e.Location);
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
                ShowTextObjectMenu();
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
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "イメージの挿入";
                dlg.Filter = "画像ファイル (*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff)|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|すべてのファイル (*.*)|*.*";
                if (dlg.ShowDialog(this) != DialogResult.OK)
                {
                    SetCreateOption(ItiEnumCreateOption.select);
                    return;
                }
                StartImageCreation(dlg.FileName);
            }
        }

        /// <summary>
        /// The image tool with a picture file: the next press on the page places it.
        /// </summary>
        internal void StartImageCreation(string strFileName)
        {
            SetCreateOption(ItiEnumCreateOption.createImage);
            View.m_strCreateImageFile = strFileName;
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
        /// Recognises the table ruled in the background (in the recognition regions, or the whole
        /// background when there are none) and makes a text object in each of its cells.
        /// </summary>
        private void toolStripObjectRecogRegion_Click(object sender, EventArgs e)
        {
            if (View == null || Document == null || Document.BackgroundImage == null)
                return;
            if (!CanDoOperation(sender))
                return;
            List<RectangleF> cells = RecognizeTableCells();
            if (cells.Count == 0)
            {
                MessageBox.Show("背景画像から表を認識できませんでした。", Application.ProductName);
                return;
            }
            if (ItiDocument.GetObjectsCount(Document.m_listObjects) + cells.Count > 2000)
            {
                MessageBox.Show(Resources.ErrorOverloadObject, Application.ProductName);
                return;
            }
            ItiUndoRedoAction.Add(Document);
            View.ClearSelectObjectList(Workspace, false);
            View.NewRects(cells);
            View.m_itiCreateOption = ItiEnumCreateOption.select;
            Workspace.Cursor = Cursors.Default;
            _iti6document.IsModified = true;
            ShowProperty();
            UpdateToolStrip();
            Workspace.Invalidate();
        }

        /// <summary>
        /// The ruled cells of the background: those in the recognition regions, or in the whole
        /// image when the page has none.
        /// </summary>
        internal List<RectangleF> RecognizeTableCells()
        {
            List<RectangleF> cells = new List<RectangleF>();
            List<ItiDrawObject> regions = Document.m_listObjects.FindAll(o => o is ItiRecogRegion);
            if (regions.Count == 0)
                return ItiTableRecognizer.RecognizeCells(Document, RectangleF.Empty);
            foreach (ItiRecogRegion region in regions)
                cells.AddRange(region.RecognizeCells());
            return cells;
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

        #region Edit and Object menus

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

        /// <summary>
        /// Scrolls the page so the object's centre comes to the middle of the view, when the
        /// centre is out of view (find shows what it found).
        /// </summary>
        public void ScrollToObject(ItiDrawObject obj)
        {
            PointF pt = obj.DocToScreen(obj.Center);
            Size client = Workspace.ClientSize;
            if (pt.X >= 0 && pt.Y >= 0 && pt.X < client.Width && pt.Y < client.Height)
                return;
            if (HScrollObject.Enabled)
            {
                HScrollObject.Value = Math.Max(HScrollObject.Minimum, Math.Min(HScrollObject.Maximum - HScrollObject.LargeChange,
                    HScrollObject.Value + (int)(pt.X - client.Width / 2f)));
                hscrollObjectView_Scroll(HScrollObject, new ScrollEventArgs(ScrollEventType.ThumbPosition, HScrollObject.Value));
            }
            if (VScrollObject.Enabled)
            {
                VScrollObject.Value = Math.Max(VScrollObject.Minimum, Math.Min(VScrollObject.Maximum - VScrollObject.LargeChange,
                    VScrollObject.Value + (int)(pt.Y - client.Height / 2f)));
                vscrollObjectView_Scroll(VScrollObject, new ScrollEventArgs(ScrollEventType.ThumbPosition, VScrollObject.Value));
            }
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
        /// Locks every object of the page, or unlocks them all when all are locked (the menu shows
        /// that as checked).
        /// </summary>
        private void menuObjectLockAll_Click(object sender, EventArgs e)
        {
            if (Document == null)
                return;
            bool bLock = !menuObjectLockAll.Checked;
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                SetLock(obj, bLock);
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
            // A line drawn leftwards or upwards has a negative width or height.
            List<ItiDrawObject> outside = Document.m_listObjects.FindAll(o => !imageRect.IntersectsWith(o.NormalRegion));
            if (outside.Count == 0)
                return;
            // They are deleted as Delete does it, as the only selection (no guides).
            View.ClearSelectObjectList(Workspace, false);
            View.m_listSelectedHGuide.Clear();
            View.m_listSelectedVGuide.Clear();
            foreach (ItiDrawObject obj in outside)
            {
                obj.SetSelection = true;
                View.SelctedObjectAll.Add(obj);
            }
            menuEditDelete_Click(sender, e);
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
                else if (obj is ItiImage)
                {
                    // A picture turns itself (and its region) by quarter turns.
                    ((ItiImage)obj).RotateImage(fDegree == 90f ? RotateFlipType.Rotate90FlipNone
                        : fDegree == 180f ? RotateFlipType.Rotate180FlipNone : RotateFlipType.Rotate270FlipNone);
                }
            }
            _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
            RefreshProperty();
        }

        #endregion

        #region Table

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

        /// <summary>
        /// The menu's zoom items go to the next larger (smaller) step of the zoom list.
        /// </summary>
        private void menuTableZoomIn_Click(object sender, EventArgs e)
        {
            StepTableZoom(1);
        }

        private void menuTableZoomOut_Click(object sender, EventArgs e)
        {
            StepTableZoom(-1);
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

        /// <summary>
        /// "表データの初期化": after asking, the page has no table again; a table link or label
        /// table, which needs one, is removed with it.
        /// </summary>
        private void menuTableInit_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender) || Document == null || Document.m_itiTable == null || Document.m_itiTable.m_sheet == null)
                return;
            // With a table link or label table, InitTable asks about removing it instead.
            if (isTableOrLabelObjectExist(true) == null
                && MessageBox.Show("表データを初期化します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel) != DialogResult.OK)
                return;
            InitTable();
        }

        private void menuTablePrint_Click(object sender, EventArgs e)
        {
            PrintTable(false);
        }

        private void menuTablePrintPreview_Click(object sender, EventArgs e)
        {
            PrintTable(true);
        }

        /// <summary>
        /// The table's paper, orientation, margins and printer.
        /// </summary>
        private void menuTableSetUpPrint_Click(object sender, EventArgs e)
        {
            if (Document == null || Document.m_itiTable == null || Document.m_itiTable.m_sheet == null)
                return;
            try
            {
                using (PageSetupDialog dlg = new PageSetupDialog())
                {
                    dlg.Document = TablePrintDocument;
                    dlg.AllowPrinter = true;
                    if (dlg.ShowDialog(this) != DialogResult.OK)
                        return;
                    // From the dialog's settings: after Printer... Mono's dialog keeps its edits in
                    // settings of its own instead of the document's.
                    TablePrintDocument.PrinterSettings = dlg.PrinterSettings;
                    TablePrintDocument.DefaultPageSettings = dlg.PageSettings;
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
                MessageBox.Show(ex.Message, Application.ProductName);
            }
        }

        /// <summary>
        /// The table pane goes into a window of its own (ItiTblDlgFrame) and comes back when the
        /// window is closed or its dock button is pressed again.
        /// </summary>
        private void toolStripTableDock_Click(object sender, EventArgs e)
        {
            ToolStripItem item = sender as ToolStripItem;
            Form frame = item != null && item.Owner != null ? item.Owner.Parent as ItiTblDlgFrame : null;
            if (frame == null && SpreadMain.Parent is ItiTblDlgFrame)
                frame = (Form)SpreadMain.Parent;
            if (frame != null)
                frame.Close();
            else
                UndockTable();
        }

        /// <summary>
        /// A cell's edit starts: its value is kept so that the edit becomes one undo step.
        /// </summary>
        private void fpSpread_EditModeOn(object sender, EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = SpreadMain.ActiveSheet;
            m_nEditRow = sheet != null ? sheet.ActiveRowIndex : -1;
            m_nEditColumn = sheet != null ? sheet.ActiveColumnIndex : -1;
            m_objEditValue = sheet != null ? sheet.GetValue(m_nEditRow, m_nEditColumn) : null;
            bIsTablePanelFocused = true;
        }

        /// <summary>
        /// A cell's edit ends: a changed value is recorded for undo with the value it had.
        /// </summary>
        private void fpSpread_EditModeOff(object sender, EventArgs e)
        {
            FarPoint.Win.Spread.SheetView sheet = SpreadMain.ActiveSheet;
            if (sheet == null || Document == null || Document.m_itiTable == null || m_nEditRow < 0 || sheet != Document.m_itiTable.m_sheet
                || m_nEditRow >= sheet.RowCount || m_nEditColumn >= sheet.ColumnCount)
                return;
            object now = sheet.GetValue(m_nEditRow, m_nEditColumn);
            if (!object.Equals(now, m_objEditValue))
            {
                sheet.SetValue(m_nEditRow, m_nEditColumn, m_objEditValue);
                Document.m_itiTable.AddAction(m_nEditRow, m_nEditColumn);
                sheet.SetValue(m_nEditRow, m_nEditColumn, now);
            }
            m_nEditRow = -1;
            UpdateToolStrip();
        }

        /// <summary>
        /// Ctrl and the wheel zoom the table as its zoom buttons do (the spread's own zoom is off).
        /// </summary>
        private void fpSpread_MouseWheel(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) == 0 || e.Delta == 0 || SpreadMain.ActiveSheet == null)
                return;
            ToolTableZoomInOut(e.Delta > 0 ? 10 : -10);
        }

        #endregion

        #region Settings

        /// <summary>
        /// Settings > 環境設定 (not while the hand tool is held): the program's settings and the
        /// document's unit and grid; the view follows what changed.
        /// </summary>
        private void menuSettingDefaultProperty_Click(object sender, EventArgs e)
        {
            if (bIsHoldView)
                return;
            using (ItiSettingDialog dlg = new ItiSettingDialog(_iti6document))
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (dlg.DocumentChanged)
                    _iti6document.IsModified = true;
            }
            if (form_property != null)
                ShowProperty();
            if (Workspace != null)
                InvalidateRulersAndWorkspace();
            UpdateToolStrip();
        }

        #endregion
    }
}
