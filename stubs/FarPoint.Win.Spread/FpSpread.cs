// Stand-in for FarPoint Spread for Windows Forms: FpSpread, the owner-drawn spreadsheet control. It
// draws the active sheet with its column and row headers scaled by the sheet's ZoomFactor, selects
// cells, rows and columns with the mouse and arrow keys, resizes columns and rows by their header
// borders, scrolls, and edits a cell through its cell type's editor control. Written from the
// program's callers only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FarPoint.Win.Spread.CellType;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	/// <summary>The sheets of a spread.</summary>
	public class SheetViewCollection
	{
		private readonly FpSpread m_owner;
		private readonly List<SheetView> m_sheets = new List<SheetView>();

		internal SheetViewCollection(FpSpread owner)
		{
			m_owner = owner;
		}

		public int Count { get { return m_sheets.Count; } }

		public SheetView this[int index] { get { return m_sheets[index]; } }

		public void Add(SheetView sheet)
		{
			if (sheet == null)
				throw new ArgumentNullException("sheet");
			sheet.Owner = m_owner;
			m_sheets.Add(sheet);
			m_owner.SheetsChanged();
		}

		public void Add(object sheet)
		{
			Add((SheetView)sheet);
		}

		public void AddRange(SheetView[] sheets)
		{
			foreach (SheetView sheet in sheets)
				Add(sheet);
		}

		public void Clear()
		{
			m_owner.StopCellEditing();
			foreach (SheetView sheet in m_sheets)
				if (sheet.Owner == m_owner)
					sheet.Owner = null;
			m_sheets.Clear();
			m_owner.SheetsChanged();
		}
	}

	public class FpSpread : Control, ISupportInitialize
	{
		private enum DragMode { None, Cells, Rows, Columns, ColumnWidth, RowHeight }

		private static readonly Color s_gridColor = Color.FromArgb(208, 215, 229);
		private static readonly Color s_selectionColor = Color.FromArgb(204, 224, 250);
		private static readonly Color s_headerSelectionColor = Color.FromArgb(255, 213, 141);

		private readonly SheetViewCollection m_sheets;
		private readonly HScrollBar m_hScroll = new HScrollBar();
		private readonly VScrollBar m_vScroll = new VScrollBar();
		private readonly GeneralCellType m_defaultCellType = new GeneralCellType();
		private int m_topRow, m_leftColumn;
		private bool m_updatingScrollBars;
		private Cursor m_normalCursor;
		private BorderStyle m_borderStyle = BorderStyle.FixedSingle;
		private Font m_zoomFont, m_zoomFontSource;
		private float m_zoomFontFactor;

		private Control m_editor;
		private int m_editRow, m_editColumn;
		private string m_editStartText;
		private bool m_editClosing;

		private DragMode m_drag;
		private int m_anchorRow, m_anchorColumn, m_leadRow, m_leadColumn;
		private int m_sizeIndex, m_sizeStartPosition, m_sizeStartValue;

		public event EventHandler EditModeOn;
		public event EventHandler EditModeOff;
		public event EditorNotifyEventHandler EditChange;
		public event ChangeEventHandler Change;
		public event SelectionChangedEventHandler SelectionChanged;
		public event CellClickEventHandler CellClick;
		public event CellClickEventHandler CellDoubleClick;
		public event UserZoomingEventHandler UserZooming;
		public event ColumnWidthChangingEventHandler ColumnWidthChanging;
		public event ColumnWidthChangedEventHandler ColumnWidthChanged;
		public event RowHeightChangingEventHandler RowHeightChanging;
		public event RowHeightChangedEventHandler RowHeightChanged;

		public FpSpread()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			m_sheets = new SheetViewCollection(this);
			m_hScroll.TabStop = m_vScroll.TabStop = false;
			m_hScroll.Height = SystemInformation.HorizontalScrollBarHeight;
			m_vScroll.Width = SystemInformation.VerticalScrollBarWidth;
			m_hScroll.ValueChanged += delegate { Scrolled(); };
			m_vScroll.ValueChanged += delegate { Scrolled(); };
			Controls.Add(m_hScroll);
			Controls.Add(m_vScroll);
			BackColor = SystemColors.ControlDark;
		}

		#region Properties
		public SheetViewCollection Sheets { get { return m_sheets; } }

		/// <summary>The first sheet (the one shown), or null when there is none.</summary>
		public SheetView ActiveSheet
		{
			// In this stub this is always sheet 0 and cannot be set; in Spread, ActiveSheet is
			// settable and follows ActiveSheetIndex.
			get { return m_sheets.Count > 0 ? m_sheets[0] : null; }
		}

		/// <summary>True while a cell is being edited; false ends the edit, keeping the text.</summary>
		[Browsable(false)]
		public bool EditMode
		{
			get { return m_editor != null; }
			set
			{
				if (value)
					BeginEdit(null, false);
				else
					EndEdit(true, true);
			}
		}

		public BorderStyle BorderStyle
		{
			get { return m_borderStyle; }
			set
			{
				m_borderStyle = value;
				Invalidate();
			}
		}

		/// <summary>Whether Ctrl and the wheel zoom the sheet (raising UserZooming).</summary>
		public bool AllowUserZoom { get; set; }
		/// <summary>Kept for the callers; this stand-in has no undo of its own.</summary>
		public bool AllowUndo { get; set; }
		/// <summary>Kept for the callers; this stand-in shows no sheet tabs.</summary>
		public TabStripPolicy TabStripPolicy { get; set; }
		/// <summary>Kept for the callers; this stand-in has no split boxes.</summary>
		public SplitBoxPolicy ColumnSplitBoxPolicy { get; set; }
		/// <summary>Kept for the callers; this stand-in has no split boxes.</summary>
		public SplitBoxPolicy RowSplitBoxPolicy { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>Removes the sheets and puts the view back to its start.</summary>
		public void ResetControl()
		{
			EndEdit(false, false);
			m_sheets.Clear();
			m_normalCursor = null;
			Cursor = Cursors.Default;
		}

		/// <summary>Sets the pointer shown over the cells (null: the default one).</summary>
		public void SetCursor(CursorType type, Cursor cursor)
		{
			// The CursorType argument is ignored here, and the cursor is used over the cells;
			// Spread keeps a separate cursor for each CursorType.
			m_normalCursor = cursor;
			Cursor = cursor ?? Cursors.Default;
		}
		#endregion

		#region Geometry
		private float Zoom { get { return ActiveSheet == null ? 1f : ActiveSheet.ZoomFactor; } }

		private int Scaled(int size)
		{
			return (int)Math.Round(size * Zoom);
		}

		private int RowHeaderWidth
		{
			get { return ActiveSheet == null ? 0 : Scaled(Math.Max(3, ActiveSheet.RowCount.ToString().Length) * 8 + 16); }
		}

		private int HeaderRowHeight { get { return Scaled(SheetView.DefaultRowHeight); } }

		private int ColumnHeaderHeight { get { return ActiveSheet == null ? 0 : HeaderRowHeight * ActiveSheet.ColumnHeaderRowCount; } }

		private int ColumnWidthShown(int column)
		{
			return Scaled(ActiveSheet.GetColumnWidth(column));
		}

		private int RowHeightShown(int row)
		{
			return Scaled(ActiveSheet.GetRowHeight(row));
		}

		private int CellsRight { get { return ClientSize.Width - m_vScroll.Width; } }
		private int CellsBottom { get { return ClientSize.Height - m_hScroll.Height; } }

		private int ColumnX(int column)
		{
			int x = RowHeaderWidth;
			for (int c = m_leftColumn; c < column; c++)
				x += ColumnWidthShown(c);
			for (int c = column; c < m_leftColumn; c++)
				x -= ColumnWidthShown(c);
			return x;
		}

		private int RowY(int row)
		{
			int y = ColumnHeaderHeight;
			for (int r = m_topRow; r < row; r++)
				y += RowHeightShown(r);
			for (int r = row; r < m_topRow; r++)
				y -= RowHeightShown(r);
			return y;
		}

		private Rectangle CellRectangle(int row, int column)
		{
			return new Rectangle(ColumnX(column), RowY(row), ColumnWidthShown(column), RowHeightShown(row));
		}

		private int ColumnAt(int x)
		{
			if (ActiveSheet == null || x < RowHeaderWidth)
				return -1;
			int left = RowHeaderWidth;
			for (int c = m_leftColumn; c < ActiveSheet.ColumnCount && left < CellsRight; c++)
			{
				left += ColumnWidthShown(c);
				if (x < left)
					return c;
			}
			return -1;
		}

		private int RowAt(int y)
		{
			if (ActiveSheet == null || y < ColumnHeaderHeight)
				return -1;
			int top = ColumnHeaderHeight;
			for (int r = m_topRow; r < ActiveSheet.RowCount && top < CellsBottom; r++)
			{
				top += RowHeightShown(r);
				if (y < top)
					return r;
			}
			return -1;
		}

		/// <summary>The column whose right border (in the column header) is at x, or -1.</summary>
		private int ColumnBorderAt(int x, int y)
		{
			if (ActiveSheet == null || y < 0 || y >= ColumnHeaderHeight)
				return -1;
			int right = RowHeaderWidth;
			for (int c = m_leftColumn; c < ActiveSheet.ColumnCount && right < CellsRight; c++)
			{
				right += ColumnWidthShown(c);
				if (Math.Abs(x - right) <= 3)
					return c;
			}
			return -1;
		}

		/// <summary>The row whose bottom border (in the row header) is at y, or -1.</summary>
		private int RowBorderAt(int x, int y)
		{
			if (ActiveSheet == null || x < 0 || x >= RowHeaderWidth)
				return -1;
			int bottom = ColumnHeaderHeight;
			for (int r = m_topRow; r < ActiveSheet.RowCount && bottom < CellsBottom; r++)
			{
				bottom += RowHeightShown(r);
				if (Math.Abs(y - bottom) <= 3)
					return r;
			}
			return -1;
		}

		/// <summary>
		/// The cell at a point: (row, column, 1, 1) on a cell; on the column header the row is -1, on
		/// the row header the column is -1 (beyond the last row or column too), with the count -1 as well.
		/// </summary>
		public CellRange GetCellFromPixel(int rowViewportIndex, int columnViewportIndex, int x, int y)
		{
			// Both viewport indexes are ignored here because this stub has one viewport only;
			// Spread can split the view into several viewports, and these arguments pick one of
			// them.
			int row = RowAt(y);
			int column = ColumnAt(x);
			return new CellRange(row, column, row < 0 ? -1 : 1, column < 0 ? -1 : 1);
		}

		/// <summary>The column header strip, right of the row header.</summary>
		public Rectangle GetColumnHeaderRectangle(int columnViewportIndex)
		{
			// The viewport index is ignored here, as in GetCellFromPixel, so the strip is always
			// that of the single view.
			return new Rectangle(RowHeaderWidth, 0, Math.Max(0, CellsRight - RowHeaderWidth), ColumnHeaderHeight);
		}

		/// <summary>The row header strip, below the column header.</summary>
		public Rectangle GetRowHeaderRectangle(int rowViewportIndex)
		{
			return new Rectangle(0, ColumnHeaderHeight, RowHeaderWidth, Math.Max(0, CellsBottom - ColumnHeaderHeight));
		}
		#endregion

		#region Scrolling
		/// <summary>The first index that shows index at the start (0), centre (1) or end (2) of a strip of the given length.</summary>
		private static int FirstShowing(int index, int position, int length, Func<int, int> size)
		{
			if (position == 0)
				return index;
			int room = (length - size(index)) / (position == 1 ? 2 : 1);
			int first = index;
			while (first > 0 && size(first - 1) <= room)
			{
				room -= size(first - 1);
				first--;
			}
			return first;
		}

		/// <summary>How many of the last items fit in the length (at least 1).</summary>
		private static int FittingAtEnd(int count, int length, Func<int, int> size)
		{
			int n = 0;
			for (int i = count - 1, total = 0; i >= 0; i--, n++)
			{
				total += size(i);
				if (total > length)
					break;
			}
			return Math.Max(1, n);
		}

		private void UpdateScrollBars()
		{
			SheetView sheet = ActiveSheet;
			int rows = sheet == null ? 0 : sheet.RowCount;
			int columns = sheet == null ? 0 : sheet.ColumnCount;
			int fitRows = sheet == null ? 1 : FittingAtEnd(rows, CellsBottom - ColumnHeaderHeight, RowHeightShown);
			int fitColumns = sheet == null ? 1 : FittingAtEnd(columns, CellsRight - RowHeaderWidth, ColumnWidthShown);
			m_topRow = Math.Max(0, Math.Min(m_topRow, rows - fitRows));
			m_leftColumn = Math.Max(0, Math.Min(m_leftColumn, columns - fitColumns));
			m_updatingScrollBars = true;
			SetScrollBar(m_vScroll, rows, fitRows, m_topRow);
			SetScrollBar(m_hScroll, columns, fitColumns, m_leftColumn);
			m_updatingScrollBars = false;
		}

		private static void SetScrollBar(ScrollBar bar, int count, int page, int value)
		{
			bar.Minimum = 0;
			bar.Maximum = Math.Max(0, count - 1);
			bar.LargeChange = page;
			bar.SmallChange = 1;
			bar.Value = Math.Min(value, bar.Maximum);
			bar.Enabled = count > page;
		}

		private void Scrolled()
		{
			if (m_updatingScrollBars)
				return;
			EndEdit(true, true);
			m_topRow = m_vScroll.Value;
			m_leftColumn = m_hScroll.Value;
			Invalidate();
		}

		private void ScrollTo(int topRow, int leftColumn)
		{
			m_topRow = topRow;
			m_leftColumn = leftColumn;
			UpdateScrollBars();
			Invalidate();
		}

		/// <summary>Scrolls the least needed to show the cell whole.</summary>
		private void ScrollIntoView(int row, int column)
		{
			int top = m_topRow, left = m_leftColumn;
			if (row < m_topRow || RowY(row) + RowHeightShown(row) > CellsBottom)
				top = FirstShowing(row, row < m_topRow ? 0 : 2, CellsBottom - ColumnHeaderHeight, RowHeightShown);
			if (column < m_leftColumn || ColumnX(column) + ColumnWidthShown(column) > CellsRight)
				left = FirstShowing(column, column < m_leftColumn ? 0 : 2, CellsRight - RowHeaderWidth, ColumnWidthShown);
			if (top != m_topRow || left != m_leftColumn)
				ScrollTo(top, left);
		}

		/// <summary>Scrolls so the active cell sits at the given place of the view.</summary>
		public void ShowActiveCell(VerticalPosition verticalPosition, HorizontalPosition horizontalPosition)
		{
			SheetView sheet = ActiveSheet;
			if (sheet == null || sheet.RowCount == 0 || sheet.ColumnCount == 0)
				return;
			int row = Math.Max(0, Math.Min(sheet.ActiveRowIndex, sheet.RowCount - 1));
			int column = Math.Max(0, Math.Min(sheet.ActiveColumnIndex, sheet.ColumnCount - 1));
			ScrollTo(FirstShowing(row, (int)verticalPosition, CellsBottom - ColumnHeaderHeight, RowHeightShown),
				FirstShowing(column, (int)horizontalPosition, CellsRight - RowHeaderWidth, ColumnWidthShown));
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			int width = SystemInformation.VerticalScrollBarWidth, height = SystemInformation.HorizontalScrollBarHeight;
			m_vScroll.SetBounds(ClientSize.Width - width, 0, width, Math.Max(0, ClientSize.Height - height));
			m_hScroll.SetBounds(0, ClientSize.Height - height, Math.Max(0, ClientSize.Width - width), height);
			UpdateScrollBars();
		}

		/// <summary>Called by a sheet when its cells (or, with layout, its sizes or counts) changed.</summary>
		internal void SheetChanged(SheetView sheet, bool layout)
		{
			if (sheet != ActiveSheet)
				return;
			if (layout)
			{
				if (m_editor != null)
					m_editor.Bounds = EditorBounds(m_editRow, m_editColumn);
				UpdateScrollBars();
			}
			Invalidate();
		}

		internal void SheetsChanged()
		{
			EndEdit(false, false);
			m_topRow = m_leftColumn = 0;
			UpdateScrollBars();
			Invalidate();
		}

		internal void SheetSelectionChanged(SheetView sheet, CellRange range)
		{
			if (sheet != ActiveSheet)
				return;
			Invalidate();
			SelectionChangedEventHandler handler = SelectionChanged;
			if (handler != null)
				handler(this, new SelectionChangedEventArgs(sheet, range));
		}
		#endregion

		#region Painting
		private Font ZoomFont()
		{
			if (m_zoomFont == null || m_zoomFontSource != Font || m_zoomFontFactor != Zoom)
			{
				if (m_zoomFont != null)
					m_zoomFont.Dispose();
				m_zoomFontSource = Font;
				m_zoomFontFactor = Zoom;
				m_zoomFont = new Font(Font.FontFamily, Math.Max(1f, Font.Size * Zoom), Font.Style, Font.Unit);
			}
			return m_zoomFont;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			SheetView sheet = ActiveSheet;
			if (sheet != null)
				PaintSheet(g, sheet, ZoomFont());
			if (m_borderStyle != BorderStyle.None)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			base.OnPaint(e);
		}

		private void PaintSheet(Graphics g, SheetView sheet, Font font)
		{
			int rowHeader = RowHeaderWidth, columnHeader = ColumnHeaderHeight, headerRow = HeaderRowHeight;
			List<int> rows = new List<int>(), columns = new List<int>();
			for (int r = m_topRow, y = columnHeader; r < sheet.RowCount && y < CellsBottom; y += RowHeightShown(r++))
				rows.Add(r);
			for (int c = m_leftColumn, x = rowHeader; c < sheet.ColumnCount && x < CellsRight; x += ColumnWidthShown(c++))
				columns.Add(c);

			using (Pen grid = new Pen(s_gridColor))
			using (SolidBrush selection = new SolidBrush(s_selectionColor))
			using (SolidBrush headerSelection = new SolidBrush(s_headerSelectionColor))
			{
				int top = columnHeader;
				foreach (int r in rows)
				{
					int height = RowHeightShown(r), left = rowHeader;
					foreach (int c in columns)
					{
						Rectangle cell = new Rectangle(left, top, ColumnWidthShown(c), height);
						g.FillRectangle(sheet.IsSelected(r, c) ? selection : SystemBrushes.Window, cell);
						PaintCellContent(g, sheet, r, c, cell, font);
						g.DrawLine(grid, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
						g.DrawLine(grid, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
						left = cell.Right;
					}
					top += height;
				}
				if (rows.Contains(sheet.ActiveRowIndex) && columns.Contains(sheet.ActiveColumnIndex))
				{
					Rectangle active = CellRectangle(sheet.ActiveRowIndex, sheet.ActiveColumnIndex);
					using (Pen pen = new Pen(SystemColors.Highlight, 2))
						g.DrawRectangle(pen, active.X, active.Y, active.Width - 2, active.Height - 2);
				}

				// Column header rows, then row header, then the corner.
				for (int h = 0; h < sheet.ColumnHeaderRowCount; h++)
				{
					int left = rowHeader;
					foreach (int c in columns)
					{
						Rectangle cell = new Rectangle(left, h * headerRow, ColumnWidthShown(c), headerRow);
						bool selected = IsColumnSelected(sheet, c);
						PaintHeaderCell(g, cell, Convert.ToString(sheet.GetHeaderValue(h, c)), font, selected ? headerSelection : SystemBrushes.Control, grid);
						left = cell.Right;
					}
				}
				top = columnHeader;
				foreach (int r in rows)
				{
					Rectangle cell = new Rectangle(0, top, rowHeader, RowHeightShown(r));
					bool selected = IsRowSelected(sheet, r);
					PaintHeaderCell(g, cell, (r + 1).ToString(), font, selected ? headerSelection : SystemBrushes.Control, grid);
					top = cell.Bottom;
				}
				PaintHeaderCell(g, new Rectangle(0, 0, rowHeader, columnHeader), "", font, SystemBrushes.Control, grid);
			}
		}

		private static bool IsColumnSelected(SheetView sheet, int column)
		{
			foreach (CellRange range in sheet.GetSelections())
				if (range.Column < 0 || (column >= range.Column && column < range.Column + range.ColumnCount))
					return true;
			return false;
		}

		private static bool IsRowSelected(SheetView sheet, int row)
		{
			foreach (CellRange range in sheet.GetSelections())
				if (range.Row < 0 || (row >= range.Row && row < range.Row + range.RowCount))
					return true;
			return false;
		}

		private void PaintHeaderCell(Graphics g, Rectangle cell, string text, Font font, Brush back, Pen grid)
		{
			g.FillRectangle(back, cell);
			g.DrawLine(SystemPens.ControlDark, cell.Right - 1, cell.Top, cell.Right - 1, cell.Bottom - 1);
			g.DrawLine(SystemPens.ControlDark, cell.Left, cell.Bottom - 1, cell.Right - 1, cell.Bottom - 1);
			TextRenderer.DrawText(g, text, font, cell, SystemColors.ControlText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}

		private void PaintCellContent(Graphics g, SheetView sheet, int row, int column, Rectangle cell, Font font)
		{
			CellData data = sheet.Data(row, column);
			if (data == null || data.Value == null)
				return;
			if (data.Value is bool)
			{
				int size = Math.Min(Scaled(13), Math.Min(cell.Width, cell.Height) - 3);
				if (size > 3)
					ControlPaint.DrawCheckBox(g, new Rectangle(cell.X + (cell.Width - size) / 2, cell.Y + (cell.Height - size) / 2, size, size),
						((bool)data.Value ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
				return;
			}
			string text = sheet.GetText(row, column);
			TextFormatFlags flags = TextFormatFlags.NoPrefix | (GeneralCellType.IsNumber(data.Value) ? TextFormatFlags.Right : TextFormatFlags.Left)
				| (text.IndexOf('\n') >= 0 ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			TextRenderer.DrawText(g, text, font, Rectangle.Inflate(cell, -2, -1), ForeColor, flags);
		}
		#endregion

		#region Editing
		/// <summary>Starts editing the active cell with its cell type's editor; selectAll selects the text, otherwise the caret goes to its end.</summary>
		public void StartCellEditing(EventArgs e, bool selectAll)
		{
			BeginEdit(null, selectAll);
		}

		private Rectangle EditorBounds(int row, int column)
		{
			Rectangle cell = CellRectangle(row, column);
			return new Rectangle(cell.X + 1, cell.Y + 1, Math.Max(1, cell.Width - 3), Math.Max(1, cell.Height - 3));
		}

		private void BeginEdit(string text, bool selectAll)
		{
			SheetView sheet = ActiveSheet;
			if (sheet == null || m_editor != null)
				return;
			int row = sheet.ActiveRowIndex, column = sheet.ActiveColumnIndex;
			if (row < 0 || column < 0 || row >= sheet.RowCount || column >= sheet.ColumnCount)
				return;
			GeneralCellType cellType = sheet.GetCellType(row, column) ?? m_defaultCellType;
			Control editor = cellType.GetEditorControl(new Appearance(ZoomFont(), ForeColor, SystemColors.Window), Zoom);
			if (editor == null)
				return;
			ScrollIntoView(row, column);
			m_editRow = row;
			m_editColumn = column;
			m_editStartText = GeneralCellType.EditText(sheet.GetValue(row, column));
			// The editor gets a font of its own: the cached one is disposed when the zoom changes.
			editor.Font = new Font(Font.FontFamily, Math.Max(1f, Font.Size * Zoom), Font.Style, Font.Unit);
			editor.Bounds = EditorBounds(row, column);
			editor.Text = text ?? m_editStartText;
			Controls.Add(editor);
			editor.Visible = true;
			editor.BringToFront();
			m_editor = editor;
			editor.TextChanged += Editor_TextChanged;
			editor.LostFocus += Editor_LostFocus;
			editor.Focus();
			TextBoxBase textBox = editor as TextBoxBase;
			if (textBox != null)
			{
				if (selectAll)
					textBox.SelectAll();
				else
					textBox.Select(textBox.TextLength, 0);
			}
			EventHandler handler = EditModeOn;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		internal void StopCellEditing()
		{
			EndEdit(true, false);
		}

		/// <summary>Ends the edit; with commit a changed text becomes the cell's value and raises Change.</summary>
		private void EndEdit(bool commit, bool focusSpread)
		{
			Control editor = m_editor;
			if (editor == null || m_editClosing)
				return;
			m_editClosing = true;
			try
			{
				editor.TextChanged -= Editor_TextChanged;
				editor.LostFocus -= Editor_LostFocus;
				string text = editor.Text;
				if (focusSpread || editor.ContainsFocus)
					Focus();
				m_editor = null;
				Controls.Remove(editor);
				SheetView sheet = ActiveSheet;
				if (commit && sheet != null && text != m_editStartText && m_editRow < sheet.RowCount && m_editColumn < sheet.ColumnCount)
				{
					sheet.SetValue(m_editRow, m_editColumn, GeneralCellType.Parse(text));
					ChangeEventHandler change = Change;
					if (change != null)
						change(this, new ChangeEventArgs(sheet, m_editRow, m_editColumn));
				}
				EventHandler handler = EditModeOff;
				if (handler != null)
					handler(this, EventArgs.Empty);
			}
			finally
			{
				m_editClosing = false;
			}
			Invalidate();
		}

		private void Editor_TextChanged(object sender, EventArgs e)
		{
			EditorNotifyEventHandler handler = EditChange;
			if (handler != null)
				handler(this, new EditorNotifyEventArgs(ActiveSheet, m_editRow, m_editColumn, m_editor));
		}

		private void Editor_LostFocus(object sender, EventArgs e)
		{
			// Focus went elsewhere: keep the text once the focus change is over.
			Control editor = (Control)sender;
			if (IsHandleCreated)
				BeginInvoke((MethodInvoker)delegate
				{
					if (m_editor == editor && !editor.ContainsFocus)
						EndEdit(true, false);
				});
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (m_editor != null && (keyData == Keys.Enter || keyData == Keys.Escape))
			{
				// Enter keeps the text and is then handed to the spread's KeyDown like any Enter.
				EndEdit(keyData == Keys.Enter, true);
				if (keyData == Keys.Enter)
					OnKeyDown(new KeyEventArgs(Keys.Enter));
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
		#endregion

		#region Keyboard and mouse
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & ~Keys.Shift)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
				case Keys.Enter:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		/// <summary>Typed characters come to the spread (they start an edit) rather than to the form's mnemonics.</summary>
		protected override bool IsInputChar(char charCode)
		{
			return true;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			SheetView sheet = ActiveSheet;
			if (e.Handled || m_editor != null || sheet == null || sheet.RowCount == 0 || sheet.ColumnCount == 0)
				return;
			int page = Math.Max(1, m_vScroll.LargeChange);
			switch (e.KeyCode)
			{
				case Keys.Up: MoveActiveCell(-1, 0, e.Shift); break;
				case Keys.Down: MoveActiveCell(1, 0, e.Shift); break;
				case Keys.Left: MoveActiveCell(0, -1, e.Shift); break;
				case Keys.Right: MoveActiveCell(0, 1, e.Shift); break;
				case Keys.PageUp: MoveActiveCell(-page, 0, e.Shift); break;
				case Keys.PageDown: MoveActiveCell(page, 0, e.Shift); break;
				case Keys.Home: MoveActiveCell(0, -sheet.ColumnCount, e.Shift); break;
				case Keys.End: MoveActiveCell(0, sheet.ColumnCount, e.Shift); break;
				case Keys.F2: BeginEdit(null, false); break;
				default: return;
			}
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar) || ActiveSheet == null)
				return;
			// Typing on a cell starts editing it with the typed character.
			if (m_editor == null)
			{
				BeginEdit(e.KeyChar.ToString(), false);
				e.Handled = m_editor != null;
			}
			else if (m_editor is TextBoxBase)
			{
				((TextBoxBase)m_editor).SelectedText = e.KeyChar.ToString();
				e.Handled = true;
			}
		}

		private static CellRange Span(int row1, int column1, int row2, int column2)
		{
			return new CellRange(Math.Min(row1, row2), Math.Min(column1, column2), Math.Abs(row1 - row2) + 1, Math.Abs(column1 - column2) + 1);
		}

		/// <summary>Moves the active cell (or with extend the far corner of the selection) by the given steps.</summary>
		private void MoveActiveCell(int rows, int columns, bool extend)
		{
			SheetView sheet = ActiveSheet;
			int fromRow = extend ? m_leadRow : sheet.ActiveRowIndex, fromColumn = extend ? m_leadColumn : sheet.ActiveColumnIndex;
			int row = Math.Max(0, Math.Min(sheet.RowCount - 1, fromRow + rows));
			int column = Math.Max(0, Math.Min(sheet.ColumnCount - 1, fromColumn + columns));
			CellRange range;
			if (extend)
			{
				range = Span(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, row, column);
				sheet.ExtendSelection(range);
			}
			else
			{
				range = new CellRange(row, column, 1, 1);
				sheet.Select(row, column, range, false);
			}
			m_leadRow = row;
			m_leadColumn = column;
			ScrollIntoView(row, column);
			SheetSelectionChanged(sheet, range);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			EndEdit(true, true);
			if (!Focused)
				Focus();
			SheetView sheet = ActiveSheet;
			if (sheet != null)
			{
				if (e.Button == MouseButtons.Left)
				{
					int column = ColumnBorderAt(e.X, e.Y);
					int row = column < 0 ? RowBorderAt(e.X, e.Y) : -1;
					if (column >= 0)
						StartResize(DragMode.ColumnWidth, column, e.X);
					else if (row >= 0)
						StartResize(DragMode.RowHeight, row, e.Y);
					else
						SelectAt(sheet, e.X, e.Y, ModifierKeys);
				}
				CellRange hit = GetCellFromPixel(0, 0, e.X, e.Y);
				CellClickEventHandler handler = CellClick;
				if (handler != null)
					handler(this, new CellClickEventArgs(sheet, hit.Row, hit.Column, e.Button));
			}
			base.OnMouseDown(e);
		}

		private void StartResize(DragMode mode, int index, int position)
		{
			SheetView sheet = ActiveSheet;
			int size = mode == DragMode.ColumnWidth ? sheet.GetColumnWidth(index) : sheet.GetRowHeight(index);
			CancelEventArgs args;
			if (mode == DragMode.ColumnWidth)
			{
				ColumnWidthChangingEventArgs a = new ColumnWidthChangingEventArgs(index, size);
				if (ColumnWidthChanging != null)
					ColumnWidthChanging(this, a);
				args = a;
			}
			else
			{
				RowHeightChangingEventArgs a = new RowHeightChangingEventArgs(index, size);
				if (RowHeightChanging != null)
					RowHeightChanging(this, a);
				args = a;
			}
			if (args.Cancel)
				return;
			m_drag = mode;
			m_sizeIndex = index;
			m_sizeStartPosition = position;
			m_sizeStartValue = size;
		}

		/// <summary>Selects what a left click hits: a cell, a whole row or column from its header, or everything from the corner.</summary>
		private void SelectAt(SheetView sheet, int x, int y, Keys modifiers)
		{
			bool shift = (modifiers & Keys.Shift) != 0, append = (modifiers & Keys.Control) != 0 && !shift;
			int row = RowAt(y), column = ColumnAt(x);
			bool inColumnHeader = y < ColumnHeaderHeight, inRowHeader = x < RowHeaderWidth;
			CellRange range;
			if (inColumnHeader && inRowHeader)
			{
				range = new CellRange(-1, -1, -1, -1);
				sheet.Select(0, 0, range, false);
				m_drag = DragMode.None;
			}
			else if (inColumnHeader)
			{
				if (column < 0)
					return;
				if (!shift)
					m_anchorColumn = column;
				range = new CellRange(-1, Math.Min(m_anchorColumn, column), -1, Math.Abs(m_anchorColumn - column) + 1);
				if (shift)
					sheet.ExtendSelection(range);
				else
					sheet.Select(0, column, range, append);
				m_drag = DragMode.Columns;
			}
			else if (inRowHeader)
			{
				if (row < 0)
					return;
				if (!shift)
					m_anchorRow = row;
				range = new CellRange(Math.Min(m_anchorRow, row), -1, Math.Abs(m_anchorRow - row) + 1, -1);
				if (shift)
					sheet.ExtendSelection(range);
				else
					sheet.Select(row, 0, range, append);
				m_drag = DragMode.Rows;
			}
			else
			{
				if (row < 0 || column < 0)
					return;
				if (shift)
				{
					range = Span(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, row, column);
					sheet.ExtendSelection(range);
				}
				else
				{
					range = new CellRange(row, column, 1, 1);
					sheet.Select(row, column, range, append);
				}
				m_drag = DragMode.Cells;
			}
			m_leadRow = Math.Max(0, row);
			m_leadColumn = Math.Max(0, column);
			SheetSelectionChanged(sheet, range);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			SheetView sheet = ActiveSheet;
			if (sheet != null)
			{
				if (m_drag == DragMode.ColumnWidth)
					sheet.SetColumnWidth(m_sizeIndex, Math.Max(1, m_sizeStartValue + (int)Math.Round((e.X - m_sizeStartPosition) / Zoom)));
				else if (m_drag == DragMode.RowHeight)
					sheet.SetRowHeight(m_sizeIndex, Math.Max(1, m_sizeStartValue + (int)Math.Round((e.Y - m_sizeStartPosition) / Zoom)));
				else if (m_drag != DragMode.None && e.Button == MouseButtons.Left)
					DragSelection(sheet, e.X, e.Y);
				else if (ColumnBorderAt(e.X, e.Y) >= 0)
					Cursor = Cursors.VSplit;
				else if (RowBorderAt(e.X, e.Y) >= 0)
					Cursor = Cursors.HSplit;
				else
					Cursor = m_normalCursor ?? Cursors.Default;
			}
			base.OnMouseMove(e);
		}

		private void DragSelection(SheetView sheet, int x, int y)
		{
			int row = RowAt(Math.Max(ColumnHeaderHeight, Math.Min(y, CellsBottom - 1)));
			int column = ColumnAt(Math.Max(RowHeaderWidth, Math.Min(x, CellsRight - 1)));
			CellRange range;
			if (m_drag == DragMode.Columns && column >= 0 && column != m_leadColumn)
				range = new CellRange(-1, Math.Min(m_anchorColumn, column), -1, Math.Abs(m_anchorColumn - column) + 1);
			else if (m_drag == DragMode.Rows && row >= 0 && row != m_leadRow)
				range = new CellRange(Math.Min(m_anchorRow, row), -1, Math.Abs(m_anchorRow - row) + 1, -1);
			else if (m_drag == DragMode.Cells && row >= 0 && column >= 0 && (row != m_leadRow || column != m_leadColumn))
				range = Span(sheet.ActiveRowIndex, sheet.ActiveColumnIndex, row, column);
			else
				return;
			m_leadRow = Math.Max(0, row);
			m_leadColumn = Math.Max(0, column);
			sheet.ExtendSelection(range);
			SheetSelectionChanged(sheet, range);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			SheetView sheet = ActiveSheet;
			DragMode drag = m_drag;
			m_drag = DragMode.None;
			if (sheet != null && drag == DragMode.ColumnWidth && sheet.GetColumnWidth(m_sizeIndex) != m_sizeStartValue && ColumnWidthChanged != null)
				ColumnWidthChanged(this, new ColumnWidthChangedEventArgs(m_sizeIndex, sheet.GetColumnWidth(m_sizeIndex)));
			if (sheet != null && drag == DragMode.RowHeight && sheet.GetRowHeight(m_sizeIndex) != m_sizeStartValue && RowHeightChanged != null)
				RowHeightChanged(this, new RowHeightChangedEventArgs(m_sizeIndex, sheet.GetRowHeight(m_sizeIndex)));
			base.OnMouseUp(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			SheetView sheet = ActiveSheet;
			if (sheet != null && e.Button == MouseButtons.Left && ColumnBorderAt(e.X, e.Y) < 0 && RowBorderAt(e.X, e.Y) < 0)
			{
				CellRange hit = GetCellFromPixel(0, 0, e.X, e.Y);
				if (hit.Row >= 0 && hit.Column >= 0)
				{
					CellClickEventHandler handler = CellDoubleClick;
					if (handler != null)
						handler(this, new CellClickEventArgs(sheet, hit.Row, hit.Column, e.Button));
					if (sheet.ActiveRowIndex == hit.Row && sheet.ActiveColumnIndex == hit.Column)
						BeginEdit(null, false);
				}
			}
			base.OnMouseDoubleClick(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			SheetView sheet = ActiveSheet;
			if (sheet != null && (ModifierKeys & Keys.Control) != 0)
			{
				if (AllowUserZoom)
				{
					float old = sheet.ZoomFactor;
					UserZoomingEventArgs args = new UserZoomingEventArgs(old, Math.Max(0.1f, Math.Min(4f, old + (e.Delta > 0 ? 0.1f : -0.1f))));
					if (UserZooming != null)
						UserZooming(this, args);
					if (!args.Cancel)
						sheet.ZoomFactor = args.NewValue;
				}
			}
			else if (sheet != null && m_vScroll.Enabled && e.Delta != 0)
			{
				int steps = Math.Max(1, Math.Abs(e.Delta) / 120) * 3 * -Math.Sign(e.Delta);
				EndEdit(true, true);
				ScrollTo(m_topRow + steps, m_leftColumn);
			}
			base.OnMouseWheel(e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_zoomFont != null)
			{
				m_zoomFont.Dispose();
				m_zoomFont = null;
			}
			base.Dispose(disposing);
		}
	}
}
