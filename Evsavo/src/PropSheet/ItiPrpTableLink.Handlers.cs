using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Objects;
using Evsavo.Properties;

namespace Evsavo.PropSheet
{
    /// <summary>
    /// The table-link sheet's loader helpers and the handlers of page 1's field list, edge and
    /// colour, and of the column settings on pages 2 (text) and 3 (numbers). A column setting goes
    /// to the cells of the column chosen in the page's column combo (entry 0: every column), in
    /// every row, because later rows are copies of the first (EqualSecondsToFirstCell).
    /// </summary>
    partial class ItiPrpTableLink
    {
        /// <summary>Set while a column is loaded, so the combos changed by the load do not load again.</summary>
        private int m_nLoadingColumn;

        #region 読み込み
        /// <summary>
        /// The table's field names, field id n at n - 1: the column's label, else its header. The
        /// field list finds a field's id by its name (MakeFieldOrdder), so a repeated name gets a
        /// number: Name, Name(1), Name(2).
        /// </summary>
        private void MakeTableColLabel()
        {
            listTableColLabel.Clear();
            FarPoint.Win.Spread.SheetView sheet = m_itiLink.m_pDocument != null && m_itiLink.m_pDocument.m_itiTable != null ? m_itiLink.m_pDocument.m_itiTable.m_sheet : null;
            if (sheet == null)
                return;
            for (int c = 1; c < sheet.ColumnCount; c++)
            {
                string strLabel = sheet.Columns.Get(c).Label;
                if (string.IsNullOrEmpty(strLabel))
                    strLabel = Convert.ToString(sheet.ColumnHeader.Cells.Get(0, c).Value) ?? "";
                string strName = strLabel;
                for (int n = 1; listTableColLabel.Contains(strName); n++)
                    strName = strLabel + "(" + n + ")";
                listTableColLabel.Add(strName);
            }
        }

        /// <summary>
        /// Loads column nIndex of the column combos (0: all) into pages 2 and 3 and puts both
        /// combos on it.
        /// </summary>
        private void LoadColumn(int nIndex)
        {
            m_nLoadingColumn++;
            try
            {
                LoadTableLinkColumnInfo(nIndex);
                if (nIndex < comboColumn.Items.Count)
                    comboColumn.SelectedIndex = nIndex;
                if (nIndex < comboColTable3.Items.Count)
                    comboColTable3.SelectedIndex = nIndex;
            }
            finally
            {
                m_nLoadingColumn--;
            }
        }

        private void comboColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading || m_nLoadingColumn > 0 || m_itiLink == null || ((ComboBox)sender).SelectedIndex < 0)
                return;
            LoadColumn(((ComboBox)sender).SelectedIndex);
        }
        #endregion

        #region 表示項目
        /// <summary>
        /// The new check mark is in place only after ItemCheck: the shown fields are applied once
        /// it is.
        /// </summary>
        private void checkedListTableField_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (IsLoading || m_itiLink == null || bItemChecked)
                return;
            bItemChecked = true;
            checkedListTableField.BeginInvoke(new MethodInvoker(ApplyCheckedFields));
        }

        private void ApplyCheckedFields()
        {
            bItemChecked = false;
            if (m_itiLink == null)
                return;
            ItiApp.MainFrame.NotRefreshProperty = true;
            try
            {
                Apply();
            }
            finally
            {
                ItiApp.MainFrame.NotRefreshProperty = false;
            }
        }

        /// <summary>Other rows per page give the rows another height: the pages show it.</summary>
        private void numericRowNumPerPage_Reload(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLink == null)
                return;
            LoadColumn(Math.Max(0, comboColumn.SelectedIndex));
        }

        private void checkEdge_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLink == null)
                return;
            m_itiLink.m_bShowEdge = checkEdge.Checked;
            AfterLinkChange();
        }

        private void checkNoBackPrint_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLink == null)
                return;
            m_itiLink.NoBackInPrint = checkNoBackPrint.Checked;
            AfterLinkChange();
        }

        /// <summary>The colour of the rules.</summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (m_itiLink == null || !checkEdge.Checked)
                return;
            Color color;
            if (!PickColor(labelEdgeColor.BackColor, out color))
                return;
            labelEdgeColor.BackColor = color;
            m_itiLink.m_colorEdge = color;
            AfterLinkChange();
        }

        /// <summary>Fixed position and printing of the whole table (page 4).</summary>
        private void chk_flag_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLink == null)
                return;
            if (sender == chk_fix)
                m_itiLink.SetLockRegion = chk_fix.Checked;
            else
                m_itiLink.IsPrinted = chk_print.Checked;
            AfterLinkChange();
        }

        private void track_clarity_Scroll(object sender, EventArgs e)
        {
            if (IsLoading || m_itiLink == null)
                return;
            // The box applies the value through its own handler.
            num_clarity.Value = track_clarity.Value;
        }

        private void AfterLinkChange()
        {
            m_itiLink.Invalidate();
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            UpdateControls();
        }

        private static bool PickColor(Color current, out Color color)
        {
            color = current;
            using (ColorDialog dlgColor = new ColorDialog())
            {
                dlgColor.Color = current;
                dlgColor.CustomColors = ItiApp.MainFrame.userCustomColors;
                DialogResult result = dlgColor.ShowDialog(ItiApp.MainFrame);
                ItiApp.MainFrame.userCustomColors = dlgColor.CustomColors;
                if (result != DialogResult.OK)
                    return false;
                color = dlgColor.Color;
                return true;
            }
        }
        #endregion

        #region 列の設定
        /// <summary>
        /// The cells of column nCombo of a column combo in every row; 0 (or none chosen) gives
        /// every cell.
        /// </summary>
        private List<ItiRect> ColumnCells(int nCombo)
        {
            List<ItiRect> cells = new List<ItiRect>();
            int nCols = m_itiLink.m_listSelectOrder.Count;
            for (int k = 0; k < m_itiLink.m_listLinkRect.Count; k++)
            {
                if (nCombo <= 0 || (nCols > 0 && k % nCols == nCombo - 1))
                    cells.Add(m_itiLink.m_listLinkRect[k]);
            }
            return cells;
        }

        /// <summary>True when a change of a page-2 or page-3 control comes from the user.</summary>
        private bool IsUserChange
        {
            get { return !IsLoading && !bLoadingPage2 && m_nLoadingColumn == 0 && m_itiLink != null; }
        }

        /// <summary>Sets the cells of the chosen column and redraws them.</summary>
        private void ApplyToColumn(ComboBox comboCol, Action<ItiRect> apply)
        {
            Region region = new Region();
            region.MakeEmpty();
            foreach (ItiRect r in ColumnCells(comboCol.SelectedIndex))
            {
                region.Union(r.ClipRegion());
                apply(r);
                region.Union(r.ClipRegion());
            }
            if (m_itiLink.IsGeneralizedFontSize)
                m_itiLink.GeneralizeFontSize(true);
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            UpdateControls();
        }

        /// <summary>The font of a cell changed: its text is formatted in it anew.</summary>
        private static void Refont(ItiRect r)
        {
            r.UpdateUserText(r.GetFirstFontSize(), r.GetFirstFontStyle(), r.GetFirstFontName(), r.GetFirstFontColor());
        }

        private void rd_align_Click(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            RadioButton rd = (RadioButton)sender;
            ItiTextAlignment align = (rd == rd_h_center || rd == rd_v_center) ? ItiTextAlignment.centre
                : (rd == rd_h_right || rd == rd_v_bottom) ? ItiTextAlignment.right
                : (rd == rd_h_justify || rd == rd_v_justify) ? ItiTextAlignment.justify
                : ItiTextAlignment.left;
            bool bHorizon = rd == rd_h_left || rd == rd_h_center || rd == rd_h_right || rd == rd_h_justify;
            if (bHorizon)
            {
                SetAlignHorizonal(align);
                ApplyToColumn(comboColumn, r => r.AlignTextHorizon = align);
            }
            else
            {
                SetAlignVertical(align);
                ApplyToColumn(comboColumn, r => r.AlignTextVertical = align);
            }
        }

        /// <summary>Both direction buttons are set here: while the columns differ neither is checked.</summary>
        private void radioButtonFontDirect_Click(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            bool bVertical = sender == radioButtonFontDirectVertical;
            radioButtonFontDirectVertical.Checked = bVertical;
            radioButtonFontDirectNormal.Checked = !bVertical;
            ApplyToColumn(comboColumn, r => r.Vertical = bVertical);
        }

        private void checkBoxFontStyle_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            CheckBox check = (CheckBox)sender;
            FontStyle style = check == checkBoxFontBold ? FontStyle.Bold
                : check == checkBoxFontItalic ? FontStyle.Italic
                : check == checkBoxUnderline ? FontStyle.Underline : FontStyle.Strikeout;
            bool bOn = check.CheckState == CheckState.Checked;
            ApplyToColumn(comboColumn, r => { r.SetFontStyle(style, bOn); Refont(r); });
        }

        /// <summary>The colour of the letters.</summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            Color color;
            if (!PickColor(labelFontColor.BackColor, out color))
                return;
            labelFontColor.BackColor = color;
            ApplyToColumn(comboColumn, r => { r.fontColor = color; Refont(r); });
        }

        private void checkBoxFontSizeAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            bool bAuto = checkBoxFontSizeAuto.Checked;
            ApplyToColumn(comboColumn, r => r.FontAutoSize = bAuto);
            // Size generalising needs every cell auto-sized (UpdateControls turns it off).
            if (!chk_generalize_fontsize.Enabled && m_itiLink.IsGeneralizedFontSize)
            {
                m_itiLink.IsGeneralizedFontSize = false;
                IsLoading = true;
                chk_generalize_fontsize.Checked = false;
                IsLoading = false;
                ItiApp.MainFrame.Workspace.Invalidate();
            }
        }

        /// <summary>The size limits of auto-sized cells hold for the whole table.</summary>
        private void checkBoxFontSizeAutoLimit_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            m_itiLink.DefaultFontSizeAutoLimit = checkBoxFontSizeAutoLimit.Checked;
            ApplyToColumn(comboColumn, r => { });
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        private void numericUpDownLimit_ValueChanged(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            if (sender == numericUpDownLimitMin)
                m_itiLink.DefaultFontSizeMin = (int)numericUpDownLimitMin.Value;
            else
                m_itiLink.DefaultFontSizeMax = (int)numericUpDownLimitMax.Value;
            ApplyToColumn(comboColumn, r => { });
            ItiApp.MainFrame.Workspace.Invalidate();
        }

        private void chk_generalize_fontsize_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            m_itiLink.IsGeneralizedFontSize = chk_generalize_fontsize.Checked;
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        #endregion

        #region フォント名・サイズ
        /// <summary>Marks a choice in the font combos as the user's (not a load's).</summary>
        private void comboBoxFont_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bIsUserMouseClick = true;
        }

        private void comboBoxFontName_KeyDown(object sender, KeyEventArgs e)
        {
            bIsUserMouseClick = true;
            if (e.KeyCode == Keys.Return)
                comboBoxFontName_SelectedIndexChanged(sender, e);
        }

        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bIsUserMouseClick || !IsUserChange)
                return;
            bIsUserMouseClick = false;
            string strName = comboBoxFontName.Text;
            if (strName == "")
                return;
            if (!comboBoxFontName.Items.Contains(strName))
            {
                MessageBox.Show(Resources.InvalidFontName, Application.ProductName);
                return;
            }
            strFontName = strName;
            ApplyToColumn(comboColumn, r => { r.fontName = strName; Refont(r); });
        }

        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            bIsUserMouseClick = true;
            if (e.KeyCode == Keys.Return)
                setComboBoxFontSize(0, true);
        }

        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            if (bIsUserMouseClick)
                setComboBoxFontSize(0, true);
        }

        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bIsUserMouseClick)
                return;
            setComboBoxFontSize(0, true);
        }

        /// <summary>
        /// The size in the box plus fIncAmount, held within 1 to 999, to the chosen column. A box
        /// left blank (the columns differ) steps from the first cell's size.
        /// </summary>
        private void setComboBoxFontSize(float fIncAmount, bool bMessage)
        {
            bIsUserMouseClick = false;
            if (!IsUserChange)
                return;
            List<ItiRect> cells = ColumnCells(comboColumn.SelectedIndex);
            if (cells.Count == 0)
                return;
            float fSize;
            if (comboBoxFontSize.Text.Trim() == "")
            {
                if (fIncAmount == 0)
                    return;
                fSize = cells[0].fontSize;
            }
            else if (!float.TryParse(comboBoxFontSize.Text, out fSize))
            {
                if (bMessage)
                    MessageBox.Show(Resources.InvalidNumberValue, Application.ProductName);
                comboBoxFontSize.Text = Convert.ToString(fPrevFontSize);
                return;
            }
            fSize = (float)Math.Round(fSize + fIncAmount);
            if (fSize < 1f || fSize >= 1000f)
            {
                if (bMessage)
                    MessageBox.Show(Resources.InvalidFontSizeRange, Application.ProductName);
                fSize = fSize < 1f ? 1f : 999f;
            }
            fPrevFontSize = fSize;
            ApplyToColumn(comboColumn, r => { r.fontSize = fSize; Refont(r); });
            comboBoxFontSize.Text = Convert.ToString(fSize);
        }

        private void btnFontSizeIncrease_Click(object sender, EventArgs e)
        {
            if (checkBoxFontSizeAuto.Checked)
                return;
            setComboBoxFontSize(sender == btnFontSizeDecrease ? -1 : 1, true);
        }

        /// <summary>Holding a size button repeats its step, growing by 0.5 each tick.</summary>
        private void btnFontSizeIncrease_MouseDown(object sender, MouseEventArgs e)
        {
            fIncrement = sender == btnFontSizeDecrease ? -0.5f : 0.5f;
            tmTickValue.Enabled = true;
        }

        private void btnFontSizeIncrease_MouseUp(object sender, MouseEventArgs e)
        {
            fIncrement = 0f;
            tmTickValue.Enabled = false;
        }

        private void tmTickValue_Tick(object sender, EventArgs e)
        {
            if (checkBoxFontSizeAuto.Checked || fIncrement == 0)
            {
                tmTickValue.Enabled = false;
                return;
            }
            setComboBoxFontSize(fIncrement, false);
            fIncrement += Math.Sign(fIncrement) * 0.5f;
        }
        #endregion

        #region 数値
        /// <summary>
        /// One handler for page 3: decimals, rounding, currency sign, thousands sign, hidden zero,
        /// half- or full-width digits and trimming, to the column of comboColTable3. The cells
        /// take their table values again with the new settings.
        /// </summary>
        private void numberSetting_Changed(object sender, EventArgs e)
        {
            if (!IsUserChange)
                return;
            Action<ItiRect> apply;
            if (sender == comboNumPoint)
            {
                if (comboNumPoint.SelectedIndex < 0)
                    return;
                ItiNumPoint point = (ItiNumPoint)comboNumPoint.SelectedIndex;
                apply = r => r.m_enumNumPoint = point;
            }
            else if (sender == comboRound)
            {
                if (comboRound.SelectedIndex < 0)
                    return;
                ItiRoundMethod round = (ItiRoundMethod)comboRound.SelectedIndex;
                apply = r => r.m_enumRound = round;
            }
            else if (sender == checkUseCurrecySign || sender == cmbCurrency)
            {
                bool bUse = checkUseCurrecySign.CheckState == CheckState.Checked;
                cmbCurrency.Enabled = bUse;
                if (bUse && cmbCurrency.SelectedIndex < 0)
                {
                    IsLoading = true;
                    cmbCurrency.SelectedIndex = 0;
                    IsLoading = false;
                }
                ItiCurrencySign sign = bUse ? (ItiCurrencySign)cmbCurrency.SelectedIndex : ItiCurrencySign.None;
                apply = r => r.m_enumCurrencyIdx = sign;
            }
            else if (sender == checkUseThousandSign)
            {
                bool b = checkUseThousandSign.CheckState == CheckState.Checked;
                apply = r => r.m_bUseComma = b;
            }
            else if (sender == chkZeroShow)
            {
                bool b = chkZeroShow.CheckState == CheckState.Checked;
                apply = r => r.m_bHideZero = b;
            }
            else if (sender == chkTrim)
            {
                bool b = chkTrim.CheckState == CheckState.Checked;
                apply = r => r.Trim = b;
            }
            else
            {
                // The half/full check and its two radios.
                bool bConvert = chkHalfFullNum.CheckState == CheckState.Checked;
                if (sender == rdFullNum || sender == rdHaldecNum)
                {
                    rdFullNum.Checked = sender == rdFullNum;
                    rdHaldecNum.Checked = sender == rdHaldecNum;
                }
                else if (bConvert && !rdFullNum.Checked && !rdHaldecNum.Checked)
                {
                    rdHaldecNum.Checked = true;
                }
                CONVERT_HALF2FULL state = !bConvert ? CONVERT_HALF2FULL.NONE : rdFullNum.Checked ? CONVERT_HALF2FULL.FULL : CONVERT_HALF2FULL.HALF;
                apply = r => r.NumericConvertState = state;
            }
            ApplyToColumn(comboColTable3, r => { apply(r); r.Refresh(); });
        }
        #endregion
    }
}
