using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using FarPoint.Win;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;

using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;

using Action = System.Action;



namespace Evsavo
{
	internal partial class MainFrame : Form, IMessageFilter
	{
		#region ContextMenuStrip Itipro6Design_SpreadMain

		/// <summary>
		/// Pastes the clipboard's cell block over the current selection. The undo range comes from
		/// the active cell and the block's size: active cell (3,2) with a 2×4 block records rows
		/// 3–4 and columns 2–5. The paste target itself comes from the selection.
		/// </summary>
		private void contextColumnPaste_Click(object sender, EventArgs e)
		{
			DataObject data = (DataObject)Clipboard.GetDataObject();
			// GetData returns null when the clipboard holds no CellInfoRange, and the handler
			// stops without touching the sheet.
			CellInfoRange range = (CellInfoRange)data.GetData(typeof(CellInfoRange));
			if (range == null)
				return;
			var cr = new CellRange(
				SpreadMain.ActiveSheet.ActiveRowIndex,
				SpreadMain.ActiveSheet.ActiveColumnIndex,
				range.RowCount,
				range.ColumnCount);

			CellRange selection = SpreadMain.ActiveSheet.GetSelection(0);
			// Refuses the paste when the first selection starts at or before column 0 and reaches
			// it. Column 0 with ColumnCount 3 gives 0 <= 3 and returns, while a whole-row
			// selection (Column -1, ColumnCount -1) gives 0 <= -2 and goes on. Column 0 holds the
			// aggregatable checkboxes that the row handlers set up.
			if (selection.Column <= 0 && 0 <= selection.ColumnCount + selection.Column)
				return;

			// The undo entry is added only after both guards pass, so a refused paste leaves the
			// undo history unchanged.
			Document.m_itiTable.AddAction(cr);
			var view = Document.m_itiTable.m_sheet;
			int rowIndex = selection.Row;
			int columnIndex = selection.Column;
			int rowCount = selection.RowCount;
			int columnCount = selection.ColumnCount;
			// A count of -1 marks a header selection covering every row. It is turned into an
			// explicit range from row 0 over Rows.Count rows before it reaches ClipboardPaste, and
			// columns get the same treatment below.
			if (rowCount == -1)
			{
				rowIndex = 0;
				rowCount = SpreadMain.ActiveSheet.Rows.Count;
			}

			if (columnCount == -1)
			{
				columnIndex = 0;
				columnCount = SpreadMain.ActiveSheet.Columns.Count;
			}
			SpreadMain.ActiveSheet.ClipboardPaste(ClipboardPasteOptions.All, Clipboard.GetDataObject(), new CellRange(rowIndex, columnIndex, rowCount, columnCount));
			// The document is flagged modified only when the current tab document has a background
			// image; the editing handlers below repeat this check.
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
			ShowProperty();
			SpreadMain.Focus();
		}

		/// <summary>
		/// Clears cell values in the selection while keeping column 0 intact, and acts only while
		/// nColumnIdx is at least 1.
		/// </summary>
		private void contextColumnClear_Click(object sender, EventArgs e)
		{
			if (nColumnIdx >= 1)
			{
				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				if (sr == default(CellRange))
					return;

				// The undo entry records the selection as the user made it, before it is trimmed
				// below.
				Document.m_itiTable.AddAction(sr);

				// 列ヘッダーのセレクトトして削除するとき
				if (sr.Column == -1 || sr.ColumnCount == -1)
				{
					// A whole-row selection (Column or ColumnCount -1) is replaced by the same
					// rows over columns 1 to ColumnCount-1, leaving the checkbox column out.
					SpreadMain.ActiveSheet.ClearSelection();
					SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, SpreadMain.ActiveSheet.ColumnCount - 1);
				}
				else
				{
					// A selection of column 0 alone is dropped and nothing is deleted. One that
					// starts at column 0 and spans more is shifted right by one, so Column 0,
					// ColumnCount 3 becomes Column 1, ColumnCount 2.
					if (sr.Column == 0 && sr.ColumnCount == 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						return;
					}
					else if (sr.Column == 0 && sr.ColumnCount > 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
					}
				}

				var view = Document.m_itiTable.m_sheet;
				// With more than one column header row, the table's header is switched off through
				// SetHeader(false) for the Delete key and switched back on afterwards; otherwise
				// the Delete key goes straight through. The Delete reaches the table only after
				// the selection is adjusted, so it sees the trimmed selection.
				if (view.ColumnHeaderRowCount > 1)
				{
					Document.m_itiTable.SetHeader(false);
					Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
					Document.m_itiTable.SetHeader(true);
				}
				else
					Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));

				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
		}

		/// <summary>
		/// Cut for the column-header menu: copies the selection to the clipboard, then clears it
		/// through the table's Delete handling.
		/// </summary>
		private void contextColumnCut_Click(object sender, EventArgs e)
		{
			// 0列目が選択されているかをチェック
			bool bCheckColumnSelected = false;
			CellRange[] selection = SpreadMain.ActiveSheet.GetSelections();
			foreach (var crs in selection)
			{
				// Any selection that starts at or before column 0 and reaches it cancels the whole
				// cut; Column 0 with ColumnCount 1 gives 0 <= 1 and returns.
				if (crs.Column <= 0 && 0 <= crs.Column + crs.ColumnCount)
				{
					bCheckColumnSelected = true;
					break;
				}
			}
			if (bCheckColumnSelected)
				return;

			CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
			if (sr == default(CellRange))
				return;
			Document.m_itiTable.AddAction(sr);

			// Same column-0 trimming as the clear handler.
			if (sr.Column == -1 || sr.ColumnCount == -1)
			{
				SpreadMain.ActiveSheet.ClearSelection();
				SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, SpreadMain.ActiveSheet.ColumnCount - 1);
			}
			else
			{
				if (sr.Column == 0 && sr.ColumnCount == 1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					return;
				}
				else if (sr.Column == 0 && sr.ColumnCount > 1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
				}
			}

			var view = Document.m_itiTable.m_sheet;
			int rowIndex = sr.Row;
			int columnIndex = sr.Column;
			int rowCount = sr.RowCount;
			int columnCount = sr.ColumnCount;
			// -1 counts are expanded to the full sheet so ClipboardCopy receives explicit bounds.
			// The copied range is built from sr, the selection before trimming.
			if (rowCount == -1)
			{
				rowIndex = 0;
				rowCount = SpreadMain.ActiveSheet.Rows.Count;
			}

			if (columnCount == -1)
			{
				columnIndex = 0;
				columnCount = SpreadMain.ActiveSheet.Columns.Count;
			}
			SpreadMain.ActiveSheet.ClipboardCopy(new CellRange(rowIndex, columnIndex, rowCount, columnCount));
			Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
		}
		
		/// <summary>
		/// Refreshes the row-header menu each time it opens. Undo and redo follow the table's
		/// history, paste needs a RowClipInfoRange on the clipboard, and delete needs at least one
		/// row to remain.
		/// </summary>
		private void contextTableRow_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
			DataObject data = (DataObject)Clipboard.GetDataObject();
			bool isPaste = data != null && data.GetDataPresent(typeof(RowClipInfoRange));	// an empty clipboard gives null
			contextRowUndo.Enabled = Document.m_itiTable.CanUndo();
			contextRowRedo.Enabled = Document.m_itiTable.CanRedo();
			// While enabled, the item text is extended with the name of the action to be undone or
			// redone.
			contextRowUndo.Text = contextRowUndo.Enabled ? "元に戻す(&U) -" + Document.m_itiTable.GetUndoActionName() : "元に戻す(&U)";
			contextRowRedo.Text = contextRowRedo.Enabled ? "繰り返す(&R) -" + Document.m_itiTable.GetRedoActionName() : "繰り返す(&R)";
			contextRowPaste.Enabled = isPaste;

			// Delete is disabled when the sheet has one row or the selection covers all rows: 4
			// rows with a 4-row selection gives 4 - 4 = 0 < 1.
			if (SpreadMain.ActiveSheet.RowCount == 1 || SpreadMain.ActiveSheet.RowCount - sr.RowCount < 1)
			{
				contextRowDelete.Enabled = false;
				return;
			}
			else
				contextRowDelete.Enabled = true;
		}

		/// <summary>
		/// Appends rows at the end of the sheet. It adds as many rows as are selected, every row
		/// for a header selection, and one when nothing is selected.
		/// </summary>
		private void contextRowAdd_Click(object sender, EventArgs e)
		{
			CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
			int rowCount = 0;
			if (sr == default(CellRange))
			{
				rowCount = 1;
			}
			else if (sr.Row == -1 || sr.RowCount == -1)	// 行ヘッダー全選択(-1:全て選択)
			{
				rowCount = SpreadMain.ActiveSheet.RowCount;	// 総行数
			}
			else
			{
				rowCount = sr.RowCount;		// 選択行数	
			}
			// The undo range starts at the current row count, where the new rows will begin. With
			// 5 rows and 2 selected it covers rows 5–6, and after the count grows to 7 the loops
			// below visit rows 6 and 5.
			CellRange cr = new CellRange(SpreadMain.ActiveSheet.RowCount, -1, rowCount, -1);
			Document.m_itiTable.AddAction(cr, ItiUnRedoAction.AddRows);
			SpreadMain.ActiveSheet.RowCount += rowCount;
			int intLast = SpreadMain.ActiveSheet.RowCount;
			// One CustomCellType instance is shared by all new data cells in columns 1 onward. Its
			// format is "N" when m_bSetSeperator is set and empty otherwise.
			var number_aggregatable = new CustomCellType();
			number_aggregatable.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
			for (int i = intLast - 1; i >= intLast - rowCount; i--)
			{
				for (int j = 1; j < SpreadMain.ActiveSheet.Columns.Count; j++)
				{
					SpreadMain.ActiveSheet.Cells[i, j].CellType = number_aggregatable;
				}
			}
			// 集計可能チェックボックス
			var check_aggregatable = new CustomCheckCellType();
			// Column 0 of each new row becomes a checkbox cell set to true.
			for (int i = intLast - 1; i >= intLast - rowCount; i--)
			{
				SpreadMain.ActiveSheet.Cells[i, 0].CellType = check_aggregatable;
				SpreadMain.ActiveSheet.SetValue(i, 0, true);
			}
			SpreadMain.ActiveSheet.ClearSelection();
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
			RefreshObjects(false);
			ShowProperty();
			UpdateToolStrip();
			SpreadMain.Focus();
			// Resetting nColumnIdx to -1 makes the column clear handler do nothing until the index
			// is set again.
			nColumnIdx = -1;
		}

		/// <summary>
		/// Inserts rows at the selection, or a single row at nRowIdx when nothing is selected; it
		/// runs only while nRowIdx is 0 or more.
		/// </summary>
		private void contextRowInsert_Click(object sender, EventArgs e)
		{
			if (nRowIdx >= 0)
			{
				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				int rowIndex = 0;
				int rowCount = 0;
				if (sr == default(CellRange))
				{
					rowIndex = nRowIdx;
					rowCount = 1;
				}
				else if (sr.Row == -1 || sr.RowCount == -1)	// 行ヘッダー全選択(-1:全て選択)
				{
					rowIndex = 0;				
					rowCount = SpreadMain.ActiveSheet.RowCount;	// 総行数
				}
				else
				{
					rowIndex = sr.Row;			
					rowCount = sr.RowCount;		// 選択行数	
				}
				CellRange cr = new CellRange(rowIndex, -1, rowCount, -1);
				Document.m_itiTable.AddAction(cr, ItiUnRedoAction.InsertRows);
				// Rows.Add inserts rowCount rows at rowIndex. The loops below then give rows
				// rowIndex to rowIndex+rowCount-1 the same cell types as the add handler.
				SpreadMain.ActiveSheet.Rows.Add(rowIndex, rowCount);

				var number_aggregatable = new CustomCellType();
				number_aggregatable.FormatString = Document.m_itiTable.m_bSetSeperator ? "N" : "";	// follows the separator setting
				for (int i = 0; i < rowCount; i++)
				{
					for (int j = 1; j < SpreadMain.ActiveSheet.Columns.Count; j++)
					{
						SpreadMain.ActiveSheet.Cells[rowIndex + i, j].CellType = number_aggregatable;
					}
				}
				// 集計可能チェックボックス
				var check_aggregatable = new CustomCheckCellType();
				for (int i = rowIndex; i < rowIndex + rowCount; i++)
				{
					SpreadMain.ActiveSheet.Cells[i, 0].CellType = check_aggregatable;
					SpreadMain.ActiveSheet.SetValue(i, 0, true);
				}
				SpreadMain.ActiveSheet.ClearSelection();
				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				RefreshObjects(false);
				ShowProperty();
				UpdateToolStrip();
				SpreadMain.Focus();
				nColumnIdx = -1;
			}
		}

		/// <summary>
		/// Removes the selected block when the selection is made of full rows (Column and
		/// ColumnCount -1, Row and RowCount set). Any other selection removes only the row at
		/// nRowIdx, and nRowIdx is reset to -1 at the end.
		/// </summary>
		private void contextRowDelete_Click(object sender, EventArgs e)
		{
			// 選択している行が複数のとき
			if (nRowIdx >= 0)
			{
				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				if (sr.Column == -1 && sr.ColumnCount == -1 && sr.Row != -1 && sr.RowCount != -1)
				{
					CellRange cr = new CellRange(sr.Row, -1, sr.RowCount, -1);
					Document.m_itiTable.AddAction(cr, ItiUnRedoAction.DeleteRows);
					SpreadMain.ActiveSheet.Rows.Remove(sr.Row, sr.RowCount);
					SpreadMain.ActiveSheet.ClearSelection();
				}
				// １行削除
				else
				{
					CellRange cr = new CellRange(nRowIdx, -1, 1, -1);
					Document.m_itiTable.AddAction(cr, ItiUnRedoAction.DeleteRows);
					SpreadMain.ActiveSheet.Rows.Remove(nRowIdx, 1);
					SpreadMain.ActiveSheet.ClearSelection();
				}
				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
				ItiApp.MainFrame.RefreshObjects(false);
				ShowProperty();
				SpreadMain.Focus();
				nRowIdx = -1;
			}
		}

		/// <summary>
		/// Row-header clear: the same column-0 trimming as the column clear, followed by the
		/// table's Delete handling.
		/// </summary>
		private void contextRowClear_Click(object sender, EventArgs e)
		{
			if (nRowIdx >= 0)
			{
				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				if (sr == default(CellRange))
					return;
				Document.m_itiTable.AddAction(sr);

				// 列ヘッダーのセレクトトして削除するとき
				if (sr.Column == -1 || sr.ColumnCount == -1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, SpreadMain.ActiveSheet.ColumnCount - 1);
				}
				else
				{
					if (sr.Column == 0 && sr.ColumnCount == 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						return;
					}
					else if (sr.Column == 0 && sr.ColumnCount > 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
					}
				}
				Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
				RefreshObjects(false);
				SpreadMain.Focus();
				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
		}

		/// <summary>
		/// Row cut: ClipboardCopy runs on the selection as the user left it, before column 0 is
		/// trimmed for the clear that follows.
		/// </summary>
		private void contextRowCut_Click(object sender, EventArgs e)
		{
			CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
			if (sr == default(CellRange))
				return;
			Document.m_itiTable.AddAction(sr);
			SpreadMain.ActiveSheet.ClipboardCopy();

			if (sr.Column == -1 || sr.ColumnCount == -1)
			{
				SpreadMain.ActiveSheet.ClearSelection();
				SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, SpreadMain.ActiveSheet.ColumnCount - 1);
			}
			else
			{
				if (sr.Column == 0 && sr.ColumnCount == 1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					return;
				}
				else if (sr.Column == 0 && sr.ColumnCount > 1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
				}
			}
			Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
			RefreshObjects(false);
			SpreadMain.Focus();
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
			ItiApp.MainFrame.UpdateToolStrip();
		}

		/// <summary>
		/// Sets up the cell menu on open. The menu is cancelled outright when the sheet has fewer
		/// than two columns, leaving nothing beyond the checkbox column.
		/// </summary>
		private void contextTableCell_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (SpreadMain.ActiveSheet.ColumnCount < 2)
			{
				e.Cancel = true;
				return;
			}

			CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);

			// クリップボードにコピーしてあるかをチェック
			DataObject data = (DataObject)Clipboard.GetDataObject();
			bool isPaste = data != null && data.GetDataPresent(typeof(CellInfoRange));	// an empty clipboard gives null

			contextCellUndo.Enabled = Document.m_itiTable.CanUndo();
			contextCellRedo.Enabled = Document.m_itiTable.CanRedo();
			contextCellUndo.Text = contextCellUndo.Enabled ? "元に戻す(&U) -" + Document.m_itiTable.GetUndoActionName() : "元に戻す(&U)";
			contextCellRedo.Text = contextCellRedo.Enabled ? "繰り返す(&R) -" + Document.m_itiTable.GetRedoActionName() : "繰り返す(&R)";
			contextCellPaste.Enabled = isPaste;

			// 選択範囲が行ヘッダを含むとき
			if (sr.Column == 0)
			{
				// When the first selection begins at column 0, copy, paste, cut and clear are all
				// disabled. Otherwise paste keeps the clipboard-based state set above.
				contextCellCopy.Enabled = false;
				contextCellPaste.Enabled = false;
				contextCellCut.Enabled = false;
				contextCellClear.Enabled = false;
			}
			else
			{
				contextCellCopy.Enabled = true;
				contextCellCut.Enabled = true;
				contextCellClear.Enabled = true;
			}
		}

		/// <summary>
		/// Copies the first selection to the clipboard, refusing whenever any selection touches
		/// column 0. Only a -1 row count is widened to all rows; the column values pass to
		/// ClipboardCopy unchanged.
		/// </summary>
		private void contextCellCopy_Click(object sender, EventArgs e)
		{
			// 0列目が選択されているかをチェック
			bool bCheckColumnSelected = false;
			CellRange[] selection = SpreadMain.ActiveSheet.GetSelections();
			foreach (var crs in selection)
			{
				if (crs.Column <= 0 && 0 <= crs.Column + crs.ColumnCount)
				{
					bCheckColumnSelected = true;
					break;
				}
			}
			if (bCheckColumnSelected)
				return;

			// An empty selection array ends the copy here.
			if (selection.Length < 1)
				return;

			int rowIndex = selection[0].Row;
			int columnIndex = selection[0].Column;
			int rowCount = selection[0].RowCount;
			int columnCount = selection[0].ColumnCount;
			if (rowCount == -1)
			{
				rowIndex = 0;
				rowCount = SpreadMain.ActiveSheet.Rows.Count;
			}
			SpreadMain.ActiveSheet.ClipboardCopy(new CellRange(rowIndex, columnIndex, rowCount, columnCount));
			RefreshObjects(false);
			SpreadMain.Focus();
		}

		/// <summary>
		/// Pastes into the selection, or into the active cell when nothing is selected.
		/// </summary>
		private void contextCellPaste_Click(object sender, EventArgs e)
		{
			DataObject data = (DataObject)Clipboard.GetDataObject();
			if (data == null)
				return;
			CellInfoRange range = (CellInfoRange)data.GetData(typeof(CellInfoRange));
			if (range == null)
				return;
			var undoRange = new CellRange(
				SpreadMain.ActiveSheet.ActiveRowIndex,
				SpreadMain.ActiveSheet.ActiveColumnIndex,
				range.RowCount,
				range.ColumnCount);

			// With nothing selected (Ctrl+V after a context menu cleared it) the active cell is the target.
			CellRange cr = SpreadMain.ActiveSheet.GetSelection(0) ?? new CellRange(SpreadMain.ActiveSheet.ActiveRowIndex, SpreadMain.ActiveSheet.ActiveColumnIndex, 1, 1);
			if (cr.Column == 0)
				return;
			// Header data must match the target. A block with row headers needs a whole-row target
			// (Column -1), and one with column headers needs a whole-column target (Row -1). A
			// whole-row target is refused when the sheet has more columns than the block, such as
			// 6 sheet columns against a 4-column block.
			if (cr.Column != -1 && range.RowHeader != null)
				return;
			if (cr.Row != -1 && range.ColumnHeader != null)
				return;
			if (cr.Column < 0 && SpreadMain.ActiveSheet.Columns.Count > range.ColumnCount)
				return;

			Document.m_itiTable.AddAction(undoRange);
			var view = Document.m_itiTable.m_sheet;
			int rowIndex = cr.Row;
			int columnIndex = cr.Column;
			int rowCount = cr.RowCount;
			int columnCount = cr.ColumnCount;
			if (rowCount == -1)
			{
				rowIndex = 0;
				rowCount = SpreadMain.ActiveSheet.Rows.Count;
			}
			if (columnCount == -1)
			{
				columnIndex = 0;
				columnCount = SpreadMain.ActiveSheet.Columns.Count;
			}
			SpreadMain.ActiveSheet.ClipboardPaste(ClipboardPasteOptions.All, Clipboard.GetDataObject(), new CellRange(rowIndex, columnIndex, rowCount, columnCount));
			RefreshObjects(false);
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
			// The property panel is refreshed only when NotRefreshProperty is true.
			if (NotRefreshProperty)
				ShowProperty();
			SpreadMain.Focus();
		}

		/// <summary>
		/// Cut from the cell menu: copies first, then registers the undo entry and clears through
		/// the table's Delete handling.
		/// </summary>
		private void contextCellCut_Click(object sender, EventArgs e)
		{
			// 0列目が選択されているかをチェック
			bool bCheckColumnSelected = false;
			CellRange[] selection = SpreadMain.ActiveSheet.GetSelections();
			foreach (var crs in selection)
			{
				if (crs.Column <= 0 && 0 <= crs.Column + crs.ColumnCount)
				{
					bCheckColumnSelected = true;
					break;
				}
			}
			if (bCheckColumnSelected)
				return;

			// Any exception in the cut is caught by the empty catch below, and the handler simply
			// returns.
			try
			{
				var view = Document.m_itiTable.m_sheet;
				int rowIndex = selection[0].Row;
				int columnIndex = selection[0].Column;
				int rowCount = selection[0].RowCount;
				int columnCount = selection[0].ColumnCount;
				if (rowCount == -1)
				{
					rowIndex = 0;
					rowCount = SpreadMain.ActiveSheet.Rows.Count;
				}
				SpreadMain.ActiveSheet.ClipboardCopy(new CellRange(rowIndex, columnIndex, rowCount, columnCount));

				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				if (sr == default(CellRange))
					return;
				Document.m_itiTable.AddAction(sr);

				// Unlike the clear handlers, a whole-row selection (Column -1) is not reselected
				// here; only a selection starting at column 0 is trimmed.
				if (sr.Column != -1 && sr.ColumnCount != -1)
				{
					if (sr.Column == 0 && sr.ColumnCount == 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						return;
					}
					else if (sr.Column == 0 && sr.ColumnCount > 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
					}
				}
				Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
				RefreshObjects(false);
				SpreadMain.Focus();
				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Cell clear, with the same column-0 trimming as the header menus; exceptions are caught
		/// and discarded.
		/// </summary>
		private void contextCellClear_Click(object sender, EventArgs e)
		{
			try
			{
				CellRange sr = SpreadMain.ActiveSheet.GetSelection(0);
				if (sr == default(CellRange))
					return;
				Document.m_itiTable.AddAction(sr);

				// 列ヘッダーのセレクトとして削除するとき
				if (sr.Column == -1 || sr.ColumnCount == -1)
				{
					SpreadMain.ActiveSheet.ClearSelection();
					SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, SpreadMain.ActiveSheet.ColumnCount - 1);
				}
				else
				{
					if (sr.Column == 0 && sr.ColumnCount == 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						return;
					}
					else if (sr.Column == 0 && sr.ColumnCount > 1)
					{
						SpreadMain.ActiveSheet.ClearSelection();
						SpreadMain.ActiveSheet.AddSelection(sr.Row, 1, sr.RowCount, sr.ColumnCount - 1);
					}
				}
				Document.m_itiTable.KeyDown(new KeyEventArgs(Keys.Delete));
				RefreshObjects(false);
				SpreadMain.Focus();
				if (Document.BackgroundImage != null)
					ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Undo and redo both go through the table's history, then refresh the objects on the page.
		/// </summary>
		private void contextCellUndo_Click(object sender, EventArgs e)
		{
			Document.m_itiTable.Undo();
			RefreshObjects(false);
			SpreadMain.Focus();
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
		}

		private void contextCellRedo_Click(object sender, EventArgs e)
		{
			Document.m_itiTable.Redo();
			RefreshObjects(false);
			SpreadMain.Focus();
			if (Document.BackgroundImage != null)
				ItiApp.MainFrame._iti6document.IsModified = true;
		}
		#endregion

		/// <summary>
		/// bIsTablePanelFocused tracks whether the spread has focus.
		/// </summary>
		private void fpSpread_GotFocus(object sender, EventArgs e)
		{
			bIsTablePanelFocused = true;
		}

		private void fpSpread_LostFocus(object sender, EventArgs e)
		{
			// While IsLoading is set, losing focus leaves the flag unchanged.
			if (IsLoading)
				return;
			bIsTablePanelFocused = false;
		}

		/// <summary>
		/// Both accessors first copy this.CurrentPage into _iti6document, so TabDocument reads or
		/// writes the entry for the current page. With no _iti6document the getter returns null and
		/// the setter does nothing.
		/// </summary>
		public ItiDocument Document
		{
			set
			{
				if (_iti6document == null)
					return;
				_iti6document.CurrentPage = this.CurrentPage;
				_iti6document.TabDocument = value;
			}
			get
			{
				if (_iti6document == null)
					return default(ItiDocument);
				_iti6document.CurrentPage = this.CurrentPage;
				return _iti6document.TabDocument;
			}
		}

		/// <summary>
		/// Holds one object view per page in _lstitiobject_viewer, indexed by CurrentPage.
		/// </summary>
		public ItiObjectView View
		{
			set
			{
				if (_lstitiobject_viewer == null)
					return;
				if (this.CurrentPage != 0 && this.CurrentPage > _lstitiobject_viewer.Count)
					return;
				// Setting null removes the view at CurrentPage. Any other value is inserted at
				// CurrentPage, moving later entries up one index.
				if (value == null)
				{
					_lstitiobject_viewer.RemoveAt(this.CurrentPage);
					return;
				}
				if (this.CurrentPage == _lstitiobject_viewer.Count)
					_lstitiobject_viewer.Insert(this.CurrentPage, value);
				else
					_lstitiobject_viewer.Insert(this.CurrentPage, value);
			}
			get
			{
				if (_lstitiobject_viewer == null)
					return default(ItiObjectView);
				// The getter returns null for a page index outside the list.
				if (this.CurrentPage > (_lstitiobject_viewer.Count - 1) || this.CurrentPage < 0)
					return default(ItiObjectView);
				return _lstitiobject_viewer[this.CurrentPage];
			}
		}

		private void CloseAllContextMenu()
		{
			contextObjectView.Close();
			contextMenuForTextObj.Close();
		}

		private void MainFrame_Deactivate(object sender, EventArgs e)
		{
			contextObjectView.Close();
		}

		/// <summary>
		/// Holding Alt while the text-object menu closes closes the object-view menu too.
		/// </summary>
		private void contextMenuForTextObj_Closing(object sender, System.Windows.Forms.ToolStripDropDownClosingEventArgs e)
		{
			if (Control.ModifierKeys == Keys.Alt)
				contextObjectView.Close();
		}

		private void contextMenuForTextObj_Closed(object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
		{
			// If the pointer is not over the object-view menu, that menu closes with this one.
			// Otherwise, when it is visible with AutoClose off, AutoClose is turned back on and it
			// is shown again.
			if (!bMouseIncontextObjectView)
				contextObjectView.Close();
			else
			{
				if (!contextObjectView.AutoClose && contextObjectView.Visible)
				{
					contextObjectView.AutoClose = true;
					contextObjectView.Show();
				}
			}
		}

		private void contextObjectView_Closed(object sender, System.Windows.Forms.ToolStripDropDownClosedEventArgs e)
		{
			// Clears the pointer flag, then re-shows the text-object menu with AutoClose on if it
			// is still visible.
			bMouseIncontextObjectView = false;
			if (contextMenuForTextObj.Visible)
			{
				contextMenuForTextObj.AutoClose = true;
				contextMenuForTextObj.Show();
			}
		}

		/// <summary>
		/// bMouseIncontextObjectView is set on enter and hover and cleared on leave; the closing
		/// handlers above read it.
		/// </summary>
		private void contextObjectView_MouseEnter(object sender, System.EventArgs e)
		{
			bMouseIncontextObjectView = true;
		}

		private void contextObjectView_MouseHover(object sender, EventArgs e)
		{
			bMouseIncontextObjectView = true;
		}

		private void contextObjectView_MouseLeave(object sender, EventArgs e)
		{
			bMouseIncontextObjectView = false;
		}

		/// <summary>
		/// Sets the Print and Lock check items from the current selection. With no main frame or no
		/// selected objects, both items are disabled and their check states are left as they were.
		/// </summary>
		private void contextObjectView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			var main = ItiApp.MainFrame;
			if (main == null || main.View.SelctedObjectAll.Count == 0)
			{
				contextChkObjectPrint.Enabled = false;
				contextChkObjectLock.Enabled = false;
				return;
			}

			bool bChkObjectPrint = true;
			bool bChkObjectLock = true;
			bool bHasPrintable = false;
			foreach (var obj in main.View.SelctedObjectAll)
			{
				// Only objects whose exact type is ItiRect, ItiCheck or ItiImage count for
				// printing. Print is enabled if at least one is selected and checked only if every
				// one of them is printed; the loop stops at the first unprinted one.
				if (obj.GetType() == typeof(ItiRect) || obj.GetType() == typeof(ItiCheck) || obj.GetType() == typeof(ItiImage))
				{
					if (!obj.IsPrinted)
						bChkObjectPrint = false;

					bHasPrintable = true;
				}
				if (!bChkObjectPrint)
					break;
			}
			foreach (var obj in main.View.SelctedObjectAll)
			{
				// Lock is checked only when every selected object has SetLockRegion, as does every
				// member of a group and every rect in a label table's m_listRects. The inner
				// breaks leave only the inner loop, and the check below then ends the outer one.
				if (obj.GetType() == typeof(ItiGroup))
				{
					var objgroup = (ItiGroup)obj;
					foreach (var member in objgroup.m_listGroupObject)
					{
						if (!member.SetLockRegion)
						{
							bChkObjectLock = false;
							break;
						}
					}
				}
				else if (obj.GetType() == typeof(ItiLabelTable))
				{
					var objlabeltable = (ItiLabelTable)obj;
					foreach (var rect in objlabeltable.m_listRects)
					{
						if (!rect.SetLockRegion)
						{
							bChkObjectLock = false;
							break;
						}
					}
				}
				if (!obj.SetLockRegion)
					bChkObjectLock = false;
				if (!bChkObjectLock)
					break;
			}
			contextChkObjectPrint.Enabled = bHasPrintable;
			// Lock is enabled whenever something is selected.
			contextChkObjectLock.Enabled = true;
			contextChkObjectPrint.Checked = bChkObjectPrint;
			contextChkObjectLock.Checked = bChkObjectLock;
		}
	}
}
