// Stand-in for FarPoint Spread for Windows Forms: the model types the program uses (CellRange and the
// reference style of formulas). Written from the program's callers only.
using System;

namespace FarPoint.Win.Spread.Model
{
	/// <summary>How cell addresses in formulas and in Cells[string] are written.</summary>
	public enum ReferenceStyle
	{
		A1,
		R1C1
	}

	/// <summary>
	/// A block of cells. A Row of -1 (with RowCount -1) means whole columns, a Column of -1 (with
	/// ColumnCount -1) whole rows.
	/// </summary>
	[Serializable]
	public class CellRange
	{
		private readonly int m_row, m_column, m_rowCount, m_columnCount;

		public CellRange(int row, int column, int rowCount, int columnCount)
		{
			m_row = row;
			m_column = column;
			m_rowCount = rowCount;
			m_columnCount = columnCount;
		}

		public int Row { get { return m_row; } }
		public int Column { get { return m_column; } }
		public int RowCount { get { return m_rowCount; } }
		public int ColumnCount { get { return m_columnCount; } }

		public bool Contains(int row, int column)
		{
			bool inRows = m_row == -1 || (row >= m_row && row < m_row + m_rowCount);
			bool inColumns = m_column == -1 || (column >= m_column && column < m_column + m_columnCount);
			return inRows && inColumns;
		}

		public override string ToString()
		{
			return string.Format("CellRange({0}, {1}, {2}, {3})", m_row, m_column, m_rowCount, m_columnCount);
		}
	}
}
