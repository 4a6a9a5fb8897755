using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The text box CustomCellType edits a table cell with: several lines, no word wrap. Enter
    /// and Escape end the edit (the spread takes them); Alt+Enter starts a new line in the cell,
    /// Ctrl+A selects the whole text.
    /// </summary>
    public partial class EditCellControl : TextBox
    {
        public void EditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && e.Alt && !e.Control && !e.Shift)
            {
                SelectedText = "\r\n";
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.A && e.Control && !e.Alt && !e.Shift)
            {
                SelectAll();
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }
    }
}
