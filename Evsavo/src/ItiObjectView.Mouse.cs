using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo
{
    /// <summary>
    /// The press and move sides of the page's mouse (the release side is On_LButtonUp): creating
    /// an object by a drag, selecting, moving (Ctrl copies), resizing by a handle, turning by the
    /// rotate handle, dragging the inner lines of a text matrix or a table link, dragging guides,
    /// and the rubber band of a box selection.
    /// </summary>
    internal partial class ItiObjectView
    {
        /// <summary>
        /// The picture file the image tool places at the next press (menuObjectNewImage_Click).
        /// </summary>
        public string m_strCreateImageFile = "";

        /// <summary>The last point of a guide drag.</summary>
        private PointF m_ptLastMove;

        #region Points

        /// <summary>A point of the picture box in document units, as On_LButtonUp takes it.</summary>
        private PointF ToDocPoint(Point ptMouse)
        {
            PointF pt = ItiDocument.DisplaySystemPixelUnit ? ConvertToLogicPixel(ptMouse) : ConvertToUnitPoint(ptMouse);
            pt.X -= Document.BackgroundImage.Width / 2;
            pt.Y -= Document.BackgroundImage.Height / 2;
            return pt;
        }

        /// <summary>A document point as a pixel of the picture box.</summary>
        private Point ToScreenPoint(PointF pt)
        {
            PointF p = new PointF(pt.X + Document.BackgroundImage.Width / 2, pt.Y + Document.BackgroundImage.Height / 2);
            return ItiDocument.DisplaySystemPixelUnit ? DeConvertFromLogicPixel(p) : ConvertToPhysicPixel(p);
        }

        #endregion

        #region Press

        /// <summary>
        /// The left-button press on the page: sets up what the drag and the release do. A press
        /// commits the in-place editor; the second press of a double click only marks the double
        /// click (On_MouseDblClick works on it and its release is swallowed).
        /// </summary>
        public void On_LButtonDown(object sender, MouseEventArgs e)
        {
            if (ItiApp.MainFrame.Document.m_fZoom <= 0f || Document.BackgroundImage == null)
                return;
            PointF pt = ToDocPoint(e.Location);

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            m_bDragging = true;
            m_ptLBtnDown = pt;
            m_ptLastMove = pt;
            rtLastSelect = RectangleF.Empty;
            m_itiResizeState = ItiEnumResize.resizeNone;
            m_itiRealResizePos = ItiEnumResize.resizeNone;
            bIsTextureResize = false;
            bIsGuideReLocation = false;
            bIsObjectResize = false;
            bObjectChangingSize = false;
            bAddByLBtnDown = false;
            m_listCopiedObj.Clear();

            if (e.Clicks > 1)
            {
                bDoubleClickPeriod = true;
                ptDoubleClick = pt;
                return;
            }
            bDoubleClickPeriod = false;
            ptFirstClick = pt;

            // Picking a field for a formula and a press beside the working area are the release's.
            if (Document.IsSelectObjectModeForFormulaEdit)
                return;
            if (pt.X < -Document.BackgroundImage.Width / 2 || pt.Y < -Document.BackgroundImage.Height / 2)
                return;

            // A double click begun in select mode edits text and creates nothing (On_MouseDblClick);
            // one begun in a create mode creates with the mode kept in enumprecreate.
            bDoubleClickBySelect = m_itiCreateOption == ItiEnumCreateOption.select;
            if (bDoubleClickBySelect)
                PressToSelect(sender, pt);
            else
                PressToCreate(sender, pt);
        }

        private void PressToSelect(object sender, PointF pt)
        {
            Cursor cursor = null;
            bool bAdd = (Control.ModifierKeys & (Keys.Control | Keys.Shift)) != Keys.None;

            // A text matrix waits to become text objects: a press beside it settles it first.
            ItiRectSet rectSet = _selected_objects.Find(o => o is ItiRectSet) as ItiRectSet;
            if (rectSet != null && rectSet.IsMouseOnHandle(pt, ref cursor) == ItiEnumResize.not_found && !rectSet.IsOnCrossLine(pt, ref cursor))
            {
                m_bDragging = false;
                m_ptLBtnDown = new PointF(-1f, -1f);
                RectSetDlgFunction(sender, rectSet);
                return;
            }

            // The inner lines of a selected text matrix or table link.
            if (ObjectCount == 1 && !_selected_objects[0].SetLockRegion)
            {
                ItiRectSet set = _selected_objects[0] as ItiRectSet;
                ItiTableLink link = _selected_objects[0] as ItiTableLink;
                if (set != null && set.IsOnCrossLine(pt, ref cursor))
                {
                    set.m_bIsMovingCrossLine = true;
                    bIsTextureResize = true;
                }
                else if (link != null && link.IsOnCrossLine(pt, ref cursor))
                {
                    link.m_bIsMovingCrossLine = true;
                    bIsTextureResize = true;
                }
                if (bIsTextureResize)
                {
                    ItiApp.MainFrame.Workspace.Cursor = cursor;
                    return;
                }
            }

            // A handle of a selected object (of its group for a member).
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiDrawObject unit = (obj.m_bIsGroupMember && obj.m_itiGroupParent != null) ? obj.m_itiGroupParent : obj;
                if (unit.SetLockRegion)
                    continue;
                ItiEnumResize handle = unit.IsMouseOnHandle(pt, ref cursor);
                if (handle < ItiEnumResize.resizeLeftTop)
                    continue;
                m_itiResizeState = handle;
                if (handle != ItiEnumResize.resizeRotate)
                {
                    // The handle where it shows on the screen: ResizeObject turns it back by the
                    // object's turn.
                    int id = Convert.ToInt32(unit.Curl / 45.0f);
                    m_itiRealResizePos = (ItiEnumResize)(((int)handle - 1 + id) % 8 + 1);
                }
                bIsObjectResize = true;
                bObjectChangingSize = true;
                bPrevCheckObjectSelection = true;
                StartChange();
                ItiApp.MainFrame.Workspace.Cursor = (handle == ItiEnumResize.resizeRotate ? MainFrame.m_cursorRotate : null) ?? cursor;
                return;
            }

            // A guide line: its drag moves it, a drag onto the ruler deletes it.
            if (Document.m_bIsGuideOn && !Document.m_bLockGuid && PressOnGuide(sender, pt, bAdd))
                return;
            if (!bAdd)
            {
                m_listSelectedHGuide.Clear();
                m_listSelectedVGuide.Clear();
            }

            ItiDrawObject hit = GetObjectOnPoint(pt, sender, true, false, true);
            if (hit == null)
            {
                // The rubber band starts from no selection (the release selects what it covers).
                ClearSelectObjectList(sender, true);
                return;
            }

            bPrevCheckObjectSelection = hit.SetSelection;
            if (!hit.SetSelection)
            {
                if (!bAdd)
                    ClearSelectObjectList(sender, false);
                // A group is selected as its members.
                List<ItiDrawObject> members = (hit.m_bIsGroupMember && hit.m_itiGroupParent is ItiGroup)
                    ? ((ItiGroup)hit.m_itiGroupParent).m_listGroupObject : new List<ItiDrawObject> { hit };
                foreach (ItiDrawObject member in members)
                {
                    if (_selected_objects.IndexOf(member) == -1)
                    {
                        member.SetSelection = true;
                        _selected_objects.Add(member);
                    }
                }
                bAddByLBtnDown = true;
            }

            // Shift alone (the held rotater) turns the one selected turnable object.
            if (ItiApp.MainFrame.bHoldRotater && ObjectCount == 1 && hit.CanRotate && !hit.SetLockRegion)
                m_itiResizeState = ItiEnumResize.resizeRotate;
            StartChange();
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        /// <summary>
        /// The start of a move or a resize: each selected object starts from its present region
        /// and holds still for the first 8 units; the objects the change replaces are kept (with
        /// their IDs and numbers) for the undo step the release records.
        /// </summary>
        private void StartChange()
        {
            _old_selected_indexs.Clear();
            _old_selected_objects.Clear();
            bool bNoIncrease = ItiApp.bNoIncreaseIndex;
            ItiApp.bNoIncreaseIndex = true;
            try
            {
                foreach (ItiDrawObject obj in _selected_objects)
                {
                    ItiDrawObject unit = (obj.m_bIsGroupMember && obj.m_itiGroupParent != null) ? obj.m_itiGroupParent : obj;
                    obj.OldRegion = obj.Region;
                    obj.m_bSnapOneself = true;
                    unit.OldRegion = unit.Region;
                    unit.m_bSnapOneself = true;
                    int idx = Document.m_listObjects.IndexOf(unit);
                    if (idx < 0 || _old_selected_indexs.Contains(idx))
                    {
                        _old_selected_indexs.Add(-1);
                        _old_selected_objects.Add(null);
                        continue;
                    }
                    unit.m_bPreserveID = true;
                    _old_selected_indexs.Add(idx);
                    _old_selected_objects.Add(unit.Clone() as ItiDrawObject);
                }
            }
            finally
            {
                ItiApp.bNoIncreaseIndex = bNoIncrease;
            }
        }

        /// <summary>Selects the guide under pt; false when there is none.</summary>
        private bool PressOnGuide(object sender, PointF pt, bool bAdd)
        {
            float fTol = 3f / ItiApp.MainFrame.Document.m_fZoom;
            int nV = Document.m_listVGuide.FindIndex(g => Math.Abs(g - pt.X) <= fTol);
            int nH = nV >= 0 ? -1 : Document.m_listHGuide.FindIndex(g => Math.Abs(g - pt.Y) <= fTol);
            if (nV < 0 && nH < 0)
                return false;
            ClearSelectObjectList(sender, false);
            List<float> selected = nV >= 0 ? m_listSelectedVGuide : m_listSelectedHGuide;
            float guide = nV >= 0 ? Document.m_listVGuide[nV] : Document.m_listHGuide[nH];
            if (!selected.Contains(guide))
            {
                if (!bAdd)
                {
                    m_listSelectedHGuide.Clear();
                    m_listSelectedVGuide.Clear();
                }
                selected.Add(guide);
            }
            bIsGuideReLocation = true;
            ItiApp.MainFrame.Workspace.Cursor = nV >= 0 ? Cursors.VSplit : Cursors.HSplit;
            ItiApp.MainFrame.ClearProperty();
            ItiApp.MainFrame.Workspace.Invalidate();
            return true;
        }

        /// <summary>
        /// A press in a create mode starts the new object at the point (the drag sizes it, the
        /// release finishes it); an image is placed whole, at its own size.
        /// </summary>
        private void PressToCreate(object sender, PointF pt)
        {
            ItiEnumCreateOption option = m_itiCreateOption;
            if (option != ItiEnumCreateOption.createRecogRegion && ItiDocument.GetObjectsCount(Document.m_listObjects) + 1 > 2000)
            {
                MessageBox.Show(Evsavo.Properties.Resources.ErrorOverloadObject, Application.ProductName);
                return;
            }

            ItiDrawObject obj;
            switch (option)
            {
                case ItiEnumCreateOption.createText:
                    obj = new ItiRect(Document);
                    break;
                case ItiEnumCreateOption.createChecker:
                    obj = new ItiCheck(Document);
                    break;
                case ItiEnumCreateOption.createShap:
                    {
                        ItiShape shape = new ItiShape(Document);
                        shape.m_shape = CreatingShape;
                        shape.m_colorPen = ItiRegistry.AutoValue.ItiShapePenColor;
                        shape.m_fPenWidth = ItiRegistry.AutoValue.ItiShapeFPenWidth;
                        shape.m_bDashLine = ItiRegistry.AutoValue.ItiShapeIsDashLine;
                        shape.m_bFilled = ItiRegistry.AutoValue.ItiShapeIsFilled;
                        shape.m_colorBrush = ItiRegistry.AutoValue.ItiShapeBrushColor;
                        shape.m_nFillPattern = ItiRegistry.AutoValue.ItiShapeNFillPattern;
                        obj = shape;
                        break;
                    }
                case ItiEnumCreateOption.createRectSet:
                    obj = new ItiRectSet(Document);
                    break;
                case ItiEnumCreateOption.createTableLinker:
                    {
                        // The shown fields are every data column of the table (column 0 is the
                        // row-use check).
                        ItiTableLink link = new ItiTableLink(Document);
                        int nColumns = Document.m_itiTable.m_sheet != null ? Document.m_itiTable.m_sheet.ColumnCount : 0;
                        for (int c = 1; c < nColumns; c++)
                            link.m_listSelectOrder.Add(c);
                        obj = link;
                        break;
                    }
                case ItiEnumCreateOption.createLabelTable:
                    {
                        ItiLabelTable table = new ItiLabelTable(Document);
                        table._state = ItiLabelTable.ItiLabelTableState.CREATING;
                        obj = table;
                        break;
                    }
                case ItiEnumCreateOption.createRecogRegion:
                    obj = new ItiRecogRegion(Document);
                    break;
                case ItiEnumCreateOption.createImage:
                    PlaceImage(sender, pt);
                    return;
                default:
                    return;
            }

            ClearSelectObjectList(sender, true);
            ItiApp.MainFrame.ClearProperty();
            obj.m_bIsCreating = true;
            obj.Region = new RectangleF(pt, SizeF.Empty);
            obj.OldRegion = obj.Region;
            obj.SetSelection = true;
            _selected_objects.Add(obj);
            Document.m_listObjects.Add(obj);
            m_bIsObjectCreating = true;
        }

        /// <summary>
        /// Places the picture of m_strCreateImageFile at pt (an empty picture box of the last
        /// object size when there is none), selected, as one undo step; the tool goes back to
        /// select.
        /// </summary>
        private void PlaceImage(object sender, PointF pt)
        {
            ItiImage image = new ItiImage(Document);
            SizeF size = ItiRegistry.AutoValue.LastObjectSize;
            if (!string.IsNullOrEmpty(m_strCreateImageFile))
            {
                try
                {
                    image.LoadImage(m_strCreateImageFile);
                    size = image.GetNaturalSize();
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                    MessageBox.Show("画像を読み込めませんでした。", Application.ProductName);
                    m_bDragging = false;
                    return;
                }
            }
            if (size.Width < 1 || size.Height < 1)
                size = new SizeF(100, 100);

            ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
            ClearSelectObjectList(sender, true);
            ItiApp.MainFrame.ClearProperty();
            image.Region = new RectangleF(pt, size);
            image.EndResize();
            image.SetSelection = true;
            _selected_objects.Add(image);
            Document.m_listObjects.Add(image);
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null && ItiApp.MainFrame.ForcedEdit_LabelTable.State == ItiLabelTable.ItiLabelTableState.EDITING
                && !ProcessRectObjInCellEditing())
                return;
            if (!ItiRegistry.AutoValue.CreateObjTopOrder)
                ItiApp.MainFrame.ObjectOrderBack();

            m_strCreateImageFile = "";
            enumprecreate = ItiEnumCreateOption.createImage;
            m_itiCreateOption = ItiEnumCreateOption.select;
            ItiApp.MainFrame.Workspace.Cursor = Cursors.Default;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.ShowProperty();
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        #endregion

        #region Move

        /// <summary>
        /// The mouse move on the page. With the button up it shows what a press would take (the
        /// cursor); with it down it sizes the object being created, moves (or, with Ctrl,
        /// copies) the selection, resizes or turns by the handle taken, drags an inner line or a
        /// guide, or draws the rubber band.
        /// </summary>
        public void On_MouseMoving(object sender, MouseEventArgs e, bool bClicked)
        {
            if (ItiApp.MainFrame.Document.m_fZoom <= 0f || Document.BackgroundImage == null)
                return;
            PointF pt = ToDocPoint(e.Location);

            if (!bClicked || !m_bDragging)
            {
                if (m_itiCreateOption == ItiEnumCreateOption.select && !ItiApp.MainFrame.bIsHoldView)
                    ItiApp.MainFrame.Workspace.Cursor = GetHoverCursor(pt);
                return;
            }
            // A press that was cancelled (Escape, also while creating), swallowed or outside the
            // working area drags nothing.
            if (m_ptLBtnDown == new PointF(-1f, -1f)
                || (m_bIsObjectCreating && m_itiCreateOption == ItiEnumCreateOption.select))
            {
                m_bIsObjectCreating = false;
                m_bDragging = false;
                return;
            }
            if (bDoubleClickPeriod || Document.IsSelectObjectModeForFormulaEdit
                || m_ptLBtnDown.X < -Document.BackgroundImage.Width / 2 || m_ptLBtnDown.Y < -Document.BackgroundImage.Height / 2)
                return;

            if (m_itiCreateOption != ItiEnumCreateOption.select)
            {
                if (m_bIsObjectCreating && ObjectCount > 0 && _selected_objects[0].m_bIsCreating)
                    SizeNewObject(sender, pt);
                return;
            }

            if (bIsTextureResize && ObjectCount > 0)
            {
                if (_selected_objects[0] is ItiRectSet)
                    ((ItiRectSet)_selected_objects[0]).ResizeTexture(sender, pt, false);
                else if (_selected_objects[0] is ItiTableLink)
                    ((ItiTableLink)_selected_objects[0]).ResizeTexture(sender, pt, false);
                return;
            }
            if (bIsGuideReLocation)
            {
                MoveGuides(pt);
                return;
            }
            if (ObjectCount < 1)
            {
                DrawRubberBand(sender, pt);
                return;
            }
            if (m_itiResizeState != ItiEnumResize.resizeNone)
            {
                ResizeObject(sender, pt, 2);
                return;
            }
            if (m_listCopiedObj.Count == 0)
            {
                if (pt == m_ptLBtnDown)
                    return;
                StartCopies();
            }
            // Without Ctrl the copies are the moved objects and the originals are hidden; with
            // Ctrl the originals stay and the copies become new objects.
            bool bCopy = (Control.ModifierKeys & Keys.Control) == Keys.Control;
            foreach (ItiDrawObject obj in m_listCopiedObj)
                obj.SetPreview = !bCopy && !obj.SetLockRegion;
            ResizeObject(sender, pt, 2);
        }

        /// <summary>
        /// The copies a drag moves: one per unlocked selected object, one per group (at its
        /// first selected member). The selection becomes the copies and m_listCopiedObj keeps the
        /// originals, as the release and Escape expect.
        /// </summary>
        private void StartCopies()
        {
            List<ItiDrawObject> copies = new List<ItiDrawObject>();
            List<ItiDrawObject> groups = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                if (obj.SetLockRegion)
                    continue;
                ItiDrawObject unit = obj;
                if (obj.m_bIsGroupMember && obj.m_itiGroupParent != null)
                {
                    if (groups.Contains(obj.m_itiGroupParent))
                        continue;
                    groups.Add(obj.m_itiGroupParent);
                    unit = obj.m_itiGroupParent;
                }
                ItiDrawObject copy = unit.Clone() as ItiDrawObject;
                copy.SetSelection = true;
                copy.SetPreview = false;
                copy.m_bSnapOneself = true;
                copy.OldRegion = copy.Region;
                copies.Add(copy);
            }
            if (copies.Count == 0)
                return;
            m_listCopiedObj.Clear();
            m_listCopiedObj.AddRange(_selected_objects);
            _selected_objects.Clear();
            _selected_objects.AddRange(copies);
        }

        /// <summary>
        /// Sizes the object being created from the press to pt (anchored at the press, snapped
        /// and kept in the working area or the edited label cell by ResizeObject); only a shape
        /// keeps the direction of the drag in the sign of its size.
        /// </summary>
        private void SizeNewObject(object sender, PointF pt)
        {
            ItiDrawObject obj = _selected_objects[0];
            bool bRight = pt.X >= m_ptLBtnDown.X, bDown = pt.Y >= m_ptLBtnDown.Y;
            m_itiResizeState = bRight ? (bDown ? ItiEnumResize.resizeRightBottom : ItiEnumResize.resizeRightTop)
                                      : (bDown ? ItiEnumResize.resizeLeftBottom : ItiEnumResize.resizeLeftTop);
            obj.Region = ItiDrawObject.Normalize(RectangleF.FromLTRB(m_ptLBtnDown.X, m_ptLBtnDown.Y, pt.X, pt.Y));
            if (!ResizeObject(sender, pt, 2))
            {
                m_bIsObjectCreating = false;
                return;
            }
            if (!(obj is ItiShape))
                obj.Region = obj.NormalRegion;
        }

        /// <summary>Moves the selected guides with the mouse.</summary>
        private void MoveGuides(PointF pt)
        {
            float dx = pt.X - m_ptLastMove.X, dy = pt.Y - m_ptLastMove.Y;
            m_ptLastMove = pt;
            for (int i = 0; i < m_listSelectedVGuide.Count; i++)
            {
                int n = Document.m_listVGuide.IndexOf(m_listSelectedVGuide[i]);
                m_listSelectedVGuide[i] += dx;
                if (n >= 0)
                    Document.m_listVGuide[n] = m_listSelectedVGuide[i];
            }
            for (int i = 0; i < m_listSelectedHGuide.Count; i++)
            {
                int n = Document.m_listHGuide.IndexOf(m_listSelectedHGuide[i]);
                m_listSelectedHGuide[i] += dy;
                if (n >= 0)
                    Document.m_listHGuide[n] = m_listSelectedHGuide[i];
            }
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        /// <summary>Draws the box of a box selection from the press to pt over the page.</summary>
        private void DrawRubberBand(object sender, PointF pt)
        {
            Control control = sender as Control;
            if (control == null)
                return;
            rtLastSelect = RectangleF.FromLTRB(Math.Min(m_ptLBtnDown.X, pt.X), Math.Min(m_ptLBtnDown.Y, pt.Y), Math.Max(m_ptLBtnDown.X, pt.X), Math.Max(m_ptLBtnDown.Y, pt.Y));
            control.Invalidate();
            control.Update();
            Point p1 = ToScreenPoint(rtLastSelect.Location);
            Point p2 = ToScreenPoint(new PointF(rtLastSelect.Right, rtLastSelect.Bottom));
            using (Graphics g = control.CreateGraphics())
            using (Pen pen = new Pen(Color.FromArgb(0, 96, 192)))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawRectangle(pen, p1.X, p1.Y, p2.X - p1.X, p2.Y - p1.Y);
            }
        }

        /// <summary>The cursor for pt: a handle, an inner line, an object or a guide under it.</summary>
        private Cursor GetHoverCursor(PointF pt)
        {
            Cursor cursor = Cursors.Default;
            if (ObjectCount == 1)
            {
                ItiRectSet set = _selected_objects[0] as ItiRectSet;
                ItiTableLink link = _selected_objects[0] as ItiTableLink;
                if ((set != null && set.IsOnCrossLine(pt, ref cursor)) || (link != null && link.IsOnCrossLine(pt, ref cursor)))
                    return cursor;
            }
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiDrawObject unit = (obj.m_bIsGroupMember && obj.m_itiGroupParent != null) ? obj.m_itiGroupParent : obj;
                cursor = Cursors.Default;
                ItiEnumResize handle = unit.IsMouseOnHandle(pt, ref cursor);
                if (handle == ItiEnumResize.not_found)
                    continue;
                // The rotate handle, and a turnable object while Shift holds the rotater.
                if (handle == ItiEnumResize.resizeRotate || (handle == ItiEnumResize.resizeNone && ItiApp.MainFrame.bHoldRotater && ObjectCount == 1 && unit.CanRotate))
                    return MainFrame.m_cursorRotate ?? cursor;
                return cursor;
            }
            if (Document.m_bIsGuideOn && !Document.m_bLockGuid)
            {
                float fTol = 3f / ItiApp.MainFrame.Document.m_fZoom;
                if (Document.m_listVGuide.Exists(g => Math.Abs(g - pt.X) <= fTol))
                    return Cursors.VSplit;
                if (Document.m_listHGuide.Exists(g => Math.Abs(g - pt.Y) <= fTol))
                    return Cursors.HSplit;
            }
            return Cursors.Default;
        }

        #endregion

        #region Table column and text matrix

        /// <summary>
        /// A table column header dropped (right button) on a text or check object links that
        /// column, at the table's active row, to the object.
        /// </summary>
        public void On_RButtonUp(object sender, MouseEventArgs e)
        {
            int nColumn = ItiApp.MainFrame.m_nRDownCol;
            Control workspace = ItiApp.MainFrame.Workspace;
            if (nColumn < 1 || Document.BackgroundImage == null || workspace == null)
                return;
            // Where the mouse is: the release's own point is not kept outside the spread by Mono.
            Point ptClient = workspace.PointToClient(Cursor.Position);
            if (!workspace.ClientRectangle.Contains(ptClient))
                return;
            ItiDrawObject obj = GetObjectOnPoint(ToDocPoint(ptClient), workspace, true, false, false);
            if (!(obj is ItiRect) && !(obj is ItiCheck) || obj.SetLockRegion)
                return;

            ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
            int nRow = Document.m_itiTable.m_sheet != null ? Document.m_itiTable.m_sheet.ActiveRowIndex : 0;
            if (obj is ItiRect)
            {
                ((ItiRect)obj).TableRowIndex = Math.Max(0, nRow);
                ((ItiRect)obj).TableFieldIndex = nColumn;
            }
            else
            {
                ((ItiCheck)obj).TableRowIndex = Math.Max(0, nRow);
                ((ItiCheck)obj).TableFieldIndex = nColumn;
            }
            ClearSelectObjectList(workspace, false);
            obj.SetSelection = true;
            _selected_objects.Add(obj);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.ShowProperty();
            ItiApp.MainFrame.UpdateToolStrip();
            workspace.Invalidate();
        }

        /// <summary>
        /// A text matrix waiting to be settled: Yes makes its cells text objects, No discards it,
        /// Cancel leaves it as it is.
        /// </summary>
        public void RectSetDlgFunction(object sender, ItiRectSet rectSet)
        {
            if (rectSet == null)
                return;
            DialogResult result = MessageBox.Show("文字配列から文字オブジェクトを作成しますか？", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
                return;
            if (result == DialogResult.Yes)
            {
                MakeRectsOfRectSet(rectSet);
            }
            else
            {
                ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
                Document.m_listObjects.Remove(rectSet);
                ItiApp.MainFrame.ClearProperty();
            }
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        /// <summary>
        /// The text matrix becomes one text object per cell, selected; one undo step.
        /// </summary>
        internal void MakeRectsOfRectSet(ItiRectSet rectSet)
        {
            if (!Document.m_listObjects.Contains(rectSet))
                return;
            List<RectangleF> cells = rectSet.GetCellRegions();
            if (ItiDocument.GetObjectsCount(Document.m_listObjects) - 1 + cells.Count > 2000)
            {
                MessageBox.Show(Evsavo.Properties.Resources.ErrorOverloadObject, Application.ProductName);
                return;
            }
            ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
            ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
            Document.m_listObjects.Remove(rectSet);
            NewRects(cells);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.ShowProperty();
        }

        /// <summary>
        /// New selected text objects over the regions at the top of the page, each with its
        /// formula-sheet cell set up as a drawn text object's is.
        /// </summary>
        internal void NewRects(List<RectangleF> regions)
        {
            FarPoint.Win.Spread.SheetView formula = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
            foreach (RectangleF rt in regions)
            {
                // Each takes the next free number, as the one before is in the list already.
                ItiRect rect = new ItiRect(Document);
                Document.m_listObjects.Add(rect);
                rect.Region = rt;
                rect.EndResize();
                rect.CalcHW(3);
                rect.SetSelection = true;
                _selected_objects.Add(rect);
                try
                {
                    formula.SetFormula(rect.Index - 1, 500, "");
                    formula.SetValue(rect.Index - 1, 500, "0");
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
        }

        #endregion
    }
}
