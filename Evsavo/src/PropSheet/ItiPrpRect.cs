/*
 * Drives the formula panel and the number-format controls of the property dialog for rectangle
 * objects. LoadFormulaInfo takes the selected rects, fills the source-object list from their
 * document, and shows each setting either as the value all selected rects share or as a blank or
 * indeterminate state when they differ. Key and button handlers put formula characters in at the
 * caret. Enter or the settle button records an undo step, applies the text through SetFormula and
 * refreshes the views. The format handlers write the chosen value into every rect in
 * m_itiListRect, store it in ItiRegistry.AutoValue, mark the document modified and repaint. The
 * IsLoading flag keeps programmatic control changes from running these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// ITIオブジェクトプロパティダイアログクラス
    /// </summary>
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Reads the document from m_itiListRect[0], so the list must hold at least one rect. With
        /// an empty list the indexing throws, the catch below logs it, and the remaining controls
        /// keep their earlier values.
        /// </summary>
        private void LoadFormulaInfo(List<Evsavo.Objects.ItiRect> itilistRect)
        {
            // Reused for each property block below and reset to true before each comparison.
            var isEqual = true;
            try
            {
                // Unchecking here raises chk_edit_formula_CheckedChanged, which checks the box
                // again unless IsLoading is set, so the unchecking only lasts while loading.
                if (chk_edit_formula.Checked)
                {
                    chk_edit_formula.Checked = false;
                }
                // Every later handler in this dialog applies its change to each rect stored here.
                m_itiListRect = itilistRect;
                // Cleared first so repeated loads rebuild the list rather than append duplicate
                // entries.
                lstRectObject.Items.Clear();

                var ci = new System.Globalization.CultureInfo("ja-JP", true);
                ci.NumberFormat.NumberDecimalDigits = 99;
                // In forced label-table editing only rects inside a label table are listed.
                // Otherwise only rects outside one are listed.
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    // 強制ラベルテーブルのみ入力
                    foreach (var obj in m_itiListRect[0].m_pDocument.m_listObjects)
                    {
                        if (obj is Evsavo.Objects.ItiRect && ((Evsavo.Objects.ItiRect)obj).IsInLabelTable)
                        {
                            this.InsertItemsToList((Evsavo.Objects.ItiRect)obj);
                        }
                    }
                }
                else
                {
                    // Walks the document's top-level objects only. Loose rects, the rects of table
                    // links and the members of groups are listed, and label tables are skipped.
                    foreach (var obj in m_itiListRect[0].m_pDocument.m_listObjects)
                    {
                        if (obj is Evsavo.Objects.ItiRect && !((Evsavo.Objects.ItiRect)obj).IsInLabelTable)
                        {
                            // 単体のソースオブジェクトはラベルテーブル以外
                            this.InsertItemsToList((Evsavo.Objects.ItiRect)obj);
                            continue;
                        }
                        // Linked rects are added without testing IsInLabelTable.
                        if (obj is Evsavo.Objects.ItiTableLink)
                        {
                            var link = (Evsavo.Objects.ItiTableLink)obj;
                            foreach (var o in link.m_listLinkRect)
                            {
                                this.InsertItemsToList(o);
                            }
                            continue;
                        }
                        if (obj is Evsavo.Objects.ItiLabelTable)
                        {
                            continue;
                        }
                        // Goes one level into a group. A group nested inside it is not searched.
                        if (obj is Evsavo.Objects.ItiGroup)
                        {
                            foreach (var o in ((Evsavo.Objects.ItiGroup)obj).m_listGroupObject)
                            {
                                if (o is Evsavo.Objects.ItiRect && !((Evsavo.Objects.ItiRect)o).IsInLabelTable)
                                { // ラベルテーブル以外
                                    this.InsertItemsToList((Evsavo.Objects.ItiRect)o);
                                    continue;
                                }
                                if (o is Evsavo.Objects.ItiLabelTable)
                                {
                                    continue;
                                }
                                if (o is Evsavo.Objects.ItiTableLink)
                                {
                                    var link = (Evsavo.Objects.ItiTableLink)o;
                                    foreach (var o2 in link.m_listLinkRect)
                                    {
                                        this.InsertItemsToList(o2);
                                    }
                                }
                            }
                        }
                    }
                }
                // 計算式
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    // Comparing each rect with its neighbour is enough to prove all are equal.
                    // Formulas A, A, B fail at i = 2, and the box is left empty.
                    if (m_itiListRect[i].Formula != m_itiListRect[i - 1].Formula)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    // The comparison uses Formula, but the box shows the first rect's FormulaText
                    // run through NomalizeFormula.
                    this.txtFormula.Text = this.m_itiListRect[0].FormulaText;
                    this.txtFormula.Text = this.NomalizeFormula(this.txtFormula.Text, false);
                }
                else
                {
                    this.txtFormula.Text = "";
                }
                // In the preview panel the formula box is always blank, whatever the rects hold.
                if (ItiApp.IsPreviewObjectPanel)
                {
                    txtFormula.Text = "";
                }
                // Marks the formula as settled. btnMultiply_Click clears the flag after each
                // inserted character.
                m_bInputSettle = true;

                // 小数点以下表示
                isEqual = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].m_enumNumPoint != this.m_itiListRect[i - 1].m_enumNumPoint)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    // The enum value is used directly as the combo index, so the combo's item
                    // order must match ItiNumPoint. cmbDecimalNum_SelectedIndexChanged casts the
                    // index back the same way.
                    this.cmbDecimalNum.SelectedIndex = (int)this.m_itiListRect[0].m_enumNumPoint;
                }
                else
                {
                    // Index -1 shows no selection, which stands for mixed values across the
                    // selected rects.
                    this.cmbDecimalNum.SelectedIndex = -1;
                }
                // 四捨五入方法
                isEqual = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].m_enumRound != this.m_itiListRect[i - 1].m_enumRound)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    // Same index-to-enum pairing as the decimal combo, here with ItiRoundMethod
                    // and cmbRound_SelectedIndexChanged.
                    this.cmbRound.SelectedIndex = (int)this.m_itiListRect[0].m_enumRound;
                }
                else
                {
                    this.cmbRound.SelectedIndex = -1;
                }
                // 1000単位の表示
                isEqual = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].m_bUseComma != this.m_itiListRect[i - 1].m_bUseComma)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    this.chk1000.CheckState = this.m_itiListRect[0].m_bUseComma ?
                        CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    // Indeterminate is the mixed state. WinForms reports Checked as true for it,
                    // so the handler would treat a click from here as checked or unchecked by the
                    // new state only.
                    this.chk1000.CheckState = CheckState.Indeterminate;
                }
                // 通貨表示
                isEqual = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].m_enumCurrencyIdx != this.m_itiListRect[i - 1].m_enumCurrencyIdx)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    // The box is checked for any currency sign other than None, and the combo
                    // index is the enum value itself.
                    this.chkCurrency.CheckState =
                        this.m_itiListRect[0].m_enumCurrencyIdx == Evsavo.Objects.ItiCurrencySign.None ?
                        CheckState.Unchecked : CheckState.Checked;
                    this.cmbCurrency.SelectedIndex = (int)this.m_itiListRect[0].m_enumCurrencyIdx;
                }
                else
                {
                    this.chkCurrency.CheckState = CheckState.Indeterminate;
                    // Left enabled in the mixed state so a sign can still be picked.
                    this.cmbCurrency.Enabled = true;
                    this.cmbCurrency.SelectedIndex = -1;
                }
                // ゼロの表示
                isEqual = true;
                for (int i = 1; i < m_itiListRect.Count; i++)
                {
                    if (this.m_itiListRect[i].m_bHideZero != this.m_itiListRect[i - 1].m_bHideZero)
                    {
                        isEqual = false;
                        break;
                    }
                }
                if (isEqual)
                {
                    // The checked state mirrors m_bHideZero, so checked means zeros are hidden.
                    this.chkZeroShow.CheckState = this.m_itiListRect[0].m_bHideZero ?
                        CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    this.chkZeroShow.CheckState = CheckState.Indeterminate;
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a half-filled dialog stays on screen.
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>
        /// When a key press set bIsChanged, looks at the character just before the caret and swaps
        /// listed symbols for ASCII '(' '*' ')'. Any other text change only marks the document
        /// modified.
        /// </summary>
        private void txtFormula_TextChanged(object sender, EventArgs e)
        {
            // Programmatic text changes while loading neither rewrite symbols nor mark the
            // document modified.
            if (IsLoading) { return; }
            // 計算式変更の場合、文字
            // bIsChanged:true<-通常のキーは全角を持つ
            // bIsChanged:false<-矢印キー等を使う場合は全角にしない
            this.txtFormula.Font = this.Font;
            if (this.bIsChanged)
            {
                // Cleared before the Text assignments below, because they raise TextChanged again
                // and must not rerun this replacement.
                bIsChanged = false;
                // The typed character is taken to sit just before the caret. For text "12X" with
                // the caret at 3, index 2 is examined, and a match at index 2 or 3 of
                // strHalfFullSymbols gives "12*". With the caret at 0, Substring throws and the
                // empty catch ignores it.
                int selectionStart = this.txtFormula.SelectionStart - 1;
                try
                {
                    var insertChar = this.txtFormula.Text.Substring(selectionStart, 1);
                    int hankakuIndex = strHalfFullSymbols.IndexOf(insertChar);
                    // A character found at index 0–1 of strHalfFullSymbols becomes '(', one at 2–3
                    // becomes '*', and one at 4–5 becomes ')'. A character found at a higher index
                    // is left as typed.
                    if (hankakuIndex >= 0 && hankakuIndex <= 1)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, selectionStart) + '(' +
                            this.txtFormula.Text.Substring(selectionStart + 1, this.txtFormula.Text.Length - selectionStart - 1);
                    }
                    else if (hankakuIndex >= 2 && hankakuIndex <= 3)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, selectionStart) + '*' +
                            this.txtFormula.Text.Substring(selectionStart + 1, this.txtFormula.Text.Length - selectionStart - 1);
                    }
                    else if (hankakuIndex >= 4 && hankakuIndex <= 5)
                    {
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, selectionStart) + ')' +
                            this.txtFormula.Text.Substring(selectionStart + 1, this.txtFormula.Text.Length - selectionStart - 1);
                    }
                    if (hankakuIndex > -1)
                    {
                        // Reassigning Text moves the caret, so it is put back just after the
                        // replaced character.
                        this.txtFormula.SelectionStart = selectionStart + 1;
                    }
                }
                catch
                {
                }
            }
            string str = this.txtFormula.Text;
            // 【行辺】項目を使う場合が存在するので正規化が必要
            if (this.IsLoading)
            {
                this.txtFormula.Text = this.NomalizeFormula(str, false);
                return;
            }
            // Every user edit marks the document modified and updates the toolbar state.
            bIsChanged = false;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// ショートカットキー判定.
        /// 数字キーを入力するか、キーを押せばtextbox.keypressが発生します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtFormula_KeyDown(object sender, KeyEventArgs e)
        {
            // Set for every key so the following TextChanged scans the inserted character. Keys
            // that are suppressed below insert their own character instead.
            this.bIsChanged = true;
            if (e.Shift)
            {
                // Shift on its own passes through. Shift with any key in ShiftKeys is swallowed,
                // so those characters cannot be typed.
                if (e.KeyCode == Keys.ShiftKey)
                {
                    return;
                }
                else if (ShiftKeys.Contains(e.KeyCode))
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
            }
            else
            {
                if (e.KeyCode == Keys.Oemplus)//とりあえず'+'記号を無効にする。入力一貫性をチェックするためのもの
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    return;
                }
                else if (e.KeyCode == Keys.OemQuestion)
                {//割算
                    //１）テンキーで「/」、
                    //２）テンキーで「*」、
                    //３）テンキーで「+」、
                    //４）テンキーで「-」、。
                    //以上四つ単語を置き換えて、
                    //stringを直す。
                    if (e.KeyCode == Keys.OemQuestion)
                    {
                        // Inserts at the caret and ignores any selection. "ab|c" becomes "ab/c"
                        // with the caret at 3. The key press is suppressed so the key's own
                        // character is not typed as well.
                        int selectionStart = this.txtFormula.SelectionStart;
                        this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart)
                             + '/' + (this.txtFormula.SelectionStart != this.txtFormula.Text.Length
                             ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart,
                             this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        this.txtFormula.SelectionStart = selectionStart + 1;
                        return;
                    }
                }
            }
            // The numeric-keypad divide key takes the same insert-at-caret path and always gives
            // ASCII '/'.
            if (e.KeyCode == Keys.Divide)
            {
                int selectionStart = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart)
                    + '/' + (this.txtFormula.SelectionStart != this.txtFormula.Text.Length ?
                    this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart + 1;
                return;
            }
            else if (e.KeyCode == Keys.Multiply)
            {
                // Keypad multiply always inserts ASCII '*' in the same way.
                int selectionStart = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart)
                    + '*' + (this.txtFormula.SelectionStart != this.txtFormula.Text.Length ?
                    this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart + 1;
                return;
            }
            else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
            {
                // Both the keypad minus and the main-keyboard minus key insert ASCII '-'.
                int selectionStart = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart)
                    + '-' + (this.txtFormula.SelectionStart != this.txtFormula.Text.Length ?
                    this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart + 1;
                return;
            }
            else if (e.KeyCode == Keys.Add || (e.Shift && e.KeyCode == Keys.Oemplus))
            {
                // Keypad plus, or Shift with the plus key when ShiftKeys did not swallow it above,
                // inserts ASCII '+'.
                int selectionStart = this.txtFormula.SelectionStart;
                this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart)
                    + '+' + (this.txtFormula.SelectionStart != this.txtFormula.Text.Length ?
                    this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
                e.Handled = true;
                e.SuppressKeyPress = true;
                this.txtFormula.SelectionStart = selectionStart + 1;
                return;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter commits the formula. A text editor still open in the main frame is hidden
                // first so its edit does not linger.
                if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.Visible = false;
                }
                // Cleared so the normalizing Text assignment below is not scanned for symbol
                // replacement.
                this.bIsChanged = false;
                txtFormula.Text = NomalizeFormula(txtFormula.Text, false);
                // Recorded before SetFormula and the format clearing change the rects, so undo
                // returns to the state before this commit. The settle below records none.
                Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                bool bRet = SetFormula(true);
                if (bRet)
                {
                    // An empty committed formula also clears each rect's TextFormat.
                    if (txtFormula.Text == "")
                    {
                        foreach (Evsavo.Objects.ItiRect itiRect in m_itiListRect)
                        {
                            itiRect.TextFormat = "";
                        }
                    }
                    // Resetting the date-format and link-table controls under IsLoading keeps
                    // their change handlers from running.
                    IsLoading = true;
                    comboBoxUseDateFormat.SelectedIndex = -1; comboBoxUseDateFormat.Enabled = false; checkBoxUseDateFormat.CheckState = CheckState.Unchecked;
                    comboBoxField.SelectedIndex = -1; comboBoxField.Enabled = false; checkBoxLinkTable.CheckState = CheckState.Unchecked;
                    IsLoading = false;
                }

                e.Handled = true;
                e.SuppressKeyPress = true;
                // Settling runs only after SetFormula succeeded.
                if (bRet) { btnSettle_Click(sender, e); }
            }
        }

        // ==========================================.
        // Form event handlers
        // ==========================================.

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Empties the formula and turns on the document mode where clicking objects edits the
            // formula.
            this.txtFormula.Text = "";
            this.txtFormula.Focus();
            m_bInputSettle = true;
            ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit = true;
        }

        //[一字クリアー]ボタン
        private void btnBack_Click(object sender, EventArgs e)
        {
            // Deletes back to the start of the operand word before the caret, or a single operator
            // or closing bracket, or the selection if there is one.
            string strReplaced = this.txtFormula.Text;
            if (strReplaced.Length < 1)
            {
                this.txtFormula.Focus();
                return;
            }
            int idx = this.txtFormula.SelectionStart;
            // At the start of the text nothing can be deleted, and focus is not moved.
            if (idx <= 0)
            {
                // cursor can't be backed up anymore.
                return;
            }

            // A selection is removed as a whole, and the caret stays at the selection start.
            if (this.txtFormula.SelectedText.Length != 0)
            {
                // 選択範囲の削除
                strReplaced = strReplaced.Remove(this.txtFormula.SelectionStart, this.txtFormula.SelectionLength);
            }
            else
            {
                // Example, when IsLastOperator and strOperator both treat + and * as operators:
                // "A+BC*D" with the caret between B and C. The loop stops at '*' (idx 4), the
                // prefix "A+BC" is cut back to "A+", and "*D" is appended, giving "A+*D" with the
                // caret at 2.
                if (!this.IsLastOperator(this.txtFormula.Text.Substring(idx - 1, 1)) && strBracketClose.IndexOf(this.txtFormula.Text.Substring(idx - 1, 1)) == -1)
                {
                    // 演算記号 and 閉じ括弧でなければ演算単語まで削除
                    while (idx < this.txtFormula.Text.Length &&
                        (strBracketClose.IndexOf(this.txtFormula.Text[idx]) < 0 &&
                        !this.IsLastOperator(this.txtFormula.Text.Substring(idx, 1)) &&
                        idx > 0 &&
                        (strOperator.IndexOf(this.txtFormula.Text.Substring(idx - 1, 1)) == -1)))
                    {
                        // 記号まで
                        idx++;
                    }
                    // Everything from this point on is kept and appended after the shortened
                    // prefix.
                    int idxSav = idx;
                    strReplaced = this.txtFormula.Text.Substring(0, idx);
                    if (this.IsLastOperator(strReplaced))
                    {
                        // 末尾が演算記号
                        strReplaced = strReplaced.Substring(0, strReplaced.Length - 1);
                        idx--;
                    }
                    else if (strReplaced.Substring(strReplaced.Length - 1, 1).IndexOf(strBracketClose) != -1)
                    {
                        // 末尾が閉じ括弧
                        strReplaced = strReplaced.Substring(strReplaced.Length - 1, 1);
                    }
                    else
                    {
                        // The last operator or bracket in the prefix marks where the operand
                        // starts. With none, idx2 is -1 and the whole prefix is dropped.
                        int idx2 = Math.Max(Math.Max(strReplaced.LastIndexOfAny(strOperator.ToCharArray()),
                            strReplaced.LastIndexOfAny(strBracketOpen.ToCharArray())), strReplaced.LastIndexOfAny(strBracketClose.ToCharArray()));
                        strReplaced = strReplaced.Substring(0, idx2 + 1);
                        // 演算記号まで戻す
                        idx = idx2 + 1;
                    }
                    strReplaced += this.txtFormula.Text.Substring(idxSav);
                }
                else
                {
                    // An operator or closing bracket before the caret is removed as one character.
                    strReplaced = strReplaced.Substring(0, idx - 1) + strReplaced.Substring(idx);
                    idx--;
                }
            }

            this.txtFormula.Text = strReplaced;
            // Set after Text, since assigning Text resets the caret.
            this.txtFormula.SelectionStart = idx;

            this.txtFormula.Focus();
            // An emptied formula counts as settled.
            if (this.txtFormula.Text == "")
            {
                m_bInputSettle = true;
            }
        }


        /// <summary>
        /// One handler serves every keypad button and picks the character from the button's Name. A
        /// name not in the switch inserts '0'.
        /// </summary>
        private void btnMultiply_Click(object sender, EventArgs e)
        {
            char c = '0';
            switch (((Button)sender).Name)
            {
                case "btnNum0": c = '0'; break;
                case "btnNum1": c = '1'; break;
                case "btnNum2": c = '2'; break;
                case "btnNum3": c = '3'; break;
                case "btnNum4": c = '4'; break;
                case "btnNum5": c = '5'; break;
                case "btnNum6": c = '6'; break;
                case "btnNum7": c = '7'; break;
                case "btnNum8": c = '8'; break;
                case "btnNum9": c = '9'; break;
                case "btnNumPoint": c = '.'; break;
                case "btnMultiply": c = '*'; break;
                case "btnDivide": c = '/'; break;
                case "btnPlus": c = '+'; break;
                case "btnMinus": c = '-'; break;
                case "btnLeftBraket": c = '('; break;
                case "btnRightBraket": c = ')'; break;
                case "btnStrSum": c = '&'; break;
            }
            int iStart = this.txtFormula.SelectionStart;
            // Inserted at the caret, and any selected text is kept. The caret ends just after the
            // new character.
            this.txtFormula.Text = this.txtFormula.Text.Substring(0, this.txtFormula.SelectionStart) + c +
                (this.txtFormula.SelectionStart != this.txtFormula.Text.Length ? this.txtFormula.Text.Substring(this.txtFormula.SelectionStart, this.txtFormula.Text.Length - this.txtFormula.SelectionStart) : "");
            this.txtFormula.Focus();
            this.txtFormula.SelectionStart = iStart + 1;
            this.txtFormula.SelectionLength = 0;
            // Marks the formula as changed but not yet settled.
            m_bInputSettle = false;
        }

        /// <summary>
        /// Applies the formula text to all selected rects, or only restores the panel when there
        /// was no formula before and none now.
        /// </summary>
        private void btnSettle_Click(object sender, EventArgs e)
        {
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            string formula = this.txtFormula.Text;
            this.txtFormula.Text = formula;

            // Nothing was there and nothing was typed, so no undo step is recorded and SetFormula
            // is not called.
            if (this.str_old_formula == "" && this.txtFormula.Text == "")
            {
                RestoreProperties();
                return;
            }
            // Recorded before SetFormula changes the rects, so undo returns to the state before
            // this commit. The Enter path in the formula box has recorded it already.
            if (sender != txtFormula)
                Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            // When SetFormula returns false the rects keep their formulas, and only the object
            // view windows below are restored.
            if (SetFormula(true))
            {
                if (txtFormula.Text == "")
                {
                    FarPoint.Win.Spread.SheetView sheetview = ItiApp.IsProcessCommandLine ? ItiApp.fpSheetForFormula : ItiApp.MainFrame.SheetForFormula;
                    // Collects the clip region of each cleared rect so only those areas of the
                    // workspace are repainted.
                    System.Drawing.Region region = new System.Drawing.Region();
                    foreach (Evsavo.Objects.ItiRect rect in m_itiListRect)
                    {
                        // An empty formula clears both the stored formula and its display text on
                        // each rect.
                        rect.Formula = "";
                        rect.FormulaText = "";
                        region.Union(rect.ClipRegion());
                    }
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                }
                // The formula's result is shown at once (the Enter path settles here too).
                ItiApp.MainFrame.FormulaRefresh();

                // Reloads the panel from the rects after the commit.
                RestoreProperties();
                ItiApp.MainFrame.UpdateToolStrip();
            }
            // The object view windows are restored only when they exist and have a window handle.
            if (ItiApp.MainFrame.form_view_objects != null && (ItiApp.MainFrame.form_view_objects.IsHandleCreated))
            {
                ItiApp.MainFrame.form_view_objects.Restore();
            }
            if (ItiApp.MainFrame.form_view_fixsub != null && (ItiApp.MainFrame.form_view_fixsub.IsHandleCreated))
            {
                ItiApp.MainFrame.form_view_fixsub.Restore();
            }
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            // Puts back the text saved when editing began in chk_edit_formula_CheckedChanged.
            this.txtFormula.Text = this.str_old_formula;
            // IsLoading keeps the CheckedChanged handler from checking the box again.
            this.IsLoading = true;
            this.chk_edit_formula.Checked = false;
            this.IsLoading = false;
            m_bInputSettle = true;
            // Leaves the object-picking mode that btnClear_Click turns on.
            ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit = false;
            UpdateControls();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void chk_edit_formula_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // Starting an edit saves the current formula as str_old_formula, the text
            // btn_cancel_Click restores, and places the caret at the end.
            if (chk_edit_formula.Checked)
            {
                this.str_old_formula = this.txtFormula.Text;
                UpdateControls();
                ItiApp.MainFrame.UpdateToolStrip();
                this.txtFormula.Focus();
                this.txtFormula.SelectionStart = this.txtFormula.Text.Length;
                this.txtFormula.SelectionLength = 0;
            }
            else
            {
                // The user cannot uncheck the box. It is checked again under IsLoading, and
                // editing ends through btn_cancel_Click.
                this.IsLoading = true; this.chk_edit_formula.Checked = true;
                this.txtFormula.Focus();
                this.IsLoading = false;
            }
        }

        private void chk1000_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // 最下部の編集行の処理（移譲）
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = Evsavo.Objects.EDITOR_STATE.HIDE;
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING) { return; }

            //UNDOアクション追加
            Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, Int32.MaxValue);
            foreach (Evsavo.Objects.ItiRect itiRect in m_itiListRect)
            {
                // Checked is true for both the Checked and Indeterminate states.
                itiRect.m_bUseComma = this.chk1000.Checked;
                itiRect.Refresh();
            }
            // Also kept as the default for later use through ItiRegistry.AutoValue.
            ItiRegistry.AutoValue.Use1000 = this.chk1000.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void chkCurrency_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // 最下部の編集行の処理（移譲）
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = Evsavo.Objects.EDITOR_STATE.HIDE;
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING) { return; }
            // Checked selects currency index 0 and unchecked clears the selection. If the combo
            // already shows that index, setting it would raise no change event, so the combo
            // handler is called directly.
            if (this.cmbCurrency.SelectedIndex == (this.chkCurrency.Checked ? 0 : -1))
            {
                cmbCurrency_SelectedIndexChanged(sender, e);
            }
            else
            {
                // Setting a different index raises cmbCurrency_SelectedIndexChanged, which applies
                // the choice.
                this.cmbCurrency.SelectedIndex = this.chkCurrency.Checked ? 0 : -1;
            }
            ItiRegistry.AutoValue.CheckCurrency = this.chkCurrency.Checked;
            UpdateControls();

            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void chkZeroShow_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // In the preview panel no undo step is recorded, but the rects are still changed.
            if (!ItiApp.IsPreviewObjectPanel)
            {
                //UNDOアクション追加
                Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, Int32.MaxValue);
            }
            foreach (Evsavo.Objects.ItiRect itiRect in m_itiListRect)
            {
                itiRect.m_bHideZero = this.chkZeroShow.Checked;
                itiRect.Refresh();
                // Runs after Refresh on each rect, here and in the two combo handlers below.
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.HideZero = this.chkZeroShow.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
        }

        private void cmbDecimalNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // 最下部の編集行の処理（移譲）
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = Evsavo.Objects.EDITOR_STATE.HIDE;
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING) { return; }

            //UNDOアクション追加
            Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, Int32.MaxValue);
            foreach (Evsavo.Objects.ItiRect itiRect in m_itiListRect)
            {
                // The combo index is cast straight to ItiNumPoint, so the item order must match
                // the enum, as in LoadFormulaInfo.
                itiRect.m_enumNumPoint = (Evsavo.Objects.ItiNumPoint)this.cmbDecimalNum.SelectedIndex;
                itiRect.Refresh();
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.DecimalPoint = cmbDecimalNum.SelectedIndex;

            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
            // Decimal places and rounding change computed results, so formula results are
            // refreshed as well. The check-box handlers above do not do this.
            ItiApp.MainFrame.FormulaRefresh();
        }

        private void cmbRound_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) { return; }
            // 最下部の編集行の処理（移譲）
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = Evsavo.Objects.EDITOR_STATE.HIDE;
                ItiApp.MainFrame.TextEditor.Enabled = false;
                ItiApp.MainFrame.TextEditor.Visible = false;
            }
            if (ItiApp.MainFrame.TextEditor.State == Evsavo.Objects.EDITOR_STATE.EDITING) { return; }
            //UNDOアクション追加
            Evsavo.MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, Int32.MaxValue);
            foreach (Evsavo.Objects.ItiRect itiRect in m_itiListRect)
            {
                // Index-to-enum cast for ItiRoundMethod, matching the order LoadFormulaInfo relies
                // on.
                itiRect.m_enumRound = (Evsavo.Objects.ItiRoundMethod)this.cmbRound.SelectedIndex;
                itiRect.Refresh();
                itiRect.MakeFormatNumber();
            }
            ItiRegistry.AutoValue.DecimalRound = cmbRound.SelectedIndex;

            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.FormulaRefresh();
        }
    }
}
