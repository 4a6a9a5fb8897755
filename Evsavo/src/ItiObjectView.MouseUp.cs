/*
 * Finishes a left-button drag or click on the drawing workspace. The release point is first
 * converted to document coordinates, with the origin moved to the centre of the background image.
 * The method then branches on the create option that was active at release. In select mode it can
 * complete a rubber-band selection, a clone or move of dragged objects, a texture resize, a plain
 * resize, or a single click. Each create mode keeps or discards the object drawn during the drag.
 * Most commits record an undo snapshot through ItiUndoRedoAction.Add first, and the tail resets
 * the shared press point and resize flags, which the early returns skip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo
{
    internal partial class ItiObjectView : IDisposable
    {
        /// <summary>
        /// Mouse-up handler for the workspace. It relies on state left by the press and move
        /// handlers: m_bDragging, m_ptLBtnDown, _selected_objects, m_listCopiedObj,
        /// _old_selected_indexs and _old_selected_objects, the resize flags and m_itiCreateOption.
        /// sender is handed to the hit-test and resize helpers, and it is cast to Control when a
        /// dialog is shown or the owning form is looked up.
        /// </summary>
        public void On_LButtonUp(object sender, MouseEventArgs e)
        {
            // Only a press that started a drag is finished here. A release without one returns at
            // once, before any state is touched.
            if (!m_bDragging)
            {
                return;
            }

            // The drag flag is cleared before any other check. Even when a later guard returns
            // early, a second MouseUp for the same press is therefore ignored.
            m_bDragging = false;
            // With a zero or negative document zoom nothing is committed. The method returns with
            // only the drag flag cleared.
            if (ItiApp.MainFrame.Document.m_fZoom <= 0f)
            {
                return;
            }

            // The release that follows a double-click is swallowed once. The flag is reset and the
            // method returns, which also skips the end-of-method reset of the press point and
            // flags.
            if (bDoubleClickPeriod)
            {
                bDoubleClickPeriod = false;
                return;
            }

            PointF PointToDoc;

            // The control-space mouse location becomes a document point. Which of the two
            // converters is used depends on whether the document displays system pixel units.
            if (!ItiDocument.DisplaySystemPixelUnit)
            {
                PointToDoc = ConvertToUnitPoint(e.Location);
            }
            else
            {
                PointToDoc = ConvertToLogicPixel(e.Location);
            }

            // Both conversions measure from the image's top-left corner, so this subtraction moves
            // the origin to the image centre. The halves use integer division: with an 801 by 600
            // image, a point at (400, 300) becomes (0, 0) and the left edge lies at x = -400.
            PointToDoc.X -= Document.BackgroundImage.Width / 2;
            PointToDoc.Y -= Document.BackgroundImage.Height / 2;

            // The image size in points at 72 per inch. For example, 2480 pixels at 300 dpi gives
            // 72 * 2480 / 300 = 595.2, which Convert.ToInt32 rounds to 595.
            Size documentSize = new Size
            (
                Convert.ToInt32(72f * Document.BackgroundImage.Width / Document.BackgroundImage.HorizontalResolution),
                Convert.ToInt32(72f * Document.BackgroundImage.Height / Document.BackgroundImage.VerticalResolution)
            );
            ItiDrawObject curr_iti_object;

            // Formula-edit pick mode: the clicked object supplies a reference for the formula
            // editor instead of being selected. If the hit object is already in the current
            // selection nothing happens, and the pick mode stays on.
            if (Document.IsSelectObjectModeForFormulaEdit)
            {
                curr_iti_object = GetObjectOnPoint(PointToDoc, sender, true, true, false);
                if (_selected_objects.IndexOf(curr_iti_object) != -1)
                {
                    return;
                }

                if (curr_iti_object is ItiRect)
                {
                    // The reference is "n" followed by the index (index 12 gives "n12") when the
                    // condition holds, that is, a non-negative index with a null label, or an
                    // empty label. Otherwise the table-cell label serves as both the reference and
                    // the name.
                    if ((((ItiRect)curr_iti_object).Index >= 0) && ((ItiRect)curr_iti_object).m_TableCellLabel == null || ((ItiRect)curr_iti_object).m_TableCellLabel == "")
                    {
                        Document.SelectedObjectIdx = "n" + ((ItiRect)curr_iti_object).Index;
                        Document.SelectedObjectName = curr_iti_object.Name;
                    }
                    else
                    {
                        Document.SelectedObjectIdx = ((ItiRect)curr_iti_object).m_TableCellLabel;
                        Document.SelectedObjectName = Document.SelectedObjectIdx;
                    }
                    // Only a rect leaves pick mode and refreshes the property panel. A click on
                    // any other object, or on empty space, leaves the mode active for the next
                    // click.
                    Document.IsSelectObjectModeForFormulaEdit = false;
                    ItiApp.MainFrame.ShowProperty();
                }
                // The press point is cleared here, and the return skips the common reset at the
                // end of the method.
                m_ptLBtnDown = default(PointF);
                return;
            }

            // Any rectangle left over from an earlier rubber-band selection is discarded. A new
            // one is built only if this release turns out to be a rubber-band selection.
            if (!rtLastSelect.IsEmpty)
            {
                rtLastSelect = default(Rectangle);
            }

            RectangleF rtDrag = default(Rectangle);

            // Presses left of or above the image's left or top edge are ignored. With an 800 pixel
            // wide image the left edge is x = -400, so a press at x = -450 returns here without
            // any reset.
            if (m_ptLBtnDown.X < -Document.BackgroundImage.Width / 2 || m_ptLBtnDown.Y < -Document.BackgroundImage.Height / 2)
            {
                return;
            }

            // Formulas and values for rects are written into this spreadsheet view. When the
            // application runs from the command line, its own sheet is used instead of the main
            // frame's.
            FarPoint.Win.Spread.SheetView formulaSheet = ItiApp.MainFrame.SheetForFormula;
            if (ItiApp.IsProcessCommandLine)
            {
                formulaSheet = ItiApp.fpSheetForFormula;
            }

            // The option is copied before the switch. Several branches reassign m_itiCreateOption,
            // for example after a label-table click or once an object is committed, and those
            // changes take effect only from the next gesture.
            ItiEnumCreateOption iEnumCreateOption = m_itiCreateOption;

            //**********************************************//
            // ItiEnumCreateMode.select  ==> 普通鼠标选择  // 2007.05.23
            //**********************************************//
            switch (iEnumCreateOption)
            {
                case ItiEnumCreateOption.select:
                    {

                        // With nothing selected (ObjectCount below 1) and no horizontal or
                        // vertical guide selected, the drag counts as a rubber-band selection.
                        // Otherwise it finishes a paste, move, resize or click.
                        if (ObjectCount < 1 && m_listSelectedHGuide.Count < 1 && m_listSelectedVGuide.Count < 1)
                        {
                            // The band is normalised from the press and release points. A press at
                            // (100, 50) and release at (40, 80) give location (40, 50) and size
                            // (60, 30), whichever way the user dragged.
                            rtLastSelect = new RectangleF(new PointF(Math.Min(m_ptLBtnDown.X, PointToDoc.X), Math.Min(m_ptLBtnDown.Y, PointToDoc.Y)), new SizeF(Math.Abs(m_ptLBtnDown.X - PointToDoc.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                            // Unless Ctrl alone is held, the previous selection is cleared first.
                            // Ctrl+Shift counts as not Ctrl here, so only a plain Ctrl adds to the
                            // selection.
                            if (Control.ModifierKeys != Keys.Control)
                            {
                                ClearSelectObjectList(sender, true);
                            }
                            List<ItiDrawObject> objectlist = Document.m_listObjects;
                            // While a label table is being edited, the band can only pick that
                            // table's new cell rects, shapes, checks and images. Ordinary document
                            // objects are left out.
                            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                            {
                                objectlist = new List<ItiDrawObject>();
                                foreach (ItiRect curr_rect in ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellRects)
                                    objectlist.Add(curr_rect);
                                foreach (ItiShape curr_shape in ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellShapes)
                                    objectlist.Add(curr_shape);
                                foreach (ItiCheck curr_check in ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellChecks)
                                    objectlist.Add(curr_check);
                                foreach (ItiImage curr_image in ItiApp.MainFrame.ForcedEdit_LabelTable.NewCellImages)
                                    objectlist.Add(curr_image);
                            }
                            foreach (ItiDrawObject curr_obj in objectlist)
                            {
                                // A group is never selected as a whole by the band; each member is
                                // tested on its own. The continue skips the group itself even when
                                // the band has zero width or height, so a plain click selects
                                // nothing inside it.
                                if (curr_obj is ItiGroup && rtLastSelect.Width != 0 && rtLastSelect.Height != 0)
                                {
                                    ItiGroup group_curr_obj = curr_obj as ItiGroup;
                                    foreach (ItiDrawObject curr_group_obj in group_curr_obj.m_listGroupObject)
                                    {
                                        // The SetSelection test stops objects that were already
                                        // selected (kept by Ctrl) from being added a second time.
                                        // Selected rects are also put into text-input status.
                                        if (ContainObjectWithinRegion(curr_group_obj) && !curr_group_obj.SetSelection)
                                        {
                                            _selected_objects.Add(curr_group_obj);
                                            curr_group_obj.SetSelection = true;
                                            if (curr_group_obj is ItiRect)
                                                ((ItiRect)curr_group_obj).m_bInputTextStatus = true;
                                        }
                                    }
                                    continue;
                                }
                                // A band with zero width or height (a click without movement) adds
                                // nothing. Each candidate must lie within the band according to
                                // ContainObjectWithinRegion.
                                if (rtLastSelect.Width != 0 && rtLastSelect.Height != 0 && ContainObjectWithinRegion(curr_obj) && !curr_obj.SetSelection)
                                {
                                    _selected_objects.Add(curr_obj);
                                    curr_obj.SetSelection = true;
                                    if (curr_obj is ItiRect)
                                        ((ItiRect)curr_obj).m_bInputTextStatus = true;
                                }
                            }
                            ItiApp.MainFrame.ShowProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                        }
                        else
                        {
                            // A non-empty m_listCopiedObj means the drag carried copies along with
                            // it. The next lines swap the two lists. Afterwards _selected_objects
                            // holds what was in m_listCopiedObj, and m_listCopiedObj holds the
                            // objects that were selected during the drag.
                            if (m_listCopiedObj.Count > 0)
                            {
                                ItiApp.DontRefresh = false;
                                List<ItiDrawObject> list_tmp = new List<ItiDrawObject>();
                                list_tmp.AddRange(m_listCopiedObj);
                                m_listCopiedObj.Clear();
                                m_listCopiedObj.AddRange(_selected_objects);
                                _selected_objects.Clear();
                                _selected_objects.AddRange(list_tmp);
                                list_tmp.Clear();
                                ItiApp.MainFrame._iti6document.IsModified = true;
                                bool isBelowRectSet = false;

                                // The mask test treats Ctrl+Shift as a clone too. This is unlike
                                // the rubber-band test, which requires Ctrl alone.
                                bool isClone = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                                if (isClone)
                                {
                                    // The count covers objects that would actually be added. Those
                                    // already in m_listObjects are not counted, and a group counts
                                    // as its member count. A group of 4 plus one rect gives 5.
                                    int addObjCount = 0;
                                    foreach (ItiDrawObject cur_obj in m_listCopiedObj)
                                    {
                                        if (Document.m_listObjects.IndexOf(cur_obj) < 0)
                                        {
                                            if (cur_obj is ItiGroup)
                                            {
                                                addObjCount = addObjCount + (cur_obj as ItiGroup).m_listGroupObject.Count;
                                            }
                                            else
                                            {
                                                addObjCount++;
                                            }
                                        }
                                    }

                                    // The document may hold at most 2000 objects after cloning.
                                    // With 1995 present and 5 to add, the total is 2000 and the
                                    // clone proceeds; with 6 to add, the error box appears and the
                                    // release is handled as a move instead.
                                    if (ItiDocument.GetObjectsCount(Document.m_listObjects) + addObjCount > 2000)
                                    {
                                        MessageBox.Show(Evsavo.Properties.Resources.ErrorOverloadObject, Application.ProductName);
                                        ItiApp.MainFrame.UpdateToolStrip();
                                        ItiApp.MainFrame.Workspace.Invalidate();
                                        isClone = false;
                                    }
                                }

                                if (isClone)
                                {
                                    // The list being deselected is remembered. If no object ends
                                    // up selected after cloning, this earlier selection is
                                    // restored.
                                    List<ItiDrawObject> old_selected_objects = new List<ItiDrawObject>();
                                    old_selected_objects.AddRange(_selected_objects);
                                    foreach (ItiDrawObject cur_obj in _selected_objects)
                                        cur_obj.SetSelection = false;
                                    _selected_objects.Clear();
                                    foreach (ItiDrawObject cur_obj in m_listCopiedObj)
                                    {
                                        ItiDrawObject iti_obj = cur_obj;
                                        // Objects flagged m_bSnapOneself are skipped completely:
                                        // they get no index, no selection and no place in the
                                        // document.
                                        if (!iti_obj.m_bSnapOneself)
                                        {
                                            // The dragged object stops being a preview or copy in
                                            // progress. EndResize ends any resize still open from
                                            // the drag before the object becomes a real document
                                            // member.
                                            iti_obj.m_bIsCreating = false;
                                            iti_obj.SetSelection = true;
                                            iti_obj.SetCopying = false;
                                            iti_obj.SetPreview = false;
                                            iti_obj.EndResize();

                                            if (iti_obj is ItiRect)
                                            {
                                                ItiRect iti_rect = iti_obj as ItiRect;
                                                // The clone receives its own rect index from the
                                                // document. That index also chooses the spreadsheet
                                                // row (index minus one) that holds the rect's
                                                // formula or value.
                                                iti_rect.Index = Document.GetAvailableObjectIndex(typeof(ItiRect));
                                                _selected_objects.Add(iti_obj);

                                                try
                                                {
                                                    // Formula rects are rewritten for the sheet. Every
                                                    // "n" becomes "SF" inside a label table and "SG"
                                                    // otherwise, and every "t" is then removed, so
                                                    // "n3+n4" outside a table becomes "SG3+SG4". Column
                                                    // 499 serves label-table rects and column 500 the
                                                    // others.
                                                    if (iti_rect.TextMode == ItiRectTextMode.Formula)
                                                    {
                                                        string fml = iti_rect.Formula.Replace("n", iti_rect.IsInLabelTable ? "SF" : "SG");
                                                        fml = fml.Replace("t", "");
                                                        formulaSheet.SetFormula(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, fml);
                                                    }
                                                    else
                                                    {
                                                        // For non-formula rects the formula cell is reset to
                                                        // "0". Its value is then the text, for date mode or
                                                        // an empty numeric string, or else the numeric
                                                        // string.
                                                        formulaSheet.SetFormula(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, "0");
                                                        if (iti_rect.TextMode == ItiRectTextMode.Date || iti_rect.m_strNumerical == "")
                                                            formulaSheet.SetValue(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, iti_rect.Text);
                                                        else
                                                            formulaSheet.SetValue(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, iti_rect.m_strNumerical);
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A failure while writing the sheet is only logged.
                                                    // The clone still goes ahead without its sheet
                                                    // entry.
                                                    ItiApp.WriteBJYLogFile(ex.ToString());
                                                }

                                                // Rects cloned while a label table is being edited
                                                // become cells of that table. They are flagged as
                                                // in-table and listed among its new cell rects.
                                                ItiLabelTable iti_labeltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                                if (iti_labeltable != null && iti_labeltable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                                {
                                                    iti_rect.IsInLabelTable = true;
                                                    iti_labeltable.NewCellRects.Add(iti_rect);
                                                }
                                            }
                                            else if (iti_obj is ItiGroup)
                                            {
                                                // Each member of a cloned group gets a fresh index
                                                // and its sheet entry. Members already selected join
                                                // the selection, but the group object itself is not
                                                // added to _selected_objects.
                                                foreach (ItiDrawObject iti_child_obj in (iti_obj as ItiGroup).m_listGroupObject)
                                                {
                                                    if (iti_child_obj.SetSelection)
                                                        _selected_objects.Add(iti_child_obj);
                                                    // Each member is appended to m_listObjects right
                                                    // after getting its index. All members are removed
                                                    // again once the loop ends, so only the group object
                                                    // ends up in the list.
                                                    iti_child_obj.Index = Document.GetAvailableObjectIndex(iti_child_obj.GetType());
                                                    Document.m_listObjects.Add(iti_child_obj);

                                                    if (iti_child_obj is ItiRect)
                                                    {
                                                        ItiRect iti_rect = iti_child_obj as ItiRect;
                                                        try
                                                        {
                                                            if (iti_rect.TextMode == ItiRectTextMode.Formula)
                                                            {
                                                                string fml = iti_rect.Formula.Replace("n", iti_rect.IsInLabelTable ? "SF" : "SG");
                                                                fml = fml.Replace("t", "");
                                                                formulaSheet.SetFormula(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, fml);
                                                            }
                                                            else
                                                            {
                                                                // For group members the formula cell is cleared to
                                                                // an empty string before the value is written.
                                                                formulaSheet.SetFormula(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, "");
                                                                if (iti_rect.TextMode == ItiRectTextMode.Date || iti_rect.m_strNumerical == "")
                                                                    formulaSheet.SetValue(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, iti_rect.Text);
                                                                else
                                                                    formulaSheet.SetValue(iti_rect.Index - 1, iti_rect.IsInLabelTable ? 499 : 500, iti_rect.m_strNumerical);
                                                            }
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            ItiApp.WriteBJYLogFile(ex.ToString());
                                                        }
                                                    }

                                                }
                                                foreach (ItiDrawObject iti_child_obj in (iti_obj as ItiGroup).m_listGroupObject)
                                                    Document.m_listObjects.Remove(iti_child_obj);
                                            }
                                            else
                                            {
                                                // Checks, shapes and images get type-specific
                                                // indexes and, while a label table is being edited,
                                                // join its matching new-cell list. Any other object
                                                // type only gets an index and a selection entry.
                                                ItiLabelTable iti_labeltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                                if (iti_obj is ItiCheck)
                                                {
                                                    ItiCheck iti_check = iti_obj as ItiCheck;
                                                    iti_check.Index = _document.GetAvailableObjectIndex(typeof(ItiCheck));
                                                    _selected_objects.Add(iti_obj);
                                                    if (iti_labeltable != null && iti_labeltable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                                        iti_labeltable.NewCellChecks.Add(iti_check);

                                                }
                                                else if (iti_obj is ItiShape)
                                                {
                                                    ItiShape iti_shap = iti_obj as ItiShape;
                                                    iti_shap.Index = _document.GetAvailableObjectIndex(typeof(ItiShape));
                                                    _selected_objects.Add(iti_obj);
                                                    if (iti_labeltable != null && iti_labeltable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                                        iti_labeltable.NewCellShapes.Add(iti_shap);
                                                }
                                                else if (iti_obj is ItiImage)
                                                {
                                                    ItiImage iti_image = iti_obj as ItiImage;
                                                    iti_image.Index = _document.GetAvailableObjectIndex(typeof(ItiImage));
                                                    _selected_objects.Add(iti_obj);
                                                    if (iti_labeltable != null && iti_labeltable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                                        iti_labeltable.NewCellImages.Add(iti_image);
                                                }
                                                else
                                                {
                                                    iti_obj.Index = _document.GetAvailableObjectIndex(iti_obj.GetType());
                                                    _selected_objects.Add(iti_obj);
                                                }
                                            }

                                            // The undo snapshot is recorded just before each new
                                            // object is appended. Objects already in the list are
                                            // neither appended nor snapshotted.
                                            if (Document.m_listObjects.IndexOf(iti_obj) < 0)
                                            {
                                                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                                                Document.m_listObjects.Add(iti_obj);
                                            }

                                            // A cloned ItiRectSet raises this flag. Later, every
                                            // other selected object is then put back into preview
                                            // state.
                                            if (iti_obj is ItiRectSet)
                                            {
                                                isBelowRectSet = true;
                                            }
                                        }
                                    }
                                    // If every copy was skipped, for example because all were
                                    // flagged m_bSnapOneself, the selection would be empty. The
                                    // earlier selection and its SetSelection flags are restored
                                    // instead.
                                    if (ObjectCount == 0)
                                    {
                                        _selected_objects.AddRange(old_selected_objects);
                                        foreach (ItiDrawObject cur_obj in _selected_objects)
                                            cur_obj.SetSelection = true;
                                    }
                                    old_selected_objects.Clear();
                                    old_selected_objects = null;
                                }
                                else
                                {
                                    // Move branch: i walks m_listCopiedObj while j walks the
                                    // selection, and objects with a locked region consume no copy.
                                    // For a selection [a1, a2, b] with a1 and a2 in group G and
                                    // copies [Gcopy, bcopy]: a1 gives G the region of Gcopy and i
                                    // becomes 1, a2 is skipped as a later member of the same
                                    // group, and b takes the geometry of bcopy.
                                    int i = 0;
                                    for (int j = 0; j < ObjectCount; j++)
                                    {
                                        ItiDrawObject cur_obj = _selected_objects[j];
                                        if (!cur_obj.SetLockRegion)
                                        {
                                            cur_obj.EndResize();
                                            cur_obj.SetPreview = false;
                                            ItiDrawObject copied_obj = null;

                                            if (i < m_listCopiedObj.Count)
                                            {
                                                copied_obj = m_listCopiedObj[i];
                                                // For group members only the first selected member
                                                // of each group acts, and only when the matching
                                                // copy is a group. It resizes the parent group from
                                                // that copy. If the copy is not a group, nothing is
                                                // applied and i does not advance.
                                                if (cur_obj.m_bIsGroupMember && cur_obj.m_itiGroupParent != null)
                                                {
                                                    bool bIsPrev = false;
                                                    for (int k = 0; k < j; k++)
                                                    {
                                                        if (_selected_objects[k].m_bIsGroupMember && _selected_objects[k].m_itiGroupParent != null && _selected_objects[k].m_itiGroupParent == cur_obj.m_itiGroupParent)
                                                        {
                                                            bIsPrev = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!bIsPrev && copied_obj is ItiGroup)
                                                    {
                                                        (cur_obj.m_itiGroupParent as ItiGroup).EndResize();
                                                        (cur_obj.m_itiGroupParent as ItiGroup).Region = (copied_obj as ItiGroup).Region;
                                                        i++;
                                                    }
                                                }
                                                else
                                                {
                                                    // A free object takes region, centre, size and Curl
                                                    // from its copy.
                                                    cur_obj.Region = copied_obj.Region;
                                                    cur_obj.Center = copied_obj.Center;
                                                    cur_obj.Size = copied_obj.Size;
                                                    cur_obj.Curl = copied_obj.Curl;
                                                    i++;

                                                    if (cur_obj is ItiRectSet)
                                                    {
                                                        isBelowRectSet = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Outside label-table editing, the move is committed so that
                                    // undo returns to the state before the press. For each
                                    // recorded slot the moved object is cloned, the slot gets its
                                    // pre-press object back, the undo snapshot is taken, and then
                                    // the moved clones are put back. bNoIncreaseIndex stays true
                                    // during these Clone calls and is cleared afterwards.
                                    ItiLabelTable iti_labeltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                    if (iti_labeltable == null || iti_labeltable.State != ItiLabelTable.ItiLabelTableState.EDITING)
                                    {
                                        ItiApp.bNoIncreaseIndex = true;
                                        List<ItiDrawObject> m_listLastMovedObj = new List<ItiDrawObject>();
                                        for (int k = 0; k < _old_selected_indexs.Count; k++)
                                        {
                                            int m_oldselectedindex = _old_selected_indexs[k];
                                            // A negative recorded index marks an entry with
                                            // nothing to swap. Such entries are skipped in all
                                            // three loops.
                                            if (m_oldselectedindex < 0)
                                                continue;
                                            m_listLastMovedObj.Add(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex].Clone() as ItiDrawObject);
                                            ItiApp.MainFrame.Document.m_listObjects.RemoveAt(m_oldselectedindex);

                                            //return object size to before size.
                                            var old_obj = _old_selected_objects[k];
                                            // Pre-press rects and table links are refreshed before
                                            // being reinserted, so their size matches the state
                                            // the snapshot should capture.
                                            if (old_obj is ItiRect)
                                            {
                                                (old_obj as ItiRect).Refresh();
                                            }
                                            else if (old_obj is ItiTableLink)
                                            {
                                                (old_obj as ItiTableLink).Refresh();
                                            }

                                            ItiApp.MainFrame.Document.m_listObjects.Insert(m_oldselectedindex, _old_selected_objects[k]);
                                        }
                                        ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

                                        // m_nindex counts only the valid slots, so it lines up
                                        // with m_listLastMovedObj. For recorded indexes [3, -1,
                                        // 7], clones 0 and 1 go back into slots 3 and 7.
                                        int m_nindex = 0;
                                        for (int k = 0; k < _old_selected_indexs.Count; k++)
                                        {
                                            int cur_idx = _old_selected_indexs[k];
                                            if (cur_idx < 0)
                                                continue;
                                            ItiDrawObject cur_obj = m_listLastMovedObj[m_nindex];

                                            // To refresh tablelink ItiRect
                                            if (cur_obj is ItiTableLink && ((ItiTableLink)(cur_obj)).IsGeneralizedFontSize)
                                                ((ItiTableLink)(cur_obj)).Refresh();

                                            ItiApp.MainFrame.Document.m_listObjects.RemoveAt(cur_idx);
                                            ItiApp.MainFrame.Document.m_listObjects.Insert(cur_idx, m_listLastMovedObj[m_nindex]);

                                            m_nindex++;
                                        }

                                        // The selection is rebuilt from the document slots,
                                        // because those now hold the clones and no longer the
                                        // objects selected before. A group is marked selected but
                                        // only its selected members go into the list.
                                        _selected_objects.Clear();
                                        for (int k = 0; k < _old_selected_indexs.Count; k++)
                                        {
                                            int m_oldselectedindex = _old_selected_indexs[k];
                                            if (m_oldselectedindex < 0)
                                                continue;

                                            ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex].SetSelection = true;
                                            if (!(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] is ItiGroup))
                                            {
                                                _selected_objects.Add(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex]);
                                            }
                                            if (ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] is ItiGroup)
                                            {
                                                ItiGroup iti_group = ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] as ItiGroup;
                                                foreach (ItiDrawObject cur_group_obj in iti_group.m_listGroupObject)
                                                    if (cur_group_obj.SetSelection)
                                                        _selected_objects.Add(cur_group_obj);
                                            }
                                        }
                                        ItiApp.bNoIncreaseIndex = false;
                                    }
                                    else
                                    {
                                        // During label-table editing no swap takes place, and the
                                        // snapshot is taken of the current, already moved state.
                                        ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                                    }
                                }

                                // When a rect set was cloned or moved, every other selected object
                                // is set back to preview state.
                                if (isBelowRectSet)
                                {
                                    foreach (ItiDrawObject cur_obj in _selected_objects)
                                        if (!(cur_obj is ItiRectSet))
                                            cur_obj.SetPreview = true;
                                }

                                // The copies are discarded so the next drag does not find stale
                                // objects.
                                m_listCopiedObj.Clear();

                                ItiApp.MainFrame.ShowProperty();
                                ItiApp.MainFrame.Workspace.Invalidate();
                                break;
                            }
                            else
                            {
                                // No copies were dragged, so the gesture was a texture resize, a
                                // move or resize, or a simple click on the existing selection.
                                if (ObjectCount > 0)
                                {
                                    // Ending a texture resize on a rect set applies the final
                                    // point and restores the default cursor. The break skips the
                                    // guide and label-table checks below.
                                    if (_selected_objects[0] is ItiRectSet && bIsTextureResize)
                                    {
                                        ItiRectSet iti_rectset = _selected_objects[0] as ItiRectSet;
                                        iti_rectset.m_bIsMovingCrossLine = false;
                                        ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                                        iti_rectset.ResizeTexture(sender, PointToDoc, true);
                                        bIsTextureResize = false;
                                        break;
                                    }
                                    else if (_selected_objects[0] is ItiTableLink && bIsTextureResize)
                                    {
                                        ItiTableLink iti_tablelink = _selected_objects[0] as ItiTableLink;
                                        iti_tablelink.m_bIsMovingCrossLine = false;
                                        ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
                                        iti_tablelink.ResizeTexture(sender, PointToDoc, true);
                                        bIsTextureResize = false;
                                        // Assigning the property to itself runs its setter again
                                        // with the current value after the table-link texture
                                        // resize.
                                        iti_tablelink.IsGeneralizedFontSize = iti_tablelink.IsGeneralizedFontSize;
                                        ItiApp.MainFrame.ShowProperty();
                                        break;
                                    }
                                    else
                                    {
                                        // Any difference between the press and release points
                                        // means the selection was moved or resized. ResizeObject
                                        // applies the final point with mode 1.
                                        if (m_ptLBtnDown != PointToDoc)
                                        {
                                            ResizeObject(sender, PointToDoc, 1);
                                            bIsObjectResize = false;

                                            ItiLabelTable iti_labeltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                            // This is the same undo swap as for a dragged paste:
                                            // the document briefly holds the pre-press objects,
                                            // the snapshot is taken, and the moved clones go back.
                                            // Here the restored objects are not refreshed, and
                                            // their preview flag is cleared when the selection is
                                            // rebuilt.
                                            if (iti_labeltable == null || iti_labeltable.State != ItiLabelTable.ItiLabelTableState.EDITING)
                                            {
                                                List<ItiDrawObject> m_listLastMovedObj = new List<ItiDrawObject>();
                                                ItiApp.bNoIncreaseIndex = true;
                                                for (int k = 0; k < _old_selected_indexs.Count; k++)
                                                {
                                                    int m_oldselectedindex = _old_selected_indexs[k];
                                                    if (m_oldselectedindex < 0)
                                                        continue;
                                                    m_listLastMovedObj.Add(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex].Clone() as ItiDrawObject);
                                                    ItiApp.MainFrame.Document.m_listObjects.RemoveAt(m_oldselectedindex);
                                                    ItiApp.MainFrame.Document.m_listObjects.Insert(m_oldselectedindex, _old_selected_objects[k]);
                                                }

                                                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

                                                int m_nindex = 0;
                                                for (int k = 0; k < _old_selected_indexs.Count; k++)
                                                {
                                                    int cur_idx = _old_selected_indexs[k];
                                                    if (cur_idx < 0)
                                                        continue;
                                                    ItiDrawObject cur_obj = m_listLastMovedObj[m_nindex];

                                                    // To refresh tablelink ItiRect
                                                    if (cur_obj is ItiTableLink && ((ItiTableLink)(cur_obj)).IsGeneralizedFontSize)
                                                        ((ItiTableLink)(cur_obj)).Refresh();

                                                    ItiApp.MainFrame.Document.m_listObjects.RemoveAt(cur_idx);
                                                    ItiApp.MainFrame.Document.m_listObjects.Insert(cur_idx, m_listLastMovedObj[m_nindex]);

                                                    m_nindex++;
                                                }
                                                _selected_objects.Clear();
                                                for (int k = 0; k < _old_selected_indexs.Count; k++)
                                                {
                                                    int m_oldselectedindex = _old_selected_indexs[k];
                                                    if (m_oldselectedindex < 0)
                                                        continue;

                                                    ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex].SetPreview = false;
                                                    ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex].SetSelection = true;
                                                    if (!(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] is ItiGroup))
                                                    {
                                                        _selected_objects.Add(ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex]);
                                                    }
                                                    if (ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] is ItiGroup)
                                                    {
                                                        ItiGroup iti_group = ItiApp.MainFrame.Document.m_listObjects[m_oldselectedindex] as ItiGroup;
                                                        foreach (ItiDrawObject cur_group_obj in iti_group.m_listGroupObject)
                                                            if (cur_group_obj.SetSelection)
                                                                _selected_objects.Add(cur_group_obj);
                                                    }
                                                }
                                                ItiApp.bNoIncreaseIndex = false;
                                            }
                                            else
                                            {
                                                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
                                            }
                                        }
                                        // A real drag marks the document modified. A release at
                                        // the press point is handled as a click on whatever lies
                                        // under the cursor.
                                        if (PointToDoc != m_ptLBtnDown)
                                        {
                                            ItiApp.MainFrame._iti6document.IsModified = true;
                                            ItiApp.MainFrame.UpdateToolStrip();
                                        }
                                        else
                                        {
                                            // The hit test takes the top object at the point. For
                                            // a group, the member under the point is used instead,
                                            // if there is one.
                                            ItiDrawObject curr_object = GetObjectOnPoint(PointToDoc, sender, true, false, false);
                                            if (curr_object is ItiGroup)
                                            {
                                                ItiDrawObject objectContainPoint = ObjectContainPoint(curr_object, PointToDoc, sender, true, false, true);
                                                if (objectContainPoint != null)
                                                {
                                                    curr_object = objectContainPoint;
                                                }
                                            }

                                            // A plain click on a rect, with neither Ctrl nor
                                            // Shift, narrows the selection to that rect. Every
                                            // other selected object is deselected first.
                                            if (curr_object is ItiRect && (Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                                            {
                                                ItiRect iti_rect2 = curr_object as ItiRect;
                                                for (int m_nindex = 0; m_nindex < ObjectCount; m_nindex++)
                                                {
                                                    if (iti_rect2 != (_selected_objects[m_nindex] as ItiRect))
                                                        _selected_objects[m_nindex].SetSelection = false;
                                                }
                                                _selected_objects.Clear();
                                                _selected_objects.Add(curr_object);
                                                curr_object.SetSelection = true;
                                                // With automatic input-text status on, the format
                                                // box opens while the text editor is in candidating
                                                // state. When the editor is idle, it opens only if
                                                // the click's control coordinates fall inside the
                                                // editor's bounds.
                                                if (ItiRegistry.AutoValue.InputTextStatus)
                                                {
                                                    if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.CANDIDATING)
                                                    {
                                                        ItiApp.MainFrame.ShowItiFormatBox(iti_rect2);
                                                    }
                                                    else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.NULL)
                                                    {
                                                        Rectangle rtEditor = new Rectangle(ItiApp.MainFrame.TextEditor.Left, ItiApp.MainFrame.TextEditor.Top, ItiApp.MainFrame.TextEditor.Width, ItiApp.MainFrame.TextEditor.Height);
                                                        Rectangle rtClick = new Rectangle(e.X, e.Y, 1, 1);
                                                        if (rtEditor.IntersectsWith(rtClick))
                                                        {
                                                            ItiApp.MainFrame.ShowItiFormatBox(iti_rect2);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Without automatic input-text status, editing takes
                                                    // two clicks inside the editor bounds. The first
                                                    // only sets m_bInputTextStatus, and the second opens
                                                    // the format box.
                                                    Rectangle rtEditor = new Rectangle(ItiApp.MainFrame.TextEditor.Left, ItiApp.MainFrame.TextEditor.Top, ItiApp.MainFrame.TextEditor.Width, ItiApp.MainFrame.TextEditor.Height);
                                                    Rectangle rtClick = new Rectangle(e.X, e.Y, 1, 1);
                                                    if (rtEditor.IntersectsWith(rtClick))
                                                    {
                                                        if (iti_rect2.m_bInputTextStatus)
                                                        {
                                                            ItiApp.MainFrame.ShowItiFormatBox(iti_rect2);
                                                        }
                                                        else
                                                        {
                                                            iti_rect2.m_bInputTextStatus = true;
                                                        }
                                                    }
                                                }
                                            }
                                            // A Ctrl-click or Shift-click (exactly one modifier)
                                            // on an object that was already selected before this
                                            // press toggles it off. bAddByLBtnDown rules out
                                            // objects the press itself just added.
                                            if (curr_object != null && curr_object.SetSelection && _selected_objects.IndexOf(curr_object) != -1 && !bAddByLBtnDown)
                                            {
                                                if (Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
                                                {
                                                    // A group is deselected only when none of its
                                                    // members is in the selection. If a member is
                                                    // selected, the click keeps the group.
                                                    if (curr_object is ItiGroup)
                                                    {
                                                        ItiGroup iti_group = curr_object as ItiGroup;
                                                        bool m_bIsSelect = false;
                                                        foreach (ItiDrawObject cur_obj in iti_group.m_listGroupObject)
                                                        {
                                                            if (_selected_objects.Contains(cur_obj))
                                                            {
                                                                m_bIsSelect = true;
                                                                break;
                                                            }
                                                        }
                                                        if (!m_bIsSelect)
                                                        {
                                                            _selected_objects.Remove(curr_object);
                                                            curr_object.SetSelection = false;
                                                        }
                                                    }
                                                    else
                                                    {

                                                        _selected_objects.Remove(curr_object);
                                                        curr_object.SetSelection = false;
                                                    }
                                                    // An empty selection clears the property panel, and
                                                    // otherwise the panel is refreshed. The break skips
                                                    // the label-table, checkbox, guide and forced-edit
                                                    // checks below.
                                                    if (ObjectCount == 0)
                                                        ItiApp.MainFrame.ClearProperty();
                                                    else
                                                        ItiApp.MainFrame.ShowProperty();
                                                    ItiApp.MainFrame.Workspace.Invalidate();
                                                    break;
                                                }
                                            }
                                            // Label tables take two clicks. The first marks the
                                            // table SELECTED. The second picks the cell under the
                                            // point and starts EDITING in it.
                                            if (curr_object != null && curr_object.SetSelection && _selected_objects.IndexOf(curr_object) != -1 && curr_object is ItiLabelTable)
                                            {
                                                ItiLabelTable curr_labeltable = curr_object as ItiLabelTable;
                                                if (curr_labeltable.SelState == ItiLabelTable.ItiLabelSel.NOTSELECTED)
                                                    curr_labeltable.SelState = ItiLabelTable.ItiLabelSel.SELECTED;
                                                else if (curr_labeltable.SelState == ItiLabelTable.ItiLabelSel.SELECTED)
                                                {
                                                    // The cell index is the offset divided by the cell
                                                    // size, truncated toward zero. For Left 0, Width 300
                                                    // and 3 columns the cells are 100 wide, so x = 250
                                                    // gives column 2. The clamps keep points on or past
                                                    // the edge inside 0 to count - 1.
                                                    curr_labeltable.ForcedColIdx = (int)((PointToDoc.X - curr_labeltable.Region.Left) / (curr_labeltable.Region.Width / (float)curr_labeltable.m_nNumColumns));
                                                    curr_labeltable.ForcedRowIdx = (int)((PointToDoc.Y - curr_labeltable.Region.Top) / (curr_labeltable.Region.Height / (float)curr_labeltable.m_nNumRows));
                                                    curr_labeltable.ForcedColIdx = Math.Max(0, Math.Min(curr_labeltable.ForcedColIdx, curr_labeltable.m_nNumColumns - 1));
                                                    curr_labeltable.ForcedRowIdx = Math.Max(0, Math.Min(curr_labeltable.ForcedRowIdx, curr_labeltable.m_nNumRows - 1));
                                                    curr_labeltable.State = ItiLabelTable.ItiLabelTableState.EDITING;
                                                    // The next gesture in the edited cell selects when
                                                    // the table already has rects and creates text
                                                    // otherwise. Only the stored option changes; the
                                                    // current switch keeps its copy.
                                                    if (curr_labeltable.m_listRects.Count > 0)
                                                        m_itiCreateOption = ItiEnumCreateOption.select;
                                                    else
                                                        m_itiCreateOption = ItiEnumCreateOption.createText;
                                                }
                                            }
                                            // A check is toggled only when
                                            // bPrevCheckObjectSelection is true (SetSelection is
                                            // already known to be true here) and the check has
                                            // link data. The toggle marks the document modified.
                                            if (curr_object != null && curr_object.SetSelection && _selected_objects.IndexOf(curr_object) != -1 && curr_object is ItiCheck && bPrevCheckObjectSelection == curr_object.SetSelection && !(curr_object as ItiCheck).NoLinkData)
                                            {
                                                (curr_object as ItiCheck).IsChecked = !(curr_object as ItiCheck).IsChecked;
                                                ItiApp.MainFrame._iti6document.IsModified = true;
                                            }
                                        }
                                        ItiApp.MainFrame.ShowProperty();
                                        ItiApp.MainFrame.Workspace.Invalidate();
                                        break;
                                    }
                                }
                            }
                        }

                        // Guide removal, reached only when no earlier branch broke out. It
                        // requires unlocked guides and no selected objects. Releasing a relocated
                        // guide at a negative control x removes the first selected vertical guide,
                        // and a negative y removes the first selected horizontal one; x is tested
                        // first.
                        if (!Document.m_bLockGuid && ObjectCount < 1)
                        {
                            Point ptMove = e.Location;
                            if (bIsGuideReLocation)
                            {
                                // The test uses raw control coordinates, not the centred document
                                // point. Only a release left of or above the control area counts.
                                int tox = ptMove.X;
                                int toy = ptMove.Y;
                                if (tox < 0 && m_listSelectedVGuide.Count > 0)
                                {
                                    float curr_guide = m_listSelectedVGuide[0];
                                    Document.m_listVGuide.Remove(curr_guide);
                                    m_listSelectedVGuide.Remove(curr_guide);
                                }
                                else if (toy < 0 && m_listSelectedHGuide.Count > 0)
                                {
                                    float curr_guide = m_listSelectedHGuide[0];
                                    Document.m_listHGuide.Remove(curr_guide);
                                    m_listSelectedHGuide.Remove(curr_guide);
                                }
                                ItiApp.MainFrame.Workspace.Invalidate();
                            }
                            bIsGuideReLocation = false;
                        }
                        // While a label table has a forced cell, a click outside that cell ends
                        // the editing. The exception is when the first selected object is itself
                        // an in-table rect, check, image or shape.
                        if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.SelState != ItiLabelTable.ItiLabelSel.NOTSELECTED)
                        {
                            if (!(_selected_objects.Count > 0 && _selected_objects[0] is ItiRect && ((ItiRect)_selected_objects[0]).IsInLabelTable) && !(_selected_objects.Count > 0 && _selected_objects[0] is ItiCheck && ((ItiCheck)_selected_objects[0]).IsInLabelTable) && !(_selected_objects.Count > 0 && _selected_objects[0] is ItiImage && ((ItiImage)_selected_objects[0]).IsInLabelTable) && !(_selected_objects.Count > 0 && _selected_objects[0] is ItiShape && ((ItiShape)_selected_objects[0]).IsInLabelTable))
                            {
                                ItiLabelTable iti_labeltable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                // The forced cell's rectangle is one cell size offset by its
                                // indexes. A region (0, 0, 300, 200) with 3 columns, 2 rows and
                                // cell (1, 1) gives (100, 100, 100, 100). The click is tested as a
                                // 1 by 1 rectangle at the point.
                                RectangleF rectLabelTable = new RectangleF(iti_labeltable.Region.Left + iti_labeltable.Region.Width / iti_labeltable.m_nNumColumns * iti_labeltable.ForcedColIdx, iti_labeltable.Region.Top + iti_labeltable.Region.Height / iti_labeltable.m_nNumRows * iti_labeltable.ForcedRowIdx, iti_labeltable.Region.Width / iti_labeltable.m_nNumColumns, iti_labeltable.Region.Height / iti_labeltable.m_nNumRows);
                                RectangleF rectPoint = new RectangleF(PointToDoc.X, PointToDoc.Y, 1f, 1f);
                                if (!rectLabelTable.IntersectsWith(rectPoint))
                                {
                                    ItiApp.MainFrame.ForcedEdit_LabelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                                    ItiApp.MainFrame.ShowProperty();
                                    ItiApp.MainFrame.Workspace.Invalidate();
                                }
                            }
                        }
                        break;
                    }
                //**********************************************//
                //// ItiEnumCreateMode.createText  ==> 문장 생성 // 2007.05.23
                //**********************************************//

                case ItiEnumCreateOption.createText:
                    {
                        // Text creation: the creating flag is cleared on every outcome. With
                        // nothing selected, the panel is cleared and the view returns to select
                        // mode.
                        m_bIsObjectCreating = false;

                        if (ObjectCount <= 0)
                        {
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        else
                        {
                            rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                            // A drag under 9 units on either side discards the new rect, but only
                            // if its own region is also under 9 on a side. enumprecreate records
                            // text creation in both cases.
                            if (rtDrag.Size.Width < 9 || rtDrag.Size.Height < 9)
                            {
                                if (_selected_objects[0].Region.Width < 9 || _selected_objects[0].Region.Height < 9)
                                {
                                    Document.m_listObjects.Remove(_selected_objects[0]);
                                    ClearSelectObjectList(sender, true);
                                    ItiApp.MainFrame.ClearProperty();
                                    ItiApp.MainFrame.Workspace.Invalidate();
                                    m_itiCreateOption = ItiEnumCreateOption.select;
                                }
                                enumprecreate = ItiEnumCreateOption.createText;
                            }
                            else
                            {
                                // The undo snapshot covers indexes 0 through Count - 1 and is
                                // taken before the cell-editing step. If
                                // ProcessRectObjInCellEditing fails, the press point is reset and
                                // the method returns, skipping the final reset and toolstrip
                                // update.
                                ItiUndoRedoAction.Add(Document, 0, Document.m_listObjects.Count - 1);
                                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    if (!ProcessRectObjInCellEditing())
                                    {
                                        m_ptLBtnDown = new Point(-1, -1);
                                        return;
                                    }
                                }
                                ItiApp.MainFrame.ShowProperty();
                                ItiApp.MainFrame.ShowItiFormatBox(_selected_objects[0] as ItiRect);
                                // The committed size becomes the registry's last object size.
                                // Unless new objects go on top, the new object is sent back in
                                // z-order.
                                ItiRegistry.AutoValue.LastObjectSize = _selected_objects[0].Region.Size;
                                if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                                {
                                    ItiApp.MainFrame.ObjectOrderBack();
                                }
                                ItiApp.MainFrame._iti6document.IsModified = true;
                                _selected_objects[0].m_bIsCreating = false;
                                // After the size calculation, the rect's sheet cell is prepared:
                                // the formula is cleared and the value set to "0". Column 499
                                // serves label-table rects and column 500 the others.
                                _selected_objects[0].CalcHW(3);
                                formulaSheet.SetFormula(((ItiRect)_selected_objects[0]).Index - 1, ((ItiRect)_selected_objects[0]).IsInLabelTable ? 499 : 500, "");
                                formulaSheet.SetValue(((ItiRect)_selected_objects[0]).Index - 1, ((ItiRect)_selected_objects[0]).IsInLabelTable ? 499 : 500, "0");
                                _selected_objects[0].Invalidate();
                            }
                        }
                        break;
                    }
                // Image creation only clears the creating flag here, and the common reset at the
                // end follows.
                case ItiEnumCreateOption.createImage:
                    m_bIsObjectCreating = false;
                    break;

                // Shape creation uses the same pattern as text: with nothing selected it clears
                // the panel and returns to select mode.
                case ItiEnumCreateOption.createShap:
                    {

                        m_bIsObjectCreating = false;

                        if (ObjectCount <= 0)
                        {
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        else
                        {
                            rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                            // Lines are discarded only when both sides are under 9, so a 100 by 0
                            // line survives. Every other shape is discarded when either side is
                            // under 9. Discarding also requires the object's own region to be
                            // small.
                            if ((ItiRegistry.AutoValue.ItiShapeNType != (int)ItiKindShape.line && (rtDrag.Size.Width < 9 || rtDrag.Size.Height < 9)) || (ItiRegistry.AutoValue.ItiShapeNType == (int)ItiKindShape.line && rtDrag.Size.Width < 9 && rtDrag.Size.Height < 9))
                            {
                                if (_selected_objects[0].Region.Width < 9 || _selected_objects[0].Region.Height < 9)
                                {
                                    Document.m_listObjects.Remove(_selected_objects[0]);
                                    ClearSelectObjectList(sender, true);
                                    ItiApp.MainFrame.ClearProperty();
                                    ItiApp.MainFrame.Workspace.Invalidate();
                                    m_itiCreateOption = ItiEnumCreateOption.select;
                                }
                                enumprecreate = ItiEnumCreateOption.createShap;
                            }
                            else
                            {
                                ItiUndoRedoAction.Add(_document, 0, _document.m_listObjects.Count - 1);
                                RectangleF tmpRegion = _selected_objects[0].Region;
                                // The region is normalised to a non-negative size. A region (50,
                                // 40, -30, 20) has Left 50 and Right 20, so it becomes (20, 40,
                                // 30, 20). tmpRegion keeps the original signs for the steps below.
                                _selected_objects[0].Region = new RectangleF(Math.Min(tmpRegion.Left, tmpRegion.Right), Math.Min(tmpRegion.Top, tmpRegion.Bottom), Math.Abs(tmpRegion.Width), Math.Abs(tmpRegion.Height));

                                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    if (!ProcessRectObjInCellEditing())
                                    {
                                        m_ptLBtnDown = new Point(-1, -1);
                                        return;
                                    }
                                }

                                // The cell-editing step above sees the normalised region.
                                // Afterwards a negative original width is put back: (20, 40, 30,
                                // 20) is shifted right by 30 and given width -30, which returns
                                // (50, 40, -30, 20). The height step does the same vertically.
                                if (tmpRegion.Width < 0)
                                {
                                    RectangleF tmpRegion2 = _selected_objects[0].Region;
                                    tmpRegion2.Offset(tmpRegion2.Width, 0);
                                    tmpRegion2.Size = new SizeF(-tmpRegion2.Width, tmpRegion2.Height);
                                    _selected_objects[0].Region = tmpRegion2;
                                }
                                if (tmpRegion.Height < 0)
                                {
                                    RectangleF tmpRegion2 = _selected_objects[0].Region;
                                    tmpRegion2.Offset(0, tmpRegion2.Height);
                                    tmpRegion2.Size = new SizeF(tmpRegion2.Width, -tmpRegion2.Height);
                                    _selected_objects[0].Region = tmpRegion2;
                                }

                                _selected_objects[0].m_bIsCreating = false;
                                _selected_objects[0].CalcHW(3);

                                if (_selected_objects[0] is ItiShape)
                                {
                                    ItiShape iti_shap = _selected_objects[0] as ItiShape;

                                    // The shape kind comes from CreatingShape. A kind of none
                                    // removes the object from the document, and no registry
                                    // defaults are applied.
                                    iti_shap.m_shape = CreatingShape;
                                    if (iti_shap.m_shape == ItiKindShape.none)
                                    {
                                        Document.m_listObjects.Remove(iti_shap);
                                    }
                                    else
                                    {
                                        iti_shap.m_nNumberOfBorn = ItiRegistry.AutoValue.ItiShapeNumOfBorn;
                                        iti_shap.m_nRoundedSize = ItiRegistry.AutoValue.ItiShapeRoundedSize;

                                        // Only non-line shapes take the default rotation. Lines
                                        // and the two check kinds are always edged, while other
                                        // shapes follow the registry's edged setting.
                                        if (iti_shap.m_shape != ItiKindShape.line)
                                        {
                                            iti_shap.Curl = ItiRegistry.AutoValue.ItiShapeAngle;
                                        }

                                        if (iti_shap.m_shape == ItiKindShape.line || iti_shap.m_shape == ItiKindShape.check1 || iti_shap.m_shape == ItiKindShape.check2)
                                        {
                                            iti_shap.m_bEdged = true;
                                        }
                                        else
                                        {
                                            iti_shap.m_bEdged = ItiRegistry.AutoValue.ItiShapeIsEdged;
                                        }
                                        // Pen, dash, fill and line-end settings are all copied
                                        // from the registry defaults, so each new shape starts
                                        // with the last-used style.
                                        iti_shap.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                                        iti_shap.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                                        iti_shap.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                                        iti_shap.m_fDash1 = ItiRegistry.AutoValue.ItiShapeFDash1;
                                        iti_shap.m_fDash2 = ItiRegistry.AutoValue.ItiShapeFDash2;
                                        iti_shap.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                                        iti_shap.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                                        iti_shap.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                                        iti_shap.m_nLineStyleBegin = ItiRegistry.AutoValue.ItiShapeLineStyleBegin;
                                        iti_shap.m_nLineStyleEnd = ItiRegistry.AutoValue.ItiShapeLineStyleEnd;
                                        iti_shap.m_fSizeBeginPt = ItiRegistry.AutoValue.ItiShapeSizeBeginPt;
                                        iti_shap.m_fSizeEndPt = ItiRegistry.AutoValue.ItiShapeSizeEndPt;
                                        iti_shap.Invalidate();
                                        
                                        if (ItiRegistry.AutoValue.ShowPropertyPanel)
                                        {
                                            ItiApp.MainFrame.ShowProperty();
                                        }
                                        if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                                        {
                                            ItiApp.MainFrame.ObjectOrderBack();
                                        }
                                        ItiApp.MainFrame._iti6document.IsModified = true;
                                        // Size and kind are written back to the registry as the
                                        // last-used values, and they seed the next shape the user
                                        // creates.
                                        ItiRegistry.AutoValue.LastObjectSize = ((ItiShape)_selected_objects[0]).Size;
                                        ItiRegistry.AutoValue.ItiShapeNType = (int)((ItiShape)_selected_objects[0]).m_shape;
                                    }
                                }
                            }
                        }
                        break;
                    }
                //**********************************************//
                //// ItiEnumCreateMode.CreateRect :사각형 객체 생성 // 2007.05.23
                //**********************************************//
                case ItiEnumCreateOption.createRectSet:
                    {
                        // Rect set creation: a drag under 9 units on either side is replaced by a
                        // 250 by 250 region anchored at the drag's top-left corner.
                        rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                        bool bIsNormalRectSet = false;
                        m_bIsObjectCreating = false;

                        if (rtDrag.Size.Width < 9 || rtDrag.Size.Height < 9)
                        {
                            rtDrag.Size = new SizeF(250, 250);
                            rtDrag.Location = new PointF(rtDrag.Left, rtDrag.Top);
                            bIsNormalRectSet = true;
                        }

                        if (ObjectCount > 0)
                        {
                            if (bIsNormalRectSet)
                            {
                                _selected_objects[0].Region = rtDrag;
                                _selected_objects[0].Invalidate();
                            }

                            // A simulated Space key-up runs through the main frame, with touch
                            // selecting switched off first, before the row and column dialog is
                            // shown.
                            ItiRectSet iti_rectset = _selected_objects[0] as ItiRectSet;
                            KeyEventArgs keyEventArgs = new KeyEventArgs(Keys.Space);
                            ItiApp.MainFrame.Workspace.bTouchSelecting = false;
                            ItiApp.MainFrame.MainFrame_KeyUp(this, keyEventArgs);
                            Evsavo.PropSheet.ItiRectSet.ItiDlgRectSetRowColumn iTiDlgRectSetRowColumn = new Evsavo.PropSheet.ItiRectSet.ItiDlgRectSetRowColumn();
                            // Cancelling the dialog removes the new rect set and clears the
                            // selection and panel. Only the OK path switches back to select mode.
                            if (iTiDlgRectSetRowColumn.ShowDialog(sender as Control) != DialogResult.OK)
                            {
                                Document.m_listObjects.Remove(_selected_objects[0]);
                                ClearSelectObjectList(sender, true);
                                ItiApp.MainFrame.ClearProperty();
                                iti_rectset.Invalidate();
                            }
                            else
                            {
                                ItiUndoRedoAction.Add(Document, 0, Document.m_listObjects.Count - 1);
                                iti_rectset.m_nNumRows = Convert.ToInt32(iTiDlgRectSetRowColumn.numRow.Value);
                                iti_rectset.m_nNumColumns = Convert.ToInt32(iTiDlgRectSetRowColumn.numCol.Value);
                                _selected_objects[0].m_bIsCreating = false;
                                _selected_objects[0].m_bIsCreated = true;
                                _selected_objects[0].CalcHW(3);
                                RectangleF tmpRectSetRegion = iti_rectset.Region;
                                // Row boundaries are cumulative multiples of a rounded row height.
                                // A 250 high set with 3 rows gives 83 per row, boundaries 83, 166
                                // and 249, and a final height of 249, so the region snaps to whole
                                // rows. The widths are built the same way, and the counter is
                                // reused for them.
                                int nHeight = Convert.ToInt32(tmpRectSetRegion.Height / iti_rectset.m_nNumRows);
                                int sumHeight = 0;
                                for (int i = 1; i <= iti_rectset.m_nNumRows; i++)
                                {
                                    sumHeight += nHeight;
                                    iti_rectset.m_listHeight.Add(sumHeight);
                                }
                                tmpRectSetRegion.Height = Convert.ToSingle(sumHeight);
                                int nWidth = Convert.ToInt32(tmpRectSetRegion.Width / iti_rectset.m_nNumColumns);
                                sumHeight = 0;
                                for (int i = 1; i <= iti_rectset.m_nNumColumns; i++)
                                {
                                    sumHeight += nWidth;
                                    iti_rectset.m_listWidth.Add(sumHeight);
                                }
                                tmpRectSetRegion.Width = Convert.ToSingle(sumHeight);
                                iti_rectset.Region = tmpRectSetRegion;
                                iti_rectset.Invalidate();
                                ItiApp.MainFrame.ShowProperty();
                                if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                                {
                                    ItiApp.MainFrame.ObjectOrderBack();
                                }
                                ItiApp.MainFrame._iti6document.IsModified = true;
                                ((MainFrame)((Control)sender).FindForm()).UpdateToolStrip();
                                m_itiCreateOption = ItiEnumCreateOption.select;
                            }
                        }
                        break;
                    }
                //**********************************************//
                //// ItiEnumCreateMode.CreateTableLinker :연계 그래프 생성 // 2007.05.23
                //**********************************************//
                case ItiEnumCreateOption.createTableLinker:
                    {
                        // Table linker creation uses a threshold of 18 instead of 9. Smaller drags
                        // get a 250 by 250 region anchored at the drag's top-left corner.
                        rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                        bool bIsNormalLinker = false;
                        m_bIsObjectCreating = false;
                        if (rtDrag.Size.Width < 18 || rtDrag.Size.Height < 18)
                        {
                            rtDrag.Size = new SizeF(250, 250);
                            rtDrag.Location = new PointF(rtDrag.Left, rtDrag.Top);
                            bIsNormalLinker = true;
                        }

                        // The linker is committed only when the first selected object is a table
                        // link. The undo snapshot comes before the region and Initialize changes.
                        if (ObjectCount > 0 && _selected_objects[0] is ItiTableLink)
                        {
                            ItiUndoRedoAction.Add(Document, 0, Document.m_listObjects.Count - 1);
                            _selected_objects[0].m_bIsCreating = false;
                            _selected_objects[0].CalcHW(3);
                            ItiTableLink iti_linker = _selected_objects[0] as ItiTableLink;

                            if (bIsNormalLinker)
                            {
                                iti_linker.Region = rtDrag;
                            }
                            // Initialize runs after the default region may have been applied, so
                            // the linker is set up at its final size. Its link rects then show
                            // zero values.
                            iti_linker.Initialize();
                            iti_linker.m_bIsCreating = false;

                            for (int i = 0; i < iti_linker.m_listLinkRect.Count; i++)
                            {
                                iti_linker.m_listLinkRect[i].m_bHideZero = false;
                            }

                            iti_linker.Invalidate();
                            ItiApp.MainFrame.RefreshProperty();
                            if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                            {
                                ItiApp.MainFrame.ObjectOrderBack();
                            }
                            ItiApp.MainFrame._iti6document.IsModified = true;
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }

                        break;
                    }
                //**********************************************//
                //// ItiEnumCreateMode.createLabelTable
                //**********************************************//
                case ItiEnumCreateOption.createLabelTable:
                    {
                        // Label table creation also uses a threshold of 18, but the default region
                        // for a small drag is 50 by 50.
                        rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                        bool bIsNormalLabelTable = false;
                        m_bIsObjectCreating = false;
                        if (rtDrag.Size.Width < 18 || rtDrag.Size.Height < 18)
                        {
                            rtDrag.Size = new SizeF(50, 50);
                            rtDrag.Location = new PointF(rtDrag.Left, rtDrag.Top);
                            bIsNormalLabelTable = true;
                        }

                        if (ObjectCount > 0 && _selected_objects[0] is ItiLabelTable)
                        {
                            ItiLabelTable iti_labelTable = _selected_objects[0] as ItiLabelTable;
                            if (bIsNormalLabelTable)
                            {
                                iti_labelTable.Region = rtDrag;
                                iti_labelTable.Invalidate();
                            }

                            ItiUndoRedoAction.Add(Document, 0, Document.m_listObjects.Count - 1);
                            // A new label table always starts with one row and one column. Its
                            // region keeps its current size, and its state starts as NORMAL.
                            iti_labelTable.m_nNumRows = 1;
                            iti_labelTable.m_nNumColumns = 1;
                            iti_labelTable.Region = new RectangleF(iti_labelTable.Region.Location, new SizeF(iti_labelTable.Region.Width * 1f, iti_labelTable.Region.Height * 1f));
                            iti_labelTable.m_nNumRows = 1;
                            iti_labelTable.m_nNumColumns = 1;
                            iti_labelTable.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                            iti_labelTable.m_bIsCreating = false;
                            iti_labelTable.Invalidate();
                            ItiApp.MainFrame.ShowProperty();

                            if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                            {
                                ItiApp.MainFrame.ObjectOrderBack();
                            }
                            ItiApp.MainFrame._iti6document.IsModified = true;
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }

                        break;
                    }
                //**********************************************//
                //// ItiEnumCreateMode.createRecogRegion
                //**********************************************//
                case ItiEnumCreateOption.createRecogRegion:
                    {
                        // Recognition regions are created by drag. A drag under 9 units on either
                        // side leads to a removal check instead of a commit.
                        rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                        m_bIsObjectCreating = false;
                        if (rtDrag.Size.Width < 9 || rtDrag.Size.Height < 9)
                        {
                            bool bIsOK = false;
                            // bIsOK is set when some earlier object (every entry except the last,
                            // searched from the end) contains the drag's top-left point.
                            if (Document.m_listObjects.Count > 1)
                            {
                                for (int k = Document.m_listObjects.Count - 2; k >= 0; k--)
                                {
                                    if (Document.m_listObjects[k].Region.Contains(rtDrag.Location))
                                    {
                                        bIsOK = true;
                                        break;
                                    }
                                }
                            }
                            // A too-small new region is removed. The tool stays in recognition
                            // mode when that point lay inside another object, and otherwise
                            // switches back to select.
                            if (_selected_objects[0].Region.Width < 9 || _selected_objects[0].Region.Height < 9)
                            {
                                Document.m_listObjects.Remove(_selected_objects[0]);
                                ClearSelectObjectList(sender, true);
                                ItiApp.MainFrame.ClearProperty();
                                ItiApp.MainFrame.Workspace.Invalidate();
                                if (!bIsOK)
                                    m_itiCreateOption = ItiEnumCreateOption.select;
                            }
                            enumprecreate = ItiEnumCreateOption.createRecogRegion;
                        }
                        else
                        {
                            // A full-size drag commits the first selected object. This branch
                            // records no undo snapshot.
                            if (ObjectCount > 0)
                            {
                                _selected_objects[0].m_bIsCreating = false;
                                if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                                {
                                    ItiApp.MainFrame.ObjectOrderBack();
                                }
                                ItiApp.MainFrame._iti6document.IsModified = true;
                                ItiApp.MainFrame.ShowProperty();
                                _selected_objects[0].Invalidate();
                            }
                        }
                        break;
                    }
                // Checker creation mirrors text creation: nothing selected returns to select mode,
                // a small drag with a small region discards the object, and a full drag commits
                // it.
                case ItiEnumCreateOption.createChecker:
                    {
                        m_bIsObjectCreating = false;
                        if (ObjectCount <= 0)
                        {
                            ItiApp.MainFrame.ClearProperty();
                            ItiApp.MainFrame.Workspace.Invalidate();
                            m_itiCreateOption = ItiEnumCreateOption.select;
                        }
                        else
                        {
                            rtDrag = new RectangleF((new PointF(Math.Min(PointToDoc.X, m_ptLBtnDown.X), Math.Min(PointToDoc.Y, m_ptLBtnDown.Y))), new SizeF(Math.Abs(PointToDoc.X - m_ptLBtnDown.X), Math.Abs(m_ptLBtnDown.Y - PointToDoc.Y)));
                            if (rtDrag.Size.Width < 9 || rtDrag.Size.Height < 9)
                            {
                                if (_selected_objects[0].Region.Width < 9 || _selected_objects[0].Region.Height < 9)
                                {
                                    Document.m_listObjects.Remove(_selected_objects[0]);
                                    ClearSelectObjectList(sender, true);
                                    ItiApp.MainFrame.ClearProperty();
                                    ItiApp.MainFrame.Workspace.Invalidate();
                                    m_itiCreateOption = ItiEnumCreateOption.select;
                                }
                                enumprecreate = ItiEnumCreateOption.createChecker;
                            }
                            else
                            {
                                // The snapshot precedes the cell-editing step. When that step
                                // fails the method returns early, skipping the final reset and
                                // toolstrip update.
                                ItiUndoRedoAction.Add(_document, 0, _document.m_listObjects.Count - 1);
                                if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    if (!ProcessRectObjInCellEditing())
                                    {
                                        m_ptLBtnDown = new Point(-1, -1);
                                        return;
                                    }
                                }
                                if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                                {
                                    ItiApp.MainFrame.ObjectOrderBack();
                                }
                                ItiApp.MainFrame._iti6document.IsModified = true;
                                // The checker's size becomes the registry's last object size, and
                                // the creating flag is cleared before the panel is refreshed.
                                ItiRegistry.AutoValue.LastObjectSize = _selected_objects[0].Region.Size;
                                _selected_objects[0].m_bIsCreating = false;
                                ItiApp.MainFrame.ShowProperty();
                                _selected_objects[0].Invalidate();
                            }
                        }
                        break;
                    }
            }

            // Common tail for every break: the toolstrip is refreshed and the gesture state is
            // reset. The press point gets the (-1, -1) marker, and the added-by-press and resize
            // flags are cleared for the next press.
            ItiApp.MainFrame.UpdateToolStrip();
            m_ptLBtnDown = new Point(-1, -1);
            bAddByLBtnDown = false;
            m_itiResizeState = ItiEnumResize.none;
            bIsObjectResize = false;
            bObjectChangingSize = false;
        }
    }
}
