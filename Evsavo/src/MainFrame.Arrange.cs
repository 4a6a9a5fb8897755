/*
 * Menu handlers that align, space, resize and restack the selected drawing objects on the
 * workspace, plus a name- or position-based reorder of the whole object list behind a cancellable
 * progress dialog. Each editing handler first checks the selection count, records an undo entry
 * from Document, changes Region, Size or list position, then marks the document modified and
 * refreshes the tool strip, workspace and property display. When a moved object belongs to a
 * group, the group's Region is recomputed from its members right away so the group box follows the
 * child. Object_Order_Index shares the m_ProgSortingData dialog with UpdateSizingProgress and
 * getCancelDialgoResult, which open, advance, read and close it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Evsavo.Extension;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet.Commons;

namespace Evsavo
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Moves each unlocked selected object so its left edge equals the Left of the reference
        /// rectangle from GetStandRegion, keeping its Top and Size; objects with SetLockRegion set
        /// are left where they are.
        /// </summary>
        private void menuObjectAlignLeft_Click(object sender, EventArgs e)
        {
            // Alignment needs a reference and at least one other object, so fewer than two
            // selected objects does nothing and records no undo entry.
            if (View.ObjectCount < 2)
                return;

            // The undo entry is recorded before any region changes, so it is taken from the
            // document as it was before the alignment.
            ItiUndoRedoAction.Add(Document);

            RectangleF standRegion = ItiDrawObject.GetStandRegion(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Region = new RectangleF(new PointF(standRegion.Left, objectItem.Region.Top), objectItem.Region.Size);
                    // A group member's move can push it outside its parent's box, so the parent's
                    // Region is rebuilt from all its members; m_bChildResize is true only while
                    // that assignment runs and is cleared afterwards.
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            // The modified flag is set on the document held by ItiApp.MainFrame rather than
            // through the local Document property.
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            // Focus goes back to the workspace so keyboard input reaches the canvas after the menu
            // closes.
            Workspace.Focus();
        }

        /// <summary>
        /// Right-aligns by placing each unlocked object's left edge at the reference Right minus
        /// its own width; for example, a reference Right of 300 and a width of 80 puts Left at 220.
        /// </summary>
        private void menuObjectAlignRight_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            RectangleF standRegion = ItiDrawObject.GetStandRegion(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Region = new RectangleF(new PointF(standRegion.Right - objectItem.Region.Width,
                                        objectItem.Region.Top), objectItem.Region.Size);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Despite its name this centers vertically: each unlocked object's Top becomes reference
        /// Top plus half the reference height minus half its own height, with Left unchanged; for a
        /// reference at Top 100, height 60, an object of height 20 gets Top 120.
        /// </summary>
        private void menuObjectAlignCenter_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            RectangleF standRegion = ItiDrawObject.GetStandRegion(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Region = new RectangleF(new PointF(objectItem.Region.Left,
                                                standRegion.Top + standRegion.Height / 2.0f - objectItem.Region.Height / 2.0f ),
                                                objectItem.Region.Size);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Centers horizontally: Left becomes reference Left plus half the reference width minus
        /// half the object width, keeping Top; a reference at Left 0, width 200 puts a 50-wide
        /// object at Left 75.
        /// </summary>
        private void menuObjectAlignMiddle_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            RectangleF standRegion = ItiDrawObject.GetStandRegion(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Region = new RectangleF(new PointF(standRegion.Left + standRegion.Width / 2.0f - objectItem.Region.Width / 2.0f,
                                        objectItem.Region.Top), objectItem.Region.Size);

                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Spreads the selected objects so their vertical centers are evenly spaced between the
        /// topmost and bottommost centers, which stay fixed.
        /// </summary>
        private void menuObjectAlignEqualizeVertSpace_Click(object sender, EventArgs e)
        {
            // With two objects both ends are fixed and nothing would move, so at least three are
            // required; focus is still returned on the early exit.
            if (View.ObjectCount < 3)
            {
                Workspace.Focus();
                return;
            }

            ItiUndoRedoAction.Add(Document);

            // Exchange sort on a copy of the selection, ordering objects by vertical center from
            // top to bottom; the selection itself is not reordered.
            ItiDrawObject[] arrayObject = View.SelctedObjectAll.ToArray();
            ItiDrawObject tmpItiDrawObject;
            for (int i = 0; i < arrayObject.Length - 1; i++)
            {
                for (int j = i + 1; j < arrayObject.Length; j++)
                {
                    if (arrayObject[i].Region.Top + arrayObject[i].Region.Height / 2.0f > arrayObject[j].Region.Top + arrayObject[j].Region.Height / 2.0f)
                    {
                        tmpItiDrawObject = arrayObject[i];
                        arrayObject[i] = arrayObject[j];
                        arrayObject[j] = tmpItiDrawObject;
                    }
                }
            }

            float fFirstPos = arrayObject[0].Region.Top + arrayObject[0].Region.Height / 2.0f;

            float fLastPos = arrayObject[arrayObject.Length - 1].Region.Top + arrayObject[arrayObject.Length - 1].Region.Height / 2.0f;
            // Step between centers; for centers at 0, 30 and 100 the step is (100 - 0) / 2 = 50,
            // so the middle object is moved to center 50.
            float ftPos = (fLastPos - fFirstPos) / (arrayObject.Length - 1);
            // Only interior positions are rewritten; a locked interior object keeps its place but
            // still occupies its index, so the others are spaced as if it had moved.
            for (int i = 1; i < arrayObject.Length - 1; i++)
            {
                if (!arrayObject[i].SetLockRegion)
                {
                    arrayObject[i].Region = new RectangleF(new PointF(arrayObject[i].Region.Left,
                                        fFirstPos + i * ftPos - arrayObject[i].Region.Height / 2.0f), arrayObject[i].Region.Size);

                    if (arrayObject[i].m_itiGroupParent != null && arrayObject[i].m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = arrayObject[i].m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Horizontal counterpart of equal vertical spacing, sorting by horizontal center and
        /// moving interior objects' Left; the whole body is wrapped so any exception is logged
        /// instead of escaping the menu handler.
        /// </summary>
        private void menuObjectAlignEqualizeHorzSpace_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 3)
            {
                Workspace.Focus();
                return;
            }

            try
            {
                ItiUndoRedoAction.Add(Document);

                ItiDrawObject[] arrayObject = View.SelctedObjectAll.ToArray();
                ItiDrawObject tmpItiDrawObject;
                for (int i = 0; i < arrayObject.Length - 1; i++)
                {
                    for (int j = i + 1; j < arrayObject.Length; j++)
                    {
                        if (arrayObject[i].Region.Left + arrayObject[i].Region.Width/2.0f >
                            arrayObject[j].Region.Left + arrayObject[j].Region.Width/2.0f)
                        {
                            tmpItiDrawObject = arrayObject[i];
                            arrayObject[i] = arrayObject[j];
                            arrayObject[j] = tmpItiDrawObject;
                        }
                    }
                }

                float fFirstPos = arrayObject[0].Region.Left + arrayObject[0].Region.Width / 2.0f;
                float fLastPos = arrayObject[arrayObject.Length - 1].Region.Left + arrayObject[arrayObject.Length - 1].Region.Width / 2.0f;
                float ftPos = (fLastPos - fFirstPos) / (arrayObject.Length - 1);
                for (int i = 1; i < arrayObject.Length - 1; i++)
                {
                    if (!arrayObject[i].SetLockRegion)
                    {
                        arrayObject[i].Region = new RectangleF(new PointF(fFirstPos + i * ftPos - arrayObject[i].Region.Width / 2.0f,
                                        arrayObject[i].Region.Top), arrayObject[i].Region.Size);
                        if (arrayObject[i].m_itiGroupParent != null && arrayObject[i].m_bIsGroupMember)
                        {
                            ItiGroup itiGrp = arrayObject[i].m_itiGroupParent as ItiGroup;
                            itiGrp.m_bChildResize = true;
                            itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                            itiGrp.m_bChildResize = false;
                        }
                    }
                }

                ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();
                Workspace.Invalidate();
                RefreshProperty();

                Workspace.Focus();
            }
            catch (Exception error)
            {
                // On an exception the undo entry may already be recorded and some objects moved,
                // while the refresh and focus steps are skipped.
                ItiApp.WriteBJYLogFile(error.ToString());
            }
        }

        /// <summary>
        /// Gives every unlocked selected object the height of the reference size from GetStandSize,
        /// keeping its width, through the Size property rather than Region.
        /// </summary>
        private void menuObjectAlignEqualizeHeight_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            SizeF sizeStand = ItiDrawObject.GetStandSize(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Size = new SizeF(objectItem.Size.Width, sizeStand.Height);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }
            
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Gives every unlocked selected object the reference width, keeping its height, through
        /// the Size property.
        /// </summary>
        private void menuObjectAlignEqualizeWidth_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            SizeF sizeStand = ItiDrawObject.GetStandSize(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    objectItem.Size = new SizeF(sizeStand.Width, objectItem.Size.Height);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Applies the full reference size to every unlocked selected object, choosing how it is
        /// applied by object kind.
        /// </summary>
        private void menuObjectAlignEqualizeSize_Click(object sender, EventArgs e)
        {
            if (View.ObjectCount < 2)
                return;

            ItiUndoRedoAction.Add(Document);

            SizeF sizeStand = ItiDrawObject.GetStandSize(View.SelctedObjectAll);
            foreach (ItiDrawObject objectItem in View.SelctedObjectAll)
            {
                if (!objectItem.SetLockRegion)
                {
                    // Non-line ItiShape objects and rotatable objects take the new size through
                    // Size; lines and all other objects get a new Region that keeps their current
                    // Location, so their top-left corner stays put.
                    if (objectItem is ItiShape && (objectItem as ItiShape).m_shape != ItiKindShape.line
                        || objectItem.CanRotate)
                        objectItem.Size = sizeStand;
                    else
                        objectItem.Region = new RectangleF(objectItem.Region.Location, sizeStand);
                    if (objectItem.m_itiGroupParent != null && objectItem.m_bIsGroupMember)
                    {
                        ItiGroup itiGrp = objectItem.m_itiGroupParent as ItiGroup;
                        itiGrp.m_bChildResize = true;
                        itiGrp.Region  = View.CalcGroupRegion(itiGrp.m_listGroupObject);
                        itiGrp.m_bChildResize = false;
                    }
                }
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            Workspace.Invalidate();
            RefreshProperty();

            Workspace.Focus();
        }

        /// <summary>
        /// Moves a single selected object to the end of its own list, the group's member list when
        /// it is a group member, otherwise the document's object list; the context menu is closed
        /// first.
        /// </summary>
        private void menuObjectOrderTop_Click(object sender, EventArgs e)
        {
            contextObjectView.Close();

            // Exactly one selected object is required; with none or several the handler returns
            // without an undo entry.
            if (View.ObjectCount != 1)
                return;

            ItiDrawObject item = View.SelctedObject;

            ItiUndoRedoAction.Add(Document);

            if (item.m_bIsGroupMember && item.m_itiGroupParent != null)
            {
                ItiGroup grp = item.m_itiGroupParent as ItiGroup;
                // Remove followed by Add moves the item to the end without duplicating it; a group
                // member is reordered only among its siblings, not in the document list.
                grp.m_listGroupObject.Remove(item);
                grp.m_listGroupObject.Add(item);
            }
            else
            {
                Document.m_listObjects.Remove(item);
                Document.m_listObjects.Add(item);
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            Workspace.Invalidate();

            //ソート順反映
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Mirror of the top command: the single selected object is removed and reinserted at index
        /// 0 of its group's list or of the document list.
        /// </summary>
        private void menuObjectOrderBottom_Click(object sender, EventArgs e)
        {
            contextObjectView.Close();

            if (View.ObjectCount != 1)
                return;

            ItiDrawObject item = View.SelctedObject;

            ItiUndoRedoAction.Add(Document);

            if (item.m_itiGroupParent != null && item.m_bIsGroupMember)
            {
                ItiGroup grp = item.m_itiGroupParent as ItiGroup;
                grp.m_listGroupObject.Remove(item);
                grp.m_listGroupObject.Insert(0, item);
            }
            else
            {
                Document.m_listObjects.Remove(item);
                Document.m_listObjects.Insert(0, item);
            }

            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            Workspace.Invalidate();

            //ソート順反映
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Delegates to Object_Order_Front with the arguments false, 1 and true, then lets the
        /// object list window pick up the new order.
        /// </summary>
        private void menuObjectOrderFront_Click(object sender, EventArgs e)
        {
            Object_Order_Front(false, 1, true);
            
            if (form_view_objects != null)
                form_view_objects.Restore();
            
        }

        /// <summary>
        /// Delegates to Object_Order_Back with the arguments false, 1 and true, then refreshes the
        /// object list window the same way.
        /// </summary>
        private void menuObjectOrderBack_Click(object sender, EventArgs e)
        {
            Object_Order_Back(false, 1, true);

            //ソート順反映
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Works on every selected object rather than one, records no undo entry and does not check
        /// the selection count; each object is moved to the end in selection order, so the last
        /// selected ends up last.
        /// </summary>
        public void ObjectOrderTop()
        {
            //選択されているオブジェクトそれを一番前面に持っていく
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                {
                    ItiGroup grp = obj.m_itiGroupParent as ItiGroup;
                    grp.m_listGroupObject.Remove(obj);
                    grp.m_listGroupObject.Add(obj);
                }
                else
                {
                    Document.m_listObjects.Remove(obj);
                    Document.m_listObjects.Add(obj);
                }
            }
            
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            Workspace.Invalidate();
            //ソート順反映
            if (form_view_objects != null)
                form_view_objects.Restore();
        }
        /// <summary>
        /// Because each object is inserted at index 0 in turn, a selection of A then B ends as B, A
        /// at the start of the list, reversing the selection's relative order.
        /// </summary>
        public void ObjectOrderBack()
        {
            //選択されているオブジェクトそれを一番背面に持っていく
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                // ItiRectSet objects are never moved by this method and keep their positions.
                if (obj is ItiRectSet)
                    continue;

                if (obj.m_itiGroupParent != null && obj.m_bIsGroupMember)
                {
                    ItiGroup grp = obj.m_itiGroupParent as ItiGroup;
                    grp.m_listGroupObject.Remove(obj);
                    grp.m_listGroupObject.Insert(0, obj);
                }
                else
                {
                    Document.m_listObjects.Remove(obj);
                    Document.m_listObjects.Insert(0, obj);
                }
            }
            
            ItiApp.MainFrame._iti6document.IsModified = true;
            UpdateToolStrip();
            ShowProperty();
            Workspace.Invalidate();
            //ソート順反映
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        /// <summary>
        /// Reorders the top-level document object list by orderType and writes that order back,
        /// showing progress and honoring the dialog's cancel flag.
        /// </summary>
        public void Object_Order_Index(int orderType)
        {
            try
            {
                ItiUndoRedoAction.Add(Document);

                // A value of 1 opens the progress dialog if it is not already shown; sorting is
                // reported as the first half, up to 50.
                UpdateSizingProgress(1);
                // The sort runs on an array copy, so the live list is untouched until the
                // write-back loop further down.
                ItiDrawObject[] arrayObject = Document.m_listObjects.ToArray();
                ItiDrawObject tmp;
                for (int i = 0; i < arrayObject.Length - 1; i++)
                {
                    // Cancellation is polled in both loops; breaking out leaves the array only
                    // partly sorted.
                    if (getCancelDialgoResult())
                        break;
                    
                    for (int j = i + 1; j < arrayObject.Length; j++)
                    {
                        if (getCancelDialgoResult())
                            break;

                        // Both names are reduced with GetAlphaNumericOrderToken before
                        // String.Compare, so the comparison uses those tokens and not the raw
                        // names.
                        int nNameOrder = String.Compare(arrayObject[i].Name.GetAlphaNumericOrderToken(), arrayObject[j].Name.GetAlphaNumericOrderToken());

                        switch (orderType)
                        {
                            // Type 1 swaps when the earlier name sorts before the later one, so
                            // names end in descending order.
                            case 1:
                                if (nNameOrder < 0)
                                {
                                    tmp = arrayObject[i];
                                    arrayObject[i] = arrayObject[j];
                                    arrayObject[j] = tmp;
                                }
                                break;
                            // Type 2 swaps when the earlier name sorts after the later one, giving
                            // ascending name order.
                            case 2:
                                if (nNameOrder > 0)
                                {
                                    tmp = arrayObject[i];
                                    arrayObject[i] = arrayObject[j];
                                    arrayObject[j] = tmp;
                                }
                                break;
                            // Type 3 puts larger X first, so the rightmost left edge leads.
                            case 3:
                                if (arrayObject[i].Region.X < arrayObject[j].Region.X)
                                {
                                    tmp = arrayObject[i];
                                    arrayObject[i] = arrayObject[j];
                                    arrayObject[j] = tmp;
                                }
                                break;
                            // Type 4 sorts ascending by right edge, X plus Width.
                            case 4:
                                if (arrayObject[i].Region.X + arrayObject[i].Region.Width > arrayObject[j].Region.X + arrayObject[j].Region.Width)
                                {
                                    tmp = arrayObject[i];
                                    arrayObject[i] = arrayObject[j];
                                    arrayObject[j] = tmp;
                                }
                                break;
                        }
                    }
                }

                // For the two position types a second full pass sorts by Y, so the final order is
                // governed by Y: type 3 puts larger Y first, type 4 sorts ascending by bottom
                // edge.
                if (orderType > 2)
                {
                    for (int i = 0; i < arrayObject.Length - 1; i++)
                    {
                        if (getCancelDialgoResult())
                            break;
                        
                        for (int j = i + 1; j < arrayObject.Length; j++)
                        {
                            if (getCancelDialgoResult())
                                break;

                            switch (orderType)
                            {
                                case 3:
                                    if (arrayObject[i].Region.Y < arrayObject[j].Region.Y)
                                    {
                                        tmp = arrayObject[i];
                                        arrayObject[i] = arrayObject[j];
                                        arrayObject[j] = tmp;
                                    }
                                    break;
                                case 4:
                                    if (arrayObject[i].Region.Y + arrayObject[i].Region.Height > arrayObject[j].Region.Y + arrayObject[j].Region.Height)
                                    {
                                        tmp = arrayObject[i];
                                        arrayObject[i] = arrayObject[j];
                                        arrayObject[j] = tmp;
                                    }
                                    break;
                            }
                        }
                    }
                }

                UpdateSizingProgress(50);

                // The write-back adds 5 percent each time more than count items have passed; with
                // 100 objects count is 10, so the 99 iterations give nine steps and progress ends
                // at 95.
                int count = arrayObject.Length / 10;

                int nPercent = 50;
                int nSinceStep = 0;
                // The first iteration checks cancellation before moving anything, so a cancel
                // during sorting leaves the list as it was, though the undo entry and modified
                // flag are still applied.
                for (int i = 0; i < arrayObject.Length - 1; i++)
                {
                    nSinceStep++;

                    if (getCancelDialgoResult())
                        break;

                    if (nSinceStep > count)
                    {
                        nSinceStep = 0;
                        nPercent += 5;
                        
                        UpdateSizingProgress(nPercent);
                    }

                    // Remove then Insert at i puts each sorted object at index i; for the list A,
                    // B, C sorted to C, A, B, the first step moves C to index 0 and the rest
                    // already match.
                    if (arrayObject[i].m_bIsGroupMember && arrayObject[i].m_itiGroupParent != null)
                    {
                        ItiGroup grp = arrayObject[i].m_itiGroupParent as ItiGroup;
                        grp.m_listGroupObject.Remove(arrayObject[i]);
                        grp.m_listGroupObject.Insert(i, arrayObject[i]);
                    }
                    else
                    {
                        Document.m_listObjects.Remove(arrayObject[i]);
                        Document.m_listObjects.Insert(i, arrayObject[i]);
                    }
                }

                
                ItiApp.MainFrame._iti6document.IsModified = true;
                UpdateToolStrip();
                ShowProperty();
                Workspace.Invalidate();
            }
            catch(Exception error)
            {
                ItiApp.WriteBJYLogFile(error.ToString());
            }
            // 101 is outside 0 to 100, which closes the progress dialog; this call runs after the
            // try and catch, so the dialog is closed even after an exception.
            UpdateSizingProgress(101);

        }

        /// <summary>
        /// Shows, advances or closes the sorting progress dialog; it does nothing at all when
        /// ItiApp.IsTempSpread is set.
        /// </summary>
        internal void UpdateSizingProgress(int nPercent)
        {
            if (ItiApp.IsTempSpread)
                return;

            // DoEvents pumps pending window messages so the dialog can repaint and its cancel
            // button can be clicked while the sort runs on the UI thread.
            System.Windows.Forms.Application.DoEvents();
            // Any value below 0 or above 100 is the close signal; the field is set back to null so
            // the next in-range call creates a new dialog.
            if (nPercent < 0 || nPercent > 100)
            {
                if (m_ProgSortingData != null)
                {
                    m_ProgSortingData.Close();
                    m_ProgSortingData = null;
                }
                return;
            }
            // The dialog is created lazily on the first in-range call and its range is fixed at 0
            // to 100.
            if (m_ProgSortingData == null)
            {
                m_ProgSortingData = new ItiProgSortingData();
                
                m_ProgSortingData.Show();
                m_ProgSortingData.SetProgressRange(0, 100);
            }
            m_ProgSortingData.Text = "オブジェクトリストの並べ替え中...";
            m_ProgSortingData.SetProgressPos(nPercent);
            
        }
        /// <summary>
        /// Reports whether the user asked to cancel; it is false when IsTempSpread is set, when no
        /// dialog is open, or while cancelChk is 0, and true for any other cancelChk value.
        /// </summary>
        internal bool getCancelDialgoResult()
        {
            if (ItiApp.IsTempSpread)
                return false;
            
            if (m_ProgSortingData == null)
                return false;

            if (m_ProgSortingData.cancelChk == 0)
                return false;
            else
                return true;
        }

    }
}
