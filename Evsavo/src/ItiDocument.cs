using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using Evsavo.Objects;
using Evsavo.Extension.TwainLib;

namespace Evsavo
{
    /// <summary>
    /// One page of the program's document: the background image, the objects placed on it, the
    /// page's data table, guides, grid and snap settings, zoom and the print settings. The whole
    /// page is written with BinaryFormatter; the background image goes into the stream as PNG
    /// bytes with its resolution, so it comes back with the DPI it had.
    /// </summary>
    [Serializable]
    public partial class ItiDocument
    {
        #region 識別

        /// <summary>
        /// Source of page IDs. A page read from a file keeps its ID and lifts the counter past
        /// it, so pages made later never share an ID with an open one.
        /// </summary>
        private static int s_nLastID = 0;

        private int m_nID;

        /// <summary>
        /// Identifies the page for the undo history (Iti6Document.GetIndexOfDocument matches by
        /// it). Every new page gets its own.
        /// </summary>
        public int ID
        {
            get { return m_nID; }
            set
            {
                m_nID = value;
                if (value > s_nLastID)
                    s_nLastID = value;
            }
        }

        /// <summary>
        /// The page's name, the title of its tab.
        /// </summary>
        public string SheetName = "";

        #endregion

        #region 内容

        public List<ItiDrawObject> m_listObjects = new List<ItiDrawObject>();

        /// <summary>
        /// The page's data table; its sheet lives in the page's table pane.
        /// </summary>
        public ItiTable m_itiTable = new ItiTable();

        [NonSerialized]
        private Bitmap m_bmpBackground;

        // The background as it is stored: PNG bytes and the resolution.
        private byte[] m_byteBackground;
        private float m_fBackgroundDpiX;
        private float m_fBackgroundDpiY;

        public Bitmap BackgroundImage
        {
            get { return m_bmpBackground; }
            set
            {
                // Mono's GDI+ draws a 24-bit image on a window as nothing at 100%: the background
                // is kept in 32 bits.
                if (value != null && value.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    Bitmap bmp = new Bitmap(value.Width, value.Height, PixelFormat.Format32bppRgb);
                    bmp.SetResolution(value.HorizontalResolution, value.VerticalResolution);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(value, new Rectangle(0, 0, value.Width, value.Height));
                    }
                    value = bmp;
                }
                m_bmpBackground = value;
            }
        }

        /// <summary>
        /// Angle in degrees by which the background was straightened (0 = as loaded).
        /// </summary>
        public float m_fAngle = 0f;

        /// <summary>
        /// The background before it was straightened (null while m_fAngle is 0), so that a new
        /// angle or the reset starts from it.
        /// </summary>
        [NonSerialized]
        public Bitmap m_bmpUnturnedBackground;

        #endregion

        #region 表示

        public float m_fZoom = 1f;
        public int m_nindexZoom = -1;
        /// <summary>
        /// The page fits the window (zoom follows the window size).
        /// </summary>
        public bool m_bIsAllView = false;
        /// <summary>
        /// Zoom factor of the table pane (1 = 100%).
        /// </summary>
        public float m_fTableZoom = 1f;
        /// <summary>
        /// Vertical scroll position as a ratio, 0 at the top and 1 at the lowest position.
        /// </summary>
        public float VPositionRatio = 0f;
        /// <summary>
        /// Ruler origin in document units.
        /// </summary>
        public PointF m_ptViewOffset = PointF.Empty;
        public bool m_bIsRulerOn = true;
        /// <summary>
        /// Objects show the field they are linked to.
        /// </summary>
        public bool m_bShowField = false;

        #endregion

        #region ガイド・グリッド

        /// <summary>
        /// Horizontal guides: y positions in document units from the top of the page.
        /// </summary>
        public List<float> m_listHGuide = new List<float>();
        /// <summary>
        /// Vertical guides: x positions in document units from the left of the page.
        /// </summary>
        public List<float> m_listVGuide = new List<float>();
        public bool m_bIsGuideOn = true;
        public bool m_bLockGuid = false;
        public bool m_bIsSnapeToGuide = false;
        public bool m_bIsGridOn = false;
        public bool m_bIsSnapeToGrid = false;
        public ItiGridSnapDirection m_itiGridSnapDirect = ItiGridSnapDirection.LeftTop;

        /// <summary>
        /// Distance in screen pixels within which a point is drawn to a guide.
        /// </summary>
        private const float GUIDE_SNAP_PIXELS = 8f;

        #endregion

        #region 印刷

        public string m_strPrinterName = "";
        /// <summary>
        /// Paper of the printer setting, its size in hundredths of an inch, portrait (A4 by
        /// default).
        /// </summary>
        public PaperSize m_PaperSize = new PaperSize("A4", 827, 1169);
        public bool m_bPrintPortrait = true;
        public bool m_bPrintBackImage = false;
        public bool m_bStretchToPage = false;
        public SizeF m_szfPrintScale = new SizeF(1f, 1f);
        /// <summary>
        /// The print position adjustment in points (Paint's ptCoordinate): positive moves the print
        /// right and down.
        /// </summary>
        public PointF m_ptfPrintOffset = PointF.Empty;
        /// <summary>
        /// One printed page per checked table row.
        /// </summary>
        public bool m_bIsBookPrintMode = false;
        /// <summary>
        /// Some object on the page is linked to a table field (RefreshObjects keeps it).
        /// </summary>
        public bool m_bIsFieldObject = false;
        /// <summary>
        /// Stretching the background to the page keeps its aspect ratio.
        /// </summary>
        public bool SetLockRate = true;

        #endregion

        #region 作業中の状態

        /// <summary>
        /// The formula editor waits for a text object to be picked on the page.
        /// </summary>
        public bool IsSelectObjectModeForFormulaEdit = false;
        /// <summary>
        /// The reference ("n" + Index, or a table cell label) and the name of the object picked
        /// for the formula editor; "" when none.
        /// </summary>
        public string SelectedObjectIdx = "";
        public string SelectedObjectName = "";
        /// <summary>
        /// The object list window has the keyboard focus.
        /// </summary>
        public bool m_bObjListFocused = false;

        #endregion

        #region 静的設定

        /// <summary>
        /// true: the view works in the image's own pixels (as ConfirmPrint's DisplaySystemPixelUnit
        /// says); false: in points.
        /// </summary>
        public static bool DisplaySystemPixelUnit = true;

        #endregion

        public ItiDocument()
        {
            ID = ++s_nLastID;
            m_nindexZoom = Array.IndexOf(ItiObjectView.m_nlistZoom, 100);
        }

        #region 直列化

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            m_byteBackground = null;
            if (m_bmpBackground == null)
                return;
            m_fBackgroundDpiX = m_bmpBackground.HorizontalResolution;
            m_fBackgroundDpiY = m_bmpBackground.VerticalResolution;
            using (MemoryStream ms = new MemoryStream())
            {
                m_bmpBackground.Save(ms, ImageFormat.Png);
                m_byteBackground = ms.ToArray();
            }
        }

        [OnSerialized]
        private void OnSerialized(StreamingContext context)
        {
            m_byteBackground = null;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (m_nID > s_nLastID)
                s_nLastID = m_nID;
            if (m_byteBackground != null)
            {
                using (MemoryStream ms = new MemoryStream(m_byteBackground))
                using (Bitmap bmp = new Bitmap(ms))
                {
                    // A copy, so the bitmap does not depend on the stream.
                    m_bmpBackground = new Bitmap(bmp);
                }
                if (m_fBackgroundDpiX > 0 && m_fBackgroundDpiY > 0)
                    m_bmpBackground.SetResolution(m_fBackgroundDpiX, m_fBackgroundDpiY);
                m_byteBackground = null;
            }
            // What was being picked or focused when the page was written is not carried over.
            IsSelectObjectModeForFormulaEdit = false;
            SelectedObjectIdx = "";
            SelectedObjectName = "";
            m_bObjListFocused = false;
            if (m_listObjects == null)
                m_listObjects = new List<ItiDrawObject>();
            foreach (ItiDrawObject obj in m_listObjects)
                SetDocumentOf(obj);
        }

        /// <summary>
        /// Ties an object read back from a stream, and the objects it holds, to this page.
        /// </summary>
        private void SetDocumentOf(ItiDrawObject obj)
        {
            if (obj == null)
                return;
            obj.m_pDocument = this;
            if (obj is ItiGroup)
            {
                foreach (ItiDrawObject member in ((ItiGroup)obj).m_listGroupObject)
                    SetDocumentOf(member);
            }
            else if (obj is ItiTableLink)
            {
                foreach (ItiRect rect in ((ItiTableLink)obj).m_listLinkRect)
                    rect.m_pDocument = this;
            }
            else if (obj is ItiLabelTable)
            {
                ItiLabelTable lt = (ItiLabelTable)obj;
                foreach (ItiDrawObject o in lt.m_listRects) o.m_pDocument = this;
                foreach (ItiDrawObject o in lt.m_listChecks) o.m_pDocument = this;
                foreach (ItiDrawObject o in lt.m_listShapes) o.m_pDocument = this;
                foreach (ItiDrawObject o in lt.m_listImages) o.m_pDocument = this;
            }
        }

        #endregion

        #region 数・番号・名前

        /// <summary>
        /// The number of objects the list stands for: a group counts its members, every other
        /// object one. Pasting and creating refuse to go past 2000.
        /// </summary>
        public static int GetObjectsCount(List<ItiDrawObject> list)
        {
            int nCount = 0;
            if (list == null)
                return 0;
            foreach (ItiDrawObject obj in list)
            {
                if (obj is ItiGroup)
                    nCount += GetObjectsCount(((ItiGroup)obj).m_listGroupObject);
                else
                    nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// Calls the action for every object of the page: the top-level ones and, inside groups,
        /// their members.
        /// </summary>
        private void ForEachObject(List<ItiDrawObject> list, Action<ItiDrawObject> action)
        {
            foreach (ItiDrawObject obj in list)
            {
                action(obj);
                if (obj is ItiGroup)
                    ForEachObject(((ItiGroup)obj).m_listGroupObject, action);
            }
        }

        /// <summary>
        /// The smallest Index from 1 up that no object of the given kind on the page has. A text
        /// object's Index is its row + 1 on the formula sheet.
        /// </summary>
        public int GetAvailableObjectIndex(Type type)
        {
            HashSet<int> used = new HashSet<int>();
            ForEachObject(m_listObjects, obj =>
            {
                if (obj.GetType() == type)
                    used.Add(obj.Index);
            });
            int nIndex = 1;
            while (used.Contains(nIndex))
                nIndex++;
            return nIndex;
        }

        /// <summary>
        /// The word a kind of object is named with.
        /// </summary>
        private static string GetKindName(Type type)
        {
            if (type == typeof(ItiRect)) return "テキスト";
            if (type == typeof(ItiRectSet)) return "マトリックス";
            if (type == typeof(ItiCheck)) return "チェック";
            if (type == typeof(ItiShape)) return "図形";
            if (type == typeof(ItiImage)) return "画像";
            if (type == typeof(ItiTableLink)) return "連結表";
            if (type == typeof(ItiLabelTable)) return "ラベル表";
            if (type == typeof(ItiGroup)) return "グループ";
            if (type == typeof(ItiRecogRegion)) return "認識範囲";
            return "オブジェクト";
        }

        /// <summary>
        /// A name for a new object that no object on the page has: the kind's word and the index
        /// ("テキスト3"), or with a further number when that is taken ("テキスト3_2").
        /// </summary>
        public string GetProperName(Type type, int nIndex)
        {
            string strBase = GetKindName(type) + nIndex.ToString();
            string strName = strBase;
            int n = 2;
            int nDummy = 0;
            while (IsUsedName(strName, ref nDummy, 0))
            {
                strName = strBase + "_" + n.ToString();
                n++;
            }
            return strName;
        }

        /// <summary>
        /// Whether an object on the page has the name. nMode 1 looks only at text objects outside
        /// label tables, which a formula can refer to, and gives back the found one's Index;
        /// nMode 0 looks at every object, also group members and the texts of label tables and
        /// table links, and gives back the found one's Index.
        /// </summary>
        public bool IsUsedName(string strName, ref int nIndex, int nMode)
        {
            ItiDrawObject found = FindByName(strName, nMode == 1, null);
            if (found == null)
                return false;
            nIndex = found.Index;
            return true;
        }

        private ItiDrawObject FindByName(string strName, bool bFormulaTextOnly, ItiDrawObject except)
        {
            if (string.IsNullOrEmpty(strName))
                return null;
            ItiDrawObject found = null;
            ForEachObject(m_listObjects, obj =>
            {
                if (found != null)
                    return;
                if (bFormulaTextOnly)
                {
                    ItiRect rect = obj as ItiRect;
                    if (rect != null && !rect.IsInLabelTable && obj != except && obj.Name == strName)
                        found = obj;
                    return;
                }
                if (obj != except && obj.Name == strName)
                {
                    found = obj;
                    return;
                }
                IEnumerable<ItiDrawObject> inner = null;
                if (obj is ItiLabelTable)
                {
                    ItiLabelTable lt = (ItiLabelTable)obj;
                    List<ItiDrawObject> l = new List<ItiDrawObject>();
                    l.AddRange(lt.m_listRects);
                    l.AddRange(lt.m_listChecks);
                    l.AddRange(lt.m_listShapes);
                    l.AddRange(lt.m_listImages);
                    inner = l;
                }
                else if (obj is ItiTableLink)
                {
                    inner = ((ItiTableLink)obj).m_listLinkRect;
                }
                if (inner != null)
                {
                    foreach (ItiDrawObject o in inner)
                    {
                        if (o != except && o.Name == strName)
                        {
                            found = o;
                            return;
                        }
                    }
                }
            });
            return found;
        }

        /// <summary>
        /// Renames the object when the name is not empty and no other object on the page has it;
        /// returns false, leaving the name as it was, otherwise.
        /// </summary>
        public bool IsNameChangable(ItiDrawObject obj, string strNewName)
        {
            if (obj == null || strNewName == null || strNewName.Trim().Length == 0)
                return false;
            if (obj.Name == strNewName)
                return true;
            if (FindByName(strNewName, false, obj) != null)
                return false;
            obj.Name = strNewName;
            if (ItiApp.MainFrame != null && ItiApp.MainFrame._iti6document != null)
                ItiApp.MainFrame._iti6document.IsModified = true;
            return true;
        }

        #endregion

        #region 数式シート

        /// <summary>
        /// The text object behind a cell of the formula sheet: column 500 holds the text objects
        /// outside label tables at row Index - 1, column 499 those inside label tables, and the
        /// columns before that the table link's cells (row = row of the link, column = field id
        /// - 1). null when the cell belongs to no object.
        /// </summary>
        public ItiRect GetCellRect(int nRow, int nCol)
        {
            ItiRect result = null;
            if (nCol == 500 || nCol == 499)
            {
                bool bInLabel = nCol == 499;
                ForEachObject(m_listObjects, obj =>
                {
                    if (result != null)
                        return;
                    ItiRect rect = obj as ItiRect;
                    if (rect != null && rect.IsInLabelTable == bInLabel && rect.Index - 1 == nRow)
                    {
                        result = rect;
                        return;
                    }
                    ItiLabelTable lt = obj as ItiLabelTable;
                    if (lt != null && bInLabel)
                    {
                        foreach (ItiRect r in lt.m_listRects)
                        {
                            if (r.Index - 1 == nRow)
                            {
                                result = r;
                                return;
                            }
                        }
                    }
                });
                return result;
            }
            ForEachObject(m_listObjects, obj =>
            {
                ItiTableLink link = obj as ItiTableLink;
                if (result != null || link == null)
                    return;
                int nOrder = link.m_listSelectOrder.IndexOf(nCol + 1);
                int nPerRow = link.m_listSelectOrder.Count;
                if (nOrder < 0 || nRow < 0 || nRow >= link.m_nNumRows)
                    return;
                int nIdx = nRow * nPerRow + nOrder;
                if (nIdx < link.m_listLinkRect.Count)
                    result = link.m_listLinkRect[nIdx];
            });
            return result;
        }

        #endregion

        #region スナップ

        /// <summary>
        /// Where a point goes when snapped: "GRID" moves it to the nearest grid point (the grid
        /// starts at the page's top-left and has the step Iti6Document.m_ptGridSize), "GUIDE"
        /// moves each coordinate onto the nearest guide when one lies within a few screen pixels.
        /// </summary>
        public PointF ThroughSnap(PointF pt, string strMode)
        {
            if (strMode == "GRID")
            {
                SizeF szGrid = GetGridSize();
                float x = szGrid.Width > 0 ? (float)Math.Round(pt.X / szGrid.Width) * szGrid.Width : pt.X;
                float y = szGrid.Height > 0 ? (float)Math.Round(pt.Y / szGrid.Height) * szGrid.Height : pt.Y;
                return new PointF(x, y);
            }
            if (strMode == "GUIDE")
            {
                float fRange = GUIDE_SNAP_PIXELS / (m_fZoom > 0 ? m_fZoom : 1f);
                return new PointF(SnapToGuide(pt.X, m_listVGuide, fRange), SnapToGuide(pt.Y, m_listHGuide, fRange));
            }
            return pt;
        }

        private static float SnapToGuide(float v, List<float> guides, float fRange)
        {
            float best = v;
            float bestDist = fRange;
            foreach (float g in guides)
            {
                float d = Math.Abs(g - v);
                if (d <= bestDist)
                {
                    bestDist = d;
                    best = g;
                }
            }
            return best;
        }

        private static SizeF GetGridSize()
        {
            Iti6Document doc6 = ItiApp.IsProcessCommandLine ? ItiApp.itiDoc
                : (ItiApp.MainFrame != null ? ItiApp.MainFrame._iti6document : null);
            return doc6 != null ? doc6.m_ptGridSize : new SizeF(10f, 10f);
        }

        #endregion

        #region TWAIN

        /// <summary>
        /// The program's scanner session (one for the process), opened for the main window.
        /// </summary>
        private static Twain s_twain;
        private static string s_strTwainWorkPath = "";

        public static Twain TwainSession
        {
            get { return s_twain; }
        }

        private static string SelectedTwainFile
        {
            get { return s_strTwainWorkPath + "SelectedTwain.dat"; }
        }

        /// <summary>
        /// Opens the scanner session for the window (state 3). The chosen device's name is kept
        /// as the first line of WorkPath + "SelectedTwain.dat" ("NONE" for none), which is made
        /// when missing.
        /// </summary>
        public static bool InitializeTwain(IntPtr hWnd, string strWorkPath)
        {
            s_strTwainWorkPath = strWorkPath ?? "";
            if (!File.Exists(SelectedTwainFile))
                File.WriteAllText(SelectedTwainFile, "NONE" + Environment.NewLine);
            if (s_twain == null)
                s_twain = new Twain();
            return s_twain.Init(hWnd);
        }

        /// <summary>
        /// The session's TWAIN state; 3 when a device can be chosen or used.
        /// </summary>
        public static int GetTwainState()
        {
            return s_twain == null ? 1 : s_twain.State;
        }

        /// <summary>
        /// Lets the user choose the scanner (the session is opened for the window first when it
        /// is not open); the choice is kept in SelectedTwain.dat. True when a choice was made.
        /// </summary>
        public static bool SelectTwain(IntPtr hWnd)
        {
            if (GetTwainState() < 3 && !InitializeTwain(hWnd, s_strTwainWorkPath))
                return false;
            string strName = s_twain.Select();
            if (string.IsNullOrEmpty(strName))
                return false;
            File.WriteAllText(SelectedTwainFile, strName + Environment.NewLine);
            return true;
        }

        /// <summary>
        /// The chosen device's name, or "" when none is chosen.
        /// </summary>
        public static string GetSelectedTwain()
        {
            if (!File.Exists(SelectedTwainFile))
                return "";
            string[] lines = File.ReadAllLines(SelectedTwainFile);
            if (lines.Length == 0 || lines[0].Trim() == "" || lines[0].Trim() == "NONE")
                return "";
            return lines[0].Trim();
        }

        #endregion
    }
}
