/*
 * Edits the settings of the selected ItiCheck objects. RestoreProperties loads the first selected
 * check into the controls while IsLoading is set. Every later control change goes through
 * control_Changed. That method records one undo snapshot, writes the changed setting to every
 * selected check, then redraws, marks the document modified and refreshes the tool strip and the
 * fix view. UpdateControls runs after both paths, so which controls are enabled follows the
 * selection and the link state. Until RestoreProperties has filled m_listCheck, control_Changed
 * ignores every event.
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
    /// The check sheet: checked state, link to a table field (1-based TableFieldIndex, -1
    /// unlinked; TableRowIndex from the table's active row), print and lock flags. Each change
    /// is one undo step.
    /// </summary>
    internal partial class ItiPrpCheck : Form, InterfaceObjectProperty
    {
        #region コントロール
        /// <summary>
        /// Public and returned by PropertyContainer, so the host places this panel; edits run
        /// through the handlers of the controls inside it.
        /// </summary>
        public Panel panelContent;
        private TableLayoutPanel tablePrp;
        private CheckBox chkChecked;
        private CheckBox checkBoxLinkTable;
        private ComboBox comboBoxField;
        private CheckBox chk_print;
        private CheckBox chk_fix;
        #endregion

        /// <summary>
        /// Replaced on each RestoreProperties and empty before the first call. Index 0 supplies the
        /// values shown, and every entry receives each change.
        /// </summary>
        private List<ItiCheck> m_listCheck = new List<ItiCheck>();

        /// <summary>
        /// While true, control_Changed returns at once, so values set by code are not written back
        /// to the checks or recorded as an undo step.
        /// </summary>
        public bool IsLoading { get; set; }

        public ItiPrpCheck()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The handlers are attached only after every control is built and laid out, so this setup
        /// raises no control_Changed. All five controls share that one handler, which tells them
        /// apart by sender.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.tablePrp = ItiSheetLayout.NewTable("tablePrp");
            this.chkChecked = ItiSheetLayout.NewCheck("chkChecked", "チェックする");
            this.checkBoxLinkTable = ItiSheetLayout.NewCheck("checkBoxLinkTable", "表と連動する");
            this.comboBoxField = new ComboBox();
            this.chk_print = ItiSheetLayout.NewCheck("chk_print", "印刷する");
            this.chk_fix = ItiSheetLayout.NewCheck("chk_fix", "位置を固定");
            this.panelContent.SuspendLayout();
            this.tablePrp.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxField
            // 
            this.comboBoxField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxField.Name = "comboBoxField";
            this.comboBoxField.Size = new Size(150, 21);
            // 
            // tablePrp
            // 
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chkChecked);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.checkBoxLinkTable);
            ItiSheetLayout.AddRow(this.tablePrp, "項目", this.comboBoxField);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_print);
            ItiSheetLayout.AddRow(this.tablePrp, "", this.chk_fix);
            // 
            // panelContent
            // 
            this.panelContent.Controls.Add(this.tablePrp);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            // 
            // ItiPrpCheck
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 395);
            this.Controls.Add(this.panelContent);
            this.Name = "ItiPrpCheck";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "チェック";
            this.tablePrp.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

            this.chkChecked.CheckedChanged += new EventHandler(this.control_Changed);
            this.checkBoxLinkTable.CheckedChanged += new EventHandler(this.control_Changed);
            this.comboBoxField.SelectedIndexChanged += new EventHandler(this.control_Changed);
            this.chk_print.CheckedChanged += new EventHandler(this.control_Changed);
            this.chk_fix.CheckedChanged += new EventHandler(this.control_Changed);
        }

        #region InterfaceObjectProperty
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiCheck);
        }

        public Control PropertyContainer
        {
            get { return panelContent; }
        }

        /// <summary>Loads the first selected check's settings.</summary>
        public void RestoreProperties()
        {
            m_listCheck = ItiSheetLayout.Selected<ItiCheck>();
            IsLoading = true;
            try
            {
                // This result fills the field list and also decides whether linking is offered.
                // When it is false, bLinked below is false and the check loads as unlinked.
                bool bTable = ItiSheetLayout.FillTableFields(comboBoxField);
                checkBoxLinkTable.Enabled = bTable;
                if (m_listCheck.Count > 0)
                {
                    ItiCheck c = m_listCheck[0];
                    chkChecked.Checked = c.IsChecked;
                    // TableFieldIndex is 1-based with -1 for unlinked, so any value above 0 counts
                    // as a link.
                    bool bLinked = bTable && c.TableFieldIndex > 0;
                    checkBoxLinkTable.Checked = bLinked;
                    // For example, TableFieldIndex 3 with five fields selects item 2.
                    // TableFieldIndex 7 with five fields, or an unlinked check, falls back to item
                    // 0, and an empty list gives -1.
                    comboBoxField.SelectedIndex = bLinked && c.TableFieldIndex - 1 < comboBoxField.Items.Count ? c.TableFieldIndex - 1 : (comboBoxField.Items.Count > 0 ? 0 : -1);
                    chk_print.Checked = c.IsPrinted;
                    chk_fix.Checked = c.SetLockRegion;
                }
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            finally
            {
                // Reset in finally so a failed load does not leave the sheet ignoring edits;
                // UpdateControls below still runs after a failure.
                IsLoading = false;
            }
            UpdateControls();
        }

        public void UpdateControls()
        {
            bool bHas = m_listCheck.Count > 0;
            tablePrp.Enabled = bHas;
            // A check whose state comes from the table is not set by hand.
            chkChecked.Enabled = bHas && !checkBoxLinkTable.Checked && !m_listCheck.Exists(c => c.NoLinkData);
            // The field list is editable only while linking is on.
            comboBoxField.Enabled = bHas && checkBoxLinkTable.Checked;
        }
        #endregion

        private void control_Changed(object sender, EventArgs e)
        {
            if (IsLoading || m_listCheck.Count == 0)
                return;
            // Turning linking on with no field chosen picks the first field. IsLoading hides that
            // change from the combo's own event, so the link and its field are written once, as a
            // single undo step.
            if (sender == checkBoxLinkTable && checkBoxLinkTable.Checked && comboBoxField.SelectedIndex < 0 && comboBoxField.Items.Count > 0)
            {
                IsLoading = true;
                comboBoxField.SelectedIndex = 0;
                IsLoading = false;
            }
            // The snapshot is taken before any check changes, so undo restores the state before
            // this edit. The preview panel records no undo step.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            foreach (ItiCheck c in m_listCheck)
            {
                if (sender == chkChecked)
                {
                    c.IsChecked = chkChecked.Checked;
                }
                else if (sender == checkBoxLinkTable || sender == comboBoxField)
                {
                    if (checkBoxLinkTable.Checked && comboBoxField.SelectedIndex >= 0)
                    {
                        // The link takes the spread's active row. A negative index, as when no row
                        // is active, is stored as row 0.
                        int nRow = ItiApp.MainFrame.GetSpread().ActiveSheet.ActiveRowIndex;
                        c.TableRowIndex = nRow < 0 ? 0 : nRow;
                        // Combo items are 0-based and the stored field is 1-based, so item 0
                        // becomes field 1.
                        c.TableFieldIndex = comboBoxField.SelectedIndex + 1;
                    }
                    else
                    {
                        // Clearing the link, or linking while no field is selected, stores -1.
                        c.TableFieldIndex = -1;
                    }
                }
                else if (sender == chk_print)
                {
                    c.IsPrinted = chk_print.Checked;
                }
                else if (sender == chk_fix)
                {
                    c.SetLockRegion = chk_fix.Checked;
                }
            }
            if (sender == checkBoxLinkTable || sender == comboBoxField)
            {
                // A linked check shows the field's value.
                IsLoading = true;
                // Refreshed from the first check under IsLoading, so this refresh is not written
                // back as a hand edit.
                chkChecked.Checked = m_listCheck[0].IsChecked;
                IsLoading = false;
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            if (ItiApp.MainFrame.form_view_fixsub != null)
                ItiApp.MainFrame.form_view_fixsub.Restore();
            // Runs last so chkChecked and the field list follow the link state just written.
            UpdateControls();
        }
    }
}
