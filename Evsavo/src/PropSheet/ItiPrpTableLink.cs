/*
 * Declares the fields of a partial Windows Forms dialog class that implements
 * InterfaceObjectProperty, together with its Dispose override. The fields fall into three groups:
 * the components container, one private field per form control, and a few working fields. Dispose
 * releases the container only on an explicit dispose and then always hands off to Form for the
 * rest of the cleanup.
 */
namespace Evsavo.PropSheet
{
    #region importする名前空間 ----------------------------------------
    using System.ComponentModel;
    using System.Drawing.Text;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using Evsavo.Objects;
    using Evsavo.Extension;

    #endregion ------------------------------------------------------


    partial class ItiPrpTableLink : System.Windows.Forms.Form, InterfaceObjectProperty
    {
        #region データメンバーならびにメソッド定義 ----------------------------------

        #region プロパティシートオブジェクト ----------------------------------------
        /// <summary>
        /// This is the only field that Dispose reads. It has no initializer, so it stays null until
        /// something assigns it, and Dispose checks for that case.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region 自動生成されたプロパティシートコントロール -----------------------------
        /// <summary>
        /// Each control on the form has its own private field. The fully qualified
        /// System.Windows.Forms names and the short names used further down refer to the same
        /// types, because that namespace is imported.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxLinkTable;
        private System.Windows.Forms.CheckBox checkBoxNotPrint;
        private System.Windows.Forms.CheckBox checkBoxNoBackground;
        private System.Windows.Forms.CheckBox checkBoxNoWrap;
        /// <summary>
        /// NumericUpDownEx is written without qualification, so it has to come from one of the
        /// imported Evsavo namespaces. It is not the standard NumericUpDown.
        /// </summary>
        private NumericUpDownEx numericUpDownLetterDistance;
        private NumericUpDownEx numericUpDownLineSpace;
        private System.Windows.Forms.ComboBox comboBoxField;
        private System.Windows.Forms.ComboBox comboBoxAlignVer;
        private System.Windows.Forms.ComboBox comboBoxAlignHor;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button buttonBackward;
        private System.Windows.Forms.Button buttonForward;
        private System.Windows.Forms.Button buttonSelectReversal;
        private System.Windows.Forms.Button buttonDeSelectAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.CheckedListBox checkedListTableField;
        private NumericUpDownEx numericCharDistance;
        private NumericUpDownEx numericLineSpace;
        private System.Windows.Forms.Label labelEdgeColor;
        private NumericUpDownEx numericEdgeSize;
        private System.Windows.Forms.CheckBox checkEdge;
        private System.Windows.Forms.CheckBox checkNoBackPrint;
        private NumericUpDownEx numericRowNumPerPage;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.RadioButton radioButtonFontDirectVertical;
        private System.Windows.Forms.RadioButton radioButtonFontDirectNormal;
        private NumericUpDownEx numericDistanceALetter;
        private NumericUpDownEx numericLineSpaceACell;
        /// <summary>
        /// numericHeight and numericWidth are the only numeric inputs typed as the plain
        /// System.Windows.Forms.NumericUpDown. Every other numeric field here uses NumericUpDownEx.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericHeight;
        private System.Windows.Forms.NumericUpDown numericWidth;

        private ComboBox comboColumn;
        private System.Windows.Forms.CheckBox chk_fix;
		private System.Windows.Forms.CheckBox chk_print;
        private Button btnFontSizeDecrease;
        private Button btnFontSizeIncrease;
        private CheckBox checkBoxUnderline;
        private CheckBox checkBoxFontStrike;
        private CheckBox checkBoxFontItalic;
        private CheckBox checkBoxFontBold;
        private CheckBox checkBoxFontSizeAuto;
        private Label labelFontColor;
        private ComboBox comboBoxFontSize;
        private ComboBox comboBoxFontName;
        private CheckBox chk_generalize_fontsize;
        private RadioButton rd_v_justify;
        private RadioButton rd_h_justify;
        private RadioButton rd_v_bottom;
        private RadioButton rd_h_right;
        private RadioButton rd_v_center;
        private RadioButton rd_h_center;
        private RadioButton rd_v_top;
        private RadioButton rd_h_left;

        private Label label1;
        private Label label13;
        private Label label12;
        private Label label10;
        private NumericUpDownEx numBottom;
        private NumericUpDownEx numTop;
        private NumericUpDownEx numRight;
        private NumericUpDownEx numLeft;

        /// <summary>
        /// The clarity setting is held in two fields: a TrackBar and a NumericUpDownEx. Nothing in
        /// this declaration ties their values together.
        /// </summary>
        private TrackBar track_clarity;
        private NumericUpDownEx num_clarity;
        private TabPage tabPage3;
        private ComboBox comboColTable3;
        private System.Windows.Forms.ComboBox cmbCurrency;
        private System.Windows.Forms.CheckBox checkUseThousandSign;
        private System.Windows.Forms.ComboBox comboRound;
        private System.Windows.Forms.CheckBox checkUseCurrecySign;
        private System.Windows.Forms.ComboBox comboNumPoint;
        private System.Windows.Forms.CheckBox chkHalfFullNum;
        private System.Windows.Forms.CheckBox chkTrim;
        private System.Windows.Forms.RadioButton rdFullNum;
        private System.Windows.Forms.RadioButton rdHaldecNum;
        private System.Windows.Forms.CheckBox chkZeroShow;
        private ToolTip toolTip;
        /// <summary>
        /// The imports bring in System.Windows.Forms but not System.Timers or System.Threading, so
        /// Timer here is the Windows Forms timer. Its Tick event runs on the UI thread, which means
        /// a handler can touch the controls directly.
        /// </summary>
        private Timer tmTickValue;
        private NumericUpDownEx numericUpDownLimitMax;
        private NumericUpDownEx numericUpDownLimitMin;
        private Label label24;
        private Label label23;
        private CheckBox checkBoxFontSizeAutoLimit;
        private TabPage tabPage4;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Many caption labels come with a matching PictureBox whose name ends in _Background.
        /// Examples are labelSpace with labelSpace_Background and labelRowCount with
        /// labelRowCount_Background. The clarity pair is spelled labenClarity_Background and must
        /// be referenced with that exact name.
        /// </summary>
        private Label labelSpace;
        private PictureBox labelSpace_Background;
        private Label labelRowCount;
        private PictureBox labelRowCount_Background;
        private Panel panel4;
        private Label labelDispRow;
        private PictureBox labelDispRow_Background;
        private PictureBox pictureBox9;
        private PictureBox pictureBox10;
        private Button button1;
        private Label label25;
        private Panel panel5;
        private Panel panel3;
        private Panel panel6;
        private Label labelSize;
        private PictureBox labelSize_Background;
        private Panel panel7;
        private Label labelFont;
        private PictureBox labelFont_Background;
        private Panel panel8;
        private Label labelFontSize;
        private PictureBox labelFontSize_Background;
        private Panel panel10;
        private Panel panel9;
        private Panel panel13;
        private Label labelFontColor2;
        private PictureBox labelFontColor_Background;
        private Panel panel12;
        private Panel panel11;
        private Label labelFontStyle;
        private PictureBox labelFontStyle_Background;
        private Button button2;
        private Panel panel14;
        private Label labelFontDirection;
        private PictureBox labelFontDirection_Background;
        private Panel panel16;
        private Panel panel15;
        private Label labelFontMargin;
        private PictureBox labelFontMargin_Background;
        private Panel panel18;
        private Label labelClarity;
        private PictureBox labenClarity_Background;
        private PictureBox pictureBox14;
        private Panel panel19;
        private Panel panel20;
        private Label labelDecPoint;
        private PictureBox labelDecPoint_Background;
        private Panel panel21;
        private Label labelDispMode;
        private PictureBox labelDispMode_Background;
        private Panel panel22;
        /// <summary>
        /// The _Suffix PictureBoxes continue the same naming scheme, one per caption label. For
        /// example, labelRowCount has labelRowCount_Suffix and labelClarity has
        /// labelClarity_Suffix.
        /// </summary>
        private PictureBox labelRowCount_Suffix;
        private PictureBox labelSpace_Suffix;
        private PictureBox labelDispRow_Suffix;
        private PictureBox labelSize_Suffix;
        private PictureBox labelFont_Suffix;
        private PictureBox labelFontSize_Suffix;
        private PictureBox labelFontStyle_Suffix;
        private PictureBox labelFontColor2_Suffix;
        private PictureBox labelFontDirection_Suffix;
        private PictureBox labelFontMargin_Suffix;
        private PictureBox labelClarity_Suffix;
        private PictureBox labelDecPoint_Suffix;
        private PictureBox labelDispMode_Suffix;
        #endregion
        #endregion ----------------------------------------------------

        #region 作業域 ------------------------------------------------------------
        /// <summary>
        /// None of the working fields has an initializer. When the form is constructed they
        /// therefore start at their language defaults: null for m_itiLink and the strings, false
        /// for the bools, and 0f for fIncrement.
        /// </summary>
        private ItiTableLink m_itiLink;
        private bool bIsExpand;//前に展開したかどうか
        private bool bItemChecked;
        private string strTxtName;
        private float fIncrement;

        private bool bIsUserMouseClick;
        /// <summary>
        /// The column count is stored as text, not as a number. Any code that compares it with a
        /// numeric control value must convert one side first.
        /// </summary>
        private string strCellWidth; //参照罫の桁を保持（参照罫の桁をユーザが手動で変更する場合、改ページを自動で修正するため）
        private string strCellHeight; //参照罫の行を保持（参照罫の桁をユーザが手動で変更する場合、改ページを自動で修正するため）
        private string strFontName; //変更前のフォント名
        #endregion --------------------------------------------------------------

        #region Dispose 	リソースのクリーンアップを実行します。
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is true for an explicit Dispose() call and false when the finalizer runs.
            // Managed objects such as the container may only be released in the first case,
            // because by finalization time they could already have been finalized themselves.
            if (disposing)
            {
                // If nothing was ever assigned, components is still null. This check prevents a
                // NullReferenceException when such a form is disposed.
                if (components != null)
                {
                    // Disposing the container also disposes every component that was added to it.
                    components.Dispose();
                }
            }
            // This call runs on both paths, including the finalizer. It lets Form release its
            // window handle and child controls, and skipping it would leak them.
            base.Dispose(disposing);
        }
        #endregion  ----------------------	リソースのクリーンアップを実行します。

        #endregion ----------------------------------------------------------------
    }
}
