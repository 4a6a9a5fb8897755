using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The zoom box of the page's tool strips. Its callers use it as a plain ToolStripComboBox.
    /// </summary>
    public partial class ItiToolStripComboBox : ToolStripComboBox
    {
    }
}
