using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The new-table dialog: the number of data columns and rows of the table to make
    /// (toolStripTableNew_Click).
    /// </summary>
    internal partial class ItiNewTableDlg : ItiNumberDialog
    {
        public NumericUpDown numericUpDownNColumns;
        public NumericUpDown numericUpDownNRows;

        public ItiNewTableDlg() : base("新しい表")
        {
            AddNumber("列数", 1, 256, 0, 5);
            AddNumber("行数", 1, 100000, 0, 10);
            this.numericUpDownNColumns = Numbers[0];
            this.numericUpDownNRows = Numbers[1];
            this.Name = "ItiNewTableDlg";
        }
    }
}
