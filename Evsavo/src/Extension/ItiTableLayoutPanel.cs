using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The page's layout grid (tool strip, rulers, workspace, scroll bars, splitter), drawn
    /// double-buffered so resizing the page does not flicker.
    /// </summary>
    public partial class ItiTableLayoutPanel : TableLayoutPanel
    {
        public ItiTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
