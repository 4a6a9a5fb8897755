/*
 * Declares the fields of the partial class ItiPrpRect that hold its controls and components, and
 * overrides Dispose so the components container is released with the form. Each field's declared
 * type sets which members code in the class can call on it without a cast. Dispose releases the
 * container only on the disposing path, then hands over to the Form base.
 */
namespace Evsavo.PropSheet
{
    /// <summary>
    /// The controls that InitializeComponent (ItiPrpRect.Designer.cs) creates, declared with the
    /// types it creates them with.
    /// </summary>
    partial class ItiPrpRect
    {
        #region デザイナ変数

        /// <summary>
        /// Starts as null, and Dispose checks for null, so the form disposes without error when no
        /// container was ever created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnClearHistory;
        private System.Windows.Forms.Button btnDivide;
        private System.Windows.Forms.Button btnFontSizeDecrease;
        private System.Windows.Forms.Button btnFontSizeIncrease;
        private System.Windows.Forms.Button btnLeftBraket;
        private System.Windows.Forms.Button btnMinus;
        private System.Windows.Forms.Button btnMultiply;
        private System.Windows.Forms.Button btnNum0;
        private System.Windows.Forms.Button btnNum1;
        private System.Windows.Forms.Button btnNum2;
        private System.Windows.Forms.Button btnNum3;
        private System.Windows.Forms.Button btnNum4;
        private System.Windows.Forms.Button btnNum5;
        private System.Windows.Forms.Button btnNum6;
        private System.Windows.Forms.Button btnNum7;
        private System.Windows.Forms.Button btnNum8;
        private System.Windows.Forms.Button btnNum9;
        private System.Windows.Forms.Button btnNumPoint;
        private System.Windows.Forms.Button btnPlus;
        private System.Windows.Forms.Button btnRightBraket;
        private System.Windows.Forms.Button btnSettle;
        private System.Windows.Forms.Button btnStrSum;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Button btn_edit_class;
        private System.Windows.Forms.Button btn_move_word_down;
        private System.Windows.Forms.Button btn_move_word_up;
        private System.Windows.Forms.Button buttonCommonAdd;
        private System.Windows.Forms.Button buttonCommonDelete;
        private System.Windows.Forms.Button buttonCommonEdit;
        private System.Windows.Forms.Button buttonCommonInput;
        private System.Windows.Forms.Button buttonHistoryDelete;
        private System.Windows.Forms.Button buttonHistoryInput;
        /// <summary>
        /// Declared as a Button, so it has no Checked property; code in the class can only use it
        /// as a button.
        /// </summary>
        private System.Windows.Forms.Button checkBox1;
        /// <summary>
        /// Each CheckBox here keeps its own Checked state independently; unlike radio buttons,
        /// checking one never clears another.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxFixCharNum;
        private System.Windows.Forms.CheckBox checkBoxFontBold;
        private System.Windows.Forms.CheckBox checkBoxFontItalic;
        private System.Windows.Forms.CheckBox checkBoxFontSizeAuto;
        private System.Windows.Forms.CheckBox checkBoxFontSizeAutoLimit;
        private System.Windows.Forms.CheckBox checkBoxFontStrike;
        private System.Windows.Forms.CheckBox checkBoxFontUnderline;
        private System.Windows.Forms.CheckBox checkBoxHideChar;
        private System.Windows.Forms.CheckBox checkBoxLinkTable;
        private System.Windows.Forms.CheckBox checkBoxNoBackground;
        private System.Windows.Forms.CheckBox checkBoxNoWrap;
        private System.Windows.Forms.CheckBox checkBoxPreSuffix;
        private System.Windows.Forms.CheckBox checkBoxShiftDate;
        private System.Windows.Forms.CheckBox checkBoxTypography;
        private System.Windows.Forms.CheckBox checkBoxUseDateFormat;
        private System.Windows.Forms.CheckBox checkBoxUseDateFormatStyle;
        private System.Windows.Forms.CheckBox chk1000;
        private System.Windows.Forms.CheckBox chkCurrency;
        private System.Windows.Forms.CheckBox chkZeroShow;
        private System.Windows.Forms.CheckBox chk_Half_Fulll_Num;
        private System.Windows.Forms.CheckBox chk_edit_formula;
        private System.Windows.Forms.CheckBox chk_fix;
        private System.Windows.Forms.CheckBox chk_print;
        private System.Windows.Forms.CheckBox chk_trim;
        /// <summary>
        /// ComboBox fields. What a user may type into each, versus pick from its list, depends on
        /// the DropDownStyle it is given.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.ComboBox cmbDecimalNum;
        private System.Windows.Forms.ComboBox cmbRound;
        private System.Windows.Forms.ComboBox cmb_class;
        private System.Windows.Forms.ComboBox comboBoxField;
        private System.Windows.Forms.ComboBox comboBoxFontName;
        private System.Windows.Forms.ComboBox comboBoxFontSize;
        private System.Windows.Forms.ComboBox comboBoxUseDateFormat;
        private System.Windows.Forms.GroupBox groupBox8;
        /// <summary>
        /// Label fields named by number; use them by these names as they stand.
        /// </summary>
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelAutoSymbol;
        /// <summary>
        /// These _Background and _Suffix fields are PictureBoxes, not Labels, although each sits
        /// beside a Label of the same stem.
        /// </summary>
        private System.Windows.Forms.PictureBox labelAutoSymbol_Background;
        private System.Windows.Forms.PictureBox labelAutoSymbol_Suffix;
        private System.Windows.Forms.Label labelCharInput;
        private System.Windows.Forms.PictureBox labelCharInput_Background;
        private System.Windows.Forms.PictureBox labelCharInput_Suffix;
        private System.Windows.Forms.Label labelClarity;
        private System.Windows.Forms.PictureBox labelClarity_Background;
        private System.Windows.Forms.PictureBox labelClarity_Suffix;
        private System.Windows.Forms.Label labelDecPoint;
        private System.Windows.Forms.PictureBox labelDecPoint_Background;
        private System.Windows.Forms.PictureBox labelDecPoint_Suffix;
        private System.Windows.Forms.Label labelDispMode;
        private System.Windows.Forms.PictureBox labelDispMode_Background;
        private System.Windows.Forms.PictureBox labelDispMode_Suffix;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.Label labelFontColor2;
        private System.Windows.Forms.PictureBox labelFontColor2_Background;
        private System.Windows.Forms.PictureBox labelFontColor2_Suffix;
        private System.Windows.Forms.Label labelFontDirection;
        private System.Windows.Forms.PictureBox labelFontDirection_Background;
        private System.Windows.Forms.PictureBox labelFontDirection_Suffix;
        private System.Windows.Forms.Label labelFontSize;
        private System.Windows.Forms.PictureBox labelFontSize_Background;
        private System.Windows.Forms.PictureBox labelFontSize_Suffix;
        private System.Windows.Forms.Label labelFontStyle;
        private System.Windows.Forms.PictureBox labelFontStyle_Background;
        private System.Windows.Forms.PictureBox labelFontStyle_Suffix;
        private System.Windows.Forms.PictureBox labelFont_Background;
        private System.Windows.Forms.PictureBox labelFont_Suffix;
        private System.Windows.Forms.Label labelMargin;
        private System.Windows.Forms.PictureBox labelMargin_Background;
        private System.Windows.Forms.PictureBox labelMargin_Suffix;
        private System.Windows.Forms.Label labelOfRows;
        private System.Windows.Forms.Label labelPerRow;
        private System.Windows.Forms.Label labelPrefix;
        private System.Windows.Forms.Label labelSuffix;
        private System.Windows.Forms.ListBox listFaboriteWords;
        private System.Windows.Forms.ListBox listbxStrHistory;
        private System.Windows.Forms.ListBox lstRectObject;
        /// <summary>
        /// Most numeric boxes use Evsavo.Extension.NumericUpDownEx. Changing one of these
        /// declarations requires the object assigned to it to match, or the assignment will not
        /// compile.
        /// </summary>
        private Evsavo.Extension.NumericUpDownEx numBottom;
        private Evsavo.Extension.NumericUpDownEx numLeft;
        private Evsavo.Extension.NumericUpDownEx numRight;
        private Evsavo.Extension.NumericUpDownEx numTop;
        private Evsavo.Extension.NumericUpDownEx num_clarity;
        private Evsavo.Extension.NumericUpDownEx numericUpDownLetterDistance;
        private Evsavo.Extension.NumericUpDownEx numericUpDownLimitMax;
        private Evsavo.Extension.NumericUpDownEx numericUpDownLimitMin;
        private Evsavo.Extension.NumericUpDownEx numericUpDownLineSpace;
        private Evsavo.Extension.NumericUpDownEx numericUpDownNumsOfRows;
        private Evsavo.Extension.NumericUpDownEx numericUpDownNumsPerRow;
        /// <summary>
        /// The only numeric box here declared as the standard NumericUpDown rather than
        /// NumericUpDownEx.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownShiftDate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        /// <summary>
        /// With AutoCheck on, a RadioButton clears the other radio buttons in its own parent
        /// container, so the container each one sits in decides which of them exclude one another.
        /// </summary>
        private System.Windows.Forms.RadioButton radioButtonFontDirectNormal;
        private System.Windows.Forms.RadioButton radioButtonFontDirectVertical;
        private System.Windows.Forms.RadioButton rd_h_center;
        private System.Windows.Forms.RadioButton rd_h_justify;
        private System.Windows.Forms.RadioButton rd_h_left;
        private System.Windows.Forms.RadioButton rd_h_right;
        private System.Windows.Forms.RadioButton rd_num_full;
        private System.Windows.Forms.RadioButton rd_num_half;
        private System.Windows.Forms.RadioButton rd_v_bottom;
        private System.Windows.Forms.RadioButton rd_v_center;
        private System.Windows.Forms.RadioButton rd_v_justify;
        private System.Windows.Forms.RadioButton rd_v_top;
        /// <summary>
        /// A TabPage shows only through the TabControl whose TabPages collection holds it;
        /// tabRectPrp and tab_favourite are the two controls that can hold these pages.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage_1;
        private System.Windows.Forms.TabPage tabPage_2;
        private System.Windows.Forms.TabPage tabPage_Formula;
        private System.Windows.Forms.TabControl tabRectPrp;
        private System.Windows.Forms.TabControl tab_favourite;
        private System.Windows.Forms.TabPage tabpage_favourite;
        private System.Windows.Forms.TabPage tabpage_history;
        private System.Windows.Forms.TextBox textBoxHideChar;
        private System.Windows.Forms.TextBox textBoxPrefix;
        private System.Windows.Forms.TextBox textBoxSuffix;
        /// <summary>
        /// A Windows Forms Timer raises Tick on the UI thread, so its handler may touch these
        /// controls directly. It keeps ticking until it is stopped or disposed.
        /// </summary>
        private System.Windows.Forms.Timer tmTickValue;
        /// <summary>
        /// A single ToolTip component can give text to many controls through SetToolTip.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TrackBar track_clarity;
        /// <summary>
        /// Declared with the extended TextBoxEx type instead of the standard TextBox.
        /// </summary>
        private Evsavo.Extension.TextBoxEx txtFormula;
        private System.Windows.Forms.TextBox txtUseDateFormatStyle;

        #endregion

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true when Dispose() is called and false from the finalizer, where other
            // managed objects may already be gone, so the container is touched only when it is
            // true.
            if (disposing && (components != null))
            {
                // Disposes each component that was added to the container.
                components.Dispose();
            }
            // Form's own Dispose then disposes the child controls and releases the window handle,
            // so the controls declared above need no separate disposal here.
            base.Dispose(disposing);
        }
    }
}
