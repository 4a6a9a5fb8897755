/*
 * Holds the state of a Windows Forms window: cursors, menu, context-menu, ribbon and tool items,
 * lists of rulers, scroll bars, panels, spreads and tool buttons, editing and preview flags, and
 * the native entry points it calls. Most members are plain declarations with no initializer, so
 * they keep their default value (null, 0 or false) until other code in the class assigns them. The
 * initializers that do exist run in textual order before any constructor body, so the five cursor
 * files must be readable under the install directory before the form can be created. The class
 * implements IMessageFilter, so an instance can be registered with Application.AddMessageFilter to
 * see messages before they are dispatched. Native calls go to user32 and to a helper library whose
 * functions take pairs of ANSI strings.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Menus;
using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using Evsavo.Extension;
using Evsavo.Extension.ItiCollapsePanel;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.Properties;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;
using Pabo.MozBar;
using RibbonStyle;

#endregion //using

namespace Evsavo
{
    internal partial class MainFrame : Form, IMessageFilter
    {
        /// <summary>
        /// A public const is copied into each caller at compile time, so a caller in another
        /// assembly picks up a new value only when that assembly is rebuilt, and no code can assign
        /// it at run time.
        /// </summary>
        public const bool INITIAL_PROPERTY_WND = true;

        #region Declare Fields

        /// <summary>
        /// Static, so one Cursor object is shared by every MainFrame instance; it stays null until
        /// some code assigns it, and disposing it through one instance leaves the others holding a
        /// disposed cursor.
        /// </summary>
        public static Cursor m_cursorRotate;
        /// <summary>
        /// Public and starting at 0, so any class can read or change it directly; nothing in this
        /// declaration limits its range.
        /// </summary>
        public int m_nUndoRedoCounter;
        private int m_nMaxBitmapSize;
        /// <summary>
        /// m_bkMaxSize, m_viewMaxSize and m_ptCDMaxSize are three independent public fields;
        /// nothing in their declarations ties them together, so code that needs them to agree must
        /// assign them together.
        /// </summary>
        public Background m_bkMaxSize;
        public ItiPrpCheck m_prpCheck;

        public ItiPrpImage m_prpImage;
        public ItiPrpShape m_prpShape;

        public ItiPrpRect m_prpRect;
        /// <summary>
        /// Also static and shared across instances, and null until assigned, the same rule as
        /// m_cursorRotate.
        /// </summary>
        public static Cursor m_cursorDragTab;
        public ItiObjectView m_viewMaxSize;

        public bool m_bItiRectIsRotatingByAngleNumeric;

        private string strOldTxtName;
        private bool bIsUserMouseClick;
        private Cursor cursorPre;
        private string strFontName;
        private float fIncrement;
        /// <summary>
        /// PointF holds float coordinates; as a struct it starts at (0, 0), and each read returns a
        /// copy, so changing X or Y on a copy leaves the field as it was.
        /// </summary>
        public PointF m_ptCDMaxSize;

        /// <summary>
        /// The explicit false is the same value a bool field gets by default, so the initializer
        /// changes nothing at construction.
        /// </summary>
        private bool m_bCancel = false;
        private ItiProgSortingData m_ProgSortingData;

        /// <summary>
        /// The three dialog references are fields, so one dialog object can be kept between calls;
        /// each is null until created, and a check for null is needed before the first use.
        /// </summary>
        public StartUpDialog startupdlg;
        private FindString finddlg;
        private ReplaceString replacedlg;

        /// <summary>
        /// Declared without an initializer, unlike the control lists further down, so it is null
        /// until assigned and any enumeration or Add before then throws NullReferenceException.
        /// </summary>
        private List<ItiObjectView> _lstitiobject_viewer;
        public ItiObjectList form_view_objects;

        public ItiFixSubTab form_view_fixsub;

        //The following form, ItiPrpDlgFrame is used for the object management during editing.///////////                
        public ItiPrpDlgFrame form_property;

        public DlgViewRectObject form_view_text_object;  // It is used to manage ItiRect
        public ItiPrpRect wnd_favourite;
        /// <summary>
        /// listWidth and listHeight are two separate public lists; nothing here keeps their lengths
        /// equal, so code that pairs entries by index must add and remove from both in step.
        /// </summary>
        public List<int> listWidth;
        public List<int> listHeight;

        /// <summary>
        /// Bitmap wraps a GDI+ image and is IDisposable; both fields stay null until loaded.
        /// </summary>
        private Bitmap bmpCollap;
        private Bitmap bmpExpand;

        private bool IsLoading;
        private bool bIsApplyedEditorChange;
        private bool bIsColumnWidthChanged;
        private bool bIsSawChangeWH;
        private PopupMenu _popupMenu;
        
        public bool bHoldRotater;
        private bool bClicked;
        /// <summary>
        /// deltaX and deltaY start at 0, so a read before their first assignment yields a zero
        /// offset rather than an error.
        /// </summary>
        private int deltaX;
        private int deltaY;
        public ItiLabelTable ForcedEdit_LabelTable;
        /// <summary>
        /// A ToolTip keeps one text per control it is given; this field is null until the ToolTip
        /// is created.
        /// </summary>
        private ToolTip m_ToolTipControl;

        /// <summary>
        /// An enum field starts at the value 0 of its type, even when the enum has no named member
        /// with that value.
        /// </summary>
        public ItiEnumCreateOption enumPreCreateState;
        public bool m_bIsShown;
        private bool bIsOnlyTextAssign;
        /// <summary>
        /// Stored copies of modifier state, so between assignments they can differ from the live
        /// value that Control.ModifierKeys reports.
        /// </summary>
        private bool bCtrlPressed;
        private bool bShiftPressed;
        private bool bMouseIncontextObjectView;
        public ControlMenuForTextObj controlMenuForTextObj;
        public PoperContainer contextMenuForTextObj;
        /// <summary>
        /// PrintDocument raises BeginPrint, PrintPage and EndPrint when Print is called; pages are
        /// drawn only by handlers attached to PrintPage, so the object by itself produces blank
        /// output.
        /// </summary>
        public System.Drawing.Printing.PrintDocument printDocument;

        private PreviewForm frmPreview;

        public Iti6Document _iti6document;
        private bool m_bShowRuler;
        /// <summary>
        /// Cursor(string) reads the file when this initializer runs, before the constructor body,
        /// so a missing or unreadable file makes creating the form throw. The path is plain
        /// concatenation with a forward slash, which Windows file APIs accept as a separator.
        /// </summary>
        private Cursor m_cursorZoomIn = new Cursor(
            Settings.Default.InstallDirectory + "/etc/zoomin.cur");
        /// <summary>
        /// Loaded in the same way and at the same time as the cursor above, so the same file rule
        /// applies.
        /// </summary>
        private Cursor m_cursorZoomOut = new Cursor(
            Settings.Default.InstallDirectory + "/etc/zoomout.cur");
        /// <summary>
        /// Same load rule again; the five cursor fields with initializers are loaded in the order
        /// they are declared.
        /// </summary>
        private Cursor m_cursorZoom = new Cursor(
            Settings.Default.InstallDirectory + "/etc/point.cur");

        public int[] userCustomColors;

        /// <summary>
        /// Public, so other classes can assign it to a control's Cursor; it is loaded at
        /// construction by the same rule as the zoom cursors.
        /// </summary>
        public Cursor m_cursorHandHold = new Cursor(
            Settings.Default.InstallDirectory + "/etc/handhold.cur");

        public Cursor m_cursorHandUnhold = new Cursor(
            Settings.Default.InstallDirectory + "/etc/handunhold.cur");

        public bool bTempFlag;
        private bool bMouseCaptured;

        /// <summary>
        /// Both flags are public and start false, so outside classes can read and set them; nothing
        /// here prevents both being true at once.
        /// </summary>
        public bool bIsPropertyPanelFocused = false;
        public bool bIsTablePanelFocused = false;
        private bool bIsTablePreview;
        #endregion //Declare Fields

        /// <summary>
        /// IContainer lets components be added so that they are disposed together when the
        /// container is disposed; the field is null until a container is created.
        /// </summary>
        private IContainer components;

        public Cursor spreadNormalCursor;

        /// <summary>
        /// Created empty at construction, so it can be enumerated or added to at once. The same
        /// holds for the other lists with initializers, while lstfpSpread, lstfpTempSpread,
        /// lstfpSpreadForFormula and the tool lists from lsttoolStripBackgroundExpert through
        /// lsttoolStripTableDock have none and start null.
        /// </summary>
        private List<Background> lstpicturebox = new List<Background>();

        private List<SheetView> lstfpSheetForFormula = new List<SheetView>();
        private List<ItiFpSpread> lstfpSpreadForPrint = new List<ItiFpSpread>();
        private List<ItiPictureBox> lstpanelOriginRuler = new List<ItiPictureBox>();
        private PictureBox previewBox;
        private List<ItiPictureBox> lstpanelHRuler = new List<ItiPictureBox>();
        private List<ItiPictureBox> lstpanelVRuler = new List<ItiPictureBox>();
        private List<ItiVScrollBar> lstvscrollObjectView = new List<ItiVScrollBar>();
        private List<System.Windows.Forms.Panel> lstpreviewPanel = new List<System.Windows.Forms.Panel>();
        private List<ParentPanel> lstworkspacePanel = new List<ParentPanel>();
        private List<ItiHScrollBar> lsthscrollObjectView = new List<ItiHScrollBar>();
        private List<CustomSplitConatiner> lstsplitContainerAll = new List<CustomSplitConatiner>();
        private List<CollapsibleSplitter> lsthorzSpliter = new List<CollapsibleSplitter>();
        private List<ItiTableLayoutPanel> lsttableLayoutPane = new List<ItiTableLayoutPanel>();
        private List<CustomToolStrip> lsttoolStripBackground = new List<CustomToolStrip>();
        private List<ItiFpSpread> lstfpSpread;
        private List<ItiFpSpread> lstfpTempSpread;
        private List<ItiFpSpread> lstfpSpreadForFormula;
        /// <summary>
        /// Fully qualified because System.Windows.Forms also defines a TabPage type and both
        /// namespaces are imported, so the short name would be ambiguous.
        /// </summary>
        private Crownwood.Magic.Controls.TabPage tabPage;
        private List<ItiToolStripButton> lsttoolStripBackgroundExpert;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripSeparator toolStripSeparator40;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundZoomNormal;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundZoomAll;
        private List<ItiToolStripRibbonButton> lsttoolStripViewRuler;
        private List<ItiToolStripRibbonButton> lsttoolStripViewGrid;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundObjFieldInfo;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundSelectObj;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditUndo;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditRedo;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditDelete;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditPaste;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditCut;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundEditCopy;
        private List<ItiToolStripRibbonButton> lsttoolstripBackgroundAdjustOffset;
        private List<ItiToolStripButton> lsttoolStripBackgroundAdjustAngle;
        private List<ItiToolStripButton> lsttoolStripBackgroundRotateCCW;
        private List<ItiToolStripButton> lsttoolStripBackgroundRotateFlip;
        private List<ItiToolStripRibbonButton> lsttoolStripBackgroundRotateCW;
        private List<ItiToolStripComboBox> lsttoolStripComboBoxZoom;
        private List<ItiToolStripBackgroundPanel> lsttoolStripBackgroundZoomPanel;
        private List<ItiToolStripTablePanel> lsttoolStripTableZoomPanel;
        private List<ItiToolStripRibbonButton> lsttoolStripTableNew;
        private List<ItiToolStripRibbonButton> lsttoolStripTableOpen;
        private List<ItiToolStripRibbonButton> lsttoolStripTableSave;
        private List<ItiToolStripButton> lsttoolStripTableAutoSize;
        private List<ItiToolStripRibbonButton> lsttoolStripTableSize;
        private List<ItiToolStripComboBox> lsttoolStripComboBoxTableZoom;
        private List<ItiToolStripRibbonButton> lsttoolStripTableDock;
        private int m_ncurPrevPg;
        private List<CustomToolStrip> lsttoolStripTable = new List<CustomToolStrip>();
        private StatusStrip itiStatusBar;
        private List<ItiEditBox> lstm_itiInBox = new List<ItiEditBox>();
        private ToolStripSeparator toolStripSeparator41;
        /// <summary>
        /// Starts at 0; C# int arithmetic is unchecked by default, so a counter that is only ever
        /// incremented wraps to a negative value after int.MaxValue.
        /// </summary>
        private int nRefreshDrawCount;
        private MenuStrip itiMenuBar;

        private CustomToolStripItem menuSetting;
        private CustomToolStripItem menuFile;
        private CustomToolStripItem menuFileNew;
        private CustomToolStripItem menuFileOpen;
        private CustomToolStripItem menuFileSave;
        private CustomToolStripItem menuFileSaveAs;
        private CustomToolStripItem menuFileSaveToImage;
        private CustomToolStripItem menuFileSaveToPDF;
        private CustomToolStripItem menuFileSetTwain;
        private CustomToolStripItem menuFilePrintAdjust;

        private CustomToolStripItem menuFilePrintWithBackground;
        private CustomToolStripItem menuFileSetUpPrint;
        private CustomToolStripItem menuFilePrintPreview;
        private CustomToolStripItem menuFilePrint;
        private ToolStripSeparator toolStripSeparatorBeforeRecent;

        private CustomToolStripItem menuFileMRU;
        private CustomToolStripItem menuFileAppExit;
        private CustomToolStripItem menuEdit;
        private CustomToolStripItem menuEditUndo;
        private CustomToolStripItem menuEditRedo;
        private CustomToolStripItem menuEditCut;
        private CustomToolStripItem menuEditCopy;
        private CustomToolStripItem menuEditPaste;
        private CustomToolStripItem menuEditDelete;
        private CustomToolStripItem menuEditCopyText;
        private CustomToolStripItem menuEditPasteText;
        private CustomToolStripItem menuEditDeleteText;
        private CustomToolStripItem menuEditFindText;
        private CustomToolStripItem menuEditReplaceText;
        private CustomToolStripItem menuEditSelectAll;
        private CustomToolStripItem menuEditSelect;
        private CustomToolStripItem menuEditSelectText;
        private CustomToolStripItem menuEditSelectShape;
        private CustomToolStripItem menuEditSelectImage;
        private CustomToolStripItem menuEditSelectCheck;
        private CustomToolStripItem menuView;
        private CustomToolStripItem menuViewMainToolbar;
        private CustomToolStripItem menuViewEditToolbar;
        private CustomToolStripItem menuViewObjectToolbar;
        private CustomToolStripItem menuViewCreateShapeToolbar;
        private CustomToolStripItem menuViewArrangeToolbar;
        private CustomToolStripItem menuViewControlToolbar;
        private CustomToolStripItem menuViewStatusBar;
        private CustomToolStripItem menuViewSwitchToolbarIcon;
        private CustomToolStripItem menuViewObjectProperty;
        private CustomToolStripItem menuViewResetToolbar;
        private CustomToolStripItem menuViewRuler;
        private CustomToolStripItem menuViewGrid;
        private CustomToolStripItem menuViewGuide;
        private CustomToolStripItem menuViewNewGuide;
        private CustomToolStripItem menuViewDeleteAllGuide;
        private CustomToolStripItem menuViewLockGuide;
        private CustomToolStripItem menuViewGuideSnap;
        private CustomToolStripItem menuViewGrideSnap;
        private CustomToolStripItem menuViewGrideSnapDirection;
        private CustomToolStripItem menuViewGrideSnapDirectionLeftTop;
        private CustomToolStripItem menuViewGrideSnapDirectionRightTop;
        private CustomToolStripItem menuViewGrideSnapDirectionLeftBottom;
        private CustomToolStripItem menuViewGrideSnapDirectionRightBottom;
        private CustomToolStripItem menuObject;
        private CustomToolStripItem menuObjectNewText;
        private CustomToolStripItem menuObjectNewMatrix;
        private CustomToolStripItem menuObjectNewShape;
        private CustomToolStripItem menuObjectNewImage;
        private CustomToolStripItem menuObjectNewTableLinker;
        private CustomToolStripItem menuObjectSelectObject;
        private CustomToolStripItem menuObjectTransparency;
        private CustomToolStripItem menuObjectLock;
        private CustomToolStripItem menuObjectRotateImage;
        private CustomToolStripItem menuObjectRotateImageCCW90;
        private CustomToolStripItem menuObjectRotateCW90;
        private CustomToolStripItem menuObjectRotateImageFlip;
        private CustomToolStripItem menuObjectAlign;
        private CustomToolStripItem menuObjectAlignTop;
        private CustomToolStripItem menuObjectAlignBottom;
        private CustomToolStripItem menuObjectAlignLeft;
        private CustomToolStripItem menuObjectAlignRight;
        private CustomToolStripItem menuObjectAlignCenter;
        private CustomToolStripItem menuObjectAlignMiddle;
        private ToolStripSeparator toolStripSeparator17;
        private CustomToolStripItem menuObjectAlignEqualizeVertSpace;
        private CustomToolStripItem menuObjectAlignEqualizeHorzSpace;
        private ToolStripSeparator toolStripSeparator18;
        private CustomToolStripItem menuObjectAlignEqualizeHeight;
        private CustomToolStripItem menuObjectAlignEqualizeWidth;
        private CustomToolStripItem menuObjectAlignEqualizeSize;
        private CustomToolStripItem menuObjectFieldInfo;
        private CustomToolStripItem menuObjectLockAll;
        private CustomToolStripItem menuObectTransparentAll;
        private CustomToolStripItem menuObjectOrderTop;
        private CustomToolStripItem menuObjectOrderBottom;
        private CustomToolStripItem menuObjectOrderFront;
        private CustomToolStripItem menuObjectOrderBack;
        private ToolStripSeparator toolStripSeparator21;
        private CustomToolStripItem menuObjectRecognizeTable;
        private CustomToolStripItem menuObjectNewRecogRegion;
        private CustomToolStripItem menuSettingDefaultProperty;
        private CustomToolStripItem menuObjectDeleteOutdoor;
        private CustomToolStripItem menuBackground;
        private CustomToolStripItem menuBackgroundInitAngle;
        private CustomToolStripItem menuBackgroundAdjustAngle;
        private CustomToolStripItem menuBackgroundFromScanner;
        private CustomToolStripItem menuBackgroundFromFile;
        private CustomToolStripItem menuBackgroundExpert;
        private CustomToolStripItem menuBackgroundEdit;
        private CustomToolStripItem menuBackgroundRotate;
        private CustomToolStripItem menuBackgroundRotateCCW;
        private CustomToolStripItem menuBackgroundRotateFlip;
        private CustomToolStripItem menuBackgroundRotateCW;
        private CustomToolStripItem menuBackgroundZoom;
        private CustomToolStripItem menuBackgroundZoomIn;
        private CustomToolStripItem menuBackgroundZoomOut;
        private CustomToolStripItem menuBackgroundZoomNormal;
        private CustomToolStripItem menuBackgroundZoomAll;
        private CustomToolStripItem menuBackgroundSetDPI;
        private CustomToolStripItem menuTable;
        private CustomToolStripItem menuTableNew;
        private CustomToolStripItem menuTableOpen;
        private CustomToolStripItem menuTableSave;
        private CustomToolStripItem menuTableInit;
        private CustomToolStripItem menuTableAutoSize;
        private CustomToolStripItem menuTableSize;
        private CustomToolStripItem menuTableZoomOut;
        private CustomToolStripItem menuTableZoomIn;
        private CustomToolStripItem menuTableMovingDirection;
        private CustomToolStripItem menuTableMovingDirectionDown;
        private CustomToolStripItem menuTableMovingDirectionRight;
        private CustomToolStripItem menuTableMovingDirectionUp;
        private CustomToolStripItem menuTableMovingDirectionLeft;
        private CustomToolStripItem menuTableViewField;
        private CustomToolStripItem menuTableSetUpPrint;
        private CustomToolStripItem menuTablePrintPreview;
        private CustomToolStripItem menuTablePrint;
        private CustomToolStripItem menuWindow;
        private CustomToolStripItem menuWindowObjectView;
        private CustomToolStripItem menuWindowTable;
        private CustomToolStripItem menuWindowBoth;
        private CustomToolStripItem menuWindowAtTop;
        private CustomToolStripItem menuHelp;
        private CustomToolStripItem menuHelpSearch;
        private CustomToolStripItem menuHelpTutorial;
        private CustomToolStripItem menuHelpRegister;
        private CustomToolStripItem menuHelpUpdate;
        private CustomToolStripItem menuHelpAbout;
        
        /// <summary>
        /// A ToolStripContainer has four edge panels for tool strips plus a content panel; the
        /// ContentPanel field below is a separate reference and is null until assigned.
        /// </summary>
        private ToolStripContainer toolStripContainer;
        private ToolStripContentPanel ContentPanel;
        private MenuStrip menuStripVirtualHandProperty;
        private CustomToolStripItem menuStripTitlebarProperty;
        private CustomToolStripItem restoreToolStripMenuItem;
        
        private ContextMenuStrip contextObjectView;
        private MyToolStripMenuItem contextUndo;
        private MyToolStripMenuItem contextRedo;
        private MyToolStripMenuItem contextCut;
        private MyToolStripMenuItem contextCopy;
        private MyToolStripMenuItem contextPaste;
        private MyToolStripMenuItem contextDelete;
        private ToolStripSeparator toolStripSeparator53;
        private MyToolStripMenuItem contextCopyString;
        private MyToolStripMenuItem contextPasteString;
        private MyToolStripMenuItem contextDeleteString;
        private ToolStripSeparator toolStripSeparator54;
        private ToolStripSeparator toolStripSeparator55;

        /// <summary>
        /// A ToolStripStatusLabel does not track keyboard or image state by itself, so the text of
        /// these labels changes only when code sets it.
        /// </summary>
        private ToolStripStatusLabel statusHelp;
        private ToolStripStatusLabel statusImageSize;
        private ToolStripStatusLabel statusImageDPI;
        private ToolStripStatusLabel statusTableSize;
        private ToolStripStatusLabel statusIsKANA;
        private ToolStripStatusLabel statusCAPSLOCK;
        private ToolStripStatusLabel statusNUM;
        private ToolStripStatusLabel statusSCROLL;
        private ToolStripSeparator toolStripSeparatorAfterRecent;
        private CustomToolStripItem menuEditGroup;
        private CustomToolStripItem toolEditGroup;
        private CustomToolStripItem toolEditUnGroup;
        private ToolStripSeparator toolStripSeparator5;
        private CustomToolStripItem menuEditCopyFormat;
        private CustomToolStripItem menuEditPasteFormat;
        private ToolStripSeparator toolStripSeparator6;
        private MyToolStripMenuItem contextPasteFormat;
        private MyToolStripMenuItem contextCopyFormat;
        private MyToolStripMenuItem contextChkObjectPrint;
        private MyToolStripMenuItem contextChkObjectLock;
        private ToolStripSeparator toolStripSeparator99;
        private CustomToolStripItem menuEditClearSelection;
        private CustomToolStripItem menuEditInvertSelection;
        private MyToolStripMenuItem contextHold;
        private ContextMenuStrip contextTableColumn;
        private ContextMenuStrip contextTableRow;
        private ContextMenuStrip contextTableCell;
        private CustomToolStripItem contextCellUndo;
        private CustomToolStripItem contextCellRedo;
        private ToolStripSeparator toolStripSeparator56;
        private CustomToolStripItem contextCellCopy;
        private CustomToolStripItem contextCellPaste;
        private CustomToolStripItem contextCellClear;
        private CustomToolStripItem contextCellCut;
        private CustomToolStripItem contextRowUndo;
        private CustomToolStripItem contextRowRedo;
        private ToolStripSeparator toolStripSeparator57;
        private CustomToolStripItem contextRowAdd;
        private CustomToolStripItem contextRowInsert;
        private CustomToolStripItem contextRowDelete;
        private ToolStripSeparator toolStripSeparator58;
        private CustomToolStripItem contextRowCopy;
        private CustomToolStripItem contextRowPaste;
        private CustomToolStripItem contextRowClear;
        private CustomToolStripItem contextRowCut;
        private CustomToolStripItem contextColumnUndo;
        private CustomToolStripItem contextColumnRedo;
        private ToolStripSeparator toolStripSeparator59;
        private CustomToolStripItem contextColumnAdd;
        private CustomToolStripItem contextColumnInsert;
        private CustomToolStripItem contextColumnDelete;
        private ToolStripSeparator toolStripSeparator60;
        private CustomToolStripItem contextColumnCopy;
        private CustomToolStripItem contextColumnPaste;
        private CustomToolStripItem contextColumnClear;
        private CustomToolStripItem contextColumnCut;
        private ToolStripSeparator toolStripSeparator49;
        private CustomToolStripItem menuTableUseSeperator;
        private ToolStripSeparator toolStripSeparator61;
        private ToolStripSeparator toolStripSeparator62;
        private ToolStripSeparator toolStripSeparatorHelpUpdate;
        private ToolStripSeparator toolStripSeparator50;
        private CustomToolStripItem menuObjectManager;
        private CustomSplitConatiner splitContainerView;
        private CustomToolStripItem menuObjectNewLabelTableLnk;
        private CustomToolStripItem menuRectObjectManager;
        private CustomToolStripItem menuObjectNewCheck;
        private ToolStripSeparator toolStripSeparator64;
        private MyToolStripMenuItem context_everyword;
        private CustomToolStripItem menuObjectShapeNewLine;
        private CustomToolStripItem menuObjectShapeRect;
        private CustomToolStripItem menuObjectShapeRound;
        private  CustomToolStripItem menuObjectShapeRoundRect;
        private CustomToolStripItem menuObjectShapeStar;
        private  CustomToolStripItem menuObjectShapeDiamond;
        private CustomToolStripItem menuObjectShapeHeart;
        private CustomToolStripItem menuObjectShapeCheck1;
        private CustomToolStripItem menuObjectShapeCheck2;
        private MyToolStripMenuItem contextGoupSet;
        private MyToolStripMenuItem contextGroup;
        private MyToolStripMenuItem contextUnGroup;
        private MyToolStripMenuItem contextArrangeFront;
        private MyToolStripMenuItem contextArrangeBack;
        private MyToolStripMenuItem contextOrderTop;
        private MyToolStripMenuItem contextOrderBottom;
        private MyToolStripMenuItem contextOrderForward;
        private MyToolStripMenuItem contextOrderBackward;
        private ToolStripSeparator toolStripSeparator65;
        private CollapsibleSplitter horzSpliterAll;
        /// <summary>
        /// Fully qualified because System.Threading also defines a Timer and is imported. This
        /// Windows Forms timer raises Tick on the UI thread, so its handler can touch controls
        /// without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timerDrag;
        /// <summary>
        /// Fully qualified for the same reason as tabPage: System.Windows.Forms also has a
        /// TabControl type.
        /// </summary>
        public Crownwood.Magic.Controls.TabControl tabControl;
        private TextBox txtRenameTab;
                            
        private CustomToolStripItem menuFilePrintAll;
        private CustomToolStripItem menuFilePrintCustom;
        private CustomToolStripItem menuBackgroundFromScannerRenzoku;
        public ItiCollapsiblePanel m_prpObjListCollapsePanel;
        public ItiCollapsiblePanel m_prpPanelCollapsePanel;
        private ItiCollapsiblePanelBar m_prpPanelBar;
        public ItiCollapsiblePanel m_prpFixSubCollapsePanel;
        #region Others

        #region Ribbon
        
        private System.Windows.Forms.Panel panel100;
        private RibbonPanel ribbonPanel3;
        private RibbonMenuButton toolRibbonObjectAlignRight;
        private RibbonMenuButton toolRibbonObjectAlignBottom;
        private RibbonMenuButton toolRibbonObjectAlignTop;
        private RibbonMenuButton toolRibbonObjectAlignLeft;
        private RibbonPanel ribbonPanel2;
        private RibbonMenuButton toolRibbonBackgroundFromScanner;
        private RibbonMenuButton toolRibbonBackgroundExport;
        private RibbonMenuButton toolRibbonBackgroundImport;
        private RibbonPanel ribbonPanel4;
        private RibbonPanel ribbonPanel1;
        private RibbonMenuButton toolRibbonFileNew;
        private RibbonMenuButton toolRibbonFileSave;
        private RibbonMenuButton toolRibbonFileOpen;
        private RibbonMenuButton toolRibbonFileSaveToPDF;
        private RibbonPanel ribbonPanel5;
        private RibbonMenuButton toolRibbonObjectAlignCenter;
        private RibbonMenuButton toolRibbonObjectAlignEqualizeHorzSpace;
        private RibbonMenuButton toolRibbonObjectAlignMiddle;
        private RibbonMenuButton toolRibbonObjectAlignEqualizeVertSpace;
        private RibbonPanel ribbonPanel6;
        private RibbonMenuButton toolRibbonObjectAlignEqualizeHeight;
        private RibbonMenuButton toolRibbonObjectAlignEqualizeWidth;
        private RibbonMenuButton toolRibbonObjectAlignEqualizeSize;
        private RibbonPanel ribbonPanel7;
        private RibbonMenuButton toolRibbonFilePrint;
        private RibbonMenuButton toolRibbonFilePrintPosition;
        private RibbonMenuButton toolRibbonFilePrintPreview;
        private RibbonMenuCheckBox toolRibbonFilePrintBackground;
        private RibbonPanel ribbonPanel8;
        private RibbonMenuButton toolRibbonEditRecog;
        private RibbonMenuButton toolRibbonEditAutoTable;
        private RibbonMenuButton toolRibbonEditReplace;
        private RibbonMenuButton toolRibbonEditSearch;

        #endregion //Ribbon

        public MozPane mozToolbar;
        public MozItem toolStripObjectNewText;
        public MozItem toolStripObjectNewMatrix;
        public MozItem toolStripObjectNewCheck;
        public MozItem toolStripObjectNewShape;
        public MozItem toolStripObjectNewImage;
        public MozItem toolStripObjectNewTableLinker;
        public MozItem toolStripObjectNewLabelTableLnk;
        /// <summary>
        /// No access modifier, which C# treats as private; it starts false.
        /// </summary>
        bool msgfilter = false;
        #endregion //Others

        #region Edit Environment

        /// <summary>
        /// Starts false by its explicit initializer, as does the flag below.
        /// </summary>
        private bool bUseJalrelinLinker = false;

        private bool bRenzokuScanner = false;

        /// <summary>
        /// An int rather than an enum, so any int can be stored in it and nothing in the
        /// declaration limits its range; it starts at 0.
        /// </summary>
        private int _nNewMode = 0;

        #endregion //Edit Environment

        #region Object View Preview Environment
        /// <summary>
        /// Both start at 1, so with one page the current page and the count are equal; code using
        /// m_nCurrentPage as a zero-based index must subtract 1, giving index 0 for page 1.
        /// </summary>
        private int m_nCurrentPage = 1;
        private int m_nPageCount = 1;
        private ItiToolStripButton toolStripBackgroundFromScanner;
        private ItiToolStripButton toolStripBackgroundFromFile;        
        /// <summary>
        /// Point is a struct, so reads return copies and a change to a copy does not alter the
        /// field; the field starts at X 368, Y 490.
        /// </summary>
        private Point ptWorkspaceLocation = new Point(368, 490);
        #endregion //Object View Preview Environment

        #region table Preview Envrironment

        private bool m_bDblClk = false;
        private bool isOpening = false;

        #endregion //table Preview Envrironment

        #region Declare Variables

        public bool m_bIsTablePanelDocked;
        private int m_nVerLength;
        private int m_nHorLength;
        /// <summary>
        /// A plain bool with no lock or volatile modifier, so as a guard flag it only holds when
        /// all its reads and writes happen on one thread.
        /// </summary>
        private bool _UpdateToolStripIsRunning;

        public bool _bIsHoldView = false;

        #endregion
        /// <summary>
        /// The library is resolved by name through the Windows DLL search path on the first call,
        /// not when the form loads, so a missing DLL raises DllNotFoundException and a missing
        /// export raises EntryPointNotFoundException at that call. Both strings are marshalled as
        /// null-terminated ANSI text in the system code page, so characters outside that code page
        /// can be altered. The first argument is named as the XML path to read, the second as the
        /// one to write.
        /// </summary>
        [DllImport("FileOpenWithPreview.dll", CharSet = CharSet.Ansi)]
        private static extern int GetJalrelinFileSave(
            string lpstrReadXmlPath, string lpstrWriteXmlPath);
        
        /// <summary>
        /// This uses the same DLL and ANSI marshalling as GetJalrelinFileSave, with the same path
        /// and late-binding rules. The arguments go out first and in second, which is the reverse
        /// of the read-then-write order used by the other two imports.
        /// </summary>
        [DllImport("FileOpenWithPreview.dll", CharSet = CharSet.Ansi)]
        static extern int GetFileOpenNameWithPreview(
            string strOutXML, string strInputXML
        );

        /// <summary>
        /// System.Drawing.Point is two sequential ints, matching the native POINT layout, so it can
        /// be passed by ref. The result is in screen coordinates, and PointToClient converts it for
        /// a control. On failure it returns false and the point keeps the value passed in; without
        /// SetLastError, Marshal.GetLastWin32Error is not reliable after this call.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(
            ref Point lpPoint
        );

        /// <summary>
        /// Same library, ANSI marshalling and first-call loading as GetJalrelinFileSave, with the
        /// read path first and the write path second.
        /// </summary>
        [DllImport("FileOpenWithPreview.dll", CharSet = CharSet.Ansi)]
        static extern int GetPrintDialog(
                string lpstrReadXmlPath, string lpstrWriteXmlPath
            );

        /// <summary>
        /// Public, so other classes can call it with any window handle, such as a form's Handle; it
        /// moves that window to the top of the Z order and returns false if the call fails.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool BringWindowToTop(IntPtr hWnd);

    }
}
