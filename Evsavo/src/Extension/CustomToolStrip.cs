using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The page's tool strips (background and table). Its callers use it as a plain ToolStrip.
    /// </summary>
    public partial class CustomToolStrip : ToolStrip
    {
    }
}
