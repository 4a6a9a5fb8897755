using System;
using System.Collections.Generic;
using FarPoint.Win.Spread.Model;

namespace Evsavo
{
    /// <summary>
    /// One step of the table's undo history: its name for the menu, what was done, the cells or
    /// the rows and columns it touched, and what is needed to turn it back (and forth again).
    /// </summary>
    [Serializable]
    public partial class ItiUnRedoInstance
    {
        /// <summary>
        /// Shown in the context menu after "元に戻す" and "繰り返す".
        /// </summary>
        public string ActionName = "";
        public ItiUnRedoAction Action = ItiUnRedoAction.ChangeValues;
        /// <summary>
        /// The cells (ChangeValues), the rows or columns added, inserted or deleted, or the whole
        /// sheet (ChangeCellSizes). -1 stands for all rows or all columns.
        /// </summary>
        public CellRange Range;
        /// <summary>
        /// ChangeCellSizes: the row heights of Range's rows, then the column widths of its
        /// columns.
        /// </summary>
        public List<int> Changes;

        #region 内容の控え

        /// <summary>
        /// The values of the cells, row by row, of Range (ChangeValues) or of the rows or
        /// columns taken out.
        /// </summary>
        internal object[,] m_values;
        /// <summary>
        /// The cell types of the same cells.
        /// </summary>
        internal object[,] m_cellTypes;
        /// <summary>
        /// Heights of the rows or widths of the columns taken out.
        /// </summary>
        internal List<int> m_listSizes;
        /// <summary>
        /// Labels of the columns taken out.
        /// </summary>
        internal List<string> m_listLabels;

        #endregion
    }
}
