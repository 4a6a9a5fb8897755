using System.Windows.Forms;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// An item of the main menu. Its callers use it as a plain ToolStripMenuItem.
    /// </summary>
    public partial class CustomToolStripItem : ToolStripMenuItem
    {
    }
}
