using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The new-table dialog: the number of data columns and rows of the table to make
    /// (toolStripTableNew_Click).
    /// </summary>
    internal partial class ItiNewTableDlg : Form
    {
        private Label labelColumns;
        private Label labelRows;
        public NumericUpDown numericUpDownNColumns;
        public NumericUpDown numericUpDownNRows;
        private Button btnOK;
        private Button btnCancel;

        public ItiNewTableDlg()
        {
            this.labelColumns = new Label();
            this.labelRows = new Label();
            this.numericUpDownNColumns = new NumericUpDown();
            this.numericUpDownNRows = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNRows)).BeginInit();
            this.SuspendLayout();
            this.labelColumns.AutoSize = true;
            this.labelColumns.Location = new Point(12, 16);
            this.labelColumns.Text = "列数";
            this.numericUpDownNColumns.Location = new Point(80, 12);
            this.numericUpDownNColumns.Minimum = 1;
            this.numericUpDownNColumns.Maximum = 256;
            this.numericUpDownNColumns.Value = 5;
            this.numericUpDownNColumns.Name = "numericUpDownNColumns";
            this.labelRows.AutoSize = true;
            this.labelRows.Location = new Point(12, 46);
            this.labelRows.Text = "行数";
            this.numericUpDownNRows.Location = new Point(80, 42);
            this.numericUpDownNRows.Minimum = 1;
            this.numericUpDownNRows.Maximum = 100000;
            this.numericUpDownNRows.Value = 10;
            this.numericUpDownNRows.Name = "numericUpDownNRows";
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
            this.Controls.AddRange(new Control[] { this.labelColumns, this.numericUpDownNColumns, this.labelRows, this.numericUpDownNRows, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ItiNewTableDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "新しい表";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNRows)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
