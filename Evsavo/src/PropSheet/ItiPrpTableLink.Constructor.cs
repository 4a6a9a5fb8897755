/*
 * A property form for a table link object, whose cells are held row by row in
 * m_itiLink.m_listLinkRect with m_listSelectOrder.Count cells per row. The constructor fills the
 * font-size, font-name and currency pickers, and builds the font name and charset lists shared
 * through ItiApp on first use. LoadTableLinkColumnInfo copies cell formatting into the page
 * controls. Index 0 shows what all columns of the first row have in common, and index n shows
 * column n-1. refreshFontsizeComboText updates only the font size box the same way. Both read
 * m_itiLink, so it must be set before either runs, and bLoadingPage2 is held true while controls
 * are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Evsavo.Objects;
using Evsavo.MainClasses;

namespace Evsavo.PropSheet
{
    internal partial class ItiPrpTableLink : Form , InterfaceObjectProperty 
    {
        /// <summary>
        /// Starts true, so the form counts as loading until the first LoadTableLinkColumnInfo call
        /// ends. That method sets the flag again before nearly every control assignment and clears
        /// it only in its finally block.
        /// </summary>
        bool bLoadingPage2 = true;
        List<string> listTableColLabel = new List<string>();
        /// <summary>
        /// Builds the controls and fills the three pickers; it does not touch m_itiLink, so it can
        /// run before a link object is attached.
        /// </summary>
        public ItiPrpTableLink()
        {
            InitializeComponent();
            EvsavoLib.ResetControlFont(this);
            EvsavoLib.ResetControlPosition(this);
            // Each preset size from the shared view list becomes one text item, so the box shows
            // the same presets as the view.
            comboBoxFontSize.Items.Clear();
            foreach (int k in ItiObjectView.m_nlistFontSize)
                comboBoxFontSize.Items.Add(Convert.ToString(k));
            // Font names come from the shared ItiApp cache when it is filled, otherwise from a
            // fresh enumeration that also fills the cache for later forms.
            comboBoxFontName.Items.Clear();
            try
            {
                // The cache counts as filled only when both the name list and the parallel charset
                // list have entries.
                if (ItiApp.m_listFontNames.Count > 0 && ItiApp.m_listCharset.Count > 0)
                {
                    foreach (string sName in ItiApp.m_listFontNames)
                        comboBoxFontName.Items.Add(sName);
                }
                else
                {
                    // The enumeration is read as one string and consumed from the front, one entry
                    // per loop pass, until nothing is left.
                    string font_enum = ItiApp.GetEnumFontFamilies();
                    int idx = 0;
                    while (font_enum.Length > 0)
                    {
                        // The enumeration string holds one "name:charset" entry per CRLF-separated
                        // line. A final line without CRLF is taken up to the end of the string.
                        idx = font_enum.IndexOf("\r\n");
                        if (idx < 0)
                            idx = font_enum.Length;
                        string fontname_charset = font_enum.Substring(0, idx);
                        if (fontname_charset.Length > 0)
                        {
                            // The last colon splits the entry, so a face name that itself contains
                            // a colon stays whole and only the text after the final colon is read
                            // as the charset.
                            int pos = fontname_charset.LastIndexOf(":");
                            if (pos >= 0)
                            {
                                string fontname = fontname_charset.Substring(0, pos);
                                string charset = fontname_charset.Substring(pos + 1);
                                // m_listFontNames and m_listCharset are parallel lists, so the
                                // index found here also addresses the charset of an earlier entry
                                // with the same name.
                                pos = ItiApp.m_listFontNames.IndexOf(fontname);
                                if (pos == -1)
                                {
                                    ItiApp.m_listFontNames.Add(fontname);
                                    // A charset that is not a number from 0 to 255 makes
                                    // Convert.ToByte throw. The outer catch logs it and ends the
                                    // parse with the names gathered so far.
                                    ItiApp.m_listCharset.Add(Convert.ToByte(charset));
                                    try
                                    {
                                        // The font is created in regular style and then with all
                                        // four style flags. The combo gets the face name reported
                                        // by the created font, and a creation that throws only
                                        // keeps the name out of this combo, because the name is
                                        // already cached.
                                        ItiFont itiFont = ItiFont.CreateItiFont(fontname, 8, System.Drawing.FontStyle.Regular);
                                        itiFont = ItiFont.CreateItiFont(fontname, 8, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Underline | System.Drawing.FontStyle.Strikeout);
                                        comboBoxFontName.Items.Add(itiFont.lfFaceName);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // For a repeated name, a stored charset of 0 or 1 is replaced
                                    // by the later one, and any higher stored charset is kept. For
                                    // example, "A:0" then "A:128" stores 128, while "A:128" then
                                    // "A:0" keeps 128.
                                    if (ItiApp.m_listCharset[pos] <= 1)
                                        ItiApp.m_listCharset[pos] = Convert.ToByte(charset);
                                }
                            }
                        }
                        // When a CRLF was found, the entry and its two separator characters are
                        // cut off. For example, "A:0\r\nB:1" leaves "B:1". When no CRLF remained,
                        // the string is emptied and the loop ends.
                        if (idx != font_enum.Length)
                            font_enum = font_enum.Substring(idx + 2, font_enum.Length - (idx + 2));
                        else
                            font_enum = "";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in either branch is only logged, so the form still opens, possibly
                // with a partial font list.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            // Sorting is switched on after filling, so the combo shows names alphabetically
            // whatever order the cache or the enumeration gave.
            comboBoxFontName.Sorted = true;
            // One currency item is added per character of the symbol string, each followed by the
            // sample digits "1234". The item position is later used as the currency enum value.
            for (int i = 0; i < "¥$£€".Length; i++)
                this.cmbCurrency.Items.Add("¥$£€"[i] + "1234");
        }

        int nPreviousIdx = -1;
        /// <summary>
        /// Remembers the last font size shown by refreshFontsizeComboText, whether for all columns
        /// or for one.
        /// </summary>
        float fPrevFontSize = 1f;

        /// <summary>
        /// Shows the font size for the current column choice, or blanks the box when the columns
        /// differ.
        /// </summary>
        void refreshFontsizeComboText()
        {
            // Index 0 of comboColumn, or no selection, stands for all columns. Column k is at
            // combo index k+1.
            if (comboColumn.SelectedIndex == -1 || comboColumn.SelectedIndex == 0)
            {
                bool bEqual = true;
                float fFontSize = m_itiLink.m_listLinkRect[0].fontSize;
                // Count / m_nNumRows is the number of cells in one row, so only the first row is
                // compared. For example, 12 cells in 3 rows compares cells 0 to 3.
                for (int i = 1; i < m_itiLink.m_listLinkRect.Count / m_itiLink.m_nNumRows; i++)
                {
                    if (fFontSize != m_itiLink.m_listLinkRect[i].fontSize)
                    {
                        bEqual = false;
                        break;
                    }
                }
                // The shared size is stored in fPrevFontSize as it is shown; a mixed set leaves
                // fPrevFontSize at its previous value.
                if (bEqual)
                    comboBoxFontSize.Text = Convert.ToString(fPrevFontSize = fFontSize);
                else
                    comboBoxFontSize.Text = "";
            }
            else
                comboBoxFontSize.Text = Convert.ToString(fPrevFontSize = m_itiLink.m_listLinkRect[comboColumn.SelectedIndex - 1].fontSize);
        }

        /// <summary>
        /// Index 0 loads the settings that all columns share, leaving a control blank or
        /// indeterminate where they differ. Index n loads column n-1 of the first row. The finally
        /// block always calls UpdateControls and then clears bLoadingPage2, even after an early
        /// return or a logged exception.
        /// </summary>
        void LoadTableLinkColumnInfo(int nTableLinkColumnIdx)
        {
            // A negative index, such as an unselected combo's -1, changes nothing; it also skips
            // the finally work, because it returns before the try.
            if (nTableLinkColumnIdx < 0)
                return;
            try
            {
                bLoadingPage2 = true;
                if (m_itiLink.m_listLinkRect.Count > 0)
                {
                    // Valid indexes run from 0 to the column count; anything above falls back to
                    // the all-columns view, and both column combos are moved to match.
                    if (nTableLinkColumnIdx > m_itiLink.m_listSelectOrder.Count)
                    {
                        nTableLinkColumnIdx = 0;
                        comboColumn.SelectedIndex = 0;
                        comboColTable3.SelectedIndex = 0;
                    }
                    bool bEqual;
                    if (nTableLinkColumnIdx == 0)
                    {
                        bEqual = true;
                        // The loop body runs once, rebuilding the column field combo before the
                        // shared values are read.
                        for (int i = 0; i < 1; i++)
                        {
                            bLoadingPage2 = true;
                            MakeColumnFieldCombobox();
                        }
                        bLoadingPage2 = true;
                        bEqual = true;
                        // Adjacent cells of the first row count as equal width when they differ by
                        // at most 1. For example, widths 40, 40.5 and 41 show 40, while 40 and 42
                        // blank the box.
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (Math.Abs(m_itiLink.m_listLinkRect[i - 1].Region.Width - m_itiLink.m_listLinkRect[i].Region.Width) > 1f)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        numericWidth.Text = (bEqual ? Convert.ToString(m_itiLink.m_listLinkRect[0].Region.Width) : "");
                        // While the object is still being created, width and height are left blank
                        // instead of showing the measured values.
                        if (ItiApp.MainFrame.View.m_bIsObjectCreating)
                            numericWidth.Text = "";
                        bLoadingPage2 = true;
                        bEqual = true;
                        // Each row's first cell sits at row times column count, so with 3 columns
                        // the cells 0, 3, 6 are compared, again within 1.
                        for (int i = 1; i < m_itiLink.m_nNumRows; i++)
                        {
                            if (Math.Abs(m_itiLink.m_listLinkRect[(i - 1) * m_itiLink.m_listSelectOrder.Count].Region.Height -
                                m_itiLink.m_listLinkRect[i * m_itiLink.m_listSelectOrder.Count].Region.Height) > 1f)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        numericHeight.Text = (bEqual ? Convert.ToString(m_itiLink.m_listLinkRect[0].Region.Height) : "");
                        if (ItiApp.MainFrame.View.m_bIsObjectCreating)
                            numericHeight.Text = "";
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].AlignTextVertical != m_itiLink.m_listLinkRect[i - 1].AlignTextVertical)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // Mixed alignments put the alignment controls into their none state rather
                        // than showing the first column's value.
                        if (bEqual)
                            SetAlignVertical(m_itiLink.m_listLinkRect[0].AlignTextVertical);
                        else if (m_itiLink.m_listLinkRect.Count > 1)
                            SetAlignVertical(ItiTextAlignment.none);
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].AlignTextHorizon != m_itiLink.m_listLinkRect[i - 1].AlignTextHorizon)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            SetAlignHorizonal(m_itiLink.m_listLinkRect[0].AlignTextHorizon);
                        else if (m_itiLink.m_listLinkRect.Count > 1)
                            SetAlignHorizonal(ItiTextAlignment.none);
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].LineSpace != m_itiLink.m_listLinkRect[i - 1].LineSpace)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // The numeric box's Value is set first and its Text is then copied from
                        // it, so the shown text matches the value the control holds. A mixed set
                        // clears only the text.
                        if (bEqual)
                        {
                            numericLineSpaceACell.Value = Convert.ToDecimal(m_itiLink.m_listLinkRect[0].LineSpace);
                            numericLineSpaceACell.Text = numericLineSpaceACell.Value.ToString();
                        }
                        else
                            numericLineSpaceACell.Text = "";
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].CharDistance != m_itiLink.m_listLinkRect[i - 1].CharDistance)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                        {
                            numericDistanceALetter.Value = Convert.ToDecimal(m_itiLink.m_listLinkRect[0].CharDistance);
                            numericDistanceALetter.Text = numericDistanceALetter.Value.ToString();
                        }
                        else
                            numericDistanceALetter.Text = "";
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].fontName != m_itiLink.m_listLinkRect[i - 1].fontName)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            comboBoxFontName.Text = m_itiLink.m_listLinkRect[0].fontName;
                        else
                            comboBoxFontName.Text = "";
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].fontSize != m_itiLink.m_listLinkRect[i - 1].fontSize)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].fontColor != m_itiLink.m_listLinkRect[i].fontColor)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // The swatch takes the plain control colour when columns differ, so no
                        // column's colour is shown as if it were shared.
                        if (bEqual)
                            labelFontColor.BackColor = m_itiLink.m_listLinkRect[0].fontColor;
                        else
                            labelFontColor.BackColor = Color.FromKnownColor(KnownColor.Control);
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++) 
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].FontAutoSize != m_itiLink.m_listLinkRect[i].FontAutoSize)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // Every two-state setting below follows this pattern: Checked or Unchecked
                        // from the first column when all columns agree, otherwise Indeterminate.
                        if (bEqual)
                            checkBoxFontSizeAuto.CheckState = m_itiLink.m_listLinkRect[0].FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxFontSizeAuto.CheckState = CheckState.Indeterminate;

                        // This flag belongs to the link object as a whole, so it is copied
                        // directly without a per-column comparison.
                        this.chk_generalize_fontsize.Checked = m_itiLink.IsGeneralizedFontSize;

                        bLoadingPage2 = true;
                        bEqual = true;
                        // Each style flag is compared on its own by masking it out of fontStyle,
                        // so columns that differ only in italics still show a shared bold state.
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if ((m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Bold) != (m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Bold))
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            checkBoxFontBold.CheckState = (m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Bold) == FontStyle.Bold ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxFontBold.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if ((m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Italic) != (m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Italic))
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            // Set through CheckState as the other styles are; Checked = true would
                            // leave a box that showed mixed columns Indeterminate.
                            checkBoxFontItalic.CheckState = (m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Italic) == FontStyle.Italic ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxFontItalic.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if ((m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Underline) != (m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Underline))
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            checkBoxUnderline.CheckState = (m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Underline) == FontStyle.Underline ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxUnderline.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if ((m_itiLink.m_listLinkRect[i - 1].fontStyle & FontStyle.Strikeout) != (m_itiLink.m_listLinkRect[i].fontStyle & FontStyle.Strikeout))
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            checkBoxFontStrike.CheckState = (m_itiLink.m_listLinkRect[0].fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxFontStrike.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        // With AutoCheck off, a click no longer flips these buttons, and setting
                        // Checked does not clear the sibling. That lets the mixed case below show
                        // both cleared.
                        radioButtonFontDirectNormal.AutoCheck = false;
                        radioButtonFontDirectVertical.AutoCheck = false;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i].Vertical != m_itiLink.m_listLinkRect[i - 1].Vertical)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                        {
                            radioButtonFontDirectNormal.Checked = !m_itiLink.m_listLinkRect[0].Vertical;
                            radioButtonFontDirectVertical.Checked = m_itiLink.m_listLinkRect[0].Vertical;

                        }
                        else
                        {
                            radioButtonFontDirectVertical.Checked = false;
                            radioButtonFontDirectNormal.Checked = false;
                        }
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].m_enumNumPoint != m_itiLink.m_listLinkRect[i].m_enumNumPoint)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // The enum value is used directly as the combo index; a mixed set shows no
                        // selection.
                        if (bEqual)
                            comboNumPoint.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumNumPoint;
                        else
                            comboNumPoint.SelectedIndex = -1;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].m_enumRound != m_itiLink.m_listLinkRect[i].m_enumRound)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            comboRound.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumRound;
                        else
                            comboRound.SelectedIndex = -1;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].Trim != m_itiLink.m_listLinkRect[i].Trim)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            chkTrim.CheckState = m_itiLink.m_listLinkRect[0].Trim ? CheckState.Checked : CheckState.Unchecked;
                        else
                            chkTrim.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].m_bUseComma != m_itiLink.m_listLinkRect[i].m_bUseComma)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            checkUseThousandSign.CheckState = m_itiLink.m_listLinkRect[0].m_bUseComma ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkUseThousandSign.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].m_bHideZero != m_itiLink.m_listLinkRect[i].m_bHideZero)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        if (bEqual)
                            chkZeroShow.CheckState = m_itiLink.m_listLinkRect[0].m_bHideZero ? CheckState.Checked : CheckState.Unchecked;
                        else
                            chkZeroShow.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].m_enumCurrencyIdx != m_itiLink.m_listLinkRect[i].m_enumCurrencyIdx)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // The checkbox is Unchecked only for ItiCurrencySign.None, and the
                        // currency combo is set to the enum value used as an item index.
                        if (bEqual)
                        {
                            checkUseCurrecySign.CheckState = m_itiLink.m_listLinkRect[0].m_enumCurrencyIdx == ItiCurrencySign.None ? CheckState.Unchecked : CheckState.Checked;
                            cmbCurrency.SelectedIndex = (int)m_itiLink.m_listLinkRect[0].m_enumCurrencyIdx;
                        }
                        else
                        {
                            checkUseCurrecySign.CheckState = CheckState.Indeterminate;
                            cmbCurrency.SelectedIndex = -1;
                        }
                        bLoadingPage2 = true;
                        // Only an Unchecked currency box disables the combo; Checked and
                        // Indeterminate both leave it usable.
                        if (checkUseCurrecySign.CheckState == CheckState.Unchecked)
                            cmbCurrency.Enabled = false;
                        else
                            cmbCurrency.Enabled = true;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].NumericConvertState != m_itiLink.m_listLinkRect[i].NumericConvertState)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        // Any conversion state other than NONE counts as checked. For example,
                        // FULL in one column and NONE in another gives Indeterminate.
                        if (bEqual)
                            chkHalfFullNum.CheckState = m_itiLink.m_listLinkRect[0].NumericConvertState == CONVERT_HALF2FULL.NONE ? CheckState.Unchecked : CheckState.Checked;
                        else
                            chkHalfFullNum.CheckState = CheckState.Indeterminate;
                        bLoadingPage2 = true;        
                        // The two conversion radios are usable whenever the checkbox is Checked or
                        // Indeterminate.
                        rdFullNum.Enabled = rdHaldecNum.Enabled = chkHalfFullNum.CheckState == CheckState.Unchecked ? false : true;
                        bLoadingPage2 = true;
                        // The radios follow the first column even when the columns are mixed. For
                        // example, with FULL first, rdFullNum is checked and rdHaldecNum is
                        // cleared, and with any other enabled state the half radio is checked
                        // instead.
                        rdFullNum.Checked = rdFullNum.Enabled ? (m_itiLink.m_listLinkRect[0].NumericConvertState == CONVERT_HALF2FULL.FULL ? true : false) : false;
                        bLoadingPage2 = true;
                        rdHaldecNum.Checked = rdHaldecNum.Enabled ? !rdFullNum.Checked : false;
                        bLoadingPage2 = true;
                        bEqual = true;
                        for (int i = 1; i < m_itiLink.m_listSelectOrder.Count; i++)
                        {
                            if (m_itiLink.m_listLinkRect[i - 1].GetMargin() != m_itiLink.m_listLinkRect[i].GetMargin())
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        IsLoading = true;
                        bEqual = true;
                        // The auto-size limit and its minimum and maximum are taken from link-wide
                        // defaults, not from the cells.
                        if (bEqual)
                            checkBoxFontSizeAutoLimit.CheckState = m_itiLink.DefaultFontSizeAutoLimit ? CheckState.Checked : CheckState.Unchecked;
                        else
                            checkBoxFontSizeAutoLimit.CheckState = CheckState.Indeterminate;

                        // The limit range boxes and their labels are usable only while the limit
                        // checkbox is checked; Indeterminate also counts as checked here.
                        numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled =
                            label23.Enabled = label24.Enabled = checkBoxFontSizeAutoLimit.Checked;

                        IsLoading = true;
                        bEqual = true;

                        if (bEqual)
                        {
                            numericUpDownLimitMin.Value = m_itiLink.DefaultFontSizeMin;
                        }
                        else
                        {
                            numericUpDownLimitMin.Value = new decimal(0);
                        }
                        IsLoading = true;
                        bEqual = true;
                        if (bEqual)
                        {
                            numericUpDownLimitMax.Value = m_itiLink.DefaultFontSizeMax;
                        }
                        else
                        {
                            numericUpDownLimitMax.Value = new decimal(0);
                        }

                        // Margins come from the first cell. GetMargin returns the right and bottom
                        // margins in Width and Height, as their mapping to numRight and numBottom
                        // shows.
                        RectangleF r = m_itiLink.m_listLinkRect[0].GetMargin();
                        if (bEqual)
                        {
                            numLeft.Value = Convert.ToDecimal(r.Left);
                            numRight.Value = Convert.ToDecimal(r.Width);
                            numTop.Value = Convert.ToDecimal(r.Top);
                            numBottom.Value = Convert.ToDecimal(r.Height);
                        }
                        else
                        {
                            numLeft.Value = numRight.Value = numTop.Value = numBottom.Value = new decimal(0);
                        }
                    }
                    else
                    {
                        // From here the index addresses one cell column, so it is made zero-based
                        // after rebuilding the field combo.
                        MakeColumnFieldCombobox();
                        nTableLinkColumnIdx--;

                        try
                        {
                            // m_listWidth holds cumulative right edges. A column may grow until
                            // its right neighbour keeps 10, and the last column has no upper
                            // limit. For example, with edges 50, 120 and 200, column 1 may reach
                            // 200 - 50 - 10 = 140.
                            if (nTableLinkColumnIdx >= m_itiLink.m_listSelectOrder.Count - 1)
                                numericWidth.Maximum = decimal.MaxValue;
                            else if (nTableLinkColumnIdx > 0)
                                numericWidth.Maximum = Convert.ToDecimal(m_itiLink.m_listWidth[nTableLinkColumnIdx + 1] - m_itiLink.m_listWidth[nTableLinkColumnIdx - 1] - 10);
                            else
                                numericWidth.Maximum = Convert.ToDecimal(m_itiLink.m_listWidth[nTableLinkColumnIdx + 1] - 10);
                            // Any failure while setting the bounds is ignored, leaving the bounds
                            // the box already had.
                            numericWidth.Minimum = Convert.ToDecimal(10);
                        }
                        catch { }
                        bLoadingPage2 = true;
                        // The width is the distance between this edge and the previous one; with
                        // edges 50 and 120, column 1 shows 70. The first column's width is its own
                        // edge.
                        if (nTableLinkColumnIdx > 0)
                            numericWidth.Value = Convert.ToDecimal(m_itiLink.m_listWidth[nTableLinkColumnIdx] - m_itiLink.m_listWidth[nTableLinkColumnIdx - 1]);
                        else
                            numericWidth.Value = Convert.ToDecimal(m_itiLink.m_listWidth[nTableLinkColumnIdx]);
                        bEqual = true;
                        bLoadingPage2 = true;
                        // Row heights are compared with a tolerance of 5 here, wider than the 1
                        // used in the all-columns view.
                        for (int i = 1; i < m_itiLink.m_nNumRows; i++)
                        {
                            if (Math.Abs(m_itiLink.m_listLinkRect[i * m_itiLink.m_listSelectOrder.Count].Region.Height - 
                                m_itiLink.m_listLinkRect[(i - 1) * m_itiLink.m_listSelectOrder.Count].Region.Height) > 5f)
                            {
                                bEqual = false;
                                break;
                            }
                        }
                        try
                        {
                            // Height has a minimum of 10 and no real maximum, and failures while
                            // setting these bounds are ignored.
                            numericHeight.Maximum = decimal.MaxValue;
                            numericHeight.Minimum = Convert.ToDecimal(10);
                        }
                        catch { }
                        if (bEqual)
                        {
                            // The first row's height is clamped into the box's range before it is
                            // assigned. For example, a stored height of 8 shows as 10.
                            numericHeight.Value = Math.Max(numericHeight.Minimum, Math.Min(numericHeight.Maximum, Convert.ToDecimal(m_itiLink.m_listHeight[0])));
                            numericHeight.Text = numericHeight.Value.ToString();
                        }
                        else
                            numericHeight.Text = "";
                        bLoadingPage2 = true;
                        // Each remaining setting is copied straight from this column's first-row
                        // cell, with no comparison.
                        SetAlignHorizonal(m_itiLink.m_listLinkRect[nTableLinkColumnIdx].AlignTextHorizon);
                        bLoadingPage2 = true;
                        SetAlignVertical(m_itiLink.m_listLinkRect[nTableLinkColumnIdx].AlignTextVertical);
                        bLoadingPage2 = true;
                        numericLineSpaceACell.Value = Convert.ToDecimal(m_itiLink.m_listLinkRect[nTableLinkColumnIdx].LineSpace);
                        bLoadingPage2 = true;
                        numericDistanceALetter.Value = Convert.ToDecimal(m_itiLink.m_listLinkRect[nTableLinkColumnIdx].CharDistance);
                        bLoadingPage2 = true;
                        comboBoxFontName.Text = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontName;
                        bLoadingPage2 = true;
                        comboBoxFontSize.Text = Convert.ToString(m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontSize);
                        bLoadingPage2 = true;
                        labelFontColor.BackColor = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontColor;
                        bLoadingPage2 = true;
                        // Each checkbox is reset to Unchecked before Checked is set. Setting
                        // Checked to true on a box left Indeterminate by the all-columns view
                        // would leave it Indeterminate, because Checked already reads true in that
                        // state.
                        checkBoxFontSizeAuto.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkBoxFontSizeAuto.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].FontAutoSize;
                        bLoadingPage2 = true;
                        checkBoxFontBold.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkBoxFontBold.Checked = (m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Bold) == FontStyle.Bold;
                        bLoadingPage2 = true;
                        checkBoxFontItalic.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkBoxFontItalic.Checked = (m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Italic) == FontStyle.Italic;
                        bLoadingPage2 = true;
                        checkBoxUnderline.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkBoxUnderline.Checked = (m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Underline) == FontStyle.Underline;
                        bLoadingPage2 = true;
                        checkBoxFontStrike.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkBoxFontStrike.Checked = (m_itiLink.m_listLinkRect[nTableLinkColumnIdx].fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout;
                        bLoadingPage2 = true;
                        radioButtonFontDirectNormal.Checked = !m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Vertical;
                        bLoadingPage2 = true;
                        radioButtonFontDirectVertical.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Vertical;
                        bLoadingPage2 = true;
                        comboNumPoint.SelectedIndex = (int)m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumNumPoint;
                        bLoadingPage2 = true;
                        comboRound.SelectedIndex = (int)m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumRound;
                        bLoadingPage2 = true;
                        // Same reset as the style boxes, so a currency box left Indeterminate by
                        // the all-columns view ends up two-state.
                        checkUseCurrecySign.CheckState = CheckState.Unchecked;
                        bLoadingPage2 = true;
                        checkUseCurrecySign.Checked = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumCurrencyIdx == ItiCurrencySign.None ? false : true;
                        bLoadingPage2 = true;
                        checkUseThousandSign.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_bUseComma ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        chkZeroShow.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_bHideZero ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        chkTrim.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].Trim ? CheckState.Checked : CheckState.Unchecked;
                        bLoadingPage2 = true;
                        // The currency combo is usable only when this column has a currency sign.
                        cmbCurrency.Enabled = checkUseCurrecySign.Checked;
                        bLoadingPage2 = true;
                        // The enum value is again taken as the item index of the currency combo.
                        cmbCurrency.SelectedIndex = (int)m_itiLink.m_listLinkRect[nTableLinkColumnIdx].m_enumCurrencyIdx;
                        bLoadingPage2 = true;
                        chkHalfFullNum.CheckState = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].NumericConvertState == CONVERT_HALF2FULL.NONE ? CheckState.Unchecked : CheckState.Checked;
                        bLoadingPage2 = true;
                        rdFullNum.Enabled = rdHaldecNum.Enabled = chkHalfFullNum.CheckState == CheckState.Unchecked ? false : true;
                        bLoadingPage2 = true;
                        rdFullNum.Checked = rdFullNum.Enabled ? (m_itiLink.m_listLinkRect[nTableLinkColumnIdx].NumericConvertState == CONVERT_HALF2FULL.FULL ? true : false) : false;
                        bLoadingPage2 = true;
                        rdHaldecNum.Checked = rdHaldecNum.Enabled ? !rdFullNum.Checked : false;
                        bLoadingPage2 = true;
                        // Margins are copied from this column's cell, with right and bottom taken
                        // from the rectangle's Width and Height.
                        RectangleF r = m_itiLink.m_listLinkRect[nTableLinkColumnIdx].GetMargin();
                        numLeft.Value = Convert.ToDecimal(r.Left);
                        numRight.Value = Convert.ToDecimal(r.Width);
                        numTop.Value = Convert.ToDecimal(r.Top);
                        numBottom.Value = Convert.ToDecimal(r.Height);
                    }
                }
                else
                {
                    // With no cells and an empty region there is nothing to show, and the controls
                    // keep their values.
                    if (m_itiLink.Region.IsEmpty)
                        return;
                    // Cells are built from the link object's region, and the call repeats once
                    // with the same index to fill the controls from them.
                    m_itiLink.Initialize();
                    LoadTableLinkColumnInfo(nTableLinkColumnIdx);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged instead of raised, so a failed load leaves the controls partly
                // filled but the form usable.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            finally
            {
                // UpdateControls runs while bLoadingPage2 is still true, and only then is the flag
                // cleared.
                UpdateControls();
                bLoadingPage2 = false;
            }
        }
    }
}
