using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evsavo.Objects
{
    partial class ItiLabelTable
    {
        /// <summary>
        /// Lays the table out anew as nRows by nColumns cells with the gaps vMargin (between rows)
        /// and hMargin (between columns), as the label-table sheet sets them: the items of the
        /// first cell (whose corner is the table's top-left corner in any layout) are scaled with
        /// the cell, and every other cell gets copies of them at the same place in the cell; then
        /// the cells take their table rows again (BeginRow).
        /// </summary>
        public void SetCells(int nRows, int nColumns, float vMargin, float hMargin)
        {
            int nOldCells = Math.Max(1, m_nNumRows * m_nNumColumns);
            SizeF oldCell = GetCellSize();
            m_nNumRows = Math.Max(1, nRows);
            m_nNumColumns = Math.Max(1, nColumns);
            m_vMargin = Math.Max(0f, vMargin);
            m_hMargin = Math.Max(0f, hMargin);
            SizeF cellSize = GetCellSize();
            SizeF scale = new SizeF(oldCell.Width > 0 ? cellSize.Width / oldCell.Width : 1f, oldCell.Height > 0 ? cellSize.Height / oldCell.Height : 1f);
            m_listRects = CopyFirstCell(m_listRects, nOldCells, cellSize, scale);
            m_listChecks = CopyFirstCell(m_listChecks, nOldCells, cellSize, scale);
            m_listShapes = CopyFirstCell(m_listShapes, nOldCells, cellSize, scale);
            m_listImages = CopyFirstCell(m_listImages, nOldCells, cellSize, scale);
            BeginRow = BeginRow;
        }

        /// <summary>A cell's size: the table less the gaps, shared evenly.</summary>
        private SizeF GetCellSize()
        {
            return new SizeF((_Position.Width - m_hMargin * (m_nNumColumns - 1)) / m_nNumColumns,
                (_Position.Height - m_vMargin * (m_nNumRows - 1)) / m_nNumRows);
        }

        /// <summary>
        /// The first cell's items of a list of nOldCells cells, then copies of them for the other
        /// cells, row by row; the items no longer used are let go.
        /// </summary>
        private List<T> CopyFirstCell<T>(List<T> list, int nOldCells, SizeF cellSize, SizeF scale) where T : ItiDrawObject
        {
            int nPerCell = list.Count / nOldCells;
            for (int k = 0; k < nPerCell; k++)
            {
                RectangleF rt = list[k].Region;
                list[k].Region = new RectangleF(_Position.X + (rt.X - _Position.X) * scale.Width, _Position.Y + (rt.Y - _Position.Y) * scale.Height,
                    rt.Width * scale.Width, rt.Height * scale.Height);
            }
            List<T> result = new List<T>();
            for (int row = 0; row < m_nNumRows; row++)
            {
                for (int col = 0; col < m_nNumColumns; col++)
                {
                    for (int k = 0; k < nPerCell; k++)
                    {
                        T item = list[k];
                        if (row > 0 || col > 0)
                        {
                            RectangleF rt = item.Region;
                            item = (T)item.Clone();
                            item.Region = new RectangleF(rt.X + col * (cellSize.Width + m_hMargin), rt.Y + row * (cellSize.Height + m_vMargin), rt.Width, rt.Height);
                        }
                        result.Add(item);
                    }
                }
            }
            for (int k = nPerCell; k < list.Count; k++)
                list[k].Dispose();
            return result;
        }
    }
}
