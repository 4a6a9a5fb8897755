using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using System.Windows.Forms;
using System.Xml.Linq;


namespace Evsavo
{
	using XnDNA_BDTC = Dictionary<XName, Dictionary<string, string>>;
	using XnDNA_BDa = Dictionary<XName, Dictionary<string, object>>;

	/// <summary>
	/// アプリケーションフレームウィンドウ
	/// </summary>
	internal partial class MainFrame : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// 必要なデザイナの記述
		/// </summary>
		private void InitializeComponentPart2()
		{
			System.Windows.Forms.ToolStripSeparator toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator51 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			System.Windows.Forms.ToolStripSeparator toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			toolStripSeparator1.Name = "toolStripSeparator1";
			toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
			toolStripSeparator2.Name = "toolStripSeparator2";
			toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
			toolStripSeparator3.Name = "toolStripSeparator3";
			toolStripSeparator3.Size = new System.Drawing.Size(247, 6);
			toolStripSeparator4.Name = "toolStripSeparator4";
			toolStripSeparator4.Size = new System.Drawing.Size(247, 6);
			toolStripSeparator7.Name = "toolStripSeparator7";
			toolStripSeparator7.Size = new System.Drawing.Size(311, 6);
			toolStripSeparator8.Name = "toolStripSeparator8";
			toolStripSeparator8.Size = new System.Drawing.Size(311, 6);
			toolStripSeparator9.Name = "toolStripSeparator9";
			toolStripSeparator9.Size = new System.Drawing.Size(311, 6);
			toolStripSeparator10.Name = "toolStripSeparator10";
			toolStripSeparator10.Size = new System.Drawing.Size(311, 6);
			toolStripSeparator51.Name = "toolStripSeparator51";
			toolStripSeparator51.Size = new System.Drawing.Size(311, 6);
			toolStripSeparator11.Name = "toolStripSeparator11";
			toolStripSeparator11.Size = new System.Drawing.Size(261, 6);
			toolStripSeparator12.Name = "toolStripSeparator12";
			toolStripSeparator12.Size = new System.Drawing.Size(261, 6);
			toolStripSeparator13.Name = "toolStripSeparator13";
			toolStripSeparator13.Size = new System.Drawing.Size(261, 6);
			toolStripSeparator14.Name = "toolStripSeparator14";
			toolStripSeparator14.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator15.Name = "toolStripSeparator15";
			toolStripSeparator15.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator16.Name = "toolStripSeparator16";
			toolStripSeparator16.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator19.Name = "toolStripSeparator19";
			toolStripSeparator19.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator20.Name = "toolStripSeparator20";
			toolStripSeparator20.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator22.Name = "toolStripSeparator22";
			toolStripSeparator22.Size = new System.Drawing.Size(287, 6);
			toolStripSeparator23.Name = "toolStripSeparator23";
			toolStripSeparator23.Size = new System.Drawing.Size(301, 6);
			toolStripSeparator24.Name = "toolStripSeparator24";
			toolStripSeparator24.Size = new System.Drawing.Size(269, 6);
			toolStripSeparator25.Name = "toolStripSeparator25";
			toolStripSeparator25.Size = new System.Drawing.Size(269, 6);
			toolStripSeparator26.Name = "toolStripSeparator26";
			toolStripSeparator26.Size = new System.Drawing.Size(269, 6);
			toolStripSeparator27.Name = "toolStripSeparator27";
			toolStripSeparator27.Size = new System.Drawing.Size(228, 6);
			toolStripSeparator28.Name = "toolStripSeparator28";
			toolStripSeparator28.Size = new System.Drawing.Size(228, 6);
			toolStripSeparator29.Name = "toolStripSeparator29";
			toolStripSeparator29.Size = new System.Drawing.Size(228, 6);
			toolStripSeparator30.Name = "toolStripSeparator30";
			toolStripSeparator30.Size = new System.Drawing.Size(228, 6);
			toolStripSeparator31.Name = "toolStripSeparator31";
			toolStripSeparator31.Size = new System.Drawing.Size(347, 6);
			toolStripSeparator32.Name = "toolStripSeparator32";
			toolStripSeparator32.Size = new System.Drawing.Size(203, 6);
			toolStripSeparator33.Name = "toolStripSeparator33";
			toolStripSeparator33.Size = new System.Drawing.Size(202, 6);
			toolStripSeparator34.Name = "toolStripSeparator34";
			toolStripSeparator34.Size = new System.Drawing.Size(203, 6);
			this.toolStripSeparator65.Name = "toolStripSeparator65";
			this.toolStripSeparator65.Size = new System.Drawing.Size(261, 6);
			this.toolStripSeparator61.Name = "toolStripSeparator61";
			this.toolStripSeparator61.Size = new System.Drawing.Size(261, 6);
			this.toolStripSeparator62.Name = "toolStripSeparator62";
			this.toolStripSeparator62.Size = new System.Drawing.Size(261, 6);
			this.toolStripSeparatorHelpUpdate.Name = "toolStripSeparatorHelpUpdate";
			this.toolStripSeparatorHelpUpdate.Size = new System.Drawing.Size(202, 6);
			this.toolStripSeparatorAfterRecent.Name = "toolStripSeparatorAfterRecent";
			this.toolStripSeparatorAfterRecent.Size = new System.Drawing.Size(247, 6);
			this.itiStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.statusHelp,
				this.statusImageSize,
				this.statusImageDPI,
				this.statusTableSize,
				this.statusIsKANA,
				this.statusCAPSLOCK,
				this.statusNUM,
				this.statusSCROLL});
			this.itiStatusBar.Location = new System.Drawing.Point(0, 727);
			this.itiStatusBar.Name = "itiStatusBar";
			this.itiStatusBar.Size = new System.Drawing.Size(1370, 22);
			this.itiStatusBar.TabIndex = 2;
			this.itiStatusBar.Text = "statusStrip1";
			this.statusHelp.Name = "statusHelp";
			this.statusHelp.Size = new System.Drawing.Size(1327, 17);
			this.statusHelp.Spring = true;
			this.statusHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.statusImageSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusImageSize.Name = "statusImageSize";
			this.statusImageSize.Size = new System.Drawing.Size(4, 17);
			this.statusImageDPI.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusImageDPI.Name = "statusImageDPI";
			this.statusImageDPI.Size = new System.Drawing.Size(4, 17);
			this.statusTableSize.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusTableSize.Name = "statusTableSize";
			this.statusTableSize.Size = new System.Drawing.Size(4, 17);
			this.statusIsKANA.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusIsKANA.Name = "statusIsKANA";
			this.statusIsKANA.Size = new System.Drawing.Size(4, 17);
			this.statusCAPSLOCK.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusCAPSLOCK.Name = "statusCAPSLOCK";
			this.statusCAPSLOCK.Size = new System.Drawing.Size(4, 17);
			this.statusNUM.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusNUM.Name = "statusNUM";
			this.statusNUM.Size = new System.Drawing.Size(4, 17);
			this.statusSCROLL.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.statusSCROLL.Name = "statusSCROLL";
			this.statusSCROLL.Size = new System.Drawing.Size(4, 17);
			this.ContentPanel.Size = new System.Drawing.Size(955, 305);
			this.toolStripSeparator41.Name = "toolStripSeparator41";
			this.toolStripSeparator41.Size = new System.Drawing.Size(6, 31);
			this.itiMenuBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuFile,
				this.menuEdit,
				this.menuView,
				this.menuObject,
				this.menuBackground,
				this.menuTable,
				this.menuSetting,
				this.menuWindow,
				this.menuHelp});
			this.itiMenuBar.Location = new System.Drawing.Point(0, 0);
			this.itiMenuBar.Name = "itiMenuBar";
			this.itiMenuBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.itiMenuBar.ShowItemToolTips = true;
			this.itiMenuBar.Size = new System.Drawing.Size(1370, 24);
			this.itiMenuBar.TabIndex = 0;
			this.itiMenuBar.TabStop = true;
			this.itiMenuBar.Text = "menuStrip1";
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuFileNew,
				this.menuFileOpen,
				toolStripSeparator1,
				this.menuFileSave,
				this.menuFileSaveAs,
				this.menuFileSaveToImage,
				this.menuFileSaveToPDF,
				toolStripSeparator2,
				this.menuFileSetTwain,
				toolStripSeparator3,
				this.menuFilePrintAdjust,
				toolStripSeparator4,
				this.menuFilePrintWithBackground,
				this.menuFileSetUpPrint,
				this.menuFilePrintPreview,
				this.menuFilePrint,
				this.menuFilePrintAll,
				this.menuFilePrintCustom,
				this.toolStripSeparatorBeforeRecent,
				this.menuFileMRU,
				this.toolStripSeparatorAfterRecent,
				this.menuFileAppExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Size = new System.Drawing.Size(81, 20);
			this.menuFile.Text = "ファイル(&F)";
			this.menuFile.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuFileNew.Name = "menuFileNew";
			this.menuFileNew.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.menuFileNew.Size = new System.Drawing.Size(250, 22);
			this.menuFileNew.Text = "新規作成(&N)";
			this.menuFileNew.ToolTipText = "新規にファイルを作成します。";
			this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click_TMP);
			this.menuFileNew.MouseLeave += new System.EventHandler(this.ShowTooltipsNormal);
			this.menuFileNew.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileOpen.Name = "menuFileOpen";
			this.menuFileOpen.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.menuFileOpen.Size = new System.Drawing.Size(250, 22);
			this.menuFileOpen.Text = "開く(&O)...";
			this.menuFileOpen.ToolTipText = "既存のファイルを開きます｡";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			this.menuFileOpen.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSave.Name = "menuFileSave";
			this.menuFileSave.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.menuFileSave.Size = new System.Drawing.Size(250, 22);
			this.menuFileSave.Text = "上書き保存(&S)";
			this.menuFileSave.ToolTipText = "作業中のファイルを上書きして保存します｡";
			this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
			this.menuFileSave.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSaveAs.Name = "menuFileSaveAs";
			this.menuFileSaveAs.Size = new System.Drawing.Size(250, 22);
			this.menuFileSaveAs.Text = "名前を付けて保存(&A)...";
			this.menuFileSaveAs.ToolTipText = "作業中のファイルを新しい名前で保存します｡";
			this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
			this.menuFileSaveAs.MouseLeave += new System.EventHandler(this.ShowTooltipsNormal);
			this.menuFileSaveAs.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSaveToImage.Name = "menuFileSaveToImage";
			this.menuFileSaveToImage.Size = new System.Drawing.Size(250, 22);
			this.menuFileSaveToImage.Text = "印刷結果を画像で保存(&M)...";
			this.menuFileSaveToImage.ToolTipText = "作業中のファイルを画像形式で保存します。";
			this.menuFileSaveToImage.Click += new System.EventHandler(this.menuFileSaveToImage_Click);
			this.menuFileSaveToImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSaveToPDF.Name = "menuFileSaveToPDF";
			this.menuFileSaveToPDF.Size = new System.Drawing.Size(250, 22);
			this.menuFileSaveToPDF.Text = "PDF形式で保存(&D)";
			this.menuFileSaveToPDF.ToolTipText = "作業中のファイルをPDF形式で保存します｡";
			this.menuFileSaveToPDF.Click += new System.EventHandler(this.menuFileSaveToPDF_Click);
			this.menuFileSaveToPDF.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSetTwain.Name = "menuFileSetTwain";
			this.menuFileSetTwain.Size = new System.Drawing.Size(250, 22);
			this.menuFileSetTwain.Text = "TWAIN機器設定(&T)...";
			this.menuFileSetTwain.ToolTipText = "TWAIN機器を設定します｡";
			this.menuFileSetTwain.Click += new System.EventHandler(this.menuFileSetTwain_Click);
			this.menuFileSetTwain.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrintAdjust.Name = "menuFilePrintAdjust";
			this.menuFilePrintAdjust.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrintAdjust.Text = "印刷位置調整(&J)...";
			this.menuFilePrintAdjust.ToolTipText = "印刷位置の手動調整を行います。";
			this.menuFilePrintAdjust.Click += new System.EventHandler(this.menuFilePrintAdjust_Click);
			this.menuFilePrintAdjust.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrintWithBackground.Name = "menuFilePrintWithBackground";
			this.menuFilePrintWithBackground.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrintWithBackground.Text = "背景画像も印刷(&I)";
			this.menuFilePrintWithBackground.ToolTipText = "印刷時に背景画像を一緒に出力します。";
			this.menuFilePrintWithBackground.Click += new System.EventHandler(this.menuFilePrintWithBackground_Click);
			this.menuFilePrintWithBackground.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileSetUpPrint.Name = "menuFileSetUpPrint";
			this.menuFileSetUpPrint.Size = new System.Drawing.Size(250, 22);
			this.menuFileSetUpPrint.Text = "プリンター設定(&R)...";
			this.menuFileSetUpPrint.ToolTipText = "プリンターおよび用紙サイズ・向きの設定を行います。";
			this.menuFileSetUpPrint.Click += new System.EventHandler(this.menuFileSetUpPrint_Click);
			this.menuFileSetUpPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrintPreview.Name = "menuFilePrintPreview";
			this.menuFilePrintPreview.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrintPreview.Text = "印刷プレビュー(&V)";
			this.menuFilePrintPreview.ToolTipText = "印刷時のイメージをプレビュー表示します。";
			this.menuFilePrintPreview.Click += new System.EventHandler(this.menuFilePrintPreview_Click);
			this.menuFilePrintPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrint.Name = "menuFilePrint";
			this.menuFilePrint.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
			this.menuFilePrint.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrint.Text = "印刷-作業中の書類(P)";
			this.menuFilePrint.ToolTipText = "作業中の書類を印刷します。";
			this.menuFilePrint.Click += new System.EventHandler(this.menuStripFilePrint_Click);
			this.menuFilePrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrintAll.Name = "menuFilePrintAll";
			this.menuFilePrintAll.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrintAll.Text = "印刷-すべての書類";
			this.menuFilePrintAll.ToolTipText = "作業中のファイル内にあるすべての書類を印刷します。";
			this.menuFilePrintAll.Click += new System.EventHandler(this.menuFilePrintAll_Click);
			this.menuFilePrintAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFilePrintCustom.Name = "menuFilePrintCustom";
			this.menuFilePrintCustom.Size = new System.Drawing.Size(250, 22);
			this.menuFilePrintCustom.Text = "印刷-書類を選択";
			this.menuFilePrintCustom.ToolTipText = "作業中のファイル内にある書類を選択して印刷します。";
			this.menuFilePrintCustom.Click += new System.EventHandler(this.menuFilePrintCustom_Click);
			this.menuFilePrintCustom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparatorBeforeRecent.Name = "toolStripSeparatorBeforeRecent";
			this.toolStripSeparatorBeforeRecent.Size = new System.Drawing.Size(247, 6);
			this.menuFileMRU.Enabled = false;
			this.menuFileMRU.Name = "menuFileMRU";
			this.menuFileMRU.Size = new System.Drawing.Size(250, 22);
			this.menuFileMRU.Text = "最近使用したファイルのリスト";
			this.menuFileMRU.ToolTipText = "最近使用したファイルのリストです｡";
			this.menuFileMRU.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuFileAppExit.Name = "menuFileAppExit";
			this.menuFileAppExit.Size = new System.Drawing.Size(250, 22);
			this.menuFileAppExit.Text = "すごい位置合わせPRO7の終了(&X)";
			this.menuFileAppExit.ToolTipText = "すごい位置合わせPRO7を終了します。";
			this.menuFileAppExit.Click += new System.EventHandler(this.menuFileAppExit_Click);
			this.menuFileAppExit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuEditUndo,
				this.menuEditRedo,
				toolStripSeparator7,
				this.menuEditCut,
				this.menuEditCopy,
				this.menuEditPaste,
				this.menuEditDelete,
				toolStripSeparator8,
				this.menuEditCopyText,
				this.menuEditPasteText,
				this.menuEditDeleteText,
				this.toolStripSeparator5,
				this.menuEditCopyFormat,
				this.menuEditPasteFormat,
				toolStripSeparator9,
				this.menuEditFindText,
				this.menuEditReplaceText,
				toolStripSeparator10,
				this.menuEditSelectAll,
				this.menuEditClearSelection,
				this.menuEditInvertSelection,
				this.menuEditSelect,
				toolStripSeparator51,
				this.menuEditGroup});
			this.menuEdit.Name = "menuEdit";
			this.menuEdit.Size = new System.Drawing.Size(57, 20);
			this.menuEdit.Text = "編集(&E)";
			this.menuEdit.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuEditUndo.Name = "menuEditUndo";
			this.menuEditUndo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z;
			this.menuEditUndo.Size = new System.Drawing.Size(314, 22);
			this.menuEditUndo.Text = "元に戻す(&U)";
			this.menuEditUndo.ToolTipText = "直前に行った操作を元に戻します｡";
			this.menuEditUndo.Click += new System.EventHandler(this.menuEditUndo_Click);
			this.menuEditUndo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditRedo.Name = "menuEditRedo";
			this.menuEditRedo.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.Z;
			this.menuEditRedo.Size = new System.Drawing.Size(314, 22);
			this.menuEditRedo.Text = "繰り返す(&R)";
			this.menuEditRedo.ToolTipText = "「元に戻す」で戻した操作を再度実行します。";
			this.menuEditRedo.Click += new System.EventHandler(this.menuEditRedo_Click);
			this.menuEditRedo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditCut.Name = "menuEditCut";
			this.menuEditCut.Size = new System.Drawing.Size(314, 22);
			this.menuEditCut.Text = "切り取り(&T)";
			this.menuEditCut.ToolTipText = "選択したオブジェクトを切り取ります。";
			this.menuEditCut.Click += new System.EventHandler(this.menuEditCut_Click);
			this.menuEditCut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditCopy.Name = "menuEditCopy";
			this.menuEditCopy.Size = new System.Drawing.Size(314, 22);
			this.menuEditCopy.Text = "コピー(&C)";
			this.menuEditCopy.ToolTipText = "選択したオブジェクトをコピーします。";
			this.menuEditCopy.Click += new System.EventHandler(this.menuEditCopy_Click);
			this.menuEditCopy.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditPaste.Name = "menuEditPaste";
			this.menuEditPaste.Size = new System.Drawing.Size(314, 22);
			this.menuEditPaste.Text = "貼り付け(&V)";
			this.menuEditPaste.ToolTipText = "「切り取り」または「コピー」したオブジェクトを貼り付けます。";
			this.menuEditPaste.Click += new System.EventHandler(this.menuEditPaste_Click);
			this.menuEditPaste.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditDelete.Name = "menuEditDelete";
			this.menuEditDelete.Size = new System.Drawing.Size(314, 22);
			this.menuEditDelete.Text = "削除(&D)";
			this.menuEditDelete.ToolTipText = "選択したオブジェクトを削除します。";
			this.menuEditDelete.Click += new System.EventHandler(this.menuEditDelete_Click);
			this.menuEditDelete.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditCopyText.Name = "menuEditCopyText";
			this.menuEditCopyText.Size = new System.Drawing.Size(314, 22);
			this.menuEditCopyText.Text = "文字のみをコピー";
			this.menuEditCopyText.ToolTipText = "選択したオブジェクトの文字列のみをコピーします。";
			this.menuEditCopyText.Click += new System.EventHandler(this.menuEditCopyText_Click);
			this.menuEditCopyText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditPasteText.Name = "menuEditPasteText";
			this.menuEditPasteText.Size = new System.Drawing.Size(314, 22);
			this.menuEditPasteText.Text = "文字のみ貼り付け";
			this.menuEditPasteText.ToolTipText = "選択したオブジェクトに文字列のみを貼り付けます。";
			this.menuEditPasteText.Click += new System.EventHandler(this.menuEditPasteText_Click);
			this.menuEditPasteText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditDeleteText.Name = "menuEditDeleteText";
			this.menuEditDeleteText.Size = new System.Drawing.Size(314, 22);
			this.menuEditDeleteText.Text = "文字のみ削除";
			this.menuEditDeleteText.ToolTipText = "選択したオブジェクトの文字列のみを削除します。";
			this.menuEditDeleteText.Click += new System.EventHandler(this.menuEditDeleteText_Click);
			this.menuEditDeleteText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(311, 6);
			this.menuEditCopyFormat.Name = "menuEditCopyFormat";
			this.menuEditCopyFormat.Size = new System.Drawing.Size(314, 22);
			this.menuEditCopyFormat.Text = "書式のコピー";
			this.menuEditCopyFormat.ToolTipText = "選択したオブジェクトの書式のみをコピーします。";
			this.menuEditCopyFormat.Click += new System.EventHandler(this.menuEditCopyFormat_Click);
			this.menuEditCopyFormat.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditPasteFormat.Name = "menuEditPasteFormat";
			this.menuEditPasteFormat.Size = new System.Drawing.Size(314, 22);
			this.menuEditPasteFormat.Text = "書式の貼り付け";
			this.menuEditPasteFormat.ToolTipText = "選択したオブジェクトに書式のみを貼り付けます。";
			this.menuEditPasteFormat.Click += new System.EventHandler(this.menuEditPasteFormat_Click);
			this.menuEditPasteFormat.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditFindText.Name = "menuEditFindText";
			this.menuEditFindText.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F;
			this.menuEditFindText.Size = new System.Drawing.Size(314, 22);
			this.menuEditFindText.Text = "文字列の検索";
			this.menuEditFindText.ToolTipText = "指定した文字列の検索を行います。";
			this.menuEditFindText.Click += new System.EventHandler(this.menuEditFindText_Click);
			this.menuEditFindText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditReplaceText.Name = "menuEditReplaceText";
			this.menuEditReplaceText.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H;
			this.menuEditReplaceText.Size = new System.Drawing.Size(314, 22);
			this.menuEditReplaceText.Text = "文字列の置換";
			this.menuEditReplaceText.ToolTipText = "指定した文字列を別の文字列に置換します。";
			this.menuEditReplaceText.Click += new System.EventHandler(this.menuEditReplaceText_Click);
			this.menuEditReplaceText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditSelectAll.Name = "menuEditSelectAll";
			this.menuEditSelectAll.Size = new System.Drawing.Size(314, 22);
			this.menuEditSelectAll.Text = "オブジェクトをすべて選択(&A)";
			this.menuEditSelectAll.ToolTipText = "すべてのオブジェクトを選択状態にします。";
			this.menuEditSelectAll.Click += new System.EventHandler(this.menuEditSelectAll_Click);
			this.menuEditSelectAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditClearSelection.Name = "menuEditClearSelection";
			this.menuEditClearSelection.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D;
			this.menuEditClearSelection.Size = new System.Drawing.Size(314, 22);
			this.menuEditClearSelection.Text = "オブジェクトの選択を解除";
			this.menuEditClearSelection.ToolTipText = "現在選択されているオブジェクトの選択状態を解除します。";
			this.menuEditClearSelection.Click += new System.EventHandler(this.menuEditClearSelection_Click);
			this.menuEditClearSelection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditInvertSelection.Name = "menuEditInvertSelection";
			this.menuEditInvertSelection.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.I;
			this.menuEditInvertSelection.Size = new System.Drawing.Size(314, 22);
			this.menuEditInvertSelection.Text = "オブジェクトの選択状態を反転";
			this.menuEditInvertSelection.ToolTipText = "オブジェクトの選択状態を反転します。";
			this.menuEditInvertSelection.Click += new System.EventHandler(this.menuEditInvertSelection_Click);
			this.menuEditInvertSelection.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditSelect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuEditSelectText,
				this.menuEditSelectShape,
				this.menuEditSelectImage,
				this.menuEditSelectCheck});
			this.menuEditSelect.Name = "menuEditSelect";
			this.menuEditSelect.Size = new System.Drawing.Size(314, 22);
			this.menuEditSelect.Text = "一括選択";
			this.menuEditSelectText.Name = "menuEditSelectText";
			this.menuEditSelectText.Size = new System.Drawing.Size(229, 22);
			this.menuEditSelectText.Text = "文字オブジェクト";
			this.menuEditSelectText.ToolTipText = "文字オブジェクトのみを選択します。";
			this.menuEditSelectText.Click += new System.EventHandler(this.menuEditSelectText_Click);
			this.menuEditSelectText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditSelectShape.Name = "menuEditSelectShape";
			this.menuEditSelectShape.Size = new System.Drawing.Size(229, 22);
			this.menuEditSelectShape.Text = "図形オブジェクト";
			this.menuEditSelectShape.ToolTipText = "図形オブジェクトのみを選択します。";
			this.menuEditSelectShape.Click += new System.EventHandler(this.menuEditSelectShape_Click);
			this.menuEditSelectShape.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditSelectImage.Name = "menuEditSelectImage";
			this.menuEditSelectImage.Size = new System.Drawing.Size(229, 22);
			this.menuEditSelectImage.Text = "画像オブジェクト";
			this.menuEditSelectImage.ToolTipText = "画像オブジェクトのみを選択します。";
			this.menuEditSelectImage.Click += new System.EventHandler(this.menuEditSelectImage_Click);
			this.menuEditSelectImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditSelectCheck.Name = "menuEditSelectCheck";
			this.menuEditSelectCheck.Size = new System.Drawing.Size(229, 22);
			this.menuEditSelectCheck.Text = "チェックマークオブジェクト";
			this.menuEditSelectCheck.ToolTipText = "チェックマークオブジェクトのみを選択します。";
			this.menuEditSelectCheck.Click += new System.EventHandler(this.menuEditSelectCheck_Click);
			this.menuEditSelectCheck.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuEditGroup.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolEditGroup,
				this.toolEditUnGroup});
			this.menuEditGroup.Name = "menuEditGroup";
			this.menuEditGroup.Size = new System.Drawing.Size(314, 22);
			this.menuEditGroup.Text = "グループ化";
			this.menuEditGroup.ToolTipText = "選択オブジェクトをグループ化します。";
			this.toolEditGroup.Name = "toolEditGroup";
			this.toolEditGroup.Size = new System.Drawing.Size(145, 22);
			this.toolEditGroup.Text = "グループ化";
			this.toolEditGroup.ToolTipText = "選択オブジェクトをグループ化します。";
			this.toolEditGroup.Click += new System.EventHandler(this.toolEditGroup_Click);
			this.toolEditGroup.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolEditUnGroup.Name = "toolEditUnGroup";
			this.toolEditUnGroup.Size = new System.Drawing.Size(145, 22);
			this.toolEditUnGroup.Text = "グループ解除";
			this.toolEditUnGroup.ToolTipText = "オブジェクトのグループ化を解除します。";
			this.toolEditUnGroup.Click += new System.EventHandler(this.toolEditUnGroup_Click);
			this.toolEditUnGroup.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuViewStatusBar,
				this.toolStripSeparator61,
				this.menuViewObjectProperty,
				this.toolStripSeparator62,
				this.menuViewResetToolbar,
				toolStripSeparator11,
				this.menuViewRuler,
				this.menuViewGrid,
				toolStripSeparator12,
				this.menuViewGuide,
				this.menuViewNewGuide,
				this.menuViewDeleteAllGuide,
				this.menuViewLockGuide,
				toolStripSeparator13,
				this.menuViewGuideSnap,
				this.menuViewGrideSnap,
				this.menuViewGrideSnapDirection,
				this.toolStripSeparator65,
				this.menuBackgroundZoom});
			this.menuView.Name = "menuView";
			this.menuView.Size = new System.Drawing.Size(58, 20);
			this.menuView.Text = "表示(&V)";
			this.menuView.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuViewMainToolbar.Checked = true;
			this.menuViewMainToolbar.CheckOnClick = true;
			this.menuViewMainToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewMainToolbar.Name = "menuViewMainToolbar";
			this.menuViewMainToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewMainToolbar.Text = "メインツールバー(&M)";
			this.menuViewMainToolbar.ToolTipText = "メインツールバーの表示/非表示を切り替えます。";
			this.menuViewMainToolbar.Click += new System.EventHandler(this.menuViewMainToolbar_Click);
			this.menuViewMainToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewEditToolbar.Checked = true;
			this.menuViewEditToolbar.CheckOnClick = true;
			this.menuViewEditToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewEditToolbar.Name = "menuViewEditToolbar";
			this.menuViewEditToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewEditToolbar.Text = "編集ツールバー(&E)";
			this.menuViewEditToolbar.ToolTipText = "編集ツールバーの表示/非表示を切り替えます。";
			this.menuViewEditToolbar.Click += new System.EventHandler(this.menuViewEditToolbar_Click);
			this.menuViewEditToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewObjectToolbar.Checked = true;
			this.menuViewObjectToolbar.CheckOnClick = true;
			this.menuViewObjectToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewObjectToolbar.Name = "menuViewObjectToolbar";
			this.menuViewObjectToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewObjectToolbar.Text = "オブジェクトツールバー(&O)";
			this.menuViewObjectToolbar.ToolTipText = "オブジェクト整列ツールバーの表示/非表示を切り替えます。";
			this.menuViewObjectToolbar.Click += new System.EventHandler(this.menuViewObjectToolbar_Click);
			this.menuViewObjectToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewCreateShapeToolbar.Checked = true;
			this.menuViewCreateShapeToolbar.CheckOnClick = true;
			this.menuViewCreateShapeToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewCreateShapeToolbar.Name = "menuViewCreateShapeToolbar";
			this.menuViewCreateShapeToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewCreateShapeToolbar.Text = "図形オブジェクトツールバー(&H)";
			this.menuViewCreateShapeToolbar.ToolTipText = "図形オブジェクトツールバーの表示/非表示を切り替えます。";
			this.menuViewCreateShapeToolbar.Click += new System.EventHandler(this.menuViewCreateShapeToolbar_Click);
			this.menuViewCreateShapeToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewArrangeToolbar.Checked = true;
			this.menuViewArrangeToolbar.CheckOnClick = true;
			this.menuViewArrangeToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewArrangeToolbar.Name = "menuViewArrangeToolbar";
			this.menuViewArrangeToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewArrangeToolbar.Text = "オブジェクト整列ツールバー(&B)";
			this.menuViewArrangeToolbar.ToolTipText = "オブジェクト整列ツールバーの表示/非表示を切り替えます。";
			this.menuViewArrangeToolbar.Click += new System.EventHandler(this.menuViewArrangeToolbar_Click);
			this.menuViewArrangeToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewControlToolbar.Checked = true;
			this.menuViewControlToolbar.CheckOnClick = true;
			this.menuViewControlToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewControlToolbar.Name = "menuViewControlToolbar";
			this.menuViewControlToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewControlToolbar.Text = "オブジェクト操作ツールバー(&R)";
			this.menuViewControlToolbar.ToolTipText = "オブジェクト操作ツールバーの表示/非表示を切り替えます。";
			this.menuViewControlToolbar.Click += new System.EventHandler(this.menuViewControlToolbar_Click);
			this.menuViewControlToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewStatusBar.Checked = true;
			this.menuViewStatusBar.CheckOnClick = true;
			this.menuViewStatusBar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewStatusBar.Name = "menuViewStatusBar";
			this.menuViewStatusBar.Size = new System.Drawing.Size(264, 22);
			this.menuViewStatusBar.Text = "ステータスバー(&S)";
			this.menuViewStatusBar.ToolTipText = "ステータスバーの表示/非表示を切り替えます。";
			this.menuViewStatusBar.Click += new System.EventHandler(this.menuViewStatusBar_Click);
			this.menuViewStatusBar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewSwitchToolbarIcon.Checked = true;
			this.menuViewSwitchToolbarIcon.CheckOnClick = true;
			this.menuViewSwitchToolbarIcon.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewSwitchToolbarIcon.Name = "menuViewSwitchToolbarIcon";
			this.menuViewSwitchToolbarIcon.Size = new System.Drawing.Size(264, 22);
			this.menuViewSwitchToolbarIcon.Text = "ツールバーのアイコンを大きく表示";
			this.menuViewSwitchToolbarIcon.ToolTipText = "ツールバーのアイコン表示の大/小を切り替えます。";
			this.menuViewSwitchToolbarIcon.Click += new System.EventHandler(this.menuViewSwitchToolbarIcon_Click);
			this.menuViewSwitchToolbarIcon.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewObjectProperty.Checked = true;
			this.menuViewObjectProperty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewObjectProperty.Name = "menuViewObjectProperty";
			this.menuViewObjectProperty.Size = new System.Drawing.Size(264, 22);
			this.menuViewObjectProperty.Text = "左側ツールパネルを表示(&P)";
			this.menuViewObjectProperty.ToolTipText = "左側ツールパネルを開閉します。";
			this.menuViewObjectProperty.Click += new System.EventHandler(this.menuViewObjectProperty_Click);
			this.menuViewObjectProperty.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewResetToolbar.Name = "menuViewResetToolbar";
			this.menuViewResetToolbar.Size = new System.Drawing.Size(264, 22);
			this.menuViewResetToolbar.Text = "画面を初期配置に戻す";
			this.menuViewResetToolbar.ToolTipText = "ツールバーや各種ウィンドウの配置を出荷時の状態に戻します。";
			this.menuViewResetToolbar.Click += new System.EventHandler(this.menuViewResetToolbar_Click);
			this.menuViewResetToolbar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewRuler.Checked = true;
			this.menuViewRuler.CheckOnClick = true;
			this.menuViewRuler.CheckState = System.Windows.Forms.CheckState.Checked;
			this.menuViewRuler.Name = "menuViewRuler";
			this.menuViewRuler.Size = new System.Drawing.Size(264, 22);
			this.menuViewRuler.Text = "定規表示(&R)";
			this.menuViewRuler.ToolTipText = "定規の表示/非表示を切り替えます。";
			this.menuViewRuler.Click += new System.EventHandler(this.menuViewRuler_Click);
			this.menuViewRuler.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrid.Name = "menuViewGrid";
			this.menuViewGrid.Size = new System.Drawing.Size(264, 22);
			this.menuViewGrid.Text = "グリッド表示(&G)";
			this.menuViewGrid.ToolTipText = "グリッドの表示/非表示を切り替えます。";
			this.menuViewGrid.Click += new System.EventHandler(this.menuViewGrid_Click);
			this.menuViewGrid.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGuide.CheckOnClick = true;
			this.menuViewGuide.Name = "menuViewGuide";
			this.menuViewGuide.Size = new System.Drawing.Size(264, 22);
			this.menuViewGuide.Text = "ガイドの表示(&V)";
			this.menuViewGuide.ToolTipText = "ガイドの表示/非表示を切り替えます。";
			this.menuViewGuide.Click += new System.EventHandler(this.menuViewGuide_Click);
			this.menuViewGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewNewGuide.Name = "menuViewNewGuide";
			this.menuViewNewGuide.Size = new System.Drawing.Size(264, 22);
			this.menuViewNewGuide.Text = "ガイドの作成(&C)...";
			this.menuViewNewGuide.ToolTipText = "新規にガイドを作成します。";
			this.menuViewNewGuide.Click += new System.EventHandler(this.menuViewNewGuide_Click);
			this.menuViewNewGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewDeleteAllGuide.Name = "menuViewDeleteAllGuide";
			this.menuViewDeleteAllGuide.Size = new System.Drawing.Size(264, 22);
			this.menuViewDeleteAllGuide.Text = "すべてのガイドの消去(&A)";
			this.menuViewDeleteAllGuide.ToolTipText = "すべてのガイドを削除します。";
			this.menuViewDeleteAllGuide.Click += new System.EventHandler(this.menuViewDeleteAllGuide_Click);
			this.menuViewDeleteAllGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewLockGuide.Name = "menuViewLockGuide";
			this.menuViewLockGuide.Size = new System.Drawing.Size(264, 22);
			this.menuViewLockGuide.Text = "ガイドのロック(&L)";
			this.menuViewLockGuide.ToolTipText = "すべてのガイドをロックします。";
			this.menuViewLockGuide.Click += new System.EventHandler(this.menuViewLockGuide_Click);
			this.menuViewLockGuide.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGuideSnap.CheckOnClick = true;
			this.menuViewGuideSnap.Name = "menuViewGuideSnap";
			this.menuViewGuideSnap.Size = new System.Drawing.Size(264, 22);
			this.menuViewGuideSnap.Text = "ガイドにスナップ(&N)";
			this.menuViewGuideSnap.ToolTipText = "ガイドにスナップのオン/オフを切り替えます。";
			this.menuViewGuideSnap.Click += new System.EventHandler(this.menuViewGuideSnap_Click);
			this.menuViewGuideSnap.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrideSnap.CheckOnClick = true;
			this.menuViewGrideSnap.Name = "menuViewGrideSnap";
			this.menuViewGrideSnap.Size = new System.Drawing.Size(264, 22);
			this.menuViewGrideSnap.Text = "グリッドにスナップ(&P)";
			this.menuViewGrideSnap.ToolTipText = "グリッドにスナップのオン/オフを切り替えます。";
			this.menuViewGrideSnap.Click += new System.EventHandler(this.menuViewGrideSnap_Click);
			this.menuViewGrideSnap.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrideSnapDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuViewGrideSnapDirectionLeftTop,
				this.menuViewGrideSnapDirectionRightTop,
				this.menuViewGrideSnapDirectionLeftBottom,
				this.menuViewGrideSnapDirectionRightBottom});
			this.menuViewGrideSnapDirection.Name = "menuViewGrideSnapDirection";
			this.menuViewGrideSnapDirection.Size = new System.Drawing.Size(264, 22);
			this.menuViewGrideSnapDirection.Text = "グリッドにスナップの方向";
			this.menuViewGrideSnapDirectionLeftTop.Name = "menuViewGrideSnapDirectionLeftTop";
			this.menuViewGrideSnapDirectionLeftTop.Size = new System.Drawing.Size(98, 22);
			this.menuViewGrideSnapDirectionLeftTop.Text = "左上";
			this.menuViewGrideSnapDirectionLeftTop.ToolTipText = "グリッドにスナップする基点を左上に設定します。";
			this.menuViewGrideSnapDirectionLeftTop.Click += new System.EventHandler(this.menuViewGrideSnapDirectionLeftTop_Click);
			this.menuViewGrideSnapDirectionLeftTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrideSnapDirectionRightTop.Name = "menuViewGrideSnapDirectionRightTop";
			this.menuViewGrideSnapDirectionRightTop.Size = new System.Drawing.Size(98, 22);
			this.menuViewGrideSnapDirectionRightTop.Text = "右上";
			this.menuViewGrideSnapDirectionRightTop.ToolTipText = "グリッドにスナップする基点を右上に設定します。";
			this.menuViewGrideSnapDirectionRightTop.Click += new System.EventHandler(this.menuViewGrideSnapDirectionRightTop_Click);
			this.menuViewGrideSnapDirectionRightTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrideSnapDirectionLeftBottom.Name = "menuViewGrideSnapDirectionLeftBottom";
			this.menuViewGrideSnapDirectionLeftBottom.Size = new System.Drawing.Size(98, 22);
			this.menuViewGrideSnapDirectionLeftBottom.Text = "左下";
			this.menuViewGrideSnapDirectionLeftBottom.ToolTipText = "グリッドにスナップする基点を左下に設定します。";
			this.menuViewGrideSnapDirectionLeftBottom.Click += new System.EventHandler(this.menuViewGrideSnapDirectionLeftBottom_Click);
			this.menuViewGrideSnapDirectionLeftBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuViewGrideSnapDirectionRightBottom.Name = "menuViewGrideSnapDirectionRightBottom";
			this.menuViewGrideSnapDirectionRightBottom.Size = new System.Drawing.Size(98, 22);
			this.menuViewGrideSnapDirectionRightBottom.Text = "右下";
			this.menuViewGrideSnapDirectionRightBottom.ToolTipText = "グリッドにスナップする基点を右下に設定します。";
			this.menuViewGrideSnapDirectionRightBottom.Click += new System.EventHandler(this.menuViewGrideSnapDirectionRightBottom_Click);
			this.menuViewGrideSnapDirectionRightBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundZoom.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuBackgroundZoomIn,
				this.menuBackgroundZoomOut,
				this.menuBackgroundZoomNormal,
				this.menuBackgroundZoomAll});
			this.menuBackgroundZoom.Name = "menuBackgroundZoom";
			this.menuBackgroundZoom.Size = new System.Drawing.Size(264, 22);
			this.menuBackgroundZoom.Text = "編集画面の拡大縮小(&I)";
			this.menuBackgroundZoomIn.Name = "menuBackgroundZoomIn";
			this.menuBackgroundZoomIn.Size = new System.Drawing.Size(187, 22);
			this.menuBackgroundZoomIn.Text = "編集画面の拡大表示";
			this.menuBackgroundZoomIn.ToolTipText = "編集画面を拡大表示します。";
			this.menuBackgroundZoomIn.Click += new System.EventHandler(this.toolStripBackgroundZoomIn_Click);
			this.menuBackgroundZoomIn.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundZoomOut.Name = "menuBackgroundZoomOut";
			this.menuBackgroundZoomOut.Size = new System.Drawing.Size(187, 22);
			this.menuBackgroundZoomOut.Text = "編集画面の縮小表示";
			this.menuBackgroundZoomOut.ToolTipText = "編集画面を縮小表示します。";
			this.menuBackgroundZoomOut.Click += new System.EventHandler(this.toolStripBackgroundZoomOut_Click);
			this.menuBackgroundZoomOut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundZoomNormal.Name = "menuBackgroundZoomNormal";
			this.menuBackgroundZoomNormal.Size = new System.Drawing.Size(187, 22);
			this.menuBackgroundZoomNormal.Text = "背景画像の100%表示";
			this.menuBackgroundZoomNormal.ToolTipText = "背景画像を100%表示します。";
			this.menuBackgroundZoomNormal.Click += new System.EventHandler(this.toolStripBackgroundZoomNormal_Click);
			this.menuBackgroundZoomNormal.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundZoomAll.Name = "menuBackgroundZoomAll";
			this.menuBackgroundZoomAll.Size = new System.Drawing.Size(187, 22);
			this.menuBackgroundZoomAll.Text = "背景画像の全体表示";
			this.menuBackgroundZoomAll.ToolTipText = "背景画像を全体表示します。";
			this.menuBackgroundZoomAll.Click += new System.EventHandler(this.toolStripBackgroundZoomAll_Click);
			this.menuBackgroundZoomAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuObjectNewText,
				this.menuObjectNewMatrix,
				this.menuObjectNewShape,
				this.menuObjectNewImage,
				this.menuObjectNewTableLinker,
				this.menuObjectNewCheck,
				this.menuObjectNewLabelTableLnk,
				this.menuObjectSelectObject,
				this.toolStripSeparator50,
				this.menuObjectManager,
				this.menuRectObjectManager,
				toolStripSeparator14,
				this.menuObjectTransparency,
				this.menuObjectLock,
				toolStripSeparator15,
				this.menuObjectRotateImage,
				toolStripSeparator16,
				this.menuObjectAlign,
				toolStripSeparator19,
				this.menuObjectFieldInfo,
				this.menuObjectLockAll,
				this.menuObectTransparentAll,
				toolStripSeparator20,
				this.menuObjectOrderTop,
				this.menuObjectOrderBottom,
				this.menuObjectOrderFront,
				this.menuObjectOrderBack,
				this.toolStripSeparator21,
				this.menuObjectRecognizeTable,
				this.menuObjectNewRecogRegion,
				toolStripSeparator23,
				this.menuObjectDeleteOutdoor});
			this.menuObject.Name = "menuObject";
			this.menuObject.Size = new System.Drawing.Size(108, 20);
			this.menuObject.Text = "オブジェクト(&O)";
			this.menuObject.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuObjectNewText.Name = "menuObjectNewText";
			this.menuObjectNewText.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewText.Text = "文字オブジェクト作成(&T)";
			this.menuObjectNewText.ToolTipText = "新規に文字オブジェクトを作成します｡";
			this.menuObjectNewText.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectNewText.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewMatrix.Name = "menuObjectNewMatrix";
			this.menuObjectNewMatrix.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewMatrix.Text = "一括文字オブジェクト作成(&M)";
			this.menuObjectNewMatrix.ToolTipText = "新規に文字オブジェクトを一括作成します。";
			this.menuObjectNewMatrix.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectNewMatrix.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewShape.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuObjectShapeNewLine,
				this.menuObjectShapeRect,
				this.menuObjectShapeRound,
				this.menuObjectShapeRoundRect,
				this.menuObjectShapeStar,
				this.menuObjectShapeDiamond,
				this.menuObjectShapeHeart,
				this.menuObjectShapeCheck1,
				this.menuObjectShapeCheck2});
			this.menuObjectNewShape.Name = "menuObjectNewShape";
			this.menuObjectNewShape.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewShape.Text = "図形オブジェクト作成(&Q)";
			this.menuObjectNewShape.ToolTipText = "新規に図形オブジェクトを作成します｡";
			this.menuObjectNewShape.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeNewLine.Name = "menuObjectShapeNewLine";
			this.menuObjectShapeNewLine.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeNewLine.Text = "直線";
			this.menuObjectShapeNewLine.ToolTipText = "新規に図形オブジェクト（直線）を作成します。";
			this.menuObjectShapeNewLine.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeNewLine.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeRect.Name = "menuObjectShapeRect";
			this.menuObjectShapeRect.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeRect.Text = "四角形";
			this.menuObjectShapeRect.ToolTipText = "新規に図形オブジェクト（四角形）を作成します。";
			this.menuObjectShapeRect.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeRect.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeRound.Name = "menuObjectShapeRound";
			this.menuObjectShapeRound.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeRound.Text = "楕円";
			this.menuObjectShapeRound.ToolTipText = "新規に図形オブジェクト（楕円）を作成します。";
			this.menuObjectShapeRound.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeRound.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeRoundRect.Name = "menuObjectShapeRoundRect";
			this.menuObjectShapeRoundRect.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeRoundRect.Text = "角丸四角形";
			this.menuObjectShapeRoundRect.ToolTipText = "新規に図形オブジェクト（角丸四角形）を作成します。";
			this.menuObjectShapeRoundRect.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeRoundRect.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeStar.Name = "menuObjectShapeStar";
			this.menuObjectShapeStar.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeStar.Text = "星形";
			this.menuObjectShapeStar.ToolTipText = "新規に図形オブジェクト（星形）を作成します。";
			this.menuObjectShapeStar.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeStar.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeDiamond.Name = "menuObjectShapeDiamond";
			this.menuObjectShapeDiamond.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeDiamond.Text = "菱形";
			this.menuObjectShapeDiamond.ToolTipText = "新規に図形オブジェクト（菱形）を作成します。";
			this.menuObjectShapeDiamond.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeDiamond.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeHeart.Name = "menuObjectShapeHeart";
			this.menuObjectShapeHeart.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeHeart.Text = "ハート形";
			this.menuObjectShapeHeart.ToolTipText = "新規に図形オブジェクト（ハート形）を作成します。";
			this.menuObjectShapeHeart.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeHeart.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeCheck1.Name = "menuObjectShapeCheck1";
			this.menuObjectShapeCheck1.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeCheck1.Text = "チェックマーク１";
			this.menuObjectShapeCheck1.ToolTipText = "新規に図形オブジェクト（チェックマーク１）を作成します。";
			this.menuObjectShapeCheck1.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeCheck1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectShapeCheck2.Name = "menuObjectShapeCheck2";
			this.menuObjectShapeCheck2.Size = new System.Drawing.Size(169, 22);
			this.menuObjectShapeCheck2.Text = "チェックマーク２";
			this.menuObjectShapeCheck2.ToolTipText = "新規に図形オブジェクト（チェックマーク２）を作成します。";
			this.menuObjectShapeCheck2.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectShapeCheck2.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewImage.Name = "menuObjectNewImage";
			this.menuObjectNewImage.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewImage.Text = "画像オブジェクト作成(&I)";
			this.menuObjectNewImage.ToolTipText = "新規に画像オブジェクトを作成します｡";
			this.menuObjectNewImage.Click += new System.EventHandler(this.menuObjectNewImage_Click);
			this.menuObjectNewImage.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewTableLinker.Name = "menuObjectNewTableLinker";
			this.menuObjectNewTableLinker.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewTableLinker.Text = "表オブジェクト作成(&K)";
			this.menuObjectNewTableLinker.ToolTipText = "新規に表オブジェクトを作成します｡";
			this.menuObjectNewTableLinker.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectNewTableLinker.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewCheck.Name = "menuObjectNewCheck";
			this.menuObjectNewCheck.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewCheck.Text = "チェックマークオブジェクト作成(&H)";
			this.menuObjectNewCheck.ToolTipText = "新規にチェックマークオブジェクトを作成します｡";
			this.menuObjectNewCheck.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectNewCheck.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewLabelTableLnk.Name = "menuObjectNewLabelTableLnk";
			this.menuObjectNewLabelTableLnk.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewLabelTableLnk.Text = "ラベルオブジェクト作成(&P)";
			this.menuObjectNewLabelTableLnk.ToolTipText = "新規にラベルオブジェクトを作成します。";
			this.menuObjectNewLabelTableLnk.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectNewLabelTableLnk.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectSelectObject.Name = "menuObjectSelectObject";
			this.menuObjectSelectObject.Size = new System.Drawing.Size(304, 22);
			this.menuObjectSelectObject.Text = "オブジェクト選択(&S)";
			this.menuObjectSelectObject.ToolTipText = "オブジェクトの選択を行います。";
			this.menuObjectSelectObject.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectSelectObject.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparator50.Name = "toolStripSeparator50";
			this.toolStripSeparator50.Size = new System.Drawing.Size(301, 6);
			this.menuObjectManager.Name = "menuObjectManager";
			this.menuObjectManager.Size = new System.Drawing.Size(304, 22);
			this.menuObjectManager.Text = "オブジェクトリストの表示(&O)";
			this.menuObjectManager.ToolTipText = "オブジェクトリストの表示/非表示を切り替えます。";
			this.menuObjectManager.Click += new System.EventHandler(this.menuObjectManager_Click);
			this.menuObjectManager.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuRectObjectManager.Name = "menuRectObjectManager";
			this.menuRectObjectManager.Size = new System.Drawing.Size(304, 22);
			this.menuRectObjectManager.Text = "文字オブジェクト入力データ一覧の表示(&E)";
			this.menuRectObjectManager.ToolTipText = "文字オブジェクト入力データ一覧の表示/非表示を切り替えます。";
			this.menuRectObjectManager.Click += new System.EventHandler(this.menuRectObjectManager_Click);
			this.menuRectObjectManager.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectTransparency.Name = "menuObjectTransparency";
			this.menuObjectTransparency.Size = new System.Drawing.Size(304, 22);
			this.menuObjectTransparency.Text = "オブジェクトの透過表示(&V)";
			this.menuObjectTransparency.ToolTipText = "文字オブジェクトの背景色を透過表示します。";
			this.menuObjectTransparency.Click += new System.EventHandler(this.menuObjectTransparency_Click);
			this.menuObjectTransparency.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectLock.Name = "menuObjectLock";
			this.menuObjectLock.Size = new System.Drawing.Size(304, 22);
			this.menuObjectLock.Text = "オブジェクトの固定(&X)";
			this.menuObjectLock.ToolTipText = "選択されたオブジェクトを固定/非固定にします｡";
			this.menuObjectLock.Click += new System.EventHandler(this.menuObjectLock_Click);
			this.menuObjectLock.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectRotateImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuObjectRotateImageCCW90,
				this.menuObjectRotateImageFlip,
				this.menuObjectRotateCW90});
			this.menuObjectRotateImage.Name = "menuObjectRotateImage";
			this.menuObjectRotateImage.Size = new System.Drawing.Size(304, 22);
			this.menuObjectRotateImage.Text = "オブジェクトの回転";
			this.menuObjectRotateImageCCW90.Name = "menuObjectRotateImageCCW90";
			this.menuObjectRotateImageCCW90.Size = new System.Drawing.Size(129, 22);
			this.menuObjectRotateImageCCW90.Text = "左90ﾟ回転";
			this.menuObjectRotateImageCCW90.ToolTipText = "オブジェクトを左90ﾟ回転させます。";
			this.menuObjectRotateImageCCW90.Click += new System.EventHandler(this.toolStripObjectRotateImageCCW90_Click);
			this.menuObjectRotateImageCCW90.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectRotateImageFlip.Name = "menuObjectRotateImageFlip";
			this.menuObjectRotateImageFlip.Size = new System.Drawing.Size(129, 22);
			this.menuObjectRotateImageFlip.Text = "180ﾟ回転";
			this.menuObjectRotateImageFlip.ToolTipText = "オブジェクトを180ﾟ回転させます。";
			this.menuObjectRotateImageFlip.Click += new System.EventHandler(this.toolStripObjectRotateImageFlip_Click);
			this.menuObjectRotateImageFlip.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectRotateCW90.Name = "menuObjectRotateCW90";
			this.menuObjectRotateCW90.Size = new System.Drawing.Size(129, 22);
			this.menuObjectRotateCW90.Text = "右90ﾟ回転";
			this.menuObjectRotateCW90.ToolTipText = "オブジェクトを右90ﾟ回転させます。";
			this.menuObjectRotateCW90.Click += new System.EventHandler(this.toolStripObjectRotateCW90_Click);
			this.menuObjectRotateCW90.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuObjectAlignTop,
				this.menuObjectAlignBottom,
				this.menuObjectAlignLeft,
				this.menuObjectAlignRight,
				this.menuObjectAlignCenter,
				this.menuObjectAlignMiddle,
				this.toolStripSeparator17,
				this.menuObjectAlignEqualizeVertSpace,
				this.menuObjectAlignEqualizeHorzSpace,
				this.toolStripSeparator18,
				this.menuObjectAlignEqualizeHeight,
				this.menuObjectAlignEqualizeWidth,
				this.menuObjectAlignEqualizeSize});
			this.menuObjectAlign.Name = "menuObjectAlign";
			this.menuObjectAlign.Size = new System.Drawing.Size(304, 22);
			this.menuObjectAlign.Text = "オブジェクト整列";
			this.menuObjectAlignTop.Name = "menuObjectAlignTop";
			this.menuObjectAlignTop.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignTop.Text = "上端合わせ(&U)";
			this.menuObjectAlignTop.ToolTipText = "選択されたオブジェクトの上端を合わせます｡";
			this.menuObjectAlignTop.Click += new System.EventHandler(this.menuObjectAlignTop_Click);
			this.menuObjectAlignTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignBottom.Name = "menuObjectAlignBottom";
			this.menuObjectAlignBottom.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignBottom.Text = "下端合わせ(&B)";
			this.menuObjectAlignBottom.ToolTipText = "選択されたオブジェクトの下端を合わせます｡";
			this.menuObjectAlignBottom.Click += new System.EventHandler(this.menuObjectAlignBottom_Click);
			this.menuObjectAlignBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignLeft.Name = "menuObjectAlignLeft";
			this.menuObjectAlignLeft.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignLeft.Text = "左端合わせ(&L)";
			this.menuObjectAlignLeft.ToolTipText = "選択されたオブジェクトの左端を合わせます｡";
			this.menuObjectAlignLeft.Click += new System.EventHandler(this.menuObjectAlignLeft_Click);
			this.menuObjectAlignLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignRight.Name = "menuObjectAlignRight";
			this.menuObjectAlignRight.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignRight.Text = "右端合わせ(&R)";
			this.menuObjectAlignRight.ToolTipText = "選択されたオブジェクトの右端を合わせます｡";
			this.menuObjectAlignRight.Click += new System.EventHandler(this.menuObjectAlignRight_Click);
			this.menuObjectAlignRight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignCenter.Name = "menuObjectAlignCenter";
			this.menuObjectAlignCenter.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignCenter.Text = "垂直方向中央合わせ";
			this.menuObjectAlignCenter.ToolTipText = "垂直方向中央合わせをします｡";
			this.menuObjectAlignCenter.Click += new System.EventHandler(this.menuObjectAlignCenter_Click);
			this.menuObjectAlignCenter.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignMiddle.Name = "menuObjectAlignMiddle";
			this.menuObjectAlignMiddle.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignMiddle.Text = "水平方向中央合わせ";
			this.menuObjectAlignMiddle.ToolTipText = "水平方向中央合わせをします｡";
			this.menuObjectAlignMiddle.Click += new System.EventHandler(this.menuObjectAlignMiddle_Click);
			this.menuObjectAlignMiddle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator17.Size = new System.Drawing.Size(179, 6);
			this.menuObjectAlignEqualizeVertSpace.Name = "menuObjectAlignEqualizeVertSpace";
			this.menuObjectAlignEqualizeVertSpace.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignEqualizeVertSpace.Text = "垂直方向均等分布";
			this.menuObjectAlignEqualizeVertSpace.ToolTipText = "垂直方向に均等に整列します｡";
			this.menuObjectAlignEqualizeVertSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeVertSpace_Click);
			this.menuObjectAlignEqualizeVertSpace.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignEqualizeHorzSpace.Name = "menuObjectAlignEqualizeHorzSpace";
			this.menuObjectAlignEqualizeHorzSpace.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignEqualizeHorzSpace.Text = "水平方向均等分布";
			this.menuObjectAlignEqualizeHorzSpace.ToolTipText = "水平方向に均等に整列します｡";
			this.menuObjectAlignEqualizeHorzSpace.Click += new System.EventHandler(this.menuObjectAlignEqualizeHorzSpace_Click);
			this.menuObjectAlignEqualizeHorzSpace.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator18.Size = new System.Drawing.Size(179, 6);
			this.menuObjectAlignEqualizeHeight.Name = "menuObjectAlignEqualizeHeight";
			this.menuObjectAlignEqualizeHeight.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignEqualizeHeight.Text = "高さ合わせ(&H)";
			this.menuObjectAlignEqualizeHeight.ToolTipText = "選択されたオブジェクトの高さを揃えます｡";
			this.menuObjectAlignEqualizeHeight.Click += new System.EventHandler(this.menuObjectAlignEqualizeHeight_Click);
			this.menuObjectAlignEqualizeHeight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignEqualizeWidth.Name = "menuObjectAlignEqualizeWidth";
			this.menuObjectAlignEqualizeWidth.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignEqualizeWidth.Text = "幅合わせ(&W)";
			this.menuObjectAlignEqualizeWidth.ToolTipText = "選択されたオブジェクトの幅を揃えます｡";
			this.menuObjectAlignEqualizeWidth.Click += new System.EventHandler(this.menuObjectAlignEqualizeWidth_Click);
			this.menuObjectAlignEqualizeWidth.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectAlignEqualizeSize.Name = "menuObjectAlignEqualizeSize";
			this.menuObjectAlignEqualizeSize.Size = new System.Drawing.Size(182, 22);
			this.menuObjectAlignEqualizeSize.Text = "大きさ合わせ(&S)";
			this.menuObjectAlignEqualizeSize.ToolTipText = "選択されたオブジェクトのサイズを揃えます。";
			this.menuObjectAlignEqualizeSize.Click += new System.EventHandler(this.menuObjectAlignEqualizeSize_Click);
			this.menuObjectAlignEqualizeSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectFieldInfo.Name = "menuObjectFieldInfo";
			this.menuObjectFieldInfo.Size = new System.Drawing.Size(304, 22);
			this.menuObjectFieldInfo.Text = "フィールド情報の表示(&N)";
			this.menuObjectFieldInfo.ToolTipText = "フィールド情報の表示/非表示を切り替えます。";
			this.menuObjectFieldInfo.Click += new System.EventHandler(this.menuObjectNew_Click);
			this.menuObjectFieldInfo.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectLockAll.Name = "menuObjectLockAll";
			this.menuObjectLockAll.Size = new System.Drawing.Size(304, 22);
			this.menuObjectLockAll.Text = "オブジェクトの一括固定(&A)";
			this.menuObjectLockAll.ToolTipText = "すべてのオブジェクトの固定/非固定を一括で切り替えます。";
			this.menuObjectLockAll.Click += new System.EventHandler(this.menuObjectLockAll_Click);
			this.menuObjectLockAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObectTransparentAll.Name = "menuObectTransparentAll";
			this.menuObectTransparentAll.Size = new System.Drawing.Size(304, 22);
			this.menuObectTransparentAll.Text = "オブジェクトの一括透過(&C)";
			this.menuObectTransparentAll.ToolTipText = "すべてのオブジェクト背景色の透過/非透過を一括で切り替えます。";
			this.menuObectTransparentAll.Click += new System.EventHandler(this.menuObectTransparentAll_Click);
			this.menuObectTransparentAll.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectOrderTop.Name = "menuObjectOrderTop";
			this.menuObjectOrderTop.Size = new System.Drawing.Size(304, 22);
			this.menuObjectOrderTop.Text = "最前面へ移動(&F)";
			this.menuObjectOrderTop.ToolTipText = "選択されたオブジェクトを最前面へ移動します。";
			this.menuObjectOrderTop.Click += new System.EventHandler(this.menuObjectOrderTop_Click);
			this.menuObjectOrderTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectOrderBottom.Name = "menuObjectOrderBottom";
			this.menuObjectOrderBottom.Size = new System.Drawing.Size(304, 22);
			this.menuObjectOrderBottom.Text = "最背面へ移動(&B)";
			this.menuObjectOrderBottom.ToolTipText = "選択されたオブジェクトを最後面へ移動します。";
			this.menuObjectOrderBottom.Click += new System.EventHandler(this.menuObjectOrderBottom_Click);
			this.menuObjectOrderBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectOrderFront.Name = "menuObjectOrderFront";
			this.menuObjectOrderFront.Size = new System.Drawing.Size(304, 22);
			this.menuObjectOrderFront.Text = "前面へ移動";
			this.menuObjectOrderFront.ToolTipText = "選択されたオブジェクトを前面へ移動します。";
			this.menuObjectOrderFront.Click += new System.EventHandler(this.menuObjectOrderFront_Click);
			this.menuObjectOrderFront.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectOrderBack.Name = "menuObjectOrderBack";
			this.menuObjectOrderBack.Size = new System.Drawing.Size(304, 22);
			this.menuObjectOrderBack.Text = "背面へ移動";
			this.menuObjectOrderBack.ToolTipText = "選択されたオブジェクトを背面へ移動します。";
			this.menuObjectOrderBack.Click += new System.EventHandler(this.menuObjectOrderBack_Click);
			this.menuObjectOrderBack.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator21.Size = new System.Drawing.Size(301, 6);
			this.menuObjectRecognizeTable.Name = "menuObjectRecognizeTable";
			this.menuObjectRecognizeTable.Size = new System.Drawing.Size(304, 22);
			this.menuObjectRecognizeTable.Text = "自動表認識(&R)";
			this.menuObjectRecognizeTable.ToolTipText = "背景画像の表を認識し文字オブジェクトを一括で自動作成します。";
			this.menuObjectRecognizeTable.Click += new System.EventHandler(this.toolStripObjectRecogRegion_Click);
			this.menuObjectRecognizeTable.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectNewRecogRegion.Name = "menuObjectNewRecogRegion";
			this.menuObjectNewRecogRegion.Size = new System.Drawing.Size(304, 22);
			this.menuObjectNewRecogRegion.Text = "自動表認識の範囲指定";
			this.menuObjectNewRecogRegion.ToolTipText = "自動表認識の範囲指定を行います。";
			this.menuObjectNewRecogRegion.Click += new System.EventHandler(this.menuObjectNewRecogRegion_Click);
			this.menuObjectNewRecogRegion.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuObjectDeleteOutdoor.Name = "menuObjectDeleteOutdoor";
			this.menuObjectDeleteOutdoor.Size = new System.Drawing.Size(304, 22);
			this.menuObjectDeleteOutdoor.Text = "背景画像の外にあるオブジェクトの削除";
			this.menuObjectDeleteOutdoor.ToolTipText = "背景画像の外にあるオブジェクトをすべて削除します。";
			this.menuObjectDeleteOutdoor.Click += new System.EventHandler(this.menuObjectDeleteOutdoor_Click);
			this.menuObjectDeleteOutdoor.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackground.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuBackgroundInitAngle,
				this.menuBackgroundAdjustAngle,
				toolStripSeparator24,
				this.menuBackgroundFromScanner,
				this.menuBackgroundFromScannerRenzoku,
				this.menuBackgroundFromFile,
				this.menuBackgroundExpert,
				toolStripSeparator25,
				this.menuBackgroundEdit,
				this.menuBackgroundRotate,
				toolStripSeparator26,
				this.menuBackgroundSetDPI});
			this.menuBackground.Name = "menuBackground";
			this.menuBackground.Size = new System.Drawing.Size(79, 20);
			this.menuBackground.Text = "背景画像(&I)";
			this.menuBackground.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuBackgroundInitAngle.Name = "menuBackgroundInitAngle";
			this.menuBackgroundInitAngle.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundInitAngle.Text = "傾き補正の初期化(&U)";
			this.menuBackgroundInitAngle.ToolTipText = "傾き補正で修正した背景画像を元の状態に戻します。";
			this.menuBackgroundInitAngle.Click += new System.EventHandler(this.menuBackgroundInitAngle_Click);
			this.menuBackgroundInitAngle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundAdjustAngle.Name = "menuBackgroundAdjustAngle";
			this.menuBackgroundAdjustAngle.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundAdjustAngle.Text = "傾き補正...(&A)";
			this.menuBackgroundAdjustAngle.ToolTipText = "傾き角度４５度以内の範囲で､背景画像の傾きを手動補正します｡";
			this.menuBackgroundAdjustAngle.Click += new System.EventHandler(this.menuBackgroundAdjustAngle_Click);
			this.menuBackgroundAdjustAngle.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundFromScanner.Name = "menuBackgroundFromScanner";
			this.menuBackgroundFromScanner.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundFromScanner.Text = "スキャナーから読み込み(&S)...";
			this.menuBackgroundFromScanner.ToolTipText = "背景画像をスキャナーから読み込みます。";
			this.menuBackgroundFromScanner.Click += new System.EventHandler(this.toolStripBackgroundFromScanner_Click);
			this.menuBackgroundFromScanner.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundFromScannerRenzoku.Name = "menuBackgroundFromScannerRenzoku";
			this.menuBackgroundFromScannerRenzoku.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundFromScannerRenzoku.Text = "スキャナーから連続で読み込み(&C)... ";
			this.menuBackgroundFromScannerRenzoku.ToolTipText = "背景画像をスキャナーから連続で取り込みます。";
			this.menuBackgroundFromScannerRenzoku.Click += new System.EventHandler(this.toolStripBackgroundFromScannerRenzoku_Click);
			this.menuBackgroundFromFile.Name = "menuBackgroundFromFile";
			this.menuBackgroundFromFile.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundFromFile.Text = "ファイルから読み込み(&F)...";
			this.menuBackgroundFromFile.ToolTipText = "背景画像をファイルから読み込みます。";
			this.menuBackgroundFromFile.Click += new System.EventHandler(this.menuBackgroundFromFile_Click);
			this.menuBackgroundFromFile.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundExpert.Name = "menuBackgroundExpert";
			this.menuBackgroundExpert.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundExpert.Text = "背景画像の保存(&E)...";
			this.menuBackgroundExpert.ToolTipText = "作業中の背景画像を新しい名前で保存します。";
			this.menuBackgroundExpert.Click += new System.EventHandler(this.menuBackgroundExpert_Click);
			this.menuBackgroundExpert.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundEdit.Name = "menuBackgroundEdit";
			this.menuBackgroundEdit.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundEdit.Text = "背景画像の修正";
			this.menuBackgroundEdit.ToolTipText = "背景画像の簡易修正を行います。";
			this.menuBackgroundEdit.Click += new System.EventHandler(this.menuBackgroundEdit_Click);
			this.menuBackgroundEdit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundRotate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuBackgroundRotateCCW,
				this.menuBackgroundRotateFlip,
				this.menuBackgroundRotateCW});
			this.menuBackgroundRotate.Name = "menuBackgroundRotate";
			this.menuBackgroundRotate.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundRotate.Text = "背景画像の回転";
			this.menuBackgroundRotateCCW.Name = "menuBackgroundRotateCCW";
			this.menuBackgroundRotateCCW.Size = new System.Drawing.Size(129, 22);
			this.menuBackgroundRotateCCW.Text = "左90ﾟ回転";
			this.menuBackgroundRotateCCW.ToolTipText = "背景画像を左90ﾟ回転させます。";
			this.menuBackgroundRotateCCW.Click += new System.EventHandler(this.menuBackgroundRotateCCW_Click);
			this.menuBackgroundRotateCCW.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundRotateFlip.Name = "menuBackgroundRotateFlip";
			this.menuBackgroundRotateFlip.Size = new System.Drawing.Size(129, 22);
			this.menuBackgroundRotateFlip.Text = "180ﾟ回転";
			this.menuBackgroundRotateFlip.ToolTipText = "背景画像を１８０ﾟ回転させます。";
			this.menuBackgroundRotateFlip.Click += new System.EventHandler(this.menuBackgroundRotateFlip_Click);
			this.menuBackgroundRotateFlip.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundRotateCW.Name = "menuBackgroundRotateCW";
			this.menuBackgroundRotateCW.Size = new System.Drawing.Size(129, 22);
			this.menuBackgroundRotateCW.Text = "右90ﾟ回転";
			this.menuBackgroundRotateCW.ToolTipText = "背景画像を右90ﾟ回転させます。";
			this.menuBackgroundRotateCW.Click += new System.EventHandler(this.menuBackgroundRotateCW_Click);
			this.menuBackgroundRotateCW.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuBackgroundSetDPI.Name = "menuBackgroundSetDPI";
			this.menuBackgroundSetDPI.Size = new System.Drawing.Size(272, 22);
			this.menuBackgroundSetDPI.Text = "解像度(dpi)設定...";
			this.menuBackgroundSetDPI.ToolTipText = "背景画像の解像度を設定します。";
			this.menuBackgroundSetDPI.Click += new System.EventHandler(this.menuBackgroundSetDPI_Click);
			this.menuBackgroundSetDPI.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuTableNew,
				this.menuTableOpen,
				this.menuTableSave,
				this.menuTableInit,
				toolStripSeparator27,
				this.menuTableAutoSize,
				this.menuTableSize,
				toolStripSeparator28,
				this.menuTableZoomOut,
				this.menuTableZoomIn,
				this.menuTableMovingDirection,
				toolStripSeparator29,
				this.menuTableViewField,
				this.menuTableUseSeperator,
				toolStripSeparator30,
				this.menuTableSetUpPrint,
				this.menuTablePrintPreview,
				this.menuTablePrint});
			this.menuTable.Name = "menuTable";
			this.menuTable.Size = new System.Drawing.Size(70, 20);
			this.menuTable.Text = "データ(&D)";
			this.menuTable.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuTableNew.Name = "menuTableNew";
			this.menuTableNew.Size = new System.Drawing.Size(231, 22);
			this.menuTableNew.Text = "新規作成(&N)...";
			this.menuTableNew.ToolTipText = "新規に表データを作成します。";
			this.menuTableNew.Click += new System.EventHandler(this.toolStripTableNew_Click);
			this.menuTableNew.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableOpen.Name = "menuTableOpen";
			this.menuTableOpen.Size = new System.Drawing.Size(231, 22);
			this.menuTableOpen.Text = "表データの読み込み(&T)...";
			this.menuTableOpen.ToolTipText = "表データをファイルから読み込みます｡";
			this.menuTableOpen.Click += new System.EventHandler(this.toolStripTableOpen_Click);
			this.menuTableOpen.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableSave.Name = "menuTableSave";
			this.menuTableSave.Size = new System.Drawing.Size(231, 22);
			this.menuTableSave.Text = "表データの保存(&E)...";
			this.menuTableSave.ToolTipText = "作業中の表データを新しい名前で保存します。";
			this.menuTableSave.Click += new System.EventHandler(this.toolStripTableSave_Click);
			this.menuTableSave.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableInit.Name = "menuTableInit";
			this.menuTableInit.Size = new System.Drawing.Size(231, 22);
			this.menuTableInit.Text = "表データの初期化";
			this.menuTableInit.ToolTipText = "表データを初期化します｡";
			this.menuTableInit.Click += new System.EventHandler(this.menuTableInit_Click);
			this.menuTableInit.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableAutoSize.Name = "menuTableAutoSize";
			this.menuTableAutoSize.Size = new System.Drawing.Size(231, 22);
			this.menuTableAutoSize.Text = "セルサイズの自動調整(&A)";
			this.menuTableAutoSize.ToolTipText = "セルのサイズを自動調整します｡";
			this.menuTableAutoSize.Click += new System.EventHandler(this.toolStripTableAutoSize_Click);
			this.menuTableAutoSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableSize.Name = "menuTableSize";
			this.menuTableSize.Size = new System.Drawing.Size(231, 22);
			this.menuTableSize.Text = "セルサイズの手動調整(&M)...";
			this.menuTableSize.ToolTipText = "セルのサイズを手動調整します｡";
			this.menuTableSize.Click += new System.EventHandler(this.toolStripTableSize_Click);
			this.menuTableSize.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableZoomOut.Name = "menuTableZoomOut";
			this.menuTableZoomOut.Size = new System.Drawing.Size(231, 22);
			this.menuTableZoomOut.Text = "表データ拡大表示(&I)";
			this.menuTableZoomOut.ToolTipText = "表データを拡大表示します｡";
			this.menuTableZoomOut.Click += new System.EventHandler(this.menuTableZoomIn_Click);
			this.menuTableZoomOut.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableZoomIn.Name = "menuTableZoomIn";
			this.menuTableZoomIn.Size = new System.Drawing.Size(231, 22);
			this.menuTableZoomIn.Text = "表データ縮小表示(&D)";
			this.menuTableZoomIn.ToolTipText = "表データを縮小表示します｡";
			this.menuTableZoomIn.Click += new System.EventHandler(this.menuTableZoomOut_Click);
			this.menuTableZoomIn.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableMovingDirection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuTableMovingDirectionDown,
				this.menuTableMovingDirectionRight,
				this.menuTableMovingDirectionUp,
				this.menuTableMovingDirectionLeft});
			this.menuTableMovingDirection.Name = "menuTableMovingDirection";
			this.menuTableMovingDirection.Size = new System.Drawing.Size(231, 22);
			this.menuTableMovingDirection.Text = "入力後セルの移動方向";
			this.menuTableMovingDirectionDown.Name = "menuTableMovingDirectionDown";
			this.menuTableMovingDirectionDown.Size = new System.Drawing.Size(86, 22);
			this.menuTableMovingDirectionDown.Text = "下";
			this.menuTableMovingDirectionDown.ToolTipText = "データ入力後、下のセルへ移動します。";
			this.menuTableMovingDirectionDown.Click += new System.EventHandler(this.menuTableMovingDirectionDown_Click);
			this.menuTableMovingDirectionDown.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableMovingDirectionRight.Name = "menuTableMovingDirectionRight";
			this.menuTableMovingDirectionRight.Size = new System.Drawing.Size(86, 22);
			this.menuTableMovingDirectionRight.Text = "右";
			this.menuTableMovingDirectionRight.ToolTipText = "データ入力後、右のセルへ移動します。";
			this.menuTableMovingDirectionRight.Click += new System.EventHandler(this.menuTableMovingDirectionRight_Click);
			this.menuTableMovingDirectionRight.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableMovingDirectionUp.Name = "menuTableMovingDirectionUp";
			this.menuTableMovingDirectionUp.Size = new System.Drawing.Size(86, 22);
			this.menuTableMovingDirectionUp.Text = "上";
			this.menuTableMovingDirectionUp.ToolTipText = "データ入力後、上のセルへ移動します。";
			this.menuTableMovingDirectionUp.Click += new System.EventHandler(this.menuTableMovingDirectionUp_Click);
			this.menuTableMovingDirectionUp.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableMovingDirectionLeft.Name = "menuTableMovingDirectionLeft";
			this.menuTableMovingDirectionLeft.Size = new System.Drawing.Size(86, 22);
			this.menuTableMovingDirectionLeft.Text = "左";
			this.menuTableMovingDirectionLeft.ToolTipText = "データ入力後、左のセルへ移動します。";
			this.menuTableMovingDirectionLeft.Click += new System.EventHandler(this.menuTableMovingDirectionLeft_Click);
			this.menuTableMovingDirectionLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableViewField.Name = "menuTableViewField";
			this.menuTableViewField.Size = new System.Drawing.Size(231, 22);
			this.menuTableViewField.Text = "一番上を項目名にする(&N)";
			this.menuTableViewField.ToolTipText = "1行目のデータを項目名として使用します。";
			this.menuTableViewField.Click += new System.EventHandler(this.menuTableViewField_Click);
			this.menuTableViewField.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableUseSeperator.Name = "menuTableUseSeperator";
			this.menuTableUseSeperator.Size = new System.Drawing.Size(231, 22);
			this.menuTableUseSeperator.Text = "桁区切り記号を表示する";
			this.menuTableUseSeperator.ToolTipText = "入力されいる数字データに桁区切りのカンマを表示します。";
			this.menuTableUseSeperator.Click += new System.EventHandler(this.menuTableUseSeperator_Click);
			this.menuTableUseSeperator.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTableSetUpPrint.Name = "menuTableSetUpPrint";
			this.menuTableSetUpPrint.Size = new System.Drawing.Size(231, 22);
			this.menuTableSetUpPrint.Text = "表データの印刷設定(&S)";
			this.menuTableSetUpPrint.ToolTipText = "表データの印刷設定を行います。";
			this.menuTableSetUpPrint.Click += new System.EventHandler(this.menuTableSetUpPrint_Click);
			this.menuTableSetUpPrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTablePrintPreview.Name = "menuTablePrintPreview";
			this.menuTablePrintPreview.Size = new System.Drawing.Size(231, 22);
			this.menuTablePrintPreview.Text = "表データの印刷プレビュー(&V)";
			this.menuTablePrintPreview.ToolTipText = "表データの印刷プレビューを表示します。";
			this.menuTablePrintPreview.Click += new System.EventHandler(this.menuTablePrintPreview_Click);
			this.menuTablePrintPreview.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuTablePrint.Name = "menuTablePrint";
			this.menuTablePrint.Size = new System.Drawing.Size(231, 22);
			this.menuTablePrint.Text = "表データの印刷(&P)...";
			this.menuTablePrint.ToolTipText = "表データの印刷を行います。";
			this.menuTablePrint.Click += new System.EventHandler(this.menuTablePrint_Click);
			this.menuTablePrint.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuSettingDefaultProperty});
			this.menuSetting.Name = "menuSetting";
			this.menuSetting.Size = new System.Drawing.Size(57, 20);
			this.menuSetting.Text = "設定(&S)";
			this.menuSetting.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuSettingDefaultProperty.Name = "menuSettingDefaultProperty";
			this.menuSettingDefaultProperty.Size = new System.Drawing.Size(131, 22);
			this.menuSettingDefaultProperty.Text = "環境設定...";
			this.menuSettingDefaultProperty.ToolTipText = "環境を設定します。";
			this.menuSettingDefaultProperty.Click += new System.EventHandler(this.menuSettingDefaultProperty_Click);
			this.menuSettingDefaultProperty.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuWindowObjectView,
				this.menuWindowTable,
				this.menuWindowBoth,
				this.menuWindowAtTop});
			this.menuWindow.Name = "menuWindow";
			this.menuWindow.Size = new System.Drawing.Size(98, 20);
			this.menuWindow.Text = "ウィンドウ(&W)";
			this.menuWindow.Click += new System.EventHandler(this.menuParentItem_Click);
			this.menuWindowObjectView.Name = "menuWindowObjectView";
			this.menuWindowObjectView.Size = new System.Drawing.Size(254, 22);
			this.menuWindowObjectView.Text = "編集ウィンドウ(&L)";
			this.menuWindowObjectView.ToolTipText = "編集ウィンドウのみ表示します。";
			this.menuWindowObjectView.Click += new System.EventHandler(this.menuWindowObjectView_Click);
			this.menuWindowObjectView.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuWindowTable.Name = "menuWindowTable";
			this.menuWindowTable.Size = new System.Drawing.Size(254, 22);
			this.menuWindowTable.Text = "表ウィンドウ(&R)";
			this.menuWindowTable.ToolTipText = "表ウィンドウのみ表示します。";
			this.menuWindowTable.Click += new System.EventHandler(this.menuWindowTable_Click);
			this.menuWindowTable.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuWindowBoth.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.menuWindowBoth.Name = "menuWindowBoth";
			this.menuWindowBoth.Size = new System.Drawing.Size(254, 22);
			this.menuWindowBoth.Text = "一緒に表示(&C)";
			this.menuWindowBoth.ToolTipText = "編集ウィンドウと表ウィンドウを一緒に表示します。";
			this.menuWindowBoth.Click += new System.EventHandler(this.menuWindowBoth_Click);
			this.menuWindowBoth.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuWindowAtTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.menuWindowAtTop.Name = "menuWindowAtTop";
			this.menuWindowAtTop.Size = new System.Drawing.Size(254, 22);
			this.menuWindowAtTop.Text = "ウィンドウを常に手前に表示する";
			this.menuWindowAtTop.ToolTipText = "すごい位置あわせPRO7のウィンドウを常に画面の最前面に表示します。";
			this.menuWindowAtTop.Click += new System.EventHandler(this.menuWindowAtTop_Click);
			this.menuWindowAtTop.Paint += new System.Windows.Forms.PaintEventHandler(this.menuToolTipShow);
			this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuHelpSearch,
				this.menuHelpTutorial,
				toolStripSeparator33,
				this.menuHelpRegister,
				this.menuHelpUpdate,
				this.toolStripSeparatorHelpUpdate,
				this.menuHelpAbout});
		}
	}
}
