/*
 * Runs the edit commands of the form editor's main window and moves toolbars between docking
 * panels and floating forms. Delete, copy and paste format, the print and lock toggles, the
 * selection commands and grouping all work on View.SelctedObjectAll and on the objects in
 * Document.m_listObjects. Afterwards they mark the document modified, refresh the property sheet
 * and tool strip, and repaint Workspace. Delete, when objects are selected, and paste format take
 * an undo snapshot with ItiUndoRedoAction.Add before changing objects, and delete also clears the
 * formula sheet cells tied to removed rects and table links. Dragging a ToolStrip over the content
 * area puts it in a DockingForm, and on mouse-up it goes back into one of the four
 * ToolStripContainer panels; while the form moves, it is tracked using the grab point stored on
 * mouse-down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;

using FarPoint.Win.Spread;
using Evsavo.MainClasses;

using System.Data.SqlClient;
using System.Runtime;

namespace Evsavo
{
    ///<summary>
    /// Main Window That handle all about Iti(Form Editor)
    ///</summary>
    internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
    {
        public bool NotRefreshProperty { get; set; }
        #region "Event handler for Edit menu/ToolStripButton"
        /// <summary>
        /// event handler for delete selected objects
        /// </summary>
        private void menuEditDelete_Click(object sender, System.EventArgs e)
        {
            if (TextEditor.Visible)
            {
                TextEditor.Visible = false;
                TextEditor.Enabled = false;
                Workspace.Invalidate();
                Workspace.Focus();
            }

            // The undo snapshot is taken only when objects are selected, so deleting guide lines
            // alone records none.
            if (View.ObjectCount != 0)
            {
                int nFocusedRow, nFocusedCol;


                // While a label table is in forced edit, each selected cell object is recorded by
                // its position in the table's NewCell lists and a type tag. The table is switched
                // out of editing and back around the snapshot, and afterwards the selection is
                // rebuilt from those positions.
                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    ItiLabelTable obLabel = ItiApp.MainFrame.ForcedEdit_LabelTable;

                    /// 남아있는 객체 목록 추출
                    ArrayList nlstIndex = new ArrayList();
                    // nlstIndex and nlstTag are parallel: entry n of the first is a list position,
                    // and entry n of the second names the NewCell list it belongs to ("rect",
                    // "check", "shape" or "image").
                    ArrayList nlstTag = new ArrayList();

                    // Only objects flagged IsInLabelTable are recorded. Example: a label-table
                    // rect at NewCellRects position 2 and a check at NewCellChecks position 0 give
                    // nlstIndex [2, 0] and nlstTag ["rect", "check"].
                    foreach(ItiDrawObject dObj in View.SelctedObjectAll)
                    {
                        if(dObj is ItiRect)
                        {
                            if((dObj as ItiRect).IsInLabelTable)
                            {
                                nlstIndex.Add(obLabel.NewCellRects.IndexOf(dObj as ItiRect));
                                nlstTag.Add("rect");
                            }
                        }

                        if(dObj is ItiCheck)
                        {
                            if((dObj as ItiCheck).IsInLabelTable)
                            {
                                nlstIndex.Add(obLabel.NewCellChecks.IndexOf(dObj as ItiCheck));
                                nlstTag.Add("check");
                            }
                        }

                        if(dObj is ItiShape)
                        {
                            if((dObj as ItiShape).IsInLabelTable)
                            {
                                nlstIndex.Add(obLabel.NewCellShapes.IndexOf(dObj as ItiShape));
                                nlstTag.Add("shape");
                            }
                        }

                        if (dObj is ItiImage)
                        {
                            if ((dObj as ItiImage).IsInLabelTable)
                            {
                                nlstIndex.Add(obLabel.NewCellImages.IndexOf(dObj as ItiImage));
                                nlstTag.Add("image");
                            }
                        }
                    }

                    /// 저장 및 Unhook이벤트
                    nFocusedRow = obLabel.ForcedRowIdx;
                    nFocusedCol = obLabel.ForcedColIdx;

                    // The table is switched to NORMAL before the snapshot and back to EDITING
                    // after it. The focused row and column are read first and written back in
                    // between, so the table returns to editing the same cell.
                    obLabel.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                    ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

                    obLabel.ForcedColIdx = nFocusedCol;
                    obLabel.ForcedRowIdx = nFocusedRow;

                    obLabel.State = ItiLabelTable.ItiLabelTableState.EDITING;

                    // n walks nlstTag in step with the foreach over nlstIndex. Each recorded
                    // position is looked up again in the matching NewCell list, added back to the
                    // selection and marked selected.
                    int n = 0;
                    foreach(object nIdx in nlstIndex)
                    {
                        if(nlstTag[n].ToString() == "rect")
                        {
                            View.SelctedObjectAll.Add(obLabel.NewCellRects[(int)nIdx]);
                        }

                        if(nlstTag[n].ToString() == "check")
                        {
                            View.SelctedObjectAll.Add(obLabel.NewCellChecks[(int)nIdx]);
                        }

                        if(nlstTag[n].ToString() == "shape")
                        {
                            View.SelctedObjectAll.Add(obLabel.NewCellShapes[(int)nIdx]);
                        }

                        if(nlstTag[n].ToString() == "image")
                        {
                            View.SelctedObjectAll.Add(obLabel.NewCellImages[(int)nIdx]);
                        }

                        if(nlstTag[n].ToString() == "rect")
                        {
                            obLabel.NewCellRects[(int)nIdx].SetSelection = true;
                        }

                        if(nlstTag[n].ToString() == "shape")
                        {
                            obLabel.NewCellShapes[(int)nIdx].SetSelection = true;
                        }

                        if(nlstTag[n].ToString() == "check")
                        {
                            obLabel.NewCellChecks[(int)nIdx].SetSelection = true;
                        }

                        if(nlstTag[n].ToString() == "image")
                        {
                            obLabel.NewCellImages[(int)nIdx].SetSelection = true;
                        }

                        n++;
                    }

                }
                else
                {
                    // Without a forced-edit label table, only the snapshot is taken.
                    ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                }
            }

            // Command-line processing uses the application's own formula sheet instead of the main
            // window's sheet. The cells of deleted objects are cleared in whichever sheet is
            // chosen.
            SheetView sheet = (ItiApp.IsProcessCommandLine == false)
                                ? ItiApp.MainFrame.SheetForFormula
                                : ItiApp.fpSheetForFormula;

            // Each selected object first gets its type-specific cleanup. It is then removed either
            // from its parent group or from the document list and disposed.
            foreach (ItiDrawObject si in View.SelctedObjectAll)
            {
                if (si is ItiRect)
                {
                    ItiRect rect = (ItiRect)si;
                    try
                    {
                        // A rect owns row Index - 1 of the formula sheet, in column 499 when it
                        // sits in a label table and 500 otherwise; its formula is emptied and its
                        // value set to "0". Example: a rect with Index 3 outside a label table
                        // clears cell (2, 500). A failure is logged and the deletion goes on.
                        sheet.SetFormula(rect.Index - 1, rect.IsInLabelTable ? 499 : 500, "");
                        sheet.SetValue(rect.Index - 1, rect.IsInLabelTable ? 499 : 500, "0");
                    }
                    catch (Exception ex)
                    {
                        ItiApp.WriteBJYLogFile(ex.ToString());
                    }

                    // In forced edit the rect is also dropped from the table's NewCellRects, just
                    // as checks, shapes and images below are dropped from their own NewCell lists.
                    if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        ForcedEdit_LabelTable.NewCellRects.Remove(rect);
                    }
                }
                else if (si is ItiTableLink)
                {
                    ItiTableLink tableLink = (ItiTableLink)si;
                    // A table link clears every cell in its first m_nNumRows rows for each
                    // one-based column in m_listSelectOrder. Example: m_nNumRows 2 and
                    // m_listSelectOrder [3, 5] clear (0,2), (0,4), (1,2) and (1,4). A failing cell
                    // is logged on its own and the rest are still cleared.
                    for (int i = 0; i < tableLink.m_nNumRows; i++)
                    {
                        for (int j = 0; j < tableLink.m_listSelectOrder.Count; j++)
                        {
                            try
                            {
                                sheet.SetFormula(i, tableLink.m_listSelectOrder[j] - 1, "");
                                sheet.SetValue(i, tableLink.m_listSelectOrder[j] - 1, "0");
                            }
                            catch (Exception ex)
                            {
                                ItiApp.WriteBJYLogFile(ex.ToString());
                            }
                        }
                    }
                }
                else if (si is ItiCheck)
                {
                    ItiCheck check = (ItiCheck)si;

                    if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        ForcedEdit_LabelTable.NewCellChecks.Remove(check);
                    }
                }

                else if (si is ItiShape)
                {
                    ItiShape shape = (ItiShape)si;

                    if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        ForcedEdit_LabelTable.NewCellShapes.Remove(shape);
                    }
                }

                else if (si is ItiImage)
                {
                    ItiImage image = (ItiImage)si;

                    if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                    {
                        ForcedEdit_LabelTable.NewCellImages.Remove(image);
                    }
                }

                /// if si is either label table, default, group member label table
                if (si.m_bIsGroupMember && si.m_itiGroupParent != null)
                {
                    //remove group member (child) exclusive label table from group
                    ItiGroup parentGroup = (ItiGroup)si.m_itiGroupParent;

                    /// in case it's label table
                    if (si is ItiLabelTable)
                    {
                        ItiLabelTable ladel = si as ItiLabelTable;
                        /// to invalid lines
                        ladel.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                        parentGroup.m_listGroupObject.Remove(si);
                        si.Dispose();
                    }
                    else
                    {
                        // Group members are removed from the parent group's m_listGroupObject and
                        // disposed; Document.m_listObjects is not touched for them.
                        parentGroup.m_listGroupObject.Remove(si);

                        //dispose that
                        si.Dispose();
                    }

                    // m_bChildResize is raised only while the group's Region is recomputed from
                    // the remaining members, and the group is deselected before that.
                    parentGroup.m_bChildResize = true;
                    parentGroup.SetSelection = false;
                    parentGroup.Region = View.CalcGroupRegion(parentGroup.m_listGroupObject);

                    parentGroup.m_bChildResize = false;

                    //if after removing, count is zero (0)s
                    if (parentGroup.m_listGroupObject.Count == 0)
                    {
                        Document.m_listObjects.Remove(parentGroup);
                    }

                    /// if after removing, count == 1
                    /// remove group and move the group member inside of group to document again
                    else if (parentGroup.m_listGroupObject.Count == 1)
                    {
                        // The lone remaining member is listed at top level and loses its group
                        // link. The group's list is then cleared, so the removed group keeps no
                        // reference to it.
                        Document.m_listObjects.Remove(parentGroup);
                        Document.m_listObjects.Add(parentGroup.m_listGroupObject[0]);

                        parentGroup.m_listGroupObject[0].m_itiGroupParent = null;
                        parentGroup.m_listGroupObject[0].m_bIsGroupMember = false;

                        parentGroup.m_listGroupObject.Clear();
                    }
                }

                /// else if it's default label table
                else if (si is ItiLabelTable)
                {
                    ItiLabelTable ladel = si as ItiLabelTable;
                    /// to invalid lines
                    ladel.State = ItiLabelTable.ItiLabelTableState.NORMAL;

                    Document.m_listObjects.Remove(si);
                    si.Dispose();
                }

                /// others
                else
                {
                    // Every other top-level object is removed from the document list and then
                    // disposed.
                    Document.m_listObjects.Remove(si);
                    si.Dispose();
                }
            }

            #region "to Remove selected Guide Line"
            // Guides are stored by their float position, so each Remove takes out the first guide
            // with an equal value. Snapping to guides is switched off once no horizontal or
            // vertical guide remains.
            if (View.m_listSelectedHGuide.Count > 0 || View.m_listSelectedVGuide.Count > 0)
            {
                foreach (float g in View.m_listSelectedHGuide)
                {
                    Document.m_listHGuide.Remove(g);
                }

                foreach (float g in View.m_listSelectedVGuide)
                {
                    Document.m_listVGuide.Remove(g);
                }

                if (Document.m_listHGuide.Count == 0 && Document.m_listVGuide.Count == 0)
                {
                    Document.m_bIsSnapeToGuide = false;
                }
            }
            #endregion

            sheet = null;

            // The selection list is cleared only after the loop, because the loop enumerates that
            // same list.
            View.ClearSelectObjectList(Workspace, true);

            // The same NORMAL-then-EDITING cycle as before the snapshot runs again, keeping the
            // focused row and column, now that the deleted objects are gone from the NewCell
            // lists.
            if (ForcedEdit_LabelTable != null && ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
            {
                ItiLabelTable tab = ForcedEdit_LabelTable;
                int col = tab.ForcedColIdx;
                int row = tab.ForcedRowIdx;

                tab.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                tab.ForcedRowIdx = row;
                tab.ForcedColIdx = col;
                tab.State = ItiLabelTable.ItiLabelTableState.EDITING;
            }

            Workspace.Focus();
            
            
            Workspace.Invalidate();

            ItiApp.MainFrame.ClearProperty();
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();

            // m_bInputSettle is set back to true; paste format and select text both check this
            // flag before they run.
            PropSheet.ItiPrpRect.m_bInputSettle = true;
            // Any open find or replace dialog rebuilds its list after the deletion.
            if(finddlg != null)
            {
                finddlg.makeFindList();
            }
            if(replacedlg != null)
            {
                replacedlg.makeFindAndReplaceList();
            }
        }
        
        /// <summary>
        /// Copy given object's shapes such as border color, font, and etc to clipboard object
        /// </summary>
        private void menuEditCopyFormat_Click(object sender, System.EventArgs e)
        {
            // Only a single selected ItiRect can be the format source; any other selection leaves
            // the clipboard unchanged.
            if (View.ObjectCount != 1 || !(View.SelctedObject is ItiRect)) return;
            ItiRect old = View.SelctedObject as ItiRect;
            
            ItiClipboard.SetData(old);
            UpdateToolStrip();
        }

        /// <summary>
        /// Paste cliboard data to given shapes
        /// </summary>
        private void menuEditPasteFormat_Click(object sender, System.EventArgs e)
        {
            // With an empty selection, nothing happens.
            if (View.ObjectCount < 1) return;

            // While m_bInputSettle is false, a message is shown and nothing is pasted; delete sets
            // the flag back to true.
            if (PropSheet.ItiPrpRect.m_bInputSettle == false)
            {
                MessageBox.Show(Properties.Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            // A selected ItiRectSet is handed to View.RectSetDlgFunction, and the paste stops
            // there.
            if (View.ObjectCount > 0 && View.SelctedObject is ItiRectSet) //입력폼 사각형을 포함하는쪽으로 프로그램이 변경되었음
            {
                ItiRectSet rs = (ItiRectSet)View.SelctedObject;
                View.RectSetDlgFunction(sender, rs);
                return;
            }
            if (ItiClipboard.ContainsFormat())
            {
                // An open text editor is closed first, so it commits its text now and does not
                // write its old font over the pasted format when it closes later.
                if (TextEditor.State == EDITOR_STATE.EDITING)
                    TextEditor.State = EDITOR_STATE.HIDE;
                // The undo snapshot is taken before the format is read from the clipboard and
                // before any rect changes.
                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                ItiRect old = ItiClipboard.GetFormat();
                // If the clipboard yields no rect, the paste ends after the snapshot and no object
                // is changed.
                if (old == null) return;
                // Each selected ItiRect gets the source's font, alignment, spacing, margin,
                // transparency, character layout, trim, numeric and date settings; selected
                // objects of other types are skipped.
                foreach (ItiDrawObject d in View.SelctedObjectAll)
                {
                    if (d is ItiRect)
                    {
                        ItiRect rd = d as ItiRect;

                        rd.FontAutoSize = old.FontAutoSize;
                        rd.AlignTextHorizon = old.AlignTextHorizon;
                        rd.AlignTextVertical = old.AlignTextVertical;
                        rd.CharDistance = old.CharDistance;
                        rd.LineSpace = old.LineSpace;
                        rd.fontSize = old.fontSize;
                        rd.fontName = old.fontName;
                        rd.fontStyle = old.fontStyle;
                        rd.fontColor = old.fontColor;
                        rd.Vertical = old.Vertical;
                        rd.Curl = old.Curl;
                        rd.SetMargin(old.GetMargin());
                        rd.m_nTransparent = old.m_nTransparent;
                        rd.IsFixCharNum = old.IsFixCharNum;
                        rd.NumPerRows = old.NumPerRows;
                        rd.NumOfRows = old.NumOfRows;
                        rd.Trim = old.Trim;
                        rd.NumericConvertState = old.NumericConvertState;

                        // CopyFormat is set to true only when the source has an empty
                        // DateTimeFormat, and it is always false again once the date fields are
                        // copied, so the flag covers just these assignments.
                        if (old.DateTimeFormat == "")
                        {
                            rd.CopyFormat = true;
                        }
                        rd.DefaultShiftDateTimeState = old.DefaultShiftDateTimeState;
                        
                        // DefaultShiftDateTime is copied only when the shift state, just taken
                        // from the source, is on; when it is off, the target keeps its own value.
                        // DateTimeFormatStyle follows the same rule with DefaultDateFormatState.
                        if(rd.DefaultShiftDateTimeState == true)
                        {
                            rd.DefaultShiftDateTime = old.DefaultShiftDateTime;
                        }
                        rd.DateTimeFormat = old.DateTimeFormat;
                        rd.DefaultDateFormat = old.DefaultDateFormat;

                        rd.DefaultDateFormatState = old.DefaultDateFormatState;
                        if (rd.DefaultDateFormatState == true)
                        {
                            rd.DateTimeFormatStyle = old.DateTimeFormatStyle;
                        }
                        rd.CopyFormat = false;

                        /// if no stored, the value will be default false
                        rd.m_bHideZero = old.m_bHideZero;

                        if (rd.FontAutoSize == true && old.NoWrap == true)
                        {
                            rd.FontAutoSize = false;        //원인이 되는 FontAutoSize를 해제해주지 않으면 하단에서 nowrap설정시 적용이 안됨. 
                            rd.NoWrap = old.NoWrap;         //강제적으로 nowrap 설정
                            rd.FontAutoSize = true;         //자동글자크기 모드 설정
                        }
                        else
                        {
                            rd.NoWrap = old.NoWrap;
                        }

                        /// add information flag
                        rd.m_bNoBackInPrint = old.m_bNoBackInPrint;
                        /// add information flag
                        rd.m_bUseComma = old.m_bUseComma;
                        /// add information flag
                        rd.m_enumCurrencyIdx = old.m_enumCurrencyIdx;
                        rd.m_enumNumPoint = old.m_enumNumPoint;
                        rd.m_enumRound = old.m_enumRound;

                        // MakeFormatNumber runs last, after m_bUseComma, m_enumCurrencyIdx,
                        // m_enumNumPoint and m_enumRound are all set.
                        rd.MakeFormatNumber();
                    }
                }
                // The property sheet is shown again rather than cleared, because the paste does
                // not change which objects are selected.
                ItiApp.MainFrame._iti6document.IsModified = true;
                ShowProperty();
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate();
            }
        }
        ///<summary>
        ///for prinablity of selected rect, check and image
        ///</summary>
        private void menuChkObjectPrint_Click(object sender, EventArgs e)
        {
            // IsLoading is set around the refresh below, and the handler returns at once while it
            // is set, so a call raised during that refresh changes nothing.
            if (IsLoading == true)
                return;

            foreach (ItiDrawObject o in View.SelctedObjectAll)
            {
                // The exact-type test means only objects whose runtime type is ItiRect, ItiCheck
                // or ItiImage take the flag; subclasses of these and all other objects keep their
                // IsPrinted value.
                if (o.GetType() == typeof(ItiRect) ||
                    o.GetType() == typeof(ItiCheck) ||
                    o.GetType() == typeof(ItiImage)
                    )
                    {
                    o.IsPrinted = contextChkObjectPrint.Checked;
                }               
            }

            IsLoading = true;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.ShowProperty();
            IsLoading = false;
        }
        ///<summary>
        ///for locking of selected rect
        ///add grouping, label table processing logic
        ///</summary>
        private void menuChkObjectLock_Click(object sender, EventArgs e)
        {
            foreach (ItiDrawObject o in View.SelctedObjectAll)
            {
                // A group passes the lock state to each member, and a label table to each rect in
                // m_listRects. Then every selected object, groups and tables included, gets the
                // state as well.
                if (o is ItiGroup)
                {
                    ItiGroup group = (ItiGroup)o;
                    foreach (ItiDrawObject member in group.m_listGroupObject)
                    {
                        member.SetLockRegion = contextChkObjectLock.Checked;
                    }
                }
                else if (o is ItiLabelTable)
                {
                    ItiLabelTable labelTable = (ItiLabelTable)o;
                    foreach (ItiRect rect in labelTable.m_listRects)
                    {
                        rect.SetLockRegion = contextChkObjectLock.Checked;
                    }
                }

                o.SetLockRegion = contextChkObjectLock.Checked;
            }

            // IsLoading brackets the refresh here, as in the print toggle.
            IsLoading = true;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.ShowProperty();
            IsLoading = false;
        }

        /// <summary>
        /// event handler for select all objects
        /// </summary>
        private void menuEditSelectAll_Click(object sender, System.EventArgs e)
        {
            // CanDoOperation gates this command and the other selection and grouping commands;
            // when it returns false, the command does nothing.
            if(CanDoOperation(sender) == false) return;
            View.SelectAll(ItiEnumCreateOption.select);
        }

        /// <summary>
        /// event handler for select text event
        /// </summary>
        private void menuEditSelectText_Click(object sender, System.EventArgs e)
        {
            // Select text is blocked the same way as paste format: an unsettled input shows a
            // message, and a selected ItiRectSet opens its dialog instead.
            if (PropSheet.ItiPrpRect.m_bInputSettle == false)
            {
                MessageBox.Show(Properties.Resources.MsgEquInputSettle, Application.ProductName);
                return;
            }
            if (View.ObjectCount > 0 && View.SelctedObject is ItiRectSet) //입력폼 사각형을 포함하는쪽으로 프로그램이 변경되었음
            {
                ItiRectSet rs = (ItiRectSet)View.SelctedObject;
                View.RectSetDlgFunction(sender, rs);
                return;
            }
            View.SelectAll(ItiEnumCreateOption.createText);
        }

        /// <summary>
        /// Selecting shapes, images or checks differs only in the creation option passed to
        /// View.SelectAll.
        /// </summary>
        private void menuEditSelectShape_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            View.SelectAll(ItiEnumCreateOption.createShap);
            
        }
        private void menuEditSelectImage_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            View.SelectAll(ItiEnumCreateOption.createImage);
        }
        private void menuEditSelectCheck_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            View.SelectAll(ItiEnumCreateOption.createChecker);
        }

        /// <summary>
        /// event handler for group selected objects
        /// </summary>
        private void toolEditGroup_Click(object sender, System.EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            // Grouping clears the property sheet, while ungrouping below shows it again for
            // whatever View.UnGroupObjects leaves selected.
            View.GroupObjects();
            ClearProperty();
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>
        /// event handler for ungroup selected objects
        /// </summary>
        private void toolEditUnGroup_Click(object sender, System.EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            View.UnGroupObjects();
            ShowProperty();
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
        }

        /// <summary>
        /// Event handler for clear specific selected state
        /// </summary>
        private void menuEditClearSelection_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            View.ClearSelectObjectList(Workspace, true);
            ClearProperty();
            Workspace.Invalidate();
            UpdateToolStrip();
        }
        /// <summary>
        /// Event Handler for Invert selection
        /// </summary>
        private void menuEditInvertSelection_Click(object sender, EventArgs e)
        {
            if (CanDoOperation(sender) == false) return;
            
            // The old selection is copied first, because ClearSelectObjectList empties the list it
            // came from.
            List<ItiDrawObject> previousSelection = new List<ItiDrawObject>();
                previousSelection.AddRange(View.SelctedObjectAll);    //현재 선택된 객체로 임시 저장
            
            View.ClearSelectObjectList(Workspace, true);
            
            // Only the top-level document list and one level of group members are walked. Group
            // members are selected one by one, and the group object itself never is. Example: a
            // document [A, G{B, C}, D] with B and D selected ends with A and C selected.
            foreach (ItiDrawObject d in Document.m_listObjects)
            {
                if (d is ItiGroup)
                {
                    foreach (ItiDrawObject g in (d as ItiGroup).m_listGroupObject)
                    {
                        if (previousSelection.IndexOf(g) == -1)
                        {
                            View.SelctedObjectAll.Add(g);
                            g.SetSelection = true;
                        }
                    }
                }
                else
                {
                    if (previousSelection.IndexOf(d) == -1)
                    {
                        View.SelctedObjectAll.Add(d);
                        d.SetSelection = true;
                    }
                }
            }
            
            ShowProperty();
            Workspace.Invalidate();
            UpdateToolStrip();

            previousSelection.Clear();
            previousSelection = null;
        }
        #endregion
        #region "Docking event handler"
        //
        // Summary:
        //  Event handler when start tool dragging etc create shape
        //
        private void toolCreateShapeBeginDrag(object sender, System.EventArgs e)
        {
        }

        //
        // Summary:
        //  Event handler when end tool dragging etc create shape
        //
        private void toolCreateShapeEndDrag(object sender, System.EventArgs e)
        {
        }

        //
        // Summary:
        //  Event handler when start tool dragging etc edit group
        //
        private void toolEditBeginDrag(object sender, System.EventArgs e)
        {
        }

        //
        // Summary:
        //  Event handler when end tool dragging etc edit group
        //
        private void toolEditEndDrag(object sender, System.EventArgs e)
        {

        }

        //
        // Summary:
        //  Event handler when start tool dragging etc Arrange object
        //
        private void toolArrangeObjectBeginDrag(object sender, System.EventArgs e)
        {

        }

        //
        // Summary:
        //  Event handler when end tool dragging etc Arrange object
        //
        private void toolArrangeObjectEndDrag(object sender, System.EventArgs e)
        {

        }

        private void toolControlObjectBeginDrag(object sender, System.EventArgs e)
        {

        }

        private void toolControlObjectEndDrag(object sender, System.EventArgs e)
        {

        }

        private void toolCreateObjectsBeginDrag(object sender, System.EventArgs e)
        {

        }

        private void toolCreateObjectsEndDrag(object sender, System.EventArgs e)
        {

        }

        private void toolStandardBeginDrag(object sender, System.EventArgs e)
        {

        }

        private void toolStandardEndDrag(object sender, System.EventArgs e)
        {

        }
        #endregion


        /// <summary>
        /// When a toolbar drag ends over the content panel while its floating form is hidden, the
        /// ToolStrip is moved into that form; otherwise only the strip's location is kept in
        /// toolOrgLocation.
        /// </summary>
        private void ToolStripEndDrag(DockingForm frm, System.Windows.Forms.ToolStrip toolStrip)
        {
            Rectangle ractContentClient = toolStripContainer.ContentPanel.ClientRectangle;
            // The cursor is mapped into the content panel's coordinates so it can be tested
            // against that panel's client rectangle.
            Point ptMouse = toolStripContainer.ContentPanel.PointToClient(new Point((System.Windows.Forms.Cursor.Position).X, (System.Windows.Forms.Cursor.Position).Y));

            if (frm.Visible == false && ractContentClient.Contains(ptMouse))
            {
                // The parent panel is read before frm.Controls.Add, because adding the ToolStrip
                // to the form takes it out of that panel.
                frm.parentPanel = (System.Windows.Forms.ToolStripPanel)toolStrip.Parent;

                frm.Controls.Add(toolStrip);
                toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
                // The strip sits below a title band of toolFormTitleHeight, and the form's client
                // area is the strip size plus that band. Example: a 200 by 25 strip with an
                // 18-pixel band gives a 200 by 43 client area.
                toolStrip.Location = new Point(0, toolFormTitleHeight);
                // The form is placed at the cursor in this window's client coordinates, which are
                // the right ones because the form is then added to this window's own controls.
                frm.Location = this.PointToClient(new Point((System.Windows.Forms.Cursor.Position).X, (System.Windows.Forms.Cursor.Position).Y));
                frm.ClientSize = new Size((toolStrip.Size).Width, (toolStrip.Size).Height + toolFormTitleHeight);
                frm.ShowForm();
                this.Controls.Add(frm);
                frm.BringToFront();
            }
            else
            {
                frm.toolOrgLocation = toolStrip.Location;
            }
        }

        private void EditFormClose(object sender, System.EventArgs e)
        {
            // Each close handler unchecks its toolbar's View menu item and then runs that item's
            // click handler, so closing a floating form goes through the same path as unticking
            // the menu.
            menuViewEditToolbar.Checked = false;
            menuViewEditToolbar_Click(sender, e);
        }

        private void ArrangeObjectFormClose(object sender, System.EventArgs e)
        {
            menuViewArrangeToolbar.Checked = false;
            menuViewArrangeToolbar_Click(sender, e);
        }

        private void ControlObjectFormClose(object sender, System.EventArgs e)
        {
            menuViewControlToolbar.Checked = false;
            menuViewControlToolbar_Click(sender, e);
        }

        private void CreateObjectsFormClose(object sender, System.EventArgs e)
        {
            menuViewObjectToolbar.Checked = false;
            menuViewObjectToolbar_Click(sender, e);
        }

        private void CreateShapeFormClose(object sender, System.EventArgs e)
        {
            menuViewCreateShapeToolbar.Checked = false;
            menuViewCreateShapeToolbar_Click(sender, e);
        }

        private void StandardFormClose(object sender, System.EventArgs e)
        {
            menuViewMainToolbar.Checked = false;
            menuViewMainToolbar_Click(sender, e);
        }


        private void EditFormDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking any floating toolbar form stores the toolbar locations and loads
            // them straight back.
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }

        private void ArrangeObjectFormDoubleClick(object sender, MouseEventArgs e)
        {
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }

        private void ControlObjectFormDoubleClick(object sender, MouseEventArgs e)
        {
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }

        private void CreateObjectsFormDoubleClick(object sender, MouseEventArgs e)
        {
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }

        private void CreateShapeFormDoubleClick(object sender, MouseEventArgs e)
        {
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }

        private void StandardFormDoubleClick(object sender, EventArgs e)
        {
            ItiApp.MainFrame.StoreToolbarLocation();

            ItiApp.MainFrame.LoadToolbarLocation();
        }
        public void FormMouse_Down(object sender, MouseEventArgs e)
        {
            // The grab point inside the form is kept so the move handler can hold that point under
            // the cursor.
            DockingForm frm = (DockingForm)sender;
            frm.ptInFormStart = new Point(e.X, e.Y);
        }
        public void FormMouse_Move(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) { return; }
            DockingForm frm = (DockingForm)sender;
            // Only a left-button drag moves the form. The cursor is mapped to this window's client
            // coordinates and shifted back by the grab point. Example: grabbed at (10, 5) with the
            // cursor at (300, 200), the form moves to (290, 195).
            Point mousepos = this.PointToClient(Cursor.Position);
            mousepos.Offset(-(frm.ptInFormStart.X), -(frm.ptInFormStart.Y));
            frm.Location = mousepos;
        }

        public void formStandardMouseUp(object sender, MouseEventArgs e)
        {
        }

        public void formEditMouseUp(object sender, MouseEventArgs e)
        {
        }

        public void formCreateObjectsMouseUp(object sender, MouseEventArgs e)
        {
        }

        public void formCreateShapeMouseUp(object sender, MouseEventArgs e)
        {
        }

        public void formArrangeObjectMouseUp(object sender, MouseEventArgs e)
        {
        }

        public void formControlObjectMouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// This only acts on a form whose bSeperated flag is set. The ToolStrip then follows the
        /// form's visibility and, unless the window is minimized, is docked into the first of the
        /// top, left, right and bottom panels whose client rectangle contains the form's location.
        /// </summary>
        public void FormMouseUp(DockingForm frm, System.Windows.Forms.ToolStrip toolStrip)
        {
            Rectangle Panel1Rect = toolStripContainer.TopToolStripPanel.ClientRectangle;
            Rectangle Panel2Rect = toolStripContainer.LeftToolStripPanel.ClientRectangle;
            Rectangle Panel3Rect = toolStripContainer.RightToolStripPanel.ClientRectangle;
            Rectangle Panel4Rect = toolStripContainer.BottomToolStripPanel.ClientRectangle;
            if (frm.bSeperated == true)
            {
                Point ptMainFrm = frm.Location;
                Size size = this.Size;
                if (frm.Visible == true)
                {
                    toolStrip.Visible = true;
                }
                else
                {
                    toolStrip.Visible = false;
                }
                if (this.WindowState != FormWindowState.Minimized)
                {

                    if (Panel1Rect.Contains(ptMainFrm))
                    {
                        toolStrip.Location = new Point(frm.Location.X, frm.Location.Y);
                        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                        toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
                    }
                    else if (Panel2Rect.Contains(ptMainFrm))
                    {
                        toolStrip.Location = new Point(frm.Location.X, frm.Location.Y);
                        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                        toolStripContainer.LeftToolStripPanel.Controls.Add(toolStrip);
                    }
                    else if (Panel3Rect.Contains(ptMainFrm))
                    {
                        toolStrip.Location = new Point(frm.Location.X, frm.Location.Y);
                        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                        toolStripContainer.RightToolStripPanel.Controls.Add(toolStrip);
                    }
                    else if (Panel4Rect.Contains(ptMainFrm))
                    {
                        toolStrip.Location = new Point(frm.Location.X, frm.Location.Y);
                        toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                        toolStripContainer.BottomToolStripPanel.Controls.Add(toolStrip);
                    }
                    // Adding the strip to a panel takes it out of the form, so a form that no
                    // longer holds it is undocked and the handler ends.
                    if (frm.Contains(toolStrip) == false)
                    {
                        frm.UnDock();
                        return;
                    }
                    else
                    {
                        // Otherwise the form's position against the window edges decides, first
                        // match winning: above the top goes to the top panel, past the left edge
                        // to the left panel, and within 100 pixels of the right or bottom edge to
                        // those panels. Example: a window 800 wide with the form at X 720 gives
                        // 820 > 800, so the right panel is chosen.
                        if (ptMainFrm.Y < 0)
                        {
                            toolStrip.Location = new Point(0, -1);
                            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                            toolStripContainer.TopToolStripPanel.Controls.Add(toolStrip);
                        }
                        else if (ptMainFrm.X < 0)
                        {
                            toolStrip.Location = new Point(-1, 0);
                            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                            toolStripContainer.LeftToolStripPanel.Controls.Add(toolStrip);
                        }
                        else if (ptMainFrm.X + 100 > size.Width)
                        {
                            toolStrip.Location = new Point(-1, 0);
                            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                            toolStripContainer.RightToolStripPanel.Controls.Add(toolStrip);
                        }
                        else if (ptMainFrm.Y + 100 > size.Height)
                        {
                            toolStrip.Location = new Point(-1, 0);
                            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
                            toolStripContainer.BottomToolStripPanel.Controls.Add(toolStrip);
                        }

                    }
                }
                // If edge docking has moved the strip out of the form, the form is undocked and
                // the toolbar locations are stored and loaded again. When nothing moved the strip,
                // including when the window is minimized, the form stays floating.
                if (frm.Contains(toolStrip) == false)
                {
                    frm.UnDock();
                    StoreToolbarLocation();
                    LoadToolbarLocation();
                }
            }

        }
    }//end of MainFrame
}//end of namespace
