/*! @file MainFrame.cs
 *  @brief ユーザインタフェースのメインPROG
 */

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.Objects;
using Evsavo.MainClasses;

namespace Evsavo
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// Creates one document tab, with its workspace, rulers, toolbars and spreadsheets, and
        /// inserts it into tabControl. It returns -1 when creation is refused, and InsertPos is
        /// then reset to -1. Otherwise it returns iCurrent + iOffset, the index the previously
        /// current tab has after the insert, not the index of the new tab.
        /// </summary>
        public int procNewTab(bool bSelectAfterCreate = true, bool bKeepInsertPos = false, bool bCheckLimit = true)
        {
            //タブ数がいっぱいであれ防御
            if (PageCount >= 20)
            {
                // The 20-tab cap applies only when bCheckLimit is true. With bCheckLimit false,
                // creation carries on past 20 tabs and shows no message.
                if (bCheckLimit)
                {
                    MessageBox.Show("タブの作成は最大２０個までとなります。", Application.ProductName,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    //出力位置を戻し
                    InsertPos = -1;
                    // On this path InsertPos is cleared even when bKeepInsertPos is true, because
                    // that flag only matters once creation goes ahead. PageCount is not touched,
                    // so the next call sees the same count. The return happens before any control
                    // is created, so a refused call leaves the form as it was apart from
                    // InsertPos.
                    return -1;
                }
            }
            //一定数以上作らせない
            if (PageCount >= 10)
            {
                // From 10 to 19 tabs the user is asked to confirm. Cancel aborts the same way as
                // the hard cap. At 20 or more with bCheckLimit true the method has already
                // returned, so this question is reached only below the cap.
                if (bCheckLimit && System.Windows.Forms.DialogResult.Cancel == MessageBox.Show("タブを多く作成した場合、ご利用のパソコンの環境によっては\r\n本ソフトウェアの動作が不安定となる可能性があります。\r\n新規タブの追加を実行しますか？",
                            Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Information))
                {
                    //出力位置を戻し
                    InsertPos = -1;
                    // Only Cancel aborts and OK falls through to creation. When bCheckLimit is
                    // false the question is never shown, so a caller that passes false can add
                    // tabs at any count without a prompt. A refused call here ends like the hard
                    // cap: InsertPos is cleared whatever bKeepInsertPos says, PageCount stays as
                    // it was, and no control has been built yet.
                    return -1;
                }
            }

            // CurrentPage is overwritten a few lines below, so the tab that was current before the
            // call is saved first. The restore in the no-select branch and the return value are
            // both built from this saved index plus iOffset. If CurrentPage were read again later,
            // it would already hold the new tab's index.
            int iCurrent = CurrentPage;
            // Finds how far the previously current tab shifts once the new tab is inserted at
            // CurrentPage. If the current tab lies before the insert point it keeps its index, so
            // the offset is 0. Otherwise it moves right by one. Example: current 2 and InsertPos 5
            // give offset 0; current 3 and InsertPos 1 give offset 1. With InsertPos -1 the
            // comparison is false and the offset is 1, because the new tab goes in at index 0.
            int iOffset = iCurrent < InsertPos ? 0 : 1;
            // CurrentPage becomes the index of the new tab. Later steps depend on this: the
            // insert, the title duplicate check and Document.SheetName.
            if (InsertPos >= 0)
            {
                // InsertPos is used as given. This method does not clamp it against the number of
                // tabs, so the caller must pass an index the tab control accepts for an insert.
                CurrentPage = InsertPos;
                // InsertPos is used up by this call unless the caller asks to keep it, so a kept
                // value is used again as the insert point on the next call.
                if (!bKeepInsertPos)
                {
                    // After the reset, a later call that sets no new InsertPos takes the else
                    // branch and puts its tab at the front.
                    InsertPos = -1;
                }
            }
            else
            {
                // With no insert position requested, the new tab goes in at the front.
                CurrentPage = 0;
            }
            // Every control for the tab is created fresh on each call. The fields assigned below
            // are overwritten, so they always refer to the most recently created tab.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainFrame));
            // The page type comes from the Crownwood Magic controls. Its Title, not a Text
            // property, is what the duplicate-name loop below reads and writes. The page gets
            // ContainerAll near the end of setup and is only inserted into tabControl after every
            // layout has resumed.
            tabPage = new Crownwood.Magic.Controls.TabPage();

            /*
             *  CustomSplitConatiner : 左右分割コントロールを生成
             *  Splitter：分割バーを生成
             *  ContainerAll：２つのパネルコントロール
             */
            Splitter = new CollapsibleSplitter();
            // ContainerAll splits the tab into two halves. Panel1 receives the workspace grid and
            // Panel2 receives the table toolbar and the sheets. Splitter is a separate control: it
            // sits inside the grid in Panel1 and is tied to Panel2 only through ControlToHide.
            ContainerAll = new CustomSplitConatiner();

            ToolBackground = new CustomToolStrip();
            LayoutPane = new ItiTableLayoutPanel();
            // Every sheet control built in this method (SpreadMain, SpreadTemp, SpreadFormula,
            // SpreadForPrint) is given the same fpSpread_ZoomingByPinch method. A pinch on any of
            // them therefore goes through one handler on this form.
            SpreadMain = new ItiFpSpread(fpSpread_ZoomingByPinch);

            ToolTable = new CustomToolStrip();
            SpreadTemp = new ItiFpSpread(fpSpread_ZoomingByPinch);
            SpreadFormula = new ItiFpSpread(fpSpread_ZoomingByPinch);

            toolStripBackgroundFromScanner = new ItiToolStripButton();
            toolStripBackgroundFromFile = new ItiToolStripButton();
            ToolBackgroundExpert = new ItiToolStripButton();

            toolStripSeparator37 = new ToolStripSeparator();

            // ToolComboBoxZoom belongs to the workspace toolbar. ToolTableZoom, created further
            // down, is the matching combo box on the table toolbar. Each has its own trackbar and
            // its own set of event handlers.
            ToolComboBoxZoom = new ItiToolStripComboBox();
            ToolBackgroundZoomPanel = new PropSheet.ItiToolStripBackgroundPanel();
            ToolBackgroundZoomNormal = new PropSheet.ItiToolStripRibbonButton();
            ToolBackgroundZoomAll = new PropSheet.ItiToolStripRibbonButton();
            ToolBackgroundAdjustOffset = new PropSheet.ItiToolStripRibbonButton();
            ToolBackgroundAdjustAngle = new ItiToolStripButton();
            ToolBackgroundRotateCW = new PropSheet.ItiToolStripRibbonButton();
            ToolBackgroundRotateCCW = new ItiToolStripButton();
            ToolBackgroundRotateFlip = new ItiToolStripButton();

            toolStripSeparator36 = new ToolStripSeparator();
            ToolViewRuler = new PropSheet.ItiToolStripRibbonButton();
            ToolViewGrid = new PropSheet.ItiToolStripRibbonButton();
            toolStripObjectFieldInfo = new PropSheet.ItiToolStripRibbonButton();
            toolStripObjectSelectObject = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditUndo = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditRedo = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditDelete = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditPaste = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditCut = new PropSheet.ItiToolStripRibbonButton();
            toolStripEditCopy = new PropSheet.ItiToolStripRibbonButton();
            toolStripSeparator38 = new ToolStripSeparator();

            // The scrollbars must be created before WorkspacePanelObject and Workspace, because
            // both constructors take them as arguments. If these lines were moved below those
            // constructors, they would receive whatever the fields held before: the previous tab's
            // scrollbars, or null on the first call.
            HScrollObject = new ItiHScrollBar();
            VScrollObject = new ItiVScrollBar();
            WorkspacePanelObject = new ParentPanel(HScrollObject, VScrollObject);
            PreviewPanelObject = new Panel();
            previewBox = new PictureBox();
            TextEditor = new ItiEditBox();

            SpreadForPrint = new ItiFpSpread(fpSpread_ZoomingByPinch);

            // SheetForFormula is the only sheet that SpreadFormula is given further down. It is
            // reset, named and sized before that AddRange.
            SheetForFormula = new FarPoint.Win.Spread.SheetView();
            // Workspace receives this tab's two scrollbars together with the ZoomingByPinch and
            // GetDocumentMFZoom methods. It is bound to this tab's scrollbars from construction
            // and is not rebound later in this method.
            Workspace = new Background(HScrollObject, VScrollObject, ZoomingByPinch, GetDocumentMFZoom);
            HorizontalRuler = new ItiPictureBox();
            VerticalRuler = new ItiPictureBox();
            OriginRuler = new ItiPictureBox();

            // ToolTableAutoSize is a plain ItiToolStripButton that draws its own image. The other
            // table buttons are ribbon buttons, and their pictures are assigned to a ribbonButton
            // member rather than to the item.
            ToolTableNew = new PropSheet.ItiToolStripRibbonButton();
            ToolTableOpen = new PropSheet.ItiToolStripRibbonButton();
            ToolTableSave = new PropSheet.ItiToolStripRibbonButton();
            ToolTableAutoSize = new ItiToolStripButton();
            ToolTableSize = new PropSheet.ItiToolStripRibbonButton();
            toolStripSeparator40 = new ToolStripSeparator();
            ToolTableZoom = new ItiToolStripComboBox();
            ToolTableZoomPanel = new PropSheet.ItiToolStripTablePanel();
            ToolTableDock = new PropSheet.ItiToolStripRibbonButton();

            ((System.ComponentModel.ISupportInitialize)ContainerAll).BeginInit();
            // Layout is suspended and initialization begun on every container before any property
            // is set, so one layout pass runs at the end instead of one per assignment. Each call
            // here has a matching ResumeLayout or EndInit after procInitTab; an unmatched call
            // leaves that control without layout.
            ContainerAll.Panel1.SuspendLayout();
            ContainerAll.Panel2.SuspendLayout();
            ContainerAll.SuspendLayout();
            ToolBackground.SuspendLayout();
            this.LayoutPane.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SpreadMain).BeginInit();
            ToolTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SpreadTemp).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SpreadFormula).BeginInit();
            WorkspacePanelObject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)SpreadForPrint).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Workspace).BeginInit();
            ((System.ComponentModel.ISupportInitialize)HorizontalRuler).BeginInit();
            ((System.ComponentModel.ISupportInitialize)VerticalRuler).BeginInit();
            ((System.ComponentModel.ISupportInitialize)OriginRuler).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SheetForFormula).BeginInit();

            #region スプリッターの初期化

            Splitter.AnimationDelay = 20;
            Splitter.AnimationStep = 20;
            Splitter.BorderStyle3D = Border3DStyle.Flat;
            // The splitter collapses and expands Panel2, the spreadsheet side, not the workspace
            // side.
            Splitter.ControlToHide = ContainerAll.Panel2;
            // The splitter is docked to the right edge of its grid cell. The cell is in column 3,
            // which spans all four rows, so the splitter runs the full height of the workspace
            // side.
            Splitter.Width = 30;
            Splitter.Dock = DockStyle.Right;
            Splitter.ExpandParentForm = false;
            Splitter.IsPropertySpliter = false;
            Splitter.Name = "horzSpliter";
            Splitter.TabIndex = 3;
            Splitter.TabStop = false;
            Splitter.UseAnimations = false;
            Splitter.VisualStyle = VisualStyles.XP;
            Splitter.Margin = new System.Windows.Forms.Padding(0);
            Splitter.Padding = new System.Windows.Forms.Padding(0);

            // add the function
            Splitter.Click += new System.EventHandler(this.horzSpliter_Click);

            #endregion スプリッターの初期化

            #region 左右分割コントロールの初期化

            // ContainerAll and both of its panels use ControlDark. Any area not covered by a child
            // control therefore shows in the same dark grey on either side of the split.
            ContainerAll.BackColor = System.Drawing.SystemColors.ControlDark;
            ContainerAll.Dock = System.Windows.Forms.DockStyle.Fill;
            ContainerAll.Name = "ContainerAll";

            // panel1
            //
            ContainerAll.Panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            // Panel1 holds the whole workspace grid (toolbar, rulers, scrollbars, workspace);
            // Panel2 holds the table toolbar and the spreadsheets.
            ContainerAll.Panel1.Controls.Add(LayoutPane);
            // "table only" puts the splitter at 18 (UpdateToolStrip) and is shown checked only
            // while the splitter is at or below this size.
            ContainerAll.Panel1MinSize = 18;

            // panel2
            //
            ContainerAll.Panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            // The order of these Adds matters for docking. WinForms docks the controls later in
            // the collection first. ToolTable is a ToolStrip and so docks to the top by default,
            // which means it takes its strip before SpreadMain, added first and set to Fill, takes
            // the remaining space. SpreadTemp is also Fill but starts hidden, so it takes no space
            // until it is shown.
            ContainerAll.Panel2.Controls.Add(SpreadMain);

            SpreadMain.Dock = System.Windows.Forms.DockStyle.Fill;
            ContainerAll.Panel2.Controls.Add(ToolTable);
            ContainerAll.Panel2.Controls.Add(SpreadTemp);
            ContainerAll.Panel2.Controls.Add(SpreadFormula);
            // Panel2.SizeChanged is wired before the layout resumes, so ResizeSplitContainer can
            // run during the resume and the SplitterDistance assignment further down.
            ContainerAll.SplitterWidth = 3;
            // ResizeSplitContainer runs on every size change of Panel2. That includes the
            // SplitterDistance set near the end of this method and any later drag or collapse of
            // the split.
            ContainerAll.Panel2.SizeChanged += ResizeSplitContainer;
            ContainerAll.TabIndex = 3;

            #endregion 左右分割コントロールの初期化

            #region ユーザフレーム背景の初期化

            this.ToolBackground.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolBackground.ImageScalingSize = new System.Drawing.Size(32, 32);
            // The items are added to the strip before their properties are set below. This works
            // because the blocks further down configure the same objects in place. The AddRange
            // order alone fixes the left-to-right order on the toolbar; the order of the
            // configuration blocks has no effect on it.
            this.ToolBackground.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.toolStripObjectSelectObject,
                this.toolStripEditCopy,
                this.toolStripEditCut,
                this.toolStripEditPaste,
                this.toolStripEditDelete,
                this.toolStripEditUndo,
                this.toolStripEditRedo,
                this.toolStripSeparator37,
                this.ToolComboBoxZoom,
                this.ToolBackgroundZoomPanel,
                this.ToolBackgroundZoomNormal,
                this.ToolBackgroundZoomAll,
                this.toolStripSeparator38,
                this.ToolBackgroundAdjustOffset,
                this.ToolBackgroundRotateCW,
                this.toolStripSeparator36,
                this.ToolViewRuler,
                this.ToolViewGrid,

                // フィールド情報ボタン
                this.toolStripObjectFieldInfo
            });
            // With ImageScalingSize 32×32, images of items that keep the default ImageScaling are
            // drawn at that size. The strip is placed in the grid's top row, which sizes itself to
            // the strip's height.
            this.ToolBackground.Location = new System.Drawing.Point(0, 0);
            this.ToolBackground.Name = "ToolBackground";
            this.ToolBackground.Size = new System.Drawing.Size(440, 40);
            this.ToolBackground.TabIndex = 0;
            this.ToolBackground.Text = "toolStrip2";
            this.ToolBackground.BackColor = Color.White;
            // ToolBackground_SizeChanged runs on every change of the toolbar's size. The overflow
            // button is the standard ToolStrip chevron that appears once the items no longer fit,
            // and its click goes to ToolBackgroundOverflowButton_Click.
            this.ToolBackground.SizeChanged += new System.EventHandler(this.ToolBackground_SizeChanged);
            this.ToolBackground.OverflowButton.Click += new EventHandler(this.ToolBackgroundOverflowButton_Click);

            #endregion ユーザフレーム背景の初期化

            #region 表データ編集用ツールバーの初期化

            this.ToolTable.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolTable.ImageScalingSize = new System.Drawing.Size(32, 32);
            // ToolTableDock is listed last, but its Right alignment further down moves it to the
            // far right edge whatever its position in this list. Every other item is laid out from
            // the left in the order given here.
            this.ToolTable.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.ToolTableNew,
                this.ToolTableOpen,
                this.ToolTableSave,
                this.ToolTableSize,
                this.toolStripSeparator40,
                this.ToolTableZoom,
                this.ToolTableZoomPanel,
                this.ToolTableDock
            });
            this.ToolTable.Location = new System.Drawing.Point(0, 0);
            this.ToolTable.Name = "ToolTable";
            // 129×40 is only a starting size. ToolTable docks to the top of Panel2, so its width
            // follows the panel, and each change reaches ToolTable_SizeChanged.
            this.ToolTable.Size = new System.Drawing.Size(129, 40);
            this.ToolTable.TabIndex = 1;
            this.ToolTable.Text = "toolStrip3";
            this.ToolTable.BackColor = Color.White;
            this.ToolTable.SizeChanged += new System.EventHandler(this.ToolTable_SizeChanged);

            #region ボタン

            // 新規作成ボタン
            this.ToolTableNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // With DisplayStyle None, the ToolStrip item draws neither image nor text of its own,
            // so the pictures go to ribbonButton. A separate ImageDisabled picture is shown while
            // the button is disabled. The other ribbon buttons in this method follow the same
            // pattern.
            this.ToolTableNew.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripTableNew_Image;
            this.ToolTableNew.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripTableNew_ImageD;
            this.ToolTableNew.Name = "ToolTableNew";
            this.ToolTableNew.Size = new System.Drawing.Size(24, 24);
            // The top padding of 6 is used on every button of ToolTable, so the 24-pixel buttons
            // line up with each other inside the 40-pixel strip.
            this.ToolTableNew.Padding = new Padding(0, 6, 0, 0);
            this.ToolTableNew.ToolTipText = "新規に表データを作成します。";
            // The table buttons call toolStripTable… handlers directly. The workspace buttons
            // further down are mostly wired to menu… handlers instead.
            this.ToolTableNew.Click += new System.EventHandler(toolStripTableNew_Click);

            // 開くボタン
            this.ToolTableOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.ToolTableOpen.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripTableOpen_Image;
            this.ToolTableOpen.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripTableOpen_ImageD;
            this.ToolTableOpen.Name = "ToolTableOpen";
            this.ToolTableOpen.Size = new System.Drawing.Size(24, 24);
            this.ToolTableOpen.Padding = new Padding(0, 6, 0, 0);
            this.ToolTableOpen.ToolTipText = "表データをファイルから読み込みます｡";
            this.ToolTableOpen.Click += new System.EventHandler(toolStripTableOpen_Click);

            // 保存ボタン
            this.ToolTableSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.ToolTableSave.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripTableSave_Image;
            this.ToolTableSave.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripTableSave_ImageD;
            this.ToolTableSave.Name = "ToolTableSave";
            this.ToolTableSave.Size = new System.Drawing.Size(24, 24);
            this.ToolTableSave.Padding = new Padding(0, 6, 0, 0);
            this.ToolTableSave.ToolTipText = "作業中の表データを新しい名前で保存します。";
            this.ToolTableSave.Click += new System.EventHandler(toolStripTableSave_Click);

            // セルサイズ自動調整
            this.ToolTableAutoSize.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.ToolTableAutoSize.Image = global::Evsavo.Properties.Resources.toolStripTableAutoSize_Image;
            // Magenta pixels in this image are drawn transparent. ImageScaling None keeps the
            // image at its own size instead of scaling it to the strip's 32×32 ImageScalingSize.
            this.ToolTableAutoSize.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolTableAutoSize.ImageScaling = ToolStripItemImageScaling.None;
            this.ToolTableAutoSize.Name = "ToolTableAutoSize";
            this.ToolTableAutoSize.Size = new System.Drawing.Size(24, 24);
            this.ToolTableAutoSize.Padding = new Padding(0, 6, 0, 0);
            this.ToolTableAutoSize.Text = "セルサイズの自動調整";
            this.ToolTableAutoSize.ToolTipText = "セルのサイズを自動調整します｡";
            this.ToolTableAutoSize.Click += new System.EventHandler(this.toolStripTableAutoSize_Click);

            // 表の行・列サイズ調整ボタン
            this.ToolTableSize.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.ToolTableSize.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripTableSize_Image;
            this.ToolTableSize.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripTableSize_ImageD;
            this.ToolTableSize.Name = "ToolTableSize";
            this.ToolTableSize.Size = new System.Drawing.Size(24, 24);
            this.ToolTableSize.Padding = new Padding(0, 6, 0, 0);
            this.ToolTableSize.ToolTipText = "セルのサイズを手動調整します｡";
            this.ToolTableSize.Click += new System.EventHandler(this.toolStripTableSize_Click);
            #endregion ボタン

            #region ドロップダウンメニュー

            #region スキャナからの読み込み

            // 背景画像をスキャナーから読み込む。
            this.toolStripBackgroundFromScanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // DisplayStyle Image makes this item draw the Image assigned on it. The ribbon buttons
            // instead leave the item blank and draw through ribbonButton.
            this.toolStripBackgroundFromScanner.Image = global::Evsavo.Properties.Resources.toolStripBackgroundFromScanner_Image;
            this.toolStripBackgroundFromScanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBackgroundFromScanner.Name = "toolStripBackgroundFromScanner";
            this.toolStripBackgroundFromScanner.Size = new System.Drawing.Size(32, 32);
            this.toolStripBackgroundFromScanner.Text = "スキャナからの読み込み";
            this.toolStripBackgroundFromScanner.ToolTipText = "背景画像をスキャナーから読み込みます｡";
            this.toolStripBackgroundFromScanner.Click += new System.EventHandler(this.toolStripBackgroundFromScanner_Click);

            #endregion スキャナからの読み込み

            #endregion ドロップダウンメニュー

            // 表拡大縮小
            this.toolStripSeparator40.Name = "toolStripSeparator40";
            this.toolStripSeparator40.Size = new System.Drawing.Size(6, 31);

            this.ToolTableZoom.Name = "ToolTableZoom";
            this.ToolTableZoom.Size = new System.Drawing.Size(30, 31);
            this.ToolTableZoom.Text = "表データ拡大縮小";
            this.ToolTableZoom.ToolTipText = "表データの拡大縮小を変更します。";
            this.ToolTableZoom.FlatStyle = FlatStyle.Standard;
            // Picking from the list, gaining focus, losing focus and key presses each go to their
            // own table-zoom handler. The workspace zoom combo further down is wired the same way
            // to its own four handlers.
            this.ToolTableZoom.SelectedIndexChanged += new EventHandler(toolStripComboBoxTableZoom_SelectedIndexChanged);
            this.ToolTableZoom.GotFocus += new EventHandler(toolStripComboBoxTableZoom_GotFocus);
            this.ToolTableZoom.LostFocus += new EventHandler(toolStripComboBoxTableZoom_LostFocus);
            this.ToolTableZoom.KeyDown += new KeyEventHandler(toolStripComboBoxTableZoom_KeyDown);

            // The trackbar range is taken from the first and last entries of the zoom table. This
            // treats the table as non-empty and ordered from smallest to largest.
            ToolTableTrackerBar.BarControl.MinValue = ItiTableView.m_nlistZoomTable[0];
            ToolTableTrackerBar.BarControl.MaxValue = ItiTableView.m_nlistZoomTable[ItiTableView.m_nlistZoomTable.Length - 1];
            // Moving the table trackbar reports through ToolTableTrackerBar_ValueChanged. The
            // zoom-out and zoom-in buttons next to it have separate click handlers.
            ToolTableTrackerBar.BarControl.ValueChanged += new global::Evsavo.Extension.ItiTrackBar.ValueChangedEventHandler(ToolTableTrackerBar_ValueChanged);

            ToolTableZoomOut.Click += new EventHandler(ToolTableZoomOut_Click);
            ToolTableZoomIn.Click += new EventHandler(ToolTableZoomIn_Click);

            // 表データ格納場所を開く
            this.ToolTableDock.Alignment = ToolStripItemAlignment.Right;
            // On a ToolStrip, right-aligned items are laid out from the right edge, so the dock
            // button stays at the far end as the strip's width changes.
            this.ToolTableDock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.ToolTableDock.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripTableDock_Image;
            this.ToolTableDock.Name = "ToolTableDock";
            this.ToolTableDock.Size = new System.Drawing.Size(24, 24);
            // Unlike the other table buttons, this one gets no ImageDisabled picture and no
            // tooltip here. Only its normal image and the click handler are set.
            this.ToolTableDock.Padding = new Padding(0, 6, 0, 0);
            // イベントの追加
            this.ToolTableDock.Click += new System.EventHandler(toolStripTableDock_Click);

            #endregion 表データ編集用ツールバーの初期化

            #region 背景編集用ツールバーの初期化

            #region ボタン

            #region ファイルから読み込むボタン

            // 背景画像を描画ファイルから読み込む。
            this.toolStripBackgroundFromFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // This button uses DisplayStyle Image, so it draws its own Image. Magenta pixels in
            // the image are drawn transparent. Its click handler is menuBackgroundFromFile_Click.
            this.toolStripBackgroundFromFile.Image = global::Evsavo.Properties.Resources.toolStripBackgroundFromFile_Image;
            this.toolStripBackgroundFromFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBackgroundFromFile.Name = "toolStripBackgroundFromFile";
            this.toolStripBackgroundFromFile.Size = new System.Drawing.Size(28, 28);
            this.toolStripBackgroundFromFile.Text = "背景画像の読み込み";
            this.toolStripBackgroundFromFile.ToolTipText = "背景画像をファイルから読み込みます｡";
            this.toolStripBackgroundFromFile.Click += new System.EventHandler(this.menuBackgroundFromFile_Click);

            #endregion ファイルから読み込むボタン

            #region 名前を付けて保存ボタン

            // 名前を付けて保存ボタン
            this.ToolBackgroundExpert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBackgroundExpert.Image = global::Evsavo.Properties.Resources.toolStripBackgroundExpert_Image;
            this.ToolBackgroundExpert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBackgroundExpert.Name = "ToolBackgroundExpert";
            this.ToolBackgroundExpert.Size = new System.Drawing.Size(28, 28);
            this.ToolBackgroundExpert.Text = "背景画像の保存";
            this.ToolBackgroundExpert.ToolTipText = "作業中の背景画像を新しい名前で保存します。";
            // The size set in this block is replaced by the later assignment in the separator
            // region, so only the other properties set here stay in effect.
            this.ToolBackgroundExpert.Click += new System.EventHandler(this.menuBackgroundExpert_Click);

            #endregion 名前を付けて保存ボタン

            #endregion ボタン

            // 背景拡大縮小用スライダー エリア
            this.toolStripSeparator37.Name = "toolStripSeparator37";
            this.toolStripSeparator37.Size = new System.Drawing.Size(6, 31);

            this.ToolComboBoxZoom.Name = "ToolComboBoxZoom";
            this.ToolComboBoxZoom.Text = "背景画像拡大縮小";
            this.ToolComboBoxZoom.ToolTipText = "背景画像の拡大縮小を変更します。";
            this.ToolComboBoxZoom.FlatStyle = FlatStyle.Standard;
            this.ToolComboBoxZoom.SelectedIndexChanged += new EventHandler(toolStripComboBoxZoom_SelectedIndexChanged);
            this.ToolComboBoxZoom.GotFocus += new EventHandler(toolStripComboBoxZoom_GotFocus);
            this.ToolComboBoxZoom.LostFocus += new EventHandler(toolStripComboBoxZoom_LostFocus);
            this.ToolComboBoxZoom.KeyDown += new KeyEventHandler(toolStripComboBoxZoom_KeyDown);
            // The size is set last in this block. At 55 pixels this combo box is wider than the
            // 30-pixel table zoom combo.
            this.ToolComboBoxZoom.Size = new System.Drawing.Size(55, 31);

            // Same rule as the table zoom: the range comes from the ends of m_nlistZoom, which
            // must be non-empty and ascending.
            ToolBackgroundTrackerBar.BarControl.MinValue = ItiObjectView.m_nlistZoom[0];
            ToolBackgroundTrackerBar.BarControl.MaxValue = ItiObjectView.m_nlistZoom[ItiObjectView.m_nlistZoom.Length - 1];
            // Moving the workspace trackbar reports through ToolBackgroundTrackerBar_ValueChanged.
            // Its zoom-in and zoom-out buttons are wired next, each to its own click handler.
            ToolBackgroundTrackerBar.BarControl.ValueChanged += new global::Evsavo.Extension.ItiTrackBar.ValueChangedEventHandler(ToolBackgroundTrackerBar_ValueChanged);

            ToolBackgroundZoomIn.Click += new EventHandler(this.toolStripBackgroundZoomIn_Click);

            // 背景拡大縮小エリア
            this.ToolBackgroundZoomPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // DisplayStyle None means the base item draws no image or text. The panel sits between
            // the zoom combo and the 100% button in the workspace toolbar's item list.
            this.ToolBackgroundZoomPanel.Name = "ToolBackgroundZoomPanel";
            this.ToolBackgroundZoomPanel.Size = new System.Drawing.Size(32, 32);

            ToolBackgroundZoomOut.Click += new EventHandler(this.toolStripBackgroundZoomOut_Click);
            // 背景標準表示
            this.ToolBackgroundZoomNormal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            // ZoomNormal and ZoomAll use DisplayStyle Image, unlike most ribbon buttons here.
            // Their pictures are still given to ribbonButton, and the host item gets no Image of
            // its own in this method.
            this.ToolBackgroundZoomNormal.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripBackgroundZoomNormal_Image;
            this.ToolBackgroundZoomNormal.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripBackgroundZoomNormal_ImageD;
            this.ToolBackgroundZoomNormal.Name = "ToolBackgroundZoomNormal";
            this.ToolBackgroundZoomNormal.Size = new System.Drawing.Size(32, 32);
            this.ToolBackgroundZoomNormal.ToolTipText = "背景画像を１００％表示します。";
            // イベントの追加
            this.ToolBackgroundZoomNormal.Click += new System.EventHandler(this.toolStripBackgroundZoomNormal_Click);

            // 背景全体表示
            this.ToolBackgroundZoomAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBackgroundZoomAll.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripBackgroundZoomAll_Image;
            this.ToolBackgroundZoomAll.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripBackgroundZoomAll_ImageD;
            this.ToolBackgroundZoomAll.Name = "ToolBackgroundZoomAll";
            this.ToolBackgroundZoomAll.Size = new System.Drawing.Size(32, 32);
            this.ToolBackgroundZoomAll.ToolTipText = "ウィンドウに合わせて背景画像を全体表示します。";
            // イベントの追加
            this.ToolBackgroundZoomAll.Click += new System.EventHandler(this.toolStripBackgroundZoomAll_Click);

            // オフセット調整
            this.ToolBackgroundAdjustOffset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // Only a normal image is set for this button; there is no disabled image.
            this.ToolBackgroundAdjustOffset.ribbonButton.Image = global::Evsavo.Properties.Resources.toolstripBackgroundAdjustOffset_Image;
            this.ToolBackgroundAdjustOffset.Name = "ToolBackgroundAdjustOffset";
            this.ToolBackgroundAdjustOffset.Size = new System.Drawing.Size(32, 32);
            this.ToolBackgroundAdjustOffset.ToolTipText = "背景画像の位置調整する";
            // This button is in the toolbar's item list but starts hidden; its click handler is
            // wired anyway.
            this.ToolBackgroundAdjustOffset.Visible = false;
            this.ToolBackgroundAdjustOffset.Click += new System.EventHandler(this.menuBackgroundAdjustOffset_Click);

            // 背景画像を手動で傾き補正する
            this.ToolBackgroundAdjustAngle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolBackgroundAdjustAngle.Image = global::Evsavo.Properties.Resources.toolStripBackgroundAdjustAngle_Image;
            this.ToolBackgroundAdjustAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ToolBackgroundAdjustAngle.Name = "ToolBackgroundExpert";
            this.ToolBackgroundAdjustAngle.Size = new System.Drawing.Size(28, 28);
            this.ToolBackgroundAdjustAngle.Text = "傾き補正";
            this.ToolBackgroundAdjustAngle.ToolTipText = "傾き角度45度以内の範囲で､背景画像の傾きを手動補正します｡";
            // イベントの追加
            this.ToolBackgroundAdjustAngle.Click += new System.EventHandler(this.menuBackgroundAdjustAngle_Click);

            // 右90度回転
            this.ToolBackgroundRotateCW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // Rotating right by 90 degrees is handled by menuBackgroundRotateCW_Click. This is the
            // only rotate button in the workspace toolbar's item list.
            this.ToolBackgroundRotateCW.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripBackgroundRotateCW_Image;
            this.ToolBackgroundRotateCW.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripBackgroundRotateCW_ImageD;
            this.ToolBackgroundRotateCW.Name = "ToolBackgroundRotateCW";
            this.ToolBackgroundRotateCW.Size = new System.Drawing.Size(32, 32);
            this.ToolBackgroundRotateCW.ToolTipText = "背景画像を右90ﾟ回転させます。";
            this.ToolBackgroundRotateCW.Click += new System.EventHandler(this.menuBackgroundRotateCW_Click);

            // 定規表示
            this.ToolViewRuler.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // The ruler and grid buttons call menuViewRuler_Click and menuViewGrid_Click. Each
            // click toggles display, as their tooltips state.
            this.ToolViewRuler.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripViewRuler_Image;
            this.ToolViewRuler.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripViewRuler_ImageD;
            this.ToolViewRuler.Name = "ToolViewRuler";
            this.ToolViewRuler.Size = new System.Drawing.Size(32, 32);
            this.ToolViewRuler.ToolTipText = "定規の表示/非表示を切り替えます。";
            // イベントの追加
            this.ToolViewRuler.Click += new System.EventHandler(this.menuViewRuler_Click);

            // グリッド表示／非表示
            this.ToolViewGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.ToolViewGrid.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripViewGrid_Image;
            this.ToolViewGrid.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripViewGrid_ImageD;
            this.ToolViewGrid.Name = "ToolViewGrid";
            this.ToolViewGrid.Size = new System.Drawing.Size(32, 32);
            this.ToolViewGrid.ToolTipText = "グリッドの 表示/非表示を切り替えます。";
            // イベントの追加
            this.ToolViewGrid.Click += new System.EventHandler(this.menuViewGrid_Click);

            // 任意フィールド情報ボタン
            this.toolStripObjectFieldInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // The field-info button is last in the workspace toolbar and gets both a normal and a
            // disabled picture.
            this.toolStripObjectFieldInfo.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripObjectFieldInfo_Image;
            this.toolStripObjectFieldInfo.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripObjectFieldInfo_ImageD;
            this.toolStripObjectFieldInfo.Name = "toolStripObjectFieldInfo";
            this.toolStripObjectFieldInfo.Size = new System.Drawing.Size(32, 32);
            this.toolStripObjectFieldInfo.ToolTipText = "フィールド情報の表示/非表示を切り替えます。";

            // イベントの追加
            this.toolStripObjectFieldInfo.Click += new System.EventHandler(this.toolStripObjectFieldInfo_Click);

            // オブジェクト選択
            this.toolStripObjectSelectObject.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // The select-object button is first in the toolbar. It gets only a normal picture, so
            // the same image is used whether or not it is enabled.
            this.toolStripObjectSelectObject.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripObjectSelectObject_Image;
            this.toolStripObjectSelectObject.Name = "toolStripObjectSelectObject";
            this.toolStripObjectSelectObject.Size = new System.Drawing.Size(32, 32);
            this.toolStripObjectSelectObject.ToolTipText = "複数のオブジェクトを選択します｡";
            // イベントの追加
            this.toolStripObjectSelectObject.Click += new System.EventHandler(this.toolStripObjectSelectObject_Click);

            // Undo
            this.toolStripEditUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            // The configuration blocks run undo, redo, delete, paste, cut, copy. The toolbar shows
            // them in the AddRange order instead: copy, cut, paste, delete, undo, redo. Each one
            // is wired to its menuEdit… click handler.
            this.toolStripEditUndo.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditUndo_Image;
            this.toolStripEditUndo.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditUndo_ImageD;
            this.toolStripEditUndo.Name = "toolStripEditUndo";
            this.toolStripEditUndo.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditUndo.ToolTipText = "直前に行った操作を元に戻します。";
            // イベントの追加
            this.toolStripEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);

            // Redo
            this.toolStripEditRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripEditRedo.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditRedo_Image;
            this.toolStripEditRedo.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditRedo_ImageD;
            this.toolStripEditRedo.Name = "toolStripEditRedo";
            this.toolStripEditRedo.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditRedo.ToolTipText = "「元に戻す」で戻した操作を再度実行します。";
            // イベントの追加
            this.toolStripEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);

            // 削除
            this.toolStripEditDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripEditDelete.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditDelete_Image;
            this.toolStripEditDelete.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditDelete_ImageD;
            this.toolStripEditDelete.Name = "toolStripEditDelete";
            this.toolStripEditDelete.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditDelete.ToolTipText = "選択したオブジェクトを削除します。";
            // イベントの追加
            this.toolStripEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);

            // 貼り付け
            this.toolStripEditPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripEditPaste.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditPaste_Image;
            this.toolStripEditPaste.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditPaste_ImageD;
            this.toolStripEditPaste.Name = "toolStripEditPaste";
            this.toolStripEditPaste.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditPaste.ToolTipText = "「切り取り」または「コピー」したオブジェクトを貼り付けます。";
            // イベントの追加
            this.toolStripEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);

            // 切り取り
            this.toolStripEditCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripEditCut.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditCut_Image;
            this.toolStripEditCut.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditCut_ImageD;
            this.toolStripEditCut.Name = "toolStripEditCut";
            this.toolStripEditCut.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditCut.ToolTipText = "選択したオブジェクトを切り取ります。";
            // イベントの追加
            this.toolStripEditCut.Click += new System.EventHandler(this.menuEditCut_Click);

            // コピー
            this.toolStripEditCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.None;
            this.toolStripEditCopy.ribbonButton.Image = global::Evsavo.Properties.Resources.toolStripEditCopy_Image;
            this.toolStripEditCopy.ribbonButton.ImageDisabled = global::Evsavo.Properties.Resources.toolStripEditCopy_ImageD;
            this.toolStripEditCopy.Name = "toolStripEditCopy";
            this.toolStripEditCopy.Size = new System.Drawing.Size(32, 32);
            this.toolStripEditCopy.ToolTipText = "選択したオブジェクトをコピーします。";
            // イベントの追加
            this.toolStripEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);

            #region セパレータ

            // 保存ボタンと左右反転ボタン
            this.ToolBackgroundExpert.Name = "ToolBackgroundExpert";
            // These assignments come after the earlier ones for ToolBackgroundExpert, so 23×23 is
            // the size that stays in effect.
            this.ToolBackgroundExpert.Size = new System.Drawing.Size(23, 23);

            this.ToolBackgroundRotateFlip.Name = "ToolBackgroundRotateFlip";
            this.ToolBackgroundRotateFlip.Size = new System.Drawing.Size(23, 23);
            #endregion セパレータ

            #endregion 背景編集用ツールバーの初期化

            #region オブジェクトレイアウト

            // 文字列編集ボックスの初期化
            this.TextEditor.AlignTextHorizon = ItiTextAlignment.left;
            // The editor starts disabled, invisible, 1×1 at the origin and in State HIDE. As a
            // disabled control it takes no input until those settings are changed.
            this.TextEditor.AlignTextVertical = ItiTextAlignment.left;
            this.TextEditor.BackColor = System.Drawing.SystemColors.Window;
            this.TextEditor.CaretSize = 2;
            this.TextEditor.CharDistance = 0F;
            this.TextEditor.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextEditor.DefaultFontSizeAutoLimit = false;
            this.TextEditor.DefaultFontSizeMax = 0;
            this.TextEditor.DefaultFontSizeMin = 0;
            this.TextEditor.Enabled = false;
            // The editor starts with Meiryo UI at 14.25 points, with font auto-size off, no
            // character spacing and a line spacing of 3.
            this.TextEditor.Font = new System.Drawing.Font("Meiryo UI", 14.25F);
            this.TextEditor.FontAutoSize = false;
            this.TextEditor.LineSpace = 3F;
            this.TextEditor.Location = new System.Drawing.Point(0, 0);
            this.TextEditor.Name = "TextEditor";
            this.TextEditor.NoWrap = false;
            this.TextEditor.Size = new System.Drawing.Size(1, 1);
            this.TextEditor.State = EDITOR_STATE.HIDE;
            this.TextEditor.TabIndex = 2;
            this.TextEditor.Vertical = false;
            this.TextEditor.Visible = false;

            // 印刷用スプレッド
            this.SpreadForPrint.AccessibleDescription = "";
            // SpreadForPrint is not docked, so it keeps this fixed position and size inside the
            // workspace panel. It stays hidden.
            this.SpreadForPrint.Location = new System.Drawing.Point(155, 38);
            this.SpreadForPrint.Name = "SpreadForPrint";
            this.SpreadForPrint.Size = new System.Drawing.Size(200, 100);
            this.SpreadForPrint.TabIndex = 1;
            this.SpreadForPrint.Visible = false;

            // Workspace starts at 1×1 and is not docked, and this method gives it no other size.
            // The FixedSingle border draws a one-pixel frame around it.
            this.Workspace.Location = new System.Drawing.Point(0, 0);
            this.Workspace.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Workspace.Margin = new System.Windows.Forms.Padding(0);
            this.Workspace.Name = "TextEditor";
            this.Workspace.Size = new System.Drawing.Size(1, 1);
            this.Workspace.TabIndex = 0;
            this.Workspace.TabStop = false;
            // All mouse and key input for the drawing area goes to the pictureBoxObjectView_…
            // handlers. PreviewKeyDown is raised before KeyDown, so its handler sees keys before
            // the control's normal key processing.
            this.Workspace.KeyUp += new KeyEventHandler(this.pictureBoxObjectView_KeyUp);
            this.Workspace.Paint += new PaintEventHandler(this.pictureBoxObjectView_Paint);
            this.Workspace.MouseDoubleClick += new MouseEventHandler(this.pictureBoxObjectView_DoubleClick);
            this.Workspace.MouseDown += new MouseEventHandler(this.pictureBoxObjectView_MouseDown);
            this.Workspace.MouseMove += new MouseEventHandler(this.pictureBoxObjectView_MouseMove);
            this.Workspace.MouseUp += new MouseEventHandler(this.pictureBoxObjectView_MouseUp);
            this.Workspace.MouseWheel += new MouseEventHandler(this.pictureBoxObjectView_MouseWheel);
            this.Workspace.PreviewKeyDown += new PreviewKeyDownEventHandler(this.pictureBoxObjectView_PreviewKeyDown);

            #endregion オブジェクトレイアウト

            #region オブジェクトプレビューパネルの初期化

            // previewBox fills PreviewPanelObject and stretches PreviewIcon_Image to fit, so its
            // 28×30 size gives way to the panel's size once docking applies. Clicks go to
            // previewBox_MouseClick.
            previewBox.Dock = DockStyle.Fill;
            previewBox.Image = global::Evsavo.Properties.Resources.PreviewIcon_Image;
            previewBox.Location = new System.Drawing.Point(0, 0);
            previewBox.Name = "previewBox";
            previewBox.Size = new System.Drawing.Size(28, 30);
            previewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            previewBox.TabIndex = 9;
            previewBox.TabStop = false;
            previewBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.previewBox_MouseClick);

            this.PreviewPanelObject.Controls.Add(previewBox);

            // オブジェクトプレビュー用パネル
            this.PreviewPanelObject.BackColor = System.Drawing.SystemColors.Control;
            // The preview panel fills its grid cell in column 2, row 3, the corner where the
            // vertical scrollbar column meets the horizontal scrollbar row.
            PreviewPanelObject.Dock = DockStyle.Fill;
            PreviewPanelObject.Margin = new Padding(0);
            PreviewPanelObject.Name = "PreviewPanelObject";
            this.PreviewPanelObject.TabIndex = 8;

            #endregion オブジェクトプレビューパネルの初期化

            #region レイアウトパネルの初期化

            this.LayoutPane.AutoSize = true;
            this.LayoutPane.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Four columns: column 0 for the vertical ruler and origin ruler, column 1 stretches
            // for the horizontal ruler and workspace, column 2 for the vertical scrollbar and
            // preview, column 3 for the splitter. Columns 0 and 2 start at zero width, so their
            // controls take no space until those widths are changed.
            this.LayoutPane.ColumnCount = 4;
            // Column 3 is fixed at 15 pixels for the splitter, and column 1 takes all remaining
            // width as a percent column.
            this.LayoutPane.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            this.LayoutPane.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutPane.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            this.LayoutPane.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15F));
            // Four rows: row 0 sizes to the toolbar, row 1 for the rulers, row 2 stretches for the
            // workspace, row 3 for the horizontal scrollbar. Rows 1 and 3 start at zero height,
            // like the side columns.
            this.LayoutPane.RowCount = 4;
            this.LayoutPane.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.LayoutPane.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.LayoutPane.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutPane.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            // Controls.Add takes the column first and then the row. For example, VerticalRuler at
            // (0, 2) is column 0, row 2, and VScrollObject at (2, 1) is column 2, row 1.
            this.LayoutPane.Controls.Add(ToolBackground, 0, 0);
            this.LayoutPane.Controls.Add(WorkspacePanelObject, 1, 2);
            this.LayoutPane.Controls.Add(HScrollObject, 0, 3);
            this.LayoutPane.Controls.Add(HorizontalRuler, 1, 1);
            this.LayoutPane.Controls.Add(VerticalRuler, 0, 2);
            this.LayoutPane.Controls.Add(OriginRuler, 0, 1);
            this.LayoutPane.Controls.Add(VScrollObject, 2, 1);
            this.LayoutPane.Controls.Add(PreviewPanelObject, 2, 3);
            this.LayoutPane.Controls.Add(Splitter, 3, 0);
            this.LayoutPane.Cursor = Cursors.Default;
            this.LayoutPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LayoutPane.Margin = new System.Windows.Forms.Padding(0);
            this.LayoutPane.Padding = new Padding(0);
            this.LayoutPane.Name = "LayoutPane";
            this.LayoutPane.TabIndex = 0;
            // tableLayoutPane_CellPaint is raised for each cell as the grid paints.
            this.LayoutPane.CellPaint += new TableLayoutCellPaintEventHandler(this.tableLayoutPane_CellPaint);

            // The splitter spans all four rows of column 3, so it runs the full height of the
            // pane.
            this.LayoutPane.SetRowSpan(Splitter, 4);

            // The toolbar spans columns 0 to 2, but not the splitter column.
            this.LayoutPane.SetColumnSpan(this.ToolBackground, 3);

            // The horizontal scrollbar covers the ruler column and the workspace column. Column 2
            // of that row is left for the preview panel.
            this.LayoutPane.SetColumnSpan(this.HScrollObject, 2);

            #endregion レイアウトパネルの初期化

            // 横Slider
            this.HScrollObject.Cursor = Cursors.Default;
            // The horizontal scrollbar fills its cell. Scroll events go to
            // hscrollObjectView_Scroll.
            HScrollObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HScrollObject.Name = "HScrollObject";
            this.HScrollObject.TabIndex = 1;
            this.HScrollObject.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hscrollObjectView_Scroll);
            this.HScrollObject.Visible = true;

            this.HorizontalRuler.BackColor = Color.White;
            this.HorizontalRuler.Cursor = System.Windows.Forms.Cursors.Default;
            this.HorizontalRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HorizontalRuler.Margin = new System.Windows.Forms.Padding(0);
            this.HorizontalRuler.Name = "HorizontalRuler";
            this.HorizontalRuler.TabIndex = 5;
            this.HorizontalRuler.TabStop = false;
            // Paint draws the horizontal ruler. Mouse press, move and release each reach their own
            // panelHRuler_… handler.
            this.HorizontalRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelHRuler_Paint);
            this.HorizontalRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseDown);
            this.HorizontalRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseMove);
            this.HorizontalRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelHRuler_MouseUp);

            this.VerticalRuler.BackColor = Color.White;
            this.VerticalRuler.Cursor = System.Windows.Forms.Cursors.Default;
            this.VerticalRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VerticalRuler.Margin = new System.Windows.Forms.Padding(0);
            this.VerticalRuler.Name = "VerticalRuler";
            this.VerticalRuler.TabIndex = 6;
            this.VerticalRuler.TabStop = false;
            // Paint draws the vertical ruler. Mouse press, move and release each reach their own
            // panelVRuler_… handler.
            this.VerticalRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVRuler_Paint);
            this.VerticalRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseDown);
            this.VerticalRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseMove);
            this.VerticalRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelVRuler_MouseUp);

            // 縦Slider
            this.VScrollObject.Cursor = System.Windows.Forms.Cursors.Default;
            VScrollObject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VScrollObject.Name = "VScrollObject";
            // The vertical scrollbar spans rows 1 and 2, next to the horizontal ruler and the
            // workspace.
            LayoutPane.SetRowSpan(VScrollObject, 2);
            this.VScrollObject.TabIndex = 2;
            // Scroll events from the vertical scrollbar go to vscrollObjectView_Scroll.
            this.VScrollObject.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vscrollObjectView_Scroll);

            // 原点の定規
            this.OriginRuler.BackColor = Color.White;
            this.OriginRuler.Cursor = System.Windows.Forms.Cursors.Default;
            this.OriginRuler.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OriginRuler.Margin = new System.Windows.Forms.Padding(0);
            this.OriginRuler.Name = "OriginRuler";
            this.OriginRuler.TabIndex = 7;
            this.OriginRuler.TabStop = false;
            this.OriginRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.panelOriginRuler_Paint);
            // The origin ruler also handles double-click, which the horizontal and vertical rulers
            // do not.
            this.OriginRuler.MouseDoubleClick += new MouseEventHandler(this.panelOriginRuler_MouseDoubleClick);
            this.OriginRuler.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseDown);
            this.OriginRuler.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseMove);
            this.OriginRuler.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelOriginRuler_MouseUp);

            // スプレッド初期化
            this.SpreadMain.AccessibleDescription = "";
            // AllowUndo false turns off the spreadsheet control's own undo for SpreadMain.
            // SpreadTemp is set the same way further down.
            this.SpreadMain.AllowUndo = false;
            this.SpreadMain.BackColor = System.Drawing.SystemColors.ControlDark;
            this.SpreadMain.Margin = new System.Windows.Forms.Padding(0);
            this.SpreadMain.Name = "SpreadMain";

            this.SpreadMain.Font = new System.Drawing.Font("Meiryo UI", 11F, FontStyle.Regular);

            this.SpreadMain.TabIndex = 2;
            // SpreadMain starts hidden even though it is docked to fill Panel2 below ToolTable.
            this.SpreadMain.Visible = false;
            this.SpreadMain.EditModeOn += new System.EventHandler(this.fpSpread_EditModeOn);
            this.SpreadMain.EditModeOff += new System.EventHandler(this.fpSpread_EditModeOff);
            this.SpreadMain.RowHeightChanged += new FarPoint.Win.Spread.RowHeightChangedEventHandler(this.fpSpread_RowHeightChanged);
            this.SpreadMain.ColumnWidthChanging += new FarPoint.Win.Spread.ColumnWidthChangingEventHandler(this.fpSpread_ColumnWidthChanging);
            this.SpreadMain.RowHeightChanging += new FarPoint.Win.Spread.RowHeightChangingEventHandler(this.fpSpread_RowHeightChanging);
            this.SpreadMain.ColumnWidthChanged += new FarPoint.Win.Spread.ColumnWidthChangedEventHandler(this.fpSpread_ColumnWidthChanged);
            this.SpreadMain.SelectionChanged += new FarPoint.Win.Spread.SelectionChangedEventHandler(this.fpSpread_SelectionChanged);
            this.SpreadMain.Change += new FarPoint.Win.Spread.ChangeEventHandler(this.fpSpread_Change);
            this.SpreadMain.CellDoubleClick += new FarPoint.Win.Spread.CellClickEventHandler(this.fp_CellDoubleClick);
            this.SpreadMain.EditChange += new FarPoint.Win.Spread.EditorNotifyEventHandler(this.fpSpread_EditChange);
            this.SpreadMain.UserZooming += new FarPoint.Win.Spread.UserZoomingEventHandler(this.fpSpread_UserZooming);
            // AllowUserZoom is switched off below, while UserZooming and MouseWheel remain wired
            // to this form's handlers.
            this.SpreadMain.MouseWheel += new MouseEventHandler(this.fpSpread_MouseWheel);
            this.SpreadMain.GotFocus += new System.EventHandler(this.fpSpread_GotFocus);
            this.SpreadMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fpSpread_KeyDown);
            this.SpreadMain.LostFocus += new System.EventHandler(this.fpSpread_LostFocus);
            this.SpreadMain.MouseDown += new MouseEventHandler(this.fpSpread_MouseDown);
            this.SpreadMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fpSpread_MouseUp);
            this.SpreadMain.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.fpSpread_PreviewKeyDown);
            // The offset of 31 and the height reduced by 31 leave room for ToolTable above the
            // sheet. Dock is already Fill, so these values are read from Panel2 as it stands at
            // this point.
            this.SpreadMain.Location = new Point(0, 31);
            this.SpreadMain.Size = new System.Drawing.Size(ContainerAll.Panel2.Width, ContainerAll.Panel2.Height - 31);
            this.SpreadMain.AllowUserZoom = false;

            #region 背景編集パネルの初期化

            // Controls added earlier sit higher in the z-order. TextEditor goes in first and so is
            // drawn above SpreadForPrint and Workspace whenever it is shown.
            this.WorkspacePanelObject.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.WorkspacePanelObject.BackColor = System.Drawing.SystemColors.ControlDark;
            this.WorkspacePanelObject.Controls.Add(TextEditor);
            this.WorkspacePanelObject.Controls.Add(SpreadForPrint);
            this.WorkspacePanelObject.Controls.Add(Workspace);
            this.WorkspacePanelObject.Dock = DockStyle.Fill;
            this.WorkspacePanelObject.Margin = new Padding(0);
            this.WorkspacePanelObject.Name = "WorkspacePanelObject";
            this.WorkspacePanelObject.TabIndex = 4;
            // ContainerPanel_MouseDown receives presses on the panel area outside Workspace and
            // the other child controls.
            this.WorkspacePanelObject.MouseDown += new MouseEventHandler(this.ContainerPanel_MouseDown);

            #endregion 背景編集パネルの初期化

            #region 左右分割スプレッド新規作成時にアンドゥバッファを用意する

            #region フォーマット保存用

            // Reset returns SheetForFormula to default settings before it is named, sized and
            // wired.
            SheetForFormula.Reset();
            SheetForFormula.SheetName = "Sheet1";
            // The sheet is sized while R1C1 is the reference style, and the style is switched to
            // A1 once sizing and wiring are done. A1 is the style the sheet keeps.
            SheetForFormula.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.R1C1;
            // The formula sheet is made 501 columns by 2000 rows on every new tab.
            SheetForFormula.ColumnCount = 501;
            // 1000 * 2 gives 2000 rows.
            SheetForFormula.RowCount = 1000 * 2;
            // CellChanged is attached before the sheet is added to SpreadFormula, so edits made
            // after that point reach fpSheetFormula_CellChanged.
            SheetForFormula.CellChanged += new FarPoint.Win.Spread.SheetViewEventHandler(this.fpSheetFormula_CellChanged);
            SheetForFormula.ReferenceStyle = FarPoint.Win.Spread.Model.ReferenceStyle.A1;

            // スプレッド初期化 ＆右側の表を作成
            this.SpreadFormula.AccessibleDescription = "";
            // SpreadFormula goes into Panel2 without docking. With a 0×0 size and Visible false,
            // it takes no room there.
            this.SpreadFormula.Location = new System.Drawing.Point(9, 109);
            this.SpreadFormula.Name = "SpreadFormula";

            this.SpreadFormula.Sheets.AddRange(new FarPoint.Win.Spread.SheetView[] {
                this.SheetForFormula
            });
            this.SpreadFormula.Size = new System.Drawing.Size(0, 0);
            this.SpreadFormula.TabIndex = 3;
            this.SpreadFormula.Visible = false;

            // <スキャン結果画像を保存用スプレッド初期化＞
            this.SpreadTemp.AccessibleDescription = "";
            this.SpreadTemp.AllowUndo = false;
            this.SpreadTemp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.SpreadTemp.Name = "SpreadTemp";
            this.SpreadTemp.TabIndex = 4;
            this.SpreadTemp.Visible = false;
            // SpreadTemp is docked to fill Panel2 like SpreadMain but stays hidden, so it does not
            // cover SpreadMain.
            this.SpreadTemp.Dock = DockStyle.Fill;
            // ＜スキャン結果画像を保存用スプレッド初期化終わり＞

            #endregion フォーマット保存用

            #endregion 左右分割スプレッド新規作成時にアンドゥバッファを用意する

            // タブページ
            this.tabPage.Dock = DockStyle.Fill;
            // ContainerAll is placed on the page before the page is inserted, and the page fills
            // the tab control's content area.
            this.tabPage.Controls.Add(ContainerAll);
            this.tabPage.BackgroundImageLayout = ImageLayout.None;
            this.tabPage.Location = new System.Drawing.Point(0, 0);
            // Every page gets the same Name. Only the Title set below differs from tab to tab.
            this.tabPage.Name = "tabPage1";
            this.tabPage.TabIndex = 0;

            // procInitTab runs while layout is still suspended and before EndInit, so anything it
            // changes is laid out in the single pass that follows.
            procInitTab();

            // The workspace panel resumes without an immediate layout pass.
            WorkspacePanelObject.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)SpreadForPrint).EndInit();
            ((System.ComponentModel.ISupportInitialize)Workspace).EndInit();
            ((System.ComponentModel.ISupportInitialize)SheetForFormula).EndInit();

            // Each ResumeLayout(false) is followed by PerformLayout where needed, so layout runs
            // once per container after all children are in place.
            ContainerAll.Panel1.ResumeLayout(false);
            ContainerAll.Panel1.PerformLayout();
            ContainerAll.Panel2.ResumeLayout(false);
            ContainerAll.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ContainerAll).EndInit();

            ContainerAll.ResumeLayout(false);

            // Each toolbar gets its own layout pass right after resuming, so its items are
            // positioned before the tab is shown.
            ToolBackground.ResumeLayout(false);
            ToolBackground.PerformLayout();
            this.LayoutPane.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)HorizontalRuler).EndInit();
            ((System.ComponentModel.ISupportInitialize)VerticalRuler).EndInit();
            ((System.ComponentModel.ISupportInitialize)OriginRuler).EndInit();
            ((System.ComponentModel.ISupportInitialize)SpreadMain).EndInit();
            ToolTable.ResumeLayout(false);
            ToolTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)SpreadTemp).EndInit();
            ((System.ComponentModel.ISupportInitialize)SpreadFormula).EndInit();

            // The distance is set after every layout has resumed. The resulting Panel2 size change
            // reaches ResizeSplitContainer with the toolbar and sheets already in place.
            ContainerAll.SplitterDistance = 600;

            // The tab is inserted at CurrentPage. Tabs at that index and after it shift right by
            // one, which is the shift iOffset allows for.
            tabControl.TabPages.Insert(CurrentPage, tabPage);

            // baseNum counts the attempts, and the number in the title is PageCount + baseNum.
            // strBaseTitle keeps the last candidate tried, which is the free one when the loop
            // ends.
            int baseNum = 0;
            string strBaseTitle;
            bool repeatFlag;
            // Picks the first title "新規書類N" not used by any other tab, with N starting at
            // PageCount + 1. PageCount is raised only after this loop. Example: with 3 tabs and a
            // tab already titled 新規書類4, the new tab gets 新規書類5. The loop always ends, since there
            // are only finitely many tabs to clash with.
            do
            {
                baseNum += 1;
                // With PageCount 0 the first candidate is 新規書類1. Each clash raises the number by
                // one.
                strBaseTitle = "新規書類" + (PageCount + baseNum).ToString();

                // The flag is cleared at the start of each attempt, so only a clash with the
                // current candidate causes another pass.
                repeatFlag = false;

                // 重複チェック
                for (int j = 0; j < tabControl.TabPages.Count; j++)
                {
                    // The new tab at CurrentPage is skipped, so its own title never counts as a
                    // clash.
                    if (j != CurrentPage && tabControl.TabPages[j].Title == strBaseTitle)
                    {
                        // One clash is enough to retry. The scan still runs to the end, but the
                        // result does not change.
                        repeatFlag = true;
                    }
                }

                // 重複があったら、繰り返す
            }
            while (repeatFlag);

            // The free name is stored on the new page, which is the page CurrentSheet resolves to
            // on the next line.
            tabPage.Title = strBaseTitle;
            // CurrentSheet must already point at the new tab here, which is why CurrentPage was
            // set before the insert.
            Document.SheetName = CurrentSheet.Title;
            // The count goes up only on success; every refusal returns before this point.
            PageCount += 1;

            // Either branch leaves CurrentPage pointing at a valid tab. One branch points at the
            // new tab, the other at the previously current tab at its shifted index.
            if (bSelectAfterCreate)
            {
                // Selecting the tab makes it active. CurrentPage already holds its index.
                tabControl.SelectedIndex = CurrentPage;
            }
            else
            {
                // Without selection, CurrentPage goes back to the previously current tab at its
                // shifted index. Example: current 3, new tab inserted at 1, so CurrentPage becomes
                // 4.
                CurrentPage = iCurrent + iOffset;
            }

            // Adding a tab counts as a change to the document even before anything is edited.
            _iti6document.IsModified = true;

            // This is the index of the tab that was current before the call, not the new tab's
            // index. Callers that need the new tab's index must read it elsewhere.
            return iCurrent + iOffset;
        }
    }
}
