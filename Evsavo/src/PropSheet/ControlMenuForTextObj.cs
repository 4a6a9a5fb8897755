/*
 * Builds a compact two-row toolbar of public controls for editing one text object. It wires no
 * handlers of its own, so the owner attaches the events and reads the values. The toggles are
 * check boxes drawn as buttons, and both spacing boxes share one setup, so they take the same
 * range and unit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The in-place text toolbar, shown in a pop-up beside a text object: the object's name, the
    /// font (name, size, auto size, bold, italic, underline, strike-out, colour), the line and
    /// letter spacing, and the print and fix switches. MainFrame handles its controls' events.
    /// </summary>
    public partial class ControlMenuForTextObj : UserControl
    {
        #region Controls

        public TextBox txt_name;
        public ComboBox comboBoxFontName;
        public NumericUpDownEx comboBoxFontSize;
        public CheckBox checkBoxFontSizeAuto;
        public CheckBox checkBoxFontBold;
        public CheckBox checkBoxFontItalic;
        public CheckBox checkBoxFontUnderline;
        public CheckBox checkBoxFontStrike;
        public Label labelFontColor;
        public NumericUpDownEx numericUpDownLineSpace;
        public NumericUpDownEx numericUpDownLetterDistance;
        public CheckBox chk_print;
        public CheckBox chk_fix;
        /// <summary>
        /// Repeats a step of the font size while it runs (MainFrame's Tick handler).
        /// </summary>
        public Timer tmTickValue;

        private ToolTip toolTip;

        #endregion

        public ControlMenuForTextObj()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            toolTip = new ToolTip();
            tmTickValue = new Timer();
            tmTickValue.Interval = 100;

            SuspendLayout();

            // 1行目: 名前、フォント名、サイズ、自動
            txt_name = new TextBox();
            txt_name.Location = new Point(4, 5);
            txt_name.Size = new Size(90, 20);
            txt_name.Name = "txt_name";
            toolTip.SetToolTip(txt_name, "オブジェクト名");

            comboBoxFontName = new ComboBox();
            comboBoxFontName.Location = new Point(98, 5);
            comboBoxFontName.Size = new Size(130, 21);
            comboBoxFontName.Name = "comboBoxFontName";
            toolTip.SetToolTip(comboBoxFontName, "フォント名");

            comboBoxFontSize = new NumericUpDownEx();
            comboBoxFontSize.Location = new Point(232, 5);
            comboBoxFontSize.Size = new Size(62, 20);
            comboBoxFontSize.DecimalPlaces = 1;
            comboBoxFontSize.Minimum = 1m;
            comboBoxFontSize.Maximum = 999m;
            comboBoxFontSize.Value = 12m;
            comboBoxFontSize.Name = "comboBoxFontSize";
            toolTip.SetToolTip(comboBoxFontSize, "フォントサイズ");

            checkBoxFontSizeAuto = CreateCheckButton("自動", new Point(298, 3), 46, "フォントサイズをオブジェクトに合わせます");
            checkBoxFontSizeAuto.Name = "checkBoxFontSizeAuto";

            // 2行目: 書式、色、間隔、印刷・固定
            checkBoxFontBold = CreateCheckButton("B", new Point(4, 31), 24, "太字");
            checkBoxFontBold.Font = new Font(Font, FontStyle.Bold);
            checkBoxFontBold.Name = "checkBoxFontBold";
            checkBoxFontItalic = CreateCheckButton("I", new Point(29, 31), 24, "斜体");
            checkBoxFontItalic.Font = new Font(Font, FontStyle.Italic);
            checkBoxFontItalic.Name = "checkBoxFontItalic";
            checkBoxFontUnderline = CreateCheckButton("U", new Point(54, 31), 24, "下線");
            checkBoxFontUnderline.Font = new Font(Font, FontStyle.Underline);
            checkBoxFontUnderline.Name = "checkBoxFontUnderline";
            checkBoxFontStrike = CreateCheckButton("S", new Point(79, 31), 24, "取り消し線");
            checkBoxFontStrike.Font = new Font(Font, FontStyle.Strikeout);
            checkBoxFontStrike.Name = "checkBoxFontStrike";

            labelFontColor = new Label();
            labelFontColor.BackColor = SystemColors.ControlText;
            labelFontColor.BorderStyle = BorderStyle.Fixed3D;
            labelFontColor.Location = new Point(108, 32);
            labelFontColor.Size = new Size(36, 22);
            labelFontColor.Name = "labelFontColor";
            toolTip.SetToolTip(labelFontColor, "フォントの色");

            numericUpDownLineSpace = CreateSpacing(new Point(150, 33), "行間隔を設定します");
            numericUpDownLineSpace.Name = "numericUpDownLineSpace";
            numericUpDownLetterDistance = CreateSpacing(new Point(220, 33), "文字間隔を設定します");
            numericUpDownLetterDistance.Name = "numericUpDownLetterDistance";

            chk_print = CreateCheckButton("印", new Point(294, 31), 24, "オブジェクトを印刷対象にします");
            chk_print.Name = "chk_print";
            chk_fix = CreateCheckButton("固", new Point(320, 31), 24, "オブジェクトを固定します");
            chk_fix.Name = "chk_fix";

            Controls.AddRange(new Control[] {
                txt_name, comboBoxFontName, comboBoxFontSize, checkBoxFontSizeAuto,
                checkBoxFontBold, checkBoxFontItalic, checkBoxFontUnderline, checkBoxFontStrike,
                labelFontColor, numericUpDownLineSpace, numericUpDownLetterDistance, chk_print, chk_fix });

            BackColor = SystemColors.Control;
            BorderStyle = BorderStyle.FixedSingle;
            Name = "ControlMenuForTextObj";
            Size = new Size(350, 60);
            ResumeLayout(false);
            PerformLayout();
        }

        private CheckBox CreateCheckButton(string strText, Point pt, int nWidth, string strTip)
        {
            CheckBox check = new CheckBox();
            // Appearance.Button draws the check box as a toggle button that stays pressed while
            // Checked.
            check.Appearance = Appearance.Button;
            check.Text = strText;
            check.TextAlign = ContentAlignment.MiddleCenter;
            check.Location = pt;
            check.Size = new Size(nWidth, 24);
            check.UseVisualStyleBackColor = true;
            toolTip.SetToolTip(check, strTip);
            return check;
        }

        private NumericUpDownEx CreateSpacing(Point pt, string strTip)
        {
            NumericUpDownEx num = new NumericUpDownEx();
            num.Location = pt;
            num.Size = new Size(66, 20);
            num.DecimalPlaces = 1;
            // Line and letter spacing both get these limits: 0 to 100 with one decimal.
            num.Minimum = 0m;
            num.Maximum = 100m;
            num.UnitString = "px";
            toolTip.SetToolTip(num, strTip);
            return num;
        }

        /// <summary>
        /// Mono's search for a menu shortcut casts the top-level control of the focused box to a
        /// Form, which the pop-up host is not: a Ctrl key typed here is left to the box itself.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (InvalidCastException)
            {
                // Returning false treats the key as unhandled, so it goes on to the focused box as
                // ordinary input.
                return false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer and tool tip are not in Controls, so they are disposed here rather
                // than with the child controls.
                tmTickValue.Dispose();
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
