/*
 * Keeps the per-page state of a tabbed main window in parallel lists, one entry per page at the
 * page's index, and exposes the current page's entry through properties that all go through
 * GetPageItem and SetPageItem. CurrentPage must hold the page's index before any per-page property
 * is read or assigned, because every read, insert and removal works at that index. procInitTab
 * completes a page whose controls are already in the lists, RemovePageEntries takes one page out
 * of every list, and RemoveAllPages repeats that for each tab from the last down. The lists stay
 * aligned with the tabs only while each list gets exactly one insert when a page is built and one
 * removal when it goes. m_bTabInserting is shared with the tab control's selection handling, and
 * procInitTab and RemoveAllPages raise it while tabs are added or removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.Objects;
using Evsavo.PropSheet;
using FarPoint.Win.Spread;

namespace Evsavo
{
    /// <summary>
    /// The per-page parts of the window. Every page (tab) has its own workspace, rulers, scroll
    /// bars, tool strips, spreadsheets, document and view; each lives in a list at the page's
    /// index, and the properties here read and write the current page's entry. Assigning a
    /// property while a page is being built (procNewTab) inserts the new page's entry at
    /// CurrentPage, as the View setter does; assigning null removes the current page's entry.
    /// </summary>
    internal partial class MainFrame
    {
        #region Page counters

        /// <summary>
        /// Set by procInitTab while a new page goes into the tab control, so that the tab
        /// control's selection events do not move CurrentPage in the middle of procNewTab. The
        /// page count step at the end of procNewTab clears it.
        /// </summary>
        private bool m_bTabInserting;

        /// <summary>
        /// The index of the current page (tab).
        /// </summary>
        public int CurrentPage
        {
            get { return m_nCurrentPage; }
            set { m_nCurrentPage = value; }
        }

        /// <summary>
        /// The number of pages made so far.
        /// </summary>
        public int PageCount
        {
            get { return m_nPageCount; }
            set
            {
                m_nPageCount = value;
                // Clearing the guard here makes the page count step the point at which tab
                // selection events may move CurrentPage again.
                m_bTabInserting = false;
            }
        }

        /// <summary>
        /// Where procNewTab inserts the next page; -1 for the front.
        /// </summary>
        public int InsertPos
        {
            get { return m_nInsertPos; }
            set { m_nInsertPos = value; }
        }

        /// <summary>
        /// True while the hand tool holds the view (Space held, or the context menu's hand).
        /// </summary>
        public bool bIsHoldView
        {
            get { return _bIsHoldView; }
            set { _bIsHoldView = value; }
        }

        /// <summary>
        /// The current page's tab.
        /// </summary>
        public Crownwood.Magic.Controls.TabPage CurrentSheet
        {
            get
            {
                // This is bounded by the tab control's own count, not by the page lists, so it can
                // return a tab whose list entries are already gone. In RemoveAllPages, that is the
                // case between RemovePageEntries and the tab's removal.
                if (CurrentPage < 0 || CurrentPage >= tabControl.TabPages.Count)
                    return null;
                return tabControl.TabPages[CurrentPage];
            }
        }

        /// <summary>
        /// The negative scroll offset of the page in the workspace, in screen pixels.
        /// </summary>
        public Point WorkspaceLocation
        {
            get { return ptWorkspaceLocation; }
            set { ptWorkspaceLocation = value; }
        }

        #endregion

        #region Per-page list access

        private T GetPageItem<T>(List<T> list) where T : class
        {
            // Before any page is built, the list is still null. Every per-page property then reads
            // null instead of throwing, and so does any index outside the list.
            if (list == null || CurrentPage < 0 || CurrentPage >= list.Count)
                return null;
            return list[CurrentPage];
        }

        private void SetPageItem<T>(ref List<T> list, T value) where T : class
        {
            // The list is made on first assignment, so the first page built creates every list it
            // touches.
            if (list == null)
                list = new List<T>();
            // CurrentPage equal to Count is allowed and appends. With two entries, CurrentPage 2
            // makes the value entry 2, while CurrentPage 3 or -1 returns without storing anything
            // and the value is dropped.
            if (CurrentPage < 0 || CurrentPage > list.Count)
                return;
            if (value == null)
            {
                // Null removes only an existing entry. On an index past the end it does nothing,
                // and later entries shift down by one so they follow the tabs after a tab is
                // removed.
                if (CurrentPage < list.Count)
                    list.RemoveAt(CurrentPage);
                return;
            }
            // A non-null value is inserted, never replaced. With entries for pages 0 to 2 and
            // CurrentPage 1, the new value becomes entry 1 and the old entries 1 and 2 move to 2
            // and 3. A second assignment for the same page therefore pushes the first one to the
            // next page's index.
            list.Insert(CurrentPage, value);
        }

        #endregion

        #region Per-page controls

        /// <summary>
        /// Every property from here down pairs one list with GetPageItem and SetPageItem. Reading
        /// gives the current page's entry or null, assigning non-null inserts at CurrentPage, and
        /// assigning null removes the entry there.
        /// </summary>
        public Background Workspace
        {
            get { return GetPageItem(lstpicturebox); }
            set { SetPageItem(ref lstpicturebox, value); }
        }

        public ParentPanel WorkspacePanelObject
        {
            get { return GetPageItem(lstworkspacePanel); }
            set { SetPageItem(ref lstworkspacePanel, value); }
        }

        public Panel PreviewPanelObject
        {
            get { return GetPageItem(lstpreviewPanel); }
            set { SetPageItem(ref lstpreviewPanel, value); }
        }

        public ItiEditBox TextEditor
        {
            get { return GetPageItem(lstm_itiInBox); }
            set { SetPageItem(ref lstm_itiInBox, value); }
        }

        public ItiPictureBox HorizontalRuler
        {
            get { return GetPageItem(lstpanelHRuler); }
            set { SetPageItem(ref lstpanelHRuler, value); }
        }

        public ItiPictureBox VerticalRuler
        {
            get { return GetPageItem(lstpanelVRuler); }
            set { SetPageItem(ref lstpanelVRuler, value); }
        }

        public ItiPictureBox OriginRuler
        {
            get { return GetPageItem(lstpanelOriginRuler); }
            set { SetPageItem(ref lstpanelOriginRuler, value); }
        }

        public ItiHScrollBar HScrollObject
        {
            get { return GetPageItem(lsthscrollObjectView); }
            set { SetPageItem(ref lsthscrollObjectView, value); }
        }

        public ItiVScrollBar VScrollObject
        {
            get { return GetPageItem(lstvscrollObjectView); }
            set { SetPageItem(ref lstvscrollObjectView, value); }
        }

        public CustomSplitConatiner ContainerAll
        {
            get { return GetPageItem(lstsplitContainerAll); }
            set { SetPageItem(ref lstsplitContainerAll, value); }
        }

        public CollapsibleSplitter Splitter
        {
            get { return GetPageItem(lsthorzSpliter); }
            set { SetPageItem(ref lsthorzSpliter, value); }
        }

        public ItiTableLayoutPanel LayoutPane
        {
            get { return GetPageItem(lsttableLayoutPane); }
            set { SetPageItem(ref lsttableLayoutPane, value); }
        }

        public ItiFpSpread SpreadMain
        {
            get { return GetPageItem(lstfpSpread); }
            set { SetPageItem(ref lstfpSpread, value); }
        }

        public ItiFpSpread SpreadTemp
        {
            get { return GetPageItem(lstfpTempSpread); }
            set { SetPageItem(ref lstfpTempSpread, value); }
        }

        public ItiFpSpread SpreadFormula
        {
            get { return GetPageItem(lstfpSpreadForFormula); }
            set { SetPageItem(ref lstfpSpreadForFormula, value); }
        }

        public ItiFpSpread SpreadForPrint
        {
            get { return GetPageItem(lstfpSpreadForPrint); }
            set { SetPageItem(ref lstfpSpreadForPrint, value); }
        }

        /// <summary>
        /// The hidden formula sheet of the page (in SpreadFormula).
        /// </summary>
        public SheetView SheetForFormula
        {
            get { return GetPageItem(lstfpSheetForFormula); }
            set { SetPageItem(ref lstfpSheetForFormula, value); }
        }

        /// <summary>
        /// The page's table spreadsheet.
        /// </summary>
        public ItiFpSpread GetSpread()
        {
            return SpreadMain;
        }

        #endregion

        #region Per-page tool strips

        /// <summary>
        /// These follow the same per-page list pattern for each page's tool strips and their items.
        /// procInitTab fills the two zoom combos of a new page.
        /// </summary>
        public CustomToolStrip ToolBackground
        {
            get { return GetPageItem(lsttoolStripBackground); }
            set { SetPageItem(ref lsttoolStripBackground, value); }
        }

        public CustomToolStrip ToolTable
        {
            get { return GetPageItem(lsttoolStripTable); }
            set { SetPageItem(ref lsttoolStripTable, value); }
        }

        public ItiToolStripButton ToolBackgroundExpert
        {
            get { return GetPageItem(lsttoolStripBackgroundExpert); }
            set { SetPageItem(ref lsttoolStripBackgroundExpert, value); }
        }

        public ItiToolStripComboBox ToolComboBoxZoom
        {
            get { return GetPageItem(lsttoolStripComboBoxZoom); }
            set { SetPageItem(ref lsttoolStripComboBoxZoom, value); }
        }

        public ItiToolStripBackgroundPanel ToolBackgroundZoomPanel
        {
            get { return GetPageItem(lsttoolStripBackgroundZoomPanel); }
            set { SetPageItem(ref lsttoolStripBackgroundZoomPanel, value); }
        }

        public ItiToolStripRibbonButton ToolBackgroundZoomNormal
        {
            get { return GetPageItem(lsttoolStripBackgroundZoomNormal); }
            set { SetPageItem(ref lsttoolStripBackgroundZoomNormal, value); }
        }

        public ItiToolStripRibbonButton ToolBackgroundZoomAll
        {
            get { return GetPageItem(lsttoolStripBackgroundZoomAll); }
            set { SetPageItem(ref lsttoolStripBackgroundZoomAll, value); }
        }

        public ItiToolStripRibbonButton ToolBackgroundAdjustOffset
        {
            get { return GetPageItem(lsttoolstripBackgroundAdjustOffset); }
            set { SetPageItem(ref lsttoolstripBackgroundAdjustOffset, value); }
        }

        public ItiToolStripButton ToolBackgroundAdjustAngle
        {
            get { return GetPageItem(lsttoolStripBackgroundAdjustAngle); }
            set { SetPageItem(ref lsttoolStripBackgroundAdjustAngle, value); }
        }

        public ItiToolStripRibbonButton ToolBackgroundRotateCW
        {
            get { return GetPageItem(lsttoolStripBackgroundRotateCW); }
            set { SetPageItem(ref lsttoolStripBackgroundRotateCW, value); }
        }

        public ItiToolStripButton ToolBackgroundRotateCCW
        {
            get { return GetPageItem(lsttoolStripBackgroundRotateCCW); }
            set { SetPageItem(ref lsttoolStripBackgroundRotateCCW, value); }
        }

        public ItiToolStripButton ToolBackgroundRotateFlip
        {
            get { return GetPageItem(lsttoolStripBackgroundRotateFlip); }
            set { SetPageItem(ref lsttoolStripBackgroundRotateFlip, value); }
        }

        public ItiToolStripRibbonButton ToolViewRuler
        {
            get { return GetPageItem(lsttoolStripViewRuler); }
            set { SetPageItem(ref lsttoolStripViewRuler, value); }
        }

        public ItiToolStripRibbonButton ToolViewGrid
        {
            get { return GetPageItem(lsttoolStripViewGrid); }
            set { SetPageItem(ref lsttoolStripViewGrid, value); }
        }

        public ItiToolStripRibbonButton toolStripObjectFieldInfo
        {
            get { return GetPageItem(lsttoolStripBackgroundObjFieldInfo); }
            set { SetPageItem(ref lsttoolStripBackgroundObjFieldInfo, value); }
        }

        public ItiToolStripRibbonButton toolStripObjectSelectObject
        {
            get { return GetPageItem(lsttoolStripBackgroundSelectObj); }
            set { SetPageItem(ref lsttoolStripBackgroundSelectObj, value); }
        }

        public ItiToolStripRibbonButton toolStripEditUndo
        {
            get { return GetPageItem(lsttoolStripBackgroundEditUndo); }
            set { SetPageItem(ref lsttoolStripBackgroundEditUndo, value); }
        }

        public ItiToolStripRibbonButton toolStripEditRedo
        {
            get { return GetPageItem(lsttoolStripBackgroundEditRedo); }
            set { SetPageItem(ref lsttoolStripBackgroundEditRedo, value); }
        }

        public ItiToolStripRibbonButton toolStripEditDelete
        {
            get { return GetPageItem(lsttoolStripBackgroundEditDelete); }
            set { SetPageItem(ref lsttoolStripBackgroundEditDelete, value); }
        }

        public ItiToolStripRibbonButton toolStripEditPaste
        {
            get { return GetPageItem(lsttoolStripBackgroundEditPaste); }
            set { SetPageItem(ref lsttoolStripBackgroundEditPaste, value); }
        }

        public ItiToolStripRibbonButton toolStripEditCut
        {
            get { return GetPageItem(lsttoolStripBackgroundEditCut); }
            set { SetPageItem(ref lsttoolStripBackgroundEditCut, value); }
        }

        public ItiToolStripRibbonButton toolStripEditCopy
        {
            get { return GetPageItem(lsttoolStripBackgroundEditCopy); }
            set { SetPageItem(ref lsttoolStripBackgroundEditCopy, value); }
        }

        public ItiToolStripRibbonButton ToolTableNew
        {
            get { return GetPageItem(lsttoolStripTableNew); }
            set { SetPageItem(ref lsttoolStripTableNew, value); }
        }

        public ItiToolStripRibbonButton ToolTableOpen
        {
            get { return GetPageItem(lsttoolStripTableOpen); }
            set { SetPageItem(ref lsttoolStripTableOpen, value); }
        }

        public ItiToolStripRibbonButton ToolTableSave
        {
            get { return GetPageItem(lsttoolStripTableSave); }
            set { SetPageItem(ref lsttoolStripTableSave, value); }
        }

        public ItiToolStripButton ToolTableAutoSize
        {
            get { return GetPageItem(lsttoolStripTableAutoSize); }
            set { SetPageItem(ref lsttoolStripTableAutoSize, value); }
        }

        public ItiToolStripRibbonButton ToolTableSize
        {
            get { return GetPageItem(lsttoolStripTableSize); }
            set { SetPageItem(ref lsttoolStripTableSize, value); }
        }

        public ItiToolStripComboBox ToolTableZoom
        {
            get { return GetPageItem(lsttoolStripComboBoxTableZoom); }
            set { SetPageItem(ref lsttoolStripComboBoxTableZoom, value); }
        }

        public ItiToolStripTablePanel ToolTableZoomPanel
        {
            get { return GetPageItem(lsttoolStripTableZoomPanel); }
            set { SetPageItem(ref lsttoolStripTableZoomPanel, value); }
        }

        public ItiToolStripRibbonButton ToolTableDock
        {
            get { return GetPageItem(lsttoolStripTableDock); }
            set { SetPageItem(ref lsttoolStripTableDock, value); }
        }

        #endregion

        #region Page building and removal

        /// <summary>
        /// Finishes a page that procNewTab is building: its controls are already in the page
        /// lists (the property setters put them at CurrentPage); here the page gets its
        /// ItiDocument and ItiObjectView and the settings its tool strips start with.
        /// </summary>
        private void procInitTab()
        {
            // The guard goes up before anything else, so the assignments below land at the new
            // page's index and not at an index a selection event has moved to.
            m_bTabInserting = true;

            // CurrentPage is the new page's index here, so both go in at that place.
            Document = new ItiDocument();
            // View is created from the Document assigned on the line before, so the two
            // assignments must stay in this order.
            View = new ItiObjectView(Document);

            // The zoom combos list the zoom steps, the current one shown.
            ToolComboBoxZoom.Items.Clear();
            foreach (int nZoom in ItiObjectView.m_nlistZoom)
            {
                // Each zoom step becomes an item with a percent sign, for example 200 becomes
                // "200%".
                ToolComboBoxZoom.Items.Add(nZoom.ToString() + "%");
            }
            // m_fZoom is multiplied by 100 and rounded to the nearest whole number, so 1.5f shows
            // as "150%".
            ToolComboBoxZoom.Text = Convert.ToString(Convert.ToInt32(Document.m_fZoom * 100f)) + "%";

            // The table zoom combo is filled the same way from ItiTableView's own list of steps,
            // which is separate from the page zoom steps above.
            ToolTableZoom.Items.Clear();
            foreach (int nZoom in ItiTableView.m_nlistZoomTable)
            {
                ToolTableZoom.Items.Add(nZoom.ToString() + "%");
            }
            // As with the page zoom, the value is rounded rather than cut off. A table zoom of
            // 0.999f gives 99.9, which shows as "100%", and 0.75f shows as "75%".
            ToolTableZoom.Text = Convert.ToString(Convert.ToInt32(Document.m_fTableZoom * 100f)) + "%";
            // The table's zoom slider starts there too (its buttons, the wheel and the menu step from it).
            ToolTableTrackerBar.BarControl.Value = Convert.ToInt32(Document.m_fTableZoom * 100f);

            // The rulers start shown or hidden as the new document's m_bIsRulerOn says.
            ShowRuler(Document.m_bIsRulerOn);
            // The rulers mark the mouse position over the page.
            Workspace.MouseMove += delegate(object sender, MouseEventArgs e)
            {
                Control control = (Control)sender;
                // The mouse point is moved from the sender's client coordinates through screen
                // coordinates into its parent's client coordinates. For a borderless Workspace at
                // (40,30) in its parent, a mouse at (10,5) gives (50,35).
                DrawRulerCaret(control.Parent.PointToClient(control.PointToScreen(e.Location)));
            };
        }

        /// <summary>
        /// Removes the current page from every per-page list, the views and the documents. The
        /// tab itself is left to the caller.
        /// </summary>
        private void RemovePageEntries()
        {
            // The view is kept in a local first. Once View is set to null its entry is gone, and
            // the getter would then return the next page's view, which has shifted into this
            // index, or null.
            ItiObjectView view = View;
            if (view != null)
            {
                View = null;
                // The view is disposed only after its entry has been removed, so nothing reads a
                // disposed view through View in between.
                view.Dispose();
            }
            Document = null;

            // Each null assignment removes this page's entry from one list, and later pages'
            // entries shift down by one. A list with no entry at CurrentPage is left unchanged.
            Workspace = null;
            WorkspacePanelObject = null;
            PreviewPanelObject = null;
            TextEditor = null;
            HorizontalRuler = null;
            VerticalRuler = null;
            OriginRuler = null;
            HScrollObject = null;
            VScrollObject = null;
            ContainerAll = null;
            Splitter = null;
            LayoutPane = null;
            // Each property works on a list of its own, so the order of these removals among
            // themselves does not change the result.
            SpreadMain = null;
            SpreadTemp = null;
            SpreadFormula = null;
            SpreadForPrint = null;
            SheetForFormula = null;
            ToolBackground = null;
            ToolTable = null;
            ToolBackgroundExpert = null;
            ToolComboBoxZoom = null;
            ToolBackgroundZoomPanel = null;
            ToolBackgroundZoomNormal = null;
            ToolBackgroundZoomAll = null;
            ToolBackgroundAdjustOffset = null;
            ToolBackgroundAdjustAngle = null;
            ToolBackgroundRotateCW = null;
            ToolBackgroundRotateCCW = null;
            ToolBackgroundRotateFlip = null;
            ToolViewRuler = null;
            ToolViewGrid = null;
            toolStripObjectFieldInfo = null;
            toolStripObjectSelectObject = null;
            toolStripEditUndo = null;
            toolStripEditRedo = null;
            toolStripEditDelete = null;
            toolStripEditPaste = null;
            toolStripEditCut = null;
            toolStripEditCopy = null;
            ToolTableNew = null;
            ToolTableOpen = null;
            ToolTableSave = null;
            ToolTableAutoSize = null;
            ToolTableSize = null;
            ToolTableZoom = null;
            ToolTableZoomPanel = null;
            ToolTableDock = null;
        }

        /// <summary>
        /// Removes every page: tabs, controls, views and documents. The counters go back so that
        /// the next procNewTab makes page 0, titled 新規書類1.
        /// </summary>
        private void RemoveAllPages()
        {
            m_bTabInserting = true;
            // The walk goes from the last tab down, so each removal at index i leaves the indices
            // of the tabs still to be removed unchanged. SetPageItem's removals then always hit
            // the last entry of each list.
            for (int i = tabControl.TabPages.Count - 1; i >= 0; i--)
            {
                // CurrentPage must point at the tab being removed, because RemovePageEntries
                // clears entries at CurrentPage.
                CurrentPage = i;
                // The tab is read before RemoveAt, because afterwards index i no longer refers to
                // it and it still has to be disposed.
                Crownwood.Magic.Controls.TabPage page = tabControl.TabPages[i];
                RemovePageEntries();
                tabControl.TabPages.RemoveAt(i);
                page.Dispose();
            }
            // With all tabs gone, selection events may move CurrentPage again, and the counters
            // are set right after.
            m_bTabInserting = false;
            CurrentPage = 0;
            // The field is written directly, not through PageCount. The setter's only extra step
            // clears the guard, which was already cleared above. With no tabs at all, the loop
            // does not run and the counters are still reset.
            m_nPageCount = 0;
            InsertPos = -1;
        }

        #endregion
    }
}
