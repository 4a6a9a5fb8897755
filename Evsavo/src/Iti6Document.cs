using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evsavo
{
    /// <summary>
    /// Units the rulers and the guide dialog work in; the order is that of ConfirmPrint's unit
    /// lists (mm, inch, pt, cm, px).
    /// </summary>
    public enum ItiEnumUnit
    {
        mm,
        inch,
        pt,
        cm,
        px,
    }

    /// <summary>
    /// The program's whole document: one ItiDocument per page (tab), in tab order, and the
    /// settings shared by all pages (grid, unit). Written to a file as one object with
    /// BinaryFormatter.
    /// </summary>
    [Serializable]
    public partial class Iti6Document
    {
        /// <summary>
        /// The pages in tab order.
        /// </summary>
        public List<ItiDocument> m_listDocument = new List<ItiDocument>();

        private int m_nCurrentPage = 0;

        /// <summary>
        /// The page TabDocument reads and writes.
        /// </summary>
        public int CurrentPage
        {
            get { return m_nCurrentPage; }
            set { m_nCurrentPage = value; }
        }

        /// <summary>
        /// The current page's document, or null when there is no such page. Setting a document
        /// inserts it at CurrentPage (a new page goes in where its tab goes in); setting null
        /// removes the current page's document.
        /// </summary>
        public ItiDocument TabDocument
        {
            get
            {
                if (m_nCurrentPage < 0 || m_nCurrentPage >= m_listDocument.Count)
                    return null;
                return m_listDocument[m_nCurrentPage];
            }
            set
            {
                if (value == null)
                {
                    if (m_nCurrentPage >= 0 && m_nCurrentPage < m_listDocument.Count)
                        m_listDocument.RemoveAt(m_nCurrentPage);
                    return;
                }
                int nPos = Math.Max(0, Math.Min(m_nCurrentPage, m_listDocument.Count));
                m_listDocument.Insert(nPos, value);
            }
        }

        public int DocumentCount
        {
            get { return m_listDocument.Count; }
        }

        /// <summary>
        /// The page index of the document with the same ID, or -1 when no open page has it.
        /// </summary>
        public int GetIndexOfDocument(ItiDocument doc)
        {
            if (doc == null)
                return -1;
            for (int i = 0; i < m_listDocument.Count; i++)
            {
                if (m_listDocument[i] != null && m_listDocument[i].ID == doc.ID)
                    return i;
            }
            return -1;
        }

        [NonSerialized]
        private bool m_bIsModified = false;

        /// <summary>
        /// Something was changed since the document was made, opened or saved.
        /// </summary>
        public bool IsModified
        {
            get { return m_bIsModified; }
            set { m_bIsModified = value; }
        }

        #region 全ページ共通の設定

        /// <summary>
        /// Grid step in document units.
        /// </summary>
        public SizeF m_ptGridSize = new SizeF(10f, 10f);
        public Color m_colorGrid = Color.Gray;
        /// <summary>
        /// The grid is drawn over the objects instead of under them.
        /// </summary>
        public bool m_bIsGridOnTopOfObject = false;
        public ItiEnumUnit m_enumUnit = ItiEnumUnit.mm;

        #endregion

        /// <summary>
        /// How many of the unit one pixel of an image of the resolution (dpi) measures.
        /// </summary>
        public static float UnitsPerPixel(ItiEnumUnit unit, float fDpi)
        {
            switch (unit)
            {
                case ItiEnumUnit.inch: return 1f / fDpi;
                case ItiEnumUnit.pt: return 72f / fDpi;
                case ItiEnumUnit.cm: return 2.54f / fDpi;
                case ItiEnumUnit.px: return 1f;
                default: return 25.4f / fDpi;
            }
        }
    }
}
