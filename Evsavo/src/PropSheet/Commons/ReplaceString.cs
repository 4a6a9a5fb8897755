/*
 * Adds a replacement box and two buttons to the find dialog and reuses its found list
 * (m_listFound) and current index (m_nFound). A single replace changes the current hit;
 * replace-all changes every hit. Both go through ReplaceIn, which records the touched table cells
 * for undo before any text changes. It ends in AfterReplace, which marks the document modified and
 * searches again, so hits that no longer match drop out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The modeless replace dialog: the find dialog with a replacement string, replacing in what
    /// is shown or in everything found. The objects' undo step is taken when the dialog opens
    /// (menuEditReplaceText_Click); the cells changed by one click make one step of the table's
    /// history.
    /// </summary>
    internal partial class ReplaceString : FindString
    {
        #region コントロール
        private Label labelReplace;
        private TextBox txtReplace;
        private Button btnReplace;
        private Button btnReplaceAll;
        #endregion

        public ReplaceString()
        {
            this.labelReplace = new Label();
            this.txtReplace = new TextBox();
            this.btnReplace = new Button();
            this.btnReplaceAll = new Button();
            this.SuspendLayout();
            this.labelReplace.AutoSize = true;
            this.labelReplace.Location = new Point(10, 98);
            this.labelReplace.Text = "置換後の文字列";
            this.txtReplace.Location = new Point(110, 94);
            this.txtReplace.Size = new Size(200, 20);
            this.btnReplace.Location = new Point(320, 92);
            this.btnReplace.Size = new Size(90, 24);
            this.btnReplace.Text = "置換";
            this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
            this.btnReplaceAll.Location = new Point(320, 120);
            this.btnReplaceAll.Size = new Size(90, 24);
            this.btnReplaceAll.Text = "すべて置換";
            this.btnReplaceAll.Click += new EventHandler(this.btnReplaceAll_Click);
            this.Controls.AddRange(new Control[] { this.labelReplace, this.txtReplace, this.btnReplace, this.btnReplaceAll });
            this.ClientSize = new Size(420, 152);
            this.Name = "ReplaceString";
            this.Text = "置換";
            this.ResumeLayout(false);
            this.PerformLayout();
            UpdateControls();
        }

        /// <summary>Searches the page again (after objects were added or deleted).</summary>
        public void makeFindAndReplaceList()
        {
            makeFindList();
        }

        public override void UpdateControls()
        {
            base.UpdateControls();
            // The buttons are null until this constructor creates them, so any earlier call stops
            // after the base update.
            if (btnReplace == null)
                return;
            // Replace needs a current hit inside the list; Replace all needs only a non-empty
            // list.
            btnReplace.Enabled = m_nFound >= 0 && m_nFound < m_listFound.Count;
            btnReplaceAll.Enabled = m_listFound.Count > 0;
        }

        /// <summary>Replaces in the targets; the cells among them are recorded first as one step.</summary>
        private void ReplaceIn(List<ItiFindTarget> targets)
        {
            // Hits without a Rect are table cells. They are gathered so that a single range
            // covering all of them makes one undo step.
            List<ItiFindTarget> cells = targets.FindAll(t => t.Rect == null);
            if (cells.Count > 0)
            {
                int r0 = cells.Min(t => t.Row), c0 = cells.Min(t => t.Column);
                // The range is the cells' bounding box: hits at (row 2, column 5) and (row 4,
                // column 3) give start (2, 3) with 4 - 2 + 1 = 3 rows and 5 - 3 + 1 = 3 columns.
                ItiApp.MainFrame.Document.m_itiTable.AddAction(new CellRange(r0, c0, cells.Max(t => t.Row) - r0 + 1, cells.Max(t => t.Column) - c0 + 1));
            }
            foreach (ItiFindTarget t in targets)
                t.Replace(txtFind.Text, txtReplace.Text, chkMatchCase.Checked);
            if (cells.Count > 0)
                ItiApp.MainFrame.RefreshObjects(false);
            AfterReplace();
        }

        private void AfterReplace()
        {
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.RefreshProperty();
            ItiApp.MainFrame.UpdateToolStrip();
            // The new search rebuilds m_listFound, so indices taken before this call no longer
            // hold.
            makeFindList();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (m_nFound < 0 || m_nFound >= m_listFound.Count)
                return;
            ReplaceIn(new List<ItiFindTarget> { m_listFound[m_nFound] });
            // ShowFound runs after the list was rebuilt, so it works on the hits left after this
            // replacement.
            ShowFound(1);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            // The count is taken first because ReplaceIn ends by rebuilding m_listFound: 7 hits
            // report 7 even when the new list is empty.
            int nCount = m_listFound.Count;
            ReplaceIn(m_listFound);
            labelResult.Text = nCount + " 箇所を置換しました。";
        }
    }
}
