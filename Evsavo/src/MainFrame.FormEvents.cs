/*
 * Builds and wires up the main editor window and handles its form-level and keyboard events. The
 * constructor builds the text-property popup, the tab context menu, custom cursors and the preview
 * form. Load, Shown and FormClosing then restore and save window placement through
 * ItiRegistry.AutoValue. Shown finishes startup by opening a command-line file or a new document.
 * The key handlers read the shared View state (create mode, selection, drag copies, left-button
 * sentinel) to start in-place text editing, cancel creation or drags, and switch temporarily to
 * select, hand or rotate modes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    partial class MainFrame : Form, IMessageFilter
    {
        #region [ Methods ]

        public MainFrame()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it needs the designer-created child controls
            // to exist.
            MainClasses.EvsavoLib.ResetControlFont(this);
            Deactivate += MainFrame_Deactivate;

            // The text-property control is hosted inside a PoperContainer, so it appears as a
            // popup rather than a docked child. Its Closing and Closed events let the frame react
            // when that popup is dismissed.
            controlMenuForTextObj = new PropSheet.ControlMenuForTextObj();
            contextMenuForTextObj = new PropSheet.PoperContainer(controlMenuForTextObj);
            contextMenuForTextObj.Closed += contextMenuForTextObj_Closed;
            contextMenuForTextObj.Closing += contextMenuForTextObj_Closing;

            controlMenuForTextObj.txt_name.TextChanged += txt_name_TextChanged;
            controlMenuForTextObj.txt_name.KeyDown += txt_name_KeyDown;
            controlMenuForTextObj.txt_name.GotFocus += txt_name_GotFocus;
            controlMenuForTextObj.txt_name.LostFocus += txt_name_LostFocus;

            controlMenuForTextObj.comboBoxFontName.SelectedIndexChanged += comboBoxFontName_SelectedIndexChanged;
            controlMenuForTextObj.comboBoxFontName.SelectionChangeCommitted += comboBoxFontName_SelectionChangeCommitted;
            controlMenuForTextObj.comboBoxFontName.GotFocus += comboBoxFontName_GotFocus;
            controlMenuForTextObj.comboBoxFontName.KeyDown += comboBoxFontName_KeyDown;
            controlMenuForTextObj.comboBoxFontName.LostFocus += comboBoxFontName_LostFocus;

            // The numeric font-size control's ValueChanged event is routed to a handler whose name
            // suggests a combo box selection event.
            controlMenuForTextObj.comboBoxFontSize.ValueChanged += comboBoxFontSize_SelectedIndexChanged;
            controlMenuForTextObj.comboBoxFontSize.GotFocus += comboBoxFontSize_GotFocus;
            controlMenuForTextObj.comboBoxFontSize.KeyDown += comboBoxFontSize_KeyDown;
            controlMenuForTextObj.comboBoxFontSize.LostFocus += comboBoxFontSize_LostFocus;

            controlMenuForTextObj.checkBoxFontSizeAuto.CheckedChanged += checkBoxFontSizeAuto_CheckedChanged;
            controlMenuForTextObj.tmTickValue.Tick += tmTickValue_Tick;
            controlMenuForTextObj.chk_fix.CheckedChanged += chk_fix_CheckedChanged;
            controlMenuForTextObj.chk_print.CheckedChanged += chk_print_CheckedChanged;
            controlMenuForTextObj.checkBoxFontBold.CheckedChanged += checkBoxFontBold_CheckedChanged;
            controlMenuForTextObj.checkBoxFontItalic.CheckedChanged += checkBoxFontItalic_CheckedChanged;
            controlMenuForTextObj.checkBoxFontStrike.CheckedChanged += checkBoxFontStrike_CheckedChanged;
            controlMenuForTextObj.checkBoxFontUnderline.CheckedChanged += checkBoxFontUnderline_CheckedChanged;
            controlMenuForTextObj.labelFontColor.Click += labelFontColor_Click;
            controlMenuForTextObj.numericUpDownLineSpace.ValueChanged += numericUpDownLineSpace_ValueChanged;
            controlMenuForTextObj.numericUpDownLetterDistance.ValueChanged += numericUpDownLetterDistance_ValueChanged;

            // Field initializers run before the constructor body, so this false replaces the
            // field's initial true.
            m_bIsShowStartDialog = false;

            // Builds the tab strip's right-click menu with four tab commands, a handler-less "-"
            // entry and a select-all command.
            _popupMenu = new Crownwood.Magic.Menus.PopupMenu();
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("挿入", new EventHandler(menuCreateTab_Click)));
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("削除", new EventHandler(menuRemoveTab_Click)));
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("名前の変更", new EventHandler(menuRenameTab_Click)));
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("移動またはコピー", new EventHandler(menuMoveTab_Click)));
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("-"));
            _popupMenu.MenuCommands.Add(new Crownwood.Magic.Menus.MenuCommand("すべてのタブを選択", new EventHandler(menuSelectAllTab_Click)));
            _popupMenu.Style = Crownwood.Magic.Common.VisualStyle.Plain;
            _popupMenu.BackColor = Color.White;
            tabControl.ContextPopupMenu = _popupMenu;

            try
            {
                bmpCollap = Evsavo.Properties.Resources.collapse_bk;
                bmpExpand = Evsavo.Properties.Resources.expand_bk;
                // The cursors are read as .cur files from a Resources folder beside the
                // executable. A missing or unreadable file throws and lands in the catch below.
                m_cursorHandHold    = new Cursor(Application.StartupPath + "/Resources/cursor_hand_hold.cur");
                m_cursorHandUnhold  = new Cursor(Application.StartupPath + "/Resources/cursor_hand_unhold.cur");
                m_cursorZoomIn      = new Cursor(Application.StartupPath + "/Resources/cursor_zi.cur");
                m_cursorZoomOut     = new Cursor(Application.StartupPath + "/Resources/cursor_zo.cur");
                m_cursorZoom        = new Cursor(Application.StartupPath + "/Resources/cursor_z.cur");
                m_cursorRotate      = new Cursor(Application.StartupPath + "/Resources/cursor_rotate.cur");
                m_cursorDragTab     = new Cursor(Application.StartupPath + "/Resources/TabbedValid.cur");
            }
            catch (Exception ex)
            {
                // On failure the exception is logged, both bitmaps become null and the five hand
                // and zoom cursors fall back to Cursors.Default, so the constructor still
                // finishes.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
                bmpCollap = null;
                bmpExpand = null;
                m_cursorHandHold    = Cursors.Default;
                m_cursorHandUnhold  = Cursors.Default;
                m_cursorZoomIn      = Cursors.Default;
                m_cursorZoomOut     = Cursors.Default;
                m_cursorZoom        = Cursors.Default;
            }

            // The preview form is created once here and kept for the frame's lifetime, with its
            // mouse events handled by the frame.
            frmPreview = new PreviewForm();
            frmPreview.MouseDown += frmPreview_MouseDown;
            frmPreview.MouseMove += frmPreview_MouseMove;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The bars and the table pane are kept for the next start too (nothing else stores
            // them at the end).
            StoreToolbarLocation();
            // A Maximized state is saved as is and leaves the stored bounds untouched. Only a
            // Normal window overwrites them, so the last normal-size bounds survive a maximized
            // session.
            ItiRegistry.AutoValue.WindowState = WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                ItiRegistry.AutoValue.WindowsSize = new Rectangle(Location, Size);
            }
            else if (WindowState == FormWindowState.Minimized)
            {
                // A minimized window is saved as Maximized, so the next start does not open
                // minimized.
                ItiRegistry.AutoValue.WindowState = FormWindowState.Maximized;
            }
        }

        private void MainFrame_Load(object sender, EventArgs e)
        {
            // Refreshes the recent-file list with an empty name before any document exists.
            UpdateRecentFileList("");
            // Creates a fresh document and viewer list on every load. A file from the command line
            // is opened later, in MainFrame_Shown.
            _iti6document = new Iti6Document();
            _lstitiobject_viewer = new List<ItiObjectView>();

            // A stored Minimized state maps to Normal. Any other state is applied as stored.
            WindowState = ItiRegistry.AutoValue.WindowState == FormWindowState.Minimized
                ? FormWindowState.Normal
                : ItiRegistry.AutoValue.WindowState;
            if (WindowState == FormWindowState.Normal)
            {
                // Stored bounds apply only to a Normal window. A maximized window ignores them.
                Location = ItiRegistry.AutoValue.WindowsSize.Location;
                Size = ItiRegistry.AutoValue.WindowsSize.Size;
            }

            try
            {
                // TWAIN is initialized with the form's window handle and the work folder. A false
                // return is turned into an exception so that it is logged the same way as a thrown
                // error.
                if (!ItiDocument.InitializeTwain(Handle, ItiApp.WorkPath))
                {
                    throw new Exception("Initializing Twain failed");
                }
            }
            catch (Exception ex)
            {
                // A TWAIN failure is only logged and startup continues, so the rest of the program
                // must cope without scanning.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }

            LoadPropertyForms();
            LoadToolTipInformation();
            ItiApp.RescaleControlFont(this);
        }

        private void MainFrame_Shown(object sender, EventArgs e)
        {
            // The flag stays true across all startup steps and is cleared just before the single
            // UpdateToolStrip call at the end.
            _UpdateToolStripIsRunning = true;
            // An empty suspend/resume pair forces a layout pass on the view splitter before the
            // toolbar positions are restored.
            splitContainerView.SuspendLayout();
            splitContainerView.ResumeLayout();
            LoadToolbarLocation();
            TopMost = ItiRegistry.AutoValue.ShowAtTop;
            m_bIsShown = true;

            try
            {
                if (ItiRegistry.AutoValue.ShowTutorialAtStart)
                {
                    // The tutorial is looked up as a .chm beside the executable. A missing file or
                    // a help error is only logged.
                    Help.ShowHelp(this, Application.StartupPath + "\\EvsaVo_Tutorial.chm", HelpNavigator.TableOfContents);
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.Message);
            }

            // With a file name from the command line, the file and its table are opened, then the
            // command-launch flag and table name are cleared so later actions do not treat them as
            // pending. Otherwise a new document is created through the File > New handler.
            if (ItiApp.FileName != "")
            {
                OpenFile(ItiApp.FileName);
                OpenCommandLineTable();
                ItiApp.IsProcessCommandLaunch = false;
                ItiApp.TableName = "";
            }
            else
            {
                menuFileNew_Click(this, new EventArgs());
            }

            this.Enabled = true;

            SplitterPanel panel = splitContainerView.Panel1;
            // Places the property form at the bottom-right corner of Panel1, in screen
            // coordinates. For example, an 800x600 panel and a 200x300 form give the client point
            // (600, 300) before conversion.
            form_property.Location = panel.PointToScreen(new Point(panel.Width - form_property.Width, panel.Height - form_property.Height));

            ribbonPanel8.Visible = true;
            ribbonPanel7.Visible = true;
            ribbonPanel6.Visible = true;
            ribbonPanel5.Visible = true;
            ribbonPanel4.Visible = true;
            ribbonPanel3.Visible = true;
            ribbonPanel2.Visible = true;
            ribbonPanel1.Visible = true;

            _UpdateToolStripIsRunning = false;
            UpdateToolStrip();
        }

        private void horzSpliterAll_Click(object sender, EventArgs e)
        {
            // Toggles the left view panel. Collapsing it while the table window menu item is
            // checked pins the outer splitter at 18 pixels.
            splitContainerView.Panel1Collapsed = !splitContainerView.Panel1Collapsed;
            if (splitContainerView.Panel1Collapsed && menuWindowTable.Checked)
            {
                ContainerAll.SplitterDistance = 18;
            }
            if (!splitContainerView.Panel1Collapsed && m_prpObjListCollapsePanel.panelContent.Controls.Count > 0)
            {
                // After re-expanding, the object list's scroll bar is rebuilt, but only if the
                // list panel holds any controls.
                form_view_objects.RefreshGhostVScrollBar();
            }
            ResizeBackScreen(sender, e);
            UpdateToolStrip();
        }

        private void horzSpliter_Click(object sender, EventArgs e)
        {
            // When SpreadMain is not inside a SplitterPanel, its parent is cast to a Form and
            // closed. This path does not touch the splitter.
            if (!(SpreadMain.Parent is SplitterPanel))
            {
                ((Form)SpreadMain.Parent).Close();
            }
            else if (ContainerAll.Panel2Collapsed)
            {
                // Restores the distance saved at the last collapse before uncollapsing. For
                // example, collapsing at 300 stores 300 and expanding sets 300 back.
                ContainerAll.SplitterDistance = ItiRegistry.AutoValue.SplitterDistance;
                ContainerAll.Panel2Collapsed = false;
            }
            else
            {
                ItiRegistry.AutoValue.SplitterDistance = ContainerAll.SplitterDistance;
                ContainerAll.Panel2Collapsed = true;
            }
            ResizeBackScreen(sender, e);
        }

        private void menuToolTipShow(object sender, PaintEventArgs e)
        {
            // Paint handler for menu items: only the currently selected item copies its tooltip
            // into the status bar.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            if (item.Selected)
            {
                statusHelp.Text = item.ToolTipText;
            }
            // Any visible in-place text editor is disabled, hidden and handed back to the
            // Workspace, so a menu being drawn also ends text editing.
            if (TextEditor.Visible)
            {
                TextEditor.Enabled = false;
                TextEditor.Visible = false;
                Workspace.Focus();
                Workspace.Invalidate();
            }
        }

        private void MainFrame_SizeChanged(object sender, EventArgs e)
        {
            // Size changes can arrive before a document exists, for example during construction
            // and first layout, so nothing is recomputed then.
            if (Document == null)
                return;

            ResizeBackScreen(menuBackgroundSetDPI, e);

            if (bTempFlag)
            {
                WorkspaceLocation = new Point(0, 0);
            }
            else
            {
                // A scroll bar's value is negated into the workspace offset, so a horizontal value
                // of 120 gives X = -120. A disabled bar keeps the current coordinate on that axis.
                int x = HScrollObject.Enabled ? -HScrollObject.Value : WorkspaceLocation.X;
                int y = VScrollObject.Enabled ? -VScrollObject.Value : WorkspaceLocation.Y;
                WorkspaceLocation = new Point(x, y);
            }

            ResetFloatingToolStrip();

            // Focus moves to the Workspace before the tab-rename box is hidden, so the box does
            // not keep focus while invisible.
            if (txtRenameTab.Visible)
            {
                Workspace.Focus();
                txtRenameTab.Visible = false;
            }
        }

        private void Mainframe_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Acts only when a background image is loaded and the text editor is in its
            // CANDIDATING state.
            if (Document == null || Document.BackgroundImage == null)
                return;
            if (TextEditor.State != Objects.EDITOR_STATE.CANDIDATING)
                return;

            // A key starts editing if it is F2 or Return with no modifiers. Without Ctrl or Alt it
            // also counts if it falls in D0..Z (48..90), OemSemicolon up to but not including
            // OemBackslash (186..225), or, with NumLock on, strictly between NumPad0 and Divide
            // (97..110). NumPad0 and Divide are therefore excluded. Shift is allowed, so Shift+A
            // qualifies.
            bool bStartsEditing = e.KeyData == Keys.F2 || e.KeyData == Keys.Return
                || (!e.Control && !e.Alt
                    && ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Z)
                        || (e.KeyCode >= Keys.OemSemicolon && e.KeyCode < Keys.OemBackslash)
                        || (Control.IsKeyLocked(Keys.NumLock) && e.KeyCode > Keys.NumPad0 && e.KeyCode < Keys.Divide)));
            if (!bStartsEditing)
                return;

            // Nothing starts while a mouse button is held, so a drag in progress is not
            // interrupted.
            if (Control.MouseButtons != MouseButtons.None)
                return;

            // The editor is enabled before the input-settle check, so it stays enabled even when
            // the warning is shown and the method returns.
            TextEditor.Enabled = true;
            if (!PropSheet.ItiPrpRect.m_bInputSettle)
            {
                MessageBox.Show(Properties.Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            // Editing starts only with at most one selected object.
            if (View.ObjectCount > 1)
                return;

            // Takes the first ItiRect in the selection, reselects just that object, refreshes the
            // property sheet and marks the key as input so it reaches the format box. Objects that
            // are not ItiRect are skipped.
            foreach (Objects.ItiDrawObject obj in View.SelctedObjectAll)
            {
                Objects.ItiRect rect = obj as Objects.ItiRect;
                if (rect == null)
                    continue;

                View.ClearSelectObjectList(Workspace, true);
                View.SelctedObjectAll.Add(obj);
                ItiApp.MainFrame.ShowProperty();
                obj.SetSelection = true;
                e.IsInputKey = true;
                ShowItiFormatBox(rect);
                return;
            }
        }

        private void pictureBoxObjectView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (Document == null || Document.BackgroundImage == null)
                return;

            // Uses the same key rule and edit start as Mainframe_PreviewKeyDown, but without the
            // CANDIDATING check.
            bool bStartsEditing = e.KeyData == Keys.F2 || e.KeyData == Keys.Return
                || (!e.Control && !e.Alt
                    && ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.Z)
                        || (e.KeyCode >= Keys.OemSemicolon && e.KeyCode < Keys.OemBackslash)
                        || (Control.IsKeyLocked(Keys.NumLock) && e.KeyCode > Keys.NumPad0 && e.KeyCode < Keys.Divide)));
            if (bStartsEditing)
            {
                if (Control.MouseButtons != MouseButtons.None)
                    return;

                TextEditor.Enabled = true;
                if (!PropSheet.ItiPrpRect.m_bInputSettle)
                {
                    MessageBox.Show(Properties.Resources.MsgEquInputSettle, Application.ProductName);
                    return;
                }
                if (View.ObjectCount > 1)
                    return;

                foreach (Objects.ItiDrawObject obj in View.SelctedObjectAll)
                {
                    Objects.ItiRect rect = obj as Objects.ItiRect;
                    if (rect == null)
                        continue;

                    View.ClearSelectObjectList(Workspace, true);
                    View.SelctedObjectAll.Add(obj);
                    ItiApp.MainFrame.ShowProperty();
                    obj.SetSelection = true;
                    e.IsInputKey = true;
                    ShowItiFormatBox(rect);
                    return;
                }
            }

            // An editing key that found no rectangle falls through to here and returns because it
            // is not Escape. Escape is ignored while formula editing is selecting objects.
            if (e.KeyData != Keys.Escape || Document.IsSelectObjectModeForFormulaEdit)
                return;

            // Escape while creating an object: abort the creation
            if (View.m_itiCreateOption != ItiEnumCreateOption.select)
            {
                switch (View.m_itiCreateOption)
                {
                    // For these tools the cursor is reset. If nothing is selected, the tool simply
                    // returns to select mode, and only the table tools also repaint and refresh
                    // the toolbar.
                    case ItiEnumCreateOption.createText:
                    case ItiEnumCreateOption.createImage:
                    case ItiEnumCreateOption.createShap:
                    case ItiEnumCreateOption.createRectSet:
                    case ItiEnumCreateOption.createTableLinker:
                    case ItiEnumCreateOption.createRecogRegion:
                    case ItiEnumCreateOption.createLabelTable:
                    case ItiEnumCreateOption.createChecker:
                        Workspace.Cursor = Cursors.Default;
                        if (View.ObjectCount < 1)
                        {
                            bool bIsTable = View.m_itiCreateOption == ItiEnumCreateOption.createTableLinker
                                         || View.m_itiCreateOption == ItiEnumCreateOption.createLabelTable;
                            View.m_itiCreateOption = ItiEnumCreateOption.select;
                            if (bIsTable)
                            {
                                Workspace.Invalidate();
                                UpdateToolStrip();
                            }
                            return;
                        }

                        View.m_itiCreateOption = ItiEnumCreateOption.select;
                        // A held left button means an object is being drawn, so the half-created
                        // object is removed from the document.
                        if (Control.MouseButtons == MouseButtons.Left)
                        {
                            Objects.ItiTableLink tableLink = View.SelctedObject as Objects.ItiTableLink;
                            if (tableLink != null)
                            {
                                // In command-line processing the formula sheet comes from ItiApp.
                                // Otherwise it comes from the main frame.
                                FarPoint.Win.Spread.SheetView sheet = ItiApp.IsProcessCommandLine
                                    ? ItiApp.fpSheetForFormula
                                    : ItiApp.MainFrame.SheetForFormula;
                                for (int row = 0; row < tableLink.m_nNumRows; row++)
                                {
                                    for (int order = 0; order < tableLink.m_listSelectOrder.Count; order++)
                                    {
                                        // m_listSelectOrder holds 1-based column numbers. With
                                        // m_nNumRows = 3 and order [2, 5], the cells in rows 0..2
                                        // of columns 1 and 4 lose their formula and get "0". A
                                        // failing cell is logged and the loop continues.
                                        int column = tableLink.m_listSelectOrder[order] - 1;
                                        try
                                        {
                                            sheet.SetFormula(row, column, "");
                                            sheet.SetValue(row, column, "0");
                                        }
                                        catch (Exception ex)
                                        {
                                            ItiApp.WriteEVNETECLogFile(ex.ToString());
                                        }
                                    }
                                }
                            }
                            Document.m_listObjects.Remove(View.SelctedObject);
                            View.ClearSelectObjectList(Workspace, true);
                        }
                        break;
                }

                // Create modes not listed above also end up here and return to select mode with a
                // repaint.
                View.m_itiCreateOption = ItiEnumCreateOption.select;
                Workspace.Invalidate();
                UpdateToolStrip();
                return;
            }

            // Escape while dragging or resizing: restore the objects
            if (View.ObjectCount < 1 || View.m_ptLBtnDown.X == -1f || View.m_ptLBtnDown.Y == -1f)
                return;
            // A drag or resize is cancelled only with a selection, a left-button point other than
            // the (-1, -1) sentinel (either coordinate at -1 stops it), and settled input.
            if (!PropSheet.ItiPrpRect.m_bInputSettle)
                return;

            // Rotating a multi-object selection skips restoring the objects and goes straight to
            // the state reset below.
            if (View.m_itiResizeState != ItiEnumResize.resizeRotate || View.ObjectCount <= 1)
            {
                // A selected ItiRectSet returns here before any reset, so Escape leaves its drag
                // state as it was.
                if (View.ObjectCount > 0 && View.SelctedObject is Objects.ItiRectSet)
                    return;

                Region invalidRegion = new Region();
                // Swaps the two lists: the objects held in m_listCopiedObj become the selection
                // again, and the currently selected objects go into m_listCopiedObj.
                if (View.m_listCopiedObj.Count > 0)
                {
                    List<Objects.ItiDrawObject> originals = new List<Objects.ItiDrawObject>();
                    originals.AddRange(View.m_listCopiedObj);
                    View.m_listCopiedObj.Clear();
                    View.m_listCopiedObj.AddRange(View.SelctedObjectAll);
                    View.SelctedObjectAll.Clear();
                    View.SelctedObjectAll.AddRange(originals);
                    originals.Clear();

                    // Table links are restored with CancelResize. Other objects only lose their
                    // preview flag, and the region covers both the restored and the displaced set
                    // so that both positions repaint.
                    if (View.SelctedObject is Objects.ItiTableLink)
                    {
                        foreach (Objects.ItiDrawObject obj in View.SelctedObjectAll)
                        {
                            obj.SetPreview = false;
                            invalidRegion.Union(obj.ClipRegion());
                            obj.CancelResize();
                        }
                    }
                    else
                    {
                        foreach (Objects.ItiDrawObject obj in View.SelctedObjectAll)
                        {
                            obj.SetPreview = false;
                            invalidRegion.Union(obj.ClipRegion());
                        }
                        foreach (Objects.ItiDrawObject copy in View.m_listCopiedObj)
                        {
                            invalidRegion.Union(copy.ClipRegion());
                        }
                    }
                    View.m_listCopiedObj.Clear();
                }
                else
                {
                    // A texture resize returns before any reset.
                    if (View.ObjectCount > 0 && View.bIsTextureResize)
                        return;

                    foreach (Objects.ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        // The region is united before and after CancelResize, so both the resized
                        // and the restored footprints are repainted.
                        invalidRegion.Union(obj.ClipRegion());
                        obj.CancelResize();
                        invalidRegion.Union(obj.ClipRegion());
                    }
                }
                Workspace.Invalidate(invalidRegion);
            }

            // Resets the drag state in full: no resize, the (-1, -1) button sentinel, empty
            // selection and property sheet, select mode and default cursor.
            View.m_itiResizeState = ItiEnumResize.none;
            View.m_ptLBtnDown = new PointF(-1f, -1f);
            View.ClearSelectObjectList(Workspace, true);
            ClearProperty();
            View.m_itiCreateOption = ItiEnumCreateOption.select;
            Workspace.Cursor = Cursors.Default;
        }

        private void pictureBoxObjectView_KeyUp(object sender, KeyEventArgs e)
        {
            if (!Workspace.Focused || View.m_itiCreateOption != ItiEnumCreateOption.select || View.ObjectCount <= 0)
                return;

            // Shift is masked out, so Shift+arrow also refreshes the property sheet. Ctrl+arrow
            // does not, because Control stays in KeyData.
            switch (e.KeyData & ~Keys.Shift)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down:
                    ItiApp.MainFrame.ShowProperty();
                    break;
            }
        }

        private void menuParentItem_Click(object sender, EventArgs e)
        {
            if (TextEditor.Visible)
            {
                TextEditor.Visible = false;
            }
        }

        private void MainFrame_KeyDown(object sender, KeyEventArgs e)
        {
            // Holding Ctrl parks the active create tool in enumPreCreateState and switches to
            // select. This happens only once per park, and never while an object is being created.
            if (e.Control && View.m_itiCreateOption != ItiEnumCreateOption.select
                && enumPreCreateState == ItiEnumCreateOption.select && !View.m_bIsObjectCreating)
            {
                enumPreCreateState = View.m_itiCreateOption;
                View.m_itiCreateOption = ItiEnumCreateOption.select;
                ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                UpdateToolStrip();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // A bare Space, outside any drag (no copied objects), switches to the hand cursor. The
            // previous cursor and create mode are saved, and bIsHoldView blocks key-repeat from
            // running this again.
            if (e.KeyData == Keys.Space && !bIsHoldView && enumPreCreateState == ItiEnumCreateOption.select
                && Workspace.Focused && View.m_listCopiedObj.Count == 0)
            {
                bIsHoldView = true;
                cursorPre = Workspace.Cursor;
                Workspace.Cursor = m_cursorHandUnhold;
                Workspace.Focus();
                enumPreCreateState = View.m_itiCreateOption;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // Only a bare Shift matches, because KeyData must equal Keys.Shift exactly. Like
            // Space, it saves the cursor and parks the create mode.
            // A Shift press comes as ShiftKey with the Shift modifier, so KeyData is never
            // Keys.Shift alone.
            if (e.KeyData == (Keys.ShiftKey | Keys.Shift) && !bHoldRotater && enumPreCreateState == ItiEnumCreateOption.select
                && Workspace.Focused)
            {
                bHoldRotater = true;
                cursorPre = Workspace.Cursor;
                Workspace.Focus();
                enumPreCreateState = View.m_itiCreateOption;
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            // For a table-only document (no background image but a sheet), keystrokes move focus
            // to SpreadMain unless it is already focused or editing.
            if (Document != null && Document.BackgroundImage == null && Document.m_itiTable.m_sheet != null
                && !SpreadMain.EditMode && !SpreadMain.Focused)
            {
                SpreadMain.Focus();
            }

            // During a drag, a change in Ctrl or Shift since the last key event replays a
            // left-button move at the current cursor position, so the drag preview updates without
            // the mouse moving.
            if (View != null && View.m_listCopiedObj.Count > 0)
            {
                // Reads the live Control.ModifierKeys rather than the event's data, and stores the
                // result for the next comparison.
                bool bCtrl  = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                bool bShift = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
                if (bCtrlPressed != bCtrl || bShiftPressed != bShift)
                {
                    Point ptCursor = new Point();
                    ptCursor = Cursor.Position;
                    ptCursor = Workspace.PointToClient(ptCursor);
                    View.On_MouseMoving(Workspace, new MouseEventArgs(MouseButtons.Left, 1, ptCursor.X, ptCursor.Y, 0), bClicked);
                }
                bCtrlPressed = bCtrl;
                bShiftPressed = bShift;
            }
        }

        #endregion

        #region [ Members ]

        /// <summary>
        /// Holds the previous font size, starting at 1.0.
        /// </summary>
        float       fPrevFontSize   = 1.0f;

        Size m_szForAngleForm           = Size.Empty;
        Point m_ptForAngleForm          = Point.Empty;

        public List<PropSheet.InterfaceObjectProperty> m_listPortrateProperties   = new List<PropSheet.InterfaceObjectProperty>();

        public bool bOnlyContents = true;

        /// <summary>
        /// The row and column indices and iPrpTableLinkRowIndex start at -1.
        /// </summary>
        int nRowIdx                 = -1;
        int nColumnIdx              = -1;
        public int iPrpTableLinkRowIndex = -1;
        PointF      psGuid          = new PointF(0f, 0f);

        /// <summary>
        /// nNowPage starts at -1 and bIsPreview starts true.
        /// </summary>
        int             nNowPage        = -1;
        bool            bIsPreview      = true;

        /// <summary>
        /// Defaults to one page for table printing.
        /// </summary>
        public int m_nPrintTablePages = 1;

        public Point m_ptPrinterOffsetWindow = Point.Empty;
        public Size m_szPrinterOffsetWindow = Size.Empty;

        public int m_nRDownCol = -1;

        /// <summary>
        /// A fixed 20-pixel value for the tool form title height.
        /// </summary>
        private int toolFormTitleHeight = 20;
        public string strScanImageForAutoPrintAdjust = "";

        /// <summary>
        /// Both positions start at -1.
        /// </summary>
        int m_nRenameTabPos = -1;
        int m_nInsertPos = -1;

        /// <summary>
        /// Both handles start as IntPtr.Zero.
        /// </summary>
        IntPtr compatibleDC   = IntPtr.Zero;
        IntPtr compatibleBmp  = IntPtr.Zero;

        private bool bRefreshWorkspace = true;
        /// <summary>
        /// This initial true is overwritten with false in the constructor.
        /// </summary>
        public bool m_bIsShowStartDialog        = true;
        Point ptLBtnDown = new Point();
        Point ptLastPicLocation = new Point();
        Point m_ptButtonPos     = Point.Empty;

        private Point s_ptLastRulerCaret        = new Point();
        private Point s_ptLastCoordinateChanger = new Point();

        #endregion
    }
}
