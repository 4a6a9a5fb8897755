/*
 * Applies a mouse drag to the selected drawing objects and converts between screen pixels, points
 * and logic pixels. ResizeObject moves, resizes or rotates each eligible object, or its group,
 * from the press point m_ptLBtnDown to the current mouse point. It then snaps the result to the
 * grid, the guides or the object's old position, and keeps it inside the working area or the label
 * cell being edited. Finally it writes the region back and repaints the sender. The static
 * converters scale by ItiApp.ScreenResolution, 72 points per inch and the document zoom; the point
 * pixel converters also offset by the workspace location.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using Evsavo.Objects;
using System.Windows.Forms;


namespace Evsavo
{
    internal partial class ItiObjectView : IDisposable
    {
        /// <summary>
        /// Reads the view state m_itiResizeState, m_itiRealResizePos, m_itiCreateOption and
        /// _selected_objects, and passes nIsMovingMode on to CalcHW and Resize. It returns false
        /// only after deleting a clipped object under creation in a label cell; every other exit
        /// returns true. The code casts sender with "as" and calls Invalidate on the result, so
        /// sender must be a PictureBox on the normal path or a NullReferenceException follows.
        /// </summary>
        public bool ResizeObject(object sender, PointF ptMousePoint, int nIsMovingMode)
        {
            // A press left of or above minus half the background size is ignored. For example,
            // with an 800 wide image any press X below -400 returns true and changes nothing;
            // integer division makes an 801 width give -400 as well.
            if ((this.m_ptLBtnDown.X < -Document.BackgroundImage.Width / 2) || (m_ptLBtnDown.Y < -Document.BackgroundImage.Height / 2))
                return true;

            // The first pass over the selection counts rotatable objects and notes whether any
            // non-rotatable ItiRectSet is selected. Both results gate the main loop.
            bool bIsContainRectSet = false;//包含矩形图元
            int ncurveCount = 0;//包含曲线编辑图元

            foreach (ItiDrawObject retObj in _selected_objects)
            {
                // Rotatable objects skip the RectSet test, so bIsContainRectSet reflects only
                // non-rotatable objects.
                if (retObj.CanRotate)//曲线编辑图元
                {
                    ncurveCount++;
                    continue;
                }
                if (retObj is ItiRectSet)
                    bIsContainRectSet = true;
            }
            if (m_itiResizeState == ItiEnumResize.resizeRotate)
            {

                // Rotation goes on only when the rotatable count is at most one and equals
                // ObjectCount, which the loop below uses as the number of selected objects. In
                // practice that means a single rotatable object, or an empty selection where the
                // loop does nothing.
                if (ncurveCount > 1 || ncurveCount != ObjectCount)
                {
                    return true;
                }
            }

            for (int nObjectCounter = 0; nObjectCounter < ObjectCount; nObjectCounter++)
            {
                #region When editing label cell, do not resize target object.
                // A label table whose cells are being edited is left unchanged, so dragging inside
                // a cell does not resize the table itself.
                var obj = _selected_objects[nObjectCounter];
                if (obj is ItiLabelTable
                &&  (obj as ItiLabelTable).State == ItiLabelTable.ItiLabelTableState.EDITING)
                {
                    continue;
                }
                #endregion


                // The group parent's lock is recomputed from its members on every call: if any
                // member has SetLockRegion set, the whole group counts as locked. This must happen
                // before the lock test below.
                if (_selected_objects[nObjectCounter].m_bIsGroupMember)
                {
                    if (
                        ((ItiGroup)_selected_objects[nObjectCounter].m_itiGroupParent).m_listGroupObject
                    .Exists(o => o.SetLockRegion))
                    {
                        _selected_objects[nObjectCounter].m_itiGroupParent.SetLockRegion = true;
                    }
                    else
                    {
                        _selected_objects[nObjectCounter].m_itiGroupParent.SetLockRegion = false;
                    }
                }
                // Locked objects, and members of a locked group, are skipped entirely.
                if (!_selected_objects[nObjectCounter].SetLockRegion && 
                        (!(_selected_objects[nObjectCounter].m_bIsGroupMember && _selected_objects[nObjectCounter].m_itiGroupParent.SetLockRegion)))
                {
                    if (_selected_objects[nObjectCounter].m_bIsGroupMember)
                    {
                        // A group is processed once per call. If an earlier selected object has
                        // the same group parent, this member is skipped; otherwise the parent is
                        // resized in place of the member.
                        bool bIsContainGroupID = false;
                        for (int i = 0; i < nObjectCounter; i++)
                        {
                            if (_selected_objects[i].m_bIsGroupMember &&
                                (_selected_objects[nObjectCounter].m_itiGroupParent == _selected_objects[i].m_itiGroupParent))
                            {
                                bIsContainGroupID = true;
                                break;
                            }

                        }
                        if (bIsContainGroupID) continue;

                        obj = obj.m_itiGroupParent;
                    }
                    // When a non-rotatable ItiRectSet is selected, only ItiRectSet objects are
                    // processed, judged after swapping in the group parent.
                    if (!(bIsContainRectSet && (!((obj is ItiRectSet)))))
                    // 当包含矩形图元时，若当前图元不是矩形图元,则不作处理
                    {
                        // All snap results start at zero. A zero in ptGuideSnapedLoc means no
                        // guide offset has been picked yet on that axis.
                        PointF ptSnapedLoc = Point.Empty, ptGuideSnapedLoc = Point.Empty, ptGuideSnap = PointF.Empty, ptGuideTempSanp = PointF.Empty;

                        // Objects still being created skip this first Resize. Their region is
                        // instead rebuilt from m_ptLBtnDown further down.
                        if (!obj.m_bIsCreating)
                        {
                            obj.CalcHW(nIsMovingMode);
                            if (m_itiResizeState != ItiEnumResize.resizeNone &&
                                m_itiResizeState != ItiEnumResize.resizeRotate && m_itiRealResizePos != ItiEnumResize.resizeNone)
                            {
                                // For a rotated object the grabbed handle is turned back by the
                                // rotation in 45 degree steps. Curl / 45 is rounded, with halves
                                // going to even, so 22.5 degrees gives 0 steps.
                                int id = Convert.ToInt32(obj.Curl / 45.0f);
                                // Worked example: Curl 90 gives id 2, so a real handle of 3 maps
                                // to (8 + 3 - 2) % 8 = 1. The cast relies on handle positions
                                // being the enum values 1 to 8.
                                int resizeIndex = (8 + Convert.ToInt32(m_itiRealResizePos) - id) % 8;
                                // A zero remainder stands for the eighth handle. For example, real
                                // handle 2 with Curl 90 gives (8 + 2 - 2) % 8 = 0, which becomes
                                // 8.
                                resizeIndex = (0 == resizeIndex) ? 8 : resizeIndex;
                                obj.Resize((ItiEnumResize)resizeIndex, m_ptLBtnDown, ptMousePoint, nIsMovingMode);
                            }
                            else
                            {
                                obj.Resize(m_itiResizeState, m_ptLBtnDown, ptMousePoint, nIsMovingMode);
                            }
                        }
                        // Rotation skips all snapping, clamping and write-back below; it only
                        // reaches EndResize and the label cell check.
                        if (m_itiResizeState != ItiEnumResize.resizeRotate)
                        {
                            // oldObjRegion holds the region after the first Resize. Snap offsets
                            // are measured from it, and it is written back into obj.Region at the
                            // end.
                            var oldObjRegion = obj.Region;
                            ItiGridSnapDirection snapDir = ItiGridSnapDirection.NONE;

                            // Each resize handle maps to the matching snap direction. A plain move
                            // uses the document's configured direction, and any other state leaves
                            // NONE.
                            switch (m_itiResizeState)
                            {
                                case ItiEnumResize.resizeNone:
                                    snapDir = Document.m_itiGridSnapDirect;
                                    break;
                                case ItiEnumResize.resizeLeftTop:
                                    snapDir = ItiGridSnapDirection.LeftTop;
                                    break;
                                case ItiEnumResize.resizeLeftBottom:
                                    snapDir = ItiGridSnapDirection.LeftBottom;
                                    break;
                                case ItiEnumResize.resizeRightTop:
                                    snapDir = ItiGridSnapDirection.RightTop;
                                    break;
                                case ItiEnumResize.resizeRightBottom:
                                    snapDir = ItiGridSnapDirection.RightBottom;
                                    break;
                                case ItiEnumResize.resizeTop:
                                    snapDir = ItiGridSnapDirection.Top;
                                    break;
                                case ItiEnumResize.resizeLeft:
                                    snapDir = ItiGridSnapDirection.Left;
                                    break;
                                case ItiEnumResize.resizeRight:
                                    snapDir = ItiGridSnapDirection.Right;
                                    break;
                                case ItiEnumResize.resizeBottom:
                                    snapDir = ItiGridSnapDirection.Bottom;
                                    break;
                            }
                            // For edge handles the snapped mouse point is compared with the
                            // object's corner, and for corners and moves the corner itself is
                            // snapped. The difference shifts the region's location.
                            if (Document.m_bIsSnapeToGrid && Document.m_bIsGridOn)
                            {
                                var oldPt = obj.GetCornerPoint(snapDir);
                                PointF snappedPt = new PointF();

                                switch (snapDir)
                                {
                                    case ItiGridSnapDirection.Left:
                                    case ItiGridSnapDirection.Right:
                                    case ItiGridSnapDirection.Top:
                                    case ItiGridSnapDirection.Bottom:
                                        snappedPt = Document.ThroughSnap(ptMousePoint, "GRID");
                                        break;
                                    default:
                                        snappedPt = Document.ThroughSnap(oldPt, "GRID");
                                        break;
                                }

                                // Worked example: with region left 100, corner X 100 and a snapped
                                // X of 105, ptSnapedLoc.X becomes 105.
                                ptSnapedLoc = new PointF(
                                      oldObjRegion.Left + (snappedPt.X - oldPt.X),
                                      oldObjRegion.Top + (snappedPt.Y - oldPt.Y)
                                      );
                            }
                            // Guide snapping keeps, for each axis, the smallest non-zero offset
                            // that moves a checked corner onto a guide.
                            if (Document.m_bIsSnapeToGuide && Document.m_bIsGuideOn)
                            {
                                PointF ptSnappedToGuide = PointF.Empty,
                                       ptSnapToGuideBase = PointF.Empty;
                                // A resize checks only the grabbed corner or edge. A move checks
                                // all four corners, in the branch below.
                                if (m_itiResizeState != ItiEnumResize.resizeNone)
                                {
                                    ptSnapToGuideBase = obj.GetCornerPoint(snapDir);
                                    ptSnappedToGuide = Document.ThroughSnap(ptSnapToGuideBase, "GUIDE");
                                    // The offset is replaced when none is stored yet, or when the
                                    // new offset is non-zero and smaller in magnitude. Worked
                                    // example: corner X offsets 3, -1, 0, 5 end at -1.
                                    if (ptGuideSnapedLoc.X == 0 ||
                                        (ptGuideSnapedLoc.X != 0 && (ptSnappedToGuide.X - ptSnapToGuideBase.X != 0)
                                           && (Math.Abs(ptGuideSnapedLoc.X) > Math.Abs(ptSnappedToGuide.X - ptSnapToGuideBase.X))))
                                        ptGuideSnapedLoc.X = ptSnappedToGuide.X - ptSnapToGuideBase.X;
                                    if (ptGuideSnapedLoc.Y == 0 ||
                                        (ptGuideSnapedLoc.Y != 0 && (ptSnappedToGuide.Y - ptSnapToGuideBase.Y != 0)
                                            && (Math.Abs(ptGuideSnapedLoc.Y) > Math.Abs(ptSnappedToGuide.Y - ptSnapToGuideBase.Y))))
                                        ptGuideSnapedLoc.Y = ptSnappedToGuide.Y - ptSnapToGuideBase.Y;

                                }
                                else
                                {
                                    // Moving: the corners are tried in this order, LeftTop,
                                    // RightTop, LeftBottom, RightBottom, and each can only shrink
                                    // the stored offset.
                                    ptSnapToGuideBase = obj.GetCornerPoint(ItiGridSnapDirection.LeftTop);
                                    ptSnappedToGuide = Document.ThroughSnap(ptSnapToGuideBase, "GUIDE");
                                    if (ptGuideSnapedLoc.X == 0 ||
                                        (ptGuideSnapedLoc.X != 0 && (ptSnappedToGuide.X - ptSnapToGuideBase.X != 0)
                                           && (Math.Abs(ptGuideSnapedLoc.X) > Math.Abs(ptSnappedToGuide.X - ptSnapToGuideBase.X))))
                                        ptGuideSnapedLoc.X = ptSnappedToGuide.X - ptSnapToGuideBase.X;
                                    if (ptGuideSnapedLoc.Y == 0 ||
                                        (ptGuideSnapedLoc.Y != 0 && (ptSnappedToGuide.Y - ptSnapToGuideBase.Y != 0)
                                            && (Math.Abs(ptGuideSnapedLoc.Y) > Math.Abs(ptSnappedToGuide.Y - ptSnapToGuideBase.Y))))
                                        ptGuideSnapedLoc.Y = ptSnappedToGuide.Y - ptSnapToGuideBase.Y;
                                    ptSnapToGuideBase = obj.GetCornerPoint(ItiGridSnapDirection.RightTop);
                                    ptSnappedToGuide = Document.ThroughSnap(ptSnapToGuideBase, "GUIDE");
                                    if (ptGuideSnapedLoc.X == 0 ||
                                        (ptGuideSnapedLoc.X != 0 && (ptSnappedToGuide.X - ptSnapToGuideBase.X != 0)
                                           && (Math.Abs(ptGuideSnapedLoc.X) > Math.Abs(ptSnappedToGuide.X - ptSnapToGuideBase.X))))
                                        ptGuideSnapedLoc.X = ptSnappedToGuide.X - ptSnapToGuideBase.X;
                                    if (ptGuideSnapedLoc.Y == 0 ||
                                        (ptGuideSnapedLoc.Y != 0 && (ptSnappedToGuide.Y - ptSnapToGuideBase.Y != 0)
                                            && (Math.Abs(ptGuideSnapedLoc.Y) > Math.Abs(ptSnappedToGuide.Y - ptSnapToGuideBase.Y))))
                                        ptGuideSnapedLoc.Y = ptSnappedToGuide.Y - ptSnapToGuideBase.Y;
                                    ptSnapToGuideBase = obj.GetCornerPoint(ItiGridSnapDirection.LeftBottom);
                                    ptSnappedToGuide = Document.ThroughSnap(ptSnapToGuideBase, "GUIDE");
                                    if (ptGuideSnapedLoc.X == 0 ||
                                        (ptGuideSnapedLoc.X != 0 && (ptSnappedToGuide.X - ptSnapToGuideBase.X != 0)
                                           && (Math.Abs(ptGuideSnapedLoc.X) > Math.Abs(ptSnappedToGuide.X - ptSnapToGuideBase.X))))
                                        ptGuideSnapedLoc.X = ptSnappedToGuide.X - ptSnapToGuideBase.X;
                                    if (ptGuideSnapedLoc.Y == 0 ||
                                        (ptGuideSnapedLoc.Y != 0 && (ptSnappedToGuide.Y - ptSnapToGuideBase.Y != 0)
                                            && (Math.Abs(ptGuideSnapedLoc.Y) > Math.Abs(ptSnappedToGuide.Y - ptSnapToGuideBase.Y))))
                                        ptGuideSnapedLoc.Y = ptSnappedToGuide.Y - ptSnapToGuideBase.Y;
                                    ptSnapToGuideBase = obj.GetCornerPoint(ItiGridSnapDirection.RightBottom);
                                    ptSnappedToGuide = Document.ThroughSnap(ptSnapToGuideBase, "GUIDE");
                                    if (ptGuideSnapedLoc.X == 0 ||
                                        (ptGuideSnapedLoc.X != 0 && (ptSnappedToGuide.X - ptSnapToGuideBase.X != 0)
                                           && (Math.Abs(ptGuideSnapedLoc.X) > Math.Abs(ptSnappedToGuide.X - ptSnapToGuideBase.X))))
                                        ptGuideSnapedLoc.X = ptSnappedToGuide.X - ptSnapToGuideBase.X;
                                    if (ptGuideSnapedLoc.Y == 0 ||
                                        (ptGuideSnapedLoc.Y != 0 && (ptSnappedToGuide.Y - ptSnapToGuideBase.Y != 0)
                                            && (Math.Abs(ptGuideSnapedLoc.Y) > Math.Abs(ptSnappedToGuide.Y - ptSnapToGuideBase.Y))))
                                        ptGuideSnapedLoc.Y = ptSnappedToGuide.Y - ptSnapToGuideBase.Y;
                                }
                                // The guide candidate is the region's location shifted by the
                                // chosen per-axis offsets.
                                ptGuideSnap = new PointF(oldObjRegion.Location.X + ptGuideSnapedLoc.X, oldObjRegion.Location.Y + ptGuideSnapedLoc.Y);
                            }
                            // Self snap holds an axis at the object's OldRegion position while the
                            // drag on that axis stays under 8 units from the press point.
                            if (
                                (obj.m_bSnapOneself)
                                )
                            {

                                ptGuideTempSanp = oldObjRegion.Location;
                                // Once either axis reaches 8 units the flag is cleared for later
                                // calls. This call still uses the values computed here, so a drag
                                // of dx 5, dy 12 keeps X at OldRegion.X.
                                if ((Math.Abs(ptMousePoint.X - this.m_ptLBtnDown.X) >= 8f) ||
                                    (Math.Abs(ptMousePoint.Y - this.m_ptLBtnDown.Y) >= 8f))
                                {
                                    obj.m_bSnapOneself = false;
                                }
                                if (Math.Abs(ptMousePoint.X - this.m_ptLBtnDown.X) < 8f)
                                    ptGuideTempSanp.X = obj.OldRegion.Location.X;
                                if (Math.Abs(ptMousePoint.Y - this.m_ptLBtnDown.Y) < 8f)
                                    ptGuideTempSanp.Y = obj.OldRegion.Location.Y;
                            }
                            // With both grid and guide snapping active, the candidate that moves
                            // the region less wins. For example, a grid move of 4 against a guide
                            // move of 2 picks the guide.
                            if (Document.m_bIsGridOn && Document.m_bIsSnapeToGrid &&
                                Document.m_bIsSnapeToGuide && Document.m_bIsGuideOn)
                            {
                                double disGrideOld, disGuideOld;
                                //************计算距离**************
                                disGrideOld = Math.Sqrt((ptSnapedLoc.X - oldObjRegion.X) *
                                    (ptSnapedLoc.X - oldObjRegion.X) +
                                    (ptSnapedLoc.Y - oldObjRegion.Y) *
                                    (ptSnapedLoc.Y - oldObjRegion.Y));
                                disGuideOld = Math.Sqrt((ptGuideSnap.X - oldObjRegion.X) *
                                    (ptGuideSnap.X - oldObjRegion.X) +
                                    (ptGuideSnap.Y - oldObjRegion.Y) *
                                    (ptGuideSnap.Y - oldObjRegion.Y));
                                // Ties go to the grid, and so does a zero guide distance, which
                                // means no guide moved the region.
                                oldObjRegion.Location = ((disGrideOld <= disGuideOld) || (disGuideOld <= 0)) ? ptSnapedLoc : ptGuideSnap;
                            }
                            else if (Document.m_bIsGridOn && Document.m_bIsSnapeToGrid)
                                oldObjRegion.Location = ptSnapedLoc;
                            else if (Document.m_bIsSnapeToGuide && Document.m_bIsGuideOn)
                            {
                                if (ptGuideSnap.X != 10000f)
                                    oldObjRegion.Location = ptGuideSnap;
                            }
                            else if (obj.m_bSnapOneself)
                            {
                                // Self snap takes effect only when neither grid nor guide snapping
                                // is active.
                                oldObjRegion.Location = ptGuideTempSanp;
                            }

                            // During creation the press point is the fixed anchor. The width and
                            // height run from it to the snapped far edge and may be negative,
                            // which records the drag direction.
                            if (obj.m_bIsCreating)
                            {
                                var objRect = obj.Region;
                                if (!objRect.IsEmpty)
                                {
                                    // The test is an exact match with Keys.Shift, so Shift held
                                    // together with Ctrl or Alt takes the unconstrained branch.
                                    if (Control.ModifierKeys == Keys.Shift) // if shift key is pressd
                                    {
                                        float seltaX = 0, seltaY = 0, Scale = 1;
                                        if (obj.Region.Left < m_ptLBtnDown.X)
                                        {
                                            seltaX = -m_ptLBtnDown.X + oldObjRegion.Left;
                                        }
                                        else if (obj.Region.Right > m_ptLBtnDown.X)
                                        {
                                            seltaX = -m_ptLBtnDown.X + oldObjRegion.Right;
                                        }
                                        if (obj.Region.Top < m_ptLBtnDown.Y)
                                        {
                                            seltaY = -m_ptLBtnDown.Y + oldObjRegion.Top;
                                        }
                                        else if (obj.Region.Bottom > m_ptLBtnDown.Y)
                                        {
                                            seltaY = -m_ptLBtnDown.Y + oldObjRegion.Bottom;
                                        }
                                        // Shift makes both sides the length of the larger one,
                                        // keeping their signs. For example, dx 40 and dy -20 give
                                        // Scale 2, so dy becomes -40 and the shape is a 40 by 40
                                        // square.
                                        Scale = Math.Abs(seltaX / seltaY);
                                        if (Scale > 1)
                                        {
                                            seltaY = seltaY * Scale;
                                        }
                                        else
                                        {
                                            seltaX = seltaX / Scale;
                                        }
                                        oldObjRegion.Width = seltaX;
                                        oldObjRegion.Height = seltaY;
                                        oldObjRegion.Location = new PointF(m_ptLBtnDown.X, m_ptLBtnDown.Y);
                                    }
                                    else
                                    {
                                        // For example, with the anchor at X 50 and a snapped left
                                        // edge at 30, the width becomes -20 and X stays 50. A drag
                                        // to the right instead measures from the snapped right
                                        // edge.
                                        if (obj.Region.Left < m_ptLBtnDown.X)
                                        {
                                            oldObjRegion.Width = -m_ptLBtnDown.X + oldObjRegion.Left;
                                            oldObjRegion.Location = new PointF(m_ptLBtnDown.X, oldObjRegion.Top);
                                        }
                                        else if (obj.Region.Right > m_ptLBtnDown.X)
                                        {
                                            float oldRight;
                                            oldRight = oldObjRegion.Right;
                                            oldObjRegion.Location = new PointF(m_ptLBtnDown.X, oldObjRegion.Top);
                                            oldObjRegion.Width = oldRight - m_ptLBtnDown.X;
                                        }
                                        if (obj.Region.Top < m_ptLBtnDown.Y)
                                        {
                                            oldObjRegion.Height = -m_ptLBtnDown.Y + oldObjRegion.Top;
                                            oldObjRegion.Location = new PointF(oldObjRegion.Left, m_ptLBtnDown.Y);
                                        }
                                        else if (obj.Region.Bottom > m_ptLBtnDown.Y)
                                        {
                                            float oldBottom;
                                            oldBottom = oldObjRegion.Bottom;
                                            oldObjRegion.Location = new PointF(oldObjRegion.Left, m_ptLBtnDown.Y);
                                            oldObjRegion.Height = oldBottom - m_ptLBtnDown.Y;
                                        }
                                    }
                                }
                            }
                            // Clamping applies only while a create option is active. By default
                            // the bound starts at minus half the image size and spans twice its
                            // size, so an 800 wide image allows -400 to 1200.
                            if (m_itiCreateOption != ItiEnumCreateOption.createNone)
                            {
                                // Keep the object inside the working area, or inside the cell of the label under editing.
                                RectangleF rtBound = new RectangleF(-Document.BackgroundImage.Width / 2, -Document.BackgroundImage.Height / 2,
                                    Document.BackgroundImage.Width * 2, Document.BackgroundImage.Height * 2);
                                // While a label is being edited, the bound narrows to its forced
                                // cell. This cell is Region size divided by rows and columns, with
                                // the margins left out.
                                bool bIsInLabelCell = false;
                                var editingLabel = ItiApp.MainFrame.ForcedEdit_LabelTable;
                                if (editingLabel != null && editingLabel.State == ItiLabelTable.ItiLabelTableState.EDITING)
                                {
                                    rtBound = new RectangleF(
                                        editingLabel.Region.Left + editingLabel.Region.Width / editingLabel.m_nNumColumns * editingLabel.ForcedColIdx,
                                        editingLabel.Region.Top + editingLabel.Region.Height / editingLabel.m_nNumRows * editingLabel.ForcedRowIdx,
                                        editingLabel.Region.Width / editingLabel.m_nNumColumns,
                                        editingLabel.Region.Height / editingLabel.m_nNumRows);
                                    bIsInLabelCell = true;
                                }
                                // Only the far edge (Left + Width) is pulled inside the bound and
                                // the location never moves, so negative sizes work. Example: left
                                // 100, width -150 and bound left 0 give width -100.
                                if (oldObjRegion.Left + oldObjRegion.Width < rtBound.Left)
                                    oldObjRegion.Width = rtBound.Left - oldObjRegion.Left;
                                if (oldObjRegion.Top + oldObjRegion.Height < rtBound.Top)
                                    oldObjRegion.Height = rtBound.Top - oldObjRegion.Top;
                                if (oldObjRegion.Left + oldObjRegion.Width > rtBound.Right)
                                    oldObjRegion.Width = rtBound.Right - oldObjRegion.Left;
                                if (oldObjRegion.Top + oldObjRegion.Height > rtBound.Bottom)
                                    oldObjRegion.Height = rtBound.Bottom - oldObjRegion.Top;

                                // Creating a non-line shape in a label cell must fit the cell
                                // completely. The region is normalised to positive size so that
                                // Intersect can show whether any part was cut off.
                                if (bIsInLabelCell && obj.m_bIsCreating)
                                {
                                    if (!(obj is ItiShape) || (obj as ItiShape).m_shape != ItiKindShape.line)
                                    {
                                        RectangleF rtNormalized = new RectangleF(
                                            oldObjRegion.Width > 0 ? oldObjRegion.Left : oldObjRegion.Left + oldObjRegion.Width,
                                            oldObjRegion.Height > 0 ? oldObjRegion.Top : oldObjRegion.Top + oldObjRegion.Height,
                                            Math.Abs(oldObjRegion.Width), Math.Abs(oldObjRegion.Height));
                                        // After the intersection, any loss in width or height
                                        // means the shape crossed the cell edge.
                                        rtNormalized.Intersect(rtBound);
                                        if (rtNormalized.Width != Math.Abs(oldObjRegion.Width) || rtNormalized.Height != Math.Abs(oldObjRegion.Height))
                                        {
                                            // The half-made object is dropped from the document
                                            // and the selection is cleared. The false return tells
                                            // the caller that creation was abandoned.
                                            Document.m_listObjects.Remove(obj);
                                            ClearSelectObjectList(sender, true);
                                            return false;
                                        }
                                    }
                                }
                            }
                            // Shapes and objects under creation take the rectangle directly.
                            // Existing objects keep their own Resize logic whenever snapping moved
                            // them noticeably.
                            if (m_itiCreateOption != ItiEnumCreateOption.createShap)
                            {
                                if (!obj.m_bIsCreating)
                                {
                                    // A snap shift under half a unit on both axes is written back
                                    // as it is.
                                    if ((Math.Abs(oldObjRegion.X - obj.Region.X) < 0.5) &&
                                       ((Math.Abs(oldObjRegion.Y - obj.Region.Y) < 0.5)))
                                        obj.Region = oldObjRegion;
                                    else
                                    {
                                        // Otherwise Resize runs again with the mouse point moved
                                        // by the snap shift. For example, a +3 snap in X adds 3 to
                                        // the mouse X.
                                        var ptResizeOp = new PointF(
                                        ptMousePoint.X +
                                        oldObjRegion.Location.X -
                                        obj.Region.X,
                                        ptMousePoint.Y +
                                        oldObjRegion.Location.Y -
                                        obj.Region.Y);
                                        obj.CalcHW(nIsMovingMode);
                                        obj.Resize(m_itiResizeState, m_ptLBtnDown, ptResizeOp, nIsMovingMode);
                                    }
                                }
                                else
                                {
                                    obj.Region = oldObjRegion;
                                }
                            }
                            else
                            {
                                obj.Region = oldObjRegion;
                            }
                        }
                        // Only moving modes 0 and 1 finish the resize with EndResize; other modes
                        // leave it open.
                        if (nIsMovingMode == 0 || nIsMovingMode == 1)
                            obj.EndResize();

                        // When creating something on label cell, the object under creating is kept inside that cell.
                        var labelTable = ItiApp.MainFrame.ForcedEdit_LabelTable;
                        // This second containment uses the margin-aware cell and applies to
                        // objects being created and to lines that are not being rotated.
                        if (labelTable != null && labelTable.State == ItiLabelTable.ItiLabelTableState.EDITING)
                        {
                            if ( obj.m_bIsCreating
                            || ( obj is ItiShape 
                            &&   ( obj as ItiShape).m_shape == ItiKindShape.line 
                            && m_itiResizeState != ItiEnumResize.resizeRotate))
                            {
                                // Each cell is the table size minus the gaps, divided by the
                                // count. For example, width 300, 3 columns and a margin of 15 give
                                // (300 - 30) / 3 = 90.
                                SizeF cellSize = new SizeF(
                                    (labelTable.Region.Width - labelTable.m_hMargin * (labelTable.m_nNumColumns -1)) / labelTable.m_nNumColumns,
                                    ( labelTable.Region.Height - labelTable.m_vMargin * (labelTable.m_nNumRows -1) )/ labelTable.m_nNumRows
                                    );
                                // A cell's origin steps by cell size plus margin. Worked example:
                                // column 2 starts at X + (90 + 15) * 2 = X + 210.
                                var labelCellTop = labelTable.Region.Y + (cellSize.Height + labelTable.m_vMargin) * labelTable.ForcedRowIdx;
                                var labelCellLeft = labelTable.Region.X + (cellSize.Width + labelTable.m_hMargin) * labelTable.ForcedColIdx;

                                RectangleF labelCellRect = new RectangleF( labelCellLeft,  labelCellTop, cellSize.Width, cellSize.Height);
                                var objRectT = obj.Region;
                                // Negative sizes are flipped into a normal rectangle first, so the
                                // Min and Max comparisons below work on real edges.
                                if(objRectT.Width < 0)
                                {
                                    objRectT.Offset(objRectT.Width,0);
                                    objRectT.Size = new SizeF(-objRectT.Width, objRectT.Height);
                                }
                                if(objRectT.Height < 0)
                                {
                                    objRectT.Offset(0,objRectT.Height);
                                    objRectT.Size = new SizeF(objRectT.Width, -objRectT.Height);
                                }
                                var refinedRect = objRectT;
                                // When resizing, each edge is clamped into the cell on its own, so
                                // the object can shrink to fit.
                                if(m_itiResizeState != ItiEnumResize.resizeNone
                                && m_itiResizeState != ItiEnumResize.resizeRotate)
                                {
                                    var left = Math.Min(labelCellRect.Right, Math.Max(labelCellRect.Left, objRectT.Left));
                                    var top = Math.Min(labelCellRect.Bottom ,Math.Max(labelCellRect.Top, objRectT.Top));
                                    var right = Math.Max(Math.Min(labelCellRect.Right, objRectT.Right), labelCellRect.Left);
                                    var bottom = Math.Max(Math.Min(labelCellRect.Bottom, objRectT.Bottom), labelCellRect.Top);

                                    refinedRect = new RectangleF( left, top, right - left, bottom - top);
                                }
                                else
                                {
                                    // When moving, the size is kept and the rectangle is slid
                                    // inside the cell. Example: with a cell from 0 to 90, left 80
                                    // and width 20 give min(70, 80) = 70.
                                    var left = Math.Min(labelCellRect.Right - objRectT.Width, Math.Max(labelCellRect.Left, objRectT.Left));
                                    var top = Math.Min(labelCellRect.Bottom - objRectT.Height,  Math.Max(labelCellRect.Top, objRectT.Top));

                                    refinedRect = new RectangleF( left, top, objRectT.Width, objRectT.Height);
                                }

                                // The clamped rectangle is applied only if it lies within the cell
                                // to 0.1. An object wider than the cell fails this test when moved
                                // and keeps its region.
                                labelCellRect.Intersect(refinedRect); 
                                if(Math.Abs(labelCellRect.Width -  refinedRect.Width) < 0.1
                                && Math.Abs(labelCellRect.Height -  refinedRect.Height) < 0.1)
                                {
                                    // The original negative orientation is restored so that the
                                    // drag direction survives the clamp.
                                    if(obj.Region.Width < 0){
                                        refinedRect.Offset(refinedRect.Width,0);
                                        refinedRect.Size = new SizeF(-refinedRect.Width, refinedRect.Height);
                                    }
                                    if(obj.Region.Height < 0){
                                        refinedRect.Offset(0,refinedRect.Height);
                                        refinedRect.Size = new SizeF(refinedRect.Width, -refinedRect.Height);
                                    }

                                    obj.Region = refinedRect;
                                }
                            }
                        }


                    }

                }
            }
            // Text Field Editor's size should be revised when the object that contains the editor resized.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // An open text editor is refitted after its containing object changes size.
                ItiApp.MainFrame.UpdateItiRectRegion();
            }
            (sender as PictureBox).Invalidate();
            return true;
        }

        #region ##Unit Conversion##

        #region Physical Pixel -> Unit Point

        //Convert physical location to unit point location.
        public static PointF ConvertToUnitPoint(Point ptPhysical)
        {
            // Pixels become points by 72 * px / resolution / zoom. For example, 96 px at
            // resolution 96 and zoom 2 gives 36 pt.
            PointF ptUnitPoint = PointF.Empty;

            ptUnitPoint.X = 72.0F *
            System.Convert.ToSingle(ptPhysical.X) /
            ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom;

            ptUnitPoint.Y = 72.0F *
            System.Convert.ToSingle(ptPhysical.Y) /
            ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom;
            return ptUnitPoint;
        }
        public static SizeF ConvertToUnitPoint(Size ptPhysical)
        {

            SizeF ptUnitPoint = new SizeF();
            ptUnitPoint.Width = 72.0F * System.Convert.ToSingle(ptPhysical.Width)
            / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom;
            ptUnitPoint.Height = 72.0F * System.Convert.ToSingle(ptPhysical.Height)
            / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom;

            return ptUnitPoint;
        }
        #endregion

        #region Unit Point -> Physical Pixel
        /// <summary>
        /// This is the inverse of ConvertToUnitPoint. Math.Round rounds halves to even, so 2.5 px
        /// becomes 2.
        /// </summary>
        public static Point ConvertToPhysicPixel(PointF ptPointUnit)
        {
            Point ptPixelPoint;    //Point Class Has Property X And Y
            ptPixelPoint = Point.Empty;
            //逻辑坐标本绝对单位pt值转换成物理屏幕上的像素坐标的值
            ptPixelPoint.X = Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.X * ptPointUnit.X / 72.0F * ItiApp.MainFrame.Document.m_fZoom));
            // The Y axis uses ScreenResolution.Y, so separate horizontal and vertical resolutions
            // are respected.
            ptPixelPoint.Y = Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.Y * ptPointUnit.Y / 72.0F * ItiApp.MainFrame.Document.m_fZoom));
            return ptPixelPoint;

        }
        /// <summary>
        /// Same formula as the point overload, applied to width and height.
        /// </summary>
        public static Size ConvertToPhysicPixel(SizeF ptPointUnit)
        {
            Size ptPixelPoint;
            ptPixelPoint = Size.Empty;
            //逻辑坐标本绝对单位pt值转换成物理屏幕上的像素坐标的值
            ptPixelPoint.Width = Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.X * ptPointUnit.Width / 72.0F * ItiApp.MainFrame.Document.m_fZoom));
            ptPixelPoint.Height = Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.Y * ptPointUnit.Height / 72.0F * ItiApp.MainFrame.Document.m_fZoom));
            return ptPixelPoint;
        }

        #endregion

        #endregion

        #region ##Unit conversion for rect##
        /// <summary>
        /// Location and size are scaled the same way as the point and size overloads; the result
        /// stays unrounded float.
        /// </summary>
        public static RectangleF ConvertToUnitPoint(Rectangle ptPhysical)
        {
            return new RectangleF(System.Convert.ToSingle(ptPhysical.Location.X) * 72.0F / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom,
                             System.Convert.ToSingle(ptPhysical.Location.Y) * 72.0F / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom,
                             System.Convert.ToSingle(ptPhysical.Width) * 72.0F / ItiApp.ScreenResolution.X / ItiApp.MainFrame.Document.m_fZoom,
                             System.Convert.ToSingle(ptPhysical.Height) * 72.0F / ItiApp.ScreenResolution.Y / ItiApp.MainFrame.Document.m_fZoom);
        }
        /// <summary>
        /// Every value is rounded before the integer conversion, so the mix of Convert.ToInt32 and
        /// (int) casts yields the same integers for values in range.
        /// </summary>
        public static Rectangle ConvertToPhysicPixel(RectangleF rtPointUnit)
        {
            return new Rectangle(System.Convert.ToInt32(Math.Round(ItiApp.ScreenResolution.X * rtPointUnit.Location.X / 72.0F * ItiApp.MainFrame.Document.m_fZoom)),
                            (int)Math.Round(ItiApp.ScreenResolution.Y * rtPointUnit.Location.Y / 72.0F * ItiApp.MainFrame.Document.m_fZoom),
                            (int)Math.Round(ItiApp.ScreenResolution.X * rtPointUnit.Width / 72.0F * ItiApp.MainFrame.Document.m_fZoom),
                            (int)Math.Round(ItiApp.ScreenResolution.Y * rtPointUnit.Height / 72.0F * ItiApp.MainFrame.Document.m_fZoom));
        }
        #endregion
        /// <summary>
        /// Convert form physicl pixel to logic Pixel
        /// </summary>
        #region ##Unit conversion for point##
        public static PointF ConvertToLogicPixel(Point ptPhysical)
        {
            // Logic pixels remove the workspace offset and the zoom but not the resolution.
            // Example: physical 250, workspace 50 and zoom 2 give 125 - 25 = 100.
            PointF ptPixelPoint;    //Point Class Has Property X And Y
            ptPixelPoint = Point.Empty;

            ptPixelPoint.X = System.Convert.ToSingle(ptPhysical.X - ItiApp.MainFrame.WorkspaceLocation.X) /
            ItiApp.MainFrame.Document.m_fZoom;

            ptPixelPoint.Y = System.Convert.ToSingle(ptPhysical.Y - ItiApp.MainFrame.WorkspaceLocation.Y) /
             ItiApp.MainFrame.Document.m_fZoom;
            return ptPixelPoint;
        }
        /// <summary>
        /// This is the inverse of ConvertToLogicPixel: 100 * 2 + 50 = 250, with Convert.ToInt32
        /// rounding halves to even.
        /// </summary>
        public static Point DeConvertFromLogicPixel(PointF ptPhysical)
        {
            return new Point(
            System.Convert.ToInt32(ptPhysical.X * ItiApp.MainFrame.Document.m_fZoom + ItiApp.MainFrame.WorkspaceLocation.X),
            System.Convert.ToInt32(ptPhysical.Y * ItiApp.MainFrame.Document.m_fZoom + ItiApp.MainFrame.WorkspaceLocation.Y));
        }
        #endregion

        #region ##Unit conversion for rect##
        /// <summary>
        /// Unlike the point overload, this rectangle overload divides location and size by zoom
        /// without subtracting the workspace location. Each value rounds to even, so width 5 at
        /// zoom 2 becomes 2.
        /// </summary>
        public static Rectangle ConvertToLogicPixel(Rectangle ptPhysical)
        {
            return new Rectangle(System.Convert.ToInt32(System.Convert.ToSingle(ptPhysical.Location.X) / ItiApp.MainFrame.Document.m_fZoom),
                             System.Convert.ToInt32(System.Convert.ToSingle(ptPhysical.Location.Y) / ItiApp.MainFrame.Document.m_fZoom),
                             System.Convert.ToInt32(System.Convert.ToSingle(ptPhysical.Width) / ItiApp.MainFrame.Document.m_fZoom),
                             System.Convert.ToInt32(System.Convert.ToSingle(ptPhysical.Height) / ItiApp.MainFrame.Document.m_fZoom));
        }
        #endregion
    };
}
