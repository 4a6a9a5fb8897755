using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The print preview window (made once in MainFrame's constructor, dragged with the mouse
    /// through MainFrame's frmPreview_MouseDown/MouseMove): shows its BackgroundImage, the page
    /// as it would print. With more than one page, Page Up / Page Down (or the arrow keys) turn
    /// the pages.
    /// </summary>
    public partial class PreviewForm : Form
    {
        public PreviewForm()
        {
            this.BackColor = SystemColors.AppWorkspace;
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.ClientSize = new Size(600, 800);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.KeyPreview = true;
            this.Name = "PreviewForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "プレビュー";
            this.FormClosing += new FormClosingEventHandler(this.PreviewForm_FormClosing);
            this.KeyDown += new KeyEventHandler(this.PreviewForm_KeyDown);
        }

        /// <summary>The one window is reused: closing it only hides it.</summary>
        private void PreviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private List<Bitmap> m_listPages = new List<Bitmap>();
        private int m_nPage;

        /// <summary>
        /// The pages to show (the window owns them from now on); the first one is shown.
        /// </summary>
        public void SetPages(List<Bitmap> pages)
        {
            BackgroundImage = null;
            foreach (Bitmap page in m_listPages)
                page.Dispose();
            m_listPages = pages;
            ShowPage(0);
        }

        private void ShowPage(int nPage)
        {
            if (nPage < 0 || nPage >= m_listPages.Count)
                return;
            m_nPage = nPage;
            BackgroundImage = m_listPages[nPage];
            Text = m_listPages.Count > 1 ? string.Format("プレビュー ({0}/{1})", nPage + 1, m_listPages.Count) : "プレビュー";
        }

        private void PreviewForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Hide();
            else if (e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
                ShowPage(m_nPage + 1);
            else if (e.KeyCode == Keys.PageUp || e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
                ShowPage(m_nPage - 1);
        }
    }
}
