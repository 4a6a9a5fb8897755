/*
 * Keeps the list of matches from ItiFindTarget.Find and an index into that list. Typing, or
 * toggling case sensitivity (which shares the same handler), clears the index and searches again.
 * The buttons step through the list with wrap-around, selecting each match. makeFindList can also
 * be called from outside to search again while keeping the shown match, if an equal one is still
 * found.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The modeless find dialog: finds the text objects and the table cells whose text holds the
    /// string and shows them one after the other.
    /// </summary>
    internal partial class FindString : Form
    {
        #region コントロール
        protected Label labelFind;
        protected TextBox txtFind;
        protected CheckBox chkMatchCase;
        protected Button btnPrev;
        protected Button btnNext;
        protected Button btnClose;
        protected Label labelResult;
        #endregion

        /// <summary>What the last search found, and the one shown.</summary>
        protected List<ItiFindTarget> m_listFound = new List<ItiFindTarget>();
        /// <summary>
        /// -1 means no match is shown yet. It also becomes -1 when a new search no longer holds the
        /// shown target.
        /// </summary>
        protected int m_nFound = -1;

        public FindString()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelFind = new Label();
            this.txtFind = new TextBox();
            this.chkMatchCase = new CheckBox();
            this.btnPrev = new Button();
            this.btnNext = new Button();
            this.btnClose = new Button();
            this.labelResult = new Label();
            this.SuspendLayout();
            this.labelFind.AutoSize = true;
            this.labelFind.Location = new Point(10, 14);
            this.labelFind.Text = "検索する文字列";
            this.txtFind.Location = new Point(110, 10);
            this.txtFind.Size = new Size(200, 20);
            this.txtFind.TextChanged += new EventHandler(this.txtFind_TextChanged);
            this.chkMatchCase.AutoSize = true;
            this.chkMatchCase.Location = new Point(110, 38);
            this.chkMatchCase.Text = "大文字と小文字を区別する";
            this.chkMatchCase.CheckedChanged += new EventHandler(this.txtFind_TextChanged);
            this.labelResult.AutoSize = true;
            this.labelResult.Location = new Point(10, 66);
            this.btnPrev.Location = new Point(320, 8);
            this.btnPrev.Size = new Size(90, 24);
            this.btnPrev.Text = "前を検索";
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            this.btnNext.Location = new Point(320, 36);
            this.btnNext.Size = new Size(90, 24);
            this.btnNext.Text = "次を検索";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            this.btnClose.Location = new Point(320, 64);
            this.btnClose.Size = new Size(90, 24);
            this.btnClose.Text = "閉じる";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnNext;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(420, 96);
            this.Controls.AddRange(new Control[] { this.labelFind, this.txtFind, this.chkMatchCase, this.labelResult, this.btnPrev, this.btnNext, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FindString";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "検索";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>Searches the page again (after objects were added or deleted).</summary>
        public void makeFindList()
        {
            ItiFindTarget shown = (m_nFound >= 0 && m_nFound < m_listFound.Count) ? m_listFound[m_nFound] : null;
            m_listFound = ItiFindTarget.Find(txtFind.Text, chkMatchCase.Checked);
            // FindIndex gives -1 when no new entry IsSame as the one shown, so the next step
            // starts over at the first or last match.
            m_nFound = m_listFound.FindIndex(t => t.IsSame(shown));
            UpdateControls();
        }

        /// <summary>Enables the buttons for the search string and the results.</summary>
        public virtual void UpdateControls()
        {
            bool bFound = m_listFound.Count > 0;
            btnNext.Enabled = btnPrev.Enabled = bFound;
            // For example, with 3 matches and the second shown, the label reads "3 件 (2/3)".
            // Before any step, the position reads 0, and an empty search string leaves the label
            // blank.
            labelResult.Text = txtFind.Text.Length == 0 ? "" :
                bFound ? string.Format("{0} 件 ({1}/{0})", m_listFound.Count, m_nFound + 1) : "見つかりません";
        }

        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            // Cleared before the search so that a new string is not tied to the position reached
            // with the old one.
            m_nFound = -1;
            makeFindList();
        }

        /// <summary>Moves to the next (nStep 1) or previous (-1) object found, wrapping round.</summary>
        protected void ShowFound(int nStep)
        {
            if (m_listFound.Count == 0)
                return;
            // The first step goes to the first match when moving forward or the last when moving
            // back. Later steps wrap; for example, with 3 matches, index 0 and step -1 give (0 - 1
            // + 3) % 3 = 2.
            m_nFound = m_nFound < 0 ? (nStep > 0 ? 0 : m_listFound.Count - 1) : (m_nFound + nStep + m_listFound.Count) % m_listFound.Count;
            m_listFound[m_nFound].Select();
            UpdateControls();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            ShowFound(1);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            ShowFound(-1);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
