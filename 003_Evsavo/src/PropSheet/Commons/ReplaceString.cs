using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Objects;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The modeless replace dialog: the find dialog with a replacement string, replacing in the
    /// object shown or in every object found. The undo step is taken when the dialog opens
    /// (menuEditReplaceText_Click).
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
            if (btnReplace == null)
                return;
            btnReplace.Enabled = m_nFound >= 0 && m_nFound < m_listFound.Count;
            btnReplaceAll.Enabled = m_listFound.Count > 0;
        }

        private void ReplaceIn(ItiRect r)
        {
            Region region = r.ClipRegion();
            r.Text = ItiFindTarget.Replace(r.Text, txtFind.Text, txtReplace.Text, chkMatchCase.Checked);
            r.Refresh();
            region.Union(r.ClipRegion());
            ItiApp.MainFrame.Workspace.Invalidate(region);
        }

        private void AfterReplace()
        {
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.RefreshProperty();
            ItiApp.MainFrame.UpdateToolStrip();
            makeFindList();
        }

        private void btnReplace_Click(object sender, EventArgs e)
        {
            if (m_nFound < 0 || m_nFound >= m_listFound.Count)
                return;
            ReplaceIn(m_listFound[m_nFound]);
            AfterReplace();
            ShowFound(1);
        }

        private void btnReplaceAll_Click(object sender, EventArgs e)
        {
            foreach (ItiRect r in m_listFound)
            {
                ReplaceIn(r);
            }
            int nCount = m_listFound.Count;
            AfterReplace();
            labelResult.Text = nCount + " 個のオブジェクトで置換しました。";
        }
    }
}
