using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// Base of every object on a page. Coordinates are document units (pixels of the background
    /// image, or points) measured from the centre of the background image; Draw moves them by half
    /// the image size into the drawing space the view sets up. Region, centre, size and Curl (the
    /// turn in degrees about the centre) are kept in step. A region may have a negative width or
    /// height: the direction a line was drawn in.
    /// </summary>
    [Serializable]
    public abstract partial class ItiDrawObject
    {
        #region Fields
        private static int s_nNextID = 1;
        /// <summary>Handles are this many screen pixels wide.</summary>
        protected const int HANDLE_SIZE = 7;
        /// <summary>The rotate handle sits this many screen pixels above the top edge.</summary>
        protected const int ROTATE_HANDLE_DISTANCE = 20;

        protected RectangleF _Position;
        protected PointF _ptfcenter;
        protected SizeF _szfsize;
        protected float _fcurl;
        /// <summary>Height over width of the region a resize starts from (see CalcHW).</summary>
        protected float fObjectHW = 1f;
        protected bool _is_printed = true;

        /// <summary>Unique per object; kept by undo so restored objects can be matched.</summary>
        public int ID;
        /// <summary>Number of the object among its kind (a text object's formula-sheet row is Index - 1).</summary>
        public int Index;
        public string Name = "";

        public bool SetSelection;
        /// <summary>A previewed object is hidden from the page while a copy of it is dragged.</summary>
        public bool SetPreview;
        public bool m_bCopying;
        public bool SetLockRate;
        public bool SetLockRegion;
        public bool CuttenObject;
        public bool m_bIsGroupMember;
        /// <summary>The ItiGroup holding this object while m_bIsGroupMember is set.</summary>
        public ItiDrawObject m_itiGroupParent;
        public bool m_bIsCreating;
        public bool m_bIsCreated;
        public bool m_bIsSelecting;
        /// <summary>While set, a drag shorter than 8 units on an axis keeps the old position on it.</summary>
        public bool m_bSnapOneself;
        /// <summary>Transparency of the object's background, 0 (opaque) to 100 (none).</summary>
        public short m_nTransparent;

        [NonSerialized] public ItiDocument m_pDocument;
        /// <summary>When set, Clone makes the copy for this document (once; Clone resets it).</summary>
        [NonSerialized] public ItiDocument m_pCloneDocument;
        /// <summary>When set, Clone keeps the ID (once; Clone resets it).</summary>
        [NonSerialized] public bool m_bPreserveID;

        [NonSerialized] private RectangleF m_rtOldRegion;
        [NonSerialized] private float m_fOldCurl;
        [NonSerialized] private bool m_bHasOldRegion;
        /// <summary>The press point of the resize in progress; a new press starts from the present region.</summary>
        [NonSerialized] private PointF m_ptResizeDown;
        [NonSerialized] private bool m_bResizing;
        #endregion

        #region Construction
        protected ItiDrawObject(ItiDocument itiDoc)
        {
            m_pDocument = itiDoc;
            ID = s_nNextID++;
            // A new object takes the next free number of its kind and the name made from it;
            // while ItiApp.bNoIncreaseIndex is set the caller keeps the numbers it has.
            if (itiDoc != null && !ItiApp.bNoIncreaseIndex)
            {
                try
                {
                    Index = itiDoc.GetAvailableObjectIndex(GetType());
                    Name = itiDoc.GetProperName(GetType(), Index);
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
        }

        [OnDeserialized]
        private void OnDrawObjectDeserialized(StreamingContext context)
        {
            // Objects read back keep their IDs; new objects must not reuse them.
            if (ID >= s_nNextID)
                s_nNextID = ID + 1;
            if (Name == null)
                Name = "";
        }

        /// <summary>
        /// A copy for m_pCloneDocument (or this object's document), with a new ID unless
        /// m_bPreserveID and a new Index unless ItiApp.bNoIncreaseIndex. Both one-shot settings are
        /// reset. Subclasses copy what they hold by reference.
        /// </summary>
        public virtual object Clone()
        {
            ItiDrawObject o = (ItiDrawObject)MemberwiseClone();
            o.m_pDocument = m_pCloneDocument ?? m_pDocument;
            o.m_pCloneDocument = null;
            o.m_bPreserveID = false;
            if (!m_bPreserveID)
                o.ID = s_nNextID++;
            if (!ItiApp.bNoIncreaseIndex && o.m_pDocument != null)
            {
                try
                {
                    o.Index = o.m_pDocument.GetAvailableObjectIndex(GetType());
                }
                catch (Exception ex)
                {
                    ItiApp.WriteBJYLogFile(ex.ToString());
                }
            }
            m_pCloneDocument = null;
            m_bPreserveID = false;
            return o;
        }

        /// <summary>Frees what the object holds outside managed memory (an image).</summary>
        public virtual void Dispose()
        {
        }
        #endregion

        #region Geometry
        public virtual RectangleF Region
        {
            get { return _Position; }
            set
            {
                _Position = value;
                _ptfcenter = new PointF(value.Left + value.Width / 2f, value.Top + value.Height / 2f);
                _szfsize = value.Size;
            }
        }

        /// <summary>The centre; setting it moves the object and keeps its size.</summary>
        public virtual PointF Center
        {
            get { return _ptfcenter; }
            set { Region = new RectangleF(value.X - _szfsize.Width / 2f, value.Y - _szfsize.Height / 2f, _szfsize.Width, _szfsize.Height); }
        }

        /// <summary>The size; setting it keeps the centre.</summary>
        public virtual SizeF Size
        {
            get { return _szfsize; }
            set { Region = new RectangleF(_ptfcenter.X - value.Width / 2f, _ptfcenter.Y - value.Height / 2f, value.Width, value.Height); }
        }

        /// <summary>Turn in degrees about the centre, kept in [0, 360).</summary>
        public virtual float Curl
        {
            get { return _fcurl; }
            set
            {
                float f = value % 360f;
                _fcurl = f < 0 ? f + 360f : f;
            }
        }

        public bool IsPrinted
        {
            get { return _is_printed; }
            set { _is_printed = value; }
        }

        public bool SetCopying
        {
            get { return m_bCopying; }
            set { m_bCopying = value; }
        }

        /// <summary>Region with a positive width and height.</summary>
        public RectangleF NormalRegion
        {
            get { return Normalize(Region); }
        }

        public static RectangleF Normalize(RectangleF rt)
        {
            return new RectangleF(Math.Min(rt.Left, rt.Right), Math.Min(rt.Top, rt.Bottom), Math.Abs(rt.Width), Math.Abs(rt.Height));
        }

        public virtual SizeF MinimumSize()
        {
            return new SizeF(1, 1);
        }

        public virtual bool CanRotate
        {
            get { return false; }
        }

        /// <summary>Whether a change of the region must rebuild what the object holds inside it.</summary>
        public virtual bool MustGenerateRegionChange
        {
            get { return false; }
        }

        public virtual bool IsNoBackColor
        {
            get { return m_nTransparent >= 100; }
            set { m_nTransparent = (short)(value ? 100 : 0); }
        }

        public virtual Type GetPropertyType()
        {
            return null;
        }

        /// <summary>Re-derives what the object keeps from its region after the region was scaled.</summary>
        public virtual void ResetRegion()
        {
            Region = Region;
        }

        /// <summary>
        /// The snapped point of the object: a corner or the middle of an edge of the normalised
        /// region; NONE gives the top-left corner.
        /// </summary>
        public PointF GetCornerPoint(ItiGridSnapDirection direction)
        {
            RectangleF rt = NormalRegion;
            switch (direction)
            {
                case ItiGridSnapDirection.RightTop: return new PointF(rt.Right, rt.Top);
                case ItiGridSnapDirection.LeftBottom: return new PointF(rt.Left, rt.Bottom);
                case ItiGridSnapDirection.RightBottom: return new PointF(rt.Right, rt.Bottom);
                case ItiGridSnapDirection.Left: return new PointF(rt.Left, rt.Top + rt.Height / 2f);
                case ItiGridSnapDirection.Right: return new PointF(rt.Right, rt.Top + rt.Height / 2f);
                case ItiGridSnapDirection.Top: return new PointF(rt.Left + rt.Width / 2f, rt.Top);
                case ItiGridSnapDirection.Bottom: return new PointF(rt.Left + rt.Width / 2f, rt.Bottom);
                default: return new PointF(rt.Left, rt.Top);
            }
        }

        /// <summary>The box around all the objects: the reference the align commands line up to.</summary>
        public static RectangleF GetStandRegion(List<ItiDrawObject> objects)
        {
            if (objects == null || objects.Count == 0)
                return RectangleF.Empty;
            RectangleF rt = Normalize(objects[0].Region);
            foreach (ItiDrawObject obj in objects)
                rt = RectangleF.Union(rt, Normalize(obj.Region));
            return rt;
        }

        /// <summary>The widest width and the tallest height among the objects: the size the equalize commands give.</summary>
        public static SizeF GetStandSize(List<ItiDrawObject> objects)
        {
            SizeF sz = SizeF.Empty;
            if (objects == null)
                return sz;
            foreach (ItiDrawObject obj in objects)
            {
                sz.Width = Math.Max(sz.Width, Math.Abs(obj.Size.Width));
                sz.Height = Math.Max(sz.Height, Math.Abs(obj.Size.Height));
            }
            return sz;
        }
        #endregion

        #region Resize
        /// <summary>
        /// The region (and turn) a resize starts from. The press sets it; EndResize moves it to the
        /// result and CancelResize goes back to it.
        /// </summary>
        public RectangleF OldRegion
        {
            get { return m_rtOldRegion; }
            set
            {
                m_rtOldRegion = value;
                m_fOldCurl = Curl;
                m_bHasOldRegion = true;
            }
        }

        /// <summary>Takes the height-to-width ratio the lock-rate resize keeps.</summary>
        public virtual void CalcHW(int nMode)
        {
            RectangleF rt = (nMode == 3 || !m_bHasOldRegion) ? Region : m_rtOldRegion;
            fObjectHW = (rt.Width != 0 && rt.Height != 0) ? Math.Abs(rt.Height / rt.Width) : 1f;
        }

        /// <summary>
        /// Works the drag from ptDown to ptMouse on OldRegion: resizeNone moves, resizeRotate turns
        /// about the centre (so the rotate handle follows the mouse), a handle moves its edges and
        /// keeps the height-to-width ratio with SetLockRate (or Shift). The size never goes below
        /// MinimumSize(). nMode is the caller's phase (moving, released, key) and does not change
        /// the result.
        /// </summary>
        public virtual void Resize(ItiEnumResize handle, PointF ptDown, PointF ptMouse, int nMode)
        {
            if (!m_bHasOldRegion || !m_bResizing || ptDown != m_ptResizeDown)
                OldRegion = Region;
            m_ptResizeDown = ptDown;
            m_bResizing = true;
            RectangleF rtOld = m_rtOldRegion;
            float dx = ptMouse.X - ptDown.X;
            float dy = ptMouse.Y - ptDown.Y;

            if (handle == ItiEnumResize.resizeNone)
            {
                Region = new RectangleF(rtOld.X + dx, rtOld.Y + dy, rtOld.Width, rtOld.Height);
                return;
            }
            if (handle == ItiEnumResize.resizeRotate)
            {
                PointF c = Center;
                double angle = Math.Atan2(ptMouse.Y - c.Y, ptMouse.X - c.X) * 180.0 / Math.PI + 90.0;
                if (Control.ModifierKeys == Keys.Control)
                    angle = Math.Round(angle / 15.0) * 15.0;
                Curl = (float)angle;
                return;
            }
            if (handle < ItiEnumResize.resizeLeftTop || handle > ItiEnumResize.resizeLeft)
                return;

            // The drag is measured in the object's own (unturned) frame.
            double rad = -_fcurl * Math.PI / 180.0;
            float ldx = (float)(dx * Math.Cos(rad) - dy * Math.Sin(rad));
            float ldy = (float)(dx * Math.Sin(rad) + dy * Math.Cos(rad));

            float left = rtOld.Left, top = rtOld.Top, right = rtOld.Right, bottom = rtOld.Bottom;
            bool bLeft = handle == ItiEnumResize.resizeLeftTop || handle == ItiEnumResize.resizeLeft || handle == ItiEnumResize.resizeLeftBottom;
            bool bRight = handle == ItiEnumResize.resizeRightTop || handle == ItiEnumResize.resizeRight || handle == ItiEnumResize.resizeRightBottom;
            bool bTop = handle == ItiEnumResize.resizeLeftTop || handle == ItiEnumResize.resizeTop || handle == ItiEnumResize.resizeRightTop;
            bool bBottom = handle == ItiEnumResize.resizeLeftBottom || handle == ItiEnumResize.resizeBottom || handle == ItiEnumResize.resizeRightBottom;
            if (bLeft) left += ldx;
            if (bRight) right += ldx;
            if (bTop) top += ldy;
            if (bBottom) bottom += ldy;

            float w = right - left;
            float h = bottom - top;
            // Shift held keeps the ratio as the lock does.
            if ((SetLockRate || Control.ModifierKeys == Keys.Shift) && fObjectHW > 0)
            {
                bool bCorner = (bLeft || bRight) && (bTop || bBottom);
                if (bCorner)
                {
                    // The longer relative change wins; the other side follows the ratio.
                    if (Math.Abs(h) / fObjectHW > Math.Abs(w))
                        w = Math.Sign(w == 0 ? rtOld.Width : w) * Math.Abs(h) / fObjectHW;
                    else
                        h = Math.Sign(h == 0 ? rtOld.Height : h) * Math.Abs(w) * fObjectHW;
                }
                else if (bLeft || bRight)
                {
                    h = Math.Sign(rtOld.Height) * Math.Abs(w) * fObjectHW;
                }
                else
                {
                    w = Math.Sign(rtOld.Width) * Math.Abs(h) / fObjectHW;
                }
            }

            SizeF szMin = MinimumSize();
            if (Math.Abs(w) < szMin.Width)
                w = (w < 0 ? -1 : 1) * szMin.Width;
            if (Math.Abs(h) < szMin.Height)
                h = (h < 0 ? -1 : 1) * szMin.Height;

            // The side opposite the handle stays where it was.
            float newLeft = bLeft ? rtOld.Right - w : (bRight ? rtOld.Left : rtOld.Left + (rtOld.Width - w) / 2f);
            float newTop = bTop ? rtOld.Bottom - h : (bBottom ? rtOld.Top : rtOld.Top + (rtOld.Height - h) / 2f);
            RectangleF rtNew = new RectangleF(newLeft, newTop, w, h);

            if (_fcurl != 0)
            {
                // A turned object keeps its fixed side in place on the page: the new centre is the
                // old centre moved by the turned shift of the unturned centre.
                PointF cOld = new PointF(rtOld.Left + rtOld.Width / 2f, rtOld.Top + rtOld.Height / 2f);
                PointF cNew = new PointF(rtNew.Left + rtNew.Width / 2f, rtNew.Top + rtNew.Height / 2f);
                double r2 = _fcurl * Math.PI / 180.0;
                float sx = cNew.X - cOld.X, sy = cNew.Y - cOld.Y;
                float tx = (float)(sx * Math.Cos(r2) - sy * Math.Sin(r2));
                float ty = (float)(sx * Math.Sin(r2) + sy * Math.Cos(r2));
                rtNew.Offset(cOld.X + tx - cNew.X, cOld.Y + ty - cNew.Y);
            }
            // Only a shape keeps a side dragged past the other as a negative size (a line's
            // direction); other objects turn over.
            Region = this is ItiShape ? rtNew : Normalize(rtNew);
        }

        /// <summary>Makes the present region and turn the start of the next resize.</summary>
        public virtual void EndResize()
        {
            OldRegion = Region;
            m_bResizing = false;
        }

        /// <summary>Goes back to the region and turn the resize started from.</summary>
        public virtual void CancelResize()
        {
            if (!m_bHasOldRegion)
                return;
            float curl = m_fOldCurl;
            Region = m_rtOldRegion;
            Curl = curl;
            m_bResizing = false;
        }
        #endregion

        #region Screen
        /// <summary>
        /// The shift from document to drawing coordinates. Document coordinates start at the
        /// top-left of the background image; on the screen the image lies in the middle of a
        /// canvas twice its size, so the shift is half the image (in document units); in print the
        /// image is at the origin and there is none.
        /// </summary>
        protected SizeF GetDrawOffset(bool bprint)
        {
            ItiDocument doc = Document;
            if (bprint || doc == null || doc.BackgroundImage == null)
                return SizeF.Empty;
            Bitmap bmp = doc.BackgroundImage;
            if (ItiDocument.DisplaySystemPixelUnit)
                return new SizeF(bmp.Width / 2, bmp.Height / 2);
            return new SizeF(72f * bmp.Width / Math.Max(1f, bmp.HorizontalResolution) / 2f, 72f * bmp.Height / Math.Max(1f, bmp.VerticalResolution) / 2f);
        }

        /// <summary>This object's document, or the page on screen when it has none yet.</summary>
        protected ItiDocument Document
        {
            get
            {
                if (m_pDocument != null)
                    return m_pDocument;
                if (ItiApp.IsProcessCommandLine)
                    return ItiApp.itiDoc != null ? ItiApp.itiDoc.TabDocument : null;
                return ItiApp.MainFrame != null ? ItiApp.MainFrame.Document : null;
            }
        }

        /// <summary>Resolution of the background image, the pixels per inch of a document unit.</summary>
        protected float ImageDpiX
        {
            get
            {
                ItiDocument doc = Document;
                if (doc == null || doc.BackgroundImage == null || doc.BackgroundImage.HorizontalResolution <= 0)
                    return 96f;
                return doc.BackgroundImage.HorizontalResolution;
            }
        }

        protected float Zoom
        {
            get
            {
                ItiDocument doc = ItiApp.IsProcessCommandLine ? Document : (ItiApp.MainFrame != null ? ItiApp.MainFrame.Document : null);
                if (doc == null)
                    doc = Document;
                return (doc == null || doc.m_fZoom <= 0) ? 1f : doc.m_fZoom;
            }
        }

        /// <summary>Screen pixels of the view per document unit.</summary>
        protected float ScreenScale
        {
            get
            {
                if (ItiDocument.DisplaySystemPixelUnit)
                    return Zoom;
                return Zoom * ItiApp.ScreenResolution.X / 72f;
            }
        }

        /// <summary>
        /// A document point as a pixel of the view's picture box, as the view's paint maps it:
        /// moved by half the image, zoomed and moved by the workspace location (in points, then
        /// to pixels, when the view works in points).
        /// </summary>
        public PointF DocToScreen(PointF pt)
        {
            SizeF off = GetDrawOffset(false);
            PointF ptOrigin = PointF.Empty;
            if (ItiApp.MainFrame != null && !ItiApp.IsProcessCommandLine)
                ptOrigin = ItiApp.MainFrame.WorkspaceLocation;
            float zoom = Zoom;
            float fUnit = ItiDocument.DisplaySystemPixelUnit ? 1f : ItiApp.ScreenResolution.X / 72f;
            return new PointF(((pt.X + off.Width) * zoom + ptOrigin.X) * fUnit, ((pt.Y + off.Height) * zoom + ptOrigin.Y) * fUnit);
        }

        /// <summary>The region's corners turned by Curl about the centre, clockwise from the top-left.</summary>
        protected PointF[] GetTurnedCorners(RectangleF rt)
        {
            PointF[] pts = new PointF[] {
                new PointF(rt.Left, rt.Top), new PointF(rt.Right, rt.Top),
                new PointF(rt.Right, rt.Bottom), new PointF(rt.Left, rt.Bottom) };
            if (_fcurl != 0)
            {
                using (Matrix mtx = new Matrix())
                {
                    mtx.RotateAt(_fcurl, new PointF(rt.Left + rt.Width / 2f, rt.Top + rt.Height / 2f));
                    mtx.TransformPoints(pts);
                }
            }
            return pts;
        }

        /// <summary>
        /// The handle points in document units, index 1 to 8 clockwise from the top-left, index 9
        /// the rotate handle (index 0 unused).
        /// </summary>
        protected PointF[] GetHandlePoints()
        {
            RectangleF rt = Region;
            float fRot = ROTATE_HANDLE_DISTANCE / ScreenScale;
            float cx = rt.Left + rt.Width / 2f, cy = rt.Top + rt.Height / 2f;
            float top = Math.Min(rt.Top, rt.Bottom);
            PointF[] pts = new PointF[] {
                new PointF(cx, cy),
                new PointF(rt.Left, rt.Top), new PointF(cx, rt.Top), new PointF(rt.Right, rt.Top),
                new PointF(rt.Right, cy), new PointF(rt.Right, rt.Bottom), new PointF(cx, rt.Bottom),
                new PointF(rt.Left, rt.Bottom), new PointF(rt.Left, cy),
                new PointF(cx, top - fRot) };
            if (_fcurl != 0)
            {
                using (Matrix mtx = new Matrix())
                {
                    mtx.RotateAt(_fcurl, new PointF(cx, cy));
                    mtx.TransformPoints(pts);
                }
            }
            return pts;
        }

        /// <summary>
        /// The outline of a selected object in the view's pixels: a dashed frame, the eight handles
        /// (hollow when the object is locked) and the rotate handle when it can turn.
        /// </summary>
        public virtual void DrawOutline(object sender, Graphics graphics)
        {
            PointF[] corners = GetTurnedCorners(Region);
            for (int i = 0; i < corners.Length; i++)
                corners[i] = DocToScreen(corners[i]);
            using (Pen pen = new Pen(Color.FromArgb(0, 96, 192), 1f))
            {
                pen.DashStyle = DashStyle.Dash;
                graphics.DrawPolygon(pen, corners);
            }
            if (m_bIsGroupMember)
                return;
            DrawHandles(graphics);
        }

        protected void DrawHandles(Graphics graphics)
        {
            PointF[] pts = GetHandlePoints();
            float h = HANDLE_SIZE;
            using (SolidBrush brush = new SolidBrush(SetLockRegion ? Color.White : Color.FromArgb(0, 96, 192)))
            using (Pen pen = new Pen(Color.FromArgb(0, 64, 128)))
            {
                for (int i = 1; i <= 8; i++)
                {
                    PointF p = DocToScreen(pts[i]);
                    RectangleF rt = new RectangleF(p.X - h / 2f, p.Y - h / 2f, h, h);
                    graphics.FillRectangle(brush, rt);
                    graphics.DrawRectangle(pen, rt.X, rt.Y, rt.Width, rt.Height);
                }
                if (CanRotate && !SetLockRegion)
                {
                    PointF pTop = DocToScreen(pts[2]);
                    PointF pRot = DocToScreen(pts[9]);
                    graphics.DrawLine(pen, pTop, pRot);
                    using (SolidBrush rotBrush = new SolidBrush(Color.LimeGreen))
                    {
                        graphics.FillEllipse(rotBrush, pRot.X - h / 2f, pRot.Y - h / 2f, h, h);
                    }
                    graphics.DrawEllipse(pen, pRot.X - h / 2f, pRot.Y - h / 2f, h, h);
                }
            }
        }

        /// <summary>
        /// What the mouse at pt (document units) is over: a handle of a selected object, the
        /// rotate handle, the object itself (resizeNone) or nothing (not_found). The cursor for it
        /// comes back in cursor.
        /// </summary>
        public virtual ItiEnumResize IsMouseOnHandle(PointF pt, ref Cursor cursor)
        {
            float fTol = (HANDLE_SIZE / 2f + 1f) / ScreenScale;
            if (HandlesActive)
            {
                PointF[] pts = GetHandlePoints();
                if (CanRotate && !SetLockRegion && Math.Abs(pt.X - pts[9].X) <= fTol && Math.Abs(pt.Y - pts[9].Y) <= fTol)
                {
                    cursor = Cursors.Hand;
                    return ItiEnumResize.resizeRotate;
                }
                for (int i = 1; i <= 8; i++)
                {
                    if (Math.Abs(pt.X - pts[i].X) <= fTol && Math.Abs(pt.Y - pts[i].Y) <= fTol)
                    {
                        cursor = SetLockRegion ? Cursors.No : GetHandleCursor(i);
                        return (ItiEnumResize)i;
                    }
                }
            }
            if (ContainsPoint(pt))
            {
                cursor = SetLockRegion ? Cursors.Default : Cursors.SizeAll;
                return ItiEnumResize.resizeNone;
            }
            return ItiEnumResize.not_found;
        }

        /// <summary>Whether the handles are shown and can be taken: a selected object outside a group.</summary>
        protected virtual bool HandlesActive
        {
            get { return SetSelection && !m_bIsGroupMember; }
        }

        /// <summary>Whether pt lies on the (turned) region.</summary>
        public virtual bool ContainsPoint(PointF pt)
        {
            RectangleF rt = NormalRegion;
            if (_fcurl != 0)
            {
                PointF[] pts = new PointF[] { pt };
                using (Matrix mtx = new Matrix())
                {
                    mtx.RotateAt(-_fcurl, new PointF(rt.Left + rt.Width / 2f, rt.Top + rt.Height / 2f));
                    mtx.TransformPoints(pts);
                }
                pt = pts[0];
            }
            return pt.X >= rt.Left && pt.X <= rt.Right && pt.Y >= rt.Top && pt.Y <= rt.Bottom;
        }

        /// <summary>The resize cursor of handle i, turned with the object.</summary>
        private Cursor GetHandleCursor(int i)
        {
            int n = (i - 1 + Convert.ToInt32(_fcurl / 45f)) % 4;
            switch (n)
            {
                case 0: return Cursors.SizeNWSE;
                case 1: return Cursors.SizeNS;
                case 2: return Cursors.SizeNESW;
                default: return Cursors.SizeWE;
            }
        }

        /// <summary>The view's pixels the object, its outline and its handles cover.</summary>
        public virtual Region ClipRegion()
        {
            PointF[] corners = GetTurnedCorners(Region);
            float left = float.MaxValue, top = float.MaxValue, right = float.MinValue, bottom = float.MinValue;
            foreach (PointF c in corners)
            {
                PointF p = DocToScreen(c);
                left = Math.Min(left, p.X);
                top = Math.Min(top, p.Y);
                right = Math.Max(right, p.X);
                bottom = Math.Max(bottom, p.Y);
            }
            float fMargin = HANDLE_SIZE + ROTATE_HANDLE_DISTANCE + 4;
            return new Region(RectangleF.FromLTRB(left - fMargin, top - fMargin, right + fMargin, bottom + fMargin));
        }

        /// <summary>Asks the view to repaint the object.</summary>
        public virtual void Invalidate()
        {
            if (ItiApp.IsProcessCommandLine || ItiApp.MainFrame == null)
                return;
            try
            {
                Control workspace = ItiApp.MainFrame.Workspace;
                if (workspace != null)
                    workspace.Invalidate(ClipRegion());
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// The inner rule of a ruled grid (rt divided by cumulative row heights and column widths)
        /// that pt lies on, within 3 screen pixels: its index, with bRow telling whether it lies
        /// between rows; -1 when pt is on none.
        /// </summary>
        protected int FindInnerRule(RectangleF rt, List<float> listHeight, List<float> listWidth, PointF pt, out bool bRow)
        {
            float fTol = 3f / Math.Max(0.01f, ScreenScale);
            bRow = false;
            if (pt.X < rt.Left - fTol || pt.X > rt.Right + fTol || pt.Y < rt.Top - fTol || pt.Y > rt.Bottom + fTol)
                return -1;
            bRow = true;
            for (int i = 0; i < listHeight.Count - 1; i++)
            {
                if (Math.Abs(pt.Y - (rt.Top + listHeight[i])) <= fTol)
                    return i;
            }
            bRow = false;
            for (int i = 0; i < listWidth.Count - 1; i++)
            {
                if (Math.Abs(pt.X - (rt.Left + listWidth[i])) <= fTol)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Moves inner rule n of the cumulative sizes to f, kept at least 1 from its neighbours;
        /// false when n is the outer edge.
        /// </summary>
        protected static bool MoveInnerRule(List<float> list, int n, float f)
        {
            if (n >= list.Count - 1)
                return false;
            float fMin = (n > 0 ? list[n - 1] : 0) + 1;
            float fMax = list[n + 1] - 1;
            list[n] = Math.Max(fMin, Math.Min(fMax, f));
            return true;
        }
        #endregion

        #region Draw
        /// <summary>
        /// Draws the object in the view's drawing space (screen) or the page's (print, PDF).
        /// Objects not to be printed are left out of print.
        /// </summary>
        public virtual void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
        }

        /// <summary>
        /// Sets up the drawing space of an object: document units moved by the draw offset, turned
        /// by Curl about the centre. Returns the container to end.
        /// </summary>
        protected GraphicsContainer BeginObjectDraw(Graphics graphics, bool bprint)
        {
            GraphicsContainer gc = graphics.BeginContainer();
            SizeF off = GetDrawOffset(bprint);
            graphics.TranslateTransform(off.Width, off.Height);
            if (_fcurl != 0)
            {
                PointF c = Center;
                graphics.TranslateTransform(c.X, c.Y);
                graphics.RotateTransform(_fcurl);
                graphics.TranslateTransform(-c.X, -c.Y);
            }
            return gc;
        }
        #endregion
    }
}
