using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The print preview window (made once in MainFrame's constructor, dragged with the mouse
    /// through MainFrame's frmPreview_MouseDown/MouseMove): shows its BackgroundImage, the page
    /// as it would print.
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

        private void PreviewForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Hide();
        }
    }
}
