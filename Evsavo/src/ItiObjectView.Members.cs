using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo
{
    /// <summary>
    /// The view of one page: the selection, the mouse state of the page and its drawing. One
    /// view is made for every page, beside the page's ItiDocument.
    /// </summary>
    internal partial class ItiObjectView
    {
        #region Declare Fields

        /// <summary>
        /// Zoom steps of the page in percent, ascending (the tool strip's combo and track bar
        /// take their range from the first and last entries).
        /// </summary>
        public static int[] m_nlistZoom = new int[] { 10, 25, 50, 75, 100, 125, 150, 200, 300, 400 };

        /// <summary>
        /// Font sizes offered by the text sheets, ascending.
        /// </summary>
        public static int[] m_nlistFontSize = new int[] { 6, 7, 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

        private ItiDocument _document;

        /// <summary>
        /// The selected objects. SelctedObjectAll is this list.
        /// </summary>
        private List<ItiDrawObject> _selected_objects = new List<ItiDrawObject>();

        /// <summary>
        /// Moved copies while a Ctrl-drag duplicates the selection.
        /// </summary>
        public List<ItiDrawObject> m_listCopiedObj = new List<ItiDrawObject>();

        /// <summary>
        /// Indexes in the document list of the objects a move replaced; -1 means skip.
        /// </summary>
        private List<int> _old_selected_indexs = new List<int>();
        private List<ItiDrawObject> _old_selected_objects = new List<ItiDrawObject>();

        public List<float> m_listSelectedHGuide = new List<float>();
        public List<float> m_listSelectedVGuide = new List<float>();

        /// <summary>
        /// The press point in document units; (-1, -1) while no button is down.
        /// </summary>
        public PointF m_ptLBtnDown = new PointF(-1f, -1f);

        public ItiEnumCreateOption m_itiCreateOption = ItiEnumCreateOption.select;
        /// <summary>
        /// The create mode kept while the mode drops back to select (double-click creates with it).
        /// </summary>
        private ItiEnumCreateOption enumprecreate = ItiEnumCreateOption.select;

        public bool m_bIsObjectCreating;
        public bool bIsTextureResize;
        private bool m_bDragging;
        private bool bIsObjectResize;
        private bool bObjectChangingSize;
        private bool bAddByLBtnDown;
        private bool bPrevCheckObjectSelection;
        private bool bDoubleClickPeriod;
        private bool bDoubleClickBySelect;
        private bool bIsGuideReLocation;
        private bool bIsGot_print_area_info;

        private PointF ptDoubleClick = new PointF(-1f, -1f);
        private PointF ptFirstClick = PointF.Empty;

        /// <summary>
        /// The rubber band of a box selection, in document units.
        /// </summary>
        private RectangleF rtLastSelect = RectangleF.Empty;

        /// <summary>
        /// The printer's printable area, cached by DrawPageArea until bIsGot_print_area_info is
        /// reset.
        /// </summary>
        private RectangleF rtfRealPrintArea = RectangleF.Empty;

        #endregion

        /// <summary>
        /// Makes the view of one page over its document.
        /// </summary>
        public ItiObjectView(ItiDocument document)
        {
            _document = document;
        }

        public ItiDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        #region Selection

        public List<ItiDrawObject> SelctedObjectAll
        {
            get { return _selected_objects; }
        }

        /// <summary>
        /// The first selected object, or null.
        /// </summary>
        public ItiDrawObject SelctedObject
        {
            get { return _selected_objects.Count > 0 ? _selected_objects[0] : null; }
        }

        public int ObjectCount
        {
            get { return _selected_objects.Count; }
        }

        public bool IsSelectedObject
        {
            get { return _selected_objects.Count > 0; }
        }

        /// <summary>
        /// Unselects every selected object; the control the page is drawn on is repainted when
        /// bInvalidate is set.
        /// </summary>
        public void ClearSelectObjectList(object sender, bool bInvalidate)
        {
            foreach (ItiDrawObject obj in _selected_objects)
            {
                obj.SetSelection = false;
                // A label table left takes a first click again before its cell is edited.
                ItiLabelTable table = obj as ItiLabelTable;
                if (table != null && table.State != ItiLabelTable.ItiLabelTableState.EDITING)
                    table.SelState = ItiLabelTable.ItiLabelSel.NOTSELECTED;
            }
            _selected_objects.Clear();

            Control control = sender as Control;
            if (bInvalidate && control != null)
            {
                control.Invalidate();
            }
        }

        /// <summary>
        /// Selects every object of the page of the given kind (select = every kind). Groups are
        /// expanded into their members, as the invert selection does.
        /// </summary>
        public void SelectAll(ItiEnumCreateOption kind)
        {
            ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject member in (obj as ItiGroup).m_listGroupObject)
                    {
                        SelectIfKind(member, kind);
                    }
                }
                else
                {
                    SelectIfKind(obj, kind);
                }
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.ShowProperty();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void SelectIfKind(ItiDrawObject obj, ItiEnumCreateOption kind)
        {
            bool bMatch;
            switch (kind)
            {
                case ItiEnumCreateOption.createText:
                    bMatch = obj is ItiRect;
                    break;
                case ItiEnumCreateOption.createShap:
                    bMatch = obj is ItiShape;
                    break;
                case ItiEnumCreateOption.createImage:
                    bMatch = obj is ItiImage;
                    break;
                case ItiEnumCreateOption.createChecker:
                    bMatch = obj is ItiCheck;
                    break;
                default:
                    bMatch = true;
                    break;
            }
            if (bMatch && _selected_objects.IndexOf(obj) == -1)
            {
                obj.SetSelection = true;
                _selected_objects.Add(obj);
            }
        }

        /// <summary>
        /// The union of the members' regions (a region may have a negative width or height).
        /// </summary>
        public RectangleF CalcGroupRegion(List<ItiDrawObject> members)
        {
            if (members == null || members.Count == 0)
            {
                return RectangleF.Empty;
            }
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (ItiDrawObject obj in members)
            {
                RectangleF r = obj.Region;
                left = Math.Min(left, Math.Min(r.Left, r.Right));
                right = Math.Max(right, Math.Max(r.Left, r.Right));
                top = Math.Min(top, Math.Min(r.Top, r.Bottom));
                bottom = Math.Max(bottom, Math.Max(r.Top, r.Bottom));
            }
            return RectangleF.FromLTRB(left, top, right, bottom);
        }

        /// <summary>
        /// Puts the selected units (a member stands for its group) into one new group, at the
        /// place of the first of them. Needs two units at least and no recognition region.
        /// </summary>
        public void GroupObjects()
        {
            List<ItiDrawObject> units = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiDrawObject unit = (obj.m_bIsGroupMember && obj.m_itiGroupParent != null) ? obj.m_itiGroupParent : obj;
                if (unit is ItiRecogRegion)
                {
                    return;
                }
                if (units.IndexOf(unit) == -1)
                {
                    units.Add(unit);
                }
            }
            if (units.Count < 2)
            {
                return;
            }

            ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

            ItiGroup group = new ItiGroup(Document);
            int nInsert = Document.m_listObjects.Count;
            foreach (ItiDrawObject unit in units)
            {
                int idx = Document.m_listObjects.IndexOf(unit);
                if (idx >= 0)
                {
                    nInsert = Math.Min(nInsert, idx);
                    Document.m_listObjects.RemoveAt(idx);
                }
                if (unit is ItiGroup)
                {
                    group.m_listGroupObject.AddRange((unit as ItiGroup).m_listGroupObject);
                }
                else
                {
                    group.m_listGroupObject.Add(unit);
                }
            }
            nInsert = Math.Min(nInsert, Document.m_listObjects.Count);

            ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
            foreach (ItiDrawObject member in group.m_listGroupObject)
            {
                member.m_bIsGroupMember = true;
                member.m_itiGroupParent = group;
                member.SetSelection = true;
                _selected_objects.Add(member);
            }
            group.Region = CalcGroupRegion(group.m_listGroupObject);
            Document.m_listObjects.Insert(nInsert, group);
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        /// <summary>
        /// Dissolves the groups of the selection; their members take the group's place in the
        /// list and stay selected.
        /// </summary>
        public void UnGroupObjects()
        {
            List<ItiGroup> groups = new List<ItiGroup>();
            foreach (ItiDrawObject obj in _selected_objects)
            {
                ItiGroup group = obj as ItiGroup;
                if (group == null && obj.m_bIsGroupMember)
                {
                    group = obj.m_itiGroupParent as ItiGroup;
                }
                if (group != null && groups.IndexOf(group) == -1)
                {
                    groups.Add(group);
                }
            }
            if (groups.Count == 0)
            {
                return;
            }

            ItiUndoRedoAction.Add(Document, 0, int.MaxValue);

            ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
            foreach (ItiGroup group in groups)
            {
                int idx = Document.m_listObjects.IndexOf(group);
                if (idx < 0)
                {
                    continue;
                }
                Document.m_listObjects.RemoveAt(idx);
                Document.m_listObjects.InsertRange(idx, group.m_listGroupObject);
                foreach (ItiDrawObject member in group.m_listGroupObject)
                {
                    member.m_bIsGroupMember = false;
                    member.m_itiGroupParent = null;
                    member.SetSelection = true;
                    _selected_objects.Add(member);
                }
            }
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        #endregion

        #region Undo / Redo

        /// <summary>
        /// Steps the page's objects back; the selection, the selected guides and the copies are
        /// dropped because the objects are replaced.
        /// </summary>
        public bool Undo()
        {
            ClearForUndoRedo();
            ItiDocument doc = Document;
            bool bDone = ItiUndoRedoAction.Undo(ref doc);
            UnselectRestored();
            return bDone;
        }

        public bool Redo()
        {
            ClearForUndoRedo();
            ItiDocument doc = Document;
            bool bDone = ItiUndoRedoAction.Redo(ref doc);
            UnselectRestored();
            return bDone;
        }

        /// <summary>
        /// The snapshots keep the objects' selection flags as they were: the objects put back
        /// start unselected, as the selection list does, so that a click or a band selects them.
        /// </summary>
        private void UnselectRestored()
        {
            foreach (ItiDrawObject obj in Document.m_listObjects)
            {
                obj.SetSelection = false;
                if (obj is ItiGroup)
                {
                    foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                    {
                        member.SetSelection = false;
                    }
                }
            }
        }

        private void ClearForUndoRedo()
        {
            ClearSelectObjectList(ItiApp.MainFrame.Workspace, false);
            m_listSelectedHGuide.Clear();
            m_listSelectedVGuide.Clear();
            m_listCopiedObj.Clear();
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws the background image: on screen in the middle of the canvas (the canvas is
        /// twice the image), in print at the document origin.
        /// </summary>
        private void DrawBackImage(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            Bitmap image = Document.BackgroundImage;
            if (image == null)
            {
                return;
            }
            SizeF size;
            if (ItiDocument.DisplaySystemPixelUnit)
            {
                size = new SizeF(image.Width, image.Height);
            }
            else
            {
                size = new SizeF(72f * image.Width / image.HorizontalResolution, 72f * image.Height / image.VerticalResolution);
            }
            PointF location = bprint ? PointF.Empty : new PointF(size.Width / 2f, size.Height / 2f);
            graphics.DrawImage(image, new RectangleF(location, size));
        }

        #endregion

        public void Dispose()
        {
            ClearSelectObjectList(null, false);
            m_listCopiedObj.Clear();
            _old_selected_objects.Clear();
            _old_selected_indexs.Clear();
            m_listSelectedHGuide.Clear();
            m_listSelectedVGuide.Clear();
            _document = null;
        }
    }
}
