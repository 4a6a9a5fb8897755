/*
 * Builds the table-link property form and loads it from the first selected ItiTableLink.
 * InitializeComponent creates every control, sets captions and ranges, and hands each page's
 * (caption, control) list to AddFlow before any handler is subscribed. RestoreProperties finds the
 * link, refills the field list and the page-1 and cell values with IsLoading raised, then calls
 * LoadColumn with the column combo's index for pages 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The view of the table-link sheet in its plainest form: every declared control made and
    /// laid out in flow panels on the four pages (the headings and their art are made but not
    /// shown), with the handlers of ItiPrpTableLink.Constructor.cs, .ApplyAndSizes.cs and .Handlers.cs wired.
    /// </summary>
    partial class ItiPrpTableLink : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Raised by RestoreProperties and by the alignment setters while they write control
        /// values, and lowered when they finish.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// Handlers are subscribed only after the ranges and items are set, so those settings raise
        /// no handler. Several controls share a handler: the A- button uses the A+ handlers, the
        /// colour labels use their button's click, and comboColTable3 uses comboColumn's.
        /// numericRowNumPerPage has two ValueChanged handlers, which run in the order they were
        /// added. tmTickValue ticks every 200 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.checkBoxLinkTable = new System.Windows.Forms.CheckBox();
            this.checkBoxNotPrint = new System.Windows.Forms.CheckBox();
            this.checkBoxNoBackground = new System.Windows.Forms.CheckBox();
            this.checkBoxNoWrap = new System.Windows.Forms.CheckBox();
            this.numericUpDownLetterDistance = new Evsavo.Extension.NumericUpDownEx();
            this.numericUpDownLineSpace = new Evsavo.Extension.NumericUpDownEx();
            this.comboBoxField = new System.Windows.Forms.ComboBox();
            this.comboBoxAlignVer = new System.Windows.Forms.ComboBox();
            this.comboBoxAlignHor = new System.Windows.Forms.ComboBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonBackward = new System.Windows.Forms.Button();
            this.buttonForward = new System.Windows.Forms.Button();
            this.buttonSelectReversal = new System.Windows.Forms.Button();
            this.buttonDeSelectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.checkedListTableField = new System.Windows.Forms.CheckedListBox();
            this.numericCharDistance = new Evsavo.Extension.NumericUpDownEx();
            this.numericLineSpace = new Evsavo.Extension.NumericUpDownEx();
            this.labelEdgeColor = new System.Windows.Forms.Label();
            this.numericEdgeSize = new Evsavo.Extension.NumericUpDownEx();
            this.checkEdge = new System.Windows.Forms.CheckBox();
            this.checkNoBackPrint = new System.Windows.Forms.CheckBox();
            this.numericRowNumPerPage = new Evsavo.Extension.NumericUpDownEx();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.radioButtonFontDirectVertical = new System.Windows.Forms.RadioButton();
            this.radioButtonFontDirectNormal = new System.Windows.Forms.RadioButton();
            this.numericDistanceALetter = new Evsavo.Extension.NumericUpDownEx();
            this.numericLineSpaceACell = new Evsavo.Extension.NumericUpDownEx();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.comboColumn = new System.Windows.Forms.ComboBox();
            this.chk_fix = new System.Windows.Forms.CheckBox();
            this.chk_print = new System.Windows.Forms.CheckBox();
            this.btnFontSizeDecrease = new System.Windows.Forms.Button();
            this.btnFontSizeIncrease = new System.Windows.Forms.Button();
            this.checkBoxUnderline = new System.Windows.Forms.CheckBox();
            this.checkBoxFontStrike = new System.Windows.Forms.CheckBox();
            this.checkBoxFontItalic = new System.Windows.Forms.CheckBox();
            this.checkBoxFontBold = new System.Windows.Forms.CheckBox();
            this.checkBoxFontSizeAuto = new System.Windows.Forms.CheckBox();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
            this.comboBoxFontName = new System.Windows.Forms.ComboBox();
            this.chk_generalize_fontsize = new System.Windows.Forms.CheckBox();
            this.rd_v_justify = new System.Windows.Forms.RadioButton();
            this.rd_h_justify = new System.Windows.Forms.RadioButton();
            this.rd_v_bottom = new System.Windows.Forms.RadioButton();
            this.rd_h_right = new System.Windows.Forms.RadioButton();
            this.rd_v_center = new System.Windows.Forms.RadioButton();
            this.rd_h_center = new System.Windows.Forms.RadioButton();
            this.rd_v_top = new System.Windows.Forms.RadioButton();
            this.rd_h_left = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numBottom = new Evsavo.Extension.NumericUpDownEx();
            this.numTop = new Evsavo.Extension.NumericUpDownEx();
            this.numRight = new Evsavo.Extension.NumericUpDownEx();
            this.numLeft = new Evsavo.Extension.NumericUpDownEx();
            this.track_clarity = new System.Windows.Forms.TrackBar();
            this.num_clarity = new Evsavo.Extension.NumericUpDownEx();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.comboColTable3 = new System.Windows.Forms.ComboBox();
            this.cmbCurrency = new System.Windows.Forms.ComboBox();
            this.checkUseThousandSign = new System.Windows.Forms.CheckBox();
            this.comboRound = new System.Windows.Forms.ComboBox();
            this.checkUseCurrecySign = new System.Windows.Forms.CheckBox();
            this.comboNumPoint = new System.Windows.Forms.ComboBox();
            this.chkHalfFullNum = new System.Windows.Forms.CheckBox();
            this.chkTrim = new System.Windows.Forms.CheckBox();
            this.rdFullNum = new System.Windows.Forms.RadioButton();
            this.rdHaldecNum = new System.Windows.Forms.RadioButton();
            this.chkZeroShow = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tmTickValue = new System.Windows.Forms.Timer(this.components);
            this.numericUpDownLimitMax = new Evsavo.Extension.NumericUpDownEx();
            this.numericUpDownLimitMin = new Evsavo.Extension.NumericUpDownEx();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.checkBoxFontSizeAutoLimit = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelSpace = new System.Windows.Forms.Label();
            this.labelSpace_Background = new System.Windows.Forms.PictureBox();
            this.labelRowCount = new System.Windows.Forms.Label();
            this.labelRowCount_Background = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelDispRow = new System.Windows.Forms.Label();
            this.labelDispRow_Background = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label25 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.labelSize = new System.Windows.Forms.Label();
            this.labelSize_Background = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelFont = new System.Windows.Forms.Label();
            this.labelFont_Background = new System.Windows.Forms.PictureBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.labelFontSize = new System.Windows.Forms.Label();
            this.labelFontSize_Background = new System.Windows.Forms.PictureBox();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panel13 = new System.Windows.Forms.Panel();
            this.labelFontColor2 = new System.Windows.Forms.Label();
            this.labelFontColor_Background = new System.Windows.Forms.PictureBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.panel11 = new System.Windows.Forms.Panel();
            this.labelFontStyle = new System.Windows.Forms.Label();
            this.labelFontStyle_Background = new System.Windows.Forms.PictureBox();
            this.button2 = new System.Windows.Forms.Button();
            this.panel14 = new System.Windows.Forms.Panel();
            this.labelFontDirection = new System.Windows.Forms.Label();
            this.labelFontDirection_Background = new System.Windows.Forms.PictureBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.labelFontMargin = new System.Windows.Forms.Label();
            this.labelFontMargin_Background = new System.Windows.Forms.PictureBox();
            this.panel18 = new System.Windows.Forms.Panel();
            this.labelClarity = new System.Windows.Forms.Label();
            this.labenClarity_Background = new System.Windows.Forms.PictureBox();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.panel19 = new System.Windows.Forms.Panel();
            this.panel20 = new System.Windows.Forms.Panel();
            this.labelDecPoint = new System.Windows.Forms.Label();
            this.labelDecPoint_Background = new System.Windows.Forms.PictureBox();
            this.panel21 = new System.Windows.Forms.Panel();
            this.labelDispMode = new System.Windows.Forms.Label();
            this.labelDispMode_Background = new System.Windows.Forms.PictureBox();
            this.panel22 = new System.Windows.Forms.Panel();
            this.labelRowCount_Suffix = new System.Windows.Forms.PictureBox();
            this.labelSpace_Suffix = new System.Windows.Forms.PictureBox();
            this.labelDispRow_Suffix = new System.Windows.Forms.PictureBox();
            this.labelSize_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFont_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontSize_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontStyle_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontColor2_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontDirection_Suffix = new System.Windows.Forms.PictureBox();
            this.labelFontMargin_Suffix = new System.Windows.Forms.PictureBox();
            this.labelClarity_Suffix = new System.Windows.Forms.PictureBox();
            this.labelDecPoint_Suffix = new System.Windows.Forms.PictureBox();
            this.labelDispMode_Suffix = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Name = "tabControl";
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "表示項目";
            this.tabControl.Controls.Add(this.tabPage1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "文字";
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "数値";
            this.tabControl.Controls.Add(this.tabPage3);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Text = "セル";
            this.tabControl.Controls.Add(this.tabPage4);
            this.buttonSelectAll.Text = "すべて選択";
            this.buttonDeSelectAll.Text = "すべて解除";
            this.buttonSelectReversal.Text = "選択の反転";
            this.buttonForward.Text = "上へ";
            this.buttonBackward.Text = "下へ";
            this.checkEdge.Text = "罫線を表示する";
            this.checkEdge.AutoSize = true;
            this.checkNoBackPrint.Text = "背景を印刷しない";
            this.checkNoBackPrint.AutoSize = true;
            this.button1.Text = "...";
            this.button2.Text = "...";
            this.btnFontSizeIncrease.Text = "A+";
            this.btnFontSizeDecrease.Text = "A-";
            this.checkBoxFontSizeAuto.Text = "自動サイズ";
            this.checkBoxFontSizeAuto.AutoSize = true;
            this.checkBoxFontSizeAutoLimit.Text = "サイズの範囲";
            this.checkBoxFontSizeAutoLimit.AutoSize = true;
            this.chk_generalize_fontsize.Text = "サイズを揃える";
            this.chk_generalize_fontsize.AutoSize = true;
            this.checkBoxFontBold.Text = "太字";
            this.checkBoxFontBold.AutoSize = true;
            this.checkBoxFontItalic.Text = "斜体";
            this.checkBoxFontItalic.AutoSize = true;
            this.checkBoxUnderline.Text = "下線";
            this.checkBoxUnderline.AutoSize = true;
            this.checkBoxFontStrike.Text = "取消線";
            this.checkBoxFontStrike.AutoSize = true;
            this.radioButtonFontDirectNormal.Text = "横書き";
            this.radioButtonFontDirectNormal.AutoSize = true;
            this.radioButtonFontDirectVertical.Text = "縦書き";
            this.radioButtonFontDirectVertical.AutoSize = true;
            this.rd_h_left.Text = "左";
            this.rd_h_left.AutoSize = true;
            this.rd_h_center.Text = "中央";
            this.rd_h_center.AutoSize = true;
            this.rd_h_right.Text = "右";
            this.rd_h_right.AutoSize = true;
            this.rd_h_justify.Text = "均等";
            this.rd_h_justify.AutoSize = true;
            this.rd_v_top.Text = "上";
            this.rd_v_top.AutoSize = true;
            this.rd_v_center.Text = "中央";
            this.rd_v_center.AutoSize = true;
            this.rd_v_bottom.Text = "下";
            this.rd_v_bottom.AutoSize = true;
            this.rd_v_justify.Text = "均等";
            this.rd_v_justify.AutoSize = true;
            this.checkUseCurrecySign.Text = "通貨記号";
            this.checkUseCurrecySign.AutoSize = true;
            this.checkUseThousandSign.Text = "桁区切り";
            this.checkUseThousandSign.AutoSize = true;
            this.chkZeroShow.Text = "ゼロを表示しない";
            this.chkZeroShow.AutoSize = true;
            this.chkHalfFullNum.Text = "数字の全角/半角";
            this.chkHalfFullNum.AutoSize = true;
            this.rdFullNum.Text = "全角";
            this.rdFullNum.AutoSize = true;
            this.rdHaldecNum.Text = "半角";
            this.rdHaldecNum.AutoSize = true;
            this.chkTrim.Text = "空白を詰める";
            this.chkTrim.AutoSize = true;
            this.chk_fix.Text = "位置を固定";
            this.chk_fix.AutoSize = true;
            this.chk_print.Text = "印刷する";
            this.chk_print.AutoSize = true;
            this.checkedListTableField.Size = new Size(280, 150);
            this.labelEdgeColor.BorderStyle = this.labelFontColor.BorderStyle = BorderStyle.FixedSingle;
            this.labelEdgeColor.Size = this.labelFontColor.Size = new Size(40, 18);
            this.track_clarity.Maximum = 100;
            this.track_clarity.TickStyle = TickStyle.None;
            this.num_clarity.Maximum = 100;
            this.numericRowNumPerPage.Minimum = 1;
            this.numericRowNumPerPage.Maximum = 1000;
            this.numericWidth.Maximum = this.numericHeight.Maximum = 100000;
            this.numericUpDownLimitMax.Maximum = this.numericUpDownLimitMin.Maximum = 999;
            this.comboNumPoint.Items.AddRange(new object[] { "0", "1", "2", "3", "自動" });
            this.comboRound.Items.AddRange(new object[] { "四捨五入", "切り捨て", "切り上げ" });
            this.comboNumPoint.DropDownStyle = this.comboRound.DropDownStyle = this.cmbCurrency.DropDownStyle = this.comboColumn.DropDownStyle = this.comboColTable3.DropDownStyle = ComboBoxStyle.DropDownList;
            AddFlow(this.tabPage1, new object[] {
                "", this.checkedListTableField, "", this.buttonSelectAll, "", this.buttonDeSelectAll,
                "", this.buttonSelectReversal, "", this.buttonForward, "", this.buttonBackward,
                "1ページの行数", this.numericRowNumPerPage, "", this.checkEdge, "罫線の太さ", this.numericEdgeSize,
                "罫線の色", this.labelEdgeColor, "", this.button1, "", this.checkNoBackPrint,
                "行の間隔", this.numericLineSpace, "列の間隔", this.numericCharDistance
            });
            AddFlow(this.tabPage2, new object[] {
                "列", this.comboColumn, "フォント", this.comboBoxFontName, "サイズ", this.comboBoxFontSize,
                "", this.btnFontSizeIncrease, "", this.btnFontSizeDecrease, "", this.checkBoxFontSizeAuto,
                "", this.checkBoxFontSizeAutoLimit, "最小", this.numericUpDownLimitMin, "最大", this.numericUpDownLimitMax,
                "", this.chk_generalize_fontsize, "", this.checkBoxFontBold, "", this.checkBoxFontItalic,
                "", this.checkBoxUnderline, "", this.checkBoxFontStrike, "文字の色", this.labelFontColor,
                "", this.button2, "", new Control[] { this.radioButtonFontDirectNormal, this.radioButtonFontDirectVertical },
                "横位置", new Control[] { this.rd_h_left, this.rd_h_center, this.rd_h_right, this.rd_h_justify },
                "縦位置", new Control[] { this.rd_v_top, this.rd_v_center, this.rd_v_bottom, this.rd_v_justify },
                "行間", this.numericLineSpaceACell,
                "文字間", this.numericDistanceALetter, "左余白", this.numLeft, "右余白", this.numRight,
                "上余白", this.numTop, "下余白", this.numBottom, "透過度", this.track_clarity,
                "", this.num_clarity
            });
            AddFlow(this.tabPage3, new object[] {
                "列", this.comboColTable3, "小数点以下", this.comboNumPoint, "端数処理", this.comboRound,
                "", this.checkUseCurrecySign, "通貨記号", this.cmbCurrency, "", this.checkUseThousandSign,
                "", this.chkZeroShow, "", this.chkHalfFullNum, "", new Control[] { this.rdFullNum, this.rdHaldecNum },
                "", this.chkTrim
            });
            AddFlow(this.tabPage4, new object[] {
                "セルの幅（「文字」の列）", this.numericWidth, "セルの高さ", this.numericHeight, "", this.chk_fix,
                "", this.chk_print
            });
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 395);
            this.Controls.Add(this.tabControl);
            this.Name = "ItiPrpTableLink";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "表";
            this.ResumeLayout(false);

            this.checkedListTableField.ItemCheck += new ItemCheckEventHandler(this.checkedListTableField_ItemCheck);
            this.buttonSelectAll.Click += new EventHandler(this.buttonSelectAll_Click);
            this.buttonDeSelectAll.Click += new EventHandler(this.buttonDeSelectAll_Click);
            this.buttonSelectReversal.Click += new EventHandler(this.buttonSelectReversal_Click);
            this.buttonForward.Click += new EventHandler(this.buttonForward_Click);
            this.buttonBackward.Click += new EventHandler(this.buttonBackward_Click);
            this.numericRowNumPerPage.ValueChanged += new EventHandler(this.numericRowNumPerPage_ValueChanged);
            this.numericRowNumPerPage.ValueChanged += new EventHandler(this.numericRowNumPerPage_Reload);
            this.numericRowNumPerPage.KeyUp += new KeyEventHandler(this.numericRowNumPerPage_KeyUp);
            this.numericRowNumPerPage.LostFocus += new EventHandler(this.numericRowNumPerPage_LostFocus);
            this.checkEdge.CheckedChanged += new EventHandler(this.checkEdge_CheckedChanged);
            this.numericEdgeSize.ValueChanged += new EventHandler(this.numericEdgeSize_ValueChanged);
            this.labelEdgeColor.Click += new EventHandler(this.button1_Click);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.checkNoBackPrint.CheckedChanged += new EventHandler(this.checkNoBackPrint_CheckedChanged);
            this.numericLineSpace.ValueChanged += new EventHandler(this.numericLineSpace_ValueChanged);
            this.numericCharDistance.ValueChanged += new EventHandler(this.numericCharDistance_ValueChanged);
            this.tabControl.SelectedIndexChanged += new EventHandler(this.tabControl_SelectedIndexChanged);
            this.comboColumn.SelectedIndexChanged += new EventHandler(this.comboColumn_SelectedIndexChanged);
            this.comboColTable3.SelectedIndexChanged += new EventHandler(this.comboColumn_SelectedIndexChanged);
            this.comboBoxFontName.SelectionChangeCommitted += new EventHandler(this.comboBoxFont_SelectionChangeCommitted);
            this.comboBoxFontName.SelectedIndexChanged += new EventHandler(this.comboBoxFontName_SelectedIndexChanged);
            this.comboBoxFontName.KeyDown += new KeyEventHandler(this.comboBoxFontName_KeyDown);
            this.comboBoxFontName.GotFocus += new EventHandler(this.numericWidth_GotFocus);
            this.comboBoxFontName.LostFocus += new EventHandler(this.numericWidth_LostFocus);
            this.comboBoxFontSize.SelectionChangeCommitted += new EventHandler(this.comboBoxFont_SelectionChangeCommitted);
            this.comboBoxFontSize.SelectedIndexChanged += new EventHandler(this.comboBoxFontSize_SelectedIndexChanged);
            this.comboBoxFontSize.KeyDown += new KeyEventHandler(this.comboBoxFontSize_KeyDown);
            this.comboBoxFontSize.LostFocus += new EventHandler(this.comboBoxFontSize_LostFocus);
            this.btnFontSizeIncrease.Click += new EventHandler(this.btnFontSizeIncrease_Click);
            this.btnFontSizeDecrease.Click += new EventHandler(this.btnFontSizeIncrease_Click);
            this.btnFontSizeIncrease.MouseDown += new MouseEventHandler(this.btnFontSizeIncrease_MouseDown);
            this.btnFontSizeDecrease.MouseDown += new MouseEventHandler(this.btnFontSizeIncrease_MouseDown);
            this.btnFontSizeIncrease.MouseUp += new MouseEventHandler(this.btnFontSizeIncrease_MouseUp);
            this.btnFontSizeDecrease.MouseUp += new MouseEventHandler(this.btnFontSizeIncrease_MouseUp);
            this.tmTickValue.Interval = 200;
            this.tmTickValue.Tick += new EventHandler(this.tmTickValue_Tick);
            this.checkBoxFontSizeAuto.CheckedChanged += new EventHandler(this.checkBoxFontSizeAuto_CheckedChanged);
            this.checkBoxFontSizeAutoLimit.CheckedChanged += new EventHandler(this.checkBoxFontSizeAutoLimit_CheckedChanged);
            this.numericUpDownLimitMin.ValueChanged += new EventHandler(this.numericUpDownLimit_ValueChanged);
            this.numericUpDownLimitMax.ValueChanged += new EventHandler(this.numericUpDownLimit_ValueChanged);
            this.chk_generalize_fontsize.CheckedChanged += new EventHandler(this.chk_generalize_fontsize_CheckedChanged);
            this.checkBoxFontBold.CheckedChanged += new EventHandler(this.checkBoxFontStyle_CheckedChanged);
            this.checkBoxFontItalic.CheckedChanged += new EventHandler(this.checkBoxFontStyle_CheckedChanged);
            this.checkBoxUnderline.CheckedChanged += new EventHandler(this.checkBoxFontStyle_CheckedChanged);
            this.checkBoxFontStrike.CheckedChanged += new EventHandler(this.checkBoxFontStyle_CheckedChanged);
            this.labelFontColor.Click += new EventHandler(this.button2_Click);
            this.button2.Click += new EventHandler(this.button2_Click);
            this.radioButtonFontDirectNormal.Click += new EventHandler(this.radioButtonFontDirect_Click);
            this.radioButtonFontDirectVertical.Click += new EventHandler(this.radioButtonFontDirect_Click);
            foreach (RadioButton rd in new RadioButton[] { this.rd_h_left, this.rd_h_center, this.rd_h_right, this.rd_h_justify,
                this.rd_v_top, this.rd_v_center, this.rd_v_bottom, this.rd_v_justify })
                rd.Click += new EventHandler(this.rd_align_Click);
            this.numericLineSpaceACell.ValueChanged += new EventHandler(this.numericLineSpaceACell_ValueChanged);
            this.numericDistanceALetter.ValueChanged += new EventHandler(this.numericDistanceALetter_ValueChanged);
            foreach (NumericUpDownEx num in new NumericUpDownEx[] { this.numLeft, this.numRight, this.numTop, this.numBottom })
                num.ValueChanged += new EventHandler(this.numLeft_ValueChanged);
            this.track_clarity.Scroll += new EventHandler(this.track_clarity_Scroll);
            this.num_clarity.ValueChanged += new EventHandler(this.num_clarity_ValueChanged);
            foreach (Control c in new Control[] { this.comboNumPoint, this.comboRound, this.cmbCurrency })
                ((ComboBox)c).SelectedIndexChanged += new EventHandler(this.numberSetting_Changed);
            foreach (CheckBox c in new CheckBox[] { this.checkUseCurrecySign, this.checkUseThousandSign, this.chkZeroShow, this.chkHalfFullNum, this.chkTrim })
                c.CheckedChanged += new EventHandler(this.numberSetting_Changed);
            this.rdFullNum.Click += new EventHandler(this.numberSetting_Changed);
            this.rdHaldecNum.Click += new EventHandler(this.numberSetting_Changed);
            foreach (NumericUpDown num in new NumericUpDown[] { this.numericWidth, this.numericHeight })
            {
                num.GotFocus += new EventHandler(this.numericWidth_GotFocus);
                num.LostFocus += new EventHandler(this.numericWidth_LostFocus);
            }
            this.numericWidth.ValueChanged += new EventHandler(this.numericWidth_ValueChanged);
            this.numericWidth.KeyDown += new KeyEventHandler(this.numericWidth_KeyDown);
            this.numericHeight.ValueChanged += new EventHandler(this.numericHeight_ValueChanged);
            this.numericHeight.KeyDown += new KeyEventHandler(this.numericHeight_KeyDown);
            this.chk_fix.CheckedChanged += new EventHandler(this.chk_flag_CheckedChanged);
            this.chk_print.CheckedChanged += new EventHandler(this.chk_flag_CheckedChanged);
        }

        /// <summary>
        /// Puts (caption, control) pairs into a flow panel filling the page; a caption starts a
        /// new line.
        /// </summary>
        private static void AddFlow(TabPage page, object[] items)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.AutoScroll = true;
            // Items are read in pairs, so an odd trailing item is ignored. For example, {"", a,
            // "X", b} adds a with no caption, then label X, then b.
            for (int i = 0; i + 1 < items.Length; i += 2)
            {
                string caption = (string)items[i];
                // A second item that is not a Control is taken to be a Control[] and grouped on
                // one line.
                Control control = items[i + 1] as Control;
                if (control == null)
                {
                    // A group of controls on one line, in a container of its own so that radio
                    // buttons of one group do not uncheck those of another.
                    FlowLayoutPanel group = new FlowLayoutPanel();
                    group.AutoSize = true;
                    group.WrapContents = false;
                    group.Margin = Padding.Empty;
                    group.Controls.AddRange((Control[])items[i + 1]);
                    control = group;
                }
                if (caption.Length > 0)
                {
                    Label label = new Label();
                    label.Text = caption;
                    label.AutoSize = true;
                    label.Margin = new Padding(3, 6, 3, 3);
                    flow.Controls.Add(label);
                    flow.SetFlowBreak(label, false);
                    // The break goes on the control just before the new label, so the label starts
                    // a line. In {"", a, "X", b} the break falls on a. A first caption on an empty
                    // panel gets no break.
                    if (flow.Controls.Count > 1)
                        flow.SetFlowBreak(flow.Controls[flow.Controls.Count - 2], true);
                }
                flow.Controls.Add(control);
            }
            page.Controls.Add(flow);
        }

        #region InterfaceObjectProperty
        public System.Type GetOwnerItiDrawObjectType()
        {
            // Ties this sheet to ItiTableLink objects.
            return typeof(ItiTableLink);
        }

        public Control PropertyContainer
        {
            // The tab control, not the form, is what gets hosted.
            get { return tabControl; }
        }

        /// <summary>
        /// Loads the selected table link: its fields into the list (in the link's field order,
        /// the shown ones checked), page 1 and the cell flags from the link, pages 2 and 3 from the
        /// column chosen in the column combo (LoadTableLinkColumnInfo).
        /// </summary>
        public void RestoreProperties()
        {
            // Cleared first so that no earlier link outlives a selection without one.
            m_itiLink = null;
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.View == null)
                return;
            // Only the first ItiTableLink among the selected objects is used.
            foreach (ItiDrawObject o in ItiApp.MainFrame.View.SelctedObjectAll)
            {
                if (o is ItiTableLink)
                {
                    m_itiLink = (ItiTableLink)o;
                    break;
                }
            }
            tabControl.Enabled = m_itiLink != null;
            if (m_itiLink == null)
                return;
            IsLoading = true;
            bLoadingPage2 = true;
            try
            {
                // Initialize runs only when the link has no rects and its region is not empty.
                if (m_itiLink.m_listLinkRect.Count == 0 && !m_itiLink.Region.IsEmpty)
                    m_itiLink.Initialize();
                MakeTableColLabel();
                checkedListTableField.Items.Clear();
                // Field numbers are 1-based. Out-of-range numbers and repeats are dropped, and
                // missing ones are appended in ascending order. With 4 labels and m_listFieldOrder
                // {3,1,3,9}, the order becomes {3,1}, then {3,1,2,4}.
                List<int> order = new List<int>();
                foreach (int f in m_itiLink.m_listFieldOrder)
                {
                    if (f >= 1 && f <= listTableColLabel.Count && !order.Contains(f))
                        order.Add(f);
                }
                // Fields the table got after the link was made come last, not shown.
                for (int f = 1; f <= listTableColLabel.Count; f++)
                {
                    if (!order.Contains(f))
                        order.Add(f);
                }
                // Each field is checked only if m_listSelectOrder holds its number.
                foreach (int f in order)
                    checkedListTableField.Items.Add(listTableColLabel[f - 1], m_itiLink.m_listSelectOrder.Contains(f));
                numericRowNumPerPage.Value = ItiSheetLayout.Clamp(numericRowNumPerPage, m_itiLink.m_nNumRows);
                checkEdge.Checked = m_itiLink.m_bShowEdge;
                numericEdgeSize.Value = ItiSheetLayout.Clamp(numericEdgeSize, m_itiLink.m_nWeightTextureLine);
                labelEdgeColor.BackColor = m_itiLink.m_colorEdge;
                checkNoBackPrint.Checked = m_itiLink.NoBackInPrint;
                numericLineSpace.Value = ItiSheetLayout.Clamp(numericLineSpace, m_itiLink.m_nTextureVerticDistance);
                numericCharDistance.Value = ItiSheetLayout.Clamp(numericCharDistance, m_itiLink.m_nTextureHorizoDistance);
                if (m_itiLink.m_listLinkRect.Count > 0)
                {
                    // Clarity comes from the first link rect only, and the track bar follows the
                    // numeric value.
                    num_clarity.Value = ItiSheetLayout.Clamp(num_clarity, m_itiLink.m_listLinkRect[0].m_nTransparent);
                    track_clarity.Value = (int)num_clarity.Value;
                }
                chk_fix.Checked = m_itiLink.SetLockRegion;
                chk_print.Checked = m_itiLink.IsPrinted;
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, and the finally block still lowers IsLoading.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            finally
            {
                IsLoading = false;
            }
            // Runs outside the try and after IsLoading is lowered. With no column selected (index
            // -1), column 0 is loaded.
            LoadColumn(Math.Max(0, comboColumn.SelectedIndex));
        }
        #endregion

        /// <summary>Checks the vertical alignment radio of the value (top = left, bottom = right).</summary>
        private void SetAlignVertical(ItiTextAlignment itiTextAlignment)
        {
            // IsLoading ends false whatever its value was before the call.
            this.IsLoading = true;
            rd_v_bottom.Checked = itiTextAlignment == ItiTextAlignment.right;
            rd_v_top.Checked = itiTextAlignment == ItiTextAlignment.left;
            rd_v_center.Checked = itiTextAlignment == ItiTextAlignment.centre;
            rd_v_justify.Checked = itiTextAlignment == ItiTextAlignment.justify;
            this.IsLoading = false;
        }

        /// <summary>
        /// Maps the value directly to its radio (left, centre, right, justify). A value matching
        /// none leaves all four unchecked.
        /// </summary>
        private void SetAlignHorizonal(ItiTextAlignment itiTextAlignment)
        {
            this.IsLoading = true;
            rd_h_right.Checked = itiTextAlignment == ItiTextAlignment.right;
            rd_h_left.Checked = itiTextAlignment == ItiTextAlignment.left;
            rd_h_center.Checked = itiTextAlignment == ItiTextAlignment.centre;
            rd_h_justify.Checked = itiTextAlignment == ItiTextAlignment.justify;
            this.IsLoading = false;
        }
    }
}
