using System;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The zoom group of a page's tool strip: a zoom-out button, the zoom slider (BarControl) and
    /// a zoom-in button. Disabling the item disables all three.
    /// </summary>
    public class ItiToolStripZoomPanel : ToolStripControlHost
    {
        private static readonly ToolTip s_toolTip = new ToolTip();

        private Button m_btnZoomOut;
        private Button m_btnZoomIn;
        private ItiTrackBar m_trackBar;

        public ItiToolStripZoomPanel(string strZoomOutTip, string strZoomInTip)
            : base(new Panel())
        {
            m_btnZoomOut = CreateButton("-", strZoomOutTip);
            m_btnZoomIn = CreateButton("+", strZoomInTip);
            m_trackBar = new ItiTrackBar();
            m_trackBar.Size = new Size(100, 22);

            Panel panel = (Panel)Control;
            panel.BackColor = SystemColors.Control;
            panel.Controls.Add(m_btnZoomOut);
            panel.Controls.Add(m_trackBar);
            panel.Controls.Add(m_btnZoomIn);
            m_btnZoomOut.Location = new Point(0, 0);
            m_trackBar.Location = new Point(m_btnZoomOut.Right + 2, 0);
            m_btnZoomIn.Location = new Point(m_trackBar.Right + 2, 0);
            // The group keeps its width whatever size the strip gives it.
            panel.MinimumSize = new Size(m_btnZoomIn.Right, 0);
            panel.Size = new Size(m_btnZoomIn.Right, 24);
            panel.Resize += panel_Resize;
            AutoSize = false;
            Size = panel.Size;
        }

        /// <summary>
        /// Centres the three parts in the height the strip gives the group.
        /// </summary>
        private void panel_Resize(object sender, EventArgs e)
        {
            foreach (Control control in Control.Controls)
                control.Top = Math.Max(0, (Control.Height - control.Height) / 2);
        }

        /// <summary>
        /// The zoom slider.
        /// </summary>
        public ItiTrackBar BarControl
        {
            get { return m_trackBar; }
        }

        public Button ZoomOut
        {
            get { return m_btnZoomOut; }
        }

        public Button ZoomIn
        {
            get { return m_btnZoomIn; }
        }

        private static Button CreateButton(string strText, string strTip)
        {
            Button button = new Button();
            button.FlatStyle = FlatStyle.Flat;
            button.FlatAppearance.BorderSize = 0;
            button.Size = new Size(20, 20);
            button.Margin = Padding.Empty;
            button.Padding = Padding.Empty;
            button.Text = strText;
            button.TabStop = false;
            s_toolTip.SetToolTip(button, strTip);
            return button;
        }
    }
}
