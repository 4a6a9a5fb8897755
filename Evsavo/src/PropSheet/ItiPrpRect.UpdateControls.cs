/*
 * Keeps the controls of the text-rectangle property sheet in step with the selected ItiRect
 * objects, and pushes control changes back to them. RestoreProperties loads the selection, or
 * inserts a picked object's name into the formula, and then calls UpdateControls. UpdateControls
 * derives each control's Enabled state from the check boxes, the selection and the text editor
 * state. The change handlers write to every rect in m_itiListRect, through the text editor when it
 * is editing or with an undo step otherwise, then mark the document modified, repaint and call
 * UpdateControls. IsLoading is shared state: while it is true, the guarded handlers ignore changes
 * that code makes to the controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evsavo.PropSheet
{
    partial class ItiPrpRect
    {
        /// <summary>
        /// Reads the size typed in comboBoxFontSize, adds fIncAmount, rounds to a whole number and
        /// keeps it in 1..999. It applies the size to the editor selection when editing, or else to
        /// every selected rect, and then rewrites the combo text with the value used. Example: text
        /// "12" with fIncAmount 1 gives 13; "999" plus 1 gives 1000, which becomes 999, with a
        /// message when bMessage is true.
        /// </summary>
        private void setComboBoxFontSize(float fIncAmount, bool bMessage)
        {
            // Returns at once while IsLoading is set, so a call made during a load, or during this
            // method's own update of the combo, does nothing.
            if (IsLoading)
                return;
            IsLoading = true;
            // Falls back to the last accepted size, which is also what the catch blocks restore
            // when the text is not a number.
            float fSavedFontSize = fPrevFontSize;
            try
            {
                // Math.Round on a double rounds halves to the even neighbour: "10.5" gives 10 and
                // "11.5" gives 12.
                fSavedFontSize = System.Convert.ToSingle(System.Math.Round(System.Convert.ToDouble(System.Convert.ToSingle(comboBoxFontSize.Text) + fIncAmount)));
                if ((fSavedFontSize < 1f) || (fSavedFontSize >= 1000f))
                {
                    if (bMessage)
                        MessageBox.Show(Properties.Resources.InvalidFontSizeRange,
                            Application.ProductName);
                    // Out-of-range values are pinned to the nearest bound, 1 or 999, rather than
                    // rejected.
                    fSavedFontSize = fSavedFontSize < 1f ? 1f : 999f;
                }
                // Only a value that parsed becomes the new fallback.
                fPrevFontSize = fSavedFontSize;
            }
            catch (System.FormatException exp1)
            {
                string s = exp1.Message;
                MessageBox.Show(Properties.Resources.InvalidNumberValue,
                    Application.ProductName);
                fSavedFontSize = fPrevFontSize;
            }
            catch (System.Exception exp)
            {
                string s = exp.Message;
                MessageBox.Show(exp.Message, Application.ProductName);
                fSavedFontSize = fPrevFontSize;
            }
            // While the text editor is open, the size goes to its selection and the edited rect's
            // user text is rebuilt from the editor's first-run font values; no undo step is added
            // on this path.
            if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontSize(fSavedFontSize);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    Evsavo.Objects.ItiEditBox editBox = ItiApp.MainFrame.TextEditor;
                    editBox.m_itiRect.UpdateUserText(editBox.GetFirstFontSize(), editBox.GetFirstFontStyle(), editBox.GetFirstFontName(), editBox.GetFirstFontColor());
                }
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                    MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                // Collects the clip regions of all changed rects so that only that area is
                // repainted.
                System.Drawing.Region rgn = new System.Drawing.Region();
                foreach (Objects.ItiRect itiRect in m_itiListRect)
                {
                    itiRect.fontSize = fSavedFontSize;
                    itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());

                    rgn.Union(itiRect.ClipRegion());
                }
                // The applied size is also saved in ItiRegistry.AutoValue.
                ItiRegistry.AutoValue.FontSize = fSavedFontSize;
                ItiApp.MainFrame._iti6document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
                ItiApp.MainFrame.Workspace.Invalidate(rgn);
            }
            // Shows the size actually used, so an out-of-range or invalid entry is replaced;
            // IsLoading is still true here, so guarded handlers ignore this write.
            comboBoxFontSize.Text = System.Convert.ToString(fSavedFontSize);
            IsLoading = false;
        }

        /// <summary>
        /// Enables or disables the number box and the track bar for transparency together.
        /// </summary>
        public void EnableTransparencyCtrl(bool bIsEnable)
        {
            num_clarity.Enabled = bIsEnable;
            track_clarity.Enabled = bIsEnable;
        }

        /// <summary>
        /// Recomputes which controls are enabled from the current check states, the selection and
        /// the text editor state, and changes values only where a check must be cleared. Several
        /// controls are set more than once and the later assignment wins, so the order of the
        /// blocks matters.
        /// </summary>
        public void UpdateControls()
        {
            // The name box is usable only when exactly one rect is selected, and never while a
            // label table is being force-edited.
            if (ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                ItiApp.MainFrame.form_property.txt_name.Enabled = false;
            else
                ItiApp.MainFrame.form_property.txt_name.Enabled = !(m_itiListRect == null || m_itiListRect.Count != 1);
            bool noDataLink = false;
            // If any selected rect has NoLinkData, the method leaves every control as it is; in
            // that case RestoreProperties disables the sheet through EnableControl.
            if (tabRectPrp.Visible)
            {
                List<Evsavo.Objects.ItiRect> rects = GetSelectedObjects() ?? new List<Evsavo.Objects.ItiRect>();
                foreach (Evsavo.Objects.ItiRect rect in rects)
                {
                    if (rect.NoLinkData)
                    {
                        noDataLink = true;
                        break;
                    }
                }
            }
            if (noDataLink) return;
            // Transparency cannot be changed while the text editor is open.
            if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
            {
                num_clarity.Enabled = false;
                track_clarity.Enabled = false;
            }
            else
            {
                num_clarity.Enabled = true;
                track_clarity.Enabled = true;
            }
            IsLoading = true;
            // The size-limit controls follow the auto-limit check, except that they are forced off
            // when a table link is set and the editor is open.
            numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = label23.Enabled = label24.Enabled = (!checkBoxLinkTable.Checked || ItiApp.MainFrame.TextEditor.State != Objects.EDITOR_STATE.EDITING) ? checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked : false;
            // Date options form a chain: the style and shift boxes need the date format check, the
            // style text needs the style check, the shift value needs the shift check, and the
            // preset format list is off while the style text is in use.
            checkBoxUseDateFormatStyle.Enabled = checkBoxShiftDate.Enabled = checkBoxUseDateFormat.CheckState == CheckState.Checked;
            txtUseDateFormatStyle.Enabled = checkBoxUseDateFormatStyle.Enabled && checkBoxUseDateFormatStyle.CheckState == CheckState.Checked;
            numericUpDownShiftDate.Enabled = label7.Enabled = checkBoxShiftDate.Enabled && checkBoxShiftDate.CheckState == CheckState.Checked;
            comboBoxUseDateFormat.Enabled = checkBoxUseDateFormat.Checked && !txtUseDateFormatStyle.Enabled;
            IsLoading = false;

            IsLoading = true;
            // Rotation is blocked when the position is fixed, when nothing is selected, or when
            // the first selected rect belongs to a group.
            if (num_curl != null) num_curl.Enabled = btn_rotate_CW.Enabled = btn_rotate_W.Enabled = !chk_fix.Checked && m_itiListRect != null && !m_itiListRect[0].m_bIsGroupMember;
            IsLoading = false;
            cmbCurrency.Enabled = chkCurrency.Checked;
            // Font size entry is off while automatic sizing is on.
            comboBoxFontSize.Enabled = !checkBoxFontSizeAuto.Checked;
            // Clears the auto-limit check when automatic sizing is off. The limit controls are
            // then recomputed on the next lines from the new check state, which the earlier
            // assignment did not see.
            checkBoxFontSizeAutoLimit.Checked = checkBoxFontSizeAuto.Checked && checkBoxFontSizeAutoLimit.Checked;
            checkBoxFontSizeAutoLimit.Enabled = (!checkBoxLinkTable.Checked || ItiApp.MainFrame.TextEditor.State != Objects.EDITOR_STATE.EDITING) ? checkBoxFontSizeAuto.Checked : false;
            label23.Enabled = label24.Enabled = numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = (!checkBoxLinkTable.Checked || ItiApp.MainFrame.TextEditor.State != Objects.EDITOR_STATE.EDITING) ? checkBoxFontSizeAutoLimit.Checked : false;
            // Field choice, trim and the half/full-width option need a table link; the full/half
            // radios also need the half/full check.
            comboBoxField.Enabled = chk_trim.Enabled = chk_Half_Fulll_Num.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
            rd_num_full.Enabled = rd_num_half.Enabled = !(noDataLink) && (checkBoxLinkTable.CheckState == CheckState.Checked && !(chk_Half_Fulll_Num.CheckState == CheckState.Unchecked));
            //工式編集
            txtFormula.Enabled = btnClear.Enabled = btnLeftBraket.Enabled = btnRightBraket.Enabled = btnStrSum.Enabled = btnPlus.Enabled = btnMinus.Enabled = btnMultiply.Enabled = lstRectObject.Enabled = btnNum7.Enabled = btnNum8.Enabled = btnNum9.Enabled = btnNum4.Enabled = btnNum5.Enabled = btnNum6.Enabled = btnNum6.Enabled = btnNum1.Enabled = btnNum2.Enabled = btnNum3.Enabled = btnNumPoint.Enabled = btnNum0.Enabled = btnBack.Enabled = btnStrSum.Enabled = btnDivide.Enabled = btn_cancel.Enabled = btnSettle.Enabled = chk_edit_formula.Checked;

            // The document's object-pick mode for formulas follows the edit-formula check.
            ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit = chk_edit_formula.Checked;
            // Turning the mode on clears any earlier pick and closes the text editor, so
            // RestoreProperties only inserts an object picked after this point.
            if (ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit)
            {
                ItiApp.MainFrame.Document.SelectedObjectIdx = "";
                ItiApp.MainFrame.Document.SelectedObjectName = "";
                ItiApp.MainFrame.TextEditor.State = Objects.EDITOR_STATE.HIDE;
                num_clarity.Enabled = true; //透過度の改善_20230912
            }
            // A fixed character count disables justify and centre alignment in both directions.
            if (checkBoxFixCharNum.CheckState != CheckState.Unchecked)
            {
                rd_h_justify.Enabled = false;
                rd_v_justify.Enabled = false;
                rd_h_center.Enabled = false;
                rd_v_center.Enabled = false;
            }
            else
            {
                rd_h_justify.Enabled = true;
                rd_v_justify.Enabled = true;
                rd_h_center.Enabled = true;
                rd_v_center.Enabled = true;
            }

            // Typography is only available when none of automatic size, no-wrap and fixed
            // character count is on; otherwise it is forced unchecked.
            checkBoxTypography.Enabled = !(checkBoxFontSizeAuto.Checked || checkBoxNoWrap.Checked || checkBoxFixCharNum.Checked);
            if (!checkBoxTypography.Enabled)
            {
                // IsLoading is raised only when the box is already unchecked. When the box was
                // checked, the guard is down, so handlers that check IsLoading react to the forced
                // uncheck.
                bool save = IsLoading;
                IsLoading = (checkBoxTypography.CheckState == CheckState.Unchecked);
                checkBoxTypography.CheckState = CheckState.Unchecked;
                IsLoading = save;
            }
            // Prefix/suffix and hidden-character options are only available for table-linked
            // rects, and their text boxes also need their own check.
            if (checkBoxLinkTable.CheckState == CheckState.Checked)
            {
                checkBoxPreSuffix.Enabled = true;
                checkBoxHideChar.Enabled = true;
                textBoxHideChar.Enabled = (checkBoxHideChar.Checked == true);
                labelPrefix.Enabled = (checkBoxPreSuffix.Checked == true);
                textBoxPrefix.Enabled = (checkBoxPreSuffix.Checked == true);
                textBoxSuffix.Enabled = (checkBoxPreSuffix.Checked == true);
                labelSuffix.Enabled = (checkBoxPreSuffix.Checked == true);
            }
            else
            {
                checkBoxPreSuffix.Enabled = false;
                checkBoxHideChar.Enabled = false;
                textBoxHideChar.Enabled = false;
                labelPrefix.Enabled = false;
                textBoxPrefix.Enabled = false;
                textBoxSuffix.Enabled = false;
                labelSuffix.Enabled = false;
            }

            // isEmptyText stays true only when no selected rect has any text; an empty or null
            // selection leaves it true.
            bool isEmptyText = true;
            for (int n = 0; m_itiListRect != null && n < m_itiListRect.Count; n++)
            {
                if (m_itiListRect[n].Text != null && m_itiListRect[n].Text.Length != 0)
                {
                    isEmptyText = false;
                }
            }
            // With text present, no fixed character count, and either several rects or one rect of
            // non-zero width, the per-row and row-count controls are switched off.
            if (!isEmptyText && checkBoxFixCharNum.CheckState != CheckState.Checked && m_itiListRect != null && m_itiListRect.Count > 0 && (m_itiListRect.Count > 1 || m_itiListRect[0].Size.Width != 0))
            {
                numericUpDownNumsPerRow.Enabled = numericUpDownNumsOfRows.Enabled = labelPerRow.Enabled = labelOfRows.Enabled = label11.Enabled = false;
            }
            checkBoxFixCharNum.Enabled = true;
            // No-wrap is unavailable under automatic sizing unless fixed character count is on,
            // and it is then cleared with the same IsLoading rule as the typography box.
            checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked || checkBoxFixCharNum.Checked;
            if (!checkBoxNoWrap.Enabled)
            {
                bool isSaved = IsLoading;
                IsLoading = (checkBoxNoWrap.CheckState == CheckState.Unchecked);
                checkBoxNoWrap.CheckState = CheckState.Unchecked;
                IsLoading = isSaved;
            }
            UpdateControlsOfFavouriteWnd();
            // Letter spacing is disabled under horizontal justify or a fixed character count; line
            // spacing, further down, is disabled under vertical justify or a fixed character
            // count.
            if (rd_h_justify.Checked || checkBoxFixCharNum.Checked)
                numericUpDownLetterDistance.Enabled = false;
            else
                numericUpDownLetterDistance.Enabled = true;
            if (rd_v_justify.Checked || checkBoxFixCharNum.Checked)
                numericUpDownLineSpace.Enabled = false;
            else
                numericUpDownLineSpace.Enabled = true;
            // For table-linked rects the font controls are set last, so UpdateFontEnabled
            // overrides the font-size enables made above.
            if (checkBoxLinkTable.Checked) UpdateFontEnabled();
        }

        /// <summary>
        /// While the editor is open, every font control is disabled. Otherwise they are enabled,
        /// with size entry and the limits following the auto-size and auto-limit checks as in
        /// UpdateControls.
        /// </summary>
        private void UpdateFontEnabled()
        {
            if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
            {
                comboBoxFontName.Enabled = false;
                comboBoxFontSize.Enabled = false;
                btnFontSizeIncrease.Enabled = false;
                btnFontSizeDecrease.Enabled = false;
                checkBoxFontSizeAuto.Enabled = false;
                checkBoxFontSizeAutoLimit.Enabled = false;
                label23.Enabled = label24.Enabled = false;
                numericUpDownLimitMin.Enabled = numericUpDownLimitMax.Enabled = false;
                checkBoxFontBold.Enabled = checkBoxFontItalic.Enabled = checkBoxFontStrike.Enabled = checkBoxFontUnderline.Enabled = false;
                checkBox1.Enabled = false;
            }
            else
            {
                comboBoxFontName.Enabled = true;
                comboBoxFontSize.Enabled = !checkBoxFontSizeAuto.Checked;
                btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
                btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;
                checkBoxFontSizeAuto.Enabled = true;
                checkBoxFontSizeAutoLimit.Enabled = checkBoxFontSizeAuto.Checked;
                label23.Enabled = label24.Enabled = numericUpDownLimitMin.Enabled = numericUpDownLimitMax.Enabled = checkBoxFontSizeAutoLimit.Checked;
                checkBoxFontBold.Enabled = checkBoxFontItalic.Enabled = checkBoxFontStrike.Enabled = checkBoxFontUnderline.Enabled = true;
                checkBox1.Enabled = true;
            }
        }


        /// <summary>
        /// Set by code while it fills or resets controls; every guarded change handler returns at
        /// once while it is true.
        /// </summary>
        public bool IsLoading { get; set; }

        /// <summary>
        /// Fills the sheet from the selected rects or, when an object was picked for formula
        /// editing, inserts its name into the formula instead. The load path ends with
        /// UpdateControls, but the early returns skip it.
        /// </summary>
        public void RestoreProperties()
        {
            bool noDataLink = false;
            if (tabRectPrp.Visible)
            {
                List<Evsavo.Objects.ItiRect> rects = GetSelectedObjects() ?? new List<Evsavo.Objects.ItiRect>();
                foreach (Evsavo.Objects.ItiRect rect in rects)
                {
                    if (rect.NoLinkData)
                    {
                        noDataLink = true;
                        break;
                    }
                }
            }
            // lastNoLink remembers the previous state so that EnableControl runs only on a change.
            // False to true disables the sheet and returns, true to false enables it again, and an
            // unchanged true returns without touching the controls.
            if (lastNoLink != noDataLink)
            {
                if (noDataLink)
                {
                    lastNoLink = noDataLink;
                    EnableControl(false);
                    return;
                }
            }
            if (noDataLink) return;
            if (lastNoLink != noDataLink)
            {
                lastNoLink = noDataLink;
                EnableControl(true);
            }
            try
            {
                IsLoading = true;
                // A pending pick (SelectedObjectIdx not empty) while pick mode is off means an
                // object was chosen for the formula. Pick mode is switched back on, and the
                // object's quoted name replaces the operand around the caret.
                if (!ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit
                   && ItiApp.MainFrame.Document.SelectedObjectIdx != "")
                {
                    ItiApp.MainFrame.Document.IsSelectObjectModeForFormulaEdit = true;
                    try
                    {
                        string strObjName = ItiApp.MainFrame.Document.SelectedObjectName;
                        bool save = IsLoading;
                        // The guard is lowered while the formula text changes, so handlers that
                        // check IsLoading see that edit.
                        IsLoading = false;
                        int iStart = txtFormula.SelectionStart;
                        int iStart_Prev = txtFormula.SelectionStart;
                        string strPreText = txtFormula.Text.Substring(0, iStart_Prev);
                        // The operand starts one past the last operator or bracket before the
                        // caret (0 when there is none, since LastIndexOfAny gives -1) and ends at
                        // the next operator or bracket after it. Example, if + and * are in
                        // strOperator: "1+ab*2" with the caret at 3 gives start 2 and end 4, so
                        // the text becomes AddStringInEquation("1+", "\"name\"") + "*2".
                        iStart_Prev = Math.Max(strPreText.LastIndexOfAny(strOperator.ToCharArray()), 
                            Math.Max(strPreText.LastIndexOfAny(strBracketOpen.ToCharArray()), 
                            strPreText.LastIndexOfAny(strBracketClose.ToCharArray()))) + 1;
                        if (iStart_Prev < 0) iStart_Prev = 0;
                        for (; iStart < txtFormula.Text.Length; iStart++)
                        {
                            string strChar = txtFormula.Text.Substring(iStart, 1);
                            if (strOperator.IndexOf(strChar) != -1 || strBracketOpen.IndexOf(strChar) != -1 || strBracketClose.IndexOf(strChar) != -1)
                                break;
                        }
                        strPreText = txtFormula.Text.Substring(iStart);
                        txtFormula.Text = AddStringInEquation(txtFormula.Text.Substring(0, iStart_Prev), "\"" + strObjName + "\"") + strPreText;
                        IsLoading = save;
                        // Selects the first list entry that begins with the object name.
                        for (int i = 0; i < lstRectObject.Items.Count; i++)
                        {
                            if (((string)lstRectObject.Items[i]).IndexOf(strObjName) == 0)
                            {
                                lstRectObject.SelectedIndex = i;
                                break;
                            }
                        }
                        // Puts the caret at the end so that further typing appends.
                        txtFormula.SelectionStart = txtFormula.TextLength;
                        txtFormula.Focus();
                    }
                    catch (System.Exception expFormula)
                    {
                        ItiApp.WriteBJYLogFile(expFormula.ToString());
                    }

                    // The pick is consumed, so the next call loads the selection normally.
                    ItiApp.MainFrame.Document.SelectedObjectIdx = "";
                    ItiApp.MainFrame.Document.SelectedObjectName = "";
                    IsLoading = false;
                    return;
                }
                if (tabRectPrp.Visible)
                {
                    try
                    {
                        m_bInputSettle = true;
                        List<Evsavo.Objects.ItiRect> rects = GetSelectedObjects();
                        // With no selection the controls keep their values and UpdateControls is
                        // skipped.
                        if (rects == null || rects.Count < 1)
                        {
                            IsLoading = false;
                            return;
                        }
                        // Main settings are loaded before formula settings, both from the whole
                        // selection.
                        LoadMainInfo(rects);
                        LoadFormulaInfo(rects);
                    }
                    catch (System.Exception expFormula)
                    {
                        ItiApp.WriteBJYLogFile(expFormula.ToString());
                    }
                }
                else
                {
                    IsLoading = false;
                    return;
                }
                IsLoading = false;
            }
            catch (Exception exp)
            {
                // Errors are only logged; UpdateControls still runs afterwards.
                ItiApp.WriteBJYLogFile(exp.Message);
            }

            UpdateControls();
        }

        /// <summary>
        /// The sheet serves ItiRect objects.
        /// </summary>
        public System.Type GetOwnerItiDrawObjectType()
        {
            return typeof(Objects.ItiRect);
        }

        /// <summary>
        /// The tab control is what this sheet exposes as its container.
        /// </summary>
        public System.Windows.Forms.Control PropertyContainer
        {
            get { return tabRectPrp; }
        }

        private void tabPage_Formula_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns the font-size limit on or off for every selected rect. Zero limits are filled from
        /// the registry defaults when DefaultFontSizeUseState is set; otherwise a zero maximum
        /// takes the current font size. Turning the limit off reapplies the current size when the
        /// editor is open, or else the rect's text format with an undo step.
        /// </summary>
        private void checkBoxFontSizeAutoLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            foreach (Objects.ItiRect itiRect in m_itiListRect)
            {
                itiRect.DefaultFontSizeAutoLimit = checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked;
                if (checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked
                    && ItiRegistry.Default.DefaultFontSizeUseState)
                {
                    // Only zero limits are replaced, so limits already set on a rect are kept.
                    if (itiRect.DefaultFontSizeMin == 0)
                        itiRect.DefaultFontSizeMin = ItiRegistry.Default.DefaultFontSizeMin;
                    if (itiRect.DefaultFontSizeMax == 0)
                        itiRect.DefaultFontSizeMax = ItiRegistry.Default.DefaultFontSizeMax;
                    // When several rects are selected, the numeric boxes end up showing the limits
                    // of the last rect in the loop.
                    numericUpDownLimitMin.Value = itiRect.DefaultFontSizeMin;
                    numericUpDownLimitMax.Value = itiRect.DefaultFontSizeMax;
                }
                else
                {
                    if (checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked)
                    {
                        if (itiRect.DefaultFontSizeMax == 0)
                            itiRect.DefaultFontSizeMax = System.Convert.ToInt32(System.Convert.ToSingle(comboBoxFontSize.Text));
                        numericUpDownLimitMin.Value = itiRect.DefaultFontSizeMin;
                        numericUpDownLimitMax.Value = itiRect.DefaultFontSizeMax;
                    }
                    else
                    {
                        if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
                        {
                            ItiApp.MainFrame.TextEditor.SetSelectionFontSizeForLimit(System.Convert.ToSingle(comboBoxFontSize.Text));
                            if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                            {
                                // The edited rect takes the text format of this selected rect.
                                ItiApp.MainFrame.TextEditor.m_itiRect.TextFormat = itiRect.TextFormat;
                            }
                            ItiApp.MainFrame.TextEditor.Focus();
                            ItiApp.MainFrame.TextEditor.Invalidate();
                        }
                        else
                        {
                            // Here an undo step is added once per rect, inside the loop.
                            if (!ItiApp.IsPreviewObjectPanel)
                                MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                            // Assigning the property its own value runs its setter again for this
                            // rect.
                            itiRect.TextFormat = itiRect.TextFormat;
                        }
                    }
                }
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // Remembers the check state in ItiRegistry.AutoValue.
            ItiRegistry.AutoValue.DefaultFontSizeUseState = checkBoxFontSizeAutoLimit.Checked;
            UpdateControls();
        }

        /// <summary>
        /// Applies a new minimum font size to every selected rect and picks the size to show from
        /// the limits and the current size. When the maximum is at or below the combo size,
        /// GetRangeState chooses the minimum or the maximum; otherwise the minimum is used.
        /// Example: limits 8 and 20 with size 24 give 8 or 20 by GetRangeState; with size 12 they
        /// give 8.
        /// </summary>
        private void numericUpDownLimitMin_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // A nonzero maximum caps the minimum; a maximum of 0 imposes no cap.
            if (numericUpDownLimitMax.Value < numericUpDownLimitMin.Value
                && numericUpDownLimitMax.Value != 0)
                numericUpDownLimitMin.Value = numericUpDownLimitMax.Value;
            // Out-of-range values wrap by 1000: 1000 becomes 0 and -1 becomes 999.
            if (numericUpDownLimitMin.Value >= 1000)
                numericUpDownLimitMin.Value -= 1000;
            if (numericUpDownLimitMin.Value < 0)
                numericUpDownLimitMin.Value = 1000 + numericUpDownLimitMin.Value;
            foreach (Objects.ItiRect itiRect in m_itiListRect)
            {
                itiRect.DefaultFontSizeMin = (int)numericUpDownLimitMin.Value;
                // With the editor open, the chosen size goes to the editor selection and the
                // edited rect's text is rebuilt from it; otherwise the rect's size is set with an
                // undo step.
                if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetSelectionFontSizeForLimit((float)numericUpDownLimitMax.Value
                        <= System.Convert.ToSingle(comboBoxFontSize.Text) ?
                        itiRect.GetRangeState ? (float)numericUpDownLimitMin.Value : (float)numericUpDownLimitMax.Value
                        : (float)numericUpDownLimitMin.Value);
                    if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                    {
                        Evsavo.Objects.ItiEditBox editBox = ItiApp.MainFrame.TextEditor;
                        editBox.m_itiRect.UpdateUserText(editBox.GetFirstFontSize(), editBox.GetFirstFontStyle(), editBox.GetFirstFontName(), editBox.GetFirstFontColor());
                    }
                    ItiApp.MainFrame.TextEditor.Focus();
                    ItiApp.MainFrame.TextEditor.Invalidate();
                }
                else
                {
                    if (!ItiApp.IsPreviewObjectPanel)
                        MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                    itiRect.fontSize = ((float)numericUpDownLimitMax.Value
                        <= System.Convert.ToSingle(comboBoxFontSize.Text) ?
                        itiRect.GetRangeState ? (float)numericUpDownLimitMin.Value : (float)numericUpDownLimitMax.Value
                        : (float)numericUpDownLimitMin.Value);
                    itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());
                }
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // The new minimum is also saved in ItiRegistry.AutoValue, and focus returns to the box
            // after UpdateControls.
            ItiRegistry.AutoValue.DefaultFontSizeMin = System.Convert.ToInt32(numericUpDownLimitMin.Value);
            UpdateControls();
            numericUpDownLimitMin.Focus();
        }

        /// <summary>
        /// Mirrors the minimum handler for the maximum. The size is the minimum when the minimum is
        /// at or above the combo size, and otherwise the minimum or maximum by GetRangeState.
        /// Example: limits 8 and 20 with size 6 give 8; with size 12 they give 8 or 20 by
        /// GetRangeState.
        /// </summary>
        private void numericUpDownLimitMax_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            // A nonzero maximum below the minimum is raised to it.
            if (numericUpDownLimitMax.Value < numericUpDownLimitMin.Value
                && numericUpDownLimitMax.Value != 0)
                numericUpDownLimitMax.Value = numericUpDownLimitMin.Value;
            // Unlike the minimum, a maximum of 1000 or more is pinned to 999; negative values
            // still wrap by 1000.
            if (numericUpDownLimitMax.Value >= 1000)
                numericUpDownLimitMax.Value = 999;
            if (numericUpDownLimitMax.Value < 0)
                numericUpDownLimitMax.Value = 1000 + numericUpDownLimitMax.Value;
            foreach (Objects.ItiRect itiRect in m_itiListRect)
            {
                itiRect.DefaultFontSizeMax = (int)numericUpDownLimitMax.Value;
                if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetSelectionFontSizeForLimit((float)numericUpDownLimitMin.Value
                        >= System.Convert.ToSingle(comboBoxFontSize.Text) ? (float)numericUpDownLimitMin.Value 
                        : itiRect.GetRangeState ? (float)numericUpDownLimitMin.Value : (float)numericUpDownLimitMax.Value);
                    if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                    {
                        Evsavo.Objects.ItiEditBox editBox = ItiApp.MainFrame.TextEditor;
                        editBox.m_itiRect.UpdateUserText(editBox.GetFirstFontSize(), editBox.GetFirstFontStyle(), editBox.GetFirstFontName(), editBox.GetFirstFontColor());
                    }
                    ItiApp.MainFrame.TextEditor.Focus();
                    ItiApp.MainFrame.TextEditor.Invalidate();
                }
                else
                {
                    if (!ItiApp.IsPreviewObjectPanel)
                        MainClasses.ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                    itiRect.fontSize = ((float)numericUpDownLimitMin.Value
                        >= System.Convert.ToSingle(comboBoxFontSize.Text) ? (float)numericUpDownLimitMin.Value
                        : itiRect.GetRangeState ? (float)numericUpDownLimitMin.Value : (float)numericUpDownLimitMax.Value);
                    itiRect.UpdateUserText(itiRect.GetFirstFontSize(), itiRect.GetFirstFontStyle(), itiRect.GetFirstFontName(), itiRect.GetFirstFontColor());
                }
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiRegistry.AutoValue.DefaultFontSizeMax = System.Convert.ToInt32(numericUpDownLimitMax.Value);
            UpdateControls();
            numericUpDownLimitMax.Focus();
        }

        /// <summary>
        /// Turns date shifting on or off for every selected rect and reapplies its date format; the
        /// text editor is closed first.
        /// </summary>
        private void checkBoxShiftDate_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            if (ItiApp.MainFrame.TextEditor.State == Objects.EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = Objects.EDITOR_STATE.HIDE;
            foreach (Objects.ItiRect itiRect in m_itiListRect)
            {
                itiRect.DefaultShiftDateTimeState = checkBoxShiftDate.CheckState == CheckState.Checked;
                // With one rect, the sheet's values are written to it; with several, each rect
                // reassigns its own values.
                if (m_itiListRect.Count == 1)
                {
                    if (checkBoxShiftDate.CheckState == CheckState.Checked)
                    {
                        // The box is filled from the rect's stored shift, and that value is
                        // written back through the rect's setter.
                        numericUpDownShiftDate.Value = itiRect.DefaultShiftDateTime;
                        itiRect.DefaultShiftDateTime = (int)numericUpDownShiftDate.Value;
                    }
                    // A preset format is used when the date format check is on, a list entry is
                    // chosen and the rect is not set to its custom style; otherwise the custom
                    // style text is applied.
                    if (checkBoxUseDateFormat.CheckState == CheckState.Checked
                        && comboBoxUseDateFormat.SelectedIndex >= 0 && !itiRect.DefaultDateFormatState)
                        itiRect.DateTimeFormat = Objects.ItiRect.ListDateTimeFormat[this.comboBoxUseDateFormat.SelectedIndex];
                    else
                        itiRect.DateTimeFormatStyle = txtUseDateFormatStyle.Text;
                }                    
                else
                {
                    if (checkBoxShiftDate.CheckState == CheckState.Checked)
                        itiRect.DefaultShiftDateTime = itiRect.DefaultShiftDateTime;
                    if (!itiRect.DefaultDateFormatState)
                        itiRect.DateTimeFormat = itiRect.DateTimeFormat;
                    else
                        itiRect.DateTimeFormatStyle = itiRect.DateTimeFormatStyle;
                }                    
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            UpdateControls();
        }
    }
}
