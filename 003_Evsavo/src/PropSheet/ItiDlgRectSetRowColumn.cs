using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.PropSheet.ItiRectSet
{
    /// <summary>
    /// Asked when a text array (ItiRectSet) has been drawn: its number of rows and columns.
    /// Cancelling removes the new array (ItiObjectView).
    /// </summary>
    internal partial class ItiDlgRectSetRowColumn : Form
    {
        private Label labelRow;
        private Label labelCol;
        public NumericUpDown numRow;
        public NumericUpDown numCol;
        private Button btnOK;
        private Button btnCancel;

        public ItiDlgRectSetRowColumn()
        {
            this.labelRow = new Label();
            this.labelCol = new Label();
            this.numRow = new NumericUpDown();
            this.numCol = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCol)).BeginInit();
            this.SuspendLayout();
            this.labelRow.AutoSize = true;
            this.labelRow.Location = new Point(12, 16);
            this.labelRow.Text = "行数";
            this.numRow.Location = new Point(80, 12);
            this.numRow.Minimum = 1;
            this.numRow.Maximum = 100;
            this.numRow.Value = 1;
            this.numRow.Name = "numRow";
            this.labelCol.AutoSize = true;
            this.labelCol.Location = new Point(12, 46);
            this.labelCol.Text = "列数";
            this.numCol.Location = new Point(80, 42);
            this.numCol.Minimum = 1;
            this.numCol.Maximum = 100;
            this.numCol.Value = 1;
            this.numCol.Name = "numCol";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(42, 80);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(123, 80);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "キャンセル";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(210, 116);
            this.Controls.AddRange(new Control[] { this.labelRow, this.numRow, this.labelCol, this.numCol, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItiDlgRectSetRowColumn";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "文字配列の行数と列数";
            ((System.ComponentModel.ISupportInitialize)(this.numRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCol)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
