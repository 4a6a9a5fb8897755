using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// Objects moved and sized as one. Its region is the box around its members; setting the
    /// region moves and scales the members with it, except while m_bChildResize is set (the
    /// region is then only being brought up to date with the members).
    /// </summary>
    [Serializable]
    public partial class ItiGroup : ItiDrawObject
    {
        public List<ItiDrawObject> m_listGroupObject = new List<ItiDrawObject>();
        /// <summary>Set while the region is recomputed from the members.</summary>
        public bool m_bChildResize;
        /// <summary>Whether the group's frame is shown with its selected members.</summary>
        public bool m_bDrawOutLine = true;

        public ItiGroup(ItiDocument itiDoc)
            : base(itiDoc)
        {
        }

        public override RectangleF Region
        {
            get { return base.Region; }
            set
            {
                RectangleF rtOld = NormalRegion;
                if (!m_bChildResize && m_listGroupObject != null && (rtOld.Width > 0 || rtOld.Height > 0))
                {
                    RectangleF rtNew = Normalize(value);
                    float sx = rtOld.Width > 0 ? rtNew.Width / rtOld.Width : 1f;
                    float sy = rtOld.Height > 0 ? rtNew.Height / rtOld.Height : 1f;
                    foreach (ItiDrawObject obj in m_listGroupObject)
                    {
                        RectangleF r = obj.Region;
                        RectangleF rMoved = new RectangleF(rtNew.Left + (r.Left - rtOld.Left) * sx, rtNew.Top + (r.Top - rtOld.Top) * sy, r.Width * sx, r.Height * sy);
                        if (rMoved != r)
                        {
                            obj.Region = rMoved;
                            if (sx != 1f || sy != 1f)
                            {
                                if (obj is ItiRect)
                                    ((ItiRect)obj).Refresh();
                                else
                                    obj.ResetRegion();
                            }
                        }
                    }
                }
                base.Region = value;
            }
        }

        /// <summary>Brings the region up to the box around the members, leaving them in place.</summary>
        public void CalcGroupRegion()
        {
            if (m_listGroupObject.Count == 0)
                return;
            RectangleF rt = Normalize(m_listGroupObject[0].Region);
            foreach (ItiDrawObject obj in m_listGroupObject)
                rt = RectangleF.Union(rt, Normalize(obj.Region));
            bool bChildResize = m_bChildResize;
            m_bChildResize = true;
            Region = rt;
            m_bChildResize = bChildResize;
        }

        public override bool IsNoBackColor
        {
            get
            {
                foreach (ItiDrawObject obj in m_listGroupObject)
                {
                    if (!obj.IsNoBackColor)
                        return false;
                }
                return m_listGroupObject.Count > 0;
            }
            set
            {
                foreach (ItiDrawObject obj in m_listGroupObject)
                    obj.IsNoBackColor = value;
            }
        }

        /// <summary>A copy holding copies of the members, tied to the copy.</summary>
        public override object Clone()
        {
            ItiDocument docClone = m_pCloneDocument;
            bool bPreserveID = m_bPreserveID;
            ItiGroup o = (ItiGroup)base.Clone();
            o.m_listGroupObject = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in m_listGroupObject)
            {
                obj.m_pCloneDocument = docClone;
                obj.m_bPreserveID = bPreserveID;
                ItiDrawObject copy = (ItiDrawObject)obj.Clone();
                copy.m_bIsGroupMember = true;
                copy.m_itiGroupParent = o;
                o.m_listGroupObject.Add(copy);
            }
            return o;
        }

        public override void Dispose()
        {
            foreach (ItiDrawObject obj in m_listGroupObject)
                obj.Dispose();
        }

        public override void Draw(object sender, Graphics graphics, bool bprint, bool bPDF)
        {
            foreach (ItiDrawObject obj in m_listGroupObject)
            {
                if (!obj.SetPreview)
                    obj.Draw(sender, graphics, bprint, bPDF);
            }
        }

        public override void DrawOutline(object sender, Graphics graphics)
        {
            if (!m_bDrawOutLine)
                return;
            base.DrawOutline(sender, graphics);
        }

        /// <summary>The group's handles work while it or one of its members is selected.</summary>
        protected override bool HandlesActive
        {
            get { return SetSelection || m_listGroupObject.Exists(o => o.SetSelection); }
        }

        public override bool ContainsPoint(PointF pt)
        {
            foreach (ItiDrawObject obj in m_listGroupObject)
            {
                if (obj.ContainsPoint(pt))
                    return true;
            }
            return false;
        }

        public override void EndResize()
        {
            base.EndResize();
            foreach (ItiDrawObject obj in m_listGroupObject)
                obj.EndResize();
        }
    }
}
