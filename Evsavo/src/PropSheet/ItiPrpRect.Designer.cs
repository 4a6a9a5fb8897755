using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo;
using Evsavo.Properties;
namespace Evsavo.PropSheet
{
	partial class ItiPrpRect
	{
		#region Windows フォーム デザイナによって生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItiPrpRect));
            this.btnFontSizeDecrease = new System.Windows.Forms.Button();
            this.btnFontSizeIncrease = new System.Windows.Forms.Button();
            this.checkBoxFontSizeAuto = new System.Windows.Forms.CheckBox();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.comboBoxFontName = new System.Windows.Forms.ComboBox();
            this.radioButtonFontDirectVertical = new System.Windows.Forms.RadioButton();
            this.radioButtonFontDirectNormal = new System.Windows.Forms.RadioButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxFontUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxFontStrike = new System.Windows.Forms.CheckBox();
            this.checkBoxFontItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxFontBold = new System.Windows.Forms.CheckBox();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.btn_cancel = new System.Windows.Forms.Button();
            this.chk_edit_formula = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnSettle = new System.Windows.Forms.Button();
            this.chk_fix = new System.Windows.Forms.CheckBox();
            this.chk_print = new System.Windows.Forms.CheckBox();
            this.track_clarity = new System.Windows.Forms.TrackBar();
            this.num_clarity = new Evsavo.Extension.NumericUpDownEx();
            this.rd_v_justify = new System.Windows.Forms.RadioButton();
            this.rd_v_center = new System.Windows.Forms.RadioButton();
            this.rd_v_bottom = new System.Windows.Forms.RadioButton();
            this.rd_v_top = new System.Windows.Forms.RadioButton();
            this.numericUpDownLetterDistance = new Evsavo.Extension.NumericUpDownEx();
            this.numericUpDownLineSpace = new Evsavo.Extension.NumericUpDownEx();
            this.rd_h_justify = new System.Windows.Forms.RadioButton();
            this.rd_h_right = new System.Windows.Forms.RadioButton();
            this.rd_h_center = new System.Windows.Forms.RadioButton();
            this.rd_h_left = new System.Windows.Forms.RadioButton();
            this.numBottom = new Evsavo.Extension.NumericUpDownEx();
            this.numTop = new Evsavo.Extension.NumericUpDownEx();
            this.numRight = new Evsavo.Extension.NumericUpDownEx();
            this.numLeft = new Evsavo.Extension.NumericUpDownEx();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.chkZeroShow = new System.Windows.Forms.CheckBox();
            this.chk1000 = new System.Windows.Forms.CheckBox();
            this.chkCurrency = new System.Windows.Forms.CheckBox();
            this.cmbRound = new System.Windows.Forms.ComboBox();
            this.cmbDecimalNum = new System.Windows.Forms.ComboBox();
            this.checkBoxUseDateFormat = new System.Windows.Forms.CheckBox();
            this.comboBoxUseDateFormat = new System.Windows.Forms.ComboBox();
            this.rd_num_half = new System.Windows.Forms.RadioButton();
            this.rd_num_full = new System.Windows.Forms.RadioButton();
            this.checkBoxLinkTable = new System.Windows.Forms.CheckBox();
            this.chk_Half_Fulll_Num = new System.Windows.Forms.CheckBox();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            this.chk_trim = new System.Windows.Forms.CheckBox();
            this.checkBoxNoBackground = new System.Windows.Forms.CheckBox();
            this.checkBoxNoWrap = new System.Windows.Forms.CheckBox();
            this.checkBoxUseDateFormatStyle = new System.Windows.Forms.CheckBox();
            this.checkBoxShiftDate = new System.Windows.Forms.CheckBox();
            this.tabPage_Formula = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnNum7 = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.btnNum0 = new System.Windows.Forms.Button();
            this.btnNumPoint = new System.Windows.Forms.Button();
            this.lstRectObject = new System.Windows.Forms.ListBox();
            this.btnStrSum = new System.Windows.Forms.Button();
            this.btnMultiply = new System.Windows.Forms.Button();
            this.btnPlus = new System.Windows.Forms.Button();
            this.btnDivide = new System.Windows.Forms.Button();
            this.btnLeftBraket = new System.Windows.Forms.Button();
            this.btnRightBraket = new System.Windows.Forms.Button();
            this.btnNum8 = new System.Windows.Forms.Button();
            this.btnMinus = new System.Windows.Forms.Button();
            this.btnNum9 = new System.Windows.Forms.Button();
            this.btnNum4 = new System.Windows.Forms.Button();
            this.btnNum3 = new System.Windows.Forms.Button();
            this.btnNum5 = new System.Windows.Forms.Button();
            this.btnNum2 = new System.Windows.Forms.Button();
            this.btnNum6 = new System.Windows.Forms.Button();
            this.btnNum1 = new System.Windows.Forms.Button();
            this.txtFormula = new Evsavo.Extension.TextBoxEx();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.tabPage_1 = new System.Windows.Forms.TabPage();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.numericUpDownNumsOfRows = new Evsavo.Extension.NumericUpDownEx();
            this.numericUpDownNumsPerRow = new Evsavo.Extension.NumericUpDownEx();
            this.label11 = new System.Windows.Forms.Label();
            this.labelOfRows = new System.Windows.Forms.Label();
            this.labelPerRow = new System.Windows.Forms.Label();
            this.checkBoxFixCharNum = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelFontDirection = new System.Windows.Forms.Label();
            this.labelFontDirection_Background = new System.Windows.Forms.PictureBox();
            this.labelFontDirection_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontColor2 = new System.Windows.Forms.Label();
            this.labelFontColor2_Background = new System.Windows.Forms.PictureBox();
            this.labelFontColor2_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontStyle = new System.Windows.Forms.Label();
            this.labelFontStyle_Background = new System.Windows.Forms.PictureBox();
            this.labelFontStyle_Suffix = new System.Windows.Forms.PictureBox();
            this.numericUpDownLimitMax = new Evsavo.Extension.NumericUpDownEx();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.numericUpDownLimitMin = new Evsavo.Extension.NumericUpDownEx();
            this.labelFontSize_Background = new System.Windows.Forms.PictureBox();
            this.labelFontSize_Suffix = new System.Windows.Forms.PictureBox();
            this.label24 = new System.Windows.Forms.Label();
            this.labelFont = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.labelFont_Background = new System.Windows.Forms.PictureBox();
            this.labelFont_Suffix = new System.Windows.Forms.PictureBox();
            this.checkBoxFontSizeAutoLimit = new System.Windows.Forms.CheckBox();
            this.checkBox1 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tabRectPrp = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.checkBoxTypography = new System.Windows.Forms.CheckBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.label15 = new System.Windows.Forms.Label();
            this.labelClarity = new System.Windows.Forms.Label();
            this.labelClarity_Background = new System.Windows.Forms.PictureBox();
            this.labelClarity_Suffix = new System.Windows.Forms.PictureBox();
            this.labelMargin = new System.Windows.Forms.Label();
            this.labelMargin_Background = new System.Windows.Forms.PictureBox();
            this.labelMargin_Suffix = new System.Windows.Forms.PictureBox();
            this.tabPage_2 = new System.Windows.Forms.TabPage();
            this.labelDispMode = new System.Windows.Forms.Label();
            this.labelDispMode_Background = new System.Windows.Forms.PictureBox();
            this.labelDispMode_Suffix = new System.Windows.Forms.PictureBox();
            this.labelDecPoint = new System.Windows.Forms.Label();
            this.labelDecPoint_Background = new System.Windows.Forms.PictureBox();
            this.labelDecPoint_Suffix = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxHideChar = new System.Windows.Forms.TextBox();
            this.checkBoxHideChar = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxPreSuffix = new System.Windows.Forms.CheckBox();
            this.labelPrefix = new System.Windows.Forms.Label();
            this.textBoxSuffix = new System.Windows.Forms.TextBox();
            this.labelSuffix = new System.Windows.Forms.Label();
            this.textBoxPrefix = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tab_favourite = new System.Windows.Forms.TabControl();
            this.tabpage_history = new System.Windows.Forms.TabPage();
            this.buttonHistoryInput = new System.Windows.Forms.Button();
            this.buttonHistoryDelete = new System.Windows.Forms.Button();
            this.listbxStrHistory = new System.Windows.Forms.ListBox();
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.tabpage_favourite = new System.Windows.Forms.TabPage();
            this.buttonCommonInput = new System.Windows.Forms.Button();
            this.buttonCommonDelete = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.btn_move_word_down = new System.Windows.Forms.Button();
            this.btn_move_word_up = new System.Windows.Forms.Button();
            this.btn_edit_class = new System.Windows.Forms.Button();
            this.cmb_class = new System.Windows.Forms.ComboBox();
            this.buttonCommonEdit = new System.Windows.Forms.Button();
            this.buttonCommonAdd = new System.Windows.Forms.Button();
            this.listFaboriteWords = new System.Windows.Forms.ListBox();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownShiftDate = new System.Windows.Forms.NumericUpDown();
            this.txtUseDateFormatStyle = new System.Windows.Forms.TextBox();
            this.labelCharInput = new System.Windows.Forms.Label();
            this.labelCharInput_Background = new System.Windows.Forms.PictureBox();
            this.labelCharInput_Suffix = new System.Windows.Forms.PictureBox();
            this.labelAutoSymbol = new System.Windows.Forms.Label();
            this.labelAutoSymbol_Background = new System.Windows.Forms.PictureBox();
            this.labelAutoSymbol_Suffix = new System.Windows.Forms.PictureBox();
            this.tmTickValue = new System.Windows.Forms.Timer(this.components);
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).BeginInit();
            this.tabPage_Formula.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage_1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumsOfRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumsPerRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontDirection_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontDirection_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontColor2_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontColor2_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontStyle_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontStyle_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontSize_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontSize_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFont_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFont_Suffix)).BeginInit();
            this.tabRectPrp.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelClarity_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelClarity_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelMargin_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelMargin_Suffix)).BeginInit();
            this.tabPage_2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelDispMode_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDispMode_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDecPoint_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDecPoint_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tab_favourite.SuspendLayout();
            this.tabpage_history.SuspendLayout();
            this.tabpage_favourite.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShiftDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelCharInput_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelCharInput_Suffix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelAutoSymbol_Background)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelAutoSymbol_Suffix)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Location = new System.Drawing.Point(16, 324);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 13);
            label1.TabIndex = 1;
            label1.Text = "横位置";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.Location = new System.Drawing.Point(16, 349);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 13);
            label2.TabIndex = 3;
            label2.Text = "縦位置";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.Color.Transparent;
            label4.Location = new System.Drawing.Point(197, 325);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(31, 13);
            label4.TabIndex = 5;
            label4.Text = "行間";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = System.Drawing.Color.Transparent;
            label5.Location = new System.Drawing.Point(186, 349);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(43, 13);
            label5.TabIndex = 7;
            label5.Text = "文字間";
            // 
            // btnFontSizeDecrease
            // 
            this.btnFontSizeDecrease.Location = new System.Drawing.Point(180, 42);
            this.btnFontSizeDecrease.Name = "btnFontSizeDecrease";
            this.btnFontSizeDecrease.Size = new System.Drawing.Size(28, 26);
            this.btnFontSizeDecrease.TabIndex = 2;
            this.btnFontSizeDecrease.Text = "小";
            this.toolTip.SetToolTip(this.btnFontSizeDecrease, "フォントサイズを小さくします");
            this.btnFontSizeDecrease.UseVisualStyleBackColor = true;
            this.btnFontSizeDecrease.Click += new System.EventHandler(this.btnFontSizeDecrease_Click);
            this.btnFontSizeDecrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFontSizeIncrease_MouseDown);
            this.btnFontSizeDecrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFontSizeIncrease_MouseUp);
            // 
            // btnFontSizeIncrease
            // 
            this.btnFontSizeIncrease.Location = new System.Drawing.Point(217, 42);
            this.btnFontSizeIncrease.Name = "btnFontSizeIncrease";
            this.btnFontSizeIncrease.Size = new System.Drawing.Size(28, 26);
            this.btnFontSizeIncrease.TabIndex = 3;
            this.btnFontSizeIncrease.Text = "大";
            this.toolTip.SetToolTip(this.btnFontSizeIncrease, "フォントサイズを大きくします");
            this.btnFontSizeIncrease.UseVisualStyleBackColor = true;
            this.btnFontSizeIncrease.Click += new System.EventHandler(this.btnFontSizeIncrease_Click);
            this.btnFontSizeIncrease.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFontSizeIncrease_MouseDown);
            this.btnFontSizeIncrease.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnFontSizeIncrease_MouseUp);
            // 
            // checkBoxFontSizeAuto
            // 
            this.checkBoxFontSizeAuto.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontSizeAuto.Location = new System.Drawing.Point(253, 42);
            this.checkBoxFontSizeAuto.Name = "checkBoxFontSizeAuto";
            this.checkBoxFontSizeAuto.Size = new System.Drawing.Size(42, 26);
            this.checkBoxFontSizeAuto.TabIndex = 4;
            this.checkBoxFontSizeAuto.Text = "自動";
            this.checkBoxFontSizeAuto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkBoxFontSizeAuto, "フォントサイズをオブジェクトに合わせます");
            this.checkBoxFontSizeAuto.UseVisualStyleBackColor = true;
            this.checkBoxFontSizeAuto.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAuto_CheckedChanged);
            // 
            // comboBoxFontSize
            // 
            this.comboBoxFontSize.FormattingEnabled = true;
            this.comboBoxFontSize.Location = new System.Drawing.Point(111, 44);
            this.comboBoxFontSize.Name = "comboBoxFontSize";
            this.comboBoxFontSize.Size = new System.Drawing.Size(61, 21);
            this.comboBoxFontSize.TabIndex = 1;
            this.toolTip.SetToolTip(this.comboBoxFontSize, "フォントサイズ");
            this.comboBoxFontSize.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontSize_SelectedIndexChanged);
            this.comboBoxFontSize.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFontSize_SelectionChangeCommitted);
            this.comboBoxFontSize.GotFocus += new System.EventHandler(this.comboBoxFontSize_GotFocus);
            this.comboBoxFontSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFontSize_KeyDown);
            this.comboBoxFontSize.LostFocus += new System.EventHandler(this.comboBoxFontSize_LostFocus);
            // 
            // comboBoxFontName
            // 
            this.comboBoxFontName.FormattingEnabled = true;
            this.comboBoxFontName.Location = new System.Drawing.Point(111, 8);
            this.comboBoxFontName.Name = "comboBoxFontName";
            this.comboBoxFontName.Size = new System.Drawing.Size(183, 21);
            this.comboBoxFontName.TabIndex = 0;
            this.toolTip.SetToolTip(this.comboBoxFontName, "フォント");
            this.comboBoxFontName.SelectedIndexChanged += new System.EventHandler(this.comboBoxFontName_SelectedIndexChanged);
            this.comboBoxFontName.SelectionChangeCommitted += new System.EventHandler(this.comboBoxFontName_SelectionChangeCommitted);
            this.comboBoxFontName.GotFocus += new System.EventHandler(this.comboBoxFontName_GotFocus);
            this.comboBoxFontName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxFontName_KeyDown);
            this.comboBoxFontName.LostFocus += new System.EventHandler(this.comboBoxFontName_LostFocus);
            // 
            // radioButtonFontDirectVertical
            // 
            this.radioButtonFontDirectVertical.AutoCheck = false;
            this.radioButtonFontDirectVertical.AutoSize = true;
            this.radioButtonFontDirectVertical.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFontDirectVertical.Location = new System.Drawing.Point(181, 208);
            this.radioButtonFontDirectVertical.Name = "radioButtonFontDirectVertical";
            this.radioButtonFontDirectVertical.Size = new System.Drawing.Size(58, 17);
            this.radioButtonFontDirectVertical.TabIndex = 15;
            this.radioButtonFontDirectVertical.TabStop = true;
            this.radioButtonFontDirectVertical.Text = "縦書き";
            this.toolTip.SetToolTip(this.radioButtonFontDirectVertical, "縦書きに設定します");
            this.radioButtonFontDirectVertical.UseVisualStyleBackColor = true;
            this.radioButtonFontDirectVertical.Click += new System.EventHandler(this.radioButtonFontDirectVertical_Click);
            // 
            // radioButtonFontDirectNormal
            // 
            this.radioButtonFontDirectNormal.AutoCheck = false;
            this.radioButtonFontDirectNormal.AutoSize = true;
            this.radioButtonFontDirectNormal.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonFontDirectNormal.Location = new System.Drawing.Point(111, 208);
            this.radioButtonFontDirectNormal.Name = "radioButtonFontDirectNormal";
            this.radioButtonFontDirectNormal.Size = new System.Drawing.Size(58, 17);
            this.radioButtonFontDirectNormal.TabIndex = 14;
            this.radioButtonFontDirectNormal.TabStop = true;
            this.radioButtonFontDirectNormal.Text = "横書き";
            this.toolTip.SetToolTip(this.radioButtonFontDirectNormal, "横書きに設定します");
            this.radioButtonFontDirectNormal.UseVisualStyleBackColor = true;
            this.radioButtonFontDirectNormal.Click += new System.EventHandler(this.radioButtonFontDirectNormal_Click);
            // 
            // checkBoxFontUnderline
            // 
            this.checkBoxFontUnderline.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontUnderline.Image = global::Evsavo.Properties.Resources.FontUnderline;
            this.checkBoxFontUnderline.Location = new System.Drawing.Point(235, 130);
            this.checkBoxFontUnderline.Name = "checkBoxFontUnderline";
            this.checkBoxFontUnderline.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontUnderline.TabIndex = 11;
            this.toolTip.SetToolTip(this.checkBoxFontUnderline, "下線");
            this.checkBoxFontUnderline.UseVisualStyleBackColor = true;
            this.checkBoxFontUnderline.CheckedChanged += new System.EventHandler(this.checkBoxFontUnderline_CheckedChanged);
            // 
            // checkBoxFontStrike
            // 
            this.checkBoxFontStrike.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontStrike.Image = global::Evsavo.Properties.Resources.FontStrike;
            this.checkBoxFontStrike.Location = new System.Drawing.Point(191, 130);
            this.checkBoxFontStrike.Name = "checkBoxFontStrike";
            this.checkBoxFontStrike.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontStrike.TabIndex = 10;
            this.toolTip.SetToolTip(this.checkBoxFontStrike, "取り消し線");
            this.checkBoxFontStrike.UseVisualStyleBackColor = true;
            this.checkBoxFontStrike.CheckedChanged += new System.EventHandler(this.checkBoxFontStrike_CheckedChanged);
            // 
            // checkBoxFontItalic
            // 
            this.checkBoxFontItalic.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontItalic.Image = global::Evsavo.Properties.Resources.FontItalic;
            this.checkBoxFontItalic.Location = new System.Drawing.Point(149, 130);
            this.checkBoxFontItalic.Name = "checkBoxFontItalic";
            this.checkBoxFontItalic.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontItalic.TabIndex = 9;
            this.toolTip.SetToolTip(this.checkBoxFontItalic, "斜体");
            this.checkBoxFontItalic.UseVisualStyleBackColor = true;
            this.checkBoxFontItalic.CheckedChanged += new System.EventHandler(this.checkBoxFontItalic_CheckedChanged);
            // 
            // checkBoxFontBold
            // 
            this.checkBoxFontBold.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBoxFontBold.Image = global::Evsavo.Properties.Resources.FontBold;
            this.checkBoxFontBold.Location = new System.Drawing.Point(111, 130);
            this.checkBoxFontBold.Name = "checkBoxFontBold";
            this.checkBoxFontBold.Size = new System.Drawing.Size(24, 24);
            this.checkBoxFontBold.TabIndex = 8;
            this.toolTip.SetToolTip(this.checkBoxFontBold, "太字");
            this.checkBoxFontBold.UseVisualStyleBackColor = true;
            this.checkBoxFontBold.CheckedChanged += new System.EventHandler(this.checkBoxFontBold_CheckedChanged);
            // 
            // labelFontColor
            // 
            this.labelFontColor.BackColor = System.Drawing.SystemColors.ControlText;
            this.labelFontColor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelFontColor.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelFontColor.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelFontColor.Location = new System.Drawing.Point(111, 171);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(47, 22);
            this.labelFontColor.TabIndex = 12;
            this.labelFontColor.Text = "                                     ";
            this.toolTip.SetToolTip(this.labelFontColor, "フォントの色");
            // 
            // btn_cancel
            // 
            this.btn_cancel.Location = new System.Drawing.Point(190, 22);
            this.btn_cancel.Name = "btn_cancel";
            this.btn_cancel.Size = new System.Drawing.Size(106, 22);
            this.btn_cancel.TabIndex = 78;
            this.btn_cancel.Text = "キャンセル";
            this.toolTip.SetToolTip(this.btn_cancel, "計算式の編集をキャンセルします");
            this.btn_cancel.UseVisualStyleBackColor = true;
            this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
            // 
            // chk_edit_formula
            // 
            this.chk_edit_formula.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_edit_formula.Location = new System.Drawing.Point(12, 20);
            this.chk_edit_formula.Name = "chk_edit_formula";
            this.chk_edit_formula.Size = new System.Drawing.Size(135, 24);
            this.chk_edit_formula.TabIndex = 77;
            this.chk_edit_formula.Text = "計算式を編集する";
            this.chk_edit_formula.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chk_edit_formula, "計算式の編集を開始します");
            this.chk_edit_formula.UseVisualStyleBackColor = true;
            this.chk_edit_formula.CheckedChanged += new System.EventHandler(this.chk_edit_formula_CheckedChanged);
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClear.Location = new System.Drawing.Point(3, 7);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(50, 26);
            this.btnClear.TabIndex = 81;
            this.btnClear.Text = "C";
            this.toolTip.SetToolTip(this.btnClear, "入力されている計算式を削除します");
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnSettle
            // 
            this.btnSettle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.btnSettle.Image = global::Evsavo.Properties.Resources.SettleEquation;
            this.btnSettle.Location = new System.Drawing.Point(87, 119);
            this.btnSettle.Name = "btnSettle";
            this.btnSettle.Size = new System.Drawing.Size(50, 26);
            this.btnSettle.TabIndex = 101;
            this.toolTip.SetToolTip(this.btnSettle, "編集した計算式を確定します");
            this.btnSettle.UseVisualStyleBackColor = true;
            this.btnSettle.EnabledChanged += new System.EventHandler(this.btnSettle_EnabledChanged);
            this.btnSettle.Click += new System.EventHandler(this.btnSettle_Click);
            // 
            // chk_fix
            // 
            this.chk_fix.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_fix.Image = ((System.Drawing.Image)(resources.GetObject("chk_fix.Image")));
            this.chk_fix.Location = new System.Drawing.Point(47, 84);
            this.chk_fix.Name = "chk_fix";
            this.chk_fix.Size = new System.Drawing.Size(24, 24);
            this.chk_fix.TabIndex = 34;
            this.toolTip.SetToolTip(this.chk_fix, "オブジェクトを固定します");
            this.chk_fix.UseVisualStyleBackColor = true;
            this.chk_fix.Visible = false;
            this.chk_fix.CheckedChanged += new System.EventHandler(this.chk_fix_CheckedChanged);
            // 
            // chk_print
            // 
            this.chk_print.Appearance = System.Windows.Forms.Appearance.Button;
            this.chk_print.Image = ((System.Drawing.Image)(resources.GetObject("chk_print.Image")));
            this.chk_print.Location = new System.Drawing.Point(22, 84);
            this.chk_print.Name = "chk_print";
            this.chk_print.Size = new System.Drawing.Size(24, 24);
            this.chk_print.TabIndex = 33;
            this.toolTip.SetToolTip(this.chk_print, "オブジェクトを印刷対象にします");
            this.chk_print.UseVisualStyleBackColor = true;
            this.chk_print.Visible = false;
            this.chk_print.CheckedChanged += new System.EventHandler(this.chk_print_CheckedChanged);
            // 
            // track_clarity
            // 
            this.track_clarity.AutoSize = false;
            this.track_clarity.BackColor = System.Drawing.SystemColors.Control;
            this.track_clarity.Location = new System.Drawing.Point(92, 114);
            this.track_clarity.Maximum = 100;
            this.track_clarity.Name = "track_clarity";
            this.track_clarity.Size = new System.Drawing.Size(114, 41);
            this.track_clarity.TabIndex = 35;
            this.track_clarity.TickFrequency = 10;
            this.track_clarity.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.toolTip.SetToolTip(this.track_clarity, "オブジェクト背景の透明度を設定します");
            this.track_clarity.Scroll += new System.EventHandler(this.track_clarity_Scroll);
            // 
            // num_clarity
            // 
            this.num_clarity.DecimalPlaces = 0;
            this.num_clarity.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_clarity.Location = new System.Drawing.Point(212, 123);
            this.num_clarity.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.num_clarity.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_clarity.Name = "num_clarity";
            this.num_clarity.Size = new System.Drawing.Size(60, 20);
            this.num_clarity.TabIndex = 36;
            this.num_clarity.Text = "0";
            this.toolTip.SetToolTip(this.num_clarity, "オブジェクト背景の透明度を設定します");
            this.num_clarity.UnitString = "px";
            this.num_clarity.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.num_clarity.ValueChanged += new System.EventHandler(this.numericUpDownTransparent_ValueChanged);
            // 
            // rd_v_justify
            // 
            this.rd_v_justify.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_justify.AutoCheck = false;
            this.rd_v_justify.Image = global::Evsavo.Properties.Resources.AlignHeight;
            this.rd_v_justify.Location = new System.Drawing.Point(138, 344);
            this.rd_v_justify.Name = "rd_v_justify";
            this.rd_v_justify.Size = new System.Drawing.Size(24, 24);
            this.rd_v_justify.TabIndex = 26;
            this.rd_v_justify.TabStop = true;
            this.toolTip.SetToolTip(this.rd_v_justify, "均等割り付け");
            this.rd_v_justify.UseVisualStyleBackColor = true;
            this.rd_v_justify.Click += new System.EventHandler(this.rd_v_top_CheckedChanged);
            // 
            // rd_v_center
            // 
            this.rd_v_center.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_center.AutoCheck = false;
            this.rd_v_center.Image = global::Evsavo.Properties.Resources.AlignMiddle;
            this.rd_v_center.Location = new System.Drawing.Point(88, 344);
            this.rd_v_center.Name = "rd_v_center";
            this.rd_v_center.Size = new System.Drawing.Size(24, 24);
            this.rd_v_center.TabIndex = 24;
            this.rd_v_center.TabStop = true;
            this.toolTip.SetToolTip(this.rd_v_center, "中央揃え");
            this.rd_v_center.UseVisualStyleBackColor = true;
            this.rd_v_center.Click += new System.EventHandler(this.rd_v_top_CheckedChanged);
            // 
            // rd_v_bottom
            // 
            this.rd_v_bottom.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_bottom.AutoCheck = false;
            this.rd_v_bottom.Image = global::Evsavo.Properties.Resources.AlignBottom;
            this.rd_v_bottom.Location = new System.Drawing.Point(113, 344);
            this.rd_v_bottom.Name = "rd_v_bottom";
            this.rd_v_bottom.Size = new System.Drawing.Size(24, 24);
            this.rd_v_bottom.TabIndex = 25;
            this.rd_v_bottom.TabStop = true;
            this.toolTip.SetToolTip(this.rd_v_bottom, "下詰め");
            this.rd_v_bottom.UseVisualStyleBackColor = true;
            this.rd_v_bottom.Click += new System.EventHandler(this.rd_v_top_CheckedChanged);
            // 
            // rd_v_top
            // 
            this.rd_v_top.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_v_top.AutoCheck = false;
            this.rd_v_top.Image = global::Evsavo.Properties.Resources.AlignTop;
            this.rd_v_top.Location = new System.Drawing.Point(63, 344);
            this.rd_v_top.Name = "rd_v_top";
            this.rd_v_top.Size = new System.Drawing.Size(24, 24);
            this.rd_v_top.TabIndex = 23;
            this.rd_v_top.TabStop = true;
            this.toolTip.SetToolTip(this.rd_v_top, "上詰め");
            this.rd_v_top.UseVisualStyleBackColor = true;
            this.rd_v_top.Click += new System.EventHandler(this.rd_v_top_CheckedChanged);
            // 
            // numericUpDownLetterDistance
            // 
            this.numericUpDownLetterDistance.DecimalPlaces = 1;
            this.numericUpDownLetterDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Location = new System.Drawing.Point(237, 345);
            this.numericUpDownLetterDistance.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.Name = "numericUpDownLetterDistance";
            this.numericUpDownLetterDistance.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLetterDistance.TabIndex = 28;
            this.numericUpDownLetterDistance.Text = "0";
            this.toolTip.SetToolTip(this.numericUpDownLetterDistance, "文字間隔を設定します");
            this.numericUpDownLetterDistance.UnitString = "px";
            this.numericUpDownLetterDistance.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLetterDistance.ValueChanged += new System.EventHandler(this.numericUpDownLetterDistance_ValueChanged);
            this.numericUpDownLetterDistance.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // numericUpDownLineSpace
            // 
            this.numericUpDownLineSpace.DecimalPlaces = 1;
            this.numericUpDownLineSpace.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Location = new System.Drawing.Point(237, 319);
            this.numericUpDownLineSpace.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineSpace.Name = "numericUpDownLineSpace";
            this.numericUpDownLineSpace.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLineSpace.TabIndex = 27;
            this.numericUpDownLineSpace.Text = "0";
            this.toolTip.SetToolTip(this.numericUpDownLineSpace, "行間隔を設定します");
            this.numericUpDownLineSpace.UnitString = "px";
            this.numericUpDownLineSpace.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLineSpace.ValueChanged += new System.EventHandler(this.numericUpDownLineSpace_ValueChanged);
            this.numericUpDownLineSpace.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // rd_h_justify
            // 
            this.rd_h_justify.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_justify.AutoCheck = false;
            this.rd_h_justify.Image = global::Evsavo.Properties.Resources.AlignWidth;
            this.rd_h_justify.Location = new System.Drawing.Point(138, 318);
            this.rd_h_justify.Name = "rd_h_justify";
            this.rd_h_justify.Size = new System.Drawing.Size(24, 24);
            this.rd_h_justify.TabIndex = 22;
            this.rd_h_justify.TabStop = true;
            this.toolTip.SetToolTip(this.rd_h_justify, "均等割り付け");
            this.rd_h_justify.UseVisualStyleBackColor = true;
            this.rd_h_justify.Click += new System.EventHandler(this.rd_h_left_CheckedChanged);
            // 
            // rd_h_right
            // 
            this.rd_h_right.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_right.AutoCheck = false;
            this.rd_h_right.Image = global::Evsavo.Properties.Resources.AlignRight;
            this.rd_h_right.Location = new System.Drawing.Point(113, 318);
            this.rd_h_right.Name = "rd_h_right";
            this.rd_h_right.Size = new System.Drawing.Size(24, 24);
            this.rd_h_right.TabIndex = 21;
            this.rd_h_right.TabStop = true;
            this.toolTip.SetToolTip(this.rd_h_right, "右詰め");
            this.rd_h_right.UseVisualStyleBackColor = true;
            this.rd_h_right.Click += new System.EventHandler(this.rd_h_left_CheckedChanged);
            // 
            // rd_h_center
            // 
            this.rd_h_center.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_center.AutoCheck = false;
            this.rd_h_center.Image = global::Evsavo.Properties.Resources.AlignCenter;
            this.rd_h_center.Location = new System.Drawing.Point(88, 318);
            this.rd_h_center.Name = "rd_h_center";
            this.rd_h_center.Size = new System.Drawing.Size(24, 24);
            this.rd_h_center.TabIndex = 20;
            this.rd_h_center.TabStop = true;
            this.toolTip.SetToolTip(this.rd_h_center, "中央揃え");
            this.rd_h_center.UseVisualStyleBackColor = true;
            this.rd_h_center.Click += new System.EventHandler(this.rd_h_left_CheckedChanged);
            // 
            // rd_h_left
            // 
            this.rd_h_left.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd_h_left.AutoCheck = false;
            this.rd_h_left.Image = global::Evsavo.Properties.Resources.AlignLeft;
            this.rd_h_left.Location = new System.Drawing.Point(63, 318);
            this.rd_h_left.Name = "rd_h_left";
            this.rd_h_left.Size = new System.Drawing.Size(24, 24);
            this.rd_h_left.TabIndex = 19;
            this.rd_h_left.TabStop = true;
            this.toolTip.SetToolTip(this.rd_h_left, "左詰め");
            this.rd_h_left.UseVisualStyleBackColor = true;
            this.rd_h_left.Click += new System.EventHandler(this.rd_h_left_CheckedChanged);
            // 
            // numBottom
            // 
            this.numBottom.DecimalPlaces = 1;
            this.numBottom.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numBottom.Location = new System.Drawing.Point(127, 84);
            this.numBottom.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numBottom.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBottom.Name = "numBottom";
            this.numBottom.Size = new System.Drawing.Size(50, 20);
            this.numBottom.TabIndex = 32;
            this.numBottom.Text = "0";
            this.toolTip.SetToolTip(this.numBottom, "下側の余白を設定します");
            this.numBottom.UnitString = "px";
            this.numBottom.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numBottom.ValueChanged += new System.EventHandler(this.numBottom_ValueChanged);
            this.numBottom.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // numTop
            // 
            this.numTop.DecimalPlaces = 1;
            this.numTop.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTop.Location = new System.Drawing.Point(127, 10);
            this.numTop.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numTop.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTop.Name = "numTop";
            this.numTop.Size = new System.Drawing.Size(50, 20);
            this.numTop.TabIndex = 31;
            this.numTop.Text = "0";
            this.toolTip.SetToolTip(this.numTop, "上側の余白を設定します");
            this.numTop.UnitString = "px";
            this.numTop.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numTop.ValueChanged += new System.EventHandler(this.numTop_ValueChanged);
            this.numTop.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // numRight
            // 
            this.numRight.DecimalPlaces = 1;
            this.numRight.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRight.Location = new System.Drawing.Point(221, 46);
            this.numRight.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numRight.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numRight.Name = "numRight";
            this.numRight.Size = new System.Drawing.Size(50, 20);
            this.numRight.TabIndex = 30;
            this.numRight.Text = "0";
            this.toolTip.SetToolTip(this.numRight, "右側の余白を設定します");
            this.numRight.UnitString = "px";
            this.numRight.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numRight.ValueChanged += new System.EventHandler(this.numRight_ValueChanged);
            this.numRight.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // numLeft
            // 
            this.numLeft.DecimalPlaces = 1;
            this.numLeft.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLeft.Location = new System.Drawing.Point(33, 46);
            this.numLeft.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numLeft.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numLeft.Name = "numLeft";
            this.numLeft.Size = new System.Drawing.Size(50, 20);
            this.numLeft.TabIndex = 29;
            this.numLeft.Text = "0";
            this.toolTip.SetToolTip(this.numLeft, "左側の余白を設定します");
            this.numLeft.UnitString = "px";
            this.numLeft.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numLeft.ValueChanged += new System.EventHandler(this.numLeft_ValueChanged);
            this.numLeft.LostFocus += new System.EventHandler(this.numRight_LostFocus);
            // 
            // cmbCurrency
            // 
            this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCurrency.FormattingEnabled = true;
            this.cmbCurrency.Location = new System.Drawing.Point(143, 290);
            this.cmbCurrency.Name = "cmbCurrency";
            this.cmbCurrency.Size = new System.Drawing.Size(152, 21);
            this.cmbCurrency.TabIndex = 55;
            this.toolTip.SetToolTip(this.cmbCurrency, "表示する通貨記号を設定します");
            this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbCurrency_SelectedIndexChanged);
            // 
            // chkZeroShow
            // 
            this.chkZeroShow.AutoSize = true;
            this.chkZeroShow.BackColor = System.Drawing.Color.Transparent;
            this.chkZeroShow.Location = new System.Drawing.Point(15, 338);
            this.chkZeroShow.Name = "chkZeroShow";
            this.chkZeroShow.Size = new System.Drawing.Size(176, 17);
            this.chkZeroShow.TabIndex = 57;
            this.chkZeroShow.Text = "数値がゼロの場合は表示しない";
            this.toolTip.SetToolTip(this.chkZeroShow, "数値が0の場合に値を非表示にします");
            this.chkZeroShow.UseVisualStyleBackColor = true;
            this.chkZeroShow.CheckedChanged += new System.EventHandler(this.chkZeroShow_CheckedChanged);
            // 
            // chk1000
            // 
            this.chk1000.AutoSize = true;
            this.chk1000.BackColor = System.Drawing.Color.Transparent;
            this.chk1000.Location = new System.Drawing.Point(15, 315);
            this.chk1000.Name = "chk1000";
            this.chk1000.Size = new System.Drawing.Size(185, 17);
            this.chk1000.TabIndex = 56;
            this.chk1000.Text = "桁区切り記号（カンマ）を表示する";
            this.toolTip.SetToolTip(this.chk1000, "数値に3桁毎カンマを付けて表示します");
            this.chk1000.UseVisualStyleBackColor = true;
            this.chk1000.CheckedChanged += new System.EventHandler(this.chk1000_CheckedChanged);
            // 
            // chkCurrency
            // 
            this.chkCurrency.AutoSize = true;
            this.chkCurrency.BackColor = System.Drawing.Color.Transparent;
            this.chkCurrency.Location = new System.Drawing.Point(15, 292);
            this.chkCurrency.Name = "chkCurrency";
            this.chkCurrency.Size = new System.Drawing.Size(126, 17);
            this.chkCurrency.TabIndex = 54;
            this.chkCurrency.Text = "通貨記号を表示する";
            this.toolTip.SetToolTip(this.chkCurrency, "数値に通貨記号を付けて表示します");
            this.chkCurrency.UseVisualStyleBackColor = true;
            this.chkCurrency.CheckedChanged += new System.EventHandler(this.chkCurrency_CheckedChanged);
            // 
            // cmbRound
            // 
            this.cmbRound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRound.FormattingEnabled = true;
            this.cmbRound.Items.AddRange(new object[] {
            "四捨五入",
            "切り捨て",
            "切り上げ"});
            this.cmbRound.Location = new System.Drawing.Point(143, 256);
            this.cmbRound.Name = "cmbRound";
            this.cmbRound.Size = new System.Drawing.Size(152, 21);
            this.cmbRound.TabIndex = 53;
            this.toolTip.SetToolTip(this.cmbRound, "端数の処理方法を設定します");
            this.cmbRound.SelectedIndexChanged += new System.EventHandler(this.cmbRound_SelectedIndexChanged);
            // 
            // cmbDecimalNum
            // 
            this.cmbDecimalNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDecimalNum.FormattingEnabled = true;
            this.cmbDecimalNum.Items.AddRange(new object[] {
            "0桁",
            "1桁",
            "2桁",
            "3桁",
            "自動"});
            this.cmbDecimalNum.Location = new System.Drawing.Point(143, 222);
            this.cmbDecimalNum.Name = "cmbDecimalNum";
            this.cmbDecimalNum.Size = new System.Drawing.Size(152, 21);
            this.cmbDecimalNum.TabIndex = 52;
            this.toolTip.SetToolTip(this.cmbDecimalNum, "小数点以下の表示桁数を設定します");
            this.cmbDecimalNum.SelectedIndexChanged += new System.EventHandler(this.cmbDecimalNum_SelectedIndexChanged);
            // 
            // checkBoxUseDateFormat
            // 
            this.checkBoxUseDateFormat.AutoSize = true;
            this.checkBoxUseDateFormat.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUseDateFormat.Location = new System.Drawing.Point(18, 47);
            this.checkBoxUseDateFormat.Name = "checkBoxUseDateFormat";
            this.checkBoxUseDateFormat.Size = new System.Drawing.Size(84, 17);
            this.checkBoxUseDateFormat.TabIndex = 58;
            this.checkBoxUseDateFormat.Text = "形式の選択";
            this.toolTip.SetToolTip(this.checkBoxUseDateFormat, "日付の自動入力を設定します");
            this.checkBoxUseDateFormat.UseVisualStyleBackColor = true;
            this.checkBoxUseDateFormat.CheckedChanged += new System.EventHandler(this.checkBoxUseDateFormat_CheckedChanged);
            // 
            // comboBoxUseDateFormat
            // 
            this.comboBoxUseDateFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUseDateFormat.FormattingEnabled = true;
            // ItemHeight = 13 dropped: Mono draws the drop-down list blank with it (.NET ignores it here).
            this.comboBoxUseDateFormat.Location = new System.Drawing.Point(110, 45);
            this.comboBoxUseDateFormat.Name = "comboBoxUseDateFormat";
            this.comboBoxUseDateFormat.Size = new System.Drawing.Size(186, 21);
            this.comboBoxUseDateFormat.TabIndex = 59;
            this.toolTip.SetToolTip(this.comboBoxUseDateFormat, "日付のフォーマットを設定します");
            this.comboBoxUseDateFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxUseDateFormat_SelectedIndexChanged);
            this.comboBoxUseDateFormat.SelectionChangeCommitted += new System.EventHandler(this.comboBoxField_SelectionChangeCommitted);
            // 
            // rd_num_half
            // 
            this.rd_num_half.AutoSize = true;
            this.rd_num_half.BackColor = System.Drawing.Color.Transparent;
            this.rd_num_half.Location = new System.Drawing.Point(176, 184);
            this.rd_num_half.Name = "rd_num_half";
            this.rd_num_half.Size = new System.Drawing.Size(82, 17);
            this.rd_num_half.TabIndex = 51;
            this.rd_num_half.Text = "半角に変換";
            this.toolTip.SetToolTip(this.rd_num_half, "数字をすべて半角にします");
            this.rd_num_half.UseVisualStyleBackColor = true;
            this.rd_num_half.CheckedChanged += new System.EventHandler(this.rd_num_full_CheckedChanged);
            // 
            // rd_num_full
            // 
            this.rd_num_full.AutoSize = true;
            this.rd_num_full.BackColor = System.Drawing.Color.Transparent;
            this.rd_num_full.Location = new System.Drawing.Point(47, 184);
            this.rd_num_full.Name = "rd_num_full";
            this.rd_num_full.Size = new System.Drawing.Size(82, 17);
            this.rd_num_full.TabIndex = 50;
            this.rd_num_full.Text = "全角に変換";
            this.toolTip.SetToolTip(this.rd_num_full, "数字をすべて全角にします");
            this.rd_num_full.UseVisualStyleBackColor = true;
            this.rd_num_full.CheckedChanged += new System.EventHandler(this.rd_num_full_CheckedChanged);
            // 
            // checkBoxLinkTable
            // 
            this.checkBoxLinkTable.AutoSize = true;
            this.checkBoxLinkTable.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxLinkTable.Location = new System.Drawing.Point(8, 7);
            this.checkBoxLinkTable.Name = "checkBoxLinkTable";
            this.checkBoxLinkTable.Size = new System.Drawing.Size(130, 17);
            this.checkBoxLinkTable.TabIndex = 40;
            this.checkBoxLinkTable.Text = "表データに関連付ける";
            this.checkBoxLinkTable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.checkBoxLinkTable, "表データの列を関連付けます");
            this.checkBoxLinkTable.UseVisualStyleBackColor = true;
            this.checkBoxLinkTable.CheckedChanged += new System.EventHandler(this.checkBoxLinkTable_CheckedChanged);
            // 
            // chk_Half_Fulll_Num
            // 
            this.chk_Half_Fulll_Num.AutoSize = true;
            this.chk_Half_Fulll_Num.BackColor = System.Drawing.Color.Transparent;
            this.chk_Half_Fulll_Num.Location = new System.Drawing.Point(30, 165);
            this.chk_Half_Fulll_Num.Name = "chk_Half_Fulll_Num";
            this.chk_Half_Fulll_Num.Size = new System.Drawing.Size(165, 17);
            this.chk_Half_Fulll_Num.TabIndex = 49;
            this.chk_Half_Fulll_Num.Text = "数字の全角/半角を変換する";
            this.chk_Half_Fulll_Num.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chk_Half_Fulll_Num, "関連付けたデータの数字を変換します");
            this.chk_Half_Fulll_Num.UseVisualStyleBackColor = true;
            this.chk_Half_Fulll_Num.CheckedChanged += new System.EventHandler(this.chk_Half_Fulll_Num_CheckedChanged);
            // 
            // comboBoxField
            // 
            this.comboBoxField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxField.Enabled = false;
            this.comboBoxField.FormattingEnabled = true;
            // ItemHeight = 13 dropped: Mono draws the drop-down list blank with it (.NET ignores it here).
            this.comboBoxField.Location = new System.Drawing.Point(88, 26);
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.Size = new System.Drawing.Size(207, 21);
            this.comboBoxField.TabIndex = 41;
            this.toolTip.SetToolTip(this.comboBoxField, "関連付ける列を選択します");
            this.comboBoxField.SelectedIndexChanged += new System.EventHandler(this.comboBoxField_SelectedIndexChanged);
            this.comboBoxField.SelectionChangeCommitted += new System.EventHandler(this.comboBoxField_SelectionChangeCommitted);
            // 
            // chk_trim
            // 
            this.chk_trim.AutoSize = true;
            this.chk_trim.BackColor = System.Drawing.Color.Transparent;
            this.chk_trim.Location = new System.Drawing.Point(30, 50);
            this.chk_trim.Name = "chk_trim";
            this.chk_trim.Size = new System.Drawing.Size(161, 17);
            this.chk_trim.TabIndex = 42;
            this.chk_trim.Text = "文頭・文末のスペースを削除する";
            this.chk_trim.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.chk_trim, "関連付けたデータのスペースを削除します");
            this.chk_trim.UseVisualStyleBackColor = true;
            this.chk_trim.CheckedChanged += new System.EventHandler(this.chk_trim_CheckedChanged);
            // 
            // checkBoxNoBackground
            // 
            this.checkBoxNoBackground.AutoSize = true;
            this.checkBoxNoBackground.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNoBackground.Location = new System.Drawing.Point(33, 228);
            this.checkBoxNoBackground.Name = "checkBoxNoBackground";
            this.checkBoxNoBackground.Size = new System.Drawing.Size(225, 17);
            this.checkBoxNoBackground.TabIndex = 39;
            this.checkBoxNoBackground.Text = "印刷時に文字オブジェクト下の背景を消去";
            this.toolTip.SetToolTip(this.checkBoxNoBackground, "文字オブジェクト下の背景を白色で塗りつぶして出力します\r\n（背景画像付き印刷時のみ有効となります）");
            this.checkBoxNoBackground.UseVisualStyleBackColor = true;
            this.checkBoxNoBackground.CheckedChanged += new System.EventHandler(this.checkBoxNoBackground_CheckedChanged);
            // 
            // checkBoxNoWrap
            // 
            this.checkBoxNoWrap.AutoSize = true;
            this.checkBoxNoWrap.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxNoWrap.Location = new System.Drawing.Point(33, 205);
            this.checkBoxNoWrap.Name = "checkBoxNoWrap";
            this.checkBoxNoWrap.Size = new System.Drawing.Size(146, 17);
            this.checkBoxNoWrap.TabIndex = 38;
            this.checkBoxNoWrap.Text = "文章を自動で改行しない";
            this.toolTip.SetToolTip(this.checkBoxNoWrap, "常に入力テキストを１行で表示させます");
            this.checkBoxNoWrap.UseVisualStyleBackColor = true;
            this.checkBoxNoWrap.CheckedChanged += new System.EventHandler(this.checkBoxNoWrap_CheckedChanged);
            // 
            // checkBoxUseDateFormatStyle
            // 
            this.checkBoxUseDateFormatStyle.AutoSize = true;
            this.checkBoxUseDateFormatStyle.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxUseDateFormatStyle.Location = new System.Drawing.Point(35, 76);
            this.checkBoxUseDateFormatStyle.Name = "checkBoxUseDateFormatStyle";
            this.checkBoxUseDateFormatStyle.Size = new System.Drawing.Size(102, 17);
            this.checkBoxUseDateFormatStyle.TabIndex = 60;
            this.checkBoxUseDateFormatStyle.Text = "形式を定義する";
            this.toolTip.SetToolTip(this.checkBoxUseDateFormatStyle, "日付の自動入力を設定します");
            this.checkBoxUseDateFormatStyle.UseVisualStyleBackColor = true;
            this.checkBoxUseDateFormatStyle.CheckedChanged += new System.EventHandler(this.checkBoxUseDateFormatStyle_CheckedChanged);
            // 
            // checkBoxShiftDate
            // 
            this.checkBoxShiftDate.AutoSize = true;
            this.checkBoxShiftDate.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxShiftDate.Location = new System.Drawing.Point(35, 105);
            this.checkBoxShiftDate.Name = "checkBoxShiftDate";
            this.checkBoxShiftDate.Size = new System.Drawing.Size(132, 17);
            this.checkBoxShiftDate.TabIndex = 62;
            this.checkBoxShiftDate.Text = "日付を加算・減算する";
            this.toolTip.SetToolTip(this.checkBoxShiftDate, "日付の自動入力を設定します");
            this.checkBoxShiftDate.UseVisualStyleBackColor = true;
            this.checkBoxShiftDate.CheckedChanged += new System.EventHandler(this.checkBoxShiftDate_CheckedChanged);
            // 
            // tabPage_Formula
            // 
            this.tabPage_Formula.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Formula.Controls.Add(this.panel1);
            this.tabPage_Formula.Controls.Add(this.txtFormula);
            this.tabPage_Formula.Controls.Add(this.chk_edit_formula);
            this.tabPage_Formula.Controls.Add(this.btn_cancel);
            this.tabPage_Formula.Controls.Add(this.groupBox8);
            this.tabPage_Formula.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Formula.Name = "tabPage_Formula";
            this.tabPage_Formula.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Formula.Size = new System.Drawing.Size(304, 381);
            this.tabPage_Formula.TabIndex = 1;
            this.tabPage_Formula.Text = "計算式";
            this.tabPage_Formula.Click += new System.EventHandler(this.tabPage_Formula_Click);
            this.tabPage_Formula.Enter += new System.EventHandler(this.tabPage_1_Enter);
            this.tabPage_Formula.Leave += new System.EventHandler(this.tabPage_1_Leave);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnNum7);
            this.panel1.Controls.Add(this.btnBack);
            this.panel1.Controls.Add(this.btnNum0);
            this.panel1.Controls.Add(this.btnNumPoint);
            this.panel1.Controls.Add(this.lstRectObject);
            this.panel1.Controls.Add(this.btnClear);
            this.panel1.Controls.Add(this.btnStrSum);
            this.panel1.Controls.Add(this.btnMultiply);
            this.panel1.Controls.Add(this.btnPlus);
            this.panel1.Controls.Add(this.btnDivide);
            this.panel1.Controls.Add(this.btnLeftBraket);
            this.panel1.Controls.Add(this.btnRightBraket);
            this.panel1.Controls.Add(this.btnNum8);
            this.panel1.Controls.Add(this.btnMinus);
            this.panel1.Controls.Add(this.btnNum9);
            this.panel1.Controls.Add(this.btnNum4);
            this.panel1.Controls.Add(this.btnNum3);
            this.panel1.Controls.Add(this.btnSettle);
            this.panel1.Controls.Add(this.btnNum5);
            this.panel1.Controls.Add(this.btnNum2);
            this.panel1.Controls.Add(this.btnNum6);
            this.panel1.Controls.Add(this.btnNum1);
            this.panel1.Location = new System.Drawing.Point(11, 216);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(284, 150);
            this.panel1.TabIndex = 23;
            // 
            // btnNum7
            // 
            this.btnNum7.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum7.Location = new System.Drawing.Point(3, 35);
            this.btnNum7.Name = "btnNum7";
            this.btnNum7.Size = new System.Drawing.Size(22, 26);
            this.btnNum7.TabIndex = 84;
            this.btnNum7.Text = "７";
            this.btnNum7.UseVisualStyleBackColor = true;
            this.btnNum7.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnBack
            // 
            this.btnBack.Font = new System.Drawing.Font("Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBack.Location = new System.Drawing.Point(59, 7);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(52, 26);
            this.btnBack.TabIndex = 82;
            this.btnBack.Text = "BS";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnNum0
            // 
            this.btnNum0.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum0.Location = new System.Drawing.Point(3, 119);
            this.btnNum0.Name = "btnNum0";
            this.btnNum0.Size = new System.Drawing.Size(50, 26);
            this.btnNum0.TabIndex = 99;
            this.btnNum0.Text = "０";
            this.btnNum0.UseVisualStyleBackColor = true;
            this.btnNum0.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNumPoint
            // 
            this.btnNumPoint.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNumPoint.Location = new System.Drawing.Point(59, 119);
            this.btnNumPoint.Name = "btnNumPoint";
            this.btnNumPoint.Size = new System.Drawing.Size(22, 26);
            this.btnNumPoint.TabIndex = 100;
            this.btnNumPoint.Text = ".";
            this.btnNumPoint.UseVisualStyleBackColor = true;
            this.btnNumPoint.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // lstRectObject
            // 
            this.lstRectObject.FormattingEnabled = true;
            this.lstRectObject.HorizontalScrollbar = true;
            this.lstRectObject.Location = new System.Drawing.Point(143, 9);
            this.lstRectObject.Name = "lstRectObject";
            this.lstRectObject.Size = new System.Drawing.Size(136, 134);
            this.lstRectObject.TabIndex = 80;
            this.lstRectObject.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lstRectObject_MouseDoubleClick);
            // 
            // btnStrSum
            // 
            this.btnStrSum.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStrSum.Location = new System.Drawing.Point(115, 6);
            this.btnStrSum.Name = "btnStrSum";
            this.btnStrSum.Size = new System.Drawing.Size(22, 26);
            this.btnStrSum.TabIndex = 83;
            this.btnStrSum.Text = "＆";
            this.btnStrSum.UseVisualStyleBackColor = true;
            this.btnStrSum.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMultiply.Location = new System.Drawing.Point(87, 91);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(22, 26);
            this.btnMultiply.TabIndex = 97;
            this.btnMultiply.Text = "×";
            this.btnMultiply.UseVisualStyleBackColor = true;
            this.btnMultiply.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnPlus
            // 
            this.btnPlus.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlus.Location = new System.Drawing.Point(87, 63);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(22, 26);
            this.btnPlus.TabIndex = 92;
            this.btnPlus.Text = "＋";
            this.btnPlus.UseVisualStyleBackColor = true;
            this.btnPlus.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnDivide
            // 
            this.btnDivide.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDivide.Location = new System.Drawing.Point(115, 91);
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(22, 26);
            this.btnDivide.TabIndex = 98;
            this.btnDivide.Text = "÷";
            this.btnDivide.UseVisualStyleBackColor = true;
            this.btnDivide.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnLeftBraket
            // 
            this.btnLeftBraket.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeftBraket.Location = new System.Drawing.Point(87, 35);
            this.btnLeftBraket.Name = "btnLeftBraket";
            this.btnLeftBraket.Size = new System.Drawing.Size(22, 26);
            this.btnLeftBraket.TabIndex = 87;
            this.btnLeftBraket.Text = "(";
            this.btnLeftBraket.UseVisualStyleBackColor = true;
            this.btnLeftBraket.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnRightBraket
            // 
            this.btnRightBraket.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRightBraket.Location = new System.Drawing.Point(115, 35);
            this.btnRightBraket.Name = "btnRightBraket";
            this.btnRightBraket.Size = new System.Drawing.Size(22, 26);
            this.btnRightBraket.TabIndex = 88;
            this.btnRightBraket.Text = ")";
            this.btnRightBraket.UseVisualStyleBackColor = true;
            this.btnRightBraket.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum8
            // 
            this.btnNum8.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum8.Location = new System.Drawing.Point(31, 35);
            this.btnNum8.Name = "btnNum8";
            this.btnNum8.Size = new System.Drawing.Size(22, 26);
            this.btnNum8.TabIndex = 85;
            this.btnNum8.Text = "８";
            this.btnNum8.UseVisualStyleBackColor = true;
            this.btnNum8.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnMinus
            // 
            this.btnMinus.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMinus.Location = new System.Drawing.Point(115, 63);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(22, 26);
            this.btnMinus.TabIndex = 93;
            this.btnMinus.Text = "－";
            this.btnMinus.UseVisualStyleBackColor = true;
            this.btnMinus.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum9
            // 
            this.btnNum9.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum9.Location = new System.Drawing.Point(59, 35);
            this.btnNum9.Name = "btnNum9";
            this.btnNum9.Size = new System.Drawing.Size(22, 26);
            this.btnNum9.TabIndex = 86;
            this.btnNum9.Text = "９";
            this.btnNum9.UseVisualStyleBackColor = true;
            this.btnNum9.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum4
            // 
            this.btnNum4.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum4.Location = new System.Drawing.Point(3, 63);
            this.btnNum4.Name = "btnNum4";
            this.btnNum4.Size = new System.Drawing.Size(22, 26);
            this.btnNum4.TabIndex = 89;
            this.btnNum4.Text = "４";
            this.btnNum4.UseVisualStyleBackColor = true;
            this.btnNum4.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum3
            // 
            this.btnNum3.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum3.Location = new System.Drawing.Point(59, 91);
            this.btnNum3.Name = "btnNum3";
            this.btnNum3.Size = new System.Drawing.Size(22, 26);
            this.btnNum3.TabIndex = 96;
            this.btnNum3.Text = "３";
            this.btnNum3.UseVisualStyleBackColor = true;
            this.btnNum3.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum5
            // 
            this.btnNum5.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum5.Location = new System.Drawing.Point(31, 63);
            this.btnNum5.Name = "btnNum5";
            this.btnNum5.Size = new System.Drawing.Size(22, 26);
            this.btnNum5.TabIndex = 90;
            this.btnNum5.Text = "５";
            this.btnNum5.UseVisualStyleBackColor = true;
            this.btnNum5.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum2
            // 
            this.btnNum2.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum2.Location = new System.Drawing.Point(31, 91);
            this.btnNum2.Name = "btnNum2";
            this.btnNum2.Size = new System.Drawing.Size(22, 26);
            this.btnNum2.TabIndex = 95;
            this.btnNum2.Text = "２";
            this.btnNum2.UseVisualStyleBackColor = true;
            this.btnNum2.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum6
            // 
            this.btnNum6.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum6.Location = new System.Drawing.Point(59, 63);
            this.btnNum6.Name = "btnNum6";
            this.btnNum6.Size = new System.Drawing.Size(22, 26);
            this.btnNum6.TabIndex = 91;
            this.btnNum6.Text = "６";
            this.btnNum6.UseVisualStyleBackColor = true;
            this.btnNum6.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnNum1
            // 
            this.btnNum1.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNum1.Location = new System.Drawing.Point(3, 91);
            this.btnNum1.Name = "btnNum1";
            this.btnNum1.Size = new System.Drawing.Size(22, 26);
            this.btnNum1.TabIndex = 94;
            this.btnNum1.Text = "１";
            this.btnNum1.UseVisualStyleBackColor = true;
            this.btnNum1.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // txtFormula
            // 
            this.txtFormula.Location = new System.Drawing.Point(12, 50);
            this.txtFormula.Multiline = true;
            this.txtFormula.Name = "txtFormula";
            this.txtFormula.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFormula.Size = new System.Drawing.Size(284, 167);
            this.txtFormula.TabIndex = 79;
            this.txtFormula.TextChanged += new System.EventHandler(this.txtFormula_TextChanged);
            this.txtFormula.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFormula_KeyDown);
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(12, 430);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(296, 218);
            this.groupBox8.TabIndex = 0;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "計算式入力";
            // 
            // tabPage_1
            // 
            this.tabPage_1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_1.Controls.Add(this.rd_v_justify);
            this.tabPage_1.Controls.Add(this.pictureBox3);
            this.tabPage_1.Controls.Add(this.rd_v_center);
            this.tabPage_1.Controls.Add(this.numericUpDownNumsOfRows);
            this.tabPage_1.Controls.Add(this.rd_v_bottom);
            this.tabPage_1.Controls.Add(this.numericUpDownNumsPerRow);
            this.tabPage_1.Controls.Add(this.rd_v_top);
            this.tabPage_1.Controls.Add(this.label11);
            this.tabPage_1.Controls.Add(this.numericUpDownLetterDistance);
            this.tabPage_1.Controls.Add(this.labelOfRows);
            this.tabPage_1.Controls.Add(this.numericUpDownLineSpace);
            this.tabPage_1.Controls.Add(this.labelPerRow);
            this.tabPage_1.Controls.Add(label4);
            this.tabPage_1.Controls.Add(this.checkBoxFixCharNum);
            this.tabPage_1.Controls.Add(label2);
            this.tabPage_1.Controls.Add(this.pictureBox2);
            this.tabPage_1.Controls.Add(this.rd_h_justify);
            this.tabPage_1.Controls.Add(this.radioButtonFontDirectVertical);
            this.tabPage_1.Controls.Add(this.rd_h_right);
            this.tabPage_1.Controls.Add(this.labelFontDirection);
            this.tabPage_1.Controls.Add(this.rd_h_center);
            this.tabPage_1.Controls.Add(this.rd_h_left);
            this.tabPage_1.Controls.Add(this.radioButtonFontDirectNormal);
            this.tabPage_1.Controls.Add(label1);
            this.tabPage_1.Controls.Add(this.labelFontDirection_Background);
            this.tabPage_1.Controls.Add(this.labelFontDirection_Suffix);
            this.tabPage_1.Controls.Add(label5);
            this.tabPage_1.Controls.Add(this.labelFontColor2);
            this.tabPage_1.Controls.Add(this.labelFontColor2_Background);
            this.tabPage_1.Controls.Add(this.labelFontColor2_Suffix);
            this.tabPage_1.Controls.Add(this.labelFontStyle);
            this.tabPage_1.Controls.Add(this.labelFontStyle_Background);
            this.tabPage_1.Controls.Add(this.labelFontStyle_Suffix);
            this.tabPage_1.Controls.Add(this.numericUpDownLimitMax);
            this.tabPage_1.Controls.Add(this.labelFontColor);
            this.tabPage_1.Controls.Add(this.checkBoxFontUnderline);
            this.tabPage_1.Controls.Add(this.labelFontSize);
            this.tabPage_1.Controls.Add(this.checkBoxFontStrike);
            this.tabPage_1.Controls.Add(this.numericUpDownLimitMin);
            this.tabPage_1.Controls.Add(this.checkBoxFontItalic);
            this.tabPage_1.Controls.Add(this.labelFontSize_Background);
            this.tabPage_1.Controls.Add(this.labelFontSize_Suffix);
            this.tabPage_1.Controls.Add(this.checkBoxFontBold);
            this.tabPage_1.Controls.Add(this.label24);
            this.tabPage_1.Controls.Add(this.labelFont);
            this.tabPage_1.Controls.Add(this.label23);
            this.tabPage_1.Controls.Add(this.labelFont_Background);
            this.tabPage_1.Controls.Add(this.labelFont_Suffix);
            this.tabPage_1.Controls.Add(this.checkBoxFontSizeAutoLimit);
            this.tabPage_1.Controls.Add(this.btnFontSizeDecrease);
            this.tabPage_1.Controls.Add(this.btnFontSizeIncrease);
            this.tabPage_1.Controls.Add(this.checkBox1);
            this.tabPage_1.Controls.Add(this.checkBoxFontSizeAuto);
            this.tabPage_1.Controls.Add(this.comboBoxFontName);
            this.tabPage_1.Controls.Add(this.comboBoxFontSize);
            this.tabPage_1.Location = new System.Drawing.Point(4, 22);
            this.tabPage_1.Name = "tabPage_1";
            this.tabPage_1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_1.Size = new System.Drawing.Size(304, 381);
            this.tabPage_1.TabIndex = 0;
            this.tabPage_1.Text = "文字1";
            this.tabPage_1.Enter += new System.EventHandler(this.tabPage_1_Enter);
            this.tabPage_1.Leave += new System.EventHandler(this.tabPage_1_Leave);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox3.Location = new System.Drawing.Point(28, 302);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(266, 10);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox3.TabIndex = 30;
            this.pictureBox3.TabStop = false;
            // 
            // numericUpDownNumsOfRows
            // 
            this.numericUpDownNumsOfRows.DecimalPlaces = 0;
            this.numericUpDownNumsOfRows.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsOfRows.Location = new System.Drawing.Point(203, 276);
            this.numericUpDownNumsOfRows.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownNumsOfRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsOfRows.Name = "numericUpDownNumsOfRows";
            this.numericUpDownNumsOfRows.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownNumsOfRows.TabIndex = 18;
            this.numericUpDownNumsOfRows.Text = "1";
            this.numericUpDownNumsOfRows.UnitString = "px";
            this.numericUpDownNumsOfRows.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsOfRows.ValueChanged += new System.EventHandler(this.numericUpDownNumsOfRows_ValueChanged);
            // 
            // numericUpDownNumsPerRow
            // 
            this.numericUpDownNumsPerRow.DecimalPlaces = 0;
            this.numericUpDownNumsPerRow.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsPerRow.Location = new System.Drawing.Point(101, 276);
            this.numericUpDownNumsPerRow.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownNumsPerRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsPerRow.Name = "numericUpDownNumsPerRow";
            this.numericUpDownNumsPerRow.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownNumsPerRow.TabIndex = 17;
            this.numericUpDownNumsPerRow.Text = "1";
            this.numericUpDownNumsPerRow.UnitString = "px";
            this.numericUpDownNumsPerRow.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumsPerRow.ValueChanged += new System.EventHandler(this.numericUpDownNumsPerRow_ValueChanged);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(265, 280);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(19, 13);
            this.label11.TabIndex = 28;
            this.label11.Text = "行";
            this.label11.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOfRows
            // 
            this.labelOfRows.AutoSize = true;
            this.labelOfRows.BackColor = System.Drawing.Color.Transparent;
            this.labelOfRows.Location = new System.Drawing.Point(166, 280);
            this.labelOfRows.Name = "labelOfRows";
            this.labelOfRows.Size = new System.Drawing.Size(31, 13);
            this.labelOfRows.TabIndex = 29;
            this.labelOfRows.Text = "文字";
            this.labelOfRows.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelPerRow
            // 
            this.labelPerRow.AutoSize = true;
            this.labelPerRow.BackColor = System.Drawing.Color.Transparent;
            this.labelPerRow.Location = new System.Drawing.Point(35, 280);
            this.labelPerRow.Name = "labelPerRow";
            this.labelPerRow.Size = new System.Drawing.Size(52, 13);
            this.labelPerRow.TabIndex = 27;
            this.labelPerRow.Text = "1行あたり";
            this.labelPerRow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // checkBoxFixCharNum
            // 
            this.checkBoxFixCharNum.AutoSize = true;
            this.checkBoxFixCharNum.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxFixCharNum.Location = new System.Drawing.Point(8, 253);
            this.checkBoxFixCharNum.Name = "checkBoxFixCharNum";
            this.checkBoxFixCharNum.Size = new System.Drawing.Size(145, 17);
            this.checkBoxFixCharNum.TabIndex = 16;
            this.checkBoxFixCharNum.Text = "文字数・行数を固定する";
            this.toolTip.SetToolTip(this.checkBoxFixCharNum, "オブジェクト内に表示する文字数と行数を指定します");
            this.checkBoxFixCharNum.UseVisualStyleBackColor = true;
            this.checkBoxFixCharNum.CheckedChanged += new System.EventHandler(this.checkBoxFixCharNum_CheckedChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox2.Location = new System.Drawing.Point(28, 237);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(266, 10);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox2.TabIndex = 23;
            this.pictureBox2.TabStop = false;
            // 
            // labelFontDirection
            // 
            this.labelFontDirection.AutoSize = true;
            this.labelFontDirection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelFontDirection.Location = new System.Drawing.Point(45, 208);
            this.labelFontDirection.Name = "labelFontDirection";
            this.labelFontDirection.Size = new System.Drawing.Size(28, 13);
            this.labelFontDirection.TabIndex = 21;
            this.labelFontDirection.Text = "向き";
            this.labelFontDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFontDirection_Background
            // 
            this.labelFontDirection_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelFontDirection_Background.Location = new System.Drawing.Point(0, 201);
            this.labelFontDirection_Background.Name = "labelFontDirection_Background";
            this.labelFontDirection_Background.Size = new System.Drawing.Size(81, 30);
            this.labelFontDirection_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontDirection_Background.TabIndex = 22;
            this.labelFontDirection_Background.TabStop = false;
            // 
            // labelFontDirection_Suffix
            // 
            this.labelFontDirection_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelFontDirection_Suffix.Location = new System.Drawing.Point(81, 201);
            this.labelFontDirection_Suffix.Name = "labelFontDirection_Suffix";
            this.labelFontDirection_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelFontDirection_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontDirection_Suffix.TabIndex = 41;
            this.labelFontDirection_Suffix.TabStop = false;
            // 
            // labelFontColor2
            // 
            this.labelFontColor2.AutoSize = true;
            this.labelFontColor2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelFontColor2.Location = new System.Drawing.Point(32, 172);
            this.labelFontColor2.Name = "labelFontColor2";
            this.labelFontColor2.Size = new System.Drawing.Size(43, 13);
            this.labelFontColor2.TabIndex = 19;
            this.labelFontColor2.Text = "文字色";
            this.labelFontColor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFontColor2_Background
            // 
            this.labelFontColor2_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelFontColor2_Background.Location = new System.Drawing.Point(0, 165);
            this.labelFontColor2_Background.Name = "labelFontColor2_Background";
            this.labelFontColor2_Background.Size = new System.Drawing.Size(81, 30);
            this.labelFontColor2_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontColor2_Background.TabIndex = 20;
            this.labelFontColor2_Background.TabStop = false;
            // 
            // labelFontColor2_Suffix
            // 
            this.labelFontColor2_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelFontColor2_Suffix.Location = new System.Drawing.Point(81, 165);
            this.labelFontColor2_Suffix.Name = "labelFontColor2_Suffix";
            this.labelFontColor2_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelFontColor2_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontColor2_Suffix.TabIndex = 41;
            this.labelFontColor2_Suffix.TabStop = false;
            // 
            // labelFontStyle
            // 
            this.labelFontStyle.AutoSize = true;
            this.labelFontStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelFontStyle.Location = new System.Drawing.Point(44, 136);
            this.labelFontStyle.Name = "labelFontStyle";
            this.labelFontStyle.Size = new System.Drawing.Size(31, 13);
            this.labelFontStyle.TabIndex = 17;
            this.labelFontStyle.Text = "書体";
            this.labelFontStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFontStyle_Background
            // 
            this.labelFontStyle_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelFontStyle_Background.Location = new System.Drawing.Point(0, 129);
            this.labelFontStyle_Background.Name = "labelFontStyle_Background";
            this.labelFontStyle_Background.Size = new System.Drawing.Size(81, 30);
            this.labelFontStyle_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontStyle_Background.TabIndex = 18;
            this.labelFontStyle_Background.TabStop = false;
            // 
            // labelFontStyle_Suffix
            // 
            this.labelFontStyle_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelFontStyle_Suffix.Location = new System.Drawing.Point(81, 129);
            this.labelFontStyle_Suffix.Name = "labelFontStyle_Suffix";
            this.labelFontStyle_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelFontStyle_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontStyle_Suffix.TabIndex = 41;
            this.labelFontStyle_Suffix.TabStop = false;
            // 
            // numericUpDownLimitMax
            // 
            this.numericUpDownLimitMax.DecimalPlaces = 0;
            this.numericUpDownLimitMax.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLimitMax.Location = new System.Drawing.Point(240, 101);
            this.numericUpDownLimitMax.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownLimitMax.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLimitMax.Name = "numericUpDownLimitMax";
            this.numericUpDownLimitMax.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLimitMax.TabIndex = 7;
            this.numericUpDownLimitMax.Text = "1";
            this.numericUpDownLimitMax.UnitString = "px";
            this.numericUpDownLimitMax.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLimitMax.ValueChanged += new System.EventHandler(this.numericUpDownLimitMax_ValueChanged);
            // 
            // labelFontSize
            // 
            this.labelFontSize.AutoSize = true;
            this.labelFontSize.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelFontSize.Location = new System.Drawing.Point(35, 47);
            this.labelFontSize.Name = "labelFontSize";
            this.labelFontSize.Size = new System.Drawing.Size(36, 13);
            this.labelFontSize.TabIndex = 15;
            this.labelFontSize.Text = "サイズ";
            this.labelFontSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numericUpDownLimitMin
            // 
            this.numericUpDownLimitMin.DecimalPlaces = 0;
            this.numericUpDownLimitMin.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLimitMin.Location = new System.Drawing.Point(143, 101);
            this.numericUpDownLimitMin.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.numericUpDownLimitMin.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownLimitMin.Name = "numericUpDownLimitMin";
            this.numericUpDownLimitMin.Size = new System.Drawing.Size(54, 20);
            this.numericUpDownLimitMin.TabIndex = 6;
            this.numericUpDownLimitMin.Text = "0";
            this.numericUpDownLimitMin.UnitString = "px";
            this.numericUpDownLimitMin.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDownLimitMin.ValueChanged += new System.EventHandler(this.numericUpDownLimitMin_ValueChanged);
            // 
            // labelFontSize_Background
            // 
            this.labelFontSize_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelFontSize_Background.Location = new System.Drawing.Point(0, 40);
            this.labelFontSize_Background.Name = "labelFontSize_Background";
            this.labelFontSize_Background.Size = new System.Drawing.Size(81, 30);
            this.labelFontSize_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontSize_Background.TabIndex = 16;
            this.labelFontSize_Background.TabStop = false;
            // 
            // labelFontSize_Suffix
            // 
            this.labelFontSize_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelFontSize_Suffix.Location = new System.Drawing.Point(81, 40);
            this.labelFontSize_Suffix.Name = "labelFontSize_Suffix";
            this.labelFontSize_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelFontSize_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFontSize_Suffix.TabIndex = 41;
            this.labelFontSize_Suffix.TabStop = false;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.BackColor = System.Drawing.Color.Transparent;
            this.label24.Location = new System.Drawing.Point(207, 105);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(31, 13);
            this.label24.TabIndex = 15;
            this.label24.Text = "最大";
            this.label24.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelFont.Location = new System.Drawing.Point(31, 11);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(32, 13);
            this.labelFont.TabIndex = 13;
            this.labelFont.Text = "フォント";
            this.labelFont.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.Location = new System.Drawing.Point(111, 105);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(31, 13);
            this.label23.TabIndex = 14;
            this.label23.Text = "最小";
            this.label23.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFont_Background
            // 
            this.labelFont_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelFont_Background.Location = new System.Drawing.Point(0, 4);
            this.labelFont_Background.Name = "labelFont_Background";
            this.labelFont_Background.Size = new System.Drawing.Size(81, 30);
            this.labelFont_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFont_Background.TabIndex = 14;
            this.labelFont_Background.TabStop = false;
            // 
            // labelFont_Suffix
            // 
            this.labelFont_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelFont_Suffix.Location = new System.Drawing.Point(81, 4);
            this.labelFont_Suffix.Name = "labelFont_Suffix";
            this.labelFont_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelFont_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelFont_Suffix.TabIndex = 41;
            this.labelFont_Suffix.TabStop = false;
            // 
            // checkBoxFontSizeAutoLimit
            // 
            this.checkBoxFontSizeAutoLimit.AutoSize = true;
            this.checkBoxFontSizeAutoLimit.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxFontSizeAutoLimit.Location = new System.Drawing.Point(111, 74);
            this.checkBoxFontSizeAutoLimit.Name = "checkBoxFontSizeAutoLimit";
            this.checkBoxFontSizeAutoLimit.Size = new System.Drawing.Size(155, 17);
            this.checkBoxFontSizeAutoLimit.TabIndex = 5;
            this.checkBoxFontSizeAutoLimit.Text = "フォントサイズの範囲を指定";
            this.checkBoxFontSizeAutoLimit.UseVisualStyleBackColor = true;
            this.checkBoxFontSizeAutoLimit.CheckedChanged += new System.EventHandler(this.checkBoxFontSizeAutoLimit_CheckedChanged);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(166, 167);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(81, 27);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "色の選択";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.Click += new System.EventHandler(this.labelFontColor_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(141, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(19, 13);
            this.label14.TabIndex = 26;
            this.label14.Text = "下";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.Location = new System.Drawing.Point(141, 33);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(19, 13);
            this.label13.TabIndex = 24;
            this.label13.Text = "上";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.Location = new System.Drawing.Point(196, 50);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(19, 13);
            this.label12.TabIndex = 22;
            this.label12.Text = "右";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(89, 50);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(19, 13);
            this.label10.TabIndex = 19;
            this.label10.Text = "左";
            // 
            // tabRectPrp
            // 
            this.tabRectPrp.Controls.Add(this.tabPage_1);
            this.tabRectPrp.Controls.Add(this.tabPage1);
            this.tabRectPrp.Controls.Add(this.tabPage_2);
            this.tabRectPrp.Controls.Add(this.tabPage2);
            this.tabRectPrp.Controls.Add(this.tabPage_Formula);
            this.tabRectPrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabRectPrp.Location = new System.Drawing.Point(0, 0);
            this.tabRectPrp.Name = "tabRectPrp";
            this.tabRectPrp.SelectedIndex = 0;
            this.tabRectPrp.Size = new System.Drawing.Size(312, 395);
            this.tabRectPrp.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.checkBoxNoWrap);
            this.tabPage1.Controls.Add(this.checkBoxNoBackground);
            this.tabPage1.Controls.Add(this.chk_fix);
            this.tabPage1.Controls.Add(this.chk_print);
            this.tabPage1.Controls.Add(this.checkBoxTypography);
            this.tabPage1.Controls.Add(this.pictureBox8);
            this.tabPage1.Controls.Add(this.pictureBox7);
            this.tabPage1.Controls.Add(this.label15);
            this.tabPage1.Controls.Add(this.labelClarity);
            this.tabPage1.Controls.Add(this.labelClarity_Background);
            this.tabPage1.Controls.Add(this.labelClarity_Suffix);
            this.tabPage1.Controls.Add(this.track_clarity);
            this.tabPage1.Controls.Add(this.num_clarity);
            this.tabPage1.Controls.Add(this.numBottom);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.numTop);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.numRight);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.numLeft);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.labelMargin);
            this.tabPage1.Controls.Add(this.labelMargin_Background);
            this.tabPage1.Controls.Add(this.labelMargin_Suffix);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(304, 381);
            this.tabPage1.TabIndex = 5;
            this.tabPage1.Text = "文字2";
            this.tabPage1.Enter += new System.EventHandler(this.tabPage_1_Enter);
            this.tabPage1.Leave += new System.EventHandler(this.tabPage_1_Leave);
            // 
            // checkBoxTypography
            // 
            this.checkBoxTypography.AutoSize = true;
            this.checkBoxTypography.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxTypography.Location = new System.Drawing.Point(33, 182);
            this.checkBoxTypography.Name = "checkBoxTypography";
            this.checkBoxTypography.Size = new System.Drawing.Size(126, 17);
            this.checkBoxTypography.TabIndex = 37;
            this.checkBoxTypography.Text = "禁則処理を使用する\r\n";
            this.toolTip.SetToolTip(this.checkBoxTypography, "禁則処理の有効/無効を切り替えます");
            this.checkBoxTypography.UseVisualStyleBackColor = true;
            this.checkBoxTypography.CheckedChanged += new System.EventHandler(this.checkBoxTypography_CheckedChanged);
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox8.Location = new System.Drawing.Point(30, 251);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(266, 10);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox8.TabIndex = 36;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox7.Location = new System.Drawing.Point(30, 162);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(266, 10);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox7.TabIndex = 36;
            this.pictureBox7.TabStop = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.Location = new System.Drawing.Point(275, 126);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 13);
            this.label15.TabIndex = 31;
            this.label15.Text = "%";
            // 
            // labelClarity
            // 
            this.labelClarity.AutoSize = true;
            this.labelClarity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelClarity.Location = new System.Drawing.Point(30, 126);
            this.labelClarity.Name = "labelClarity";
            this.labelClarity.Size = new System.Drawing.Size(43, 13);
            this.labelClarity.TabIndex = 29;
            this.labelClarity.Text = "透明度";
            this.labelClarity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelClarity_Background
            // 
            this.labelClarity_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelClarity_Background.Location = new System.Drawing.Point(0, 118);
            this.labelClarity_Background.Name = "labelClarity_Background";
            this.labelClarity_Background.Size = new System.Drawing.Size(81, 30);
            this.labelClarity_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelClarity_Background.TabIndex = 30;
            this.labelClarity_Background.TabStop = false;
            // 
            // labelClarity_Suffix
            // 
            this.labelClarity_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelClarity_Suffix.Location = new System.Drawing.Point(81, 118);
            this.labelClarity_Suffix.Name = "labelClarity_Suffix";
            this.labelClarity_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelClarity_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelClarity_Suffix.TabIndex = 41;
            this.labelClarity_Suffix.TabStop = false;
            // 
            // labelMargin
            // 
            this.labelMargin.AutoSize = true;
            this.labelMargin.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelMargin.Location = new System.Drawing.Point(20, 12);
            this.labelMargin.Name = "labelMargin";
            this.labelMargin.Size = new System.Drawing.Size(55, 13);
            this.labelMargin.TabIndex = 17;
            this.labelMargin.Text = "余白設定";
            this.labelMargin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelMargin_Background
            // 
            this.labelMargin_Background.Image = global::Evsavo.Properties.Resources.property_label_background;
            this.labelMargin_Background.Location = new System.Drawing.Point(0, 4);
            this.labelMargin_Background.Name = "labelMargin_Background";
            this.labelMargin_Background.Size = new System.Drawing.Size(81, 30);
            this.labelMargin_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelMargin_Background.TabIndex = 18;
            this.labelMargin_Background.TabStop = false;
            // 
            // labelMargin_Suffix
            // 
            this.labelMargin_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelMargin_Suffix.Location = new System.Drawing.Point(81, 4);
            this.labelMargin_Suffix.Name = "labelMargin_Suffix";
            this.labelMargin_Suffix.Size = new System.Drawing.Size(5, 30);
            this.labelMargin_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelMargin_Suffix.TabIndex = 41;
            this.labelMargin_Suffix.TabStop = false;
            // 
            // tabPage_2
            // 
            this.tabPage_2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_2.Controls.Add(this.cmbCurrency);
            this.tabPage_2.Controls.Add(this.chkCurrency);
            this.tabPage_2.Controls.Add(this.chkZeroShow);
            this.tabPage_2.Controls.Add(this.chk1000);
            this.tabPage_2.Controls.Add(this.labelDispMode);
            this.tabPage_2.Controls.Add(this.labelDispMode_Background);
            this.tabPage_2.Controls.Add(this.labelDispMode_Suffix);
            this.tabPage_2.Controls.Add(this.labelDecPoint);
            this.tabPage_2.Controls.Add(this.labelDecPoint_Background);
            this.tabPage_2.Controls.Add(this.labelDecPoint_Suffix);
            this.tabPage_2.Controls.Add(this.cmbRound);
            this.tabPage_2.Controls.Add(this.pictureBox9);
            this.tabPage_2.Controls.Add(this.rd_num_half);
            this.tabPage_2.Controls.Add(this.label21);
            this.tabPage_2.Controls.Add(this.rd_num_full);
            this.tabPage_2.Controls.Add(this.cmbDecimalNum);
            this.tabPage_2.Controls.Add(this.chk_Half_Fulll_Num);
            this.tabPage_2.Controls.Add(this.textBoxHideChar);
            this.tabPage_2.Controls.Add(this.checkBoxHideChar);
            this.tabPage_2.Controls.Add(this.chk_trim);
            this.tabPage_2.Controls.Add(this.comboBoxField);
            this.tabPage_2.Controls.Add(this.checkBoxLinkTable);
            this.tabPage_2.Controls.Add(this.panel2);
            this.tabPage_2.Location = new System.Drawing.Point(4, 22);
            this.tabPage_2.Name = "tabPage_2";
            this.tabPage_2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_2.Size = new System.Drawing.Size(304, 381);
            this.tabPage_2.TabIndex = 3;
            this.tabPage_2.Text = "文字3";
            this.tabPage_2.Enter += new System.EventHandler(this.tabPage_1_Enter);
            this.tabPage_2.Leave += new System.EventHandler(this.tabPage_1_Leave);
            // 
            // labelDispMode
            // 
            this.labelDispMode.AutoSize = false;
            this.labelDispMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelDispMode.Location = new System.Drawing.Point(25, 260);
            this.labelDispMode.Name = "labelDispMode";
            this.labelDispMode.Size = new System.Drawing.Size(95, 13);
            this.labelDispMode.TabIndex = 40;
            this.labelDispMode.Text = "端数の表示方法";
            this.labelDispMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDispMode_Background
            // 
            this.labelDispMode_Background.Image = global::Evsavo.Properties.Resources.property_label_background2;
            this.labelDispMode_Background.Location = new System.Drawing.Point(0, 255);
            this.labelDispMode_Background.Name = "labelDispMode_Background";
            this.labelDispMode_Background.Size = new System.Drawing.Size(124, 24);
            this.labelDispMode_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelDispMode_Background.TabIndex = 41;
            this.labelDispMode_Background.TabStop = false;
            // 
            // labelDispMode_Suffix
            // 
            this.labelDispMode_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelDispMode_Suffix.Location = new System.Drawing.Point(124, 255);
            this.labelDispMode_Suffix.Name = "labelDispMode_Suffix";
            this.labelDispMode_Suffix.Size = new System.Drawing.Size(5, 24);
            this.labelDispMode_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelDispMode_Suffix.TabIndex = 41;
            this.labelDispMode_Suffix.TabStop = false;
            // 
            // labelDecPoint
            // 
            this.labelDecPoint.AutoSize = false;
            this.labelDecPoint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelDecPoint.Location = new System.Drawing.Point(17, 226);
            this.labelDecPoint.Name = "labelDecPoint";
            this.labelDecPoint.Size = new System.Drawing.Size(105, 13);
            this.labelDecPoint.TabIndex = 38;
            this.labelDecPoint.Text = "小数点以下の桁数";
            this.labelDecPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDecPoint_Background
            // 
            this.labelDecPoint_Background.Image = global::Evsavo.Properties.Resources.property_label_background2;
            this.labelDecPoint_Background.Location = new System.Drawing.Point(0, 221);
            this.labelDecPoint_Background.Name = "labelDecPoint_Background";
            this.labelDecPoint_Background.Size = new System.Drawing.Size(124, 24);
            this.labelDecPoint_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelDecPoint_Background.TabIndex = 39;
            this.labelDecPoint_Background.TabStop = false;
            // 
            // labelDecPoint_Suffix
            // 
            this.labelDecPoint_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelDecPoint_Suffix.Location = new System.Drawing.Point(124, 221);
            this.labelDecPoint_Suffix.Name = "labelDecPoint_Suffix";
            this.labelDecPoint_Suffix.Size = new System.Drawing.Size(5, 24);
            this.labelDecPoint_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelDecPoint_Suffix.TabIndex = 41;
            this.labelDecPoint_Suffix.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox9.Location = new System.Drawing.Point(29, 205);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(266, 10);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox9.TabIndex = 37;
            this.pictureBox9.TabStop = false;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.Location = new System.Drawing.Point(27, 29);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 13);
            this.label21.TabIndex = 4;
            this.label21.Text = "列の選択";
            // 
            // textBoxHideChar
            // 
            this.textBoxHideChar.Location = new System.Drawing.Point(52, 87);
            this.textBoxHideChar.Name = "textBoxHideChar";
            this.textBoxHideChar.Size = new System.Drawing.Size(243, 20);
            this.textBoxHideChar.TabIndex = 44;
            this.textBoxHideChar.TextChanged += new System.EventHandler(this.textBoxHideChar_TextChanged);
            // 
            // checkBoxHideChar
            // 
            this.checkBoxHideChar.AutoSize = true;
            this.checkBoxHideChar.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxHideChar.Location = new System.Drawing.Point(30, 69);
            this.checkBoxHideChar.Name = "checkBoxHideChar";
            this.checkBoxHideChar.Size = new System.Drawing.Size(165, 17);
            this.checkBoxHideChar.TabIndex = 43;
            this.checkBoxHideChar.Text = "指定した文字を非表示にする";
            this.toolTip.SetToolTip(this.checkBoxHideChar, "欄内に入力した文字を非表示にします\n（数列に対しては自動的に機能がOFFになります）");
            this.checkBoxHideChar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.checkBoxHideChar.UseVisualStyleBackColor = true;
            this.checkBoxHideChar.CheckedChanged += new System.EventHandler(this.checkBoxHideChar_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.checkBoxPreSuffix);
            this.panel2.Controls.Add(this.labelPrefix);
            this.panel2.Controls.Add(this.textBoxSuffix);
            this.panel2.Controls.Add(this.labelSuffix);
            this.panel2.Controls.Add(this.textBoxPrefix);
            this.panel2.Location = new System.Drawing.Point(6, 111);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(288, 48);
            this.panel2.TabIndex = 45;
            // 
            // checkBoxPreSuffix
            // 
            this.checkBoxPreSuffix.AutoSize = true;
            this.checkBoxPreSuffix.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxPreSuffix.Location = new System.Drawing.Point(23, 3);
            this.checkBoxPreSuffix.Name = "checkBoxPreSuffix";
            this.checkBoxPreSuffix.Size = new System.Drawing.Size(207, 17);
            this.checkBoxPreSuffix.TabIndex = 46;
            this.checkBoxPreSuffix.Text = "指定した文字を文頭・文末に付加する";
            this.toolTip.SetToolTip(this.checkBoxPreSuffix, "欄内に入力した文字をオブジェクトの先頭と末尾に表示にします\n（数列に対しては自動的に機能がOFFになります）");
            this.checkBoxPreSuffix.UseVisualStyleBackColor = true;
            this.checkBoxPreSuffix.CheckedChanged += new System.EventHandler(this.checkBoxPreSuffix_CheckedChanged);
            // 
            // labelPrefix
            // 
            this.labelPrefix.AutoSize = true;
            this.labelPrefix.BackColor = System.Drawing.Color.Transparent;
            this.labelPrefix.Location = new System.Drawing.Point(44, 26);
            this.labelPrefix.Name = "labelPrefix";
            this.labelPrefix.Size = new System.Drawing.Size(31, 13);
            this.labelPrefix.TabIndex = 19;
            this.labelPrefix.Text = "文頭";
            // 
            // textBoxSuffix
            // 
            this.textBoxSuffix.Location = new System.Drawing.Point(217, 23);
            this.textBoxSuffix.Name = "textBoxSuffix";
            this.textBoxSuffix.Size = new System.Drawing.Size(62, 20);
            this.textBoxSuffix.TabIndex = 48;
            this.textBoxSuffix.TextChanged += new System.EventHandler(this.textBoxSuffix_TextChanged);
            this.textBoxSuffix.LostFocus += new System.EventHandler(this.textBoxPrefix_LostFocus);
            this.textBoxSuffix.GotFocus += new System.EventHandler(this.textBoxPrefix_GotFocus);
            // 
            // labelSuffix
            // 
            this.labelSuffix.AutoSize = true;
            this.labelSuffix.BackColor = System.Drawing.Color.Transparent;
            this.labelSuffix.Location = new System.Drawing.Point(180, 26);
            this.labelSuffix.Name = "labelSuffix";
            this.labelSuffix.Size = new System.Drawing.Size(31, 13);
            this.labelSuffix.TabIndex = 19;
            this.labelSuffix.Text = "文末";
            // 
            // textBoxPrefix
            // 
            this.textBoxPrefix.Location = new System.Drawing.Point(81, 23);
            this.textBoxPrefix.Name = "textBoxPrefix";
            this.textBoxPrefix.Size = new System.Drawing.Size(62, 20);
            this.textBoxPrefix.TabIndex = 47;
            this.textBoxPrefix.TextChanged += new System.EventHandler(this.textBoxPrefix_TextChanged);
            this.textBoxPrefix.GotFocus += new System.EventHandler(this.textBoxPrefix_GotFocus);
            this.textBoxPrefix.LostFocus += new System.EventHandler(this.textBoxPrefix_LostFocus);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.tab_favourite);
            this.tabPage2.Controls.Add(this.pictureBox13);
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.numericUpDownShiftDate);
            this.tabPage2.Controls.Add(this.txtUseDateFormatStyle);
            this.tabPage2.Controls.Add(this.checkBoxShiftDate);
            this.tabPage2.Controls.Add(this.checkBoxUseDateFormatStyle);
            this.tabPage2.Controls.Add(this.comboBoxUseDateFormat);
            this.tabPage2.Controls.Add(this.checkBoxUseDateFormat);
            this.tabPage2.Controls.Add(this.labelCharInput);
            this.tabPage2.Controls.Add(this.labelCharInput_Background);
            this.tabPage2.Controls.Add(this.labelCharInput_Suffix);
            this.tabPage2.Controls.Add(this.labelAutoSymbol);
            this.tabPage2.Controls.Add(this.labelAutoSymbol_Background);
            this.tabPage2.Controls.Add(this.labelAutoSymbol_Suffix);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(304, 369);
            this.tabPage2.TabIndex = 6;
            this.tabPage2.Text = "文字4";
            this.tabPage2.Enter += new System.EventHandler(this.tabPage_1_Enter);
            this.tabPage2.Leave += new System.EventHandler(this.tabPage_1_Leave);
            // 
            // tab_favourite
            // 
            this.tab_favourite.Controls.Add(this.tabpage_history);
            this.tab_favourite.Controls.Add(this.tabpage_favourite);
            this.tab_favourite.Location = new System.Drawing.Point(0, 178);
            this.tab_favourite.Name = "tab_favourite";
            this.tab_favourite.SelectedIndex = 0;
            this.tab_favourite.Size = new System.Drawing.Size(308, 190);
            this.tab_favourite.TabIndex = 64;
            // 
            // tabpage_history
            // 
            this.tabpage_history.BackColor = System.Drawing.SystemColors.Control;
            this.tabpage_history.Controls.Add(this.buttonHistoryInput);
            this.tabpage_history.Controls.Add(this.buttonHistoryDelete);
            this.tabpage_history.Controls.Add(this.listbxStrHistory);
            this.tabpage_history.Controls.Add(this.btnClearHistory);
            this.tabpage_history.Location = new System.Drawing.Point(4, 22);
            this.tabpage_history.Name = "tabpage_history";
            this.tabpage_history.Padding = new System.Windows.Forms.Padding(3);
            this.tabpage_history.Size = new System.Drawing.Size(300, 164);
            this.tabpage_history.TabIndex = 0;
            this.tabpage_history.Text = "入力履歴";
            // 
            // buttonHistoryInput
            // 
            this.buttonHistoryInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHistoryInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonHistoryInput.Location = new System.Drawing.Point(222, 138);
            this.buttonHistoryInput.Name = "buttonHistoryInput";
            this.buttonHistoryInput.Size = new System.Drawing.Size(75, 24);
            this.buttonHistoryInput.TabIndex = 68;
            this.buttonHistoryInput.Text = "入力";
            this.buttonHistoryInput.UseVisualStyleBackColor = true;
            this.buttonHistoryInput.Click += new System.EventHandler(this.buttonHistoryInput_Click);
            // 
            // buttonHistoryDelete
            // 
            this.buttonHistoryDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHistoryDelete.Location = new System.Drawing.Point(142, 138);
            this.buttonHistoryDelete.Name = "buttonHistoryDelete";
            this.buttonHistoryDelete.Size = new System.Drawing.Size(75, 24);
            this.buttonHistoryDelete.TabIndex = 67;
            this.buttonHistoryDelete.Text = "削除";
            this.buttonHistoryDelete.UseVisualStyleBackColor = true;
            this.buttonHistoryDelete.Click += new System.EventHandler(this.buttonHistoryDelete_Click);
            // 
            // listbxStrHistory
            // 
            this.listbxStrHistory.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listbxStrHistory.FormattingEnabled = true;
            this.listbxStrHistory.Location = new System.Drawing.Point(3, 11);
            this.listbxStrHistory.Name = "listbxStrHistory";
            this.listbxStrHistory.Size = new System.Drawing.Size(294, 120);
            this.listbxStrHistory.TabIndex = 65;
            this.listbxStrHistory.SelectedIndexChanged += new System.EventHandler(this.listbxStrHistory_SelectedIndexChanged);
            this.listbxStrHistory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listbxStrHistory_KeyDown);
            this.listbxStrHistory.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listStrHistory_MouseDoubleClick);
            // 
            // btnClearHistory
            // 
            this.btnClearHistory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearHistory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnClearHistory.Location = new System.Drawing.Point(3, 138);
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.Size = new System.Drawing.Size(75, 24);
            this.btnClearHistory.TabIndex = 66;
            this.btnClearHistory.Text = "履歴消去";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new System.EventHandler(this.btnClearHistory_Click);
            // 
            // tabpage_favourite
            // 
            this.tabpage_favourite.BackColor = System.Drawing.SystemColors.Control;
            this.tabpage_favourite.Controls.Add(this.buttonCommonInput);
            this.tabpage_favourite.Controls.Add(this.buttonCommonDelete);
            this.tabpage_favourite.Controls.Add(this.panel4);
            this.tabpage_favourite.Controls.Add(this.buttonCommonEdit);
            this.tabpage_favourite.Controls.Add(this.buttonCommonAdd);
            this.tabpage_favourite.Controls.Add(this.listFaboriteWords);
            this.tabpage_favourite.Location = new System.Drawing.Point(4, 22);
            this.tabpage_favourite.Name = "tabpage_favourite";
            this.tabpage_favourite.Padding = new System.Windows.Forms.Padding(3);
            this.tabpage_favourite.Size = new System.Drawing.Size(300, 164);
            this.tabpage_favourite.TabIndex = 1;
            this.tabpage_favourite.Text = "定型文";
            // 
            // buttonCommonInput
            // 
            this.buttonCommonInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCommonInput.Location = new System.Drawing.Point(232, 140);
            this.buttonCommonInput.Name = "buttonCommonInput";
            this.buttonCommonInput.Size = new System.Drawing.Size(65, 24);
            this.buttonCommonInput.TabIndex = 76;
            this.buttonCommonInput.Text = "入力";
            this.buttonCommonInput.UseVisualStyleBackColor = true;
            this.buttonCommonInput.Click += new System.EventHandler(this.buttonCommonInput_Click);
            // 
            // buttonCommonDelete
            // 
            this.buttonCommonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCommonDelete.Location = new System.Drawing.Point(156, 140);
            this.buttonCommonDelete.Name = "buttonCommonDelete";
            this.buttonCommonDelete.Size = new System.Drawing.Size(65, 24);
            this.buttonCommonDelete.TabIndex = 75;
            this.buttonCommonDelete.Text = "削除";
            this.buttonCommonDelete.UseVisualStyleBackColor = true;
            this.buttonCommonDelete.Click += new System.EventHandler(this.buttonCommonDelete_Click);
            // 
            // panel4
            // 
            // btn_edit_class first, so that it lies above panel7, which reaches over it at the sheet's width under Mono.
            this.panel4.Controls.Add(this.btn_edit_class);
            this.panel4.Controls.Add(this.panel7);
            this.panel4.Controls.Add(this.cmb_class);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(294, 30);
            this.panel4.TabIndex = 5;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.btn_move_word_down);
            this.panel7.Controls.Add(this.btn_move_word_up);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel7.Location = new System.Drawing.Point(180, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(114, 30);
            this.panel7.TabIndex = 15;
            // 
            // btn_move_word_down
            // 
            this.btn_move_word_down.Image = ((System.Drawing.Image)(resources.GetObject("btn_move_word_down.Image")));
            this.btn_move_word_down.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_move_word_down.Location = new System.Drawing.Point(78, 3);
            this.btn_move_word_down.Name = "btn_move_word_down";
            this.btn_move_word_down.Size = new System.Drawing.Size(31, 24);
            this.btn_move_word_down.TabIndex = 71;
            this.btn_move_word_down.UseVisualStyleBackColor = true;
            this.btn_move_word_down.Click += new System.EventHandler(this.btn_move_word_down_Click);
            // 
            // btn_move_word_up
            // 
            this.btn_move_word_up.Image = ((System.Drawing.Image)(resources.GetObject("btn_move_word_up.Image")));
            this.btn_move_word_up.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_move_word_up.Location = new System.Drawing.Point(41, 3);
            this.btn_move_word_up.Name = "btn_move_word_up";
            this.btn_move_word_up.Size = new System.Drawing.Size(31, 24);
            this.btn_move_word_up.TabIndex = 70;
            this.btn_move_word_up.UseVisualStyleBackColor = true;
            this.btn_move_word_up.Click += new System.EventHandler(this.btn_move_word_up_Click);
            // 
            // btn_edit_class
            // 
            this.btn_edit_class.Location = new System.Drawing.Point(183, 3);
            this.btn_edit_class.Name = "btn_edit_class";
            this.btn_edit_class.Size = new System.Drawing.Size(36, 24);
            this.btn_edit_class.TabIndex = 14;
            this.btn_edit_class.Text = "...";
            this.btn_edit_class.UseVisualStyleBackColor = true;
            this.btn_edit_class.Click += new System.EventHandler(this.btn_edit_class_Click);
            // 
            // cmb_class
            // 
            this.cmb_class.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_class.FormattingEnabled = true;
            this.cmb_class.Location = new System.Drawing.Point(4, 4);
            this.cmb_class.Name = "cmb_class";
            this.cmb_class.Size = new System.Drawing.Size(173, 21);
            this.cmb_class.TabIndex = 69;
            this.cmb_class.SelectedIndexChanged += new System.EventHandler(this.cmb_class_SelectedIndexChanged);
            // 
            // buttonCommonEdit
            // 
            this.buttonCommonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCommonEdit.Location = new System.Drawing.Point(80, 140);
            this.buttonCommonEdit.Name = "buttonCommonEdit";
            this.buttonCommonEdit.Size = new System.Drawing.Size(65, 24);
            this.buttonCommonEdit.TabIndex = 74;
            this.buttonCommonEdit.Text = "編集";
            this.buttonCommonEdit.UseVisualStyleBackColor = true;
            this.buttonCommonEdit.Click += new System.EventHandler(this.buttonCommonEdit_Click);
            // 
            // buttonCommonAdd
            // 
            this.buttonCommonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCommonAdd.Location = new System.Drawing.Point(3, 140);
            this.buttonCommonAdd.Name = "buttonCommonAdd";
            this.buttonCommonAdd.Size = new System.Drawing.Size(65, 24);
            this.buttonCommonAdd.TabIndex = 73;
            this.buttonCommonAdd.Text = "登録";
            this.buttonCommonAdd.UseVisualStyleBackColor = true;
            this.buttonCommonAdd.Click += new System.EventHandler(this.buttonCommonAdd_Click);
            // 
            // listFaboriteWords
            // 
            this.listFaboriteWords.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.listFaboriteWords.FormattingEnabled = true;
            this.listFaboriteWords.Location = new System.Drawing.Point(3, 40);
            this.listFaboriteWords.Name = "listFaboriteWords";
            this.listFaboriteWords.Size = new System.Drawing.Size(294, 95);
            this.listFaboriteWords.TabIndex = 72;
            this.listFaboriteWords.SelectedIndexChanged += new System.EventHandler(this.listFaboriteWords_SelectedIndexChanged);
            this.listFaboriteWords.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listFaboriteWords_KeyDown);
            this.listFaboriteWords.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listFaboriteWords_MouseDoubleClick);
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = global::Evsavo.Properties.Resources.property_splitter;
            this.pictureBox13.Location = new System.Drawing.Point(30, 130);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(266, 10);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox13.TabIndex = 51;
            this.pictureBox13.TabStop = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Location = new System.Drawing.Point(277, 106);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(19, 13);
            this.label7.TabIndex = 50;
            this.label7.Text = "日";
            // 
            // numericUpDownShiftDate
            // 
            this.numericUpDownShiftDate.Location = new System.Drawing.Point(180, 102);
            this.numericUpDownShiftDate.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownShiftDate.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.numericUpDownShiftDate.Name = "numericUpDownShiftDate";
            this.numericUpDownShiftDate.Size = new System.Drawing.Size(91, 20);
            this.numericUpDownShiftDate.TabIndex = 63;
            this.numericUpDownShiftDate.ValueChanged += new System.EventHandler(this.numericUpDownShiftDate_ValueChanged);
            // 
            // txtUseDateFormatStyle
            // 
            this.txtUseDateFormatStyle.Location = new System.Drawing.Point(144, 74);
            this.txtUseDateFormatStyle.Name = "txtUseDateFormatStyle";
            this.txtUseDateFormatStyle.Size = new System.Drawing.Size(152, 20);
            this.txtUseDateFormatStyle.TabIndex = 61;
            this.txtUseDateFormatStyle.TextChanged += new System.EventHandler(this.txtUseDateFormatStyle_TextChanged);
            // 
            // labelCharInput
            // 
            this.labelCharInput.AutoSize = false;
            this.labelCharInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelCharInput.Location = new System.Drawing.Point(11, 153);
            this.labelCharInput.Name = "labelCharInput";
            this.labelCharInput.Size = new System.Drawing.Size(100, 13);
            this.labelCharInput.TabIndex = 40;
            this.labelCharInput.Text = "履歴・定型文入力";
            this.labelCharInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCharInput_Background
            // 
            this.labelCharInput_Background.Image = global::Evsavo.Properties.Resources.property_label_background2;
            this.labelCharInput_Background.Location = new System.Drawing.Point(0, 148);
            this.labelCharInput_Background.Name = "labelCharInput_Background";
            this.labelCharInput_Background.Size = new System.Drawing.Size(123, 24);
            this.labelCharInput_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelCharInput_Background.TabIndex = 41;
            this.labelCharInput_Background.TabStop = false;
            // 
            // labelCharInput_Suffix
            // 
            this.labelCharInput_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelCharInput_Suffix.Location = new System.Drawing.Point(123, 148);
            this.labelCharInput_Suffix.Name = "labelCharInput_Suffix";
            this.labelCharInput_Suffix.Size = new System.Drawing.Size(5, 24);
            this.labelCharInput_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelCharInput_Suffix.TabIndex = 41;
            this.labelCharInput_Suffix.TabStop = false;
            // 
            // labelAutoSymbol
            // 
            this.labelAutoSymbol.AutoSize = false;
            this.labelAutoSymbol.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.labelAutoSymbol.Location = new System.Drawing.Point(16, 18);
            this.labelAutoSymbol.Name = "labelAutoSymbol";
            this.labelAutoSymbol.Size = new System.Drawing.Size(95, 13);
            this.labelAutoSymbol.TabIndex = 40;
            this.labelAutoSymbol.Text = "日付の自動入力";
            this.labelAutoSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAutoSymbol_Background
            // 
            this.labelAutoSymbol_Background.Image = global::Evsavo.Properties.Resources.property_label_background2;
            this.labelAutoSymbol_Background.Location = new System.Drawing.Point(0, 13);
            this.labelAutoSymbol_Background.Name = "labelAutoSymbol_Background";
            this.labelAutoSymbol_Background.Size = new System.Drawing.Size(123, 24);
            this.labelAutoSymbol_Background.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelAutoSymbol_Background.TabIndex = 41;
            this.labelAutoSymbol_Background.TabStop = false;
            // 
            // labelAutoSymbol_Suffix
            // 
            this.labelAutoSymbol_Suffix.Image = global::Evsavo.Properties.Resources.property_label_background3;
            this.labelAutoSymbol_Suffix.Location = new System.Drawing.Point(123, 13);
            this.labelAutoSymbol_Suffix.Name = "labelAutoSymbol_Suffix";
            this.labelAutoSymbol_Suffix.Size = new System.Drawing.Size(5, 24);
            this.labelAutoSymbol_Suffix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.labelAutoSymbol_Suffix.TabIndex = 41;
            this.labelAutoSymbol_Suffix.TabStop = false;
            // 
            // tmTickValue
            // 
            this.tmTickValue.Tick += new System.EventHandler(this.tmTickValue_Tick);
            // 
            // ItiPrpRect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(312, 395);
            this.Controls.Add(this.tabRectPrp);
            this.Name = "ItiPrpRect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "文字";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ItiPrpRect_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ItiPrpRect_FormClosed);
            this.Load += new System.EventHandler(this.ItiPrpRect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.track_clarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.num_clarity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLetterDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeft)).EndInit();
            this.tabPage_Formula.ResumeLayout(false);
            this.tabPage_Formula.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabPage_1.ResumeLayout(false);
            this.tabPage_1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumsOfRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumsPerRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontDirection_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontColor2_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontStyle_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLimitMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFontSize_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelFont_Background)).EndInit();
            this.tabRectPrp.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelClarity_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelMargin_Background)).EndInit();
            this.tabPage_2.ResumeLayout(false);
            this.tabPage_2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelDispMode_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelDecPoint_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tab_favourite.ResumeLayout(false);
            this.tabpage_history.ResumeLayout(false);
            this.tabpage_favourite.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownShiftDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelCharInput_Background)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.labelAutoSymbol_Background)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
