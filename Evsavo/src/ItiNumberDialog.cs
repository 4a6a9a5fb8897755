using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo
{
    /// <summary>
    /// A small dialog of labelled numbers with OK and Cancel: the background's straightening
    /// angle, its resolution, its brightness and contrast.
    /// </summary>
    internal class ItiNumberDialog : Form
    {
        private const int ROW_HEIGHT = 30;

        private readonly List<NumericUpDown> m_listNumbers = new List<NumericUpDown>();
        private readonly Button m_btnOK = new Button();
        private readonly Button m_btnCancel = new Button();

        public ItiNumberDialog(string strTitle)
        {
            Text = strTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            m_btnOK.Text = "OK";
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Size = new Size(75, 25);
            m_btnCancel.Text = "キャンセル";
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Size = new Size(75, 25);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            AcceptButton = m_btnOK;
            CancelButton = m_btnCancel;
            MainClasses.EvsavoLib.ResetControlFont(this);
            PlaceButtons();
        }

        /// <summary>
        /// The numbers, in the order they were added.
        /// </summary>
        public List<NumericUpDown> Numbers
        {
            get { return m_listNumbers; }
        }

        /// <summary>
        /// Adds a row: a label and a number between the limits with the decimals given.
        /// </summary>
        public void AddNumber(string strLabel, decimal dMin, decimal dMax, int nDecimals, decimal dValue)
        {
            int y = 14 + m_listNumbers.Count * ROW_HEIGHT;
            Label label = new Label();
            label.Text = strLabel;
            label.AutoSize = true;
            label.Location = new Point(12, y + 3);
            NumericUpDown number = new NumericUpDown();
            number.Minimum = dMin;
            number.Maximum = dMax;
            number.DecimalPlaces = nDecimals;
            number.Increment = nDecimals > 0 ? 0.1m : 1m;
            // Left-aligned: under Mono a right-aligned box given its value before it shows stays blank.
            number.Value = Math.Max(dMin, Math.Min(dMax, dValue));
            number.Location = new Point(150, y);
            number.Width = 90;
            Controls.Add(label);
            Controls.Add(number);
            m_listNumbers.Add(number);
            PlaceButtons();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Under Mono a NumericUpDown takes typed text only when it is validated: OK takes what is shown.
            decimal d;
            foreach (NumericUpDown number in m_listNumbers)
                if (DialogResult == DialogResult.OK && decimal.TryParse(number.Text, out d))
                    number.Value = Math.Max(number.Minimum, Math.Min(number.Maximum, d));
            base.OnFormClosing(e);
        }

        private void PlaceButtons()
        {
            int y = 14 + m_listNumbers.Count * ROW_HEIGHT + 8;
            m_btnOK.Location = new Point(84, y);
            m_btnCancel.Location = new Point(165, y);
            ClientSize = new Size(252, y + 37);
        }
    }
}
