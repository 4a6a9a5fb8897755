/*
 * Shows the rows, columns, cell gaps and first shown row of the first selected label table, and
 * writes edits back to it. RestoreProperties finds the table and loads the boxes under IsLoading,
 * so their ValueChanged events do nothing. UpdateControls enables the sheet only in the table's
 * normal state. Each later edit records an undo step and changes the table, then repaints the
 * workspace and marks the document modified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The label-table sheet: its rows and columns, the gaps between cells (m_vMargin,
    /// m_hMargin) and the first table row shown (BeginRow), applied to the selected label table.
    /// </summary>
    internal partial class ItiPrpLabelTable : Form, Evsavo.PropSheet.InterfaceObjectProperty
    {
        #region コントロール
        public Panel panelContent;
        private TableLayoutPanel tablePrp;
        private NumericUpDown numRows;
        private NumericUpDown numColumns;
        private NumericUpDown numVMargin;
        private NumericUpDown numHMargin;
        private NumericUpDown numBeginRow;
        #endregion

        /// <summary>
        /// The table the boxes show. It is null when no label table is selected, and
        /// control_Changed then ignores edits.
        /// </summary>
        private ItiLabelTable m_itiLabel;

        public bool IsLoading { get; set; }

        public ItiPrpLabelTable()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.panelContent = new Panel();
            this.tablePrp = ItiSheetLayout.NewTable("tablePrp");
            this.numRows = ItiSheetLayout.NewNumeric("numRows", 1, 100, 0);
            this.numColumns = ItiSheetLayout.NewNumeric("numColumns", 1, 100, 0);
            this.numVMargin = ItiSheetLayout.NewNumeric("numVMargin", 0, 10000, 1);
            this.numHMargin = ItiSheetLayout.NewNumeric("numHMargin", 0, 10000, 1);
            this.numBeginRow = ItiSheetLayout.NewNumeric("numBeginRow", 1, 1000000, 0);
            this.panelContent.SuspendLayout();
            this.tablePrp.SuspendLayout();
            this.SuspendLayout();
            ItiSheetLayout.AddRow(this.tablePrp, "行数", this.numRows);
            ItiSheetLayout.AddRow(this.tablePrp, "列数", this.numColumns);
            ItiSheetLayout.AddRow(this.tablePrp, "上下の間隔", this.numVMargin);
            ItiSheetLayout.AddRow(this.tablePrp, "左右の間隔", this.numHMargin);
            ItiSheetLayout.AddRow(this.tablePrp, "開始行", this.numBeginRow);
            this.panelContent.Controls.Add(this.tablePrp);
            this.panelContent.Dock = DockStyle.Fill;
            this.panelContent.Name = "panelContent";
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(312, 395);
            this.Controls.Add(this.panelContent);
            this.Name = "ItiPrpLabelTable";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "ラベル";
            this.tablePrp.ResumeLayout(false);
            this.panelContent.ResumeLayout(false);
            this.ResumeLayout(false);

            this.numRows.ValueChanged += new EventHandler(this.control_Changed);
            this.numColumns.ValueChanged += new EventHandler(this.control_Changed);
            this.numVMargin.ValueChanged += new EventHandler(this.control_Changed);
            this.numHMargin.ValueChanged += new EventHandler(this.control_Changed);
            this.numBeginRow.ValueChanged += new EventHandler(this.control_Changed);
        }

        #region InterfaceObjectProperty
        public Type GetOwnerItiDrawObjectType()
        {
            return typeof(ItiLabelTable);
        }

        public Control PropertyContainer
        {
            get { return panelContent; }
        }

        public void RestoreProperties()
        {
            // Reset first, so a selection without a label table leaves the sheet disabled rather
            // than tied to an earlier table.
            m_itiLabel = null;
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.View != null)
            {
                foreach (ItiDrawObject o in ItiApp.MainFrame.View.SelctedObjectAll)
                {
                    if (o is ItiLabelTable)
                    {
                        m_itiLabel = (ItiLabelTable)o;
                        break;
                    }
                }
            }
            if (m_itiLabel != null)
            {
                IsLoading = true;
                try
                {
                    // If any of these throws, the error is logged and the remaining boxes keep
                    // their old values; IsLoading is cleared in finally either way.
                    numRows.Value = ItiSheetLayout.Clamp(numRows, m_itiLabel.m_nNumRows);
                    numColumns.Value = ItiSheetLayout.Clamp(numColumns, m_itiLabel.m_nNumColumns);
                    numVMargin.Value = ItiSheetLayout.Clamp(numVMargin, m_itiLabel.m_vMargin);
                    numHMargin.Value = ItiSheetLayout.Clamp(numHMargin, m_itiLabel.m_hMargin);
                    // BeginRow is 0-based; the box shows the table's row number.
                    numBeginRow.Value = ItiSheetLayout.Clamp(numBeginRow, m_itiLabel.BeginRow + 1);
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
            // While a cell is being edited its items are on the page, not in the table's lists.
            tablePrp.Enabled = m_itiLabel != null && m_itiLabel.State == ItiLabelTable.ItiLabelTableState.NORMAL;
        }
        #endregion

        private void control_Changed(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLabel == null)
                return;
            // The undo step is recorded before the change, so it holds the table as it was. The
            // preview panel records none.
            if (!ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            if (sender == numBeginRow)
            {
                // Example: a box value of 5 sets BeginRow to 4. If the table keeps a different
                // row, the box is rewritten to that row plus one, with IsLoading set so this
                // handler does not run again.
                m_itiLabel.BeginRow = (int)numBeginRow.Value - 1;
                // The row is clamped to the table; show where it ended.
                IsLoading = true;
                numBeginRow.Value = ItiSheetLayout.Clamp(numBeginRow, m_itiLabel.BeginRow + 1);
                IsLoading = false;
            }
            else
            {
                // Rows, columns and gaps: the cells are laid out anew from the first one.
                m_itiLabel.SetCells((int)numRows.Value, (int)numColumns.Value, (float)numVMargin.Value, (float)numHMargin.Value);
            }
            // After either change the whole workspace is repainted, the document is marked
            // modified and the tool strip is refreshed so its save state follows.
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
    }
}
