// Stand-in for FarPoint Spread for Windows Forms: SheetView, one sheet of the spread (cell values,
// formulas and cell types, sizes, column labels and header cells, selections and the active cell,
// clipboard ranges), with its cell, row and column accessors. Written from the program's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	public delegate void SheetViewEventHandler(object sender, SheetViewEventArgs e);

	/// <summary>The block of cells a CellChanged event is about.</summary>
	public class SheetViewEventArgs : EventArgs
	{
		public SheetViewEventArgs(SheetView view, int row, int column, int rowCount, int columnCount)
		{
			View = view;
			Row = row;
			Column = column;
			RowCount = rowCount;
			ColumnCount = columnCount;
		}

		public SheetView View { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
		public int RowCount { get; private set; }
		public int ColumnCount { get; private set; }
	}

	/// <summary>What ClipboardPaste takes from the copied cells: All is values, formulas, cell types and sizes.</summary>
	public enum ClipboardPasteOptions
	{
		All
	}

	/// <summary>What one cell holds.</summary>
	[Serializable]
	internal sealed class CellData
	{
		public object Value;
		public Formula Formula;
		public GeneralCellType CellType;

		public CellData Copy()
		{
			return (CellData)MemberwiseClone();
		}

		public bool IsEmpty { get { return Value == null && Formula == null && CellType == null; } }
	}

	/// <summary>Sizes (and column labels) of copied whole rows or columns.</summary>
	[Serializable]
	public sealed class HeaderClipInfo
	{
		internal int[] Sizes;
		internal string[] Labels;
	}

	/// <summary>
	/// Copied cells, as ClipboardCopy puts them on the clipboard. Values and formulas travel with
	/// the data; the cell types stay in this process and come back when the copy is pasted here.
	/// </summary>
	[Serializable]
	public class CellInfoRange
	{
		private static CellInfoRange s_lastCopied;
		private readonly Guid m_id = Guid.NewGuid();
		internal readonly object[,] Values;
		internal readonly Formula[,] Formulas;
		[NonSerialized]
		internal GeneralCellType[,] CellTypes;

		internal CellInfoRange(int rowCount, int columnCount)
		{
			Values = new object[rowCount, columnCount];
			Formulas = new Formula[rowCount, columnCount];
			CellTypes = new GeneralCellType[rowCount, columnCount];
			s_lastCopied = this;
		}

		[OnDeserialized]
		private void Deserialized(StreamingContext context)
		{
			CellInfoRange last = s_lastCopied;
			CellTypes = last != null && last.m_id == m_id ? last.CellTypes : new GeneralCellType[RowCount, ColumnCount];
		}

		public int RowCount { get { return Values.GetLength(0); } }
		public int ColumnCount { get { return Values.GetLength(1); } }
		/// <summary>Set when whole rows were copied.</summary>
		public HeaderClipInfo RowHeader { get; internal set; }
		/// <summary>Set when whole columns were copied.</summary>
		public HeaderClipInfo ColumnHeader { get; internal set; }
	}

	/// <summary>Copied whole rows; the clipboard also carries them under this type's format.</summary>
	[Serializable]
	public class RowClipInfoRange : CellInfoRange
	{
		internal RowClipInfoRange(int rowCount, int columnCount) : base(rowCount, columnCount)
		{
		}
	}

	/// <summary>One cell of a sheet, or of its column header.</summary>
	public class Cell
	{
		private readonly SheetView m_sheet;
		private readonly int m_row, m_column;
		private readonly bool m_header;

		internal Cell(SheetView sheet, int row, int column, bool header)
		{
			m_sheet = sheet;
			m_row = row;
			m_column = column;
			m_header = header;
		}

		public object Value
		{
			get { return m_header ? m_sheet.GetHeaderValue(m_row, m_column) : m_sheet.GetValue(m_row, m_column); }
			set
			{
				if (m_header)
					m_sheet.SetHeaderValue(m_row, m_column, value);
				else
					m_sheet.SetValue(m_row, m_column, value);
			}
		}

		/// <summary>The text the cell shows, formatted by its cell type.</summary>
		public string Text
		{
			get { return m_header ? Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "" : m_sheet.GetText(m_row, m_column); }
		}

		public GeneralCellType CellType
		{
			get { return m_header ? null : m_sheet.GetCellType(m_row, m_column); }
			set
			{
				if (!m_header)
					m_sheet.SetCellType(m_row, m_column, value);
			}
		}
	}

	/// <summary>The cells of a sheet (or of its column header) by index or by address.</summary>
	public class Cells
	{
		private readonly SheetView m_sheet;
		private readonly bool m_header;

		internal Cells(SheetView sheet, bool header)
		{
			m_sheet = sheet;
			m_header = header;
		}

		public Cell this[int row, int column] { get { return new Cell(m_sheet, row, column, m_header); } }

		/// <summary>The cell at an address such as "B3" ("R3C2" in R1C1 style), or null when there is none.</summary>
		public Cell this[string address]
		{
			get
			{
				int row, column;
				if (m_header || address == null
					|| !Formula.TryParseAddress(address.Trim(), m_sheet.ReferenceStyle, 0, 0, out row, out column)
					|| row >= m_sheet.RowCount || column >= m_sheet.ColumnCount)
					return null;
				return new Cell(m_sheet, row, column, false);
			}
		}

		public Cell Get(int row, int column)
		{
			return this[row, column];
		}
	}

	public class Column
	{
		private readonly SheetView m_sheet;
		private readonly int m_index;

		internal Column(SheetView sheet, int index)
		{
			m_sheet = sheet;
			m_index = index;
		}

		/// <summary>The column's own header label; "" when none is set.</summary>
		public string Label
		{
			get { return m_sheet.GetColumnLabel(m_index); }
			set { m_sheet.SetColumnLabel(m_index, value); }
		}
	}

	public class Columns
	{
		private readonly SheetView m_sheet;

		internal Columns(SheetView sheet)
		{
			m_sheet = sheet;
		}

		public int Count { get { return m_sheet.ColumnCount; } }

		public Column Get(int index)
		{
			return new Column(m_sheet, index);
		}

		/// <summary>Inserts count empty columns before index, moving the later columns right.</summary>
		public void Add(int index, int count)
		{
			m_sheet.MoveColumns(index, count, true);
		}

		/// <summary>Removes count columns from index, moving the later columns left.</summary>
		public void Remove(int index, int count)
		{
			m_sheet.MoveColumns(index, count, false);
		}
	}

	public class Rows
	{
		private readonly SheetView m_sheet;

		internal Rows(SheetView sheet)
		{
			m_sheet = sheet;
		}

		public int Count { get { return m_sheet.RowCount; } }

		/// <summary>Inserts count empty rows before index, moving the later rows down.</summary>
		public void Add(int index, int count)
		{
			m_sheet.MoveRows(index, count, true);
		}

		/// <summary>Removes count rows from index, moving the later rows up.</summary>
		public void Remove(int index, int count)
		{
			m_sheet.MoveRows(index, count, false);
		}
	}

	/// <summary>A sheet's column header (named so as not to clash with the list view's ColumnHeader).</summary>
	public class SheetColumnHeader
	{
		private readonly SheetView m_sheet;

		internal SheetColumnHeader(SheetView sheet)
		{
			m_sheet = sheet;
		}

		public Cells Cells { get { return new Cells(m_sheet, true); } }
	}

	/// <summary>
	/// One sheet: cells stored sparsely by position; formulas recalculated when a cell they read
	/// changes, with CellChanged raised for the changed cell and for every recalculated one.
	/// </summary>
	[Serializable]
	public class SheetView : ISupportInitialize
	{
		internal const int DefaultRowHeight = 22;
		internal const int DefaultColumnWidth = 64;

		private int m_rowCount, m_columnCount, m_columnHeaderRowCount;
		private Dictionary<long, CellData> m_cells;
		private Dictionary<int, int> m_rowHeights, m_columnWidths;
		private Dictionary<int, string> m_columnLabels;
		private Dictionary<long, object> m_headerValues;
		private List<CellRange> m_selections;
		private int m_activeRow, m_activeColumn;
		private float m_zoomFactor;
		private string m_sheetName;
		private ReferenceStyle m_referenceStyle;
		[NonSerialized]
		private Dictionary<long, List<long>> m_dependents;
		[NonSerialized]
		private FpSpread m_owner;

		[field: NonSerialized]
		public event SheetViewEventHandler CellChanged;

		public SheetView()
		{
			Reset();
		}

		/// <summary>Puts the sheet back to a new empty one (500 rows, 26 columns).</summary>
		public void Reset()
		{
			m_rowCount = 500;
			m_columnCount = 26;
			m_columnHeaderRowCount = 1;
			m_cells = new Dictionary<long, CellData>();
			m_rowHeights = new Dictionary<int, int>();
			m_columnWidths = new Dictionary<int, int>();
			m_columnLabels = new Dictionary<int, string>();
			m_headerValues = new Dictionary<long, object>();
			m_selections = new List<CellRange>();
			m_activeRow = m_activeColumn = 0;
			m_zoomFactor = 1f;
			m_sheetName = "Sheet1";
			m_referenceStyle = ReferenceStyle.A1;
			m_dependents = null;
			Relayout();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal FpSpread Owner
		{
			get { return m_owner; }
			set { m_owner = value; }
		}

		#region Properties
		public string SheetName
		{
			get { return m_sheetName; }
			set { m_sheetName = value ?? ""; }
		}

		public ReferenceStyle ReferenceStyle
		{
			get { return m_referenceStyle; }
			set { m_referenceStyle = value; }
		}

		/// <summary>The scale the sheet is drawn at (1 = 100%).</summary>
		public float ZoomFactor
		{
			get { return m_zoomFactor; }
			set
			{
				if (value > 0 && value != m_zoomFactor)
				{
					m_zoomFactor = value;
					Relayout();
				}
			}
		}

		/// <summary>Rows beyond a smaller count are dropped; a larger count adds empty rows.</summary>
		public int RowCount
		{
			get { return m_rowCount; }
			set
			{
				value = Math.Max(0, value);
				if (value < m_rowCount)
					MoveRows(value, m_rowCount - value, false);
				else if (value > m_rowCount)
				{
					m_rowCount = value;
					Relayout();
				}
			}
		}

		/// <summary>Columns beyond a smaller count are dropped; a larger count adds empty columns.</summary>
		public int ColumnCount
		{
			get { return m_columnCount; }
			set
			{
				value = Math.Max(0, value);
				if (value < m_columnCount)
					MoveColumns(value, m_columnCount - value, false);
				else if (value > m_columnCount)
				{
					m_columnCount = value;
					Relayout();
				}
			}
		}

		public int ColumnHeaderRowCount
		{
			get { return m_columnHeaderRowCount; }
			set
			{
				m_columnHeaderRowCount = Math.Max(0, value);
				Relayout();
			}
		}

		public Rows Rows { get { return new Rows(this); } }
		public Columns Columns { get { return new Columns(this); } }
		public Cells Cells { get { return new Cells(this, false); } }
		public SheetColumnHeader ColumnHeader { get { return new SheetColumnHeader(this); } }
		public Cell ActiveCell { get { return new Cell(this, m_activeRow, m_activeColumn, false); } }
		#endregion

		#region Cells
		internal static long Key(int row, int column)
		{
			return ((long)row << 32) | (uint)column;
		}

		internal static int RowOf(long key)
		{
			return (int)(key >> 32);
		}

		internal static int ColumnOf(long key)
		{
			return (int)(key & 0xFFFFFFFFL);
		}

		private bool InSheet(int row, int column)
		{
			return row >= 0 && column >= 0 && row < m_rowCount && column < m_columnCount;
		}

		internal CellData Data(int row, int column)
		{
			CellData d;
			return m_cells.TryGetValue(Key(row, column), out d) ? d : null;
		}

		private CellData DataToWrite(int row, int column)
		{
			long key = Key(row, column);
			CellData d;
			if (!m_cells.TryGetValue(key, out d))
				m_cells[key] = d = new CellData();
			return d;
		}

		private void DropIfEmpty(int row, int column)
		{
			long key = Key(row, column);
			CellData d;
			if (m_cells.TryGetValue(key, out d) && d.IsEmpty)
				m_cells.Remove(key);
		}

		/// <summary>The cell's value (a formula's result; an error result as its text such as "#DIV/0!").</summary>
		public object GetValue(int row, int column)
		{
			CellData d = Data(row, column);
			if (d == null)
				return null;
			return d.Value is ErrorValue ? d.Value.ToString() : d.Value;
		}

		/// <summary>Stores a value (removing the cell's formula) and recalculates the formulas that read the cell.</summary>
		public void SetValue(int row, int column, object value)
		{
			if (!InSheet(row, column))
				return;
			CellData d = DataToWrite(row, column);
			if (d.Formula != null)
				m_dependents = null;
			d.Formula = null;
			d.Value = value;
			DropIfEmpty(row, column);
			CellWritten(row, column);
		}

		/// <summary>The formula text of the cell, "" when it has none.</summary>
		public string GetFormula(int row, int column)
		{
			CellData d = Data(row, column);
			return d == null || d.Formula == null ? "" : d.Formula.Text;
		}

		/// <summary>
		/// Sets (or with "" removes, clearing the value) the cell's formula, written in the sheet's
		/// ReferenceStyle, and computes it. A formula that does not parse throws FormatException and
		/// leaves the cell as it was.
		/// </summary>
		public void SetFormula(int row, int column, string value)
		{
			if (!InSheet(row, column))
				return;
			Formula f = string.IsNullOrEmpty(value) || value.Trim().Length == 0 ? null : Formula.Parse(value, row, column, m_referenceStyle);
			CellData d = DataToWrite(row, column);
			if (d.Formula != null || f != null)
				m_dependents = null;
			d.Formula = f;
			d.Value = f == null ? null : f.Evaluate(ReferencedValue);
			DropIfEmpty(row, column);
			CellWritten(row, column);
		}

		internal GeneralCellType GetCellType(int row, int column)
		{
			CellData d = Data(row, column);
			return d == null ? null : d.CellType;
		}

		internal void SetCellType(int row, int column, GeneralCellType cellType)
		{
			if (!InSheet(row, column))
				return;
			DataToWrite(row, column).CellType = cellType;
			DropIfEmpty(row, column);
			Repaint();
		}

		/// <summary>The text the cell shows.</summary>
		internal string GetText(int row, int column)
		{
			CellData d = Data(row, column);
			if (d == null || d.Value == null)
				return "";
			if (d.Value is ErrorValue)
				return d.Value.ToString();
			if (d.CellType != null)
				return d.CellType.Format(d.Value);
			return d.Value is double ? Formula.ToText(d.Value) : Convert.ToString(d.Value, CultureInfo.CurrentCulture);
		}

		private void CellWritten(int row, int column)
		{
			RaiseCellChanged(row, column, 1, 1);
			RecalculateDependents(Key(row, column));
			Repaint();
		}

		private void RaiseCellChanged(int row, int column, int rowCount, int columnCount)
		{
			SheetViewEventHandler handler = CellChanged;
			if (handler != null)
				handler(this, new SheetViewEventArgs(this, row, column, rowCount, columnCount));
		}
		#endregion

		#region Recalculation
		private object ReferencedValue(int row, int column)
		{
			if (!InSheet(row, column))
				return ErrorValue.Reference;
			CellData d = Data(row, column);
			return d == null ? null : d.Value;
		}

		private Dictionary<long, List<long>> Dependents()
		{
			if (m_dependents == null)
			{
				m_dependents = new Dictionary<long, List<long>>();
				foreach (KeyValuePair<long, CellData> kv in m_cells)
				{
					if (kv.Value.Formula == null)
						continue;
					foreach (KeyValuePair<int, int> rc in kv.Value.Formula.References())
					{
						long k = Key(rc.Key, rc.Value);
						List<long> list;
						if (!m_dependents.TryGetValue(k, out list))
							m_dependents[k] = list = new List<long>();
						list.Add(kv.Key);
					}
				}
			}
			return m_dependents;
		}

		/// <summary>Recomputes the formulas that read the cell, directly or through other formulas.</summary>
		private void RecalculateDependents(long changed)
		{
			Dictionary<long, List<long>> dependents = Dependents();
			List<long> order = new List<long>();
			HashSet<long> seen = new HashSet<long>();
			seen.Add(changed);
			Queue<long> queue = new Queue<long>();
			queue.Enqueue(changed);
			while (queue.Count > 0)
			{
				List<long> list;
				if (!dependents.TryGetValue(queue.Dequeue(), out list))
					continue;
				foreach (long k in list)
					if (seen.Add(k))
					{
						order.Add(k);
						queue.Enqueue(k);
					}
			}
			Recalculate(order);
		}

		/// <summary>Recomputes every formula (after cells have moved or been pasted).</summary>
		private void RecalculateAll()
		{
			m_dependents = null;
			List<long> order = new List<long>();
			foreach (KeyValuePair<long, CellData> kv in m_cells)
				if (kv.Value.Formula != null)
					order.Add(kv.Key);
			Recalculate(order);
		}

		/// <summary>
		/// Computes the given formula cells, each after the given cells it reads (a circular reference
		/// reads the value from before), then raises CellChanged for each.
		/// </summary>
		private void Recalculate(List<long> cells)
		{
			if (cells.Count == 0)
				return;
			HashSet<long> pending = new HashSet<long>(cells);
			HashSet<long> computing = new HashSet<long>();
			Action<long> compute = null;
			Func<int, int, object> read = (r, c) =>
			{
				long k = Key(r, c);
				if (pending.Contains(k) && !computing.Contains(k))
					compute(k);
				return ReferencedValue(r, c);
			};
			compute = k =>
			{
				CellData d;
				computing.Add(k);
				if (m_cells.TryGetValue(k, out d) && d.Formula != null)
					d.Value = d.Formula.Evaluate(read);
				computing.Remove(k);
				pending.Remove(k);
			};
			foreach (long k in cells)
				if (pending.Contains(k))
					compute(k);
			foreach (long k in cells)
				RaiseCellChanged(RowOf(k), ColumnOf(k), 1, 1);
		}
		#endregion

		#region Rows and columns
		public int GetRowHeight(int row)
		{
			int h;
			return m_rowHeights.TryGetValue(row, out h) ? h : DefaultRowHeight;
		}

		public void SetRowHeight(int row, int height)
		{
			m_rowHeights[row] = Math.Max(0, height);
			Relayout();
		}

		public int GetColumnWidth(int column)
		{
			int w;
			return m_columnWidths.TryGetValue(column, out w) ? w : DefaultColumnWidth;
		}

		public void SetColumnWidth(int column, int width)
		{
			m_columnWidths[column] = Math.Max(0, width);
			Relayout();
		}

		internal string GetColumnLabel(int column)
		{
			string s;
			return m_columnLabels.TryGetValue(column, out s) ? s : "";
		}

		internal void SetColumnLabel(int column, string label)
		{
			if (string.IsNullOrEmpty(label))
				m_columnLabels.Remove(column);
			else
				m_columnLabels[column] = label;
			Repaint();
		}

		/// <summary>
		/// A column header cell's value. Unset cells of the first header row give the column's Label,
		/// or its letters ("A", "B", ...) when it has none.
		/// </summary>
		internal object GetHeaderValue(int headerRow, int column)
		{
			object v;
			if (m_headerValues.TryGetValue(Key(headerRow, column), out v))
				return v;
			if (headerRow != 0)
				return null;
			string label = GetColumnLabel(column);
			return label.Length > 0 ? label : ColumnLetters(column);
		}

		internal void SetHeaderValue(int headerRow, int column, object value)
		{
			if (value == null)
				m_headerValues.Remove(Key(headerRow, column));
			else
				m_headerValues[Key(headerRow, column)] = value;
			Repaint();
		}

		internal static string ColumnLetters(int column)
		{
			string s = "";
			for (int n = column + 1; n > 0; n = (n - 1) / 26)
				s = (char)('A' + (n - 1) % 26) + s;
			return s;
		}

		public void RemoveRows(int row, int count)
		{
			MoveRows(row, count, false);
		}

		/// <summary>Inserts (or removes) count rows at index; the cells, heights and selections below move with them.</summary>
		internal void MoveRows(int index, int count, bool insert)
		{
			if (index < 0 || count <= 0 || index > m_rowCount)
				return;
			if (!insert)
				count = Math.Min(count, m_rowCount - index);
			if (m_owner != null)
				m_owner.StopCellEditing();
			m_cells = MoveKeys(m_cells, index, count, insert, true);
			m_rowHeights = MoveIndexes(m_rowHeights, index, count, insert);
			m_rowCount += insert ? count : -count;
			m_activeRow = Math.Max(0, Math.Min(m_activeRow, m_rowCount - 1));
			m_selections.RemoveAll(s => s.Row >= m_rowCount);
			RecalculateAll();
			Relayout();
		}

		/// <summary>Inserts (or removes) count columns at index; cells, widths, labels and header cells move with them.</summary>
		internal void MoveColumns(int index, int count, bool insert)
		{
			if (index < 0 || count <= 0 || index > m_columnCount)
				return;
			if (!insert)
				count = Math.Min(count, m_columnCount - index);
			if (m_owner != null)
				m_owner.StopCellEditing();
			m_cells = MoveKeys(m_cells, index, count, insert, false);
			m_headerValues = MoveKeys(m_headerValues, index, count, insert, false);
			m_columnWidths = MoveIndexes(m_columnWidths, index, count, insert);
			m_columnLabels = MoveIndexes(m_columnLabels, index, count, insert);
			m_columnCount += insert ? count : -count;
			m_activeColumn = Math.Max(0, Math.Min(m_activeColumn, m_columnCount - 1));
			m_selections.RemoveAll(s => s.Column >= m_columnCount);
			RecalculateAll();
			Relayout();
		}

		private static int Moved(int i, int index, int count, bool insert)
		{
			if (i < index)
				return i;
			if (insert)
				return i + count;
			return i < index + count ? -1 : i - count;
		}

		private static Dictionary<long, T> MoveKeys<T>(Dictionary<long, T> source, int index, int count, bool insert, bool rows)
		{
			Dictionary<long, T> result = new Dictionary<long, T>(source.Count);
			foreach (KeyValuePair<long, T> kv in source)
			{
				int r = RowOf(kv.Key), c = ColumnOf(kv.Key);
				if (rows)
					r = Moved(r, index, count, insert);
				else
					c = Moved(c, index, count, insert);
				if (r >= 0 && c >= 0)
					result[Key(r, c)] = kv.Value;
			}
			return result;
		}

		private static Dictionary<int, T> MoveIndexes<T>(Dictionary<int, T> source, int index, int count, bool insert)
		{
			Dictionary<int, T> result = new Dictionary<int, T>(source.Count);
			foreach (KeyValuePair<int, T> kv in source)
			{
				int i = Moved(kv.Key, index, count, insert);
				if (i >= 0)
					result[i] = kv.Value;
			}
			return result;
		}

		/// <summary>The width (at 100%) the column's widest text needs, header texts included unless ignoreHeaders.</summary>
		public float GetPreferredColumnWidth(int column, bool ignoreHeaders, bool ignoreSpans)
		{
			System.Drawing.Font font = m_owner != null ? m_owner.Font : Control.DefaultFont;
			int width = 0;
			foreach (KeyValuePair<long, CellData> kv in m_cells)
			{
				if (ColumnOf(kv.Key) != column || RowOf(kv.Key) >= m_rowCount)
					continue;
				if (kv.Value.Value is bool)
					width = Math.Max(width, 16);
				else
					width = Math.Max(width, TextRenderer.MeasureText(GetText(RowOf(kv.Key), column), font).Width);
			}
			if (!ignoreHeaders)
				for (int r = 0; r < m_columnHeaderRowCount; r++)
					width = Math.Max(width, TextRenderer.MeasureText(Convert.ToString(GetHeaderValue(r, column)) ?? "", font).Width);
			return width + 6;
		}
		#endregion

		#region Selections and active cell
		public int ActiveRowIndex
		{
			get { return m_activeRow; }
			set { SetActiveCell(value, m_activeColumn); }
		}

		public int ActiveColumnIndex
		{
			get { return m_activeColumn; }
			set { SetActiveCell(m_activeRow, value); }
		}

		/// <summary>Moves the active cell there; the selections are dropped.</summary>
		public void SetActiveCell(int row, int column)
		{
			m_activeRow = row;
			m_activeColumn = column;
			m_selections.Clear();
			Repaint();
		}

		/// <summary>The index-th selected range, or null when there is none.</summary>
		public CellRange GetSelection(int index)
		{
			return index >= 0 && index < m_selections.Count ? m_selections[index] : null;
		}

		public CellRange[] GetSelections()
		{
			return m_selections.ToArray();
		}

		/// <summary>Adds a selected range; -1 for row (and row count) selects whole columns, for column whole rows.</summary>
		public void AddSelection(int row, int column, int rowCount, int columnCount)
		{
			CellRange range = new CellRange(row, column, rowCount, columnCount);
			m_selections.Add(range);
			if (m_owner != null)
				m_owner.SheetSelectionChanged(this, range);
		}

		public void ClearSelection()
		{
			m_selections.Clear();
			Repaint();
		}

		/// <summary>Selection made in the control: moves the active cell and selects range, keeping the other selections when append.</summary>
		internal void Select(int activeRow, int activeColumn, CellRange range, bool append)
		{
			m_activeRow = activeRow;
			m_activeColumn = activeColumn;
			if (!append)
				m_selections.Clear();
			m_selections.Add(range);
		}

		/// <summary>Replaces the last selection (while it is dragged larger).</summary>
		internal void ExtendSelection(CellRange range)
		{
			if (m_selections.Count > 0)
				m_selections[m_selections.Count - 1] = range;
			else
				m_selections.Add(range);
		}

		internal bool IsSelected(int row, int column)
		{
			foreach (CellRange r in m_selections)
				if (r.Contains(row, column))
					return true;
			return false;
		}
		#endregion

		#region Clipboard
		private void Expand(CellRange range, out int row, out int column, out int rowCount, out int columnCount)
		{
			row = range.Row < 0 ? 0 : range.Row;
			rowCount = range.Row < 0 || range.RowCount < 0 ? m_rowCount - row : Math.Min(range.RowCount, m_rowCount - row);
			column = range.Column < 0 ? 0 : range.Column;
			columnCount = range.Column < 0 || range.ColumnCount < 0 ? m_columnCount - column : Math.Min(range.ColumnCount, m_columnCount - column);
		}

		/// <summary>Copies the first selection (or the active cell).</summary>
		public void ClipboardCopy()
		{
			ClipboardCopy(GetSelection(0) ?? new CellRange(m_activeRow, m_activeColumn, 1, 1));
		}

		/// <summary>
		/// Puts the cells of the range on the clipboard as a CellInfoRange (and as tab-separated
		/// text). Whole rows (column -1, or every column while whole rows are selected) also carry
		/// their heights and go under the RowClipInfoRange format too; whole columns carry widths and labels.
		/// </summary>
		public void ClipboardCopy(CellRange range)
		{
			int row, column, rowCount, columnCount;
			Expand(range, out row, out column, out rowCount, out columnCount);
			if (rowCount <= 0 || columnCount <= 0)
				return;
			CellRange selection = GetSelection(0);
			bool wholeRows = range.Column < 0 || (column == 0 && columnCount == m_columnCount && selection != null && selection.Column < 0);
			bool wholeColumns = range.Row < 0 || (row == 0 && rowCount == m_rowCount && selection != null && selection.Row < 0);
			CellInfoRange info = wholeRows ? new RowClipInfoRange(rowCount, columnCount) : new CellInfoRange(rowCount, columnCount);
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					CellData d = Data(row + i, column + j);
					if (d != null)
					{
						info.Values[i, j] = d.Value;
						info.Formulas[i, j] = d.Formula;
						info.CellTypes[i, j] = d.CellType;
					}
					text.Append(j > 0 ? "\t" : "").Append(GetText(row + i, column + j));
				}
				text.Append("\r\n");
			}
			if (wholeRows)
			{
				info.RowHeader = new HeaderClipInfo { Sizes = new int[rowCount] };
				for (int i = 0; i < rowCount; i++)
					info.RowHeader.Sizes[i] = GetRowHeight(row + i);
			}
			if (wholeColumns)
			{
				info.ColumnHeader = new HeaderClipInfo { Sizes = new int[columnCount], Labels = new string[columnCount] };
				for (int j = 0; j < columnCount; j++)
				{
					info.ColumnHeader.Sizes[j] = GetColumnWidth(column + j);
					info.ColumnHeader.Labels[j] = GetColumnLabel(column + j);
				}
			}
			DataObject data = new DataObject();
			data.SetData(typeof(CellInfoRange), info);
			if (wholeRows)
				data.SetData(typeof(RowClipInfoRange), info);
			data.SetData(DataFormats.UnicodeText, text.ToString());
			Clipboard.SetDataObject(data);
		}

		/// <summary>
		/// Pastes the CellInfoRange of the data object with its top-left cell at the range's top-left
		/// (-1 meaning the first row or column); cells falling outside the sheet are dropped.
		/// </summary>
		public void ClipboardPaste(ClipboardPasteOptions options, IDataObject data, CellRange range)
		{
			CellInfoRange info = data == null ? null : data.GetData(typeof(CellInfoRange)) as CellInfoRange;
			if (info == null || range == null)
				return;
			if (m_owner != null)
				m_owner.StopCellEditing();
			int row, column, rowCount, columnCount;
			Expand(range, out row, out column, out rowCount, out columnCount);
			rowCount = Math.Min(info.RowCount, m_rowCount - row);
			columnCount = Math.Min(info.ColumnCount, m_columnCount - column);
			for (int i = 0; i < rowCount; i++)
			{
				for (int j = 0; j < columnCount; j++)
				{
					CellData d = DataToWrite(row + i, column + j);
					d.Value = info.Values[i, j];
					d.Formula = info.Formulas[i, j];
					d.CellType = info.CellTypes[i, j];
					DropIfEmpty(row + i, column + j);
				}
			}
			if (info.RowHeader != null)
				for (int i = 0; i < rowCount; i++)
					m_rowHeights[row + i] = info.RowHeader.Sizes[i];
			if (info.ColumnHeader != null)
				for (int j = 0; j < columnCount; j++)
				{
					m_columnWidths[column + j] = info.ColumnHeader.Sizes[j];
					SetColumnLabel(column + j, info.ColumnHeader.Labels[j]);
				}
			if (rowCount > 0 && columnCount > 0)
				RaiseCellChanged(row, column, rowCount, columnCount);
			RecalculateAll();
			Relayout();
		}
		#endregion

		/// <summary>A deep copy of the sheet (cells, cell types, sizes, labels, selections), without event handlers or owner.</summary>
		public SheetView Clone()
		{
			SheetView copy = (SheetView)MemberwiseClone();
			copy.CellChanged = null;
			copy.m_owner = null;
			copy.m_dependents = null;
			Dictionary<GeneralCellType, GeneralCellType> types = new Dictionary<GeneralCellType, GeneralCellType>();
			copy.m_cells = new Dictionary<long, CellData>(m_cells.Count);
			foreach (KeyValuePair<long, CellData> kv in m_cells)
			{
				CellData d = kv.Value.Copy();
				if (d.CellType != null)
				{
					GeneralCellType t;
					if (!types.TryGetValue(d.CellType, out t))
						types[d.CellType] = t = d.CellType.CloneType();
					d.CellType = t;
				}
				copy.m_cells[kv.Key] = d;
			}
			copy.m_rowHeights = new Dictionary<int, int>(m_rowHeights);
			copy.m_columnWidths = new Dictionary<int, int>(m_columnWidths);
			copy.m_columnLabels = new Dictionary<int, string>(m_columnLabels);
			copy.m_headerValues = new Dictionary<long, object>(m_headerValues);
			copy.m_selections = new List<CellRange>(m_selections);
			return copy;
		}

		private void Repaint()
		{
			if (m_owner != null)
				m_owner.SheetChanged(this, false);
		}

		private void Relayout()
		{
			if (m_owner != null)
				m_owner.SheetChanged(this, true);
		}
	}
}
