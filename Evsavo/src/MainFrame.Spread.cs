using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;

namespace Evsavo
{
    /// <summary>
    /// The page's table pane events, the zoom groups of the page tool strips, the object strip
    /// and the tab control's double click.
    /// </summary>
    internal partial class MainFrame
    {
        #region Zoom groups of the page tool strips

        /// <summary>
        /// The background tool strip's zoom group (its BarControl is the zoom slider).
        /// </summary>
        public ItiToolStripZoomPanel ToolBackgroundTrackerBar
        {
            get { return ToolBackgroundZoomPanel; }
        }

        public Button ToolBackgroundZoomIn
        {
            get { return ToolBackgroundZoomPanel.ZoomIn; }
        }

        public Button ToolBackgroundZoomOut
        {
            get { return ToolBackgroundZoomPanel.ZoomOut; }
        }

        /// <summary>
        /// The table tool strip's zoom group.
        /// </summary>
        public ItiToolStripZoomPanel ToolTableTrackerBar
        {
            get { return ToolTableZoomPanel; }
        }

        public Button ToolTableZoomIn
        {
            get { return ToolTableZoomPanel.ZoomIn; }
        }

        public Button ToolTableZoomOut
        {
            get { return ToolTableZoomPanel.ZoomOut; }
        }

        #endregion

        #region Table pane

        /// <summary>
        /// A new row or cell chosen in the table: the linked objects show that row (RefreshObjects
        /// moves them to the active row only while bOnlyContents is off).
        /// </summary>
        private void fpSpread_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (IsLoading || Document == null || Document.m_itiTable == null || SpreadMain.Sheets.Count < 1)
                return;
            bool bOnly = bOnlyContents;
            bOnlyContents = false;
            try
            {
                RefreshObjects(false);
            }
            finally
            {
                bOnlyContents = bOnly;
            }
            if (Document.BackgroundImage != null)
                _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// A cell edited in the table: the linked objects are refreshed and the document changes.
        /// </summary>
        private void fpSpread_Change(object sender, ChangeEventArgs e)
        {
            if (IsLoading || Document == null || Document.m_itiTable == null || SpreadMain.Sheets.Count < 1)
                return;
            RefreshObjects(false);
            if (Document.BackgroundImage != null)
                _iti6document.IsModified = true;
            Workspace.Invalidate();
            UpdateToolStrip();
        }

        /// <summary>
        /// Typing in a cell: the document changes with it.
        /// </summary>
        private void fpSpread_EditChange(object sender, EditorNotifyEventArgs e)
        {
            if (Document != null && Document.BackgroundImage != null && !_iti6document.IsModified)
            {
                _iti6document.IsModified = true;
                UpdateToolStrip();
            }
        }

        /// <summary>
        /// A column's border is dragged: its width before is kept for the undo step.
        /// </summary>
        private void fpSpread_ColumnWidthChanging(object sender, FarPoint.Win.Spread.ColumnWidthChangingEventArgs e)
        {
            m_nSizeBefore = e.Width;
        }

        /// <summary>
        /// A column resize ends with a mouse-up that must not toggle the check column
        /// (fpSpread_MouseUp reads the flag). The resize is one undo step.
        /// </summary>
        private void fpSpread_ColumnWidthChanged(object sender, FarPoint.Win.Spread.ColumnWidthChangedEventArgs e)
        {
            bIsColumnWidthChanged = true;
            SheetView sheet = SpreadMain.ActiveSheet;
            if (sheet != null && Document != null && Document.m_itiTable != null && sheet == Document.m_itiTable.m_sheet && m_nSizeBefore >= 0)
            {
                sheet.SetColumnWidth(e.Column, m_nSizeBefore);
                Document.m_itiTable.AddAction(new CellRange(0, e.Column, 0, 1), ItiUnRedoAction.ChangeCellSizes);
                sheet.SetColumnWidth(e.Column, e.Width);
            }
            m_nSizeBefore = -1;
            if (Document != null && Document.BackgroundImage != null)
                _iti6document.IsModified = true;
        }

        /// <summary>
        /// A row's border is dragged: its height before is kept for the undo step.
        /// </summary>
        private void fpSpread_RowHeightChanging(object sender, RowHeightChangingEventArgs e)
        {
            m_nSizeBefore = e.Height;
        }

        private void fpSpread_RowHeightChanged(object sender, RowHeightChangedEventArgs e)
        {
            SheetView sheet = SpreadMain.ActiveSheet;
            if (sheet != null && Document != null && Document.m_itiTable != null && sheet == Document.m_itiTable.m_sheet && m_nSizeBefore >= 0)
            {
                sheet.SetRowHeight(e.Row, m_nSizeBefore);
                Document.m_itiTable.AddAction(new CellRange(e.Row, 0, 1, 0), ItiUnRedoAction.ChangeCellSizes);
                sheet.SetRowHeight(e.Row, e.Height);
            }
            m_nSizeBefore = -1;
            if (Document != null && Document.BackgroundImage != null)
                _iti6document.IsModified = true;
        }

        /// <summary>
        /// Ctrl and the wheel in the table: the zoom goes through the zoom group like its buttons.
        /// </summary>
        private void fpSpread_UserZooming(object sender, UserZoomingEventArgs e)
        {
            e.Cancel = true;
            SetTableZoom(e.NewValue * 100f);
        }

        /// <summary>
        /// A pinch on the table zooms it.
        /// </summary>
        private void fpSpread_ZoomingByPinch(object sender, MouseEventArgs e, float zoomValue)
        {
            SetTableZoom(zoomValue * 100f);
        }

        /// <summary>
        /// Zooms the table to a percentage within its zoom steps' range.
        /// </summary>
        private void SetTableZoom(float fPercent)
        {
            if (Document == null || SpreadMain == null || SpreadMain.ActiveSheet == null)
                return;
            float fMin = ItiTableView.m_nlistZoomTable[0];
            float fMax = ItiTableView.m_nlistZoomTable[ItiTableView.m_nlistZoomTable.Length - 1];
            fPercent = Math.Max(fMin, Math.Min(fMax, fPercent));
            ToolTableZoom.Text = Convert.ToString((int)fPercent) + "%";
            ToolTableTrackerBar.BarControl.Value = (int)fPercent;
            ItiTableView.m_nIdxZoomTable = NearestTableZoomStep(fPercent);
            SpreadMain.ActiveSheet.ZoomFactor = fPercent / 100f;
            Document.m_fTableZoom = SpreadMain.ActiveSheet.ZoomFactor;
            if (Document.BackgroundImage != null)
                _iti6document.IsModified = true;
        }

        #endregion

        #region Object strip and tabs

        /// <summary>
        /// The object strip's items, in order: text, matrix, check, shape, image, table link,
        /// label table; each does what its Object menu twin does.
        /// </summary>
        private void mozToolbar_ItemSelected(object sender, Pabo.MozBar.MozItemEventArgs e)
        {
            if (e.MozItem == toolStripObjectNewText)
                menuObjectNew_Click(menuObjectNewText, EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewMatrix)
                menuObjectNew_Click(menuObjectNewMatrix, EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewCheck)
                menuObjectNew_Click(menuObjectNewCheck, EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewShape)
                menuObjectNew_Click(CurrentShapeMenuItem(), EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewImage)
                menuObjectNewImage_Click(menuObjectNewImage, EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewTableLinker)
                menuObjectNew_Click(menuObjectNewTableLinker, EventArgs.Empty);
            else if (e.MozItem == toolStripObjectNewLabelTableLnk)
                menuObjectNew_Click(menuObjectNewLabelTableLnk, EventArgs.Empty);
        }

        /// <summary>
        /// The Object menu's item of the shape kind used last.
        /// </summary>
        private ToolStripItem CurrentShapeMenuItem()
        {
            switch ((Evsavo.Objects.ItiKindShape)ItiRegistry.AutoValue.ItiShapeNType)
            {
                case Evsavo.Objects.ItiKindShape.rectangle: return menuObjectShapeRect;
                case Evsavo.Objects.ItiKindShape.ellipse: return menuObjectShapeRound;
                case Evsavo.Objects.ItiKindShape.roundedrectangle: return menuObjectShapeRoundRect;
                case Evsavo.Objects.ItiKindShape.star: return menuObjectShapeStar;
                case Evsavo.Objects.ItiKindShape.diamond: return menuObjectShapeDiamond;
                case Evsavo.Objects.ItiKindShape.heart: return menuObjectShapeHeart;
                case Evsavo.Objects.ItiKindShape.check1: return menuObjectShapeCheck1;
                case Evsavo.Objects.ItiKindShape.check2: return menuObjectShapeCheck2;
                default: return menuObjectShapeNewLine;
            }
        }

        /// <summary>
        /// A double click on a tab renames it.
        /// </summary>
        private void tabControl_DoubleClickTab(Crownwood.Magic.Controls.TabControl sender, Crownwood.Magic.Controls.TabPage page)
        {
            menuRenameTab_Click(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Floating tool strip windows are kept inside the window after a size change.
        /// </summary>
        private void ResetFloatingToolStrip()
        {
            Rectangle client = ClientRectangle;
            foreach (Control control in Controls)
            {
                DockingForm frm = control as DockingForm;
                if (frm == null || !frm.Visible)
                    continue;
                int x = Math.Max(0, Math.Min(client.Width - frm.Width, frm.Left));
                int y = Math.Max(0, Math.Min(client.Height - frm.Height, frm.Top));
                frm.Location = new Point(x, y);
            }
        }

        #endregion
    }
}
