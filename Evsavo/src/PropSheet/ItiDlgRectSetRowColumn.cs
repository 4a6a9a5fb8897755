using System.Windows.Forms;

namespace Evsavo.PropSheet.ItiRectSet
{
    /// <summary>
    /// Asked when a text array (ItiRectSet) has been drawn: its number of rows and columns.
    /// Cancelling removes the new array (ItiObjectView).
    /// </summary>
    internal partial class ItiDlgRectSetRowColumn : ItiNumberDialog
    {
        public NumericUpDown numRow;
        public NumericUpDown numCol;

        public ItiDlgRectSetRowColumn() : base("文字配列の行数と列数")
        {
            AddNumber("行数", 1, 100, 0, 1);
            AddNumber("列数", 1, 100, 0, 1);
            this.numRow = Numbers[0];
            this.numCol = Numbers[1];
            this.Name = "ItiDlgRectSetRowColumn";
        }
    }
}
