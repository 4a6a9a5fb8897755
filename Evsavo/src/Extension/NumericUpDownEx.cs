using System;
using System.Windows.Forms;

namespace Evsavo.Extension
{
    /// <summary>
    /// A NumericUpDown that shows a unit after the number (UnitString, e.g. "12px") and reads the
    /// number back without it.
    /// </summary>
    public partial class NumericUpDownEx : NumericUpDown
    {
        #region Fields

        private string m_strUnit = "";

        #endregion

        #region Properties

        /// <summary>
        /// The unit shown after the number; "" shows the number alone.
        /// </summary>
        public string UnitString
        {
            get { return m_strUnit; }
            set
            {
                StripUnit();
                m_strUnit = value ?? "";
                AppendUnit();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets Value, held within Minimum and Maximum.
        /// </summary>
        public void setValue(decimal value)
        {
            Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }

        /// <summary>
        /// Mono's search for a menu shortcut casts the top-level control to a Form; in a pop-up
        /// (the text tool bar) it is none, and the key is left to the box itself.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }

        protected override void ValidateEditText()
        {
            StripUnit();
            base.ValidateEditText();
            AppendUnit();
        }

        protected override void UpdateEditText()
        {
            StripUnit();
            base.UpdateEditText();
            AppendUnit();
        }

        /// <summary>
        /// Takes the unit off the end of the text, so the number can be parsed.
        /// </summary>
        private void StripUnit()
        {
            string text = Text;
            if (m_strUnit.Length > 0 && text.EndsWith(m_strUnit))
                SetTextKeepingEdit(text.Substring(0, text.Length - m_strUnit.Length).TrimEnd());
        }

        /// <summary>
        /// Puts the unit after a shown number; an empty box stays empty.
        /// </summary>
        private void AppendUnit()
        {
            string text = Text;
            if (m_strUnit.Length > 0 && text.Length > 0 && !text.EndsWith(m_strUnit))
                SetTextKeepingEdit(text + m_strUnit);
        }

        /// <summary>
        /// Changes the shown text without marking it as typed by the user.
        /// </summary>
        private void SetTextKeepingEdit(string text)
        {
            bool bUserEdit = UserEdit;
            ChangingText = true;
            Text = text;
            ChangingText = false;
            UserEdit = bUserEdit;
        }

        #endregion
    }
}
