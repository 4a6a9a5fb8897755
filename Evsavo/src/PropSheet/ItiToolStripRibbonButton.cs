using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// A tool strip item that shows a ribbon button (ribbonButton: its images and checked state).
    /// A click on the button is the item's Click.
    /// </summary>
    public partial class ItiToolStripRibbonButton : ToolStripControlHost
    {
        /// <summary>
        /// Set while the item's Click is raised for the button's current click.
        /// </summary>
        private bool m_bClickRaised;

        public ItiToolStripRibbonButton()
            : base(new RibbonStyle.RibbonMenuButton())
        {
            AutoSize = false;
            ribbonButton.BackColor = Color.Transparent;
            ribbonButton.ShowBase = RibbonStyle.RibbonMenuButton.e_showbase.No;
            ribbonButton.MouseDown += ribbonButton_StartClick;
            ribbonButton.KeyDown += ribbonButton_StartClick;
            ribbonButton.Click += ribbonButton_Click;
        }

        public RibbonStyle.RibbonMenuButton ribbonButton
        {
            get { return (RibbonStyle.RibbonMenuButton)Control; }
        }

        /// <summary>
        /// The tip, shown over the button.
        /// </summary>
        public new string ToolTipText
        {
            get { return base.ToolTipText; }
            set
            {
                base.ToolTipText = value;
                ribbonButton.Title = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            m_bClickRaised = true;
            base.OnClick(e);
        }

        private void ribbonButton_StartClick(object sender, EventArgs e)
        {
            m_bClickRaised = false;
        }

        private void ribbonButton_Click(object sender, EventArgs e)
        {
            // Some hosts pass their control's click on to the item themselves; it is raised once.
            if (!m_bClickRaised)
                OnClick(e);
            m_bClickRaised = false;
        }
    }
}
