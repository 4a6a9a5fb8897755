using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// A floating toolbar: a borderless child window of the main window holding one tool
    /// strip that was dragged off its panel (MainFrame.ToolStripEndDrag), docked back by
    /// MainFrame.FormMouseUp.
    /// </summary>
    public partial class DockingForm : Form
    {
        #region フィールド
        /// <summary>The panel the strip came from, to dock it back there.</summary>
        public ToolStripPanel parentPanel;
        /// <summary>Where the strip stood in its panel.</summary>
        public Point toolOrgLocation;
        /// <summary>The grab point of a drag, in the form's coordinates.</summary>
        public Point ptInFormStart;
        /// <summary>True while the strip floats in this form.</summary>
        public bool bSeperated;
        #endregion

        public DockingForm()
        {
            // Added to the main window's controls, so it is not a top-level window.
            TopLevel = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Visible = false;
        }

        /// <summary>Shows the form with its strip floating.</summary>
        public void ShowForm()
        {
            bSeperated = true;
            Show();
            BringToFront();
        }

        /// <summary>Hides the form after its strip was docked into a panel.</summary>
        public void UnDock()
        {
            bSeperated = false;
            Hide();
            if (Parent != null)
                Parent.Controls.Remove(this);
        }
    }
}
