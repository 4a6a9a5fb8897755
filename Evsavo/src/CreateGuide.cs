using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// The new-guide dialog (menuViewNewGuide_Click): a vertical or horizontal guide at a
    /// position on the background, given in the document's unit; GetPointValue returns it in
    /// pixels of the background image.
    /// </summary>
    internal partial class CreateGuide : Form
    {
        #region コントロール
        public RadioButton radioButtonVertical;
        public RadioButton radioButtonHorizontal;
        private Label labelPosition;
        private NumericUpDown numPosition;
        private Button btnOK;
        private Button btnCancel;
        #endregion

        /// <summary>The document's unit (Iti6Document.m_enumUnit).</summary>
        public int UNIT;
        /// <summary>Size of the background image in pixels.</summary>
        public Size BackGroundSize;
        /// <summary>Resolution of the background image (dpi, x and y).</summary>
        public PointF BackgroundResolution;

        public CreateGuide()
        {
            this.radioButtonVertical = new RadioButton();
            this.radioButtonHorizontal = new RadioButton();
            this.labelPosition = new Label();
            this.numPosition = new NumericUpDown();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).BeginInit();
            this.SuspendLayout();
            this.radioButtonVertical.AutoSize = true;
            this.radioButtonVertical.Checked = true;
            this.radioButtonVertical.Location = new Point(12, 12);
            this.radioButtonVertical.Name = "radioButtonVertical";
            this.radioButtonVertical.Text = "垂直ガイド";
            this.radioButtonVertical.CheckedChanged += new EventHandler(this.radioButton_CheckedChanged);
            this.radioButtonHorizontal.AutoSize = true;
            this.radioButtonHorizontal.Location = new Point(120, 12);
            this.radioButtonHorizontal.Name = "radioButtonHorizontal";
            this.radioButtonHorizontal.Text = "水平ガイド";
            this.labelPosition.AutoSize = true;
            this.labelPosition.Location = new Point(12, 46);
            this.labelPosition.Text = "位置 (px)";
            this.numPosition.Location = new Point(100, 42);
            this.numPosition.Maximum = 100000;
            this.numPosition.Name = "numPosition";
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(60, 78);
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(141, 78);
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.Text = "キャンセル";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(230, 114);
            this.Controls.AddRange(new Control[] { this.radioButtonVertical, this.radioButtonHorizontal, this.labelPosition, this.numPosition, this.btnOK, this.btnCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateGuide";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ガイドの作成";
            this.Shown += new EventHandler(this.radioButton_CheckedChanged);
            ((System.ComponentModel.ISupportInitialize)(this.numPosition)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The position is given in the document's unit (UNIT, the order of ItiEnumUnit) and
        /// limited to the background along the guide's axis.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            ItiEnumUnit unit = (ItiEnumUnit)UNIT;
            labelPosition.Text = "位置 (" + Evsavo.PropSheet.Commons.ConfirmPrint.UNIT_TEXT_ENGLISH[UNIT] + ")";
            numPosition.DecimalPlaces = unit == ItiEnumUnit.px ? 0 : (unit == ItiEnumUnit.mm || unit == ItiEnumUnit.pt ? 1 : 2);
            int nPixels = radioButtonVertical.Checked ? BackGroundSize.Width : BackGroundSize.Height;
            if (nPixels > 0)
                numPosition.Maximum = (decimal)(nPixels * UnitsPerPixel());
        }

        private float UnitsPerPixel()
        {
            float fDpi = radioButtonVertical.Checked ? BackgroundResolution.X : BackgroundResolution.Y;
            return Iti6Document.UnitsPerPixel((ItiEnumUnit)UNIT, fDpi > 0 ? fDpi : 96f);
        }

        /// <summary>
        /// The guide's position in pixels of the background image, from the left edge (a
        /// vertical guide) or the top edge (a horizontal one).
        /// </summary>
        public float GetPointValue()
        {
            return (float)numPosition.Value / UnitsPerPixel();
        }
    }
}
