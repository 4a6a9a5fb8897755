/*
 * Manages a grid of equal cells (m_nNumRows by m_nNumColumns) drawn as one object. Every cell
 * holds the same layout of rects, checks, shapes and images, stored flat in four lists, cell by
 * cell, with a fixed count per cell. Setting State to EDITING exposes the focus cell's objects as
 * ordinary document objects for editing. Setting State back to NORMAL turns them into
 * cell-relative templates, removes them from the document and rebuilds every cell from them.
 * BeginRow then binds the cells, in list order, to successive spreadsheet rows whose column 0 is
 * true and mirrors rect text into a formula sheet; Region, Clone and Draw carry all child lists
 * along with the table.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Evsavo.Objects
{
    [Serializable]
    partial class ItiLabelTable : ItiDrawObject
    {
        /// <summary>
        /// Draw paints CREATING as a single yellow box with a red border and paints the other
        /// states as a grid. Only EDITING also highlights the focus cell. The State setter stores
        /// only NORMAL or EDITING, so CREATING appears in _state only through a direct assignment
        /// such as the one in Clone.
        /// </summary>
        public enum ItiLabelTableState
        {
            CREATING,
            NORMAL,
            EDITING
        }
        /// <summary>
        /// NOTSELECTED has the same value as NONE, so both names compare equal. The State setter
        /// writes EDITING on entering edit mode and NONE on leaving it.
        /// </summary>
        public enum ItiLabelSel
        {
            NONE,
            SELECTED,
            EDITING,
            NOTSELECTED = NONE,
        }
        /// <summary>
        /// These are the gaps between columns (m_hMargin) and rows (m_vMargin) in document units.
        /// Each cell is (table size - margin * (count - 1)) / count. For example, width 300 with 3
        /// columns and m_hMargin 15 gives cells 90 wide starting at offsets 0, 105 and 210.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public float m_vMargin = 0.0f;
        [OptionalField(VersionAdded = 6)] public float m_hMargin = 0.0f;
        /// <summary>
        /// Because of NonSerialized, this field holds 0 after loading rather than the value it had
        /// when saved.
        /// </summary>
        [NonSerialized] public int m_nSaveLimit = 0;
        /// <summary>
        /// A file saved without this field loads with 0, which is NONE.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public ItiLabelSel SelState;
        /// <summary>
        /// This is the backing field for State. Clone, Draw and BeginRow read or write it directly,
        /// which bypasses the setter's side effects. A file saved without it loads with 0, which is
        /// CREATING.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public ItiLabelTableState _state;
        /// <summary>
        /// Switching into EDITING copies the focus cell's objects out for editing. Any other value
        /// settles on NORMAL and, when this table is the registered edit table, rebuilds all cells
        /// from the edited copies.
        /// </summary>
        public ItiLabelTableState State
        {
            get
            {
                return _state;
            }
            set
            {
                // '편집 시작' 으로 바꿀 때, 드래그로 선택한 표를 보관합니다.
                if (_state != ItiLabelTableState.EDITING
                    && value == ItiLabelTableState.EDITING)
                {
                    // Entering edit mode needs a focus cell. Without one, the call only logs the
                    // problem and leaves the table NORMAL, and no list is touched.
                    if (this.ForcedColIdx == -1 || this.ForcedRowIdx == -1)
                    {
                        ItiApp.WriteBJYLogFile("There is no the focus cell.");
                        _state = ItiLabelTableState.NORMAL;
                        return;
                    }
                    // The edit lists are emptied first so objects left over from an earlier edit
                    // are not mixed into this one.
                    this.NewCellRects.Clear();
                    this.NewCellChecks.Clear();
                    this.NewCellImages.Clear();
                    this.NewCellShapes.Clear();

                    // NewCellRects 를 채웁니다.
                    // 아래의 이중 for 문의 전제 조건은 다음의 셀 동일 성질입니다.
                    // - rect, check, shape 의 글자 크기가 동일
                    // - rect, check, shape 의 위치가 상대 위치로 동일 (각각 다른 물건이라 위치만 같다는 의미)
                    int rectsPerCell = this.m_listRects.Count / (this.m_nNumRows * this.m_nNumColumns);
                    // The integer division truncates. If the list holds fewer rects than there are
                    // cells, the count per cell is 0 and no rect is copied out.
                    if (rectsPerCell > 0)
                    {
                        // Example: 2 rows, 3 columns and 12 rects give rectsPerCell 2; focus cell row
                        // 1, column 2 is cell 5, so rects 10 and 11 are taken. They stay in
                        // m_listRects and are also added to the document's object list so they can
                        // be edited there as ordinary objects; Draw skips them inside the table so
                        // they are not drawn twice.
                        for (int idx = (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx) * rectsPerCell; idx < (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx + 1) * rectsPerCell; idx++)
                        {
                            NewCellRects.Add(this.m_listRects[idx]);
                            this.m_pDocument.m_listObjects.Add(this.m_listRects[idx]);
                        }
                    }
                    // Checks use the same cell-major slicing as rects, with their own count per
                    // cell.
                    int checksPerCell = this.m_listChecks.Count / (this.m_nNumRows * this.m_nNumColumns);
                    if (checksPerCell > 0)
                    {
                        for (int idx = (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx) * checksPerCell; idx < (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx + 1) * checksPerCell; idx++)
                        {
                            NewCellChecks.Add(this.m_listChecks[idx]);
                            this.m_pDocument.m_listObjects.Add(this.m_listChecks[idx]);
                        }
                    }
                    // Shapes are sliced the same way. Each slice object also goes into the
                    // document list so it can be edited there.
                    int shapeCnt = this.m_listShapes.Count / (this.m_nNumRows * this.m_nNumColumns);
                    if (shapeCnt > 0)
                    {
                        for (int idx = (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx) * shapeCnt; idx < (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx + 1) * shapeCnt; idx++)
                        {
                            NewCellShapes.Add(this.m_listShapes[idx]);
                            this.m_pDocument.m_listObjects.Add(this.m_listShapes[idx]);
                        }
                    }
                    // Images are sliced the same way as the other kinds.
                    int imageCnt = this.m_listImages.Count / (this.m_nNumRows * this.m_nNumColumns);
                    if (imageCnt > 0)
                    {
                        for (int idx = (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx) * imageCnt; idx < (this.ForcedRowIdx * this.m_nNumColumns + this.ForcedColIdx + 1) * imageCnt; idx++)
                        {
                            NewCellImages.Add(this.m_listImages[idx]);
                            this.m_pDocument.m_listObjects.Add(this.m_listImages[idx]);
                        }
                    }
                    // Registering this table in MainFrame.ForcedEdit_LabelTable matters because
                    // the NORMAL branch rebuilds cells only for the table registered there. _state
                    // is set only after all four edit lists are filled.
                    this.m_bIsSelecting = true;
                    ItiApp.MainFrame.ForcedEdit_LabelTable = this;
                    _state = value;
                    this.SelState = ItiLabelSel.EDITING;
                }
                else if (value != ItiLabelTableState.EDITING)
                {
                    // Any value other than EDITING, CREATING included, ends as NORMAL. Setting
                    // NORMAL again also runs the rebuild below while a focus cell is still set
                    // and ForcedEdit_LabelTable is still this table.
                    _state = ItiLabelTableState.NORMAL;
                    this.SelState = ItiLabelSel.NONE;

                    // In command-line processing there is no main frame, so only the state reset
                    // happens and no rebuild is done.
                    if (ItiApp.IsProcessCommandLine)
                    {
                        return;
                    }
                    // The rebuild runs only for the registered edit table with a valid focus cell.
                    // Otherwise the child lists stay exactly as they are.
                    if (ItiApp.MainFrame.ForcedEdit_LabelTable != this || this.ForcedColIdx < 0 || this.ForcedRowIdx < 0)
                    {
                        return;
                    }

                    // Clearing drops every cell's objects from the child lists. The edited objects
                    // survive only in the NewCell lists, and they become the templates that every
                    // cell, the focus cell included, is cloned from below.
                    this.m_listRects.Clear();
                    this.m_listChecks.Clear();
                    this.m_listShapes.Clear();
                    this.m_listImages.Clear();

                    // Example: with Left 100, Top 50, size 300x200, 3 columns, 2 rows, m_hMargin
                    // 15 and m_vMargin 10, each cell is 90x95. Focus cell row 1, column 2 then
                    // gets origin (100 + 2*105, 50 + 1*105) = (310, 155).
                    SizeF cellSize = new SizeF(((this._Position.Width) - (m_hMargin * (m_nNumColumns - 1))) / (float)this.m_nNumColumns, ((this._Position.Height) - (m_vMargin * (m_nNumRows - 1))) / (float)this.m_nNumRows);
                    PointF origin = new PointF(this._Position.Left + ForcedColIdx * (cellSize.Width + m_hMargin), this._Position.Top + ForcedRowIdx * (cellSize.Height + m_vMargin));

                    // Each edited rect is shifted by the origin, so a rect at (330, 170) becomes
                    // (20, 15). Its document entry is then found by ID and removed. The break
                    // removes only the first match and also stops the foreach right after the list
                    // changes, before it would step past the removed entry.
                    foreach (ItiRect r in NewCellRects)
                    {
                        // 표내 win 좌표가 됩니다.(표 _Position.Top/Left 기준점으로)
                        r.Region = new RectangleF(new PointF(r.Region.Left - origin.X, r.Region.Top - origin.Y), r.Region.Size);
                        foreach (ItiDrawObject drawObject in this.m_pDocument.m_listObjects)
                        {
                            if (drawObject.ID == r.ID)
                            {
                                this.m_pDocument.m_listObjects.Remove(drawObject);
                                break;
                            }
                        }
                    }
                    // Checks, and the shapes and images below, go through the same conversion to
                    // cell offsets and the same removal from the document list as rects.
                    foreach (ItiCheck r in NewCellChecks)
                    {
                        r.Region = new RectangleF(new PointF(r.Region.Left - origin.X, r.Region.Top - origin.Y), r.Region.Size);
                        foreach (ItiDrawObject drawObject in this.m_pDocument.m_listObjects)
                        {
                            if (drawObject.ID == r.ID)
                            {
                                this.m_pDocument.m_listObjects.Remove(drawObject);
                                break;
                            }
                        }
                    }
                    foreach (ItiShape r in NewCellShapes)
                    {
                        r.Region = new RectangleF(new PointF(r.Region.Left - origin.X, r.Region.Top - origin.Y), r.Region.Size);
                        foreach (ItiDrawObject drawObject in this.m_pDocument.m_listObjects)
                        {
                            if (drawObject.ID == r.ID)
                            {
                                this.m_pDocument.m_listObjects.Remove(drawObject);
                                break;
                            }
                        }
                    }
                    foreach (ItiImage r in NewCellImages)
                    {
                        r.Region = new RectangleF(new PointF(r.Region.Left - origin.X, r.Region.Top - origin.Y), r.Region.Size);
                        foreach (ItiDrawObject drawObject in this.m_pDocument.m_listObjects)
                        {
                            if (drawObject.ID == r.ID)
                            {
                                this.m_pDocument.m_listObjects.Remove(drawObject);
                                break;
                            }
                        }
                    }
                    #region NewObject To List
                    // Cells are visited row by row and left to right, and every template rect is
                    // cloned into each one. The result is the cell-major order the State setter
                    // and BeginRow rely on: cell k = row * columns + col owns indices k * perCell
                    // up to (k + 1) * perCell - 1. With the numbers above, offset (20, 15) in cell
                    // (1, 2) lands at (330, 170).
                    ItiRect r1 = null;
                    for (int row = 0; row < this.m_nNumRows; row++)
                    {
                        for (int col = 0; col < this.m_nNumColumns; col++)
                        {
                            foreach (ItiRect r in NewCellRects)
                            {
                                // r1 은 새로운 개체이므로 ID, CELL_LABEL(?) 을 제테로 정해야 합니다.
                                r1 = (ItiRect)r.Clone();
                                // 전체 win 좌표 계산
                                r1.Region = new RectangleF(this._Position.X + col * (cellSize.Width + m_hMargin) + r.Region.Left,
                                    this._Position.Y + row * (cellSize.Height + m_vMargin) + r.Region.Top,
                                    r.Region.Width, r.Region.Height);
                                this.m_listRects.Add(r1);
                            }
                        }
                    }
                    // Check clones are laid out per cell in the same order as rects.
                    ItiCheck r2 = null;
                    for (int row = 0; row < this.m_nNumRows; row++)
                    {
                        for (int col = 0; col < this.m_nNumColumns; col++)
                        {
                            foreach (ItiCheck r in NewCellChecks)
                            {
                                r2 = (ItiCheck)r.Clone();
                                r2.Region = new RectangleF(this._Position.X + col * (cellSize.Width + m_hMargin) + r.Region.Left,
                                        this._Position.Y + row * (cellSize.Height + m_vMargin) + r.Region.Top, r.Region.Width, r.Region.Height);
                                this.m_listChecks.Add(r2);
                            }
                        }
                    }
                    // Shape clones are laid out per cell in the same order.
                    ItiShape r3 = null;
                    for (int row = 0; row < this.m_nNumRows; row++)
                    {
                        for (int col = 0; col < this.m_nNumColumns; col++)
                        {
                            foreach (ItiShape r in NewCellShapes)
                            {
                                r3 = (ItiShape)r.Clone();
                                r3.Region = new RectangleF((this._Position.X + col * (cellSize.Width + m_hMargin)) + r.Region.Left,
                                    (this._Position.Y + row * (cellSize.Height + m_vMargin)) + r.Region.Top,
                                    r.Region.Width, r.Region.Height);
                                this.m_listShapes.Add(r3);
                            }
                        }
                    }
                    // Image clones are laid out per cell in the same order.
                    ItiImage r4 = null;
                    for (int row = 0; row < this.m_nNumRows; row++)
                    {
                        for (int col = 0; col < this.m_nNumColumns; col++)
                        {
                            foreach (ItiImage r in NewCellImages)
                            {
                                r4 = (ItiImage)r.Clone();
                                r4.Region = new RectangleF(this._Position.X + col * (cellSize.Width + m_hMargin) + r.Region.Left,
                                    this._Position.Y + row * (cellSize.Height + m_vMargin) + r.Region.Top,
                                    r.Region.Width, r.Region.Height);
                                this.m_listImages.Add(r4);
                            }
                        }
                    }
                    #endregion NewObject To List

                    // Assigning BeginRow to itself reruns the data binding on the freshly cloned
                    // rects and checks. That replaces their linked text with sheet values and
                    // renumbers every child through AssignCellLabel.
                    m_bIsSelecting = false;
                    this.BeginRow = this.BeginRow;

                    // Clearing the edit lists, resetting the focus to -1 and unregistering the
                    // table make a later NORMAL assignment stop at the registration check without
                    // rebuilding again.
                    NewCellRects.Clear();
                    NewCellChecks.Clear();
                    NewCellImages.Clear();
                    NewCellShapes.Clear();
                    this.ForcedColIdx = -1;
                    this.ForcedRowIdx = -1;
                    ItiApp.MainFrame.ForcedEdit_LabelTable = null;
                }
            }
        }
        /// <summary>
        /// This is the first spreadsheet row that the binding in BeginRow considers for the first
        /// cell.
        /// </summary>
        private int _nBeginRow;
        /// <summary>
        /// Binds cells to sheet rows starting at the stored row. Two passes run, one for rects and
        /// one for checks; each fills cells in list order from rows whose column 0 is true and
        /// blanks cells past the end of the sheet.
        /// </summary>
        public int BeginRow
        {
            get { return _nBeginRow; }
            set
            {
                int i;
                ItiRect r = null;
                ItiCheck r1 = null;
                if (!ItiApp.IsProcessCommandLine)
                {
                    // Only the upper end is clamped, to the last row of the active sheet. With 40
                    // rows, a value of 100 becomes 39; with no rows, the result is -1.
                    _nBeginRow = Math.Min(ItiApp.MainFrame.GetSpread().ActiveSheet.Rows.Count - 1, value);
                }
                else
                {
                    _nBeginRow = Math.Min(ItiApp.fpSpread.ActiveSheet.Rows.Count - 1, value);
                }
                ItiApp.m_nBeginRow = _nBeginRow;
                string val;
                // The per-cell counts use the same truncating division as the State setter. The
                // early return below happens before the try, so AssignCellLabel in the finally
                // block is not reached on that path.
                int rectsPerCell = this.m_listRects.Count / (this.m_nNumColumns * this.m_nNumRows);
                int checksPerCell = this.m_listChecks.Count / (this.m_nNumColumns * this.m_nNumRows);
                if (this.m_pDocument == null || this.m_pDocument.m_itiTable == null)
                {
                    return;
                }
                // FarPoint의 cell 개수를 받는 것으로 변경 화일 저장시 길이 초과로 오류 발생 방지
                FarPoint.Win.Spread.SheetView sheet = (!ItiApp.IsProcessCommandLine) ? ItiApp.MainFrame.GetSpread().Sheets[0] : ItiApp.fpSpread.Sheets[0];
                FarPoint.Win.Spread.SheetView formulaSheet = (!ItiApp.IsProcessCommandLine) ? ItiApp.MainFrame.SheetForFormula : ItiApp.fpSheetForFormula;
                // The column and row counts are read once from the first sheet. Later, a field
                // index at or beyond the column count produces empty text instead of a read.
                int fieldCnt = sheet.ColumnCount;
                int rowCnt = sheet.RowCount;
                try
                {
                    // This value is compared with dbRow during EDITING. Only the sheet row equal
                    // to it is written into the edit copies in NewCellRects and NewCellChecks. For
                    // focus row 1, column 2 and 2 rows, it is 1 + 2*2 = 5.
                    int dbRowIndex = this.ForcedRowIdx + this.ForcedColIdx * this.m_nNumRows;
                    int dbRow = _nBeginRow;
                    int row = 0;
                    // Here row counts cells, not grid rows. A sheet row fills a cell only when
                    // column 0 is true, and other rows are skipped. Example: 6 sheet rows, start
                    // 3, row 3 true, row 4 false, row 5 true: cell 0 gets row 3, cell 1 gets row
                    // 5, cells 2 and 3 fall past the end and are blanked. Once dbRow passes rowCnt
                    // every step fills a cell, so the loop ends.
                    while (row < this.m_nNumColumns * this.m_nNumRows)
                    {
                        if (dbRow < rowCnt && sheet.GetValue(dbRow, 0) != null && (bool)sheet.GetValue(dbRow, 0))
                        {
                            // The flat index i is the slot col of the current cell. Field settings
                            // are read from m_listRects[col], the same slot in the first cell, so
                            // the first cell acts as the template for the field index, prefix and
                            // suffix, and number checks.
                            for (int col = 0; col < rectsPerCell; col++)
                            {
                                i = row * rectsPerCell + col;
                                r = this.m_listRects[i];
                                // A rect is linked only when its template's field index is above
                                // 0. Unlinked rects keep their text but still get the
                                // formula-sheet update further down.
                                if (this.m_listRects[col].TableFieldIndex > 0)
                                {
                                    r.NoLinkData = false;
                                    if (this.m_listRects[col].TableFieldIndex >= (fieldCnt))  //Excel에서 컬럼이 없을 경우
                                    {
                                        val = "";
                                    }
                                    else
                                    {
                                        val = Convert.ToString(sheet.GetValue(dbRow, this.m_listRects[col].TableFieldIndex));
                                    }
                                    if (r.Trim)
                                    {
                                        val = val.Trim();
                                    }
                                    // Prefix and suffix wrap the value only when the template asks
                                    // for them, IsTableCellNum is false for this sheet row, and
                                    // the field index is not -1.
                                    if (this.m_listRects[col].UsePreSuffix && !this.m_listRects[col].IsTableCellNum(dbRow) && this.m_listRects[col].TableFieldIndex != -1)
                                    {
                                        val = this.m_listRects[col].PrefixText + val + this.m_listRects[col].SuffixText;
                                    }
                                    // The second argument is true only for FULL. Every other state
                                    // except NONE converts toward half width.
                                    if (r.NumericConvertState != CONVERT_HALF2FULL.NONE)
                                    {
                                        val = ItiRect.ConvertNumberToHalfOrFull(val, r.NumericConvertState == CONVERT_HALF2FULL.FULL ? true : false);
                                    }
                                    // 2008-10-16 : NewLabelTable에서 각 Cell의 TableFieldIndex 값이 NULL일 경우 에러처리
                                    if (row == 0)
                                    {
                                        // The first cell's rects are the templates. They are
                                        // updated in place and keep their own object, so their
                                        // style is what the other cells are rebuilt from.
                                        r.TableRowIndex = dbRow;
                                        r.TextFormat = r.UnifiedTextFormat(val);
                                    }
                                    else
                                    {// 2008-10-16 : NewLabelTable에서 r이 null이 아니면서 NewCellRects 리스트의 row * rectsPerCell 인덱스가 r 컴포넌트가 아니면 절대 안된다!!!
                                        // For every later cell, the template is the first cell's
                                        // rect in the same slot.
                                        ItiRect r_base_use = this.m_listRects[col];
                                        if (r_base_use == null)
                                        {
                                            r.TableRowIndex = dbRow;
                                            r.TextFormat = r.UnifiedTextFormat(val);
                                        }
                                        else
                                        {
                                            // While editing, the focus cell's data row is written
                                            // to the edit copy in NewCellRects; i - row * rectsPerCell
                                            // equals col.
                                            if (_state == ItiLabelTableState.EDITING && dbRowIndex == dbRow)
                                            {
                                                r = NewCellRects[i - row * rectsPerCell];
                                                r.TableRowIndex = dbRow;
                                                r.TextFormat = r.UnifiedTextFormat(val);
                                                r.m_TableCellLabel = this.m_listRects[i].m_TableCellLabel;
                                            }
                                            else
                                            {
                                                // Outside the edit case, the cell's rect is replaced
                                                // by a fresh clone of the template that keeps only
                                                // its own region and cell label. Style changes made
                                                // on the first cell therefore reach every cell each
                                                // time BeginRow runs.
                                                RectangleF region_tmp = r.Region;
                                                r = (ItiRect)r_base_use.Clone();
                                                r.TableRowIndex = dbRow;
                                                r.Region = region_tmp;
                                                r.TextFormat = r.UnifiedTextFormat(val);
                                                r.m_TableCellLabel = this.m_listRects[i].m_TableCellLabel;
                                                m_listRects[i] = r;
                                            }
                                        }
                                    }
                                }
                                // Text is read back from r, which may be the template, an edit
                                // copy or a new clone. RemoveFormatNumber strips formatting from
                                // val through ref and reports whether the result is a number. The
                                // sheet row is the 1-based Index from AssignCellLabel minus 1, and
                                // the column is 499 for rects inside a label table, 500 otherwise.
                                val = r.Text;
                                if (val == null)
                                {
                                    val = "";
                                }
                                bool bNumber = ItiRect.RemoveFormatNumber(ref val, this.m_listRects[i].m_bIsNumber);
                                if (bNumber)
                                {
                                    formulaSheet.SetFormula(this.m_listRects[i].Index - 1, (this.m_listRects[i].IsInLabelTable ? 499 : 500), "");
                                    // 수식 제거하고 값을 설정할 수도 있으므로 반드시 해주어야 한다.
                                    formulaSheet.SetValue(this.m_listRects[i].Index - 1, (this.m_listRects[i].IsInLabelTable ? 499 : 500), val);
                                }
                                else
                                {
                                    // Non-numeric text is written as formula "0" followed by the
                                    // rect's unstripped Text as the value.
                                    formulaSheet.SetFormula(this.m_listRects[i].Index - 1, (this.m_listRects[i].IsInLabelTable ? 499 : 500), "0");
                                    formulaSheet.SetValue(this.m_listRects[i].Index - 1, (this.m_listRects[i].IsInLabelTable ? 499 : 500), this.m_listRects[i].Text);
                                }
                            }
                            // A row that fills a cell advances both counters. A skipped row
                            // advances only dbRow.
                            row++;
                            dbRow++;
                        }
                        else if (dbRow >= rowCnt)
                        {
                            // Past the sheet's end, only rects whose own field index is 1 or more
                            // are blanked. They get this row index, NoLinkData set, empty text and
                            // an empty formula-sheet cell. Unlinked rects keep their content.
                            for (int col = 0; col < rectsPerCell; col++)
                            {
                                i = row * rectsPerCell + col;
                                r = this.m_listRects[i];
                                if (r.TableFieldIndex >= 1)
                                {
                                    r.TableRowIndex = dbRow;
                                    r.NoLinkData = true;
                                    r.TextFormat = r.UnifiedTextFormat("");

                                    formulaSheet.SetFormula(r.Index - 1, (r.IsInLabelTable ? 499 : 500), "");
                                    // 수식 제거하고 값을 설정할 수도 있으므로 반드시 해주어야 한다.
                                    formulaSheet.SetValue(r.Index - 1, (r.IsInLabelTable ? 499 : 500), "");
                                }
                            }
                            row++;
                            dbRow++;
                        }
                        else
                        {
                            dbRow++;
                        }
                    }
                    // The check pass walks the same rows and cells again. It sets only the row
                    // index and NoLinkData, using the edit copies for the focus row during
                    // EDITING. Checks past the sheet's end are forced unchecked and marked as
                    // checked by the table.
                    dbRow = _nBeginRow;
                    row = 0;
                    while (row < this.m_nNumColumns * this.m_nNumRows)
                    {
                        if (dbRow < rowCnt && sheet.GetValue(dbRow, 0) != null && (bool)sheet.GetValue(dbRow, 0))
                        {
                            for (int col = 0; col < checksPerCell; col++)
                            {
                                i = row * checksPerCell + col;
                                r1 = this.m_listChecks[i];
                                if (r1.TableFieldIndex >= 1)
                                {
                                    if (_state == ItiLabelTableState.EDITING && dbRowIndex == dbRow)
                                    {
                                        r1 = NewCellChecks[i - row * checksPerCell];
                                        r1.NoLinkData = false;
                                        r1.TableRowIndex = dbRow;
                                    }
                                    else
                                    {
                                        r1.NoLinkData = false;
                                        r1.TableRowIndex = dbRow;
                                    }
                                }
                            }
                            row++;
                            dbRow++;
                        }
                        else if (dbRow >= rowCnt)
                        {
                            for (int col = 0; col < checksPerCell; col++)
                            {
                                i = row * checksPerCell + col;
                                r1 = this.m_listChecks[i];
                                if (r1.TableFieldIndex >= 1)
                                {
                                    r1.IsCheckedByTable = true;
                                    r1.IsChecked = false;
                                    r1.NoLinkData = true;
                                }
                            }
                            row++;
                            dbRow++;
                        }
                        else
                        {
                            dbRow++;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception, such as column 0 holding a non-bool value, is logged and ends
                    // binding early. Cells already processed keep their new values.
                    ItiApp.WriteBJYLogFile(e.ToString());
                }
                finally
                {
                    // Renumbering runs whether binding finished or failed, so Index values match
                    // list positions for the next call.
                    AssignCellLabel();
                }
            }
        }
        /// <summary>
        /// Both counts are divisors throughout the class, so they must stay at least 1. A zero
        /// makes the integer divisions throw.
        /// </summary>
        public int m_nNumColumns = 1;
        public int m_nNumRows = 1;
        /// <summary>
        /// Holds all cells' rects in cell-major order. The count is expected to be a multiple of
        /// the cell count, because rects beyond cells * perCell belong to no cell's slice.
        /// </summary>
        public List<ItiRect> m_listRects = new List<ItiRect>();
        /// <summary>
        /// A file saved without these fields is loaded without running field initializers, so the
        /// lists arrive as null. OnDeserialized restores only m_pDocument.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public List<ItiShape> m_listShapes = new List<ItiShape>();
        [OptionalField(VersionAdded = 6)] public List<ItiCheck> m_listChecks = new List<ItiCheck>();
        [OptionalField(VersionAdded = 6)] public List<ItiImage> m_listImages = new List<ItiImage>();
        /// <summary>
        /// A value of -1 means no focus cell. Otherwise these are zero-based grid positions.
        /// Entering EDITING tests for -1, while the rebuild tests for any negative value.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public int ForcedColIdx = -1;   // 새 객체 생성을 위해 포커스 셀 id
        [OptionalField(VersionAdded = 6)] public int ForcedRowIdx = -1;   // 새 객체 생성을 위해 포커스 셀 id
        /// <summary>
        /// During EDITING, the NewCell lists hold the same objects that sit in the child lists and
        /// in the document's object list. After a rebuild they are empty again.
        /// </summary>
        [OptionalField(VersionAdded = 6)] public List<ItiRect> NewCellRects = new List<ItiRect>();             // 드래그로 선택된 표
        [OptionalField(VersionAdded = 6)] public List<ItiShape> NewCellShapes = new List<ItiShape>();       // 드래그로 선택된 표
        [OptionalField(VersionAdded = 6)] public List<ItiCheck> NewCellChecks = new List<ItiCheck>();       // 드래그로 선택된 표
        [OptionalField(VersionAdded = 6)] public List<ItiImage> NewCellImages = new List<ItiImage>();       // 드래그로 선택된 표

        public ItiLabelTable(ItiDocument itiDoc) :
            base(itiDoc)
        {
        }
        /// <summary>
        /// Each list is numbered on its own, starting at 1 in flat list order. Two cells with three
        /// rects each give rect Index 1 to 6, and checks start again at 1. BeginRow uses the rect
        /// Index minus 1 as a formula-sheet row.
        /// </summary>
        internal void AssignCellLabel()
        {
            for (int rnci = 0; rnci < this.m_listRects.Count; rnci++)
            {
                this.m_listRects[rnci].Index = rnci + 1;
            }
            for (int chki = 0; chki < this.m_listChecks.Count; chki++)
            {
                this.m_listChecks[chki].Index = chki + 1;
            }
            for (int imgi = 0; imgi < this.m_listImages.Count; imgi++)
            {
                this.m_listImages[imgi].Index = imgi + 1;
            }
            for (int shapi = 0; shapi < this.m_listShapes.Count; shapi++)
            {
                this.m_listShapes[shapi].Index = shapi + 1;
            }
        }
        /// <summary>
        /// Returns the cell count when any first-cell rect or check is linked to a field (index 1
        /// or more), otherwise 0. Only the first cell's slots are inspected. A 2x3 grid with one
        /// linked rect returns 6.
        /// </summary>
        public int GetPrintableRectsPerPage()
        {
            int widthCnt = this.m_listRects.Count / (this.m_nNumRows * this.m_nNumColumns);
            for (int k = 0; k < widthCnt; k++)
            {
                if (this.m_listRects[k].TableFieldIndex >= 1)
                {
                    return this.m_nNumRows * this.m_nNumColumns;
                }
            }
            widthCnt = this.m_listChecks.Count / (this.m_nNumRows * this.m_nNumColumns);
            for (int k = 0; k < widthCnt; k++)
            {
                if (this.m_listChecks[k].TableFieldIndex >= 1)
                {
                    return this.m_nNumRows * this.m_nNumColumns;
                }
            }
            return 0;
        }
        /// <summary>
        /// Both dimensions equal the number of rects, so a table with 12 rects has a minimum of
        /// 12x12.
        /// </summary>
        public override SizeF MinimumSize()
        {
            return new SizeF(m_listRects.Count, m_listRects.Count);
        }
        /// <summary>
        /// The getter returns _Position. The setter rescales every child proportionally before
        /// storing the normalized new position.
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                return this._Position;
            }
            set
            {
                // An unchanged value returns at once, so no child is moved or refreshed.
                if (this._Position == value)
                    return;
                // The minimum is the sum of the rects' minimum sizes on each axis. A width or
                // height smaller in magnitude is replaced by the positive minimum.
                SizeF sizeMinimum = new SizeF();
                foreach (ItiDrawObject r in this.m_listRects)
                {
                    sizeMinimum.Width += r.MinimumSize().Width;
                    sizeMinimum.Height += r.MinimumSize().Height;
                }
                if (Math.Abs(value.Width) < sizeMinimum.Width)
                    value.Width = sizeMinimum.Width;
                if (Math.Abs(value.Height) < sizeMinimum.Height)
                    value.Height = sizeMinimum.Height;
                // Ratios compare the new size with the old one. For example, old Left 100 width
                // 200 and new width 300 give 1.5, so a child at X 140 width 40 moves to X 160
                // width 60. A zero old size yields an infinite or NaN float ratio, not an
                // exception.
                float rateW = (Math.Abs(value.Width) / this._Position.Width);
                float rateH = (Math.Abs(value.Height) / this._Position.Height);
                int cnt = this.m_listRects.Count / (m_nNumRows * m_nNumColumns);
                foreach (ItiRect r in this.m_listRects)
                {
                    r.Region = new RectangleF(new PointF(value.Left + (r.Region.X - this._Position.Left) * rateW, value.Top + (r.Region.Y - this._Position.Top) * rateH), new SizeF(r.Region.Width * rateW, r.Region.Height * rateH));
                    // Both branches reduce to one rule. A rect is refreshed unless it is linked
                    // and its row lies past the last row of the document table's sheet, in which
                    // case it is only moved.
                    if (r.FontAutoSize && (rateW != 1 || rateH != 1) && !(r.TableFieldIndex >= 1 && r.TableRowIndex > this.m_pDocument.m_itiTable.m_sheet.RowCount - 1))
                    {
                        r.Refresh();
                    }
                    else
                    {
                        if (r.TableFieldIndex < 1 || r.TableRowIndex <= this.m_pDocument.m_itiTable.m_sheet.RowCount - 1)
                            r.Refresh();
                    }
                }
                cnt = this.m_listChecks.Count / (m_nNumRows * m_nNumColumns);
                foreach (ItiCheck check in this.m_listChecks)
                {
                    check.Region = new RectangleF(new PointF(value.Left + (check.Region.X - this._Position.Left) * rateW, value.Top + (check.Region.Y - this._Position.Top) * rateH), new SizeF(check.Region.Width * rateW, check.Region.Height * rateH));
                    // A check resets its region only when the size changed and it is not a linked
                    // check past the sheet's last row.
                    if ((rateW != 1 || rateH != 1) && !(check.TableFieldIndex >= 1 && check.TableRowIndex > this.m_pDocument.m_itiTable.m_sheet.RowCount - 1))
                        check.ResetRegion();
                }
                //Shape영역 변경
                cnt = this.m_listShapes.Count / (m_nNumRows * m_nNumColumns);
                foreach (ItiShape shape in this.m_listShapes)
                {
                    shape.Region = new RectangleF(new PointF(value.Left + (shape.Region.X - this._Position.Left) * rateW, value.Top + (shape.Region.Y - this._Position.Top) * rateH), new SizeF(shape.Region.Width * rateW, shape.Region.Height * rateH));
                    // Lines keep their scaled region. Other shapes reset it only when the size
                    // changed.
                    if (shape.m_shape != ItiKindShape.line)
                        if ((rateW != 1 || rateH != 1))
                            shape.ResetRegion();
                }
                cnt = this.m_listImages.Count / (m_nNumRows * m_nNumColumns);
                foreach (ItiImage image in this.m_listImages)
                {
                    image.Region = new RectangleF(new PointF(value.Left + (image.Region.X - this._Position.Left) * rateW, value.Top + (image.Region.Y - this._Position.Top) * rateH), new SizeF(image.Region.Width * rateW, image.Region.Height * rateH));
                    if ((rateW != 1) || (rateH != 1))
                        image.ResetRegion();
                }
                // Left and Top become the smaller edges and the size becomes positive, so dragging
                // to a negative width still yields a normal rectangle. The cached centre and size
                // follow the new position.
                this._Position = new RectangleF(Math.Min(value.Left, value.Right), Math.Min(value.Top, value.Bottom), Math.Abs(value.Width), Math.Abs(value.Height));
                this._ptfcenter = new PointF(this._Position.Left + Math.Abs(this._Position.Width) / 2.0f, this._Position.Top + Math.Abs(this._Position.Height) / 2.0f);
                this._szfsize = new SizeF(this._Position.Width, this._Position.Height);
            }
        }
        /// <summary>
        /// The copy is created on m_pCloneDocument when set, otherwise on this table's document.
        /// Scalar state is copied, then each child and edit-list object is cloned after the clone
        /// document and ID flag are passed to it. Those two flags are cleared on this table at the
        /// end so they apply to one Clone call only, while the source's children keep the values
        /// given to them.
        /// </summary>
        public override object Clone()
        {
            ItiLabelTable lt = null;

            if (m_pCloneDocument == null)
                lt = new ItiLabelTable(this.m_pDocument);
            else // BASE_MINCHO_FORMAT 파일의 내용을 현재 설정된 문서에 부가시
                lt = new ItiLabelTable(this.m_pCloneDocument);
            if (m_bPreserveID)
                lt.ID = this.ID;
            if (ItiApp.bNoIncreaseIndex) // 복사시 Index값 다시 부여되는 문제 해결
                lt.Index = this.Index;
            lt._state = this._state;
            lt.SelState = this.SelState;
            lt._nBeginRow = this._nBeginRow;
            lt.m_nNumColumns = this.m_nNumColumns;
            lt.m_nNumRows = this.m_nNumRows;
            lt.m_vMargin = this.m_vMargin;
            lt.m_hMargin = this.m_hMargin;
            lt._is_printed = this._is_printed;

            lt._fcurl = _fcurl;

            lt.Name = this.Name;
            lt._Position = this._Position;
            lt.SetSelection = this.SetSelection;
            foreach (ItiRect rect in this.m_listRects)
            {
                ItiRect r = rect;
                r.m_bPreserveID = this.m_bPreserveID;
                r.m_pCloneDocument = m_pCloneDocument;
                ItiRect r1 = (ItiRect)r.Clone();
                r1.Name = r.Name;
                lt.m_listRects.Add(r1);
            }
            foreach (ItiCheck cb in this.m_listChecks)
            {
                cb.m_pCloneDocument = m_pCloneDocument;
                cb.m_bPreserveID = this.m_bPreserveID;
                ItiCheck cb1 = (ItiCheck)cb.Clone();
                cb1.Name = cb.Name;
                lt.m_listChecks.Add(cb1);
            }
            foreach (ItiShape shape in this.m_listShapes)
            {
                shape.m_pCloneDocument = m_pCloneDocument;
                shape.m_bPreserveID = this.m_bPreserveID;
                ItiShape shape1 = (ItiShape)shape.Clone();
                shape1.Name = shape.Name;
                lt.m_listShapes.Add(shape1);
            }
            foreach (ItiImage image in this.m_listImages)
            {
                image.m_pCloneDocument = m_pCloneDocument;
                image.m_bPreserveID = this.m_bPreserveID;
                ItiImage image1 = (ItiImage)image.Clone();
                image1.Name = image.Name;
                lt.m_listImages.Add(image1);
            }

            int k = 0;
            // NewCell~의 동일한 개체 생성하여처리
            foreach (ItiRect r in NewCellRects)
            {
                ItiRect r2 = r;
                r2.m_pCloneDocument = m_pCloneDocument;
                r2.m_bPreserveID = this.m_bPreserveID;
                ItiRect r3 = (ItiRect)r2.Clone();
                r3.Name = r.Name;
                
                lt.NewCellRects.Add(r3);
                k++;
            }
            foreach (ItiCheck cb1 in NewCellChecks)
            {
                cb1.m_pCloneDocument = m_pCloneDocument;
                cb1.m_bPreserveID = this.m_bPreserveID;
                ItiCheck cb2 = (ItiCheck)cb1.Clone();
                cb2.Name = cb1.Name;

                lt.NewCellChecks.Add(cb2);
                k++;
            }
            foreach (ItiShape shape in NewCellShapes)
            {
                shape.m_pCloneDocument = m_pCloneDocument;
                shape.m_bPreserveID = this.m_bPreserveID;
                ItiShape shape1 = (ItiShape)shape.Clone();
                shape1.Name = shape.Name;

                lt.NewCellShapes.Add(shape1);
                k++;
            }
            foreach (ItiImage image in NewCellImages)
            {
                image.m_pCloneDocument = m_pCloneDocument;
                image.m_bPreserveID = this.m_bPreserveID;
                ItiImage image1 = (ItiImage)image.Clone();
                image1.Name = image.Name;
                
                lt.NewCellImages.Add(image1);
                k++;
            }
            lt.SetPreview = SetPreview;
            lt.m_bCopying = this.m_bCopying;
            lt.SetLockRate = SetLockRate;
            lt.SetLockRegion = SetLockRegion;
            lt._fcurl = this._fcurl; // 2017-04-07 3D 처리 필드 관련 정보 Clone에 복사

            lt.fObjectHW = fObjectHW;
            lt._ptfcenter = this._ptfcenter;
            lt._szfsize = this._szfsize;
            lt._Position = this._Position;
            lt.m_nTransparent = this.m_nTransparent;

            lt.ForcedColIdx = this.ForcedColIdx;
            lt.ForcedRowIdx = this.ForcedRowIdx;
            lt.EndResize();

            m_pCloneDocument = null;
            m_bPreserveID = false;
            return lt;
        }
        /// <summary>
        /// Region is kept relative to the centre of the background image. Adding half the image
        /// size and multiplying by zoom gives pixel coordinates, and the 1/zoom scale turns them
        /// back, so the grid lines are computed at zoomed precision.
        /// </summary>
        public override void Draw(object sender, System.Drawing.Graphics graphics, bool bprint,bool bPDF)
        {
            GraphicsContainer origContainer = graphics.BeginContainer();
            // draw object and selection marks
            if (!ItiApp.IsProcessCommandLine)
            {
                graphics.ScaleTransform(1 / ItiApp.MainFrame.Document.m_fZoom, 1 / ItiApp.MainFrame.Document.m_fZoom);
            }
            //draw magic rect
            SizeF imageSize = new SizeF();
            if (ItiApp.IsProcessCommandLine)
            {
                imageSize.Width = ItiApp.itiDoc.TabDocument.BackgroundImage.Width;
                imageSize.Height = ItiApp.itiDoc.TabDocument.BackgroundImage.Height;
            }
            else
            {
                imageSize.Width = ItiApp.MainFrame.Document.BackgroundImage.Width;
                imageSize.Height = ItiApp.MainFrame.Document.BackgroundImage.Height;
            }
            RectangleF rectMain = Region;
            RectangleF rect = new RectangleF((rectMain.Left + imageSize.Width / 2.0f) * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom),
                (Region.Top + imageSize.Height / 2.0f) * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom),
                Region.Width * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom), Region.Height * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom));
            // Transparency is mapped to an alpha from 0 to 90: m_nTransparent 0 gives 90, 50 gives
            // 45 and 100 gives 0.
            int imageTransparent = (int)(((double)(100 - (int)this.m_nTransparent) / (double)100) * 90);
            SolidBrush whiteBrush = new SolidBrush(Color.FromArgb(imageTransparent, (int)Color.Yellow.R, (int)Color.Yellow.G, (int)Color.Yellow.B));
            Pen blackPen = new Pen(Color.Red, 2);
            // The CREATING state draws only the outline box. Every other state draws the grid and
            // children, and EDITING adds the focus-cell highlight.
            switch (this._state)
            {
                case ItiLabelTableState.CREATING:
                    if (!bprint)
                    {
                        graphics.FillRectangle(whiteBrush, rect);
                        graphics.DrawRectangle(blackPen, rect.X, rect.Y , rect.Width, rect.Height);
                    }
                    break;
                default:
                    SolidBrush focusedCellBrush = new SolidBrush(Color.FromArgb(imageTransparent, (int)Color.Gray.R, (int)Color.Gray.G, (int)Color.Gray.B));
                    Pen inCellBorderPen = new Pen(Color.FromArgb(255, 147, 147, 147), 2);
                    // Margins are multiplied by zoom because rect is already in zoomed units.
                    SizeF cellSize = new SizeF(((rect.Width) - (m_hMargin * (m_nNumColumns - 1) * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom))) / (float)this.m_nNumColumns, ((rect.Height) - (m_vMargin * (m_nNumRows - 1) * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom))) / (float)this.m_nNumRows);
                    // Cell fills and cell borders are screen-only aids and are skipped when
                    // printing.
                    if (!bprint)
                    {
                        for (int row = 0; row < this.m_nNumRows; row++)
                        {
                            float top = rect.Y + (cellSize.Height + m_vMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * row;
                            for (int col = 0; col < this.m_nNumColumns; col++)
                            {
                                float left = rect.X + (cellSize.Width + m_hMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * col;
                                RectangleF bk = new RectangleF(left, top, cellSize.Width, cellSize.Height);
                                graphics.FillRectangle(focusedCellBrush, bk);
                            }
                        }
                    }
                    if (!bprint)
                    {
                        for (int row = 0; row < this.m_nNumRows; row++)
                        {
                            float top = rect.Y + (cellSize.Height + m_vMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * row;
                            for (int col = 0; col < this.m_nNumColumns; col++)
                            {
                                float left = rect.X + (cellSize.Width + m_hMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * col;
                                graphics.DrawRectangle(inCellBorderPen, left, top, cellSize.Width, cellSize.Height);
                            }
                        }
                    }
                    // Children draw in their own document coordinates, so zoom is reapplied inside
                    // a nested container that is undone afterwards.
                    GraphicsContainer c = graphics.BeginContainer();
                    if (!ItiApp.IsProcessCommandLine)
                    {
                        graphics.ScaleTransform(ItiApp.MainFrame.Document.m_fZoom, ItiApp.MainFrame.Document.m_fZoom);
                    }
                    foreach (ItiRect r1 in this.m_listRects)
                    {
                        // Edit copies are skipped here because they are also in the document's
                        // object list during EDITING and would otherwise be drawn twice.
                        if (NewCellRects.IndexOf(r1) <= -1)
                        {
                            r1.Draw(sender, graphics, bprint,bPDF);
                        }
                    }
                    foreach (ItiCheck c1 in this.m_listChecks)
                    {
                        if (NewCellChecks.IndexOf(c1) <= -1)
                        {
                            c1.Draw(sender, graphics, bprint,bPDF);
                        }
                    }
                    foreach (ItiShape shape in this.m_listShapes)
                    {
                        if (NewCellShapes.IndexOf(shape) <= -1)
                        {
                            shape.Draw(sender, graphics, bprint,bPDF);
                        }
                    }
                    foreach (ItiImage image in this.m_listImages)
                    {
                        if (NewCellImages.IndexOf(image) <= -1)
                        {
                            image.Draw(sender, graphics, bprint,bPDF);
                        }
                    }
                    graphics.EndContainer(c);
                    // Writing _state directly drops to NORMAL without running the setter, so no
                    // rebuild happens from inside Draw.
                    if (this._state == ItiLabelTableState.EDITING)
                    {
                        if (this.ForcedRowIdx == -1 || this.ForcedColIdx == -1)
                        {
                            this._state = ItiLabelTableState.NORMAL;
                        }
                        else
                        {
                            // The focus cell's rectangle is computed with the same zoomed offsets
                            // as the grid cells above.
                            RectangleF inNewCellRect = new RectangleF(rect.Left + (cellSize.Width + m_hMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * (this.ForcedColIdx),
                                rect.Top + (cellSize.Height + m_vMargin * (ItiApp.IsProcessCommandLine ? 1 : ItiApp.MainFrame.Document.m_fZoom)) * (this.ForcedRowIdx), cellSize.Width, cellSize.Height);
                            if (!bprint)
                            {
                                graphics.FillRectangle(whiteBrush, inNewCellRect);
                                graphics.DrawRectangle(blackPen, inNewCellRect.X, inNewCellRect.Y , inNewCellRect.Width, inNewCellRect.Height);
                            }
                        }
                    }
                    break;
            }
            // Only the two shared drawing objects are disposed here, and the outer container then
            // restores the caller's transform.
            blackPen.Dispose();
            blackPen = null;
            whiteBrush.Dispose();
            whiteBrush = null;
            graphics.EndContainer(origContainer);
        }
        /// <summary>
        /// The table cannot be rotated, because its cell layout is axis-aligned.
        /// </summary>
        public override bool CanRotate
        {
            get
            {
                return false;
            }
        }
        public override bool MustGenerateRegionChange
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// With no rects, the table has no back colour only when m_nTransparent is 100. Otherwise
        /// the getter is true only if every rect reports no back colour, and false if they
        /// disagree. The setter writes m_nTransparent (100 or 0) and every rect.
        /// </summary>
        public override bool IsNoBackColor
        {
            get
            {
                if (this.m_listRects.Count == 0)
                {
                    return (this.m_nTransparent == 100 ? true : false);
                }
                bool bValueSame = true;
                bool preBackGroudColorState = this.m_listRects[0].IsNoBackColor;
                foreach (ItiRect r in this.m_listRects)
                {
                    if (preBackGroudColorState != r.IsNoBackColor)
                    {
                        bValueSame = false;
                        break;
                    }
                }
                if (bValueSame)
                {
                    return preBackGroudColorState;
                }
                return false;
            }
            set
            {
                this.m_nTransparent = (value == true ? (byte)100 : (byte)0);
                foreach (ItiRect r in this.m_listRects)
                {
                    r.IsNoBackColor = value;
                }
            }
        }
        /// <summary>
        /// Returns the property-sheet type used to edit this object.
        /// </summary>
        public override System.Type GetPropertyType()
        {
            return typeof(Evsavo.PropSheet.Commons.ItiPrpLabelTable);
        }

        /// <summary>
        /// After loading, a missing document reference is bound to the application's current
        /// document, which differs between command-line processing and the main frame.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (m_pDocument == null)
                m_pDocument = (ItiApp.IsProcessCommandLine ? ItiApp.itiDoc.TabDocument : ItiApp.MainFrame.Document);
        }
    }
}
