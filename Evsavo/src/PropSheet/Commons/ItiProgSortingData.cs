/*
 * A small topmost dialog that shows a bar for a running sort and lets the user ask it to stop. The
 * caller sets the range, moves the position and reads cancelChk; the dialog itself stops nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// The progress window of a long sort (MainFrame.UpdateSizingProgress): a bar and a cancel
    /// button; cancelChk turns nonzero once cancel was pressed.
    /// </summary>
    internal partial class ItiProgSortingData : Form
    {
        private ProgressBar progressBar;
        private Button btnCancel;

        /// <summary>0 until the user cancels.</summary>
        public int cancelChk;

        public ItiProgSortingData()
        {
            this.progressBar = new ProgressBar();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.progressBar.Location = new Point(12, 12);
            this.progressBar.Size = new Size(300, 20);
            // The button's right edge, 237 + 75 = 312, lines up with the bar's right edge, 12 +
            // 300.
            this.btnCancel.Location = new Point(237, 42);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new Size(324, 76);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnCancel);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        public void SetProgressRange(int nMin, int nMax)
        {
            progressBar.Minimum = nMin;
            progressBar.Maximum = nMax;
        }

        public void SetProgressPos(int nPos)
        {
            // Positions outside the range are pinned to its ends, so 150 on a 0..100 bar shows 100
            // instead of throwing.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, nPos));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            cancelChk = 1;
            // The button is disabled, so the cancel request is made once and waits for the caller
            // to read the flag.
            btnCancel.Enabled = false;
        }
    }
}
