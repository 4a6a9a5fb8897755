using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// A button of the page's tool strips. Its callers use it as a plain ToolStripButton.
    /// </summary>
    public partial class ItiToolStripButton : ToolStripButton
    {
    }
}
