/*
 * Builds the shape property sheet in code and ties its controls to the selected ItiShape objects.
 * RestoreProperties takes the current selection, copies the first shape's values into the controls
 * with IsLoading raised, and calls UpdateControls, which enables only the settings that fit the
 * selected kinds. Every setting control sends its change to control_Changed, which reads the new
 * value, writes it to all selected shapes through ApplyToShapes and saves most values in
 * ItiRegistry.AutoValue. The kind buttons carry their ItiKindShape in Tag and go through
 * tool_shape_Click, which also reloads the sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The shape sheet: the kind buttons (also checked by UpdateToolStrip for the kind being
    /// created) and the pen (colour, width, dash, end caps of lines) and fill (colour, pattern)
    /// of the selected shapes. Each change is one undo step and becomes the default for new
    /// shapes.
    /// </summary>
    internal partial class ItiPrpShape : Form, InterfaceObjectProperty
    {
        #region コントロール
        /// <summary>
        /// The container handed out by PropertyContainer; it holds the kind tool strip and the
        /// settings table.
        /// </summary>
        public Panel panelContent;
        public ToolStrip toolShape;
        public ToolStripButton tool_shape_line;
        public ToolStripButton tool_shape_rect;
        public ToolStripButton tool_shape_ellipse;
        public ToolStripButton tool_shape_round;
        public ToolStripButton tool_shape_cross;
        public ToolStripButton tool_shape_check;
        public ToolStripButton tool_shape_diamond;
        public ToolStripButton tool_shape_star;
        public ToolStripButton tool_shape_heart;
        private TableLayoutPanel tablePrp;
        /// <summary>
        /// The colour labels show their colour as BackColor and open a colour dialog on click.
        /// </summary>
        private Label labelPenColor;
        private Label labelBrushColor;
        private NumericUpDown numPenWidth;
        private CheckBox chkEdged;
        private CheckBox chkDash;
        private NumericUpDown numDash1;
        private NumericUpDown numDash2;
        private CheckBox chkFilled;
        private ComboBox comboFillPattern;
        private ComboBox comboLineBegin;
        private ComboBox comboLineEnd;
        private NumericUpDown numSizeBegin;
        private NumericUpDown numSizeEnd;
        private NumericUpDown numRoundedSize;
        private NumericUpDown numNumberOfBorn;
        private CheckBox chk_print;
        private CheckBox chk_fix;
        #endregion

        /// <summary>The selected shapes the sheet shows.</summary>
        private List<ItiShape> m_listShape = new List<ItiShape>();

        /// <summary>
        /// Raised by RestoreProperties while it fills the controls; control_Changed ignores every
        /// event while it is true.
        /// </summary>
        public bool IsLoading { get; set; }

        public ItiPrpShape()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the controls through ItiSheetLayout helpers and lays them out; only then are
        /// combo items added and change handlers attached, so the initial values and items set here
        /// never reach control_Changed. The fill pattern list gets one plain entry plus one entry
        /// per HatchStyle value from 0 to HatchStyle.Max.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.toolShape = new ToolStrip();
            this.tablePrp = ItiSheetLayout.NewTable("tablePrp");
            this.tool_shape_line = NewKindButton("tool_shape_line", "線", ItiKindShape.line);
            this.tool_shape_rect = NewKindButton("tool_shape_rect", "□", ItiKindShape.rectangle);
            this.tool_shape_ellipse = NewKindButton("tool_shape_ellipse", "○", ItiKindShape.ellipse);
            this.tool_shape_round = NewKindButton("tool_shape_round", "▢", ItiKindShape.roundedrectangle);
            this.tool_shape_cross = NewKindButton("tool_shape_cross", "×", ItiKindShape.check2);
            this.tool_shape_check = NewKindButton("tool_shape_check", "✓", ItiKindShape.check1);
            this.tool_shape_diamond = NewKindButton("tool_shape_diamond", "◇", ItiKindShape.diamond);
            this.tool_shape_star = NewKindButton("tool_shape_star", "☆", ItiKindShape.star);
            this.tool_shape_heart = NewKindButton("tool_shape_heart", "♡", ItiKindShape.heart);
            this.labelPenColor = ItiSheetLayout.NewColorLabel("labelPenColor");
            this.labelBrushColor = ItiSheetLayout.NewColorLabel("labelBrushColor");
            this.numPenWidth = ItiSheetLayout.NewNumeric("numPenWidth", 0, 100, 1);
            this.chkEdged = ItiSheetLayout.NewCheck("chkEdged", "線を描く");
            this.chkDash = ItiSheetLayout.NewCheck("chkDash", "破線");
            this.numDash1 = ItiSheetLayout.NewNumeric("numDash1", 0, 100, 1);
            this.numDash2 = ItiSheetLayout.NewNumeric("numDash2", 0, 100, 1);
            this.chkFilled = ItiSheetLayout.NewCheck("chkFilled", "塗りつぶし");
            this.comboFillPattern = NewCombo("comboFillPattern");
            this.comboLineBegin = NewCombo("comboLineBegin");
            this.comboLineEnd = NewCombo("comboLineEnd");
            this.numSizeBegin = ItiSheetLayout.NewNumeric("numSizeBegin", 1, 100, 1);
            this.numSizeEnd = ItiSheetLayout.NewNumeric("numSizeEnd", 1, 100, 1);
            this.numRoundedSize = ItiSheetLayout.NewNumeric("numRoundedSize", 0, 1000, 0);
            this.numNumberOfBorn = ItiSheetLayout.NewNumeric("numNumberOfBorn", 3, 100, 0);
            this.chk_print = ItiSheetLayout.NewCheck("chk_print", "印刷する");
            this.chk_fix = ItiSheetLayout.NewCheck("chk_fix", "位置を固定");
            this.panelContent.SuspendLayout();
            this.tablePrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolShape
            // 
            this.toolShape.GripStyle = ToolStripGripStyle.Hidden;
            this.toolShape.Items.AddRange(new ToolStripItem[] {
                this.tool_shape_line, this.tool_shape_rect, this.tool_shape_ellipse, this.tool_shape_round,
                this.tool_shape_cross, this.tool_shape_check, this.tool_shape_diamond, this.tool_shape_star,
                this.tool_shape_heart });
            this.toolShape.Name = "toolShape";
            // 
            // tablePrp
            // 
            ItiSheetLayout.AddRow(this.tablePrp, "線の色", this.labelPenColor);
            ItiSheetLayout.AddRow(this.tablePrp, "線の太さ", this.numPenWidth);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chkEdged);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chkDash);
            ItiSheetLayout.AddRow(this.tablePrp, "破線の長さ", this.numDash1);
            ItiSheetLayout.AddRow(this.tablePrp, "破線の間隔", this.numDash2);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chkFilled);
            ItiSheetLayout.AddRow(this.tablePrp, "塗りの色", this.labelBrushColor);
            ItiSheetLayout.AddRow(this.tablePrp, "塗りのパターン", this.comboFillPattern);
            ItiSheetLayout.AddRow(this.tablePrp, "始点の形", this.comboLineBegin);
            ItiSheetLayout.AddRow(this.tablePrp, "始点の大きさ", this.numSizeBegin);
            ItiSheetLayout.AddRow(this.tablePrp, "終点の形", this.comboLineEnd);
            ItiSheetLayout.AddRow(this.tablePrp, "終点の大きさ", this.numSizeEnd);
            ItiSheetLayout.AddRow(this.tablePrp, "角の丸み", this.numRoundedSize);
            ItiSheetLayout.AddRow(this.tablePrp, "頂点の数", this.numNumberOfBorn);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_print);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_fix);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tablePrp);
            this.panelContent.Controls.Add(this.toolShape);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            // 
            // ItiPrpShape
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 395);
            this.Controls.Add(this.panelContent);
            this.Name = "ItiPrpShape";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "図形";
            this.tablePrp.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.panelContent.PerformLayout();
            this.ResumeLayout(false);

            this.labelPenColor.Click += new EventHandler(this.labelColor_Click);
            this.labelBrushColor.Click += new EventHandler(this.labelColor_Click);
            this.numPenWidth.ValueChanged += new EventHandler(this.control_Changed);
            this.chkEdged.CheckedChanged += new EventHandler(this.control_Changed);
            this.chkDash.CheckedChanged += new EventHandler(this.control_Changed);
            this.numDash1.ValueChanged += new EventHandler(this.control_Changed);
            this.numDash2.ValueChanged += new EventHandler(this.control_Changed);
            this.chkFilled.CheckedChanged += new EventHandler(this.control_Changed);
            // Pattern 0 is the plain colour, pattern n the hatch n - 1 (ItiShape.m_nFillPattern).
            this.comboFillPattern.Items.Add("単色");
            for (int n = 0; n <= (int)System.Drawing.Drawing2D.HatchStyle.Max; n++)
                this.comboFillPattern.Items.Add("パターン" + (n + 1));
            this.comboFillPattern.DrawMode = DrawMode.OwnerDrawFixed;
            this.comboFillPattern.DrawItem += new DrawItemEventHandler(this.comboFillPattern_DrawItem);
            // End caps in the order of ItiShape.m_nLineStyleBegin/End.
            foreach (ComboBox combo in new ComboBox[] { this.comboLineBegin, this.comboLineEnd })
                combo.Items.AddRange(new object[] { "なし", "矢印", "開いた矢印", "丸", "四角", "ひし形" });
            this.comboFillPattern.SelectedIndexChanged += new EventHandler(this.control_Changed);
            this.comboLineBegin.SelectedIndexChanged += new EventHandler(this.control_Changed);
            this.comboLineEnd.SelectedIndexChanged += new EventHandler(this.control_Changed);
            this.numSizeBegin.ValueChanged += new EventHandler(this.control_Changed);
            this.numSizeEnd.ValueChanged += new EventHandler(this.control_Changed);
            this.numRoundedSize.ValueChanged += new EventHandler(this.control_Changed);
            this.numNumberOfBorn.ValueChanged += new EventHandler(this.control_Changed);
            this.chk_print.CheckedChanged += new EventHandler(this.control_Changed);
            this.chk_fix.CheckedChanged += new EventHandler(this.control_Changed);
        }

        #region 画面部品
        /// <summary>
        /// The button shows its text alone, and Tag holds the kind that tool_shape_Click reads
        /// back.
        /// </summary>
        private ToolStripButton NewKindButton(string name, string text, ItiKindShape kind)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.Name = name;
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Tag = kind;
            button.Click += new EventHandler(this.tool_shape_Click);
            return button;
        }

        /// <summary>
        /// DropDownList restricts the combo to its items, so SelectedIndex is either a list
        /// position or -1.
        /// </summary>
        private static ComboBox NewCombo(string name)
        {
            ComboBox combo = new ComboBox();
            combo.Name = name;
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Size = new Size(120, 21);
            return combo;
        }

        /// <summary>Each fill pattern is shown as a sample in the brush colour.</summary>
        private void comboFillPattern_DrawItem(object sender, DrawItemEventArgs e)
        {
            // e.Index is -1 when there is no item to draw; only the background is painted then.
            e.DrawBackground();
            if (e.Index < 0)
                return;
            Rectangle rt = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 40, e.Bounds.Height - 4);
            // A white brush colour is drawn as black so that the sample stands out from the white
            // hatch background.
            Color color = labelBrushColor.BackColor == Color.White ? Color.Black : labelBrushColor.BackColor;
            // Entry 0 is a solid fill; entry n uses HatchStyle n - 1 over white, so entry 3 draws
            // HatchStyle value 2.
            using (Brush brush = e.Index == 0 ? (Brush)new SolidBrush(color) : new System.Drawing.Drawing2D.HatchBrush((System.Drawing.Drawing2D.HatchStyle)(e.Index - 1), color, Color.White))
                e.Graphics.FillRectangle(brush, rt);
            e.Graphics.DrawRectangle(Pens.Gray, rt);
            using (Brush text = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(comboFillPattern.Items[e.Index].ToString(), e.Font, text, rt.Right + 4, e.Bounds.Y + 1);
        }

        #endregion

        #region InterfaceObjectProperty
        /// <summary>
        /// The sheet serves ItiShape objects.
        /// </summary>
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiShape);
        }

        public Control PropertyContainer
        {
            get { return panelContent; }
        }

        /// <summary>Loads the first selected shape's settings.</summary>
        public void RestoreProperties()
        {
            // With an empty selection, the controls keep their old values and UpdateControls
            // disables the table.
            m_listShape = ItiSheetLayout.Selected<ItiShape>();
            if (m_listShape.Count > 0)
            {
                ItiShape s = m_listShape[0];
                // IsLoading is released in finally, so a failure partway through is logged and the
                // sheet still reacts to later edits.
                IsLoading = true;
                try
                {
                    labelPenColor.BackColor = s.m_colorPen;
                    labelBrushColor.BackColor = s.m_colorBrush;
                    numPenWidth.Value = ItiSheetLayout.Clamp(numPenWidth, s.m_fPenWidth);
                    chkEdged.Checked = s.m_bEdged;
                    chkDash.Checked = s.m_bDashLine;
                    numDash1.Value = ItiSheetLayout.Clamp(numDash1, s.m_fDash1);
                    numDash2.Value = ItiSheetLayout.Clamp(numDash2, s.m_fDash2);
                    chkFilled.Checked = s.m_bFilled;
                    // Stored indexes are pinned into the list: a fill pattern past the last entry
                    // selects the last one, and a negative one selects entry 0.
                    comboFillPattern.SelectedIndex = Math.Max(0, Math.Min(comboFillPattern.Items.Count - 1, s.m_nFillPattern));
                    comboLineBegin.SelectedIndex = Math.Max(0, Math.Min(comboLineBegin.Items.Count - 1, s.m_nLineStyleBegin));
                    comboLineEnd.SelectedIndex = Math.Max(0, Math.Min(comboLineEnd.Items.Count - 1, s.m_nLineStyleEnd));
                    numSizeBegin.Value = ItiSheetLayout.Clamp(numSizeBegin, s.m_fSizeBeginPt);
                    numSizeEnd.Value = ItiSheetLayout.Clamp(numSizeEnd, s.m_fSizeEndPt);
                    numRoundedSize.Value = ItiSheetLayout.Clamp(numRoundedSize, s.m_nRoundedSize);
                    numNumberOfBorn.Value = ItiSheetLayout.Clamp(numNumberOfBorn, s.m_nNumberOfBorn);
                    chk_print.Checked = s.IsPrinted;
                    chk_fix.Checked = s.SetLockRegion;
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                }
                finally
                {
                    IsLoading = false;
                }
            }
            UpdateControls();
        }

        public void UpdateControls()
        {
            // bLine is true only when every selected shape is a line; filling is then off and the
            // end-cap controls are on.
            bool bHas = m_listShape.Count > 0;
            bool bLine = bHas && m_listShape.TrueForAll(s => s.m_shape == ItiKindShape.line);
            tablePrp.Enabled = bHas;
            numDash1.Enabled = numDash2.Enabled = bHas && chkDash.Checked;
            chkFilled.Enabled = labelBrushColor.Enabled = comboFillPattern.Enabled = bHas && !bLine;
            // End caps are drawn on lines only.
            comboLineBegin.Enabled = comboLineEnd.Enabled = numSizeBegin.Enabled = numSizeEnd.Enabled = bLine;
            // Corner rounding and point count are enabled when at least one rounded rectangle or
            // star is selected.
            numRoundedSize.Enabled = bHas && m_listShape.Exists(s => s.m_shape == ItiKindShape.roundedrectangle);
            numNumberOfBorn.Enabled = bHas && m_listShape.Exists(s => s.m_shape == ItiKindShape.star);
        }
        #endregion

        /// <summary>Applies a change to the selected shapes as one undo step.</summary>
        private void ApplyToShapes(Action<ItiShape> apply)
        {
            // An empty selection changes nothing and adds no undo step.
            if (m_listShape.Count == 0)
                return;
            // The undo snapshot is taken before any shape changes, so one undo reverts the change
            // on all of them.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            foreach (ItiShape s in m_listShape)
            {
                apply(s);
            }
            // Repaints the whole workspace, marks the document modified and refreshes the tool
            // strip once per change.
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Changes the kind of the selected shapes and of the next shape made (UpdateToolStrip
        /// checks the button of View.CreatingShape).
        /// </summary>
        private void tool_shape_Click(object sender, EventArgs e)
        {
            // The kind comes from the button's Tag, set in NewKindButton.
            ItiKindShape kind = (ItiKindShape)((ToolStripItem)sender).Tag;
            ItiRegistry.AutoValue.ItiShapeNType = (int)kind;
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.View != null)
                ItiApp.MainFrame.View.CreatingShape = kind;
            // Lines and checks are always drawn with the pen, as when they are made.
            ApplyToShapes(s => { s.m_shape = kind; if (kind == ItiKindShape.line || kind == ItiKindShape.check1 || kind == ItiKindShape.check2) s.m_bEdged = true; });
            // ApplyToShapes returns early when nothing is selected, so the tool strip is refreshed
            // here for the new creating kind.
            if (m_listShape.Count == 0 && ItiApp.MainFrame != null)
                ItiApp.MainFrame.UpdateToolStrip();
            // Reloads the sheet so that forced values such as m_bEdged and the kind-dependent
            // enables are shown.
            RestoreProperties();
        }

        private void labelColor_Click(object sender, EventArgs e)
        {
            Label label = (Label)sender;
            // The dialog starts from the label's colour and the frame's shared custom colours.
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = label.BackColor;
            dlgColor.CustomColors = ItiApp.MainFrame.userCustomColors;
            if (dlgColor.ShowDialog(ItiApp.MainFrame) == DialogResult.OK)
            {
                label.BackColor = dlgColor.Color;
                // The label itself is passed as the sender, which control_Changed uses to pick the
                // pen or brush branch.
                control_Changed(sender, e);
            }
            // Custom colours are written back even when the dialog is cancelled.
            ItiApp.MainFrame.userCustomColors = dlgColor.CustomColors;
        }

        /// <summary>One handler for every setting: the control that changed is applied.</summary>
        private void control_Changed(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // Each branch copies the value into a local first, so every shape gets the same value,
            // and then saves it in ItiRegistry.AutoValue.
            if (sender == labelPenColor)
            {
                Color c = labelPenColor.BackColor;
                ApplyToShapes(s => s.m_colorPen = c);
                ItiRegistry.AutoValue.ItiShapePenColor = c;
            }
            else if (sender == labelBrushColor)
            {
                Color c = labelBrushColor.BackColor;
                ApplyToShapes(s => s.m_colorBrush = c);
                ItiRegistry.AutoValue.ItiShapeBrushColor = c;
            }
            else if (sender == numPenWidth)
            {
                float f = (float)numPenWidth.Value;
                ApplyToShapes(s => s.m_fPenWidth = f);
                ItiRegistry.AutoValue.ItiShapeFPenWidth = f;
            }
            else if (sender == chkEdged)
            {
                bool b = chkEdged.Checked;
                ApplyToShapes(s => s.m_bEdged = b);
                ItiRegistry.AutoValue.ItiShapeIsEdged = b;
            }
            else if (sender == chkDash)
            {
                bool b = chkDash.Checked;
                ApplyToShapes(s => s.m_bDashLine = b);
                ItiRegistry.AutoValue.ItiShapeIsDashLine = b;
            }
            else if (sender == numDash1)
            {
                float f = (float)numDash1.Value;
                ApplyToShapes(s => s.m_fDash1 = f);
                ItiRegistry.AutoValue.ItiShapeFDash1 = f;
            }
            else if (sender == numDash2)
            {
                float f = (float)numDash2.Value;
                ApplyToShapes(s => s.m_fDash2 = f);
                ItiRegistry.AutoValue.ItiShapeFDash2 = f;
            }
            else if (sender == chkFilled)
            {
                bool b = chkFilled.Checked;
                ApplyToShapes(s => s.m_bFilled = b);
                ItiRegistry.AutoValue.ItiShapeIsFilled = b;
            }
            else if (sender == comboFillPattern)
            {
                // Math.Max keeps -1 (no selection) out of the stored index.
                int n = Math.Max(0, comboFillPattern.SelectedIndex);
                ApplyToShapes(s => s.m_nFillPattern = n);
                ItiRegistry.AutoValue.ItiShapeNFillPattern = n;
            }
            else if (sender == comboLineBegin)
            {
                int n = Math.Max(0, comboLineBegin.SelectedIndex);
                ApplyToShapes(s => s.m_nLineStyleBegin = n);
                ItiRegistry.AutoValue.ItiShapeLineStyleBegin = n;
            }
            else if (sender == comboLineEnd)
            {
                int n = Math.Max(0, comboLineEnd.SelectedIndex);
                ApplyToShapes(s => s.m_nLineStyleEnd = n);
                ItiRegistry.AutoValue.ItiShapeLineStyleEnd = n;
            }
            else if (sender == numSizeBegin)
            {
                float f = (float)numSizeBegin.Value;
                ApplyToShapes(s => s.m_fSizeBeginPt = f);
                ItiRegistry.AutoValue.ItiShapeSizeBeginPt = f;
            }
            else if (sender == numSizeEnd)
            {
                float f = (float)numSizeEnd.Value;
                ApplyToShapes(s => s.m_fSizeEndPt = f);
                ItiRegistry.AutoValue.ItiShapeSizeEndPt = f;
            }
            else if (sender == numRoundedSize)
            {
                int n = (int)numRoundedSize.Value;
                ApplyToShapes(s => s.m_nRoundedSize = n);
                ItiRegistry.AutoValue.ItiShapeRoundedSize = n;
            }
            else if (sender == numNumberOfBorn)
            {
                int n = (int)numNumberOfBorn.Value;
                ApplyToShapes(s => s.m_nNumberOfBorn = n);
                ItiRegistry.AutoValue.ItiShapeNumOfBorn = n;
            }
            else if (sender == chk_print)
            {
                // Print and fixed-position settings are applied to the shapes but not saved in
                // ItiRegistry.AutoValue.
                bool b = chk_print.Checked;
                ApplyToShapes(s => s.IsPrinted = b);
            }
            else if (sender == chk_fix)
            {
                bool b = chk_fix.Checked;
                ApplyToShapes(s => s.SetLockRegion = b);
                // The fixed-object view is refreshed when it is open.
                if (ItiApp.MainFrame.form_view_fixsub != null)
                    ItiApp.MainFrame.form_view_fixsub.Restore();
            }
            // Rechecks the enables; for example, the dash lengths follow the dash check.
            UpdateControls();
        }
    }
}
