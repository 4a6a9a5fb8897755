/*
 * Fills the text-rect property sheet from one of two sources. When the text editor is visible and
 * editing, most values come from the editor. Otherwise they come from the list of selected rects.
 * In list mode each setting compares every rect with the one before it: if all match, the control
 * shows the first rect's value, and if not, it gets a blank, zero, Indeterminate or empty
 * selection. IsLoading is set true again and again before control writes. Enable states depend on
 * one another: auto size gates the size box, limits, NoWrap and typography, fixed character count
 * gates the row counts and prefix/suffix, and LoadTableData must run before the field is matched.
 * Any exception stops the load part way and is logged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Evsavo;
using Evsavo.Objects;
using TextBox = System.Windows.Forms.TextBox;

namespace Evsavo.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {


        #region 加载数据,更新页面状态
        /// <summary>
        /// Fills every control from either the text being edited or the selected rects. It needs at
        /// least one rect, because index 0 is read throughout. An empty list throws, and so does a
        /// null one; either way the exception lands in the catch at the end. When rects disagree on
        /// a setting, the control shows blank, zero, Indeterminate or no selection instead of a
        /// value.
        /// </summary>
        private void LoadMainInfo(List<ItiRect> itilistRect)
        {
            try
            {
                // The editor is read from the main frame before the list is stored. If
                // ItiApp.MainFrame is null here, the catch is reached and m_itiListRect keeps its
                // previous list.
                ItiEditBox objItiEditor = ItiApp.MainFrame.TextEditor;
                // Editor values are used only when the editor is both visible and in EDITING
                // state. Otherwise every value comes from the rect list.
                bool isInputIng = objItiEditor.Visible && objItiEditor.State == EDITOR_STATE.EDITING;

                // Stored before anything can throw, so the panel keeps the new list even if
                // filling the controls fails part way.
                m_itiListRect = itilistRect;

                //名称
                if (m_itiListRect.Count > 1)
                {
                    // With several rects there is no single name to show.
                    ItiApp.MainFrame.form_property.txt_name.Text = "";
                }
                else
                {
                    // With exactly one rect its own name is shown. With an empty list this index
                    // throws, so the catch ends the load before any font control is touched.
                    ItiApp.MainFrame.form_property.txt_name.Text = m_itiListRect[0].Name;
                }

                // One flag per font attribute: 0 name, 1 size, 2 colour, 3 bold, 4 italic, 5
                // underline, 6 strikeout. A value of -1 means the attribute differs.
                int[] objIntSame;
                // nStart is the first flag index folded into the merge. At 0, all eight indexes
                // from 0 through 7 are compared, so every IsSameFontFormat array must have at
                // least eight entries or the inner loop throws IndexOutOfRangeException.
                int nStart = 0;
                if (isInputIng)
                {
                    // In editor mode the flags describe the editor's current selection, and no
                    // merging is done.
                    objIntSame = objItiEditor.IsSameFontFormat();
                }
                else
                {
                    // Starts from the first rect's flags and folds in the others. Any index where
                    // two rects disagree becomes -1 and stays -1. For example, {1,1,1,1,...}
                    // merged with {1,1,1,0,...} gives -1 at index 3 (bold) only. Index 7 is merged
                    // too but is not read in this method.
                    objIntSame = m_itiListRect[0].IsSameFontFormat();
                    // Begins at the second rect. With one rect the loop body never runs and the
                    // first rect's flags are used unchanged.
                    for (int i = 1; i < m_itiListRect.Count; ++i)
                    {
                        // Each later rect's flags are compared with the running merged array, not
                        // with the previous rect. An index that has become -1 therefore stays -1
                        // no matter what later rects report.
                        int[] objIntSameTemp = m_itiListRect[i].IsSameFontFormat();
                        // Walks every flag index from nStart up to 7 for this rect.
                        for (int index = nStart; index < 8; index++)
                        {
                            // Only an exact difference marks the index. Two rects that both report
                            // the same value, whatever it is, leave it untouched.
                            if (objIntSame[index] != objIntSameTemp[index])
                            {
                                // Writes into the array returned for the first rect, so that array
                                // holds the merged result.
                                objIntSame[index] = -1;
                            }
                        }
                    }
                }

                //字体设置块

                //字体名称
                if (isInputIng)
                {
                    // In editor mode the name is written straight from the current selection, with
                    // no check against the list items and no IsLoading change, so the flag keeps
                    // the value it had on entry.
                    this.comboBoxFontName.Text = objItiEditor.GetSelectionFontName();

                    // The font style and name controls are usable only when the caret is outside a
                    // table field (m_nTableFieldIndex == -1).
                    checkBoxFontBold.Enabled = checkBoxFontItalic.Enabled = checkBoxFontUnderline.Enabled = checkBoxFontStrike.Enabled = checkBoxFontSizeAuto.Enabled = comboBoxFontName.Enabled = checkBox1.Enabled
                    = (objItiEditor.m_nTableFieldIndex == -1);
                    // Set here so the size controls below can be enabled from it. It is loaded
                    // again further down, where mixed values are detected.
                    checkBoxFontSizeAuto.CheckState = objItiEditor.FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    // IsLoading is set before the name combo is written in list mode only. The
                    // editor branch above writes the name without touching it.
                    IsLoading = true;                    
                    // A flag of 1 means every rect agrees with the first. Any other value,
                    // including -1 from the merge, clears the selection.
                    if (objIntSame[0] == 1)
                    {
                        // Setting Text rather than SelectedIndex lets a name that is not in the
                        // combo's list still show.
                        this.comboBoxFontName.Text = m_itiListRect[0].fontName;
                    }
                    else
                    {
                        // Clears the selection instead of showing the first rect's font.
                        this.comboBoxFontName.SelectedIndex = -1;
                    }
                    // In list mode the style and name controls are always enabled. The table-field
                    // restriction applies only while the editor is active.
                    checkBoxFontBold.Enabled = checkBoxFontItalic.Enabled = checkBoxFontUnderline.Enabled = checkBoxFontStrike.Enabled = checkBoxFontSizeAuto.Enabled = comboBoxFontName.Enabled = checkBox1.Enabled = true;
                    // Taken from the first rect only for now, for the enabling below. Mixed values
                    // are handled further down.
                    checkBoxFontSizeAuto.CheckState = m_itiListRect[0].FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                }

                // The size box's enable state depends on checkBoxFontSizeAuto, so this block must
                // stay after the auto-size state set in the branches above.
                if (isInputIng)
                {
                    // The editor reports the size of its current selection. The check below treats
                    // zero or a negative size as no single size.
                    float fValue = objItiEditor.GetSelectionFontSize();
                    // A size of zero or less shows as an empty box. Convert.ToString follows the
                    // current culture, so 10.5 may show as "10,5".
                    if (fValue > 0)
                    {
                        // Shows the editor's size as text without choosing a list item.
                        this.comboBoxFontSize.Text = Convert.ToString(fValue);
                    }
                    else
                    {
                        comboBoxFontSize.Text = "";
                    }
                    // Trace: table field index -1 with auto size checked gives false (the size is
                    // computed), and index -1 with auto size unchecked gives true. Any table field
                    // index gives false whatever the auto state.
                    this.comboBoxFontSize.Enabled = objItiEditor.m_nTableFieldIndex == -1 ? !checkBoxFontSizeAuto.Checked : false;
                    // The limit box mirrors auto size: it can be used only when auto size is on
                    // and the caret is outside a table field.
                    checkBoxFontSizeAutoLimit.Enabled = objItiEditor.m_nTableFieldIndex == -1 ? checkBoxFontSizeAuto.Checked : false;
                    // Reads checkBoxFontSizeAutoLimit as left by the previous load. Its value for
                    // this selection is loaded much later, where these four enable states are set
                    // again.
                    label23.Enabled = label24.Enabled = numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = objItiEditor.m_nTableFieldIndex == -1 ? checkBoxFontSizeAutoLimit.Checked : false;
                }
                else
                {
                    // Flag 1 is the size flag. The shown size is the first rect's, and only when
                    // all rects agree.
                    if (objIntSame[1] == 1)
                    {
                        // Uses Convert.ToString, so the text follows the current culture, as in
                        // the editor branch.
                        this.comboBoxFontSize.Text = Convert.ToString(m_itiListRect[0].fontSize);
                    }
                    else
                    {
                        this.comboBoxFontSize.Text = "";
                    }
                    // In list mode only the auto-size box decides. There is no table-field test
                    // here.
                    this.comboBoxFontSize.Enabled = !checkBoxFontSizeAuto.Checked;
                    checkBoxFontSizeAutoLimit.Enabled = checkBoxFontSizeAuto.Checked;
                    // As in the editor branch, this uses the limit box's state from before this
                    // load. The later limit block sets these again.
                    label23.Enabled = label24.Enabled = numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = checkBoxFontSizeAutoLimit.Checked;
                }

                // The limit box is normalised against the enable state just computed. A disabled
                // limit box is always left unchecked.
                if (!checkBoxFontSizeAutoLimit.Enabled)
                {
                    // The current IsLoading value is saved, so the temporary value used for the
                    // write below does not leak to later steps.
                    bool loading = IsLoading;
                    // IsLoading is true here only when the box is already unchecked. A real state
                    // change therefore runs with IsLoading false, and the saved value is restored
                    // afterwards.
                    IsLoading = (checkBoxFontSizeAutoLimit.CheckState == CheckState.Unchecked ? true : false);
                    // With the box already unchecked this write changes nothing. Only a real
                    // change from Checked or Indeterminate runs with IsLoading false.
                    checkBoxFontSizeAutoLimit.CheckState = CheckState.Unchecked;
                    // Puts back the IsLoading value saved before the normalisation.
                    IsLoading = loading; ;
                }
                else
                {
                    // Saves IsLoading for the same save-and-restore pattern as the disabled
                    // branch.
                    bool loading = IsLoading;
                    // Enabled was just set from checkBoxFontSizeAuto.Checked, so both are true
                    // here. The expression below therefore evaluates to the box's own Checked
                    // value.
                    IsLoading = (checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked ? true : false);
                    // Stays checked only while auto size is also checked.
                    checkBoxFontSizeAutoLimit.Checked = (checkBoxFontSizeAuto.Checked && checkBoxFontSizeAutoLimit.Checked);
                    // Puts back the saved IsLoading value.
                    IsLoading = loading; ;
                }

                if (isInputIng)
                {
                    // IsLoading is set again before each control change rather than once, so each
                    // change sees it true even if an earlier change cleared it.
                    this.IsLoading = true;
                    // The editor gives the colour of its current selection directly, so there is
                    // no mixed-colour case in editor mode.
                    this.labelFontColor.BackColor = objItiEditor.GetSelectionFontColor();
                }
                else
                {
                    this.IsLoading = true;
                    // Flag 2 is the colour flag. Only when it is 1 does the swatch take the first
                    // rect's colour.
                    if (objIntSame[2] == 1)
                    {
                        this.labelFontColor.BackColor = m_itiListRect[0].fontColor;
                    }
                    else
                    {
                        // A neutral swatch stands in for differing colours.
                        this.labelFontColor.BackColor = System.Drawing.SystemColors.InactiveBorder;
                    }
                }

                if (isInputIng)
                {
                    this.IsLoading = true;
                    // A negative flag from the editor's selection means the bold state varies
                    // inside the selected text.
                    if (objIntSame[3] < 0)
                    {
                        checkBoxFontBold.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        // In editor mode the flag holds the state itself: above 0 is checked, 0 is
                        // unchecked, below 0 is mixed.
                        checkBoxFontBold.CheckState = (objIntSame[3] > 0 ? CheckState.Checked : CheckState.Unchecked);
                    }
                }
                else
                {
                    this.IsLoading = true;
                    // Any non-negative merged flag means the rects agree on bold, so the bit is
                    // read only from rect 0.
                    if (objIntSame[3] >= 0)
                    {
                        // In list mode a non-negative flag only means "the same everywhere". The
                        // style bit itself is read from the first rect.
                        checkBoxFontBold.CheckState = (((m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Bold) == System.Drawing.FontStyle.Bold) ? CheckState.Checked : CheckState.Unchecked);
                    }
                    else
                    {
                        checkBoxFontBold.CheckState = CheckState.Indeterminate;
                    }
                }

                // Italic, underline and strikeout repeat the bold pattern, using flags 4, 5 and 6
                // and the matching FontStyle bits.
                if (isInputIng)
                {
                    this.IsLoading = true;
                    if (objIntSame[4] < 0)
                    {
                        checkBoxFontItalic.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        checkBoxFontItalic.CheckState = (objIntSame[4] > 0 ? CheckState.Checked : CheckState.Unchecked);
                    }
                }
                else
                {
                    this.IsLoading = true;
                    if (objIntSame[4] >= 0)
                    {
                        // Masks fontStyle with Italic. Any other style bits on the rect do not
                        // affect this box.
                        checkBoxFontItalic.CheckState = (((m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Italic) == System.Drawing.FontStyle.Italic) ? CheckState.Checked : CheckState.Unchecked);
                    }
                    else
                    {
                        checkBoxFontItalic.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    this.IsLoading = true;
                    if (objIntSame[5] < 0)
                    {
                        checkBoxFontUnderline.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        checkBoxFontUnderline.CheckState = (objIntSame[5] > 0 ? CheckState.Checked : CheckState.Unchecked);
                    }
                }
                else
                {
                    this.IsLoading = true;
                    if (objIntSame[5] >= 0)
                    {
                        // Masks fontStyle with Underline, the same test as for bold and italic.
                        checkBoxFontUnderline.CheckState = (((m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Underline) == System.Drawing.FontStyle.Underline) ? CheckState.Checked : CheckState.Unchecked);
                    }
                    else
                    {
                        checkBoxFontUnderline.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    this.IsLoading = true;
                    if (objIntSame[6] < 0)
                    {
                        checkBoxFontStrike.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        checkBoxFontStrike.CheckState = (objIntSame[6] > 0 ? CheckState.Checked : CheckState.Unchecked);
                    }
                }
                else
                {
                    this.IsLoading = true;
                    if (objIntSame[6] >= 0)
                    {
                        // Masks fontStyle with Strikeout, the last of the four style boxes.
                        checkBoxFontStrike.CheckState = (((m_itiListRect[0].fontStyle & System.Drawing.FontStyle.Strikeout) == System.Drawing.FontStyle.Strikeout) ? CheckState.Checked : CheckState.Unchecked);
                    }
                    else
                    {
                        checkBoxFontStrike.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Both radio buttons are written explicitly rather than relying on the group
                    // to clear the other. In editor mode exactly one ends up checked.
                    this.radioButtonFontDirectVertical.Checked = objItiEditor.Vertical;
                    IsLoading = true;
                    // IsLoading is set again before the second button, as before the first.
                    this.radioButtonFontDirectNormal.Checked = !objItiEditor.Vertical;
                }
                else
                {
                    bool bIsSame = true;
                    // Comparing each rect with the one before it is enough: if every adjacent pair
                    // matches, all rects match the first. The loop stops at the first mismatch.
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        // Vertical is compared as a plain value on each rect.
                        if (m_itiListRect[index].Vertical != m_itiListRect[index - 1].Vertical)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    // When the rects disagree, both buttons end up unchecked. bIsSame can only be
                    // false with two or more rects, so the Count <= 1 term is false there.
                    radioButtonFontDirectVertical.Checked = bIsSame ? m_itiListRect[0].Vertical : m_itiListRect.Count <= 1 && this.radioButtonFontDirectVertical.Checked;
                    IsLoading = true;
                    // Mirrors the vertical button. With agreeing rects exactly one of the two is
                    // checked.
                    radioButtonFontDirectNormal.Checked = bIsSame ? !m_itiListRect[0].Vertical : m_itiListRect.Count <= 1 && this.radioButtonFontDirectNormal.Checked;
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // In editor mode fixed character count is never Indeterminate.
                    checkBoxFixCharNum.CheckState = objItiEditor.IsFixCharNum ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].IsFixCharNum != m_itiListRect[index - 1].IsFixCharNum)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    // A single rect always matches itself, so the mixed branch is reached only
                    // with two or more rects. The same holds for each comparison loop below.
                    if (bIsSame)
                    {
                        // Sets the check box from the first rect when all rects agree.
                        checkBoxFixCharNum.CheckState = m_itiListRect[0].IsFixCharNum ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        checkBoxFixCharNum.CheckState = CheckState.Indeterminate;
                    }
                }

                IsLoading = true;
                // Reads checkBoxFixCharNum as set just above, so this line must stay after it.
                numericUpDownNumsPerRow.Enabled = numericUpDownNumsOfRows.Enabled = labelPerRow.Enabled = labelOfRows.Enabled = label11.Enabled = checkBoxFixCharNum.CheckState == CheckState.Checked;
                // Starts false, so in editor mode the label-table lock depends only on
                // ForcedEdit_LabelTable.
                bool bIsTableChar = false;
                // Label-table membership is checked only in list mode. In editor mode only
                // ForcedEdit_LabelTable decides.
                if (!isInputIng)
                {
                    // There is no break: the loop scans every rect, and one rect in a label table
                    // is enough.
                    for (int index = 0; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].IsInLabelTable == true)
                        {
                            // Only ever set to true, so the order of the rects does not matter.
                            bIsTableChar = true;
                        }
                    }
                }
                //标签表里的行
                if (bIsTableChar || ItiApp.MainFrame.ForcedEdit_LabelTable != null)
                {
                    // Fixed character count cannot be switched for rows in a label table.
                    checkBoxFixCharNum.Enabled = labelPerRow.Enabled = labelOfRows.Enabled = label11.Enabled = false;
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // In editor mode the editor's count is written directly. A count outside the
                    // control's Minimum..Maximum throws ArgumentOutOfRangeException and ends the
                    // load through the outer catch.
                    numericUpDownNumsPerRow.Value = objItiEditor.NumPerRows;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].NumPerRows != m_itiListRect[index - 1].NumPerRows)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // All rects share one per-row count, so the first rect's count is shown.
                        numericUpDownNumsPerRow.Value = m_itiListRect[0].NumPerRows;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Mixed counts show as 0.
                        numericUpDownNumsPerRow.Value = 0;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Same direct write as the per-row count, with the same range rule.
                    numericUpDownNumsOfRows.Value = objItiEditor.NumOfRows;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].NumOfRows != m_itiListRect[index - 1].NumOfRows)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shows the shared row count. Mixed counts fall through to 0 below.
                        numericUpDownNumsOfRows.Value = m_itiListRect[0].NumOfRows;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        numericUpDownNumsOfRows.Value = 0;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Second load of auto size in editor mode. The value is the same as the early
                    // load, and here it also drives NoWrap and the size step buttons.
                    checkBoxFontSizeAuto.CheckState = objItiEditor.FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                    // NoWrap can be set only when auto size is off or fixed character count is on.
                    // Otherwise it is forced unchecked.
                    checkBoxNoWrap.Enabled = (checkBoxFontSizeAuto.Checked == false || checkBoxFixCharNum.Checked == true);
                    // Checked counts Indeterminate as true. Example: auto size on and fixed count
                    // Indeterminate gives Enabled true, so this block is skipped.
                    if (checkBoxNoWrap.Enabled == false)
                    {
                        bool loading = IsLoading;
                        // True only when the box is already unchecked, so a real change runs with
                        // IsLoading false.
                        IsLoading = checkBoxNoWrap.CheckState == CheckState.Unchecked ? true : false;
                        checkBoxNoWrap.CheckState = CheckState.Unchecked;
                        IsLoading = loading; 
                    }

                    // The step buttons follow the size box: they are off while auto size is on or
                    // while the caret is in a table field.
                    btnFontSizeIncrease.Enabled = objItiEditor.m_nTableFieldIndex == -1 ? !checkBoxFontSizeAuto.Checked : false;
                    // The decrease button follows exactly the same rule as the increase button.
                    btnFontSizeDecrease.Enabled = objItiEditor.m_nTableFieldIndex == -1 ? !checkBoxFontSizeAuto.Checked : false;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].FontAutoSize != m_itiListRect[index - 1].FontAutoSize)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    if (bIsSame)
                    {
                        IsLoading = true;
                        // Replaces the first-rect value set early in list mode. The two agree when
                        // all rects share auto size.
                        checkBoxFontSizeAuto.CheckState = m_itiListRect[0].FontAutoSize ? CheckState.Checked : CheckState.Unchecked;
                        // Same NoWrap rule as in editor mode, using the auto-size state just
                        // loaded.
                        checkBoxNoWrap.Enabled = (checkBoxFontSizeAuto.Checked == false || checkBoxFixCharNum.Checked == true);
                        if (checkBoxNoWrap.Enabled == false)
                        {
                            bool loading = IsLoading;
                            IsLoading = checkBoxNoWrap.CheckState == CheckState.Unchecked ? true : false;
                            checkBoxNoWrap.CheckState = CheckState.Unchecked;
                            IsLoading = loading; ;
                        }
                    }
                    else
                    {
                        // IsLoading is not set before this write, so the flag keeps whatever value
                        // the previous steps left.
                        checkBoxFontSizeAuto.CheckState = CheckState.Indeterminate;
                        // CheckBox.Checked is true for Indeterminate. Mixed auto size therefore
                        // disables NoWrap unless fixed character count is also set.
                        checkBoxNoWrap.Enabled = (checkBoxFontSizeAuto.Checked == false || checkBoxFixCharNum.Checked == true);
                        if (checkBoxNoWrap.Enabled == false)
                        {
                            bool loading = IsLoading;
                            IsLoading = checkBoxNoWrap.CheckState == CheckState.Unchecked ? true : false;
                            checkBoxNoWrap.CheckState = CheckState.Unchecked;
                            IsLoading = loading; ;
                        }
                    }
                    // With auto size Indeterminate, Checked is true, so both step buttons are
                    // disabled for a mixed selection.
                    btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
                    btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Vertical alignment goes through SetAlignVertical instead of writing a
                    // control here.
                    SetAlignVertical(objItiEditor.AlignTextVertical);
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].AlignTextVertical != m_itiListRect[index - 1].AlignTextVertical)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // All rects share one vertical alignment, so the first rect's is applied.
                        SetAlignVertical(m_itiListRect[0].AlignTextVertical);
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // none is passed when the rects disagree on alignment.
                        SetAlignVertical(ItiTextAlignment.none);
                    }
                }
                // Unlike most blocks, IsLoading is set once before the branch, and again inside
                // the list branch.
                IsLoading = true;
                if (isInputIng)
                {
                    // Horizontal alignment goes through SetAlignHorizonal, the counterpart of
                    // SetAlignVertical.
                    SetAlignHorizonal(objItiEditor.AlignTextHorizon);
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].AlignTextHorizon != m_itiListRect[index - 1].AlignTextHorizon)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Applies the shared horizontal alignment.
                        SetAlignHorizonal(m_itiListRect[0].AlignTextHorizon);
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // none is passed when the rects disagree, as for vertical alignment.
                        SetAlignHorizonal(ItiTextAlignment.none);
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Line space uses the vertical conversion and letter spacing the horizontal
                    // one. NumericUpDown.Value throws ArgumentOutOfRangeException outside
                    // Minimum..Maximum, and that ends the rest of the load through the outer
                    // catch.
                    numericUpDownLineSpace.Value = Convert.ToDecimal(convertVResolution(objItiEditor.LineSpace, true));
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].LineSpace != m_itiListRect[index - 1].LineSpace)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Same conversion as the editor branch, applied to the shared line space.
                        numericUpDownLineSpace.Value = Convert.ToDecimal(convertVResolution(m_itiListRect[0].LineSpace, true));
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Setting Text to "" only blanks the display; Value keeps its previous
                        // number.
                        numericUpDownLineSpace.Text = "";
                    }
                }


                if (isInputIng)
                {
                    IsLoading = true;
                    // The letter spacing is converted with convertHResolution and the same true
                    // argument as line space, then written to Value under the same range rule.
                    numericUpDownLetterDistance.Value = Convert.ToDecimal(convertHResolution(objItiEditor.CharDistance, true));
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].CharDistance != m_itiListRect[index - 1].CharDistance)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared letter spacing, converted the same way as in editor mode.
                        numericUpDownLetterDistance.Value = Convert.ToDecimal(convertHResolution(m_itiListRect[0].CharDistance, true));
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Blanks only the displayed text. Value keeps its previous number.
                        numericUpDownLetterDistance.Text = "";
                    }
                }

                // Fills comboBoxField before the field index is matched against its items.
                LoadTableData();
                // Editor mode: when the field list is empty, none of the branches below run and
                // the link controls keep their previous state.
                if (isInputIng)
                {
                    // Table field indexes are 1-based: field 1 is item 0. An index of 0 or below
                    // means no link; item 0 is still selected, with the link box unchecked.
                    if (comboBoxField.Items.Count > 0 && comboBoxField.Items.Count > objItiEditor.m_nTableFieldIndex - 1)
                    {
                        IsLoading = true;
                        // Trace: with 4 items and field index 3, the test 4 > 2 holds and item 2
                        // is selected. An index of 0 or -1 selects item 0.
                        this.comboBoxField.SelectedIndex = Math.Max(0, objItiEditor.m_nTableFieldIndex - 1);

                        IsLoading = true;
                        // Any positive field index counts as linked.
                        checkBoxLinkTable.CheckState = objItiEditor.m_nTableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                        IsLoading = true;
                        // The field combo is usable only while the link box is checked.
                        comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
                    }
                    else if (comboBoxField.Items.Count > 0 && comboBoxField.Items.Count < objItiEditor.m_nTableFieldIndex)
                    {
                        IsLoading = true;
                        // When the field lies past the listed columns, a letter is appended for
                        // it. For example, with 3 items and index 5, 'E' ('A' + 4) is added at
                        // position 3 and selected. The letter is added as a char, not a string.
                        comboBoxField.Items.Insert(comboBoxField.Items.Count, (char)('A' + objItiEditor.m_nTableFieldIndex - 1));
                        // With 4 items and index 5, the first test fails (4 > 4 is false) and this
                        // one holds. Index 4 would still take the first branch and select item 3.
                        comboBoxField.SelectedIndex = comboBoxField.Items.Count - 1;

                        IsLoading = true;
                        // A field index past the list is always positive here, so the link box
                        // ends up checked.
                        checkBoxLinkTable.CheckState = objItiEditor.m_nTableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                        IsLoading = true;
                        comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
                    }
                    else if (m_itiListRect.Count > 1 && comboBoxField.Items.Count > 0)
                    {
                        IsLoading = true;
                        // Both link controls are enabled so a shared field can be chosen for the
                        // whole selection.
                        checkBoxLinkTable.Enabled = comboBoxField.Enabled = true;
                        IsLoading = true;
                        // No item is selected, because the rects link to different fields.
                        this.comboBoxField.SelectedIndex = -1;

                        IsLoading = true;
                        checkBoxLinkTable.CheckState = CheckState.Indeterminate;
                    }
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].TableFieldIndex != m_itiListRect[index - 1].TableFieldIndex)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    // Same 1-based rule as in editor mode, applied only when all rects share one
                    // field index.
                    if (bIsSame && comboBoxField.Items.Count > 0 && comboBoxField.Items.Count > m_itiListRect[0].TableFieldIndex - 1)
                    {
                        // List-mode counterpart of the editor's first branch. No IsLoading write
                        // comes before this SelectedIndex change.
                        this.comboBoxField.SelectedIndex = Math.Max(0, m_itiListRect[0].TableFieldIndex - 1);

                        IsLoading = true;
                        // As in editor mode, a positive shared index means linked.
                        checkBoxLinkTable.CheckState = m_itiListRect[0].TableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                        IsLoading = true;
                        comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked;
                    }
                    else if (bIsSame && comboBoxField.Items.Count > 0 && comboBoxField.Items.Count < m_itiListRect[0].TableFieldIndex)
                    {
                        // Appends a letter for a shared field that lies past the listed columns,
                        // computed as in editor mode.
                        comboBoxField.Items.Insert(comboBoxField.Items.Count, (char)('A' + m_itiListRect[0].TableFieldIndex - 1));
                        // Selects the letter just appended, which is now the last item.
                        comboBoxField.SelectedIndex = comboBoxField.Items.Count - 1;
                        
                        IsLoading = true;
                        checkBoxLinkTable.CheckState = m_itiListRect[0].TableFieldIndex > 0 ? CheckState.Checked : CheckState.Unchecked;
                        IsLoading = true;
                        comboBoxField.Enabled = checkBoxLinkTable.CheckState == CheckState.Checked; ;
                    }
                    else if (m_itiListRect.Count > 1 && comboBoxField.Items.Count > 0)
                    {
                        // Mixed field indexes with several rects leave both link controls enabled.
                        IsLoading = true;
                        checkBoxLinkTable.Enabled = comboBoxField.Enabled = true;
                        IsLoading = true;
                        // Clears the field selection for the mixed case.
                        this.comboBoxField.SelectedIndex = -1;
                        IsLoading = true;
                        // Indeterminate shows that the rects differ on linking.
                        checkBoxLinkTable.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        // There are no columns to link to, so linking is turned off.
                        checkBoxLinkTable.Enabled = comboBoxField.Enabled = false;
                        // Also reached for a single rect when the field list is empty, or when the
                        // rects share an index but there are no columns.
                        IsLoading = true;
                        checkBoxLinkTable.CheckState = CheckState.Unchecked;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Editor mode reads Trim from the rect held by the editor, not from a property
                    // of the editor itself.
                    chk_trim.CheckState = objItiEditor.m_itiRect.Trim ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].Trim != m_itiListRect[index - 1].Trim)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared trim setting from the first rect.
                        chk_trim.CheckState = m_itiListRect[0].Trim ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Mixed trim settings give Indeterminate.
                        chk_trim.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Checked for any conversion other than NONE; the radio buttons tell FULL from
                    // HALF.
                    this.chk_Half_Fulll_Num.CheckState = objItiEditor.m_itiRect.NumericConvertState == CONVERT_HALF2FULL.NONE ? CheckState.Unchecked : CheckState.Checked;
                    IsLoading = true;
                    // FULL checks the full button. A NONE state leaves both buttons unchecked,
                    // along with the unchecked box above.
                    this.rd_num_full.Checked = objItiEditor.m_itiRect.NumericConvertState == CONVERT_HALF2FULL.FULL;
                    IsLoading = true;
                    // HALF checks the half button. The two radio writes are independent, each with
                    // IsLoading set first.
                    this.rd_num_half.Checked = objItiEditor.m_itiRect.NumericConvertState == CONVERT_HALF2FULL.HALF;

                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].NumericConvertState != m_itiListRect[index - 1].NumericConvertState)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    if (bIsSame)
                    {
                        IsLoading = true;
                        // Same mapping as in editor mode, using the shared conversion state.
                        chk_Half_Fulll_Num.CheckState = m_itiListRect[0].NumericConvertState == CONVERT_HALF2FULL.NONE ? CheckState.Unchecked : CheckState.Checked;
                        IsLoading = true;
                        // The shared state decides which radio button is checked.
                        rd_num_full.Checked = m_itiListRect[0].NumericConvertState == CONVERT_HALF2FULL.FULL;
                        IsLoading = true;
                        rd_num_half.Checked = m_itiListRect[0].NumericConvertState == CONVERT_HALF2FULL.HALF;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        IsLoading = true;
                        chk_Half_Fulll_Num.CheckState = CheckState.Indeterminate;
                        IsLoading = true;
                        // Mixed conversions leave both radio buttons cleared.
                        rd_num_full.Checked = rd_num_half.Checked = false;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // NoWrap's stored value is written after the enabling step above. Enabled is
                    // left as that step set it.
                    checkBoxNoWrap.CheckState = objItiEditor.NoWrap ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].NoWrap != m_itiListRect[index - 1].NoWrap)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared NoWrap setting from the first rect.
                        checkBoxNoWrap.CheckState = m_itiListRect[0].NoWrap ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        checkBoxNoWrap.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Printing, the lock region and the no-background flag are all read from the
                    // editor's rect in editor mode.
                    chk_print.CheckState = objItiEditor.m_itiRect.IsPrinted ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].IsPrinted != m_itiListRect[index - 1].IsPrinted)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared print setting.
                        chk_print.CheckState = m_itiListRect[0].IsPrinted ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        chk_print.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // SetLockRegion from the editor's rect drives chk_fix.
                    chk_fix.CheckState = objItiEditor.m_itiRect.SetLockRegion ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].SetLockRegion != m_itiListRect[index - 1].SetLockRegion)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared lock setting from the first rect.
                        chk_fix.CheckState = m_itiListRect[0].SetLockRegion ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        chk_fix.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // m_bNoBackInPrint from the editor's rect drives checkBoxNoBackground.
                    checkBoxNoBackground.CheckState = objItiEditor.m_itiRect.m_bNoBackInPrint ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].m_bNoBackInPrint != m_itiListRect[index - 1].m_bNoBackInPrint)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bIsSame)
                    {
                        // Shared no-background setting.
                        checkBoxNoBackground.CheckState = m_itiListRect[0].m_bNoBackInPrint ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        checkBoxNoBackground.CheckState = CheckState.Indeterminate;
                    }
                }

                // Transparency has no editor branch: in both modes it is read from the rect list.
                IsLoading = true;
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].m_nTransparent != m_itiListRect[index - 1].m_nTransparent)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    if (bIsSame)
                    {
                        // Value is set first. Writing Value outside the control's range throws and
                        // ends the load.
                        this.num_clarity.Value = Convert.ToDecimal(m_itiListRect[0].m_nTransparent);
                        IsLoading = true;
                        // Text is rewritten from Value so that a blank left by an earlier mixed
                        // selection is replaced.
                        this.num_clarity.Text = this.num_clarity.Value.ToString();
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // IsLoading is set before each of the following writes.
                        IsLoading = true;
                        // Value still follows the first rect so the box holds a valid number; only
                        // the shown text is blanked.
                        this.num_clarity.Value = Convert.ToDecimal(m_itiListRect[0].m_nTransparent);
                        IsLoading = true;
                        this.num_clarity.Text = "";
                    }
                    IsLoading = true;
                    // The track bar has no blank state, so it follows the first rect even when the
                    // values differ. A value outside its Minimum..Maximum throws and ends the
                    // load.
                    this.track_clarity.Value = Convert.ToInt32(m_itiListRect[0].m_nTransparent);
                }

                IsLoading = true;
                // Curl is loaded only when num_curl exists. Otherwise the whole block is skipped.
                if (num_curl != null)
                {
                    bool bIsSame = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].Curl != m_itiListRect[index - 1].Curl)
                        {
                            bIsSame = false;
                            break;
                        }
                    }
                    if (bIsSame)
                    {
                        // Same pattern as transparency: Value first, then Text rewritten from it.
                        this.num_curl.Value = Convert.ToDecimal(m_itiListRect[0].Curl);
                        IsLoading = true;
                        this.num_curl.Text = this.num_curl.Value.ToString();
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        IsLoading = true;
                        // Value follows the first rect even when the curl values differ. Only the
                        // text is blanked.
                        this.num_curl.Value = Convert.ToDecimal(m_itiListRect[0].Curl);
                        IsLoading = true;
                        this.num_curl.Text = "";
                    }
                }

                //如果是在编辑的状态下，就不允许对透明度设置值了
                if (m_itiListRect.Count > 0 && Evsavo.ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    // Tests State alone, without the Visible check used for isInputIng.
                    num_clarity.Enabled = false;
                    // Disables the track bar together with the number box.
                    track_clarity.Enabled = false;
                }
                else
                {
                    // Outside editing both transparency controls are enabled again.
                    num_clarity.Enabled = true;
                    track_clarity.Enabled = true;
                }

                // The date, currency, margin and later blocks read only the rect list.
                IsLoading = true;

                // The date format comes from the rects in both modes, never from the editor.
                bool bSameDateTimeFormat = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].DateTimeFormat != m_itiListRect[index - 1].DateTimeFormat)
                    {
                        bSameDateTimeFormat = false;
                        break;
                    }
                }
                if (bSameDateTimeFormat)
                {
                    // Any non-empty stored format checks the box.
                    checkBoxUseDateFormat.CheckState = m_itiListRect[0].DateTimeFormat != "" ? CheckState.Checked : CheckState.Unchecked;
                    // The inner try covers only the combo changes, so a failure here does not
                    // reach the outer catch.
                    try
                    {
                        this.IsLoading = true;
                        if (checkBoxUseDateFormat.CheckState == CheckState.Checked)
                        {
                            // Enabled before the selection is adjusted.
                            comboBoxUseDateFormat.Enabled = true;
                            if (comboBoxUseDateFormat.SelectedText != m_itiListRect[0].DateTimeFormat)
                            {
                                // A format missing from ItiRect.ListDateTimeFormat gives IndexOf
                                // -1, which clears the selection. Errors here are swallowed so the
                                // rest of the panel still loads.
                                this.comboBoxUseDateFormat.SelectedIndex = ItiRect.ListDateTimeFormat.IndexOf(m_itiListRect[0].DateTimeFormat);
                            }
                        }
                        else
                        {
                            comboBoxUseDateFormat.Enabled = false;
                            // Even when unchecked, the combo is positioned on the stored format
                            // but left disabled.
                            this.comboBoxUseDateFormat.SelectedIndex = ItiRect.ListDateTimeFormat.IndexOf(m_itiListRect[0].DateTimeFormat);
                        }
                    }
                    catch
                    {
                    }

                }
                else
                {
                    // When the formats differ, the check box falls back to comparing TextMode.
                    bSameDateTimeFormat = true;
                    // Only TextMode equality is tested here. It decides between the first rect's
                    // value and the scan below.
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].TextMode != m_itiListRect[index - 1].TextMode)
                        {
                            bSameDateTimeFormat = false;
                            break;
                        }
                    }
                    // With matching TextMode, the check box is derived from the first rect's
                    // date-related settings.
                    if (bSameDateTimeFormat)
                    {
                        // Checked if the first rect is in Date mode, or has a default date format,
                        // a format style, or a date shift turned on.
                        checkBoxUseDateFormat.CheckState = (m_itiListRect[0].TextMode == ItiRectTextMode.Date || (m_itiListRect[0].DefaultDateFormatState) || (m_itiListRect[0].DateTimeFormatStyle != "") || (m_itiListRect[0].DefaultShiftDateTimeState)) ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else
                    {
                        // Indeterminate when at least one rect is in Date mode, otherwise
                        // Unchecked.
                        for (int index = 0; index < m_itiListRect.Count; index++)
                        {
                            // Looks for any rect in Date mode. The flag, false on entry, is reused
                            // to record that.
                            if (m_itiListRect[index].TextMode == ItiRectTextMode.Date)
                            {
                                bSameDateTimeFormat = true;
                                break;
                            }
                        }
                        // Example: three rects in mixed modes with one in Date mode give
                        // Indeterminate. With none in Date mode the box is Unchecked.
                        checkBoxUseDateFormat.CheckState = (bSameDateTimeFormat ? CheckState.Indeterminate : CheckState.Unchecked);
                    }

                    // Both Checked and Indeterminate leave the format combo enabled.
                    if (checkBoxUseDateFormat.CheckState == CheckState.Unchecked)
                    {
                        comboBoxUseDateFormat.Enabled = false;
                    }
                    else
                    {
                        comboBoxUseDateFormat.Enabled = true;
                    }
                    // In the mixed case no single format is selected.
                    comboBoxUseDateFormat.SelectedIndex = -1;
                }

                // The same flag is reused here as a plain "all equal" test for currency.
                bSameDateTimeFormat = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].m_enumCurrencyIdx != m_itiListRect[index - 1].m_enumCurrencyIdx)
                    {
                        bSameDateTimeFormat = false;
                        break;
                    }
                }
                if (bSameDateTimeFormat)
                {
                    // Any currency other than None checks the box.
                    chkCurrency.CheckState = m_itiListRect[0].m_enumCurrencyIdx == ItiCurrencySign.None ? CheckState.Unchecked : CheckState.Checked;

                    try
                    {
                        this.IsLoading = true;
                        // The enum value is used directly as the item index, so cmbCurrency's
                        // items must stay in the same order as the ItiCurrencySign values. An
                        // index out of range throws, and the catch below swallows it.
                        cmbCurrency.SelectedIndex = (int)m_itiListRect[0].m_enumCurrencyIdx;

                        this.IsLoading = true;
                        // The currency combo is usable only when the box is fully checked.
                        if (chkCurrency.CheckState != CheckState.Checked)
                        {
                            cmbCurrency.Enabled = false;
                        }
                        else
                        {
                            cmbCurrency.Enabled = true;
                        }
                    }
                    catch
                    {
                    }
                    
                }
                else
                {
                    // Mixed currencies give Indeterminate with the combo still enabled.
                    chkCurrency.CheckState = CheckState.Indeterminate;
                    this.IsLoading = true;
                    cmbCurrency.Enabled = true;

                    this.IsLoading = true;
                    // No currency is selected for a mixed selection.
                    cmbCurrency.SelectedIndex = -1;
                }

                this.IsLoading = true;

                // All four margins must match for the values to be shown.
                bool bMargin = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    // GetMargin packs the four margins into a RectangleF. Left and Top are the
                    // left and top margins, Width is the right margin and Height is the bottom
                    // margin.
                    RectangleF rectNow = m_itiListRect[index].GetMargin();
                    RectangleF rectNext = m_itiListRect[index - 1].GetMargin();
                    // Any single differing side counts as a mismatch for the whole margin set.
                    if (rectNow.Left != rectNext.Left || rectNow.Width != rectNext.Width || rectNow.Top != rectNext.Top || rectNow.Height != rectNext.Height)
                    {
                        bMargin = false;
                        break;
                    }

                }
                if (bMargin)
                {
                    // Margins come from the first rect when all rects share them.
                    RectangleF rect = m_itiListRect[0].GetMargin();
                    // Left and right use the horizontal conversion; top and bottom use the
                    // vertical one.
                    numLeft.Value = Convert.ToDecimal(convertHResolution(rect.Left, true));
                    this.IsLoading = true;
                    numRight.Value = Convert.ToDecimal(convertHResolution(rect.Width, true));
                    this.IsLoading = true;
                    numTop.Value = Convert.ToDecimal(convertVResolution(rect.Top, true));
                    this.IsLoading = true;
                    numBottom.Value = Convert.ToDecimal(convertVResolution(rect.Height, true));
                    this.IsLoading = true;
                }
                else if (m_itiListRect.Count > 1)
                {
                    // Mixed margins blank all four boxes. Their Value properties stay unchanged.
                    numLeft.Text = "";
                    this.IsLoading = true;
                    numRight.Text = "";
                    this.IsLoading = true;
                    numTop.Text = "";
                    this.IsLoading = true;
                    numBottom.Text = "";
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // This is where the limit box is finally loaded for this selection. The enable
                    // states set near the top are recomputed next.
                    checkBoxFontSizeAutoLimit.CheckState = objItiEditor.DefaultFontSizeAutoLimit ? CheckState.Checked : CheckState.Unchecked;
                    // Uses checkBoxLinkTable as loaded above, so the limit boxes stay off for a
                    // linked field.
                    numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = label23.Enabled = label24.Enabled = !checkBoxLinkTable.Checked ? checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked : false;
                }
                else
                {
                    bool bDefaultFontSizeAutoLimit = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].DefaultFontSizeAutoLimit != m_itiListRect[index - 1].DefaultFontSizeAutoLimit)
                        {
                            bDefaultFontSizeAutoLimit = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bDefaultFontSizeAutoLimit)
                    {
                        // Shared limit setting from the first rect.
                        checkBoxFontSizeAutoLimit.CheckState = m_itiListRect[0].DefaultFontSizeAutoLimit ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        checkBoxFontSizeAutoLimit.CheckState = CheckState.Indeterminate;
                    }
                    // There is no link-table test in list mode. Indeterminate also leaves the
                    // limit boxes disabled.
                    numericUpDownLimitMax.Enabled = numericUpDownLimitMin.Enabled = label23.Enabled = label24.Enabled = (checkBoxFontSizeAutoLimit.CheckState == CheckState.Checked);
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // The editor's minimum size is written directly. A value outside the control's
                    // range throws and ends the load.
                    numericUpDownLimitMin.Value = objItiEditor.DefaultFontSizeMin;
                }
                else
                {
                    bool bDefaultFontSizeMin = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].DefaultFontSizeMin != m_itiListRect[index - 1].DefaultFontSizeMin)
                        {
                            bDefaultFontSizeMin = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bDefaultFontSizeMin)
                    {
                        // Shared minimum limit.
                        numericUpDownLimitMin.Value = m_itiListRect[0].DefaultFontSizeMin;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Mixed limits show as 0.
                        numericUpDownLimitMin.Value = 0;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // The editor's maximum size, under the same range rule as the minimum.
                    numericUpDownLimitMax.Value = objItiEditor.DefaultFontSizeMax;
                }
                else
                {
                    bool bDefaultFontSizeMax = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].DefaultFontSizeMax != m_itiListRect[index - 1].DefaultFontSizeMax)
                        {
                            bDefaultFontSizeMax = false;
                            break;
                        }
                    }
                    if (bDefaultFontSizeMax)
                    {
                        // Shared maximum limit. No IsLoading write comes before it in this branch.
                        numericUpDownLimitMax.Value = m_itiListRect[0].DefaultFontSizeMax;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Mixed maximum limits show as 0, with the same range rule as the minimum.
                        numericUpDownLimitMax.Value = 0;
                    }
                }

                // The date shift, date format style, hidden character and later list blocks have
                // no editor branch.
                IsLoading = true;
                bool bDefaultShiftDateTimeState = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].DefaultShiftDateTimeState != m_itiListRect[index - 1].DefaultShiftDateTimeState)
                    {
                        bDefaultShiftDateTimeState = false;
                        break;
                    }
                }
                if (bDefaultShiftDateTimeState)
                {
                    // Shared shift setting from the first rect.
                    checkBoxShiftDate.CheckState = m_itiListRect[0].DefaultShiftDateTimeState ? CheckState.Checked : CheckState.Unchecked;
                }
                else if (m_itiListRect.Count > 1)
                {
                    checkBoxShiftDate.CheckState = CheckState.Indeterminate;
                }
                // The shift-days box is usable only when the shift box is fully checked, not when
                // it is Indeterminate.
                numericUpDownShiftDate.Enabled = label7.Enabled = (checkBoxShiftDate.CheckState == CheckState.Checked);

                IsLoading = true;
                bool bDefaultShiftDateTime = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].DefaultShiftDateTime != m_itiListRect[index - 1].DefaultShiftDateTime)
                    {
                        bDefaultShiftDateTime = false;
                        break;
                    }
                }
                if (bDefaultShiftDateTime)
                {
                    // The shift-days value comes from the first rect when all agree. It throws if
                    // out of the control's range.
                    numericUpDownShiftDate.Value = m_itiListRect[0].DefaultShiftDateTime;
                }
                else if (m_itiListRect.Count > 1)
                {
                    // Mixed shift values show as 0.
                    numericUpDownShiftDate.Value = 0;
                }

                IsLoading = true;
                bool bDefaultDateFormatState = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].DefaultDateFormatState != m_itiListRect[index - 1].DefaultDateFormatState)
                    {
                        bDefaultDateFormatState = false;
                        break;
                    }
                }
                if (bDefaultDateFormatState)
                {
                    // Shared date format style setting.
                    checkBoxUseDateFormatStyle.CheckState = m_itiListRect[0].DefaultDateFormatState ? CheckState.Checked : CheckState.Unchecked;
                }
                else if (m_itiListRect.Count > 1)
                {
                    checkBoxUseDateFormatStyle.CheckState = CheckState.Indeterminate;
                }
                // The style text is editable only when its box is fully checked.
                txtUseDateFormatStyle.Enabled = (checkBoxUseDateFormatStyle.CheckState == CheckState.Checked);

                IsLoading = true;
                bool bDefaultDateFormat = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].DefaultDateFormat != m_itiListRect[index - 1].DefaultDateFormat)
                    {
                        bDefaultDateFormat = false;
                        break;
                    }
                }
                if (bDefaultDateFormat)
                {
                    // Text takes the first rect's date format string.
                    txtUseDateFormatStyle.Text = (m_itiListRect[0].DefaultDateFormat != "") ? m_itiListRect[0].DefaultDateFormat : "";
                }
                else if (m_itiListRect.Count > 1)
                {
                    // Mixed format strings leave the style text empty.
                    txtUseDateFormatStyle.Text = "";
                }

                if (isInputIng)
                {
                    // Typography is unavailable with auto size or no wrap, and is then forced
                    // unchecked.
                    checkBoxTypography.Enabled = !(objItiEditor.FontAutoSize || objItiEditor.NoWrap);
                    // The editor's value is computed first, so the write below changes state only
                    // when it differs.
                    CheckState chkValue = objItiEditor.TypographyUseState ? CheckState.Checked : CheckState.Unchecked;
                    if (!checkBoxTypography.Enabled)
                    {
                        // There is no save and restore here. IsLoading keeps the computed value
                        // until the next step sets it.
                        this.IsLoading = checkBoxTypography.CheckState == CheckState.Unchecked ? true : false;
                        checkBoxTypography.CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        // True only when the state does not change, so a real change runs with
                        // IsLoading false.
                        this.IsLoading = checkBoxTypography.CheckState == chkValue ? true : false;
                        checkBoxTypography.CheckState = chkValue;
                    }

                }
                else
                {
                    bool bTypographyUse = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].TypographyUseState != m_itiListRect[index - 1].TypographyUseState)
                        {
                            bTypographyUse = false;
                            break;
                        }
                    }
                    if (bTypographyUse)
                    {
                        // Enabling uses only the first rect's auto size and NoWrap, even when
                        // other rects differ on those settings.
                        checkBoxTypography.Enabled = !(m_itiListRect[0].FontAutoSize || m_itiListRect[0].NoWrap);
                        CheckState chkValue = m_itiListRect[0].TypographyUseState ? CheckState.Checked : CheckState.Unchecked;
                        if (!checkBoxTypography.Enabled)
                        {
                            // Forced unchecked when disabled, as in editor mode.
                            this.IsLoading = checkBoxTypography.CheckState == CheckState.Unchecked ? true : false;
                            checkBoxTypography.CheckState = CheckState.Unchecked;
                        }
                        else
                        {
                            this.IsLoading = checkBoxTypography.CheckState == chkValue ? true : false;
                            checkBoxTypography.CheckState = chkValue;
                        }
                        // The list branch clears IsLoading once typography is done.
                        this.IsLoading = false;
                    }
                    else
                    {
                        // Mixed typography settings give Indeterminate.
                        this.IsLoading = true;
                        checkBoxTypography.CheckState = CheckState.Indeterminate;
                        this.IsLoading = false;
                    }
                }

                IsLoading = true;

                bool bUseUseHideChar = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].UseHideChar != m_itiListRect[index - 1].UseHideChar)
                    {
                        bUseUseHideChar = false;
                        break;
                    }
                }
                if (bUseUseHideChar)
                {
                    // Shared hide-character setting.
                    checkBoxHideChar.CheckState = m_itiListRect[0].UseHideChar ? CheckState.Checked : CheckState.Unchecked;
                }
                else if (m_itiListRect.Count > 1)
                {
                    checkBoxHideChar.CheckState = CheckState.Indeterminate;
                }

                IsLoading = true;
                bool bHideText = true;
                for (int index = 1; index < m_itiListRect.Count; index++)
                {
                    if (m_itiListRect[index].HideText != m_itiListRect[index - 1].HideText)
                    {
                        bHideText = false;
                        break;
                    }
                }
                if (bHideText)
                {
                    // The hide text comes from the first rect when all agree.
                    textBoxHideChar.Text = m_itiListRect[0].HideText;
                }
                else if (m_itiListRect.Count > 1)
                {
                    // Mixed hide texts blank the text box.
                    textBoxHideChar.Text = "";
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Shows unchecked whenever fixed character count is checked, so
                    // checkBoxFixCharNum must be loaded before this point.
                    checkBoxPreSuffix.CheckState = (objItiEditor.UsePreSuffix && checkBoxFixCharNum.CheckState != CheckState.Checked) ? CheckState.Checked : CheckState.Unchecked;
                }
                else
                {
                    bool bUsePreSuffix = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].UsePreSuffix != m_itiListRect[index - 1].UsePreSuffix)
                        {
                            bUsePreSuffix = false;
                            break;
                        }
                    }
                    if (bUsePreSuffix)
                    {
                        // Same rule as in editor mode. Fixed count Indeterminate does not block
                        // it, because only Checked is tested.
                        checkBoxPreSuffix.CheckState = (m_itiListRect[0].UsePreSuffix && checkBoxFixCharNum.CheckState != CheckState.Checked) ? CheckState.Checked : CheckState.Unchecked;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Mixed prefix/suffix settings give Indeterminate.
                        checkBoxPreSuffix.CheckState = CheckState.Indeterminate;
                    }
                }

                if (isInputIng)
                {
                    IsLoading = true;
                    // Both texts are written straight from the editor, after a single IsLoading
                    // write.
                    textBoxPrefix.Text = objItiEditor.PrefixText;
                    textBoxSuffix.Text = objItiEditor.SuffixText;
                }
                else
                {
                    // Only PrefixText is compared. When all prefixes match, the suffix is also
                    // taken from the first rect.
                    bool bitiPrefixText = true;
                    for (int index = 1; index < m_itiListRect.Count; index++)
                    {
                        if (m_itiListRect[index].PrefixText != m_itiListRect[index - 1].PrefixText)
                        {
                            bitiPrefixText = false;
                            break;
                        }
                    }
                    IsLoading = true;
                    if (bitiPrefixText)
                    {
                        textBoxPrefix.Text = m_itiListRect[0].PrefixText;
                        // Suffix from rect 0, decided by the prefix comparison above.
                        textBoxSuffix.Text = m_itiListRect[0].SuffixText;
                    }
                    else if (m_itiListRect.Count > 1)
                    {
                        // Both boxes are blanked together when the prefixes differ.
                        textBoxPrefix.Text = "";
                        textBoxSuffix.Text = "";
                    }
                }

            }
            catch (Exception exp)
            {
                // A failure here is only logged. Controls set before the exception keep their new
                // values, and the rest keep whatever they showed before.
                ItiApp.WriteEVNETECLogFile(exp.ToString());
            }
        }


        #endregion



    }
}
