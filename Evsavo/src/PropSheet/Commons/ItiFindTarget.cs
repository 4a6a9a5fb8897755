using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using FarPoint.Win.Spread;
using Evsavo.Objects;

namespace Evsavo.PropSheet.Commons
{
    /// <summary>
    /// One place the find and replace dialogs found the searched string: a text object of the
    /// page (group members included), or a cell of the page's table (its data columns; column 0
    /// holds the check boxes).
    /// </summary>
    internal class ItiFindTarget
    {
        /// <summary>The text object, or null for a table cell.</summary>
        public ItiRect Rect;
        public int Row;
        public int Column;

        /// <summary>The text objects first, in drawing order, then the cells row by row.</summary>
        public static List<ItiFindTarget> Find(string strFind, bool bMatchCase)
        {
            List<ItiFindTarget> list = new List<ItiFindTarget>();
            if (string.IsNullOrEmpty(strFind) || ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                return list;
            Collect(ItiApp.MainFrame.Document.m_listObjects, strFind, bMatchCase, list);
            SheetView sheet = TableSheet;
            if (sheet != null)
            {
                for (int r = 0; r < sheet.RowCount; r++)
                {
                    for (int c = 1; c < sheet.ColumnCount; c++)
                    {
                        if (Contains(sheet.Cells[r, c].Text, strFind, bMatchCase))
                            list.Add(new ItiFindTarget { Row = r, Column = c });
                    }
                }
            }
            return list;
        }

        private static void Collect(IEnumerable<ItiDrawObject> objects, string strFind, bool bMatchCase, List<ItiFindTarget> list)
        {
            foreach (ItiDrawObject o in objects)
            {
                if (o is ItiRect)
                {
                    if (Contains(((ItiRect)o).Text, strFind, bMatchCase))
                        list.Add(new ItiFindTarget { Rect = (ItiRect)o });
                }
                else if (o is ItiGroup)
                {
                    Collect(((ItiGroup)o).m_listGroupObject, strFind, bMatchCase, list);
                }
            }
        }

        private static bool Contains(string strText, string strFind, bool bMatchCase)
        {
            return (strText ?? "").IndexOf(strFind, bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>The page's table, while the table pane shows it.</summary>
        private static SheetView TableSheet
        {
            get
            {
                MainFrame frame = ItiApp.MainFrame;
                if (frame.SpreadMain == null || frame.SpreadMain.Sheets.Count != 1 || frame.Document.m_itiTable == null)
                    return null;
                return frame.Document.m_itiTable.m_sheet;
            }
        }

        public bool IsSame(ItiFindTarget target)
        {
            return target != null && target.Rect == Rect && (Rect != null || (target.Row == Row && target.Column == Column));
        }

        /// <summary>
        /// Shows what was found: the object selected alone and brought into view, with its
        /// properties; or the cell made the table's active cell, in view.
        /// </summary>
        public void Select()
        {
            MainFrame frame = ItiApp.MainFrame;
            if (Rect != null)
            {
                frame.View.ClearSelectObjectList(frame.Workspace, true);
                frame.View.SelctedObjectAll.Add(Rect);
                Rect.SetSelection = true;
                frame.ScrollToObject(Rect);
                frame.ShowProperty();
            }
            else
            {
                SheetView sheet = TableSheet;
                if (sheet == null || Row >= sheet.RowCount || Column >= sheet.ColumnCount)
                    return;
                sheet.SetActiveCell(Row, Column);
                sheet.AddSelection(Row, Column, 1, 1);
                frame.SpreadMain.ShowActiveCell(VerticalPosition.Center, HorizontalPosition.Center);
                // The objects linked to the table show the row found.
                frame.RefreshObjects(false);
            }
            frame.Workspace.Invalidate();
            frame.UpdateToolStrip();
        }

        /// <summary>
        /// Replaces every occurrence in the object's text or in the cell (the cell keeps a plain
        /// number as a number, as typing it does).
        /// </summary>
        public void Replace(string strFind, string strReplace, bool bMatchCase)
        {
            if (Rect != null)
            {
                Region region = Rect.ClipRegion();
                Rect.Text = Replace(Rect.Text, strFind, strReplace, bMatchCase);
                Rect.Refresh();
                region.Union(Rect.ClipRegion());
                ItiApp.MainFrame.Workspace.Invalidate(region);
                return;
            }
            SheetView sheet = TableSheet;
            if (sheet == null)
                return;
            string strText = Replace(sheet.Cells[Row, Column].Text, strFind, strReplace, bMatchCase);
            double d;
            if (double.TryParse(strText, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out d)
                && d.ToString("R", CultureInfo.CurrentCulture) == strText)
                sheet.SetValue(Row, Column, d);
            else
                sheet.SetValue(Row, Column, strText);
        }

        /// <summary>Every occurrence replaced; the comparison follows bMatchCase.</summary>
        public static string Replace(string strText, string strFind, string strReplace, bool bMatchCase)
        {
            if (string.IsNullOrEmpty(strFind) || strText == null)
                return strText;
            StringComparison cmp = bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int nStart = 0;
            int n;
            while ((n = strText.IndexOf(strFind, nStart, cmp)) >= 0)
            {
                sb.Append(strText, nStart, n - nStart).Append(strReplace);
                nStart = n + strFind.Length;
            }
            sb.Append(strText, nStart, strText.Length - nStart);
            return sb.ToString();
        }
    }
}
