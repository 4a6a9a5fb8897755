/*
 * View menu handlers that turn toolbars, status bar, panels, ruler, grid and guides on or off and
 * set their snap options. Toolbar and status bar choices are written to ItiRegistry.AutoValue,
 * while ruler, grid, guide and snap settings live on the current Document. After changing state,
 * each handler refreshes what depends on it: the toolbar layout, the tool strip, the workspace, or
 * the whole back screen through ResizeBackScreen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;

namespace Evsavo
{
    partial class MainFrame
    {
        /// <summary>
        /// The menu item's Checked state is copied into the registry setting, then the layout is
        /// stored and reloaded so the toolbar's visibility takes effect.
        /// </summary>
        private void menuViewMainToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsMainTBar = menuViewMainToolbar.Checked;
        
            // Toolbarの場所を保存する
            StoreToolbarLocation();

            // ロケーションするツールバーの場所を調整する
            LoadToolbarLocation();
        }

        /// <summary>
        /// Same sequence as the main toolbar: the registry flag is written from the menu check
        /// before the layout is stored and reloaded.
        /// </summary>
        private void menuViewEditToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsEditTBar = menuViewEditToolbar.Checked;

            StoreToolbarLocation();

            LoadToolbarLocation();

        }

        private void menuViewObjectToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsObjectTBar = menuViewObjectToolbar.Checked;

            StoreToolbarLocation();

            LoadToolbarLocation();
        }

        private void menuViewCreateShapeToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsCreateShapeTBar = menuViewCreateShapeToolbar.Checked;

            StoreToolbarLocation();

            LoadToolbarLocation();
        }

        private void menuViewArrangeToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsArrangeTBar = menuViewArrangeToolbar.Checked;

            StoreToolbarLocation();

            LoadToolbarLocation();
        }

        private void menuViewControlToolbar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsControlTBar = menuViewControlToolbar.Checked;

            StoreToolbarLocation();

            LoadToolbarLocation();
        }

        /// <summary>
        /// The registry value is updated first and the status bar's visibility is then read back
        /// from it, so both always agree.
        /// </summary>
        private void menuViewStatusBar_Click(object sender, EventArgs e)
        {
            ItiRegistry.AutoValue.IsStatusBar = menuViewStatusBar.Checked;
            itiStatusBar.Visible = ItiRegistry.AutoValue.IsStatusBar;
        }

        /// <summary>
        /// Restores the default window layout: toolbar icons on, toolbars reset, status bar shown,
        /// the left panel expanded, property window hidden and, when a background image exists, the
        /// object list and sub dialogs docked.
        /// </summary>
        private void menuViewResetToolbar_Click(object sender, EventArgs e)
        {
            // アイコン表示のスイッチにチェックを入れる
            menuViewSwitchToolbarIcon.Checked = true;
            // The check is set in code before the call, so the icon switch is always applied as
            // on.
            SwitchToolBarIcon(menuViewSwitchToolbarIcon.Checked);

            // テーブル編集ダイアログを閉じる
            if (SpreadMain.Parent is ItiTblDlgFrame)
                (SpreadMain.Parent as Form).Close();

            // ツールバーの初期化
            ToolBarReset();



            // ステータスバー
            menuViewStatusBar.Checked = true;
            itiStatusBar.Visible = true;
            ItiRegistry.AutoValue.IsStatusBar = true;

            // Shows Panel1 of the view split and collapses Panel2 of ContainerAll while keeping
            // its Panel1 visible.
            splitContainerView.Panel1Collapsed = false;
            ContainerAll.Panel2Collapsed = true;
            ContainerAll.Panel1Collapsed = false;
            Splitter.Invalidate();

            if (form_property.Visible)
            {
                ShowPropertyWnd(false);
            }

            // The object list and sub dialogs are only redocked when a document with a background
            // image is open.
            if (Document != null && Document.BackgroundImage != null)
            {
                ItiRegistry.AutoValue.ObjectListDialogShowed = OBJECT_WINDOW_DOCKED;
                ShowObjectListDialog(false);

                ItiRegistry.AutoValue.FixSubDialogShowed = OBJECT_WINDOW_DOCKED;
                ShowFixSubDialog(false);
            }

            UpdateToolStrip();
             
            // A final back-screen resize redraws with the new panel and toolbar sizes.
            ResizeBackScreen(sender,e);

        }

        /// <summary>
        /// Toggles the left panel; the ghost scroll bar of the object list is refreshed only when
        /// the panel is shown and its content panel holds controls.
        /// </summary>
        private void menuViewObjectProperty_Click(object sender, EventArgs e)
        {
            splitContainerView.Panel1Collapsed = !splitContainerView.Panel1Collapsed;
            if (!splitContainerView.Panel1Collapsed && m_prpObjListCollapsePanel.panelContent.Controls.Count >0)
                form_view_objects.RefreshGhostVScrollBar();

            UpdateToolStrip();
        }

        private void menuViewSwitchToolbarIcon_Click(object sender, EventArgs e)
        {
            SwitchToolBarIcon(menuViewSwitchToolbarIcon.Checked);
        }

        /// <summary>
        /// Toggles the ruler flag on the document, applies it, then resizes the back screen;
        /// nothing happens when no View exists.
        /// </summary>
        private void menuViewRuler_Click(object sender, EventArgs e)
        {
            if (View != null)
            {
                //ルーラーを表示以下の設定をする
                this.Document.m_bIsRulerOn = !this.Document.m_bIsRulerOn;

                ShowRuler(Document.m_bIsRulerOn); 
                //ウィンドウサイズを変更されたことにして画面描画を行う
                ResizeBackScreen(sender, e);
            }
            
        }

        /// <summary>
        /// Toggles guide locking and clears the selected horizontal and vertical guides whether
        /// locking or unlocking.
        /// </summary>
        private void menuViewLockGuide_Click(object sender, EventArgs e)
        {
            Document.m_bLockGuid = !Document.m_bLockGuid;
            menuViewLockGuide.Checked = Document.m_bLockGuid;
            View.m_listSelectedHGuide.Clear();
            View.m_listSelectedVGuide.Clear();
            Workspace.Invalidate(); 
        }

        private void menuViewGuide_Click(object sender, EventArgs e)
        {
            Document.m_bIsGuideOn = menuViewGuide.Checked;
            
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// Opens the new guide dialog with the document's unit, background size and resolution,
        /// then adds the entered position as a vertical or horizontal guide and turns guides on.
        /// </summary>
        private void menuViewNewGuide_Click(object sender, EventArgs e)
        {
            CreateGuide frmGuide = new CreateGuide();
            try
            {
                // If Document or its BackgroundImage is null, these member accesses throw and the
                // catch below logs the exception instead of adding a guide.
                frmGuide.UNIT = (int)ItiApp.MainFrame._iti6document.m_enumUnit;
                frmGuide.BackGroundSize = Document.BackgroundImage.Size;
                frmGuide.BackgroundResolution = new System.Drawing.PointF(Document.BackgroundImage.HorizontalResolution, Document.BackgroundImage.VerticalResolution);

                if (frmGuide.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {

                    float fPointValue = frmGuide.GetPointValue();
                    Boolean bIsVerticalLine = frmGuide.radioButtonVertical.Checked;
                    // The single entered value fills both coordinates, so whichever axis the guide
                    // uses reads the same input.
                    PointF pt = new System.Drawing.PointF(fPointValue, fPointValue);

                    // Outside pixel display mode the value is rounded to a whole number and
                    // converted through ConvertToUnitPoint before being stored.
                    if (!ItiDocument.DisplaySystemPixelUnit)
                    {
                        pt = ItiObjectView.ConvertToUnitPoint(new Point(System.Convert.ToInt32(pt.X), System.Convert.ToInt32(pt.Y)));
                    }
                    else
                    {
                        pt = new System.Drawing.PointF(pt.X, pt.Y);
                    }

                    // A vertical guide stores the Y of the point and a horizontal guide stores its
                    // X.
                    if (bIsVerticalLine)
                    {
                        Document.m_listVGuide.Add(pt.Y);
                    }
                    else
                    {
                        Document.m_listHGuide.Add(pt.X);
                    }

                    Document.m_bIsGuideOn = true;
                    UpdateToolStrip();
                    Workspace.Invalidate();
                }
            }
            catch (System.Exception except)
            {
                ItiApp.WriteBJYLogFile(except.ToString());
                return;
            }
            
            
        }

        /// <summary>
        /// Clears the guide selection and both guide lists and turns guide snapping off, since no
        /// guides remain.
        /// </summary>
        private void menuViewDeleteAllGuide_Click(object sender, EventArgs e)
        {
            View.m_listSelectedHGuide.Clear();
            View.m_listSelectedVGuide.Clear();
            Document.m_listVGuide.Clear();
            Document.m_listHGuide.Clear();
            Document.m_bIsSnapeToGuide = false;
            UpdateToolStrip();
            Workspace.Invalidate();
        }

        /// <summary>
        /// Snap settings are read from the menu's Checked state rather than toggled in code.
        /// </summary>
        private void menuViewGuideSnap_Click(object sender, EventArgs e)
        {
            Document.m_bIsSnapeToGuide = menuViewGuideSnap.Checked;
            UpdateToolStrip();
        }

        private void menuViewGrideSnap_Click(object sender, EventArgs e)
        {
            Document.m_bIsSnapeToGrid = menuViewGrideSnap.Checked;
            UpdateToolStrip();
        }

        /// <summary>
        /// Each direction handler only sets m_itiGridSnapDirect and refreshes the tool strip; the
        /// workspace is not repainted.
        /// </summary>
        private void menuViewGrideSnapDirectionLeftTop_Click(object sender, EventArgs e)
        {
            Document.m_itiGridSnapDirect = ItiGridSnapDirection.LeftTop;
            UpdateToolStrip();
        }

        private void menuViewGrideSnapDirectionRightTop_Click(object sender, EventArgs e)
        {
            Document.m_itiGridSnapDirect = ItiGridSnapDirection.RightTop;
            UpdateToolStrip();
        }

        private void menuViewGrideSnapDirectionLeftBottom_Click(object sender, EventArgs e)
        {
            Document.m_itiGridSnapDirect = ItiGridSnapDirection.LeftBottom;
            UpdateToolStrip();
        }

        private void menuViewGrideSnapDirectionRightBottom_Click(object sender, EventArgs e)
        {
            Document.m_itiGridSnapDirect = ItiGridSnapDirection.RightBottom;
            UpdateToolStrip();
        }

        /// <summary>
        /// Toggles the grid flag, repaints the workspace and refreshes the tool strip so the menu
        /// check follows.
        /// </summary>
        private void menuViewGrid_Click(object sender, EventArgs e)
        {
            Document.m_bIsGridOn = !Document.m_bIsGridOn;
            
            Workspace.Invalidate();
            UpdateToolStrip();
        }
    }
}
