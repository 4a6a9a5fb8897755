/*
 * Fills the rectangle property sheet's font-name, font-size, currency and date-format choices, and
 * runs its formula editor. The constructor parses the font family list from
 * ItiApp.GetEnumFontFamilies into the shared ItiApp name and charset lists when those lists are
 * empty or unreadable. It then appends the operator and bracket button captions to strOperator,
 * strBracketOpen and strBracketClose. Those three strings drive the token checks: IsOperator
 * classifies a token, CanInput decides whether it is added, refused or replaces the tail, and
 * AddStringInEquation applies that decision to the text. SetFormula converts the displayed text
 * through MakeRealFormulaString and NomalizeFormula and assigns the result to each rectangle in
 * m_itiListRect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections.Generic;
using System.Globalization;
using Evsavo.MainClasses;
using Evsavo.Extension;
using Evsavo.Objects;
using Evsavo.Properties;
using System.Text.RegularExpressions;
using System.Linq;
using FarPoint.Win.Spread;

namespace Evsavo.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Half-width and full-width forms of the parentheses and asterisk, kept together in one
        /// string.
        /// </summary>
        private string strHalfFullSymbols = "(（*＊）)";
        private Keys[] nonShiftKeys = new Keys[] { Keys.Oemcomma, Keys.OemQuotes, Keys.Oemtilde, Keys.OemPipe };
        private Keys[] ShiftKeys = new Keys[] { Keys.OemMinus, Keys.OemPeriod, Keys.OemQuestion };

        /// <summary>
        /// These three properties read controls from ItiApp.MainFrame.form_view_fixsub and give
        /// null while that form is absent, so callers must check for null before use.
        /// </summary>
        private NumericUpDownEx num_curl { get { if (ItiApp.MainFrame.form_view_fixsub != null) return ItiApp.MainFrame.form_view_fixsub.num_curl; else return null; } }
        private Button btn_rotate_CW { get { if (ItiApp.MainFrame.form_view_fixsub != null) return ItiApp.MainFrame.form_view_fixsub.btn_rotate_CW; else return null; } }
        private Button btn_rotate_W { get { if (ItiApp.MainFrame.form_view_fixsub != null) return ItiApp.MainFrame.form_view_fixsub.btn_rotate_W; else return null; } }
        private float fPrevFontSize = 1;
        
        string str_old_formula = "";
        string strPrefx = "";
        
        /// <summary>
        /// Fills the choice lists in a fixed order: font sizes, font names, currency samples, date
        /// formats, then operator characters. Each section that fails is logged through
        /// WriteEVNETECLogFile rather than thrown, so the form still opens with whatever items were
        /// added before the failure.
        /// </summary>
        public ItiPrpRect()
        {
            // The designer's EndInit calls raise the value handlers, which must not run yet.
            IsLoading = true;
            InitializeComponent();
            EvsavoLib.ResetControlFont(this);
            EvsavoLib.ResetControlPosition(this);

            #region FontSize
            // Each size in the shared m_nlistFontSize list becomes one string item, kept in list
            // order.
            foreach (int i in Evsavo.ItiObjectView.m_nlistFontSize)
            {
                comboBoxFontSize.Items.Add(Convert.ToString(i));
            }
            #endregion

            #region Font
            bool bFontLoaded = false;
            try
            {
                // Reading the shared lists throws if they are null. The catch then gives both
                // fresh empty lists, and because bFontLoaded stays false, the parsing branch below
                // refills them.
                bFontLoaded = (ItiApp.m_listFontNames.Count > 0 && ItiApp.m_listCharset.Count > 0);
            }
            catch (Exception e) { ItiApp.WriteEVNETECLogFile(e.ToString()); ItiApp.m_listFontNames = new List<string>(); ItiApp.m_listCharset = new List<byte>(); }
            #region bFontLoaded = false
            if (!bFontLoaded)
            {
                string str = "";
                int nIndex = 0;
                try
                {
                    // The enumeration result is one string with a face name and a charset per
                    // CRLF-separated line. The loop consumes it one line at a time until nothing
                    // is left.
                    str = ItiApp.GetEnumFontFamilies();
                    nIndex = 0;
                    while (str.Length > 0)
                    {
                        // A final line with no trailing CRLF is taken whole by using the full
                        // remaining length as its end.
                        nIndex = str.IndexOf("\r\n");
                        if (nIndex < 0)
                        {
                            nIndex = str.Length;
                        }
                        string strFont = str.Substring(0, nIndex);

                        if (strFont.Length > 0)
                        {
                            // The split is at the last colon, so a colon inside the face name
                            // survives. For example, "Arial:0" gives name "Arial" and charset "0".
                            // Lines with no colon are skipped.
                            int pos = strFont.LastIndexOf(":");
                            if (pos >= 0)
                            {
                                try
                                {
                                    string font_name = strFont.Substring(0, pos);
                                    string font_charset = strFont.Substring(pos + 1);
                                    pos = ItiApp.m_listFontNames.IndexOf(font_name);
                                    if (pos == -1)
                                    {
                                        try
                                        {
                                            // The charset is converted before either list is
                                            // touched. A non-numeric charset, or one above 255,
                                            // throws here, so the name and charset lists stay
                                            // index-aligned.
                                            byte charset = Convert.ToByte(font_charset);
                                            ItiApp.m_listFontNames.Add(font_name);
                                            ItiApp.m_listCharset.Add(charset);

                                            // The combo box shows the face name reported by the
                                            // last ItiFont created, not the enumerated text
                                            // itself.
                                            ItiFont ifnt = ItiFont.CreateItiFont(font_name, 8, FontStyle.Regular);
                                            ifnt = ItiFont.CreateItiFont(font_name, 8, FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout);

                                            comboBoxFontName.Items.Add(ifnt.lfFaceName);
                                        }
                                        catch (Exception e1) { ItiApp.WriteEVNETECLogFile(e1.ToString()); }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            // For a face already listed, a later line's charset
                                            // replaces a stored 0 or 1. A stored value above 1 is
                                            // kept.
                                            if (ItiApp.m_listCharset[pos] <= 1)
                                            {
                                                ItiApp.m_listCharset[pos] = Convert.ToByte(font_charset);
                                            }
                                        }
                                        catch (Exception e1) { ItiApp.WriteEVNETECLogFile(e1.ToString()); }
                                    }
                                }
                                catch (Exception e1) { ItiApp.WriteEVNETECLogFile(e1.ToString()); }
                            }
                        }

                        // Drops the consumed line plus its two CRLF characters. When no separator
                        // was found, the remainder is cleared, which ends the loop.
                        if (nIndex != str.Length)
                        {
                            str = str.Substring(nIndex + 2, str.Length - (nIndex + 2));
                        }
                        else
                        {
                            str = "";
                        }
                    }
                }
                catch (Exception e) { ItiApp.WriteEVNETECLogFile(e.ToString()); }
            }
                #endregion
            else
            {
                try
                {
                    // When the shared lists are already filled, only the names are copied into the
                    // combo box; the charsets stay in ItiApp.m_listCharset.
                    foreach (string strFontName in ItiApp.m_listFontNames)
                    {
                        comboBoxFontName.Items.Add(strFontName);
                    }
                }
                catch (Exception e) { ItiApp.WriteEVNETECLogFile(e.ToString()); }
            }

            // Sorting is switched on after filling, so combo box positions no longer match the
            // index order of ItiApp.m_listFontNames. Mapping a selection to its charset needs a
            // lookup by name.
            comboBoxFontName.Sorted = true;
            #endregion

            #region Currency and Date
            // Adds one sample item per currency symbol, such as "$1234". The item index is the
            // symbol's position in "¥$£€", and cmbCurrency_SelectedIndexChanged casts that index
            // to ItiCurrencySign.
            for (int i = 0; i < "¥$£€".Length; i++)
            {
                cmbCurrency.Items.Add("¥$£€"[i] + "1234");

            }

            DateTime dateTimeNow;
            DateTimeFormatInfo info;

            try
            {
                dateTimeNow = DateTime.Now;
                info = CultureInfo.CurrentCulture.DateTimeFormat;
                comboBoxUseDateFormat.Items.Clear();
                string strDate;

                // Each stored format becomes a sample rendered from the current time and culture,
                // so item i lines up with ItiRect.ListDateTimeFormat[i]. Year-only, month-only,
                // day-only and weekday-only formats get a Japanese label around the sample; all
                // other formats are expanded and rendered directly.
                for (int i = 0; i < ItiRect.ListDateTimeFormat.Count; i++)
                {
                    if (ItiRect.ListDateTimeFormat[i].ToLower() == "yyyy" || ItiRect.ListDateTimeFormat[i].ToLower() == "yy" || ItiRect.ListDateTimeFormat[i].ToLower() == "y")
                    {
                        comboBoxUseDateFormat.Items.Add("年のみ(" + dateTimeNow.ToString(ItiRect.ListDateTimeFormat[i], info) + ")");
                    }
                    else if (ItiRect.ListDateTimeFormat[i].ToLower() == "ee")
                    {
                        // For "ee", ItiRect.SpecialYear without its first two characters is used
                        // as the format string.
                        comboBoxUseDateFormat.Items.Add("年のみ(" + dateTimeNow.ToString(ItiRect.SpecialYear.Substring(2, ItiRect.SpecialYear.Length - 2), info) + ")");
                    }
                    else if (ItiRect.ListDateTimeFormat[i].ToLower() == "mm")
                    {
                        comboBoxUseDateFormat.Items.Add("月のみ(" + dateTimeNow.ToString(ItiRect.ListDateTimeFormat[i], info) + ")");
                    }
                    else if (ItiRect.ListDateTimeFormat[i].ToLower() == "dd")
                    {
                        comboBoxUseDateFormat.Items.Add("日のみ(" + dateTimeNow.ToString(ItiRect.ListDateTimeFormat[i], info) + ")");
                    }
                    else if (ItiRect.ListDateTimeFormat[i].ToLower() == "ddd")
                    {
                        comboBoxUseDateFormat.Items.Add("曜日のみ(" + dateTimeNow.ToString(ItiRect.ListDateTimeFormat[i], info) + ")");
                    }
                    else
                    {
                        // In a full format, "gg" is removed, "eeee" becomes SpecialYear, and "ee"
                        // becomes the time already rendered with the shortened SpecialYear. The
                        // order matters: replacing "ee" first would also hit both halves of
                        // "eeee".
                        strDate = ItiRect.ListDateTimeFormat[i].Replace("gg", "");
                        strDate = strDate.Replace("eeee", ItiRect.SpecialYear);
                        strDate = strDate.Replace("ee", dateTimeNow.ToString(ItiRect.SpecialYear.Substring(2, ItiRect.SpecialYear.Length - 2), info));


                        comboBoxUseDateFormat.Items.Add(dateTimeNow.ToString(strDate, info));
                    }
                }

                #region Operator
                // The button captions are appended so the token checks match exactly the
                // characters the buttons insert, with "&" added as an extra operator. These
                // strings must be filled before any formula editing runs.
                strOperator = strOperator + btnMultiply.Text + "&" + btnPlus.Text + btnMinus.Text;
                strBracketOpen += btnLeftBraket.Text;
                strBracketClose += btnRightBraket.Text;
                #endregion
                txtFormula.Font = this.Font;
            }
            catch (Exception e) { ItiApp.WriteEVNETECLogFile(e.ToString()); }
            #endregion
            IsLoading = false;
        }

        /// <summary>
        /// Applies the chosen currency to every rectangle in m_itiListRect after recording an undo
        /// step, hiding any open in-place text editor first. With chkCurrency unchecked, -1 is cast
        /// to ItiCurrencySign for each rectangle, while the registry still saves the combo index as
        /// the next default.
        /// </summary>
        private void cmbCurrency_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while the constructor fills the lists, since IsLoading is true then.
            if (IsLoading) return;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING) return;

            // The undo snapshot is taken before any rectangle changes.
            ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, Int32.MaxValue);


            foreach (ItiRect itiRect in m_itiListRect)
            {
                itiRect.m_enumCurrencyIdx = (ItiCurrencySign)(chkCurrency.Checked ? cmbCurrency.SelectedIndex : -1);
                // MakeFormatNumber runs after the sign is set, so the rebuilt display text uses
                // the new sign; Refresh then redraws it.
                itiRect.MakeFormatNumber();
                itiRect.Refresh();
            }

            ItiRegistry.AutoValue.Currency = cmbCurrency.SelectedIndex;

            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// Inserts the double-clicked entry's name, in quotes, into the formula, replacing the
        /// token around the caret. The token runs from just after the last operator or bracket
        /// before the caret up to the next operator or bracket at or after it.
        /// </summary>
        private void lstRectObject_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                string strItem = (string)lstRectObject.SelectedItem;
                int nStartIndex = 0;
                // Items have the form "name = value" from InsertItemsToList, and subtracting 1
                // drops the space before "=". For "Box1 = 12", "=" is at 5, the length is 4, and
                // the name is "Box1". A missing "=" or no selection makes Substring throw, and the
                // catch logs it.
                int nLength = strItem.IndexOf("=") - 1;
                strItem = strItem.Substring(nStartIndex, nLength - nStartIndex);

                int nSelectButtonStart = txtFormula.SelectionStart;
                int nStringStart = txtFormula.SelectionStart;
                string strPre = txtFormula.Text.Substring(0, nSelectButtonStart);

                // Adding 1 turns the index of the last separator into the start of the token after
                // it. With no separator, LastIndexOfAny gives -1 and the start becomes 0.
                nSelectButtonStart = Math.Max(strPre.LastIndexOfAny(strOperator.ToCharArray()), Math.Max(strPre.LastIndexOfAny(strBracketOpen.ToCharArray()), strPre.LastIndexOfAny(strBracketClose.ToCharArray()))) + 1;
                if (nSelectButtonStart < 0) nSelectButtonStart = 0;
                // Scans forward from the caret to the next operator or bracket, so the rest of the
                // current token is dropped as well.
                while (nStringStart < txtFormula.Text.Length)
                {
                    string strBefore = txtFormula.Text.Substring(nStringStart, 1);
                    if (strOperator.IndexOf(strBefore) != -1 || strBracketOpen.IndexOf(strBefore) != -1 || strBracketClose.IndexOf(strBefore) != -1)
                    {
                        break;
                    }
                    else
                    {
                        nStringStart++;
                    }
                }
                strPre = txtFormula.Text.Substring(nStringStart);
                // The text before the token goes through AddStringInEquation, which may append the
                // quoted name, replace the tail or refuse it. The text from the next separator
                // onward is then reattached, and the caret moves to the end.
                txtFormula.Text = AddStringInEquation(txtFormula.Text.Substring(0, nSelectButtonStart), "\"" + strItem + "\"") + strPre;
                txtFormula.SelectionStart = txtFormula.TextLength;
                txtFormula.Focus();
            }
            catch (Exception ex1) { ItiApp.WriteEVNETECLogFile(ex1.ToString()); }
        }

        /// <summary>
        /// Match evaluator for MakeRealFormulaString. It replaces each match with its "cell" group,
        /// which drops the leading "t".
        /// </summary>
        string getCellName(System.Text.RegularExpressions.Match m)
        {
            return m.Groups["cell"].Value;
        }
        /// <summary>
        /// Converts the displayed formula, where references are quoted, into the stored form.
        /// Splitting on quotes yields every piece, quoted or not. A piece that resolves to a cell
        /// of SheetForFormula loses its quotes. A piece IsUsedName finds with flag 1 becomes "n"
        /// plus the returned index, so "Box1" at index 3 gives n3. A piece found only with flag 0
        /// makes the whole result null, which SetFormula reports as an invalid reference.
        /// </summary>
        private string MakeRealFormulaString(string strInput)
        {

            char[] sep = { '\"' };
            String[] strSplitList = strInput.Split(sep);
            string strNew = strInput;
            bool bUsedValid = false;
            int nIndex = -1;
            int nIndexForLabel = 1;  
            SheetView sheetView = ItiApp.MainFrame.SheetForFormula;
            Cell cell = null;
            // Matches "t" followed by capitals and digits. For example, "tB12" becomes "B12" after
            // replacement.
            Regex regex = new Regex("t(?<cell>[A-Z]+[0-9]+?)+");
            foreach (string str in strSplitList)
            {
                string strTemp = str;

                // The receiver of Equals is evaluated before the assignment in its argument, so
                // the piece is compared with its own replaced form. Only pieces that changed are
                // tried as cell addresses.
                if (!strTemp.Equals(strTemp = regex.Replace(strTemp, getCellName))) 
                {
                    // The replacement targets the original quoted piece, so the stored formula
                    // keeps "tB12" with its "t", just unquoted.
                    cell = sheetView.Cells[strTemp];
                    if (cell != null)
                    {
                        strNew = strNew.Replace("\"" + str + "\"", str);
                        continue;
                    }
                }

                // nIndexForLabel is a separate variable, so the flag-0 lookup cannot overwrite the
                // index used for the "n" reference.
                bUsedValid = ItiApp.MainFrame.Document.IsUsedName(str, ref nIndex, 1);
                if (ItiApp.MainFrame.Document.IsUsedName(str, ref nIndexForLabel, 0) && !bUsedValid)
                {
                    return null;
                }
                else if (bUsedValid)
                {
                    strNew = strNew.Replace("\"" + str + "\"", "n" + nIndex.ToString());
                }
            }

            return strNew;
        }

        /// <summary>
        /// Works in two directions. With bNomalize true, line breaks are removed and the escapes
        /// \n, \\, \' and \" are swapped for placeholder sequences. With false, each
        /// quote-separated piece that is neither a cell nor a flag-0 name gets the placeholders
        /// turned back, and the quote placeholder becomes a plain double quote.
        /// </summary>
        private string NomalizeFormula(string strInput, bool bNomalize)
        {
            if (bNomalize == false)
            {
                char[] sep = { '\"' };
                String[] strSplitList = strInput.Split(sep);
                bool bUsedName = false;
                int n = -1;
                SheetView sheetView = ItiApp.MainFrame.SheetForFormula;
                Cell cell = null;
                string sInput;
                foreach (string str in strSplitList)
                {
                    if (str == "") continue;
                    sInput = str;
                    // Every "t" is removed, not only a leading one, before the cell lookup.
                    sInput = sInput.Replace("t", "");

                    cell = sheetView.Cells[sInput];
                    if (cell == null)
                    {
                        bUsedName = ItiApp.MainFrame.Document.IsUsedName(str, ref n, 0);
                        if (!bUsedName)
                        {
                            sInput = str.Replace("\n", "");
                            sInput = sInput.Replace("\r", "");
                            sInput = sInput.Replace("^þ^", "\\n");
                            sInput = sInput.Replace("^ý^", @"\\");
                            sInput = sInput.Replace("^ü^", "\\'");
                            sInput = sInput.Replace("^ú^", "\"");
                            
                            // The replacement runs over the whole input, so every occurrence of
                            // this piece's text changes, not just this one.
                            strInput = strInput.Replace(str, sInput);
                        }
                    }
                }
                return strInput;
            }
            // Raw line breaks are removed before the escape sequences are swapped.
            strInput = strInput.Replace("\n", "");
            strInput = strInput.Replace("\r", "");
            strInput = strInput.Replace("\\n", "^þ^");
            strInput = strInput.Replace("\\\\", "^ý^");
            strInput = strInput.Replace("\\'", "^ü^");
            strInput = strInput.Replace("\\\"", "^ú^");
            return strInput;
        }

        /// <summary>
        /// Applies CanInput's decision: Not leaves the text as is, Add appends the token, and
        /// Replace swaps the trailing part. Under Replace, text ending in a closing bracket comes
        /// back unchanged. Otherwise the text after the last operator or opening bracket is
        /// dropped: "a+b" with "5" gives "a+5", "a+" with "-" gives "a-" when both are operators,
        /// and text containing neither is replaced whole.
        /// </summary>
        private string AddStringInEquation(string strParsing, string strInput)
        {
            if (strInput.Length < 1) return strParsing;

            switch (CanInput(strParsing, strInput))
            {
                case ActionAdd.Not:
                    return strParsing;
                case ActionAdd.Add:
                    return strParsing + strInput;
                case ActionAdd.Replace:
                    try
                    {
                        string strTemp;

                        int index = strParsing.Substring(strParsing.Length - 1, 1).LastIndexOfAny(strBracketClose.ToCharArray());
                        if (index != -1)
                        {
                            strTemp = strParsing;
                            return strTemp;
                        }
                        else if (index == -1)
                        {
                            index = Math.Max(index, Math.Max(strParsing.LastIndexOfAny(strOperator.ToCharArray()), strParsing.LastIndexOfAny(strBracketOpen.ToCharArray())));
                        }

                        if (index == -1)
                        {
                            strTemp = strInput;

                        }
                        else if (index == strParsing.Length - 1)
                        {
                            strTemp = strParsing.Substring(0, strParsing.Length - 1) + strInput;
                        }
                        else
                        {
                            strTemp = strParsing.Substring(0, index + 1) + strInput;
                        }
                        return strTemp;
                    }
                    catch (Exception e)
                    {
                        ItiApp.WriteEVNETECLogFile(e.ToString());
                    }
                    return strParsing;
                default:
                    return strParsing;
            }
        }

        /// <summary>
        /// Shows p as a tooltip over the sender, which must be a Control; a failed cast or any
        /// other error is only logged.
        /// </summary>
        private void ShowErrorMessage(object sender, string p)
        {
            try
            {
                toolTip.Show(p, (Control)sender);
            }
            catch (Exception e) { ItiApp.WriteEVNETECLogFile(e.ToString()); }
        }

        /// <summary>
        /// Adds a "name = value" line for a rectangle, which lstRectObject_MouseDoubleClick later
        /// splits at "=". A rectangle is listed by its table cell label if it has one, otherwise by
        /// Name, and rectangles already in m_itiListRect are skipped. A labelled rectangle outside
        /// a label table shows its own text cleaned to a plain number. Other rectangles show the
        /// formula sheet value at row Index - 1.
        /// </summary>
        private void InsertItemsToList(ItiRect itiRect)
        {
            string strValue = "";
            bool bTable = (itiRect.m_TableCellLabel != null && itiRect.m_TableCellLabel != "");

            SheetView sheetView;
            // Command-line processing reads ItiApp.fpSheetForFormula instead of the main frame's
            // sheet.
            if (!ItiApp.IsProcessCommandLine)
            {
                sheetView = ItiApp.MainFrame.SheetForFormula;
            }
            else
            {
                sheetView = ItiApp.fpSheetForFormula;
            }
            if (itiRect.m_TableCellLabel != null && itiRect.m_TableCellLabel != "" && !itiRect.IsInLabelTable)
            {
                if (itiRect.m_strNumerical != null && itiRect.m_strNumerical != "")
                {
                    // Thousands separators and currency symbols are stripped out. A rectangle with
                    // no m_strNumerical starts from "0.0" instead.
                    strValue = itiRect.Text.Replace(",", "");
                    for (int i = 0; i < "¥$£€".Length; i++)
                    {
                        strValue = strValue.Replace(Convert.ToString("¥$£€"[i]), "");
                    }
                }
                else
                {
                    strValue = "0.0";
                }
                // Leading zeros are trimmed, keeping the last character, and then trailing zeros
                // after a point, keeping the first. For example: "0012.500" gives "12.500", then
                // "12.5"; "0.50" gives ".50", ".5", then "0.5"; "12.0" gives "12.", then "12";
                // "000" gives "0", then "0.0".
                int j = 0;
                while (j < strValue.Length - 1 && strValue[j] == '0')
                {
                    ++j;
                }
                strValue = strValue.Substring(j);
                if (strValue.Contains('.'))
                {
                    j = strValue.Length - 1;
                    while (j >= 1 && strValue[j] == '0')
                    {
                        --j;
                    }
                    strValue = strValue.Substring(0, j + 1);
                }
                // Guards the strValue[0] access below. This is reached when the box text is empty.
                if (strValue == "")
                {
                    strValue = "0.0";
                }
                if (strValue[0] == '.')
                {
                    strValue = "0" + strValue;
                }
                if (strValue[strValue.Length - 1] == '.')
                {
                    strValue = strValue.Substring(0, strValue.Length - 1);
                }
                if (strValue == "0")
                {
                    strValue = "0.0";
                }
            }
            else
            {
                // The column depends on IsInLabelTable. Stored values keep the quote placeholder,
                // which is turned back into a double quote for display.
                strValue = Convert.ToString(sheetView.GetValue(itiRect.Index - 1, itiRect.IsInLabelTable ? 499 : 500));
                strValue = strValue.Replace("^ú^","\"");
            }
            if (m_itiListRect.IndexOf(itiRect) < 0) lstRectObject.Items.Add((bTable?itiRect.m_TableCellLabel : itiRect.Name)+ " = " + strValue);
        }     

        /// <summary>
        /// True when the text ends in an operator or an opening bracket, meaning a value may
        /// follow. Empty text makes Substring throw, so CanInput checks the length before calling
        /// this.
        /// </summary>
        private bool IsLastOperator(string strParsing)
        {
            string strTemp = strParsing.Substring(strParsing.Length - 1, 1);
            if (strOperator.IndexOf(strTemp) != -1 || strBracketOpen.IndexOf(strTemp) != -1)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// True only when "&amp;" appears after the first character; an "&amp;" at index 0, or none
        /// at all, gives false.
        /// </summary>
        private bool checkFormulaValue(string formulaValue)
        {
            if (formulaValue.IndexOf("&") > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validates txtFormula and stores it on each rectangle: FormulaText gets the displayed
        /// text and Formula gets the converted form. An unknown name fails with
        /// Resources.InvalidFormulaReference and any other failure with Resources.InvalidFormula,
        /// shown in a message box with the caret restored. With bAllowEmptyFormula false it returns
        /// true even after an error. With it true, an empty box succeeds at once and anything else
        /// returns whether validation passed.
        /// </summary>
        private bool SetFormula( bool bAllowEmptyFormula)
        {
            int nSelectStart = txtFormula.SelectionStart;
            string strErrorMessage = "";
            System.Drawing.Region region = new Region();
            try
            {
                string str = txtFormula.Text;
                string strTemp = "";

                if (str == "")
                {
                    if (bAllowEmptyFormula)
                    {
                        return true;
                    }
                }


                strTemp = MakeRealFormulaString(str);
                if (strTemp == null)
                {
                    throw new Exception("", new Exception(Resources.InvalidFormulaReference));
                }
                strTemp = NomalizeFormula(strTemp, true);

                if (strTemp == "")
                {
                    throw new Exception();
                }
                else
                {
                    foreach (ItiRect itiRect in m_itiListRect)
                    {
                        region.Union(itiRect.ClipRegion());
                        itiRect.FormulaText = str;
                        if (!this.checkFormulaValue(strTemp))
                        {
                            // The "&" check sees the appended "&''" on later passes, so it is
                            // added only once even though it sits inside the loop.
                            strTemp += "&''";
                        }
                        itiRect.Formula = strTemp;
                    }
                }
            }
            catch (Exception ex1)
            {
                if (ex1.InnerException != null)
                {
                    strErrorMessage = ex1.InnerException.Message;
                }
                else
                {
                    strErrorMessage = Resources.InvalidFormula;
                }
                // On failure, FormulaText is cleared only on rectangles whose Formula is still
                // empty.
                foreach (ItiRect itiRect in m_itiListRect)
                {
                    if (itiRect.Formula == "")
                    {
                        itiRect.FormulaText = "";
                    }
                }

            }
            finally
            {
                if (strErrorMessage != "") 
                {
                    MessageBox.Show(strErrorMessage, Application.ProductName);
                    txtFormula.Focus();
                    txtFormula.SelectionStart = nSelectStart;
                    txtFormula.SelectionLength = 0;
                }
            }

            ItiApp.MainFrame.Workspace.Invalidate(region);
            if (!bAllowEmptyFormula)
            {
                return true;
            }
            if (strErrorMessage == "")
            {
                // Only a successful check with bAllowEmptyFormula true sets m_bInputSettle and
                // turns off the document's object-selection mode for formula editing.
                m_bInputSettle = true;
                ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit = false;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks, in this order, strOperator, strBracketOpen, strBracketClose, and then number
        /// forms. Because IndexOf tests substrings, a multi-character token that appears inside
        /// those strings also matches, and an empty token counts as an operator.
        /// </summary>
        private InputSign IsOperator(string strToken)
        {
            if (strOperator.IndexOf(strToken) != -1)
            {
                return InputSign.Operator;
            }
            if (strBracketOpen.IndexOf(strToken) != -1)
            {
                return InputSign.OpenBracket;
            }
            if (strBracketClose.IndexOf(strToken) != -1)
            {
                return InputSign.CloseBracket;
            }
            float fl_temp = 0;
            string str_temp = strToken;

            str_temp = str_temp.ToLower().Replace("n", "1"); // 记录间'nXX'的引用如 n1、n12、n123等

            if (float.TryParse(str_temp, out fl_temp))
            {
                return InputSign.Number;
            }

            str_temp = strToken ;
            SheetView sheetView = ItiApp.MainFrame.SheetForFormula;
            Cell cell = null;
            try
            {
                // A token that names a cell of SheetForFormula once its "t" is removed counts as a
                // number. A lookup that throws, or any other token such as a quoted name, gives
                // Error.
                cell = sheetView.Cells[str_temp.Replace("t","")];
            }
            catch
            {
                cell = null;
            }
            if (cell != null)
            {
                return InputSign.Number;
            }
            return InputSign.Error;
        }


        /// <summary>
        /// On empty text, any token except an operator is added. Otherwise an operator replaces a
        /// trailing operator or opening bracket, or else is appended. An opening bracket is added
        /// only after an operator or opening bracket. A closing bracket needs a preceding value and
        /// more openings than closings. A number is appended after an operator and otherwise
        /// replaces the trailing value. Error tokens and exceptions fall through to Add.
        /// </summary>
        private ActionAdd CanInput(string strParsing, string strToken)
        {
            if (strParsing.Length < 1)
            {
                if (IsOperator(strToken) != InputSign.Operator)
                {
                    return ActionAdd.Add;
                }
                else
                {
                    return ActionAdd.Not;
                }
            }
            if (strToken.Length < 1)
            {
                return ActionAdd.Not;
            }

            try
            {
                bool lastOperator = IsLastOperator(strParsing);

                switch (IsOperator(strToken))
                {
                    case InputSign.Operator:
                        if (lastOperator)
                        {
                            return ActionAdd.Replace;
                        }
                        else
                        {
                            return ActionAdd.Add;
                        }
                    case InputSign.OpenBracket:
                        if (lastOperator)
                        {
                            if (strBracketOpen.IndexOf(strParsing.Substring(strParsing.Length - 1, 1)) != -1)
                            {
                                return ActionAdd.Add;
                            }
                            else if (strBracketClose.IndexOf(strParsing.Substring(strParsing.Length - 1, 1)) != -1)
                            {
                                return ActionAdd.Not;
                            }
                            else
                            {
                                return ActionAdd.Add;
                            }
                        }
                        else
                        {
                            return ActionAdd.Not;
                        }
                    case InputSign.CloseBracket:
                        if (!lastOperator)
                        {
                            int nCountBracketOpen = 0;
                            int nCountBracketClose = 0;
                            // Counts every bracket in the whole text. For example, "(a+(b)" has
                            // two openings and one closing, so one more closing bracket is
                            // allowed.
                            foreach (char c in strParsing.ToCharArray())
                            {
                                if (strBracketOpen.IndexOf(Convert.ToString(c)) != -1)
                                {
                                    nCountBracketOpen++;
                                }
                                if (strBracketClose.IndexOf(Convert.ToString(c)) != -1)
                                {
                                    nCountBracketClose++;
                                }
                            }
                            if (nCountBracketOpen > nCountBracketClose)
                            {
                                return ActionAdd.Add;
                            }
                            else
                            {
                                return ActionAdd.Not;
                            }
                        }
                        else
                        {
                            return ActionAdd.Not;
                        }
                    case InputSign.Number:
                        if (lastOperator)
                        {
                            return ActionAdd.Add;
                        }
                        else
                        {
                            return ActionAdd.Replace;
                        }
                }
            }
            catch (Exception e)
            {
                ItiApp.WriteEVNETECLogFile(e.ToString());
            }
            return ActionAdd.Add;
        }
    }
}
