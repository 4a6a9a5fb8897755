/*
 * Applies check-box and number-box changes from the rectangle property sheet to text rectangles.
 * Each handler returns at once while IsLoading is set; the code sets that flag around its own
 * writes to controls, so those writes are not taken as user edits. When the shared text editor is
 * in the EDITING state, most handlers send the value to the editor, or to its selection, instead
 * of the rectangles. Otherwise the usual order is: record an undo step unless the preview panel is
 * active, change every rect in m_itiListRect, union their clip regions and repaint only that area,
 * then mark the document modified and refresh the tool strip. Several handlers also copy the new
 * value into ItiRegistry.AutoValue.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using Evsavo.Objects;
using Evsavo.MainClasses;

namespace Evsavo.PropSheet
{
	internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /// <summary>
        /// Turns automatic font sizing on or off, either for the text being edited or for every
        /// selected rect. After that it re-derives which related boxes and buttons may be used, in
        /// both paths.
        /// </summary>
        private void checkBoxFontSizeAuto_CheckedChanged(object sender, EventArgs e)
		{
			// Without this guard, a programmatic change to the box during loading would write
			// settings back and add undo steps.
			if (IsLoading)
			{
				return;
			}

			if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
			{
				ItiApp.MainFrame.TextEditor.FontAutoSize = checkBoxFontSizeAuto.Checked;
				ItiApp.MainFrame.TextEditor.Focus();
				ItiApp.MainFrame.TextEditor.Invalidate();
				if (!checkBoxFontSizeAuto.Checked)
				{
					// Once auto sizing is off, the size box shows the selection's current size,
					// which gives the user a starting value to edit.
					comboBoxFontSize.Text = Convert.ToString(ItiApp.MainFrame.TextEditor.GetSelectionFontSize());
				}
			}
			else if (ItiApp.MainFrame.TextEditor.State != EDITOR_STATE.EDITING)
			{
				if (!ItiApp.IsPreviewObjectPanel)
				{
					// The undo step covers the range 0 to int.MaxValue, so it is recorded for the
					// whole document rather than for one object. It is skipped in the preview
					// panel.
					ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
				}
				// Clip regions are collected so that only the changed rects are repainted, not the
				// whole workspace.
				Region region = new Region();
				foreach (ItiRect itiRect in m_itiListRect)
				{
					itiRect.FontAutoSize = checkBoxFontSizeAuto.Checked;
					// This is overwritten on each pass, so the last rect wins. For rects of sizes
					// 10, 12 and 14, AutoValue.FontSize ends up 14.
					ItiRegistry.AutoValue.FontSize = itiRect.fontSize;
					region.Union(itiRect.ClipRegion());
				}
				ItiApp.MainFrame.Workspace.Invalidate(region);

				ItiRegistry.AutoValue.FontAutoSize = checkBoxFontSizeAuto.Checked;

				// The size box is written while IsLoading is set, so a change handler that checks
				// the flag treats this write as loading. m_itiListRect[0] expects at least one
				// rect in the list.
				IsLoading = true;
				comboBoxFontSize.Text = m_itiListRect[0].fontSize.ToString();
				IsLoading = false;

				ItiApp.MainFrame._iti6document.IsModified = true;
				ItiApp.MainFrame.UpdateToolStrip();
			}

			// Example: with auto size on and fixed character number off, NoWrap becomes disabled.
			// With both on, it stays enabled.
			checkBoxNoWrap.Enabled = !checkBoxFontSizeAuto.Checked || checkBoxFixCharNum.Checked;
			if (!checkBoxNoWrap.Enabled)
			{
				// A disabled NoWrap box is passed CheckState.Unchecked, so it cannot stay checked
				// while the user has no way to clear it.
				HceckStateChangeOff(checkBoxNoWrap, CheckState.Unchecked);
			}

			// Typography is usable only when auto size, NoWrap and fixed character number are all
			// unchecked. Any one of them being checked disables it.
			checkBoxTypography.Enabled = checkBoxFontSizeAuto.Checked || checkBoxNoWrap.Checked || checkBoxFixCharNum.Checked ? false : true;
			if (!checkBoxTypography.Enabled)
			{
				HceckStateChangeOff(checkBoxTypography, CheckState.Unchecked);
			}

			// Manual size steps make no sense while the size is computed automatically, so both
			// buttons follow the inverse of the auto box.
			btnFontSizeIncrease.Enabled = !checkBoxFontSizeAuto.Checked;
			btnFontSizeDecrease.Enabled = !checkBoxFontSizeAuto.Checked;

			// UpdateControls runs last, after every Enabled and Checked change above has been
			// made.
			UpdateControls();
        }
        /// <summary>
        /// Sets or clears bold in one of three ways. With text in the editor, it applies to the
        /// selection and returns early, so AutoValue is left unchanged. With an empty editor, it
        /// sets the editor's typing style. Otherwise it applies to every selected rect. The last
        /// two paths also update the bold bit in AutoValue.
        /// </summary>
        private void checkBoxFontBold_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text != "")
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(FontStyle.Bold, checkBoxFontBold.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                    // The edited rect's user text is rebuilt from the editor's first font size,
                    // style, name and color. This keeps the rect in step with what the editor now
                    // shows.
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(),editor.GetFirstFontStyle(),editor.GetFirstFontName(),editor.GetFirstFontColor()); 
                }
                ItiApp.MainFrame.TextEditor.Invalidate();
                // This early return skips the AutoValue update at the end.
                return;
            }
            else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text == "")
            {
                // With no text there is no selection to style, so the style is set on the editor
                // itself and focus goes back to it.
                ItiApp.MainFrame.TextEditor.SetFontBoldStyle(checkBoxFontBold.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                }
                Region region = new Region();
                foreach (ItiRect current in this.m_itiListRect)
                {
                    // SetFontStyle changes one style flag. UpdateUserText then rebuilds the text
                    // from the rect's first-run attributes, so the stored text matches the new
                    // style.
                    current.SetFontStyle(FontStyle.Bold, this.checkBoxFontBold.Checked);
                    current.UpdateUserText(current.GetFirstFontSize(), current.GetFirstFontStyle(), current.GetFirstFontName(), current.GetFirstFontColor());                    
                    region.Union(current.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                ItiApp.MainFrame._iti6document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            // Only the bold bit is touched. For example, Bold|Italic with bold cleared leaves
            // Italic.
            if (this.checkBoxFontBold.Checked)
            {
                ItiRegistry.AutoValue.FontStyle |= FontStyle.Bold;
                return;
            }
            ItiRegistry.AutoValue.FontStyle &= ~FontStyle.Bold;
        }
        /// <summary>
        /// Same three-way flow as the bold handler, for italic. In the rect path, each rect is also
        /// refreshed before its clip region is collected.
        /// </summary>
        private void checkBoxFontItalic_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text != "")
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(FontStyle.Italic, checkBoxFontItalic.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor()); 
                }     
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text == "")
            {
                // An empty editor has nothing to select, so italic becomes the editor's typing
                // style.
                ItiApp.MainFrame.TextEditor.SetFontItalicStyle(checkBoxFontItalic.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                }
                Region region = new Region();
                foreach (ItiRect current in this.m_itiListRect)
                {
                    current.SetFontStyle(FontStyle.Italic, this.checkBoxFontItalic.Checked);
                    current.UpdateUserText(current.GetFirstFontSize(), current.GetFirstFontStyle(), current.GetFirstFontName(), current.GetFirstFontColor());
                    // Refresh runs after UpdateUserText and before ClipRegion is read, so the
                    // region reflects the restyled text.
                    current.Refresh();
                    region.Union(current.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                ItiApp.MainFrame._iti6document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            // Sets or clears only the Italic bit of the default style; the other style bits are
            // kept.
            if (this.checkBoxFontItalic.Checked)
            {
                ItiRegistry.AutoValue.FontStyle |= FontStyle.Italic;
                return;
            }
            ItiRegistry.AutoValue.FontStyle &= ~FontStyle.Italic;
        }
        /// <summary>
        /// Same three-way flow as the bold handler, for underline. Editing non-empty text returns
        /// early and leaves AutoValue unchanged.
        /// </summary>
        private void checkBoxFontUnderline_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text != "")
            {
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(FontStyle.Underline, checkBoxFontUnderline.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor()); 
                }          
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text == "")
            {
                ItiApp.MainFrame.TextEditor.SetFontUnderlineStyle(checkBoxFontUnderline.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                }
                Region region = new Region();
                foreach (ItiRect current in this.m_itiListRect)
                {
                    // The Underline flag is changed per rect, and then the user text is rebuilt
                    // from that rect's first-run font attributes.
                    current.SetFontStyle(FontStyle.Underline, this.checkBoxFontUnderline.Checked);
                    current.UpdateUserText(current.GetFirstFontSize(), current.GetFirstFontStyle(), current.GetFirstFontName(), current.GetFirstFontColor());
                    region.Union(current.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                ItiApp.MainFrame._iti6document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            if (this.checkBoxFontUnderline.Checked)
            {
                ItiRegistry.AutoValue.FontStyle |= FontStyle.Underline;
                return;
            }
            ItiRegistry.AutoValue.FontStyle &= ~FontStyle.Underline;
        }
        /// <summary>
        /// Same three-way flow as the bold handler, for strikeout.
        /// </summary>
        private void checkBoxFontStrike_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text != "")
            {
                // Only the selection is struck through or cleared. The rest of the editor's text
                // keeps its style.
                ItiApp.MainFrame.TextEditor.SetSelectionFontStyle(FontStyle.Strikeout, checkBoxFontStrike.Checked);
                if (ItiApp.MainFrame.TextEditor.m_itiRect != null)
                {
                    ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                    editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor()); 
                }
                ItiApp.MainFrame.TextEditor.Invalidate();
                return;
            }
            else if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING && ItiApp.MainFrame.TextEditor.Text == "")
            {
                ItiApp.MainFrame.TextEditor.SetFontStrikeStyle(checkBoxFontStrike.Checked);
                ItiApp.MainFrame.TextEditor.Focus();
            }
            else
            {
                if (!ItiApp.IsPreviewObjectPanel)
                {
                    ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
                }
                Region region = new Region();
                foreach (ItiRect current in this.m_itiListRect)
                {
                    current.SetFontStyle(FontStyle.Strikeout, this.checkBoxFontStrike.Checked);
                    current.UpdateUserText(current.GetFirstFontSize(), current.GetFirstFontStyle(), current.GetFirstFontName(), current.GetFirstFontColor());
                    region.Union(current.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
                ItiApp.MainFrame._iti6document.IsModified = true;
                ItiApp.MainFrame.UpdateToolStrip();
            }
            // Sets or clears only the Strikeout bit of the default style.
            if (this.checkBoxFontStrike.Checked)
            {
                ItiRegistry.AutoValue.FontStyle |= FontStyle.Strikeout;
                return;
            }
            ItiRegistry.AutoValue.FontStyle &= ~FontStyle.Strikeout;
        }
        /// <summary>
        /// Switches wrapping off or on. While editing, only the editor's NoWrap is set, and the
        /// method returns before the typography box, repaint and AutoValue are handled.
        /// </summary>
        private void checkBoxNoWrap_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.NoWrap = checkBoxNoWrap.Checked;
                return;
            }
            if (!ItiApp.IsPreviewObjectPanel)
            {
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                current.NoWrap = checkBoxNoWrap.Checked;
                region.Union(current.ClipRegion());
            }
			// Same typography rule as in the auto-size handler, re-checked because NoWrap is one
			// of its three inputs.
			checkBoxTypography.Enabled = checkBoxFontSizeAuto.Checked || checkBoxNoWrap.Checked || checkBoxFixCharNum.Checked ? false : true;
			if (!checkBoxTypography.Enabled)
			{
				HceckStateChangeOff(checkBoxTypography, CheckState.Unchecked);
			}

			ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiRegistry.AutoValue.NoWrap = checkBoxNoWrap.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Sets the no-background flag on every rect and in AutoValue. No undo step is recorded and
        /// no area is repainted here.
        /// </summary>
        private void checkBoxNoBackground_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            foreach (ItiRect current in m_itiListRect)
            {
                current.m_bNoBackInPrint = checkBoxNoBackground.Checked;
            }
            ItiRegistry.AutoValue.NoBackInPrint = checkBoxNoBackground.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Links the rects to a table column, or removes the link. Any active edit is hidden first,
        /// so the editor does not keep text that no longer matches the rect's source.
        /// </summary>
        private void checkBoxLinkTable_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            }
            if (!checkBoxLinkTable.Checked)
            {
                if (comboBoxField.Items.Count > 0)
                {
                    // bIsUserMouseClick is cleared before the selection is set by code, so that
                    // selection is not marked as a user click.
                    bIsUserMouseClick = false;
                    comboBoxField.SelectedIndex = 0;
                }
                Region region = new Region();
                foreach (ItiRect current in m_itiListRect)
                {
                    // A field index of -1 is the value this handler stores for "not linked".
                    current.TableFieldIndex = -1;
                    region.Union(current.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
            }
            else
            {
                // The date-format box is cleared under IsLoading, so its own handler returns at
                // once instead of rewriting every rect.
                IsLoading = true;
                checkBoxUseDateFormat.Checked = false;
                comboBoxUseDateFormat.Enabled = false;
                IsLoading = false;
                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
                }
                // Without an active sheet nothing is linked, yet the document is still marked
                // modified below.
                if (ItiApp.MainFrame.GetSpread().ActiveSheet != null)
                {
                    Region region = new Region();
                    foreach (ItiRect current in m_itiListRect)
                    {
                        // The link takes the sheet's active row. A negative row index, meaning no
                        // active row, is clamped to 0, so the first row is used.
                        current.TableRowIndex = ItiApp.MainFrame.GetSpread().ActiveSheet.ActiveRowIndex;
                        if (current.TableRowIndex < 0)
                        {
                            current.TableRowIndex = 0;
                        }
                        // The field index is one more than the combo position. Position 0 stores
                        // 1, and no selection (-1) stores 0.
                        current.TableFieldIndex = comboBoxField.SelectedIndex + 1;
                        region.Union(current.ClipRegion());
                    }
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                }
            }
            // The count check keeps the size box from reading a first rect that is not there.
            if (m_itiListRect.Count > 0)
            {
                comboBoxFontSize.Text = Convert.ToString(m_itiListRect[0].fontSize);
            }
            // Formulas, the document flag, the tool strip, the object list and the sheet's
            // controls are all refreshed, because the linked value can change what each rect
            // shows.
            ItiApp.MainFrame.FormulaRefresh();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.RefreshObjectRectList();
            UpdateControls();
        }
        /// <summary>
        /// Applies the chosen date format to every rect, or clears it. If the box is checked with
        /// no format chosen, the combo is moved to the first format instead. The sheet, views and
        /// changed area are then refreshed.
        /// </summary>
        private void checkBoxUseDateFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;
            }
            Region region = new Region();
            if (!checkBoxUseDateFormat.Checked)
            {
                foreach (ItiRect current in m_itiListRect)
                {
                    // An empty DateTimeFormat is the value this handler stores for no date
                    // formatting.
                    current.DateTimeFormat = "";
                    region.Union(current.ClipRegion());
                }
            }
            else if (comboBoxUseDateFormat.SelectedIndex >= 0)
            {
                foreach (ItiRect current in m_itiListRect)
                {
                    // The combo position indexes ItiRect.ListDateTimeFormat directly. For example,
                    // position 2 stores ListDateTimeFormat[2].
                    current.DateTimeFormat = ItiRect.ListDateTimeFormat[comboBoxUseDateFormat.SelectedIndex];
                    current.DefaultDateFormatState = (checkBoxUseDateFormatStyle.CheckState == CheckState.Checked);                    
                    // The style text box and the shift-date box are rewritten on each pass, so
                    // after the loop they show the last rect's defaults.
                    txtUseDateFormatStyle.Text = current.DefaultDateFormat;
                    current.DefaultShiftDateTimeState = checkBoxShiftDate.CheckState == CheckState.Checked;
                    numericUpDownShiftDate.Value = current.DefaultShiftDateTime;
                    if (checkBoxUseDateFormatStyle.CheckState == CheckState.Checked)
                    {
                        // The style is copied from the text box, which was just set from this
                        // rect's DefaultDateFormat. So when the style box is checked,
                        // DateTimeFormatStyle becomes that default.
                        current.DateTimeFormatStyle = txtUseDateFormatStyle.Text;
                    }
                    region.Union(current.ClipRegion());
                }
            }
            else
            {
                comboBoxUseDateFormat.SelectedIndex = 0;
            }
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            // RestoreProperties runs after the rects change, so the sheet's controls are reloaded
            // from their new state.
            RestoreProperties();
            ItiApp.MainFrame.RefreshObjectRectList();
            // The fix-sub view is restored only once its window handle exists.
            if (ItiApp.MainFrame.form_view_fixsub != null && ItiApp.MainFrame.form_view_fixsub.IsHandleCreated)
            {
                ItiApp.MainFrame.form_view_fixsub.Restore();
            }
            UpdateControls();
            // The repaint comes last, using the region gathered in whichever branch ran. When the
            // combo was only reset, that region is empty.
            ItiApp.MainFrame.Workspace.Invalidate(region);
        }
        /// <summary>
        /// Sets whether every selected rect is printed, stores the choice as the default, and
        /// restores both object views that are open so their lists show the new flag.
        /// </summary>
        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                current.IsPrinted = chk_print.Checked;
                region.Union(current.ClipRegion());
            }
            ItiRegistry.AutoValue.IsPrinted = chk_print.Checked;
            if (ItiApp.MainFrame.form_view_objects != null)
            {
                ItiApp.MainFrame.form_view_objects.Restore();
            }
            if (ItiApp.MainFrame.form_view_fixsub != null)
            {
                ItiApp.MainFrame.form_view_fixsub.Restore();
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Locks or unlocks the selected rects. The whole workspace is repainted rather than a
        /// region, and ShowProperty runs last to rebuild the property display for the new lock
        /// state.
        /// </summary>
        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            foreach (ItiRect current in m_itiListRect)
            {
                current.SetLockRegion = chk_fix.Checked;                
            }
            UpdateControls();
            if (ItiApp.MainFrame.form_view_objects != null)
            {
                ItiApp.MainFrame.form_view_objects.Restore();
            }
            if (ItiApp.MainFrame.form_view_fixsub != null)
            {
                ItiApp.MainFrame.form_view_fixsub.Restore();
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
            ItiApp.MainFrame.ShowProperty();
        }
        private void chk_Half_Fulll_Num_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }

            // Both radio buttons are enabled for Checked and Indeterminate, and disabled only for
            // Unchecked.
            rd_num_full.Enabled = rd_num_half.Enabled = !(chk_Half_Fulll_Num.CheckState == CheckState.Unchecked);
            rd_num_full.Checked = true;
            // Only Checked passes ITI_CONVERT_Hantuzen; Unchecked and Indeterminate both pass
            // ITI_CONVERT_NODEF. rd_num_full is checked first, so it is always the selected option
            // when conversion starts.
            makeNumToFullHalf(chk_Half_Fulll_Num.CheckState == CheckState.Checked?CONVERT_HALF2FULL.ITI_CONVERT_Hantuzen:CONVERT_HALF2FULL.ITI_CONVERT_NODEF);
        }
        /// <summary>
        /// Sets trimming on every rect from the box's state, where only Checked counts as on. It
        /// then repaints the whole workspace.
        /// </summary>
        private void chk_trim_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            foreach (ItiRect current in m_itiListRect)
            {
                current.Trim = (chk_trim.CheckState == CheckState.Checked);
                // The linked value is taken again, or the text keeps its old form.
                current.Refresh();
            }
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Converts the typed line spacing with the vertical resolution and stores it in the editor
        /// or in every rect. The raw typed value, not the converted one, goes into AutoValue.
        /// </summary>
        public void numericUpDownLineSpace_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            float fLineSpace = Convert.ToSingle(numericUpDownLineSpace.Value);
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                // Written and read with the vertical conversion, so a background of unequal
                // resolutions keeps the value typed.
                ItiApp.MainFrame.TextEditor.LineSpace = convertVResolution(fLineSpace, false);
                // In the editing path the box is reset to the typed value, so it does not show the
                // converted figure.
                IsLoading = true;
                numericUpDownLineSpace.Value = Convert.ToDecimal(fLineSpace);
                IsLoading = false;
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                current.LineSpace = convertVResolution(fLineSpace, false);
                region.Union(current.ClipRegion());
            }
            IsLoading = true;
            // Converting the first rect's stored value back with the flag set to true shows the
            // user what was actually stored. This expects at least one rect in the list.
            numericUpDownLineSpace.Value = Convert.ToDecimal(convertVResolution(m_itiListRect[0].LineSpace, true));
            IsLoading = false;
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiRegistry.AutoValue.LineSpace = fLineSpace;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Same flow as line spacing, but uses the horizontal conversion for the character
        /// distance.
        /// </summary>
        public void numericUpDownLetterDistance_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            float fLetterDistance = Convert.ToSingle(numericUpDownLetterDistance.Value);
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.CharDistance = convertHResolution(fLetterDistance, false);
                IsLoading = true;
                numericUpDownLetterDistance.Value = Convert.ToDecimal(fLetterDistance);
                IsLoading = false;
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                current.CharDistance = convertHResolution(fLetterDistance, false);
                region.Union(current.ClipRegion());
            }
            IsLoading = true;
            // The box is reloaded from the first rect's stored distance, converted back for
            // display, under IsLoading so the handler does not run again.
            numericUpDownLetterDistance.Value = Convert.ToDecimal(convertHResolution(m_itiListRect[0].CharDistance, true));
            IsLoading = false;
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiRegistry.AutoValue.CharDistance = fLetterDistance;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Applies the transparency value to every rect and keeps the track bar in step.
        /// Convert.ToInt16 rounds the decimal to the nearest whole number and throws if it is
        /// outside the short range.
        /// </summary>
        private void numericUpDownTransparent_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                current.m_nTransparent = Convert.ToInt16(num_clarity.Value);
                region.Union(current.ClipRegion());
            }
            IsLoading = true;
            // The track bar is moved under IsLoading, so its own change handler does not write the
            // value a second time.
            track_clarity.Value = (int)num_clarity.Value;
            IsLoading = false;
            ItiRegistry.AutoValue.DecimalTransparent = Convert.ToInt16(num_clarity.Value);
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Changes only the left margin, which is kept in the X field of the margin rectangle. The
        /// other three sides are read first with GetMargin so they are preserved. In the editing
        /// path the method returns without marking the document modified.
        /// </summary>
        private void numLeft_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            RectangleF margin;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                margin = editor.GetMargin();
                margin.X = convertHResolution(Convert.ToSingle(numLeft.Value), false);
                editor.SetMargin(margin);
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                margin = current.GetMargin();
                // Each rect keeps its own top, right and bottom margins. Only X is replaced, with
                // the horizontally converted value.
                margin.X = convertHResolution(Convert.ToSingle(numLeft.Value), false);
                current.SetMargin(margin);
                region.Union(current.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// The right margin is kept in the Width field of the margin rectangle and uses the
        /// horizontal conversion, like the left margin.
        /// </summary>
        private void numRight_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            RectangleF margin;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                margin = editor.GetMargin();
                margin.Width = convertHResolution(Convert.ToSingle(numRight.Value), false);
                editor.SetMargin(margin);
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                margin = current.GetMargin();
                margin.Width = convertHResolution(Convert.ToSingle(numRight.Value), false);
                current.SetMargin(margin);
                region.Union(current.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// The top margin is kept in the Y field of the margin rectangle and uses the vertical
        /// conversion, because it is a vertical distance.
        /// </summary>
        private void numTop_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
            {
                return;
            }
            RectangleF margin;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                margin = editor.GetMargin();
                margin.Y = convertVResolution(Convert.ToSingle(numTop.Value), false);
                editor.SetMargin(margin);
                return;
            }
            Region region = new Region();
            foreach (ItiRect current in m_itiListRect)
            {
                margin = current.GetMargin();
                // Only Y is replaced. The rect's other margins come from its own GetMargin result.
                margin.Y = convertVResolution(Convert.ToSingle(numTop.Value), false);
                current.SetMargin(margin);
                region.Union(current.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
    }
}
