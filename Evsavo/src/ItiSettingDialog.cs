/*
 * Copies the settings into the controls when constructed and copies them back only when the dialog
 * closes with OK and no handler cancelled the close. The controls are built in code by three
 * helpers that place check boxes, labelled number boxes and group boxes. Program settings go to
 * both ItiRegistry instances, and the document's unit, grid size, grid colour and grid order go
 * into its fields. DocumentChanged tells the caller whether any document setting differs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.PropSheet.Commons;

namespace Evsavo
{
    /// <summary>
    /// Settings > 環境設定: the settings the program reads (the start, the property panel, the
    /// order of new objects, the paper frame, the default font-size limits) and the document's
    /// unit and grid. OK stores them: the program's in ItiRegistry (written at exit), the
    /// document's in the document.
    /// </summary>
    internal class ItiSettingDialog : Form
    {
        private readonly Iti6Document m_doc;

        private CheckBox chkShowStartUpDialog;
        private CheckBox chkShowTutorialAtStart;
        private CheckBox chkShowPropertyPanel;
        private CheckBox chkCreateObjTopOrder;
        private CheckBox chkShowPaperScale;
        private CheckBox chkFontSizeLimit;
        private NumericUpDown numFontSizeMin;
        private NumericUpDown numFontSizeMax;
        private ComboBox cmbUnit;
        private NumericUpDown numGridWidth;
        private NumericUpDown numGridHeight;
        private Button btnGridColor;
        private CheckBox chkGridOnTop;

        public ItiSettingDialog(Iti6Document doc)
        {
            m_doc = doc;
            InitializeComponent();
            MainClasses.EvsavoLib.ResetControlFont(this);

            chkShowStartUpDialog.Checked = ItiRegistry.AutoValue.ShowStartUpDialog;
            chkShowTutorialAtStart.Checked = ItiRegistry.AutoValue.ShowTutorialAtStart;
            chkShowPropertyPanel.Checked = ItiRegistry.AutoValue.ShowPropertyPanel;
            chkCreateObjTopOrder.Checked = ItiRegistry.AutoValue.CreateObjTopOrder;
            chkShowPaperScale.Checked = ItiRegistry.Default.ShowPaperScale;
            chkFontSizeLimit.Checked = ItiRegistry.Default.DefaultFontSizeUseState;
            // NumericUpDown throws for a value outside its Minimum and Maximum, so stored values
            // are clamped first: a limit of 2000 shows as 999.
            numFontSizeMin.Value = Math.Max(numFontSizeMin.Minimum, Math.Min(numFontSizeMin.Maximum, ItiRegistry.Default.DefaultFontSizeMin));
            numFontSizeMax.Value = Math.Max(numFontSizeMax.Minimum, Math.Min(numFontSizeMax.Maximum, ItiRegistry.Default.DefaultFontSizeMax));
            cmbUnit.Items.AddRange(ConfirmPrint.UNIT_TEXT_JAPAN);
            // The unit's enum value is used as the list index, so UNIT_TEXT_JAPAN must be in the
            // order of ItiEnumUnit.
            cmbUnit.SelectedIndex = (int)doc.m_enumUnit;
            numGridWidth.Value = Math.Max(numGridWidth.Minimum, Math.Min(numGridWidth.Maximum, (decimal)doc.m_ptGridSize.Width));
            numGridHeight.Value = Math.Max(numGridHeight.Minimum, Math.Min(numGridHeight.Maximum, (decimal)doc.m_ptGridSize.Height));
            btnGridColor.BackColor = doc.m_colorGrid;
            chkGridOnTop.Checked = doc.m_bIsGridOnTopOfObject;
            // Setting Checked fires the handler only on a change, so this call sets the enabled
            // state when the box stays unchecked.
            chkFontSizeLimit_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// True when OK changed one of the document's settings.
        /// </summary>
        public bool DocumentChanged { get; private set; }

        private void chkFontSizeLimit_CheckedChanged(object sender, EventArgs e)
        {
            numFontSizeMin.Enabled = numFontSizeMax.Enabled = chkFontSizeLimit.Checked;
        }

        private void btnGridColor_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.Color = btnGridColor.BackColor;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    btnGridColor.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// OK stores the settings; the smaller font-size limit goes first.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Runs first so FormClosing handlers can cancel; a cancelled or non-OK close stores
            // nothing.
            base.OnFormClosing(e);
            if (DialogResult != DialogResult.OK || e.Cancel)
                return;
            ItiRegistry.AutoValue.ShowStartUpDialog = chkShowStartUpDialog.Checked;
            ItiRegistry.AutoValue.ShowTutorialAtStart = chkShowTutorialAtStart.Checked;
            ItiRegistry.AutoValue.ShowPropertyPanel = chkShowPropertyPanel.Checked;
            ItiRegistry.AutoValue.CreateObjTopOrder = chkCreateObjTopOrder.Checked;
            ItiRegistry.Default.ShowPaperScale = chkShowPaperScale.Checked;
            ItiRegistry.Default.DefaultFontSizeUseState = chkFontSizeLimit.Checked;
            // Min and Max are sorted here: entering 40 and 12 stores 12 and 40.
            ItiRegistry.Default.DefaultFontSizeMin = (int)Math.Min(numFontSizeMin.Value, numFontSizeMax.Value);
            ItiRegistry.Default.DefaultFontSizeMax = (int)Math.Max(numFontSizeMin.Value, numFontSizeMax.Value);

            // No selection (-1) falls back to the first unit.
            ItiEnumUnit unit = (ItiEnumUnit)Math.Max(0, cmbUnit.SelectedIndex);
            SizeF szGrid = new SizeF((float)numGridWidth.Value, (float)numGridHeight.Value);
            // Colours are compared by ARGB because Color equality also compares names, so
            // Color.White and the same colour from FromArgb would count as a change.
            DocumentChanged = unit != m_doc.m_enumUnit || szGrid != m_doc.m_ptGridSize
                || btnGridColor.BackColor.ToArgb() != m_doc.m_colorGrid.ToArgb() || chkGridOnTop.Checked != m_doc.m_bIsGridOnTopOfObject;
            // The fields are written even when nothing changed.
            m_doc.m_enumUnit = unit;
            m_doc.m_ptGridSize = szGrid;
            m_doc.m_colorGrid = btnGridColor.BackColor;
            m_doc.m_bIsGridOnTopOfObject = chkGridOnTop.Checked;
        }

        private CheckBox AddCheck(Control parent, string strName, string strText, int y)
        {
            CheckBox chk = new CheckBox();
            chk.Name = strName;
            chk.Text = strText;
            chk.AutoSize = true;
            // Check boxes sit 12 pixels from the parent's left edge; only y varies.
            chk.Location = new Point(12, y);
            parent.Controls.Add(chk);
            return chk;
        }

        private NumericUpDown AddNumber(Control parent, string strName, string strLabel, int x, int y, decimal dMin, decimal dMax)
        {
            Label label = new Label();
            label.Text = strLabel;
            label.AutoSize = true;
            // The label sits 3 pixels lower than the number box to line up with its text, and the
            // box starts 70 pixels to its right.
            label.Location = new Point(x, y + 3);
            NumericUpDown num = new NumericUpDown();
            num.Name = strName;
            num.Minimum = dMin;
            num.Maximum = dMax;
            num.Location = new Point(x + 70, y);
            num.Width = 80;
            parent.Controls.Add(label);
            parent.Controls.Add(num);
            return num;
        }

        private GroupBox AddGroup(string strText, int y, int nHeight)
        {
            GroupBox group = new GroupBox();
            group.Text = strText;
            group.Location = new Point(12, y);
            // A width of 376 leaves 12 pixels on each side of the 400-pixel client area.
            group.Size = new Size(376, nHeight);
            Controls.Add(group);
            return group;
        }

        /// <summary>
        /// Builds every control in code. The groups stack at y 10, 86 and 242, and OK and Cancel
        /// sit at y 378 under them.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            GroupBox groupStart = AddGroup("起動時", 10, 70);
            chkShowStartUpDialog = AddCheck(groupStart, "chkShowStartUpDialog", "スタートウィンドウを表示する", 20);
            chkShowTutorialAtStart = AddCheck(groupStart, "chkShowTutorialAtStart", "チュートリアルを表示する", 44);

            GroupBox groupEdit = AddGroup("編集", 86, 150);
            chkShowPropertyPanel = AddCheck(groupEdit, "chkShowPropertyPanel", "属性パネルを表示する", 20);
            chkCreateObjTopOrder = AddCheck(groupEdit, "chkCreateObjTopOrder", "新しいオブジェクトを最前面に作成する", 44);
            chkShowPaperScale = AddCheck(groupEdit, "chkShowPaperScale", "用紙の範囲を表示する", 68);
            chkFontSizeLimit = AddCheck(groupEdit, "chkFontSizeLimit", "文字サイズ自動調整の範囲 (pt)", 92);
            chkFontSizeLimit.CheckedChanged += new EventHandler(chkFontSizeLimit_CheckedChanged);
            numFontSizeMin = AddNumber(groupEdit, "numFontSizeMin", "最小", 30, 118, 1, 999);
            numFontSizeMax = AddNumber(groupEdit, "numFontSizeMax", "最大", 190, 118, 1, 999);

            GroupBox groupDoc = AddGroup("書類", 242, 124);
            Label labelUnit = new Label();
            labelUnit.Text = "単位";
            labelUnit.AutoSize = true;
            labelUnit.Location = new Point(12, 23);
            groupDoc.Controls.Add(labelUnit);
            cmbUnit = new ComboBox();
            cmbUnit.Name = "cmbUnit";
            cmbUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbUnit.Location = new Point(100, 20);
            cmbUnit.Width = 150;
            groupDoc.Controls.Add(cmbUnit);
            numGridWidth = AddNumber(groupDoc, "numGridWidth", "グリッド横", 12, 50, 1, 10000);
            numGridHeight = AddNumber(groupDoc, "numGridHeight", "グリッド縦", 190, 50, 1, 10000);
            Label labelColor = new Label();
            labelColor.Text = "グリッドの色";
            labelColor.AutoSize = true;
            labelColor.Location = new Point(12, 85);
            groupDoc.Controls.Add(labelColor);
            btnGridColor = new Button();
            btnGridColor.Name = "btnGridColor";
            btnGridColor.FlatStyle = FlatStyle.Flat;
            btnGridColor.Location = new Point(100, 80);
            btnGridColor.Size = new Size(40, 24);
            btnGridColor.Click += new EventHandler(btnGridColor_Click);
            groupDoc.Controls.Add(btnGridColor);
            chkGridOnTop = AddCheck(groupDoc, "chkGridOnTop", "オブジェクトの上に表示", 84);
            chkGridOnTop.Left = 160;

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(232, 378);
            btnOK.Size = new Size(75, 25);
            Button btnCancel = new Button();
            btnCancel.Text = "キャンセル";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(313, 378);
            btnCancel.Size = new Size(75, 25);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            ClientSize = new Size(400, 414);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "環境設定";
            ResumeLayout(false);
        }
    }
}
