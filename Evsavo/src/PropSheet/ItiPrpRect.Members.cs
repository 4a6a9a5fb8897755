/*
 * Backs a text-object property sheet whose pages edit every selected text object at once. While
 * the in-place text editor is editing, a control writes to the editor. Otherwise ApplyToRects
 * changes each object, repaints its old and new bounds and usually takes one undo step first. The
 * IsLoading flag tells the handlers to ignore changes the sheet makes to its own controls. A word
 * panel fills selected objects from an input history and from favourite words grouped in classes,
 * all held and saved by ItiInputWords.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;

namespace Evsavo.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        #region フィールド
        /// <summary>The text objects the sheet shows; set by LoadMainInfo/LoadFormulaInfo.</summary>
        private List<ItiRect> m_itiListRect;
        /// <summary>Set by a user pick in a combo, used once by its SelectedIndexChanged.</summary>
        private bool bIsUserMouseClick;
        /// <summary>The font name before the combo got the focus.</summary>
        private string strFontName = "";
        /// <summary>Step of the size auto-repeat; its sign is the direction.</summary>
        private float fIncrement;
        /// <summary>Whether the last restore found objects without link data.</summary>
        private bool lastNoLink;
        /// <summary>The name in the name box when it got the focus.</summary>
        private string strTxtName = "";
        /// <summary>True after a key that changes the formula text (see txtFormula_TextChanged).</summary>
        private bool bIsChanged;
        /// <summary>True once the prefix/suffix edit that has the focus has taken its undo step.</summary>
        private bool bPreSuffixUndoTaken;
        /// <summary>True once the word lists have been filled.</summary>
        private bool bWordsLoaded;
        #endregion

        #region 共通処理
        /// <summary>
        /// Enables or disables every page of the sheet: objects without link data cannot be
        /// edited here.
        /// </summary>
        private void EnableControl(bool bEnable)
        {
            // Only the direct children of each page are set; a disabled container in WinForms also
            // disables the controls inside it.
            foreach (TabPage page in tabRectPrp.TabPages)
            {
                foreach (Control c in page.Controls)
                {
                    c.Enabled = bEnable;
                }
            }
        }

        /// <summary>
        /// Sets the check box to the state; its CheckedChanged handler runs only when the state
        /// really changes.
        /// </summary>
        private void HceckStateChangeOff(CheckBox checkBox, CheckState state)
        {
            // IsLoading is set true only when the box already has the target state, so the handler
            // stays quiet on a no-op and runs normally on a real change; the old flag is put back
            // afterwards.
            bool save = IsLoading;
            IsLoading = (checkBox.CheckState == state);
            checkBox.CheckState = state;
            IsLoading = save;
        }

        /// <summary>
        /// Converts a horizontal length between the document unit (points) and the display
        /// unit of the sheet (pixels of the background image). bToDisplay: points to pixels.
        /// </summary>
        private float convertHResolution(float fValue, bool bToDisplay)
        {
            return ConvertResolution(fValue, bToDisplay, true);
        }

        /// <summary>As convertHResolution, for vertical lengths.</summary>
        private float convertVResolution(float fValue, bool bToDisplay)
        {
            return ConvertResolution(fValue, bToDisplay, false);
        }

        /// <summary>
        /// Falls back to the screen resolution and uses the background image's DPI when a document
        /// image exists. Example at 96 DPI: 12 pt to display is 12 * 96 / 72 = 16.0 px, rounded to
        /// one decimal; 16 px back is 16 * 72 / 96 = 12 pt.
        /// </summary>
        internal static float ConvertResolution(float fValue, bool bToDisplay, bool bHorizontal)
        {
            // In pixel mode the document already works in pixels.
            if (ItiDocument.DisplaySystemPixelUnit)
                return fValue;
            float fDpi = bHorizontal ? ItiApp.ScreenResolution.X : ItiApp.ScreenResolution.Y;
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.Document != null && ItiApp.MainFrame.Document.BackgroundImage != null)
            {
                Bitmap bmp = ItiApp.MainFrame.Document.BackgroundImage;
                fDpi = bHorizontal ? bmp.HorizontalResolution : bmp.VerticalResolution;
            }
            // A zero or negative DPI would divide by zero or flip the sign, so the value passes
            // through unchanged.
            if (fDpi <= 0)
                return fValue;
            if (bToDisplay)
                return (float)Math.Round(fValue * fDpi / 72f, 1);
            return fValue * 72f / fDpi;
        }

        /// <summary>
        /// Applies a change to the selected text objects with one undo step, then repaints
        /// them and marks the document modified.
        /// </summary>
        private void ApplyToRects(Action<ItiRect> apply, bool bUndo)
        {
            // An empty selection does nothing at all, so no empty undo step is recorded.
            if (m_itiListRect == null || m_itiListRect.Count == 0)
                return;
            // The undo step is taken once for the whole selection, before any object changes, so
            // one user action undoes in one step; in the preview object panel no undo is taken.
            if (bUndo && !ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                // The bounds are merged before and after the change, so the area an object leaves
                // and the area it now covers are both repainted.
                region.Union(r.ClipRegion());
                apply(r);
                r.Refresh();
                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }

        /// <summary>
        /// True while the main frame's text editor is open on an object; handlers then send changes
        /// to the editor instead of the stored objects and take no undo step.
        /// </summary>
        private bool IsEditing
        {
            get { return ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING; }
        }
        #endregion

        #region フォーム
        private void ItiPrpRect_Load(object sender, EventArgs e)
        {
            LoadWordLists();
        }

        /// <summary>
        /// The sheet lives as long as the main window (its page is shown in the property
        /// panel), so a close by the user only hides it.
        /// </summary>
        private void ItiPrpRect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The value auto-repeat timer is stopped on every close so it does not keep changing
            // sizes while the sheet is hidden.
            tmTickValue.Enabled = false;
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void ItiPrpRect_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saves the history and favourite words, and clears the main frame's reference to this
            // window if it points here so it is not used after disposal.
            tmTickValue.Enabled = false;
            ItiInputWords.Save();
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.wnd_favourite == this)
                ItiApp.MainFrame.wnd_favourite = null;
        }

        /// <summary>The settle button's own image and its greyed copy.</summary>
        private Image m_imgSettle;
        private Image m_imgSettleDisabled;

        /// <summary>
        /// The settle button shows only its image: while no formula is edited (disabled) it
        /// shows the greyed copy.
        /// </summary>
        private void btnSettle_EnabledChanged(object sender, EventArgs e)
        {
            // The original image is cached on the first call only; without an image there is
            // nothing to grey, and the next call tries again.
            if (m_imgSettle == null)
            {
                m_imgSettle = btnSettle.Image;
                if (m_imgSettle == null)
                    return;
                m_imgSettleDisabled = ToolStripRenderer.CreateDisabledImage(m_imgSettle);
            }
            btnSettle.Image = btnSettle.Enabled ? m_imgSettle : m_imgSettleDisabled;
        }
        #endregion

        #region 文字1: 文字数固定
        private void checkBoxFixCharNum_CheckedChanged(object sender, EventArgs e)
        {
            // Skipped while the sheet fills its own controls.
            if (IsLoading)
                return;
            bool bFix = checkBoxFixCharNum.CheckState == CheckState.Checked;
            // Both counts are at least 1 whatever the boxes hold, e.g. a value of 0 becomes 1; the
            // clamped values are written back to the boxes below.
            int nPerRow = Math.Max(1, (int)numericUpDownNumsPerRow.Value);
            int nRows = Math.Max(1, (int)numericUpDownNumsOfRows.Value);
            if (IsEditing)
            {
                ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                editor.IsFixCharNum = bFix;
                if (bFix)
                {
                    editor.NumPerRows = nPerRow;
                    editor.NumOfRows = nRows;
                    // In the editor a fixed count also turns off the prefix and suffix, as it does
                    // for the stored objects.
                    editor.UsePreSuffix = false;
                }
                editor.Invalidate();
            }
            else
            {
                ApplyToRects(r =>
                {
                    r.IsFixCharNum = bFix;
                    if (bFix)
                    {
                        r.NumPerRows = nPerRow;
                        r.NumOfRows = nRows;
                        // A fixed count leaves no room for a prefix or suffix.
                        r.UsePreSuffix = false;
                    }
                }, true);
            }
            // The clamped values and the unchecked prefix box are written under IsLoading so their
            // own handlers do not run and add more undo steps for a change already applied.
            IsLoading = true;
            numericUpDownNumsPerRow.Value = nPerRow;
            numericUpDownNumsOfRows.Value = nRows;
            if (bFix)
                checkBoxPreSuffix.CheckState = CheckState.Unchecked;
            IsLoading = false;
            // The count boxes and their labels are only usable while the count is fixed.
            numericUpDownNumsPerRow.Enabled = numericUpDownNumsOfRows.Enabled = labelPerRow.Enabled = labelOfRows.Enabled = label11.Enabled = bFix;

            // No-wrap is offered unless the font size is automatic without a fixed count; when it
            // is withdrawn it is cleared through HceckStateChangeOff so the objects are cleared
            // too.
            checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked || checkBoxFixCharNum.Checked;
            if (!checkBoxNoWrap.Enabled)
                HceckStateChangeOff(checkBoxNoWrap, CheckState.Unchecked);
            // Typography can't be combined with automatic size, no-wrap or a fixed count; it is
            // cleared in the same way when any of them is on.
            checkBoxTypography.Enabled = !(checkBoxFontSizeAuto.Checked || checkBoxNoWrap.Checked || checkBoxFixCharNum.Checked);
            if (!checkBoxTypography.Enabled)
                HceckStateChangeOff(checkBoxTypography, CheckState.Unchecked);
            UpdateControls();
        }

        private void numericUpDownNumsPerRow_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // Each change of the box is its own undo step, except in the editor, which takes none.
            int nValue = (int)numericUpDownNumsPerRow.Value;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.NumPerRows = nValue;
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            ApplyToRects(r => r.NumPerRows = nValue, true);
        }

        private void numericUpDownNumsOfRows_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            int nValue = (int)numericUpDownNumsOfRows.Value;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.NumOfRows = nValue;
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            ApplyToRects(r => r.NumOfRows = nValue, true);
        }
        #endregion

        #region 文字2: 文字詰め
        private void checkBoxTypography_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            bool bUse = checkBoxTypography.CheckState == CheckState.Checked;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.TypographyUseState = bUse;
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            ApplyToRects(r => r.TypographyUseState = bUse, true);
        }
        #endregion

        #region 文字3: 非表示文字・前後文字
        private void checkBoxHideChar_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // Closes the in-place editor first so the change lands on the stored objects.
            if (IsEditing)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            bool bUse = checkBoxHideChar.CheckState == CheckState.Checked;
            string strHide = textBoxHideChar.Text;
            ApplyToRects(r =>
            {
                // Turning the option off keeps the stored hidden text; only turning it on writes
                // the box's text.
                r.UseHideChar = bUse;
                if (bUse)
                    r.HideText = strHide;
            }, true);
            textBoxHideChar.Enabled = bUse;
            ItiApp.MainFrame.RefreshObjectRectList();
        }

        private void textBoxHideChar_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            string strHide = textBoxHideChar.Text;
            // Typing takes no undo step per keystroke; the check box change made the undo step.
            ApplyToRects(r => r.HideText = strHide, false);
            ItiApp.MainFrame.RefreshObjectRectList();
        }

        private void checkBoxPreSuffix_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            bool bUse = checkBoxPreSuffix.CheckState == CheckState.Checked;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.UsePreSuffix = bUse;
                ItiApp.MainFrame.TextEditor.Invalidate();
            }
            else
            {
                string strPrefix = textBoxPrefix.Text;
                string strSuffix = textBoxSuffix.Text;
                // Only turning the option on copies both texts; turning it off leaves the stored
                // texts as they were.
                ApplyToRects(r =>
                {
                    r.UsePreSuffix = bUse;
                    if (bUse)
                    {
                        r.PrefixText = strPrefix;
                        r.SuffixText = strSuffix;
                    }
                }, true);
                ItiApp.MainFrame.RefreshObjectRectList();
            }
            // The prefix and suffix boxes follow the check box in both paths.
            labelPrefix.Enabled = textBoxPrefix.Enabled = textBoxSuffix.Enabled = labelSuffix.Enabled = bUse;
        }

        private void textBoxPrefix_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            string strText = textBoxPrefix.Text;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.PrefixText = strText;
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            // Only the first keystroke of a focus visit takes an undo step; later ones join it
            // until focus moves away.
            ApplyToRects(r => r.PrefixText = strText, !bPreSuffixUndoTaken);
            bPreSuffixUndoTaken = true;
        }

        private void textBoxSuffix_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            string strText = textBoxSuffix.Text;
            if (IsEditing)
            {
                ItiApp.MainFrame.TextEditor.SuffixText = strText;
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            // The suffix box shares the same flag as the prefix box, so a visit to either makes
            // one undo step.
            ApplyToRects(r => r.SuffixText = strText, !bPreSuffixUndoTaken);
            bPreSuffixUndoTaken = true;
        }

        /// <summary>
        /// Shared by the prefix and suffix boxes: the typing in one visit makes one undo step.
        /// </summary>
        private void textBoxPrefix_GotFocus(object sender, EventArgs e)
        {
            // Keeps the text at focus time so LostFocus can tell whether anything was typed.
            strPrefx = ((Control)sender).Text;
            bPreSuffixUndoTaken = false;
        }

        private void textBoxPrefix_LostFocus(object sender, EventArgs e)
        {
            // The object list is refreshed only when the text really changed; the undo flag is
            // reset so the next visit takes a new step.
            if (((Control)sender).Text != strPrefx)
                ItiApp.MainFrame.RefreshObjectRectList();
            bPreSuffixUndoTaken = false;
        }
        #endregion

        #region 文字4: 日付
        private void checkBoxUseDateFormatStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            if (IsEditing)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            bool bUse = checkBoxUseDateFormatStyle.CheckState == CheckState.Checked;
            string strStyle = txtUseDateFormatStyle.Text;
            int nFormat = comboBoxUseDateFormat.SelectedIndex;
            ApplyToRects(r =>
            {
                // A custom style is written both as the default format and as the style in use.
                r.DefaultDateFormatState = bUse;
                if (bUse)
                {
                    r.DefaultDateFormat = strStyle;
                    r.DateTimeFormatStyle = strStyle;
                }
                else if (nFormat >= 0)
                {
                    // Back to the format chosen in the list.
                    r.DateTimeFormat = ItiRect.ListDateTimeFormat[nFormat];
                }
            }, true);
            ItiApp.MainFrame.RefreshObjectRectList();
            UpdateControls();
        }

        private void txtUseDateFormatStyle_TextChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // The style text only matters while the custom style is checked; otherwise typing
            // changes nothing.
            if (checkBoxUseDateFormatStyle.CheckState != CheckState.Checked)
                return;
            string strStyle = txtUseDateFormatStyle.Text;
            ApplyToRects(r =>
            {
                r.DefaultDateFormat = strStyle;
                r.DateTimeFormatStyle = strStyle;
            }, false);
            ItiApp.MainFrame.RefreshObjectRectList();
        }

        /// <summary>Days added to the date shown (-10000..10000, the box's range).</summary>
        private void numericUpDownShiftDate_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            if (IsEditing)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            int nDays = (int)numericUpDownShiftDate.Value;
            ApplyToRects(r =>
            {
                // The shift on/off state is read from its check box on every value change, so both
                // travel together.
                r.DefaultShiftDateTimeState = checkBoxShiftDate.CheckState == CheckState.Checked;
                r.DefaultShiftDateTime = nDays;
            }, true);
            ItiApp.MainFrame.RefreshObjectRectList();
        }
        #endregion

        #region 文字4: 入力履歴・お気に入り
        /// <summary>
        /// Adds a text entered into a text object to the input history of every text sheet.
        /// </summary>
        public static void AddInputHistory(string strText)
        {
            // The shared history is updated first; the sheet in the property panel and a separate
            // favourite window are then refilled, and the second only when it is a different
            // instance, so no list is refilled twice.
            ItiInputWords.AddHistory(strText);
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.m_prpRect != null)
                ItiApp.MainFrame.m_prpRect.FillHistoryList();
            if (ItiApp.MainFrame != null && ItiApp.MainFrame.wnd_favourite != null && ItiApp.MainFrame.wnd_favourite != ItiApp.MainFrame.m_prpRect)
                ItiApp.MainFrame.wnd_favourite.FillHistoryList();
        }

        private void LoadWordLists()
        {
            // The flag is set before filling, because FillHistoryList calls
            // UpdateControlsOfFavouriteWnd, which would otherwise call back into this method
            // without end.
            bWordsLoaded = true;
            FillHistoryList();
            // The chosen class is kept by name across the refill; if it is gone the first class is
            // chosen, and -1 is used when there are none.
            string strClass = cmb_class.SelectedItem as string;
            cmb_class.Items.Clear();
            foreach (string name in ItiInputWords.ClassNames)
                cmb_class.Items.Add(name);
            int n = strClass == null ? -1 : cmb_class.Items.IndexOf(strClass);
            if (n < 0 && cmb_class.Items.Count > 0)
                n = 0;
            cmb_class.SelectedIndex = n;
            // Called explicitly since setting the index fires no change event when it stays -1.
            FillFavouriteList();
        }

        private void FillHistoryList()
        {
            int nSel = listbxStrHistory.SelectedIndex;
            listbxStrHistory.BeginUpdate();
            listbxStrHistory.Items.Clear();
            foreach (string str in ItiInputWords.History)
                listbxStrHistory.Items.Add(str);
            listbxStrHistory.EndUpdate();
            // The old selection index is kept but clamped to the new last item, e.g. index 5 with
            // 3 items becomes 2; an empty list gives -1.
            if (nSel >= listbxStrHistory.Items.Count)
                nSel = listbxStrHistory.Items.Count - 1;
            listbxStrHistory.SelectedIndex = nSel;
            UpdateControlsOfFavouriteWnd();
        }

        private void FillFavouriteList()
        {
            int nSel = listFaboriteWords.SelectedIndex;
            listFaboriteWords.BeginUpdate();
            listFaboriteWords.Items.Clear();
            List<string> words = ItiInputWords.WordsOf(cmb_class.SelectedIndex);
            // When WordsOf gives null the list stays empty.
            if (words != null)
            {
                foreach (string str in words)
                    listFaboriteWords.Items.Add(str);
            }
            listFaboriteWords.EndUpdate();
            if (nSel >= listFaboriteWords.Items.Count)
                nSel = listFaboriteWords.Items.Count - 1;
            listFaboriteWords.SelectedIndex = nSel;
            UpdateControlsOfFavouriteWnd();
        }

        /// <summary>
        /// Enables the history and favourite buttons for the selection in the lists and the
        /// text objects selected on the page.
        /// </summary>
        private void UpdateControlsOfFavouriteWnd()
        {
            // The first call fills the lists; LoadWordLists ends up calling back here, so this
            // call returns at once.
            if (!bWordsLoaded)
            {
                LoadWordLists();
                return;
            }
            bool bHasTarget = m_itiListRect != null && m_itiListRect.Count > 0;
            bool bHistory = listbxStrHistory.SelectedIndex >= 0;
            // Input buttons need both a list selection and at least one selected text object;
            // delete needs only the selection.
            buttonHistoryInput.Enabled = bHistory && bHasTarget;
            buttonHistoryDelete.Enabled = bHistory;
            btnClearHistory.Enabled = listbxStrHistory.Items.Count > 0;

            int nWord = listFaboriteWords.SelectedIndex;
            buttonCommonEdit.Enabled = buttonCommonDelete.Enabled = nWord >= 0;
            buttonCommonInput.Enabled = nWord >= 0 && bHasTarget;
            // Up is disabled on the first word and down on the last, matching the bounds
            // MoveFavouriteWord checks.
            btn_move_word_up.Enabled = nWord > 0;
            btn_move_word_down.Enabled = nWord >= 0 && nWord < listFaboriteWords.Items.Count - 1;
        }

        /// <summary>Puts the text into every selected text object, as one undo step.</summary>
        private void InputTextToSelection(string strText)
        {
            if (strText == null || m_itiListRect == null || m_itiListRect.Count == 0)
                return;
            // Closes the in-place editor so the new text is not overwritten by the editor's
            // content.
            if (IsEditing)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            ApplyToRects(r => r.Text = strText, true);
            // The formulas follow the new value, as after an edit in place.
            ItiApp.MainFrame.FormulaRefresh();
            // The entered text goes to the history and the object list is refreshed before the
            // sheet's properties are restored.
            AddInputHistory(strText);
            ItiApp.MainFrame.RefreshObjectRectList();
            RestoreProperties();
        }

        private void buttonHistoryInput_Click(object sender, EventArgs e)
        {
            InputTextToSelection(listbxStrHistory.SelectedItem as string);
        }

        private void buttonHistoryDelete_Click(object sender, EventArgs e)
        {
            int n = listbxStrHistory.SelectedIndex;
            // Checked against the stored history as well as the list, since the Delete key calls
            // here whatever the button state is.
            if (n < 0 || n >= ItiInputWords.History.Count)
                return;
            ItiInputWords.History.RemoveAt(n);
            // Each change to the words is saved at once, not only when the sheet closes.
            ItiInputWords.Save();
            FillHistoryList();
        }

        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            if (ItiInputWords.History.Count == 0)
                return;
            // Clearing asks for confirmation; an empty history returns before asking.
            if (MessageBox.Show("入力履歴をすべて消去しますか？", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            ItiInputWords.History.Clear();
            ItiInputWords.Save();
            FillHistoryList();
        }

        private void listbxStrHistory_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlsOfFavouriteWnd();
        }

        private void listbxStrHistory_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete and Return act like the buttons; Handled keeps the key from further
                // processing.
                buttonHistoryDelete_Click(sender, e);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                buttonHistoryInput_Click(sender, e);
                e.Handled = true;
            }
        }

        private void listStrHistory_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // IndexFromPoint gives a negative index on blank space, so double-clicking below the
            // last item does nothing.
            if (listbxStrHistory.IndexFromPoint(e.Location) >= 0)
                buttonHistoryInput_Click(sender, e);
        }

        private void cmb_class_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillFavouriteList();
        }

        /// <summary>Edits the class names, one a line; a kept name keeps its words.</summary>
        private void btn_edit_class_Click(object sender, EventArgs e)
        {
            // Names are edited one per line; \r is removed before splitting, so "A\r\nB" gives the
            // names A and B; blank lines reach SetClasses as empty strings.
            string strNames = string.Join("\r\n", ItiInputWords.ClassNames.ToArray());
            string strResult = PromptText("分類の編集 (1行に1分類)", strNames, true);
            // A cancelled dialog returns null and leaves the classes as they were.
            if (strResult == null)
                return;
            ItiInputWords.SetClasses(strResult.Replace("\r", "").Split('\n'));
            LoadWordLists();
        }

        private void buttonCommonAdd_Click(object sender, EventArgs e)
        {
            if (cmb_class.SelectedIndex < 0)
            {
                // Words are kept in classes; the first one is made on first use.
                string strClass = PromptText("分類名", "", false);
                // An empty or blank class name cancels the whole add, so no word is added without
                // a class.
                if (string.IsNullOrEmpty(strClass) || strClass.Trim().Length == 0)
                    return;
                ItiInputWords.AddClass(strClass.Trim());
                LoadWordLists();
                cmb_class.SelectedItem = strClass.Trim();
            }
            // The prompt starts with the first selected object's text, or empty when none is
            // selected.
            string strDefault = (m_itiListRect != null && m_itiListRect.Count > 0 && m_itiListRect[0].Text != null) ? m_itiListRect[0].Text : "";
            string strWord = PromptText("よく使う文字の登録", strDefault, true);
            if (string.IsNullOrEmpty(strWord))
                return;
            List<string> words = ItiInputWords.WordsOf(cmb_class.SelectedIndex);
            // A word already in the class is not added a second time.
            if (words == null || words.Contains(strWord))
                return;
            words.Add(strWord);
            ItiInputWords.Save();
            FillFavouriteList();
            // The new word sits at the end of the list and is selected.
            listFaboriteWords.SelectedIndex = listFaboriteWords.Items.Count - 1;
        }

        private void buttonCommonEdit_Click(object sender, EventArgs e)
        {
            List<string> words = ItiInputWords.WordsOf(cmb_class.SelectedIndex);
            int n = listFaboriteWords.SelectedIndex;
            if (words == null || n < 0 || n >= words.Count)
                return;
            string strWord = PromptText("よく使う文字の編集", words[n], true);
            // An empty edit keeps the old word; unlike adding, a duplicate is not rejected.
            if (string.IsNullOrEmpty(strWord))
                return;
            words[n] = strWord;
            ItiInputWords.Save();
            FillFavouriteList();
        }

        private void buttonCommonDelete_Click(object sender, EventArgs e)
        {
            List<string> words = ItiInputWords.WordsOf(cmb_class.SelectedIndex);
            int n = listFaboriteWords.SelectedIndex;
            if (words == null || n < 0 || n >= words.Count)
                return;
            words.RemoveAt(n);
            ItiInputWords.Save();
            FillFavouriteList();
        }

        private void buttonCommonInput_Click(object sender, EventArgs e)
        {
            InputTextToSelection(listFaboriteWords.SelectedItem as string);
        }

        private void listFaboriteWords_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateControlsOfFavouriteWnd();
        }

        private void listFaboriteWords_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                buttonCommonDelete_Click(sender, e);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                buttonCommonInput_Click(sender, e);
                e.Handled = true;
            }
        }

        private void listFaboriteWords_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (listFaboriteWords.IndexFromPoint(e.Location) >= 0)
                buttonCommonInput_Click(sender, e);
        }

        private void btn_move_word_up_Click(object sender, EventArgs e)
        {
            MoveFavouriteWord(-1);
        }

        private void btn_move_word_down_Click(object sender, EventArgs e)
        {
            MoveFavouriteWord(1);
        }

        private void MoveFavouriteWord(int nStep)
        {
            List<string> words = ItiInputWords.WordsOf(cmb_class.SelectedIndex);
            int n = listFaboriteWords.SelectedIndex;
            // Moving past either end does nothing.
            if (words == null || n < 0 || n + nStep < 0 || n + nStep >= words.Count)
                return;
            // Remove then insert moves the word by one place, e.g. index 2 with step -1 ends at
            // index 1; the selection follows it.
            string str = words[n];
            words.RemoveAt(n);
            words.Insert(n + nStep, str);
            ItiInputWords.Save();
            FillFavouriteList();
            listFaboriteWords.SelectedIndex = n + nStep;
        }

        /// <summary>A small input box; returns null when cancelled.</summary>
        private string PromptText(string strTitle, string strText, bool bMultiline)
        {
            // The dialog is taller for multi-line text; the using block disposes it after the text
            // has been read.
            using (Form dlg = ItiApp.NewDialog(strTitle, new Size(300, bMultiline ? 170 : 70)))
            {
                TextBox txt = new TextBox();
                txt.Multiline = bMultiline;
                txt.AcceptsReturn = bMultiline;
                txt.ScrollBars = bMultiline ? ScrollBars.Vertical : ScrollBars.None;
                txt.SetBounds(8, 8, 284, bMultiline ? 120 : 20);
                txt.Text = strText;
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                // Both buttons sit 32 pixels above the bottom of the dialog's client area, at its
                // right side.
                ok.SetBounds(136, dlg.ClientSize.Height - 32, 75, 24);
                Button cancel = new Button();
                cancel.Text = "キャンセル";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(217, dlg.ClientSize.Height - 32, 75, 24);
                dlg.Controls.AddRange(new Control[] { txt, ok, cancel });
                // Enter confirms only a single-line box; in a multi-line box AcceptsReturn makes
                // Enter add a line, and Escape always cancels through the cancel button.
                dlg.AcceptButton = bMultiline ? null : ok;
                dlg.CancelButton = cancel;
                return dlg.ShowDialog(ItiApp.MainFrame) == DialogResult.OK ? txt.Text : null;
            }
        }
        #endregion
    }
}
