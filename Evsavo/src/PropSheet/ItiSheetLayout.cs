using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// Builds the plain rows (caption, control) of the sheets whose view is laid out in code:
    /// shape, image, check and label table.
    /// </summary>
    internal static class ItiSheetLayout
    {
        public static TableLayoutPanel NewTable(string name)
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Name = name;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            table.Dock = DockStyle.Fill;
            table.AutoScroll = true;
            return table;
        }

        public static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            // Top-anchored, so the rows stay together when the table is taller than they are.
            label.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            label.Margin = new Padding(3, 6, 3, 0);
            table.Controls.Add(label, 0, row);
            control.Anchor = AnchorStyles.Left | AnchorStyles.Top;
            table.Controls.Add(control, 1, row);
        }

        public static Label NewColorLabel(string name)
        {
            Label label = new Label();
            label.Name = name;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Size = new Size(60, 18);
            label.Cursor = Cursors.Hand;
            return label;
        }

        public static NumericUpDown NewNumeric(string name, int min, int max, int decimals)
        {
            NumericUpDown num = new NumericUpDown();
            num.Name = name;
            num.Minimum = min;
            num.Maximum = max;
            num.DecimalPlaces = decimals;
            num.Increment = decimals > 0 ? 0.5m : 1m;
            num.Size = new Size(70, 20);
            return num;
        }

        public static CheckBox NewCheck(string name, string text)
        {
            CheckBox check = new CheckBox();
            check.Name = name;
            check.Text = text;
            check.AutoSize = true;
            return check;
        }

        /// <summary>The selected objects of one kind, in selection order.</summary>
        public static List<T> Selected<T>() where T : Evsavo.Objects.ItiDrawObject
        {
            List<T> list = new List<T>();
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.View != null)
            {
                foreach (Evsavo.Objects.ItiDrawObject o in ItiApp.MainFrame.View.SelctedObjectAll)
                {
                    if (o is T)
                        list.Add((T)o);
                }
            }
            return list;
        }

        /// <summary>The value clamped into the box's range.</summary>
        public static decimal Clamp(NumericUpDown num, double value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, Convert.ToDecimal(value)));
        }

        /// <summary>
        /// Fills a combo with the table's field names (sheet columns 1.., column 0 holds the
        /// row check boxes); false when there is no table to link to.
        /// </summary>
        public static bool FillTableFields(ComboBox combo)
        {
            combo.Items.Clear();
            FarPoint.Win.Spread.FpSpread fpSpread = ItiApp.MainFrame == null ? null : ItiApp.MainFrame.GetSpread();
            if (fpSpread == null || fpSpread.Sheets.Count != 1)
                return false;
            for (int nIndex = 1; nIndex < fpSpread.Sheets[0].ColumnCount; nIndex++)
            {
                string strLabel = fpSpread.Sheets[0].Columns.Get(nIndex).Label;
                if (string.IsNullOrEmpty(strLabel))
                    strLabel = Convert.ToString(fpSpread.Sheets[0].ColumnHeader.Cells.Get(0, nIndex).Value);
                combo.Items.Add(strLabel);
            }
            return combo.Items.Count > 0;
        }
    }
}
