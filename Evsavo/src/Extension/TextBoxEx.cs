using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// The text box of the property sheet's formula editor. Its callers use it as a plain TextBox.
    /// </summary>
    public partial class TextBoxEx : TextBox
    {
    }
}
