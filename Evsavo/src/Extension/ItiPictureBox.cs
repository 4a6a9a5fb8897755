using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// A ruler of the page. MainFrame draws the scale in its Paint handlers; the box is
    /// double-buffered and repaints whole on resize, as the scale spans its full length.
    /// </summary>
    public partial class ItiPictureBox : PictureBox
    {
        public ItiPictureBox()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }
    }
}
