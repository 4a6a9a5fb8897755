using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;

namespace Evsavo
{
    /// <summary>
    /// The cell type of the table's column 0, the "use this row" check box: the cell holds a bool
    /// (true for a new row), drawn as a check box and switched by a click, never typed into.
    /// </summary>
    [Serializable]
    public partial class CustomCheckCellType : GeneralCellType
    {
        public CustomCheckCellType() : base()
        {
        }

        protected CustomCheckCellType(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// No editor: the value changes only by a click on the cell.
        /// </summary>
        public override Control GetEditorControl(FarPoint.Win.Spread.Appearance appearance, float zoomFactor)
        {
            return null;
        }
    }
}
