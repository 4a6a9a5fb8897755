// Stand-in for FarPoint Spread for Windows Forms: the event delegates, event data and enums of the
// spread control. Written from the program's callers only.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FarPoint.Win.Spread.Model;

namespace FarPoint.Win.Spread
{
	public enum VerticalPosition { Top, Center, Bottom }
	public enum HorizontalPosition { Left, Center, Right }
	/// <summary>Which pointer SetCursor sets: Normal is the one over the cells.</summary>
	public enum CursorType { Normal }
	public enum TabStripPolicy { AsNeeded, Always, Never }
	public enum SplitBoxPolicy { AsNeeded, Always, Never }

	public delegate void CellClickEventHandler(object sender, CellClickEventArgs e);
	public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
	public delegate void EditorNotifyEventHandler(object sender, EditorNotifyEventArgs e);
	public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
	public delegate void UserZoomingEventHandler(object sender, UserZoomingEventArgs e);
	public delegate void ColumnWidthChangingEventHandler(object sender, ColumnWidthChangingEventArgs e);
	public delegate void ColumnWidthChangedEventHandler(object sender, ColumnWidthChangedEventArgs e);
	public delegate void RowHeightChangingEventHandler(object sender, RowHeightChangingEventArgs e);
	public delegate void RowHeightChangedEventHandler(object sender, RowHeightChangedEventArgs e);

	/// <summary>A click on a cell; Row or Column is -1 on a header.</summary>
	public class CellClickEventArgs : EventArgs
	{
		public CellClickEventArgs(SheetView view, int row, int column, MouseButtons button)
		{
			View = view;
			Row = row;
			Column = column;
			Button = button;
		}

		public SheetView View { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
		public MouseButtons Button { get; private set; }
	}

	/// <summary>A cell whose value the user changed by editing it.</summary>
	public class ChangeEventArgs : EventArgs
	{
		public ChangeEventArgs(SheetView view, int row, int column)
		{
			View = view;
			Row = row;
			Column = column;
		}

		public SheetView View { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
	}

	/// <summary>The cell being edited and its editor.</summary>
	public class EditorNotifyEventArgs : EventArgs
	{
		public EditorNotifyEventArgs(SheetView view, int row, int column, Control editingControl)
		{
			View = view;
			Row = row;
			Column = column;
			EditingControl = editingControl;
		}

		public SheetView View { get; private set; }
		public int Row { get; private set; }
		public int Column { get; private set; }
		public Control EditingControl { get; private set; }
	}

	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs(SheetView view, CellRange range)
		{
			View = view;
			Range = range;
		}

		public SheetView View { get; private set; }
		public CellRange Range { get; private set; }
	}

	/// <summary>A zoom the user asks for with Ctrl and the wheel; Cancel keeps the old one.</summary>
	public class UserZoomingEventArgs : CancelEventArgs
	{
		public UserZoomingEventArgs(float oldValue, float newValue)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public float OldValue { get; private set; }
		public float NewValue { get; private set; }
	}

	/// <summary>A column the user starts to resize; Cancel stops the resize.</summary>
	public class ColumnWidthChangingEventArgs : CancelEventArgs
	{
		public ColumnWidthChangingEventArgs(int column, int width)
		{
			Column = column;
			Width = width;
		}

		public int Column { get; private set; }
		public int Width { get; private set; }
	}

	public class ColumnWidthChangedEventArgs : EventArgs
	{
		public ColumnWidthChangedEventArgs(int column, int width)
		{
			Column = column;
			Width = width;
		}

		public int Column { get; private set; }
		public int Width { get; private set; }
	}

	/// <summary>A row the user starts to resize; Cancel stops the resize.</summary>
	public class RowHeightChangingEventArgs : CancelEventArgs
	{
		public RowHeightChangingEventArgs(int row, int height)
		{
			Row = row;
			Height = height;
		}

		public int Row { get; private set; }
		public int Height { get; private set; }
	}

	public class RowHeightChangedEventArgs : EventArgs
	{
		public RowHeightChangedEventArgs(int row, int height)
		{
			Row = row;
			Height = height;
		}

		public int Row { get; private set; }
		public int Height { get; private set; }
	}
}
