/*
 * Handles the table pane of the main window: creating, opening, saving and sizing the table sheet,
 * setting its zoom, and reacting to mouse, key and cell-change events on the spread control.
 * Before a table is replaced, the New and Open handlers copy the active sheet of SpreadMain into
 * SpreadForPrint, which serves as a backup. If creating or opening fails they use that copy, and
 * in all cases they clear it afterwards. The zoom combo box, the tracker bar and the in/out
 * buttons all read and write the same ZoomFactor and Document.m_fTableZoom. The mouse handlers
 * share m_nRDownCol, nRowIdx, nColumnIdx and bIsColumnWidthChanged with the context menus and
 * other handlers. Column 0 holds a checkbox per row, and toggling it records an undo action before
 * the value changes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using BOOL = System.Int32;
using System.Collections.Generic;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using FarPoint.Win.Spread.CellType;
using Evsavo.Objects;
using System.Linq;
using Evsavo.Properties;

namespace Evsavo
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Builds a new table sized from the dialog. Linked table or label objects are deleted
        /// first, after confirmation, when the column count would change. SpreadForPrint holds a
        /// copy of the current sheet while Document.m_itiTable.NewTable runs.
        /// </summary>
        private void toolStripTableNew_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender)) return;
            if (Document != null && Document.m_itiTable != null)
            {
                ItiNewTableDlg dlgNewTable = new ItiNewTableDlg();
                if (dlgNewTable.ShowDialog(ItiApp.MainFrame) != DialogResult.OK)
                {
                    return;
                }

                int newTableCol = Convert.ToInt32(dlgNewTable.numericUpDownNColumns.Value);
                int newTableRow = Convert.ToInt32(dlgNewTable.numericUpDownNRows.Value);

                ItiDrawObject drawObject = isTableOrLabelObjectExist(false);
                // The sheet has one more column than the dialog asks for, so a 5-column request
                // matches an existing ColumnCount of 6 and triggers no warning. If the user
                // cancels, the method returns before anything is changed.
                if (drawObject != null && ItiApp.MainFrame.Document.m_itiTable.m_sheet.ColumnCount != newTableCol + 1)
                {
                    string warnStr = drawObject is ItiLabelTable ? Evsavo.Properties.Resources.MsgDeleteLabelObject : Evsavo.Properties.Resources.MsgDeleteTableLink;
                    if (MessageBox.Show(warnStr, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                    {
                        RemoveTableObject(drawObject);
                    }
                    else
                    {
                        return;
                    }
                }

                // The active sheet is cloned into SpreadForPrint before NewTable runs, so the old
                // table can be put back if NewTable returns false.
                SpreadForPrint.Sheets.Clear();

                if(SpreadMain.Sheets.Count > 0)
                    SpreadForPrint.Sheets.Add(SpreadMain.ActiveSheet.Clone());

                // On failure, the rows of SpreadMain's first sheet are removed, the control is
                // reset and the backed-up clone is added back as the visible sheet, with tab strip
                // and split boxes forced on. The backup sheet is then emptied and cleared.
                if (Document.m_itiTable.NewTable(newTableCol, newTableRow) == false)
                {
                    try
                    {
                        if (SpreadMain.Sheets.Count > 0)
                            SpreadMain.Sheets[0].RemoveRows(0, SpreadMain.Sheets[0].Rows.Count);
                    }
                    catch (Exception ex2)
                    {
                        ItiApp.WriteBJYLogFile(ex2.ToString());
                    }
                    SpreadMain.ResetControl();
                    if (SpreadForPrint.Sheets.Count > 0)
                    {
                        SpreadMain.Sheets.Add((object)SpreadForPrint.ActiveSheet.Clone());
                        SpreadMain.TabStripPolicy = TabStripPolicy.Always;
                        SpreadMain.ColumnSplitBoxPolicy = SplitBoxPolicy.Always;
                        SpreadMain.RowSplitBoxPolicy = SplitBoxPolicy.Always;
                        SpreadMain.Visible = true;
                    }

                    try
                    {
                        if (SpreadForPrint.Sheets.Count > 0)
                            SpreadForPrint.Sheets[0].RemoveRows(0, SpreadForPrint.Sheets[0].Rows.Count);
                    }
                    catch (Exception ex2)
                    {
                        ItiApp.WriteBJYLogFile(ex2.ToString());
                    }
                    SpreadForPrint.Sheets.Clear();

                    GC.Collect();
                    return;
                }
                // On success the backup copy is no longer needed, so its rows are removed. Errors
                // here are only logged, so the new table stays in place.
                try
                {
                    if (SpreadForPrint.Sheets.Count > 0)
                        SpreadForPrint.Sheets[0].RemoveRows(0, SpreadForPrint.Sheets[0].Rows.Count);
                }
                catch (Exception ex2)
                {
                    ItiApp.WriteBJYLogFile(ex2.ToString());
                }
                // Setting SelectedIndex raises toolStripComboBoxTableZoom_SelectedIndexChanged,
                // which applies the zoom stored at index 3 of ItiTableView.m_nlistZoomTable to the
                // new sheet.
                ToolTableZoom.SelectedIndex = 3;
                SpreadForPrint.Sheets.Clear();
                GC.Collect();
                RefreshObjects(false);
            }

            // These steps also run when Document or its table is null, so the startup dialog is
            // hidden and the table pane is shown in every case that gets past CanDoOperation.
            ShowStartUpDlg(false);

            if (Document.BackgroundImage != null)
                ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();

            ShowTablePane();
            ItiApp.MainFrame.ResizeBackScreen(ItiApp.MainFrame, new EventArgs());
            ToolTableZoom.Select(0, 0);
        }

        /// <summary>
        /// Loads a table file chosen by the user. When a linked table or label object exists, the
        /// file's column count is checked first. If it differs from the current one, the object
        /// must be deleted or the load is cancelled. Like the New handler, it backs up the current
        /// sheet in SpreadForPrint around OpenTable.
        /// </summary>
        private void toolStripTableOpen_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender)) return;
            if (Document != null && Document.m_itiTable != null)
            {
                OpenFileDialog openTableFileDlg = new OpenFileDialog();

                string strPreviousTablePath = ItiRegistry.AutoValue.PreviousTablePath;
                // Keeps everything up to and including the last backslash of the previous path, so
                // "dir\table.csv" gives "dir\". A path with no backslash gives LastIndexOf = -1,
                // and the start directory becomes an empty string.
                openTableFileDlg.InitialDirectory = strPreviousTablePath.Substring(0, strPreviousTablePath.LastIndexOf("\\") + 1);
                openTableFileDlg.Title = "表データの読み込み";

                openTableFileDlg.Filter = Evsavo.Properties.Resources.FilterTableFile;
                // FilterIndex is 1-based, so the fifth entry of the resource filter string is
                // preselected.
                openTableFileDlg.FilterIndex = 5;

                if (openTableFileDlg.ShowDialog(ItiApp.MainFrame) != DialogResult.OK)
                {
                    return;
                }

                ItiDrawObject drawObject = isTableOrLabelObjectExist(false);
                if (drawObject != null)
                {
                    int oldCols = Document.m_itiTable.m_sheet.ColumnCount;
                    int newCols = -1;
                    // IsTempSpread stays true only for the duration of GetTempColumnCount, which
                    // reads the file's column count without replacing the current sheet.
                    ItiApp.IsTempSpread = true;
                    newCols = Document.m_itiTable.GetTempColumnCount(openTableFileDlg.FileName);
                    ItiApp.IsTempSpread = false;
                    // A return of -2 shows an invalid-file message and -1 cancels silently. Both
                    // paths reset IsTempSheetIndex to -1 before returning.
                    if (newCols == -2 || newCols == -1)
                    {
                        if (newCols == -2)
                        {
                            MessageBox.Show(Evsavo.Properties.Resources.InvalidTableFile, System.Windows.Forms.Application.ProductName);
                        }
                        ItiApp.IsTempSheetIndex = -1;
                        return;
                    }

                    if (newCols != -1 && newCols != oldCols)
                    {
                        string warnStr = drawObject is ItiLabelTable ? Evsavo.Properties.Resources.MsgDeleteLabelObject : Evsavo.Properties.Resources.MsgDeleteTableLink;
                        if (MessageBox.Show(warnStr, System.Windows.Forms.Application.ProductName, MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                        {
                            RemoveTableObject(drawObject);
                            drawObject = null;
                        }
                        else
                        {
                            ItiApp.IsTempSheetIndex = -1;
                            return;
                        }
                    }
                }

                SpreadForPrint.Sheets.Clear();

                if (SpreadMain.Sheets.Count > 0)
                    SpreadForPrint.Sheets.Add(SpreadMain.ActiveSheet.Clone());

                string openTableFileName = openTableFileDlg.FileName;
                // If OpenTable fails, m_itiTable.m_sheet is pointed back at SpreadMain's first
                // sheet so the table keeps referring to a sheet still in the control. The backup
                // is then dropped.
                if (Document.m_itiTable.OpenTable(openTableFileName, false) == false)
                {
                    if (SpreadMain.Sheets.Count > 0)
                        Document.m_itiTable.m_sheet = SpreadMain.Sheets[0];
                    SpreadForPrint.Sheets.Clear();
                }
                else
                {
                    RefreshObjects(false);
                }

                // Without an active sheet there is no zoom to show, so the toolbar updates and the
                // stored previous path are skipped.
                if(SpreadMain.ActiveSheet == null)
                {
                    return;
                }

                // ZoomFactor is a fraction and the toolbar uses percent: 1.25 becomes "125%", and
                // the tracker bar is set to 125.
                ToolTableZoom.Text = Convert.ToString(Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor*100)) + "%";
                ToolTableTrackerBar.BarControl.Value = Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor * 100);
                SpreadForPrint.TabStop = false;
                SpreadMain.TabStop = false;

                // The path is stored only after a load that reached this point, and it becomes the
                // start directory next time.
                ItiRegistry.AutoValue.PreviousTablePath = openTableFileName;
            }
            if (Document.BackgroundImage != null)
                ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            ShowStartUpDlg(false);

            ShowTablePane();
            ItiApp.MainFrame.ResizeBackScreen(ItiApp.MainFrame, new EventArgs());
        }

        /// <summary>
        /// Saves the table through Document.m_itiTable.SaveTable. On failure it shows a message and
        /// returns without refreshing the toolbar.
        /// </summary>
        private void toolStripTableSave_Click(object sender, EventArgs e)
        {
            if (!CanDoOperation(sender)) return;
            if (Document != null && Document.m_itiTable != null)
            {
                if (Document.m_itiTable.SaveTable() == false)
                {
                    MessageBox.Show(Evsavo.Properties.Resources.FailureSaveTable, System.Windows.Forms.Application.ProductName);
                    return;
                }
            }
            UpdateToolStrip();
        }

        private void toolStripTableSize_Click(object sender, EventArgs e)
        {
            if (Document != null && Document.m_itiTable != null)
            {
                if (Document.m_itiTable.m_sheet != null)
                {
                    Document.m_itiTable.ReSizeColumns();
                }
            }
        }

        /// <summary>
        /// Fits row heights and column widths to their content. Beforehand it records the old sizes
        /// as one undoable action so they can be restored.
        /// </summary>
        private void toolStripTableAutoSize_Click(object sender, EventArgs e)
        {
            if (SpreadMain.Sheets.Count < 1) return;
            if (Document != null && Document.m_itiTable != null)
            {
                if (Document.m_itiTable.m_sheet != null)
                {
                    ItiUnRedoInstance undoInstance = new ItiUnRedoInstance();
                    undoInstance.ActionName = Evsavo.Properties.Resources.ContextMenuChangeCellSizes;
                    undoInstance.Action = ItiUnRedoAction.ChangeCellSizes;
                    // The undo range covers the whole sheet from cell (0,0). Changes lists every
                    // row height first, then every column width. With 3 rows and 2 columns it
                    // holds 5 values: heights of rows 0–2, then widths of columns 0–1.
                    undoInstance.Range = new CellRange(0, 0, SpreadMain.ActiveSheet.RowCount, SpreadMain.ActiveSheet.ColumnCount);
                    undoInstance.Changes = new List<int>();
                    for (int i = 0; i < SpreadMain.ActiveSheet.RowCount; i++)
                    {
                        undoInstance.Changes.Add(SpreadMain.ActiveSheet.GetRowHeight(i));
                    }
                    for (int i = 0; i < SpreadMain.ActiveSheet.ColumnCount; i++)
                    {
                        undoInstance.Changes.Add(SpreadMain.ActiveSheet.GetColumnWidth(i));
                    }
                    // The action is added before AutoSize runs, so it holds the sizes from before
                    // the change.
                    Document.m_itiTable.AddAction(undoInstance);

                    Document.m_itiTable.AutoSize(false);
                }
            }
        }

        /// <summary>
        /// Applies the zoom level picked from the combo box list. The index is clamped into the
        /// bounds of m_nlistZoomTable, and the factor, the combo text, the tracker bar and the
        /// document's stored zoom are all set from that entry.
        /// </summary>
        private void toolStripComboBoxTableZoom_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Document != null && Document.m_itiTable != null)
            {
                // Does nothing when the text is empty once the "%" is removed, or when the control
                // does not hold exactly one sheet.
                if (ToolTableZoom.Text.Replace("%", "") == "" || SpreadMain.Sheets.Count != 1)
                    return;

                ItiTableView.m_nIdxZoomTable = ToolTableZoom.SelectedIndex;
                // Clamps the index to 0..Length-1. An index of -1, which means no selection,
                // becomes 0, and an index past the end becomes the last entry.
                ItiTableView.m_nIdxZoomTable = Math.Max(0, Math.Min(ItiTableView.m_nlistZoomTable.Length - 1, ItiTableView.m_nIdxZoomTable));
                float nZoomIdx = Convert.ToSingle(ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable]);
                SpreadMain.ActiveSheet.ZoomFactor = nZoomIdx / 100;
                Document.m_fTableZoom = SpreadMain.ActiveSheet.ZoomFactor;
                ToolTableZoom.Text = ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable].ToString() + "%";
                ToolTableTrackerBar.BarControl.Value = ItiTableView.m_nlistZoomTable[ItiTableView.m_nIdxZoomTable];
                if (Document.BackgroundImage != null)
                    ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();
            }
        }

        /// <summary>
        /// On Enter, parses a typed percentage and applies it. Unparsable text restores the display
        /// from the current ZoomFactor.
        /// </summary>
        private void toolStripComboBoxTableZoom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                ToolTableZoom.Text = ToolTableZoom.Text.Replace("%", "");
                float nZoomIdx;
                bool result = float.TryParse(ToolTableZoom.Text, out nZoomIdx);
                if (result == false)
                {
                    ToolTableZoom.Text = Convert.ToString(Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor * 100)) + "%";
                    ToolTableTrackerBar.BarControl.Value = Convert.ToInt32(SpreadMain.ActiveSheet.ZoomFactor * 100);
                    return;
                }

                float ifRangeMin = ItiTableView.m_nlistZoomTable[0];
                float ifRangeMax = ItiTableView.m_nlistZoomTable[ItiTableView.m_nlistZoomTable.Length - 1];
                // The value is clamped between the first and last entries of m_nlistZoomTable,
                // which are taken as the lowest and highest zoom. If those entries are 10 and 400,
                // a typed 1000 becomes 400 and 5 becomes 10.
                nZoomIdx = Math.Min(ifRangeMax, Math.Max(ifRangeMin, nZoomIdx));
                // The cast truncates for display and the tracker bar, so "87.9" shows as 87%.
                // ZoomFactor still gets 0.879.
                ToolTableZoom.Text = Convert.ToString((int)nZoomIdx) + "%";
                ToolTableTrackerBar.BarControl.Value = (int)nZoomIdx;
                SpreadMain.ActiveSheet.ZoomFactor = nZoomIdx / 100;
                Document.m_fTableZoom = SpreadMain.ActiveSheet.ZoomFactor;
                if (Document.BackgroundImage != null)
                    ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();
            }
        }

        /// <summary>
        /// While the zoom box has focus, both focus flags are raised. Other handlers can then check
        /// these flags before acting on key input meant for this box.
        /// </summary>
        private void toolStripComboBoxTableZoom_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
            bIsTablePanelFocused = true;
        }

        private void toolStripComboBoxTableZoom_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
            bIsTablePanelFocused = false;
        }

        /// <summary>
        /// Applies the tracker bar's value as the table zoom, clamped to the first and last entries
        /// of m_nlistZoomTable. The combo box text and Document.m_fTableZoom follow the same value.
        /// </summary>
        private void ToolTableTrackerBar_ValueChanged()
        {
            // IsLoading is set by fpSpread_KeyDown. While it is still true, a Return key is sent
            // to the table first and the flag is cleared.
            if (IsLoading == true)
            {
                Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Return));
                IsLoading = false;
            }

            if(SpreadMain.ActiveSheet == null)
            {
                return;
            }

            float ifRangeMin = ItiTableView.m_nlistZoomTable[0];
            float ifRangeMax = ItiTableView.m_nlistZoomTable[ItiTableView.m_nlistZoomTable.Length - 1];
            float nZoomIdx = Math.Min(ifRangeMax, Math.Max(ifRangeMin, ToolTableTrackerBar.BarControl.Value));
            ToolTableZoom.Text = Convert.ToString((int)nZoomIdx) + "%";
            SpreadMain.ActiveSheet.ZoomFactor = nZoomIdx / 100;
            Document.m_fTableZoom = SpreadMain.ActiveSheet.ZoomFactor;
            if (Document.BackgroundImage != null)
                ItiApp.MainFrame._iti6document.IsModified = true;
        }

        private void ToolTableZoomOut_Click(object sender, EventArgs e)
        {
            ToolTableZoomInOut(-10);
        }

        private void ToolTableZoomIn_Click(object sender, EventArgs e)
        {
            ToolTableZoomInOut(10);
        }

        /// <summary>
        /// Shifts the tracker bar by the given number of percent points, for example from 100 to
        /// 110 or 90. No clamping happens here; ToolTableTrackerBar_ValueChanged clamps bar values
        /// to the zoom list's range.
        /// </summary>
        private void ToolTableZoomInOut(int zoomPercent)
        {
            int nZoomIdx = ToolTableTrackerBar.BarControl.Value + zoomPercent;
            ToolTableTrackerBar.BarControl.InValue = nZoomIdx;
        }

        /// <summary>
        /// Prepares a right-click before the context menu opens on MouseUp. It closes an open text
        /// editor, moves the active cell to the clicked cell when the selection is at most one
        /// cell, and records in m_nRDownCol the column whose header was right-clicked.
        /// </summary>
        private void fpSpread_MouseDown(object sender, MouseEventArgs e)
        {
            if (SpreadMain.Sheets.Count < 1) return;
            bIsColumnWidthChanged = false;
            if (TextEditor.State == EDITOR_STATE.EDITING)
            {
                TextEditor.State = EDITOR_STATE.HIDE;
                SpreadMain.Focus();
            }

            // GetCellFromPixel returns -1 for the row or column when the point is not over a cell,
            // and those cases are excluded by the check below.
            CellRange cr = SpreadMain.GetCellFromPixel(0, 0, e.X, e.Y);
            CellRange old_sel = null;
            if (SpreadMain.ActiveSheet != null)
            {
                old_sel = SpreadMain.ActiveSheet.GetSelection(0);
            }

            if (e.Button == MouseButtons.Right && cr.Row != -1 && cr.Column != -1)
            {
                if (old_sel == null || ((old_sel != null) && old_sel.RowCount == 1 && old_sel.ColumnCount == 1))
                {
                    SpreadMain.ActiveSheet.SetActiveCell(cr.Row, cr.Column);
                }
            }

            Rectangle rcColumnHeader = SpreadMain.GetColumnHeaderRectangle(0);


            if (e.Button == MouseButtons.Right && rcColumnHeader.Contains(e.Location))
            {
                // The header itself maps to no data cell, so Y is pushed down by the header height
                // to land on the column's first row. That gives the column index under the clicked
                // header.
                CellRange headerCell = SpreadMain.GetCellFromPixel(0, 0, e.X, e.Y + rcColumnHeader.Height);
                if (headerCell != null)
                {
                    // The checkbox column 0 is skipped, so m_nRDownCol keeps its previous value
                    // and the hand cursor is not shown.
                    if (headerCell.Column == 0)
                    {
                        return;
                    }
                    m_nRDownCol = headerCell.Column;
                }
                else
                    m_nRDownCol = -1;

                if (m_nRDownCol > 0)
                {
                    SpreadMain.SetCursor(CursorType.Normal, Cursors.Hand);
                }
            }
        }

        /// <summary>
        /// Finishes mouse clicks on the spread. A left click in column 0 toggles that row's
        /// checkbox, and a left click in the column-0 header toggles every row. A right click
        /// selects the row, column or cell under the pointer, stores nRowIdx and nColumnIdx, and
        /// opens the matching context menu. Exceptions are only logged.
        /// </summary>
        private void fpSpread_MouseUp(object sender, MouseEventArgs e)
        {
            if (SpreadMain.Sheets.Count < 1) return;
            // A right-button press recorded on a column header in fpSpread_MouseDown is passed to
            // View.On_RButtonUp. m_nRDownCol is reset to -1 after every release so it never
            // carries over to the next click.
            if (m_nRDownCol > 0 && e.Button == MouseButtons.Right)
            {
                View.On_RButtonUp(sender, e);
            }
            m_nRDownCol = -1;
            SpreadMain.SetCursor(CursorType.Normal, spreadNormalCursor);

            try
            {
                Rectangle bounds = new Rectangle();

                if (e.Button == MouseButtons.Left)
                {
                    CellRange CurrTabCellRange = SpreadMain.ActiveSheet.GetSelection(0);

                    CellRange cr = SpreadMain.GetCellFromPixel(0, 0, e.X, e.Y);

                    if (cr.Column == 0 && cr.ColumnCount == 1 && cr.RowCount == 1)
                    {
                        bool newCheckState = SpreadMain.Sheets[0].GetValue(cr.Row, 0) == null ? false : (bool)SpreadMain.Sheets[0].GetValue(cr.Row, 0);

                        // The undo action for this one cell is recorded before the value is
                        // flipped.
                        Document.m_itiTable.AddAction(cr.Row, cr.Column);

                        // newCheckState holds the value before the flip, and the cell receives its
                        // negation. A null counts as unchecked. The (bool) cast throws on a
                        // non-bool value, and the catch at the end only logs it.
                        SpreadMain.Sheets[0].SetValue(cr.Row, 0, !newCheckState);

                        if (!(SpreadMain.Sheets[0].Cells[cr.Row, 0].CellType is CustomCheckCellType))
                        {
                            SpreadMain.Sheets[0].Cells[cr.Row, 0].CellType = new CustomCheckCellType();
                        }

                        // Only the first ItiTableLink or ItiLabelTable found at the top level gets
                        // BeginRow reassigned and is invalidated, then the outer loop stops.
                        // Inside a group the break exits only the group loop, so scanning goes on
                        // with the next top-level object.
                        foreach (ItiDrawObject itiObj in Document.m_listObjects)
                        {
                            if (itiObj is ItiTableLink)
                            {
                                ItiTableLink table = itiObj as ItiTableLink;
                                int row = table.BeginRow;
                                table.BeginRow = row;
                                table.Invalidate();
                                break;
                            }
                            else if (itiObj is ItiLabelTable)
                            {
                                ItiLabelTable table = itiObj as ItiLabelTable;
                                int row = table.BeginRow;
                                table.BeginRow = row;
                                table.Invalidate();
                                break;
                            }
                            else if (itiObj is ItiGroup)
                            {
                                foreach (ItiDrawObject tempObj in (itiObj as ItiGroup).m_listGroupObject)
                                {
                                    if (tempObj is ItiTableLink)
                                    {
                                        ItiTableLink table = tempObj as ItiTableLink;
                                        int row = table.BeginRow;
                                        table.BeginRow = row;
                                        table.Invalidate();
                                        break;
                                    }
                                    else if (tempObj is ItiLabelTable)
                                    {
                                        ItiLabelTable table = tempObj as ItiLabelTable;
                                        int row = table.BeginRow;
                                        table.BeginRow = row;
                                        table.Invalidate();
                                        break;
                                    }
                                }
                            }
                        }

                        FormulaRefresh();
                    }


                    // Goes on only when the selection is the whole of column 0, with Row and
                    // RowCount both -1. Any other selection, or none, clears the width flag and
                    // stops here.
                    if (CurrTabCellRange == null || CurrTabCellRange.Row != -1 || CurrTabCellRange.RowCount != -1 ||
                        CurrTabCellRange.Column != 0 || CurrTabCellRange.ColumnCount != 1)
                    {
                        bIsColumnWidthChanged = false;
                        return;
                    }

                    // A drag that resized a column sets bIsColumnWidthChanged. That click must not
                    // toggle the checkboxes, so it only resets the flag.
                    if (bIsColumnWidthChanged == true)
                    {
                        bIsColumnWidthChanged = false;
                        return;
                    }


                    //Labels
                    int nLeft = SpreadMain.GetRowHeaderRectangle(0).Right;
                    int nTop = 0;
                    // The header hit area is column 0's width scaled by the zoom, minus 4 pixels,
                    // starting at the right edge of the row header. A width of 40 at zoom 1.5
                    // gives 56 pixels.
                    int nWidth = Convert.ToInt32(SpreadMain.Sheets[0].GetColumnWidth(0) * SpreadMain.ActiveSheet.ZoomFactor) - 4;
                    int nHeight = SpreadMain.GetColumnHeaderRectangle(0).Height;
                    bounds = new Rectangle(nLeft, nTop, nWidth, nHeight);

                    if (bounds.Contains(e.Location))
                    {
                        // Every row is set to the opposite of row 0's value. If row 0 is checked,
                        // all rows become unchecked, whatever their own states were. A null in row
                        // 0 counts as unchecked.
                        bool bHitChecked = SpreadMain.ActiveSheet.GetValue(0, 0) == null ? false : (bool)SpreadMain.ActiveSheet.GetValue(0, 0);
                        Document.m_itiTable.AddAction(new CellRange(0, 0, SpreadMain.ActiveSheet.RowCount, 1));

                        for (int i = 0; i < SpreadMain.ActiveSheet.RowCount; ++i)
                        {
                            SpreadMain.ActiveSheet.SetValue(i, 0, !bHitChecked);
                        }

                        RefreshObjects(false);
                    }

                    bIsColumnWidthChanged = false;

                    return;
                }
                else
                {
                    bIsColumnWidthChanged = false;
                }

                if (e.Button != MouseButtons.Right)
                    return;
                // Both indices are reset so a menu opened from one area never sees a row or column
                // left over from an earlier click.
                nRowIdx = nColumnIdx = -1;

                //Rows
                bounds = SpreadMain.GetRowHeaderRectangle(0);
                CellRange selRange = SpreadMain.ActiveSheet.GetSelection(0);
                if (bounds.Contains(e.Location))
                {
                    // X is shifted by the row header width so the point lands on the first data
                    // column of the clicked row.
                    CellRange rowCell = SpreadMain.GetCellFromPixel(0, 0, e.X + bounds.Width, e.Y);
                    if (rowCell != null)
                    {
                        nRowIdx = rowCell.Row;
                    }
                    else
                    {
                        nRowIdx = -1;
                    }
                    // The clicked row replaces the selection unless a selection of whole rows
                    // covering more than one row already exists. In that case the menu acts on the
                    // existing multi-row selection.
                    if (selRange == null || (selRange == null || selRange.Column != -1 || selRange.ColumnCount != -1 || (selRange.RowCount <= 1)))
                    {
                        if (nRowIdx >= 0)
                        {
                            SpreadMain.ActiveSheet.ClearSelection();
                            SpreadMain.ActiveSheet.SetActiveCell(rowCell.Row, 1);
                            SpreadMain.ActiveSheet.AddSelection(nRowIdx, -1, 1, -1);
                        }
                    }
                    contextTableRow.Show(((Control)sender).PointToScreen(e.Location));
                    return;
                }


                //Columns
                bounds = SpreadMain.GetColumnHeaderRectangle(0);

                if (bounds.Contains(e.Location))
                {
                    CellRange columnCell = SpreadMain.GetCellFromPixel(0, 0, e.X, e.Y + bounds.Height);

                    if (columnCell != null)
                    {
                        // Right-clicking the checkbox column header shows no menu unless a
                        // selection of whole columns other than just column 0 exists.
                        if (columnCell.Column == 0 && columnCell.ColumnCount == 1)
                        {
                            CellRange selRange2 = SpreadMain.ActiveSheet.GetSelection(0);
                            if (selRange2 == null || selRange2.Row != -1 || selRange2.RowCount != -1 || (selRange2.Column == 0 && selRange2.ColumnCount == 1))
                            {
                                return;
                            }                            
                        }
                        nColumnIdx = columnCell.Column;
                    }
                    else
                    {
                        nColumnIdx = -1;
                    }

                    // The clicked column replaces the selection when there is no selection, or
                    // when the current one is not a run of more than one whole column and the
                    // clicked column is 1 or greater.
                    if (
                        (selRange == null)
                        || ((selRange == null || selRange.Row != -1 || selRange.RowCount != -1 || selRange.ColumnCount <= 1)
                        && nColumnIdx >= 1)
                        )
                    {
                        SpreadMain.ActiveSheet.ClearSelection();
                        SpreadMain.ActiveSheet.SetActiveCell(0, columnCell.Column);
                        SpreadMain.ActiveSheet.AddSelection(-1, nColumnIdx, -1, 1);
                    }

                    contextTableColumn.Show(((Control)sender).PointToScreen(e.Location));
                    return;
                }


                //Bodies
                CellRange bodyCr = SpreadMain.GetCellFromPixel(0, 0, e.X, e.Y);
                if (bodyCr != null)
                {
                    if (bodyCr.Column < 0 || bodyCr.Row < 0)
                        return;
                    // A right click inside the current selection keeps it, so the cell menu acts
                    // on all selected cells. Outside it, the clicked cell is added as a one-cell
                    // selection.
                    if (selRange == null || !selRange.Contains(bodyCr.Row, bodyCr.Column))
                    {
                        SpreadMain.ActiveSheet.SetActiveCell(bodyCr.Row, bodyCr.Column);
                        SpreadMain.ActiveSheet.AddSelection(bodyCr.Row, bodyCr.Column, 1, 1);
                    }
                    nColumnIdx = bodyCr.Column;
                    nRowIdx = bodyCr.Row;
                    contextTableCell.Show(((Control)sender).PointToScreen(e.Location));
                    return;
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

		/// <summary>
		/// On a double-click in a CustomCellType cell, puts the cell's text into that cell type's
		/// edit control, creating the control first if needed. A double-click in column 0 makes
		/// sure the cell is a CustomCheckCellType.
		/// </summary>
		private void fp_CellDoubleClick(object sender, CellClickEventArgs e)
		{
            if(SpreadMain.Sheets[0].ActiveCell.CellType is CustomCellType)
            {
                CustomCellType ccType = SpreadMain.Sheets[0].ActiveCell.CellType as CustomCellType;
                string strText = SpreadMain.Sheets[0].ActiveCell.Text;
                // For text longer than 2 characters, the text finally used is the raw Text when
                // Value is a string, and otherwise Text with commas removed, so a value shown as
                // "1,234" is edited as "1234". Shorter text is kept as it is.
                if (strText.Length > 2)
                {
                    strText = strText.Substring(1, strText.Length - 2).Replace(",", "");
                    object value = SpreadMain.Sheets[0].ActiveCell.Value;
                    if (value is string)
                    {
                        strText = SpreadMain.Sheets[0].ActiveCell.Text;
                    }
                    else
                        strText = SpreadMain.Sheets[0].ActiveCell.Text.Replace(",", "");
                }
                // CR characters are removed, then each LF becomes CRLF, so both "a\nb" and
                // "a\r\nb" end up as "a\r\nb" in the edit control.
                strText = strText.Replace("\r", "");
                strText = strText.Replace("\n", "\r\n");
                if (ccType.editControl == null)
                    ccType.CreateEditControl();
                if (ccType.editControl != null)
                {
                    ccType.editControl.Text = strText;
                }
            }
            else if (e.Column == 0 && e.Row < SpreadMain.Sheets[0].Rows.Count)
            {
                if(!(SpreadMain.Sheets[0].Cells[e.Row, 0].CellType is CustomCheckCellType))
                {
                    SpreadMain.Sheets[0].Cells[e.Row, 0].CellType = new CustomCheckCellType();
                }
            }
		}

		/// <summary>
		/// Passes every key to the table. It then handles Ctrl+Z as undo, Ctrl+Shift+Z as redo, and
		/// Ctrl+V/X/C through the context-menu paste, cut and copy handlers. It marks these keys
		/// handled so the spread does not process them again.
		/// </summary>
		private void fpSpread_KeyDown(object sender, KeyEventArgs e)
		{
			// IsLoading is raised for the length of the key handling. The early returns below
			// leave it true, and ToolTableTrackerBar_ValueChanged checks it.
			IsLoading = true;
			if ( Document == null || Document.m_itiTable == null) return;
            if (SpreadMain.Sheets.Count < 1) return;        

            SpreadMain.ActiveSheet.GetSelection(0);

            Document.m_itiTable.KeyDown(e);
            
            if (e.Control)
            {
                // Masking out Control and Shift lets Ctrl+Z and Ctrl+Shift+Z both match Keys.Z.
                // e.Shift then chooses between redo and undo.
                switch (e.KeyData & (~Keys.Control) & (~Keys.Shift))
                {
                    case Keys.Z:	// Undo
                        if (e.Shift == true)
                        {
                            Document.m_itiTable.Redo();
                            if (Document.BackgroundImage != null)
                                ItiApp.MainFrame._iti6document.IsModified = true;
                        }
                        else
                        {
                            Document.m_itiTable.Undo();
                            if (Document.BackgroundImage != null)
                                ItiApp.MainFrame._iti6document.IsModified = true;
                        }
                        // Both undo and redo can change cell values, so the linked drawing objects
                        // are refreshed afterwards.
                        RefreshObjects(false);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        bIsTablePanelFocused = true;
                        break;
                    case Keys.Y:
                        break;
                    case Keys.V:	// Paste
                        contextCellPaste_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.X:	// Cut
                        contextCellCut_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.C:	// Copy
                        contextCellCopy_Click(sender, e);
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.W:
                        break;
                    default:
                        break;
                }
            }

			IsLoading = false;
		}

		/// <summary>
		/// F2 is marked as an input key so the spread gets it. It fills the edit control of a
		/// CustomCellType cell the same way as a double-click, but only if that control already
		/// exists, and then starts editing. Delete clears the selected cells through the
		/// context-menu handler.
		/// </summary>
		private void fpSpread_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
            if (SpreadMain.Sheets.Count < 1) return;
			if (e.KeyData == Keys.F2)
			{
                if (SpreadMain.Sheets.Count < 1) return;
                e.IsInputKey = true;
                if (SpreadMain.Sheets[0].ActiveCell.CellType is CustomCellType)
                {
                    CustomCellType ccType = SpreadMain.Sheets[0].ActiveCell.CellType as CustomCellType;
                    string strText = SpreadMain.Sheets[0].ActiveCell.Text;
                    if (strText.Length > 2)
                    {
                        strText = strText.Substring(1, strText.Length - 2).Replace(",", "");
                        object value = SpreadMain.Sheets[0].ActiveCell.Value;
                        if (value is string)
                        {
                            strText = SpreadMain.Sheets[0].ActiveCell.Text;
                        }
                        else
                            strText = SpreadMain.Sheets[0].ActiveCell.Text.Replace(",", "");
                    }
                    strText = strText.Replace("\r", "");
                    strText = strText.Replace("\n", "\r\n");
                    if (ccType.editControl != null)
                        ccType.editControl.Text = strText;
                }
                SpreadMain.StartCellEditing(new EventArgs(), false);
            }
            if (e.KeyData == Keys.Delete)
            {
                contextCellClear_Click(sender, e);
            }
		}

        /// <summary>
        /// Copies recalculated formula results from the formula sheet into each changed cell's
        /// ItiRect. It walks every cell of the changed range, so Row 2 with RowCount 3 covers rows
        /// 2 to 4. Only rects whose TextMode is Formula are written.
        /// </summary>
        private void fpSheetFormula_CellChanged(object sender, SheetViewEventArgs e)
        {
            if (e.Row < 0 || e.Column < 0)
            {
                return;
            }
            if (ItiApp.MainFrame == null || Document == null)
            {
                return;
            }

            // In command-line processing the formula sheet comes from ItiApp instead of the main
            // window. If there is none, no rect is updated.
            SheetView sheetForFormula = ItiApp.IsProcessCommandLine == false ? ItiApp.MainFrame.SheetForFormula : ItiApp.fpSheetForFormula;

            if (sheetForFormula == null)
            {
                return;
            }

            string result = "";
            double nNumerical = 0;
            string strIsExistsFormula = "";

            for (int i = e.Row; i < e.Row + e.RowCount; i++)
            {
                for (int j = e.Column; j < e.Column + e.ColumnCount; j++)
                {
                    ItiRect itiRect = Document.GetCellRect(i, j);

                    if (itiRect != null)
                    {
                        result = Convert.ToString(sheetForFormula.GetValue(i, j));

                        ItiRectTextMode textMode = itiRect.TextMode;

                        if (textMode == ItiRectTextMode.Formula)
                        {
                            strIsExistsFormula = Convert.ToString(sheetForFormula.GetFormula(i, j));

                            // A formula without "&" is treated as numeric. A nonzero result whose
                            // size is at most 0.0001 has 1 added in the direction of its sign. The
                            // round-trip string of that value, which starts with a single digit,
                            // then has that digit replaced by 0.
                            if (strIsExistsFormula.IndexOf("&") < 0)
                            {
                                double.TryParse((sheetForFormula.GetValue(i, j) as string), out nNumerical);
                                if (nNumerical != 0 && Math.Abs(nNumerical) <= Math.Pow(10, -4))
                                {
                                    // Example: 0.00005 becomes 1.00005 and is written "1.00005",
                                    // then "0.00005". For -0.00005 it becomes -1.00005, written
                                    // "-1.00005", then "-0.00005". This gives a plain decimal
                                    // string in place of exponent form.
                                    nNumerical = nNumerical + 1 * Math.Abs(nNumerical) / nNumerical;

                                    result = nNumerical.ToString("r");
                                    if (nNumerical > 0)
                                        result = "0" + result.Substring(1, result.Length - 1);
                                    else
                                        result = result[0] + "0" + result.Substring(2, result.Length - 2);
                                }
                            }

                            result = result.Replace("^ú^", "\"");
                            itiRect.m_strNumerical = result;


                            // A result starting with '#' and ending in '!' or '?' has the form of
                            // a spreadsheet error value. When the formula text is not empty the
                            // cell is skipped and keeps the m_strNumerical set just above.
                            if (result.Length > 0 && result[0] == '#')
                            {
                                if (result[result.Length - 1] == '!' || result[result.Length - 1] == '?')
                                {
                                    if (strIsExistsFormula != "")
                                    {
                                        continue;
                                    }
                                    {
                                        itiRect.m_strNumerical = "";
                                        itiRect.TextFormat = itiRect.UnifiedTextFormat(itiRect.m_strNumerical);
                                        
                                        itiRect.Invalidate();
                                        continue;
                                    }
                                }
                            }

                            // If RemoveFormatNumber accepts the text, MakeFormatNumber formats it.
                            // Otherwise the value becomes "0", or the result followed by "@@@"
                            // when the formula has an "&" after its first character, and it is
                            // then formatted. An empty formatting result throws out of the
                            // handler.
                            if (Evsavo.Objects.ItiRect.RemoveFormatNumber(ref itiRect.m_strNumerical,
                                ItiApp.IsNumeric(itiRect.m_strNumerical, true)))
                            {
                                if (itiRect.MakeFormatNumber() == "")
                                {
                                    throw new Exception();
                                }
                            }
                            else
                            {
                                itiRect.m_strNumerical = "0";
                                if (strIsExistsFormula.IndexOf("&") > 0)
                                {
                                    itiRect.m_strNumerical = result + "@@@";
                                }
                                if (itiRect.MakeFormatNumber() == "")
                                {
                                    throw new Exception();
                                }
                                
                            }
                        }
                    }
                }
            }
        }
    }//end of class MainFrame
}//end of namespace Evsavo
