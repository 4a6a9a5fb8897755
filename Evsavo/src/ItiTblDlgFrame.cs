using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The window the table pane is moved into when it is undocked (toolStripTableDock_Click);
    /// MainFrame closes it to dock the table back (MainFrame.ViewMenu.cs).
    /// </summary>
    internal partial class ItiTblDlgFrame : Form
    {
        public ItiTblDlgFrame()
        {
            this.ClientSize = new Size(600, 400);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "ItiTblDlgFrame";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "表";
        }
    }
}
