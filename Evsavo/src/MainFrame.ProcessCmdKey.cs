/*
 * Routes keyboard commands for the main editing window before the focused control sees them, and
 * returns true whenever it has consumed a key. When the drawing workspace, the text candidate
 * window or the object list has focus in select mode, arrow keys nudge the selected objects (Shift
 * makes the step 20 units), with each move kept inside the open label-table cell or a margin
 * around the background image; Delete and Ctrl+X, C and V call the Edit menu handlers. Tab,
 * row-header arrows in the table spread, Escape and text-formatting shortcuts follow in that
 * order. When the property panel has focus, only a few Ctrl file and search shortcuts reach the
 * base handler, and every other key goes on to the focused control.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Evsavo.Objects;
namespace Evsavo
{
	internal partial class MainFrame : Form, IMessageFilter
	{
        /// <summary>
        /// The order of the checks sets priority: the workspace editing keys come first, then Tab,
        /// then the spread row header, which hands every other key to the base handler and so ends
        /// processing, then Escape, then formatting shortcuts, and last the split on property panel
        /// focus.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            #region - - 일반 처리 
            // With no document open, every key is reported as handled, so none of the later
            // branches or the base handler run.
            if (Document == null) return true;
            
            // Editing keys apply only while the workspace has focus, an input candidate window is
            // open, or the object list has focus.
            if(Workspace.Focused 
                || TextEditor.State == EDITOR_STATE.CANDIDATING
                || Document.m_bObjListFocused)
            {                
                // 편집 모드일 때 
                if (View.m_itiCreateOption == ItiEnumCreateOption.select)
                {
                    // Selected horizontal or vertical guides also enable this block, but the move
                    // list below is built only from SelctedObjectAll.
                    if (View.ObjectCount > 0
                        || View.m_listSelectedHGuide.Count > 0
                        || View.m_listSelectedVGuide.Count > 0)
                    {
                        // While the table or property panel has focus, arrows and clipboard keys
                        // belong to that panel and are not applied to drawing objects.
                        if(!this.bIsTablePanelFocused && !this.bIsPropertyPanelFocused)
                        {
                            // - - 객체 이동 
                            {
                                // 이동 거리                                
                                int nRange = 1;
                                // Step size in Region coordinates: 1 for a plain arrow and 20 with
                                // Shift, e.g. Shift+Right moves an object from X 100 to X 120.
                                if ((keyData & Keys.Shift) == Keys.Shift) nRange = 20;

                                // Holds the objects to move. It stays empty for keys other than
                                // arrows.
                                List<ItiDrawObject> listSelectedObj = new List<ItiDrawObject>();
                                // Shift is masked off so that Shift+arrow reaches the same case as
                                // a bare arrow.
                                switch (keyData & ~Keys.Shift)
                                {
                                    case Keys.Left:
                                    case Keys.Up:
                                    case Keys.Right:
                                    case Keys.Down:
                                        {
                                            // 선택된 객체 목록으로 대상을 초기화 한다.
                                            listSelectedObj.Clear();
                                            // A selected group member is replaced by its group
                                            // parent, added once through the IndexOf check, so
                                            // selecting two members of one group moves the group a
                                            // single time and not twice.
                                            foreach (ItiDrawObject obj in View.SelctedObjectAll)
                                            {
                                                // A locked member is skipped before its parent is
                                                // added, so selecting only locked members leaves
                                                // their group in place.
                                                if (obj.SetLockRegion) continue;    // 영역잠그기 속성이 설정된 객체는 위치 이동 하지 못함.

                                                if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                                                {
                                                    if (listSelectedObj.IndexOf(obj.m_itiGroupParent) < 0)
                                                    {
                                                        listSelectedObj.Add(obj.m_itiGroupParent);
                                                    }
                                                }
                                                else listSelectedObj.Add(obj);
                                            }
                                            break;
                                        }
                                    default:
                                        break;
                                }

                                // bIsEditing switches the clamp bounds from the background-image
                                // margin to the rectangle of the forced-edit cell in the label
                                // table.
                                bool bIsEditing = false;
                                float fVal = 0f;

                                Region clipRegion = new Region();
                                ItiLabelTable table = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                RectangleF tableRect = new RectangleF(); // with scale
                                // A table counts only while it is in the EDITING state. Otherwise
                                // tableRect stays empty and the image bounds are used.
                                if (table != null && table.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    bIsEditing = true;

                                    // Cell size is the table region minus the zoomed gaps between
                                    // cells, divided by the cell count. E.g. width 300, m_hMargin
                                    // 10, zoom 1 and 3 columns give (300 - 10*2*1)/3 ≈ 93.3.
                                    SizeF sizeC = new SizeF((table.Region.Width - table.m_hMargin * (table.m_nNumColumns - 1) * ItiApp.MainFrame.Document.m_fZoom) / table.m_nNumColumns,
                                                            (table.Region.Height - table.m_vMargin * (table.m_nNumRows - 1) * ItiApp.MainFrame.Document.m_fZoom) / table.m_nNumRows);
                                    // Top of the forced row is the region top plus whole
                                    // cell-plus-gap strides. With a cell height of 40, m_vMargin
                                    // 5, zoom 1 and ForcedRowIdx 2, fY = Y + 45*2 = Y + 90.
                                    float fY = table.Region.Y + (sizeC.Height + table.m_vMargin * ItiApp.MainFrame.Document.m_fZoom) * table.ForcedRowIdx;
                                    // Same stride calculation for the forced column: with the
                                    // 93.3-wide cells above and ForcedColIdx 1, fX = X + 103.3.
                                    float fX = table.Region.X + (sizeC.Width + table.m_hMargin * ItiApp.MainFrame.Document.m_fZoom) * table.ForcedColIdx;
                                    tableRect = new RectangleF(fX, fY, sizeC.Width, sizeC.Height);
                                }

                                // Second dispatch on the same masked key. Arrow cases move the
                                // objects and return true, and clipboard cases call the Edit menu
                                // handlers.
                                switch (keyData & ~Keys.Shift)
                                {
                                    case Keys.Left:
                                        {
                                            // Each arrow case pushes the objects gathered above
                                            // and keeps their leftmost or topmost visible edge
                                            // inside the current bounds.
                                            foreach (ItiDrawObject obj in listSelectedObj)
                                            {
                                                // The lock test repeats here because group parents
                                                // added above were not checked for SetLockRegion
                                                // themselves.
                                                if (obj.SetLockRegion) continue;    // 영역잠그기 속성이 설정된 객체는 위치 이동 하지 못함.

                                                if (bIsEditing)
                                                {
                                                    // A negative width means the rectangle extends left
                                                    // from X, so its visible left edge is X + Width, and
                                                    // that edge is the one kept at or right of the
                                                    // cell's left side.
                                                    if (obj.Region.Width < 0)
                                                    {
                                                        if (obj.Region.Left + obj.Region.Width - nRange < tableRect.Left)
                                                        {
                                                            // Puts the visible left edge exactly on
                                                            // tableRect.Left: X = Left - Width, e.g. Left 50 and
                                                            // Width -30 give X 80, spanning 50 to 80.
                                                            obj.Region = new RectangleF(tableRect.Left - obj.Region.Width, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left - nRange, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // For a normal rectangle X is the left edge, so it
                                                        // is clamped directly. E.g. Left 52, step 20 and
                                                        // cell left 50 give 50 and not 32.
                                                        fVal = obj.Region.Left - nRange;
                                                        if (fVal < tableRect.Left) fVal = tableRect.Left;
                                                        
                                                        obj.Region = new RectangleF(fVal, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj.Region.Width < 0)
                                                    {
                                                        // Outside table editing the canvas allows half the
                                                        // image width past its left side. With an 800-wide
                                                        // image the limit is -400, using integer division.
                                                        if (obj.Region.Left + obj.Region.Width - nRange < -Document.BackgroundImage.Width/2)
                                                        {
                                                            // Sets the visible left edge of the negative-width
                                                            // rectangle exactly at -Width/2 of the image.
                                                            obj.Region = new RectangleF(-Document.BackgroundImage.Width/2 - obj.Region.Width, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left - nRange, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // Normal-width move left, clamped to the -Width/2
                                                        // margin.
                                                        fVal = (obj.Region.Left - nRange);
                                                        if (fVal < -Document.BackgroundImage.Width/2)
                                                        {
                                                            fVal = -Document.BackgroundImage.Width / 2;
                                                        }
                                                        obj.Region = new RectangleF(fVal, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                            }
                                            // After a move, UpdateItiRectRegion runs and the
                                            // workspace is repainted. The save button is enabled
                                            // because the document changed. Returning true keeps
                                            // the arrow from moving focus between controls, even
                                            // when nothing was moved.
                                            UpdateItiRectRegion();
                                            Workspace.Invalidate();
                                            UpdateSaveBtn(true);
                                            return true;
                                        }
                                    case Keys.Down:
                                        {
                                            foreach (ItiDrawObject obj in listSelectedObj)
                                            {
                                                if (obj.SetLockRegion) continue;    // 영역잠그기 속성이 설정된 객체는 위치 이동 하지 못함.

                                                if (bIsEditing)
                                                {
                                                    // With a negative height the rectangle extends
                                                    // upward from Y, so Y is its lower edge, and that
                                                    // edge is clamped against the cell bottom.
                                                    if (obj.Region.Height < 0)
                                                    {
                                                        if (obj.Region.Top + nRange > tableRect.Bottom)
                                                        {
                                                            obj.Region = new RectangleF(obj.Region.Left, tableRect.Bottom, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left, obj.Region.Top + nRange, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // For a normal rectangle the projected bottom edge
                                                        // is tested. If it would pass the limit, the object
                                                        // is set flush with the bottom, otherwise it moves
                                                        // down by the step.
                                                        fVal = (obj.Region.Bottom + nRange);
                                                        if (fVal > tableRect.Bottom)
                                                        {
                                                            // E.g. Bottom 195, step 20, cell bottom 200 and
                                                            // Height 40 give Top 160, so the object ends at 200.
                                                            fVal = tableRect.Bottom - obj.Region.Height;
                                                        }
                                                        else
                                                            fVal = obj.Region.Top + nRange;

                                                        obj.Region = new RectangleF(obj.Region.Left, fVal, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                                else
                                                {

                                                    if (obj.Region.Height < 0)
                                                    {
                                                        // The non-editing lower limit is 3/2 of the image
                                                        // height, half an image below it. For a 600-high
                                                        // image that is 900.
                                                        if (obj.Region.Top + nRange > Document.BackgroundImage.Height*3/2)
                                                        {
                                                            obj.Region = new RectangleF(obj.Region.Left, Document.BackgroundImage.Height * 3/2, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else 
                                                            obj.Region = new RectangleF(obj.Region.Left, obj.Region.Top + nRange, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        fVal = (obj.Region.Bottom + nRange);
                                                        if (fVal > Document.BackgroundImage.Height * 3/2)
                                                        {
                                                            // Places a normal rectangle so its bottom sits
                                                            // exactly on 3/2 of the image height.
                                                            fVal = Document.BackgroundImage.Height * 3/2 - obj.Region.Height;
                                                        }
                                                        else
                                                            fVal = obj.Region.Top + nRange;

                                                        obj.Region = new RectangleF(obj.Region.Left, fVal, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                            }
                                            UpdateItiRectRegion();
                                            Workspace.Invalidate();
                                            UpdateSaveBtn(true);
                                            return true;
                                        }
                                    case Keys.Right:
                                        {
                                            foreach (ItiDrawObject obj in listSelectedObj)
                                            {
                                                if (obj.SetLockRegion) continue;    // 영역잠그기 속성이 설정된 객체는 위치 이동 하지 못함.

                                                if (bIsEditing)
                                                {
                                                    // With a negative width X is the right edge, so X is
                                                    // the value held at or left of tableRect.Right.
                                                    if (obj.Region.Width < 0)
                                                    {
                                                        if (obj.Region.Left + nRange > tableRect.Right)
                                                        {
                                                            obj.Region = new RectangleF(tableRect.Right, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left + nRange, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // Tests the projected right edge and, past the cell,
                                                        // aligns the object's right side with the cell's
                                                        // right side.
                                                        fVal = (obj.Region.Right + nRange);
                                                        if (fVal > tableRect.Right)
                                                        {
                                                            fVal = tableRect.Right - obj.Region.Width;
                                                        }
                                                        else
                                                            fVal = obj.Region.Left + nRange;
                                                        
                                                        obj.Region = new RectangleF(fVal, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj.Region.Width < 0)
                                                    {
                                                        // The right limit outside table editing is 3/2 of
                                                        // the image width, e.g. 1200 for an 800-wide image.
                                                        if (obj.Region.Left + nRange > Document.BackgroundImage.Width*3/2)
                                                        {
                                                            obj.Region = new RectangleF(Document.BackgroundImage.Width * 3 / 2, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left + nRange, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        fVal = (obj.Region.Right + nRange);
                                                        if (fVal > Document.BackgroundImage.Width * 3 / 2)
                                                        {
                                                            // Sets X so the right edge lands on the limit: with
                                                            // a limit of 1200 and Width 100, X becomes 1100.
                                                            fVal = Document.BackgroundImage.Width*3/2 - obj.Region.Width;
                                                        }
                                                        else
                                                            fVal = obj.Region.Left + nRange;
                                                        
                                                        obj.Region = new RectangleF(fVal, obj.Region.Top, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                            }
                                            UpdateItiRectRegion();
                                            Workspace.Invalidate();
                                            UpdateSaveBtn(true);
                                            return true;
                                        }
                                    case Keys.Up:
                                        {
                                            foreach (ItiDrawObject obj in listSelectedObj)
                                            {
                                                if (obj.SetLockRegion) continue;    // 영역잠그기 속성이 설정된 객체는 위치 이동 하지 못함.

                                                if (bIsEditing)
                                                {
                                                    // With a negative height the visible top edge is Y +
                                                    // Height, and that edge is kept at or below the cell
                                                    // top.
                                                    if (obj.Region.Height < 0)
                                                    {
                                                        if (obj.Region.Top + obj.Region.Height - nRange < tableRect.Top)
                                                        {
                                                            // Y = Top - Height puts the upper edge on
                                                            // tableRect.Top, e.g. Top 10 and Height -40 give Y
                                                            // 50.
                                                            obj.Region = new RectangleF(obj.Region.Left, tableRect.Top - obj.Region.Height, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left, obj.Region.Top - nRange, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // A normal rectangle's Top is clamped directly to
                                                        // the cell top.
                                                        fVal = (obj.Region.Top - nRange);
                                                        if (fVal < tableRect.Top)
                                                        {
                                                            fVal = tableRect.Top;
                                                        }
                                                        
                                                        obj.Region = new RectangleF(obj.Region.Left, fVal, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                                else
                                                {
                                                    if (obj.Region.Height < 0)
                                                    {

                                                        // Upward counterpart of the left-edge logic, using a
                                                        // margin of half the image height above the image.
                                                        if (obj.Region.Top + obj.Region.Height - nRange < -Document.BackgroundImage.Height/2)
                                                        {
                                                            obj.Region = new RectangleF(obj.Region.Left, -Document.BackgroundImage.Height / 2 - obj.Region.Height, obj.Region.Width, obj.Region.Height);
                                                        }
                                                        else
                                                            obj.Region = new RectangleF(obj.Region.Left, obj.Region.Top - nRange, obj.Region.Width, obj.Region.Height);
                                                    }
                                                    else
                                                    {
                                                        // Normal-height move up, clamped to -Height/2 of the
                                                        // image, e.g. -300 for a 600-high image.
                                                        fVal = (obj.Region.Top - nRange);
                                                        if (fVal < -Document.BackgroundImage.Height/2)
                                                        {
                                                            fVal = -Document.BackgroundImage.Height / 2;
                                                        }
                                                        else
                                                            fVal = obj.Region.Top - nRange;
                                                        
                                                        obj.Region = new RectangleF(obj.Region.Left, fVal, obj.Region.Width, obj.Region.Height);
                                                    }
                                                }
                                            }
                                            UpdateItiRectRegion();
                                            Workspace.Invalidate();
                                            UpdateSaveBtn(true);
                                            return true;
                                        }
                                    case Keys.Delete:
                                        {
                                            // Delete calls the object delete handler, and
                                            // Shift+Delete calls the text delete handler.
                                            if ((keyData & Keys.Shift) != Keys.Shift) menuEditDelete_Click(Workspace, new EventArgs());
                                            else menuEditDeleteText_Click(Workspace, new EventArgs());
                                            return true;
                                        }
                                    // Because Shift is masked off in the switch, Ctrl+Shift+X also
                                    // reaches this case. It then breaks and continues to the later
                                    // checks without cutting.
                                    case Keys.X | Keys.Control:
                                        {
                                            if ((keyData & Keys.Shift) != Keys.Shift)
                                            {
                                                menuEditCut_Click(Workspace, new EventArgs());
                                                return true;
                                            }
                                            break;
                                        }
                                    case Keys.C | Keys.Control:
                                        {
                                            // 표 연결, 라벨 표 객체는 복사하지 않는다.
                                            bool bCanCopy = true;
                                            // Copy is refused for the whole selection if any
                                            // selected object is a table link or a label table.
                                            // The key is still consumed, so nothing else handles
                                            // it.
                                            foreach (ItiDrawObject obj in View.SelctedObjectAll)
                                            {
                                                if (obj is ItiTableLink || obj is ItiLabelTable)
                                                {
                                                    bCanCopy = false;
                                                    break;
                                                }
                                            }
                                            if (!bCanCopy) return true;

                                            // Ctrl+C copies objects, and Ctrl+Shift+C copies text.
                                            if ((keyData & Keys.Shift) != Keys.Shift) menuEditCopy_Click(Workspace, new EventArgs());
                                            else menuEditCopyText_Click(Workspace, new EventArgs());
                                            return true;
                                        }
                                    case Keys.V | Keys.Control:
                                        {
                                            // While the tab rename box is visible and focused,
                                            // Ctrl+V falls through so that the later Ctrl+V check
                                            // passes it to the box.
                                            if (this.txtRenameTab.Visible && this.txtRenameTab.Focused) break;

                                            // Ctrl+V pastes objects, and Ctrl+Shift+V pastes text.
                                            if ((keyData & Keys.Shift) != Keys.Shift) menuEditPaste_Click(Workspace, new EventArgs());
                                            else menuEditPasteText_Click(Workspace, new EventArgs());
                                            return true;
                                        }
                                    default:
                                        {
                                            // Other keys drop the move list and continue to the
                                            // checks below.
                                            listSelectedObj.Clear();
                                            listSelectedObj = null;
                                            break;
                                        }
                                }
                            }
                        }
                    }
                }
            }

            // In select mode with a background image loaded, Tab and Shift+Tab in the workspace go
            // to ProcessTabKey, and its result is returned as this method's result.
            if(Document != null && Document.BackgroundImage != null 
                &&Workspace.Focused && View.m_itiCreateOption == ItiEnumCreateOption.select 
                &&(keyData & ~Keys.Shift) == Keys.Tab)
            {
                return ProcessTabKey(keyData);
            }
            #endregion            
            // 스프레드의 행 헤더의 화살표 키로 이동
            if (this.SpreadMain.Sheets.Count == 1
                && this.bIsTablePanelFocused
                && !this.bIsPropertyPanelFocused)
            {
                // The first selection range of the single sheet is read to decide whether a whole
                // row is selected through its header.
                CellRange selCell = this.SpreadMain.Sheets[0].GetSelection(0);
                int nActiveRow = this.SpreadMain.Sheets[0].ActiveRowIndex;
                // A column and column count of -1 mark a full-row selection, which is when Up and
                // Down step the row selection.
                if (selCell != null && selCell.ColumnCount == -1 && selCell.Column == -1)
                {                    
                    if (keyData == Keys.Up)
                    {
                        // Moves the active row up, stopping at row 0.
                        nActiveRow--;
                        nActiveRow = Math.Max(0, nActiveRow);
                        this.SpreadMain.Sheets[0].ActiveRowIndex = nActiveRow;
                        // Adds a full-row selection for the new active row, using -1 for the
                        // columns, then scrolls that row to the centre of the view.
                        this.SpreadMain.Sheets[0].AddSelection(nActiveRow, -1, 1, -1);
                        this.SpreadMain.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                        return true;
                    }
                    if (keyData == Keys.Down)
                    {
                        nActiveRow++;
                        // Moves the active row down, stopping at the last row.
                        nActiveRow = Math.Min(this.SpreadMain.Sheets[0].RowCount - 1, nActiveRow);
                        this.SpreadMain.Sheets[0].ActiveRowIndex = nActiveRow;
                        this.SpreadMain.Sheets[0].AddSelection(nActiveRow, -1, 1, -1);
                        this.SpreadMain.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                        return true;
                    }
                }
                // Every other key, or any key when no full row is selected, goes to the base
                // handler. The code below, including Escape and formatting shortcuts, is never
                // reached while the table panel has focus.
                return base.ProcessCmdKey(ref msg, keyData);
            }   
            
            // Escape leaves the changeOriginal mode and returns to select mode.
            if(keyData == Keys.Escape
                && View.m_itiCreateOption == ItiEnumCreateOption.changeOriginal)
            {
                View.m_itiCreateOption = ItiEnumCreateOption.select;
				// Clears the last point stored for changeOriginal mode, then restores the default
				// cursor and repaints.
				s_ptLastCoordinateChanger = Point.Empty;
                Workspace.Cursor = Cursors.Default;
                Workspace.Invalidate();             
                return true;
            }

			#region - - 단축키 지정 

			// Formatting shortcuts act only while the workspace has focus. Each one changes the
			// ItiRect objects in the selection, refreshes the property panel and repaints only the
			// affected area.
			if (Workspace.Focused)
            {
                // 굵게
                if(keyData == (Keys.B | Keys.Control))
                {
                    // Collects the ClipRegion of every selected object, including objects that are
                    // not ItiRect, so the repaint covers the whole selection and not the full
                    // workspace.
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if(obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            // Ctrl+B toggles Bold on each ItiRect on its own, so a mixed selection
                            // swaps states and does not all become bold.
                            if((rectObj.fontStyle & FontStyle.Bold) == FontStyle.Bold)
                            {
                                rectObj.fontStyle = rectObj.fontStyle & ~FontStyle.Bold;
                            }
                            else
                            {
                                rectObj.fontStyle = rectObj.fontStyle | FontStyle.Bold;
                            }
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    // Calls ShowProperty on the main frame, presumably so the property panel
                    // reflects the new style, before the collected area is repainted.
                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // 기울임꼴
                if (keyData == (Keys.I | Keys.Control))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            if ((rectObj.fontStyle & FontStyle.Italic) == FontStyle.Italic)
                            {
                                rectObj.fontStyle = rectObj.fontStyle & ~FontStyle.Italic;
                            }
                            else
                            {
                                rectObj.fontStyle = rectObj.fontStyle | FontStyle.Italic;
                            }
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // 취소선
                if (keyData == (Keys.K | Keys.Control))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            // Ctrl+K toggles Strikeout on each ItiRect.
                            if ((rectObj.fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout)
                            {
                                rectObj.fontStyle = rectObj.fontStyle & ~FontStyle.Strikeout;
                            }
                            else
                            {
                                rectObj.fontStyle = rectObj.fontStyle | FontStyle.Strikeout;
                            }
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // 밑줄
                if (keyData == (Keys.U | Keys.Control))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            // Ctrl+U toggles Underline on each ItiRect.
                            if ((rectObj.fontStyle & FontStyle.Underline) == FontStyle.Underline)
                            {
                                rectObj.fontStyle = rectObj.fontStyle & ~FontStyle.Underline;
                            }
                            else
                            {
                                rectObj.fontStyle = rectObj.fontStyle | FontStyle.Underline;
                            }
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // 글자 키움
                if (keyData == (Keys.OemCloseBrackets | Keys.Control))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            rectObj.IncreaseFontSize(1f);
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // 글자 줄임
                if (keyData == (Keys.OemOpenBrackets | Keys.Control))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            rectObj.DecreaseFontSize(1f);
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // The key flags OR together to key code 190, which Keys defines as OemPeriod, so
                // this matches Ctrl+Shift+Period. It calls IncreaseFontSize with no argument.
                if (keyData == (
                                Keys.RButton
                                |Keys.MButton
                                |Keys.Back
                                |Keys.ShiftKey
                                |Keys.Space
                                |Keys.F17
                                |Keys.Shift
                                |Keys.Control
                                ))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            rectObj.IncreaseFontSize();
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }

                // These flags OR to key code 188, Keys.Oemcomma, so this matches Ctrl+Shift+Comma,
                // which calls DecreaseFontSize with no argument.
                if (keyData == (
                                Keys.MButton
                                | Keys.Back
                                | Keys.ShiftKey
                                | Keys.Space
                                | Keys.F17
                                | Keys.Shift
                                | Keys.Control
                                ))
                {
                    Region regionUpdate = new Region();

                    foreach (ItiDrawObject obj in View.SelctedObjectAll)
                    {
                        if (obj is ItiRect)
                        {
                            ItiRect rectObj = (ItiRect)obj;
                            rectObj.DecreaseFontSize();
                        }
                        regionUpdate.Union(obj.ClipRegion());
                    }

                    ItiApp.MainFrame.ShowProperty();
                    Workspace.Invalidate(regionUpdate);
                    return true;
                }
            }

            // Final split on property panel focus. Outside the property panel, Ctrl+A and Ctrl+V
            // are handled here, and other keys go to the base handler.
            if(!this.bIsPropertyPanelFocused)
            {
                switch(keyData)
                {
                    case Keys.A | Keys.Control:
                        // Ctrl+A selects all workspace objects unless the tab rename box is
                        // visible and focused. In that case its text is selected, and the key
                        // still goes to the base handler.
                        if(!this.txtRenameTab.Visible || !this.txtRenameTab.Focused)
                        {
                            menuEditSelectAll_Click(this.Workspace, new EventArgs());
                            return true;
                        }
                        else
                        {
                            this.txtRenameTab.SelectAll();
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                    // Ctrl+V reaches here when the earlier paste case did not run, e.g. when the
                    // workspace lacks focus. It pastes objects unless the rename box is active, in
                    // which case the base handler receives the key.
                    case Keys.V | Keys.Control :
                        if(!this.txtRenameTab.Visible || !this.txtRenameTab.Focused)
                        {
                            if((keyData & Keys.Shift) != Keys.Shift)
                            {
                			    this.menuEditPaste_Click(this.Workspace, new EventArgs());
            			        return true;
                            }
                        }
                        else
                        {
                            return base.ProcessCmdKey(ref msg, keyData);
                        }
                        return base.ProcessCmdKey(ref msg, keyData);

                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                // While the property panel has focus, only the Ctrl shortcuts for open, new, save,
                // print, find and replace go to the base handler.
                if((keyData & Keys.Control) == Keys.Control)
                {
                    // 파일 열기, 신규, 저장, 인쇄, 찾기, 바꾸기
                    if( (keyData & ~Keys.Control) == Keys.O
                        || (keyData & ~Keys.Control) == Keys.N
                        || (keyData & ~Keys.Control) == Keys.S
                        || (keyData & ~Keys.Control) == Keys.P
                        || (keyData & ~Keys.Control) == Keys.F
                        || (keyData & ~Keys.Control) == Keys.H)
                        return base.ProcessCmdKey(ref msg, keyData);
                }

                // Returning false marks the key as not a command key, so it reaches the focused
                // property editor through normal message handling.
                return false;
            }
			#endregion
		}
	}
}
