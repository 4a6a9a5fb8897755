/*
 * Reacts to the property panel's controls for the selected rectangle objects: bottom margin, curl
 * angle, text direction, horizontal and vertical alignment, date format, linked table field, font
 * name, size and color, and the object name. A typical handler returns at once while IsLoading is
 * set. If the inline TextEditor is editing, it sends the change there and stops. Otherwise it
 * records an undo snapshot, applies the value to every ItiRect in m_itiListRect, unions their
 * ClipRegion results, repaints only that region and marks the document modified. Combo boxes share
 * bIsUserMouseClick as a one-shot flag, so only user-committed selections are applied. Helpers
 * that tick radio buttons themselves raise IsLoading around the change so the events this raises
 * are ignored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Evsavo.Properties;
using Evsavo.Objects;
using Evsavo.MainClasses;
using Evsavo.Extension;
using System.Drawing.Drawing2D;



namespace Evsavo.PropSheet
{
    internal partial class ItiPrpRect : Form, InterfaceObjectProperty
    {
        /************************************************************************************************/
        /*** property event handler정의 부분				   			   								   ***/
        /************************************************************************************************/
        private void numBottom_ValueChanged(object sender, EventArgs e)
        {
            // IsLoading is raised while the panel fills its controls from the objects, so value
            // changes made then are not written back.
            if (IsLoading)
                return;

            // While text is being edited inline, only the editor's margin changes; the objects,
            // the modified flag and the toolbar are left alone.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                // The margin rectangle carries the bottom margin in its Height; the other three
                // sides are read back and kept unchanged.
                RectangleF rectMargin = editor.GetMargin();
                rectMargin.Height = convertVResolution(Convert.ToSingle(numBottom.Value), false);
                editor.SetMargin(rectMargin);

                return;
            }

            // Each object's ClipRegion is unioned in, so only the area the changed objects cover
            // is repainted rather than the whole workspace.
            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                RectangleF rectMargin = r.GetMargin();
                // The bottom margin is vertical (the editor path and the load use V).
                rectMargin.Height = convertVResolution(Convert.ToSingle(numBottom.Value), false);
                r.SetMargin(rectMargin);

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);

            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void numRight_LostFocus(object sender, EventArgs e)
        {
            // An emptied spin box is given back the text of its current Value when focus leaves,
            // so the field never stays blank.
            if (((Control)sender).Text == "")
            {
                if (sender is NumericUpDown)
                {
                    ((Control)sender).Text = Convert.ToString((sender as NumericUpDown).Value);
                }
                else if (sender is NumericUpDownEx)
                {
                    ((Control)sender).Text = Convert.ToString((sender as NumericUpDownEx).Value);
                }
            }
        }
        public void num_curl_ValueChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // Wraps the angle into 0 to under 360, for example 370 becomes 10 and -30 becomes 330.
            // Setting Value raises ValueChanged again, so a nested call runs with the wrapped
            // value before this one goes on.
            if (num_curl.Value >= 360)
                num_curl.Value -= 360;
            if (num_curl.Value < 0)
                num_curl.Value = 360 + num_curl.Value;

            ItiRect tmpRect = null;
            // Every object in the list is cast to ItiRect and gets the same curl angle.
            foreach (ItiDrawObject rect in m_itiListRect)
            {
                tmpRect = (ItiRect)rect;
                tmpRect.Curl = Convert.ToSingle(num_curl.Value);
            }

            // The whole workspace is invalidated here rather than a region, since a changed curl
            // can change the area an object covers.
            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame.m_bItiRectIsRotatingByAngleNumeric = true;
            ItiApp.MainFrame.RefreshProperty();
            ItiApp.MainFrame.UpdateSaveBtn(true);

            // Focus goes back to the spin box after RefreshProperty so the user can keep stepping
            // the angle.
            num_curl.Focus();
        }
        private void radioButtonFontDirectVertical_Click(object sender, EventArgs e)
        {
            if (IsLoading) return;

            // Click handlers keep the two direction radios exclusive by hand: the clicked one is
            // forced on and the other off.
            radioButtonFontDirectVertical.Checked = true;
            if (radioButtonFontDirectNormal.Checked == radioButtonFontDirectVertical.Checked)
                radioButtonFontDirectNormal.Checked = !radioButtonFontDirectVertical.Checked;

            // In inline editing the direction goes only to the editor; no undo entry is made and
            // the objects are not touched.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Vertical = radioButtonFontDirectVertical.Checked;

                return;
            }

            // The undo snapshot is taken before any object changes, so undo returns to the prior
            // direction; no snapshot is made for the preview panel.
            if (ItiApp.IsPreviewObjectPanel == false)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);

            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                r.Vertical = radioButtonFontDirectVertical.Checked;

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);

            // The chosen direction is also stored in ItiRegistry.AutoValue.StringVertical before
            // RestoreProperties runs.
            ItiRegistry.AutoValue.StringVertical = radioButtonFontDirectVertical.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            RestoreProperties();

            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void radioButtonFontDirectNormal_Click(object sender, EventArgs e)
        {
            if (IsLoading) return;

            // Mirrors radioButtonFontDirectVertical_Click with the value inverted: Normal checked
            // means Vertical is false on the editor and on each object.
            radioButtonFontDirectNormal.Checked = true;
            if (radioButtonFontDirectVertical.Checked == radioButtonFontDirectNormal.Checked)
                radioButtonFontDirectVertical.Checked = !radioButtonFontDirectNormal.Checked;

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
            {
                ItiApp.MainFrame.TextEditor.Vertical = !radioButtonFontDirectNormal.Checked;

                return;
            }

            if (ItiApp.IsPreviewObjectPanel == false)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);

            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                r.Vertical = !radioButtonFontDirectNormal.Checked;

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);

            ItiRegistry.AutoValue.StringVertical = !radioButtonFontDirectNormal.Checked;
            ItiApp.MainFrame._iti6document.IsModified = true;
            RestoreProperties();

            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void rd_num_full_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // While rd_num_half is disabled the choice is ignored and no object is changed.
            if (!rd_num_half.Enabled)
                return;

            // A checked full radio maps to CONVERT_HALF2FULL.FULL; anything else, including the
            // CheckedChanged raised when it is unchecked, maps to HALF.
            makeNumToFullHalf(rd_num_full.Checked ? CONVERT_HALF2FULL.FULL : CONVERT_HALF2FULL.HALF);
        }
        /// <summary>
        /// Shared by the four horizontal alignment radios; the sender's Name picks the alignment,
        /// and an unknown name leaves none, which returns before anything changes.
        /// </summary>
        private void rd_h_left_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            // Alignment changes end inline editing by hiding the editor, and are then applied to
            // the objects.
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            ItiTextAlignment itiTextAlignment = ItiTextAlignment.none;
            switch (((Control)sender).Name)
            {
                case "rd_h_left": itiTextAlignment = ItiTextAlignment.left;
                    break;
                case "rd_h_center": itiTextAlignment = ItiTextAlignment.centre;
                    break;
                case "rd_h_right": itiTextAlignment = ItiTextAlignment.right;
                    break;
                case "rd_h_justify": itiTextAlignment = ItiTextAlignment.justify;
                    break;
                default: itiTextAlignment = ItiTextAlignment.none;
                    break;
            }

            if (itiTextAlignment == ItiTextAlignment.none)
                return;

            // Letter spacing cannot be set when text is justified or when checkBoxFixCharNum is
            // checked, so its spin box is disabled in either case.
            if (itiTextAlignment == ItiTextAlignment.justify || checkBoxFixCharNum.Checked)
                numericUpDownLetterDistance.Enabled = false;
            else
                numericUpDownLetterDistance.Enabled = true;

            // SetAlignHorizonal re-ticks the radios under IsLoading, so the CheckedChanged events
            // it raises return at the guard above instead of running this handler again.
            SetAlignHorizonal(itiTextAlignment);

            if (ItiApp.IsPreviewObjectPanel == false)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);

            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                r.AlignTextHorizon = itiTextAlignment;

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);

            // The alignment is stored in ItiRegistry.AutoValue as its integer enum value.
            ItiRegistry.AutoValue.AlignTextHorizon = (int)itiTextAlignment;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        /// <summary>
        /// Vertical alignment reuses the horizontal enum: top is stored as left, center as centre,
        /// bottom as right and justify as justify. GetAlignVertical and SetAlignVertical use the
        /// same mapping.
        /// </summary>
        private void rd_v_top_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            ItiTextAlignment itiTextAlignment = ItiTextAlignment.none;
            switch (((Control)sender).Name)
            {
                case "rd_v_top": itiTextAlignment = ItiTextAlignment.left;
                    break;
                case "rd_v_center": itiTextAlignment = ItiTextAlignment.centre;
                    break;
                case "rd_v_bottom": itiTextAlignment = ItiTextAlignment.right;
                    break;
                case "rd_v_justify": itiTextAlignment = ItiTextAlignment.justify;
                    break;
                default: itiTextAlignment = ItiTextAlignment.none;
                    break;
            }

            if (itiTextAlignment == ItiTextAlignment.none)
                return;

            // For vertical alignment, justify or a fixed character count disables line spacing
            // instead of letter spacing.
            if (itiTextAlignment == ItiTextAlignment.justify || checkBoxFixCharNum.Checked)
                numericUpDownLineSpace.Enabled = false;
            else
                numericUpDownLineSpace.Enabled = true;

            SetAlignVertical(itiTextAlignment);

            if (ItiApp.IsPreviewObjectPanel == false)
                ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);

            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                r.AlignTextVertical = itiTextAlignment;

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);

            ItiRegistry.AutoValue.AlignTextVertical = (int)itiTextAlignment;
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void comboBoxUseDateFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;

            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            // A negative index, meaning no selection, changes nothing. A real selection also ticks
            // checkBoxUseDateFormat.
            if (comboBoxUseDateFormat.SelectedIndex >= 0)
            {
                checkBoxUseDateFormat.CheckState = CheckState.Checked;

                Region region = new Region();
                foreach (ItiRect r in m_itiListRect)
                {
                    // The combo box index is used directly into ItiRect.ListDateTimeFormat, so the
                    // items must be listed in the same order.
                    r.DateTimeFormat = ItiRect.ListDateTimeFormat[comboBoxUseDateFormat.SelectedIndex];

                    region.Union(r.ClipRegion());
                }
                ItiApp.MainFrame.Workspace.Invalidate(region);
            }
        }
        private void comboBoxField_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectionChangeCommitted is raised only for user selections, so it arms the flag
            // that SelectedIndexChanged checks and clears.
            bIsUserMouseClick = true;
        }
        private void comboBoxField_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            // The flag is cleared at once, so a later programmatic index change without a new user
            // commit is ignored.
            if (!bIsUserMouseClick) return;
            bIsUserMouseClick = false;
            if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                ItiApp.MainFrame.TextEditor.State = EDITOR_STATE.HIDE;

            Region region = new Region();
            foreach (ItiRect r in m_itiListRect)
            {
                // Each object is bound to the spreadsheet's active row; a negative row index is
                // clamped to row 0.
                r.TableRowIndex = ItiApp.MainFrame.GetSpread().ActiveSheet.ActiveRowIndex;

                if (r.TableRowIndex < 0) r.TableRowIndex = 0;

                // Combo item i stands for sheet column i + 1, since LoadTableData starts listing
                // at column 1; no selection (-1) gives field 0.
                r.TableFieldIndex = comboBoxField.SelectedIndex + 1;

                region.Union(r.ClipRegion());
            }
            ItiApp.MainFrame.Workspace.Invalidate(region);
            // The object list is refreshed because each bound object's row and field have changed.
            ItiApp.MainFrame.RefreshObjectRectList();
        }
        private void comboBoxFontName_GotFocus(object sender, EventArgs e)
        {
            // The font name shown on focus is kept, so LostFocus can put it back if the user typed
            // a name that is not in the list.
            strFontName = comboBoxFontName.Text;
        }
        private void comboBoxFontName_LostFocus(object sender, EventArgs e)
        {
            if (!comboBoxFontName.Items.Contains(comboBoxFontName.Text))
            {
                comboBoxFontName.Text = strFontName;
            }
        }
        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!bIsUserMouseClick) return;
            bIsUserMouseClick = false;

            try
            {
                // Nothing happens with no objects, an empty name or a name not in the list; an
                // unknown name shows the InvalidFontName message.
                if (m_itiListRect.Count == 0)
                    return;

                if (comboBoxFontName.Text == "")
                    return;

                if (comboBoxFontName.Items.Contains(comboBoxFontName.Text) == false)
                {
                    MessageBox.Show(Resources.InvalidFontName, Application.ProductName);

                    return;
                }

                strFontName = comboBoxFontName.Text;

                // In inline editing the name is set both as the editor font and on the current
                // selection; no undo entry is made in that case.
                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetFontName(strFontName);
                    ItiApp.MainFrame.TextEditor.SetSelectionFontName(strFontName);
                }
                else
                {
                    if (ItiApp.IsPreviewObjectPanel == false)
                        ItiUndoRedoAction.Add(ItiApp.MainFrame.Document, 0, int.MaxValue);

                    Region region = new Region();
                    foreach (ItiRect r in m_itiListRect)
                    {
                        r.fontName = strFontName;
                        region.Union(r.ClipRegion());
                    }

                    ItiApp.MainFrame._iti6document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                }

                // AutoValue.FontName is updated in both the editing and object paths. Any
                // exception is written to the log file instead of being raised.
                ItiRegistry.AutoValue.FontName = strFontName;
            }
            catch (Exception ex)
            {
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
        }
        private void comboBoxFontName_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key arms the flag, and Return applies the typed name at once by calling the
            // SelectedIndexChanged handler directly.
            bIsUserMouseClick = true;

            if (e.KeyCode == Keys.Return)
            {
                comboBoxFontName_SelectedIndexChanged(sender, e);
            }
        }
        private void comboBoxFontName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bIsUserMouseClick = true;
        }
        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            bIsUserMouseClick = true;
            // Return applies the typed size at once; focus loss does the same through LostFocus.
            if (e.KeyCode == Keys.Return)
            {
                setComboBoxFontSize(0, true);
            }
        }
        private void comboBoxFontSize_GotFocus(object sender, EventArgs e)
        {
            // The first object's size is saved when the combo box gets focus, as the size in place
            // before editing began.
            fPrevFontSize = m_itiListRect[0].fontSize;
        }
        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            setComboBoxFontSize(0, true);
        }
        private void comboBoxFontSize_SelectionChangeCommitted(object sender, EventArgs e)
        {
            bIsUserMouseClick = true;
        }
        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            IsLoading = false;

            // Only a user-committed selection or an armed key press reaches setComboBoxFontSize;
            // other index changes are dropped.
            if (!bIsUserMouseClick) return;
            bIsUserMouseClick = false;

            setComboBoxFontSize(0, true);
        }
        public void labelFontColor_Click(object sender, EventArgs e)
        {
            // The dialog starts from the label's current color and the frame's saved custom
            // colors.
            ColorDialog dlgColor = new ColorDialog();
            dlgColor.Color = labelFontColor.BackColor;
            dlgColor.CustomColors = ItiApp.MainFrame.userCustomColors;
            if (dlgColor.ShowDialog(ItiApp.MainFrame) == DialogResult.OK)
            {
                // In inline editing the color goes to the selected text, and the edited object's
                // user text is rebuilt from the editor's first font size, style, name and color.
                if (ItiApp.MainFrame.TextEditor.State == EDITOR_STATE.EDITING)
                {
                    ItiApp.MainFrame.TextEditor.SetSelectionFontColor(dlgColor.Color);
                    if(ItiApp.MainFrame.TextEditor.m_itiRect != null)
                    {
                        ItiEditBox editor = ItiApp.MainFrame.TextEditor;
                        editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor());
                    }
                    labelFontColor.BackColor = dlgColor.Color;

                    ItiRegistry.AutoValue.FontColor = dlgColor.Color;
                }
                else
                {
                    Region region = new Region();
                    foreach (ItiRect r in m_itiListRect)
                    {
                        r.fontColor = dlgColor.Color;
                        // Outside editing each object gets the new color and rebuilds its user
                        // text from its own first font attributes; no undo entry is made here.
                        r.UpdateUserText(r.GetFirstFontSize(), r.GetFirstFontStyle(), r.GetFirstFontName(), r.GetFirstFontColor());
                        region.Union(r.ClipRegion());
                    }
                    labelFontColor.BackColor = dlgColor.Color;

                    ItiRegistry.AutoValue.FontColor = dlgColor.Color;
                    ItiApp.MainFrame._iti6document.IsModified = true;
                    ItiApp.MainFrame.UpdateToolStrip();
                    ItiApp.MainFrame.Workspace.Invalidate(region);
                }
            }
            // Custom colors are copied back even when the dialog is cancelled, so colors defined
            // in it are kept for the next dialog.
            ItiApp.MainFrame.userCustomColors = dlgColor.CustomColors;
        }
        private void track_clarity_Scroll(object sender, EventArgs e)
        {
            if (IsLoading) return;

            // The track bar value is copied to the spin box and the transparency handler is run
            // directly, so the change applies during the scroll.
            num_clarity.Value = track_clarity.Value;
            numericUpDownTransparent_ValueChanged(sender, e);
        }
        /// <summary>
        /// Runs repeatedly while a size button is held down, and stops itself if automatic font
        /// size is turned on.
        /// </summary>
        private void tmTickValue_Tick(object sender, EventArgs e)
        {
            if (checkBoxFontSizeAuto.Checked)
            {
                tmTickValue.Enabled = false;
                return;
            }

            setComboBoxFontSize(fIncrement, false);
            bIsUserMouseClick = true;
            // The step grows by 0.5 in its own direction each tick: Math.Abs(f)/f gives the sign,
            // so 0.5 becomes 1.0 then 1.5, and -0.5 becomes -1.0 then -1.5.
            fIncrement += (Math.Abs(fIncrement) / fIncrement) * 0.5f;
        }
        public void txt_name_TextChanged(object sender, EventArgs e)
        {
        }
        public void txt_name_GotFocus(object sender, EventArgs e)
        {
            // The name shown on focus is kept so it can be restored if the new one is refused.
            strTxtName = ItiApp.MainFrame.form_property.txt_name.Text;
        }
        public void txt_name_LostFocus(object sender, EventArgs e)
        {
            if (ItiApp.MainFrame == null || ItiApp.MainFrame.Document == null)
                return;

            // Only the first object is checked; Document.IsNameChangable decides, and a refused
            // name is replaced by the one saved on focus.
            if (!ItiApp.MainFrame.Document.IsNameChangable(m_itiListRect[0], ItiApp.MainFrame.form_property.txt_name.Text))
            {
                ItiApp.MainFrame.form_property.txt_name.Text = strTxtName;
            }
        }
        public void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return moves focus away to the tab control, which raises LostFocus and so
                // validates the name.
                tabRectPrp.Focus();
                e.Handled = false;
            }
        }
        private void tabPage_1_Enter(object sender, EventArgs e)
        {
            // Entering the tab page sets both panel focus flags on the main frame, and leaving
            // clears them.
            ItiApp.MainFrame.bIsPropertyPanelFocused = true;
            ItiApp.MainFrame.bIsTablePanelFocused = true;
        }
        private void tabPage_1_Leave(object sender, EventArgs e)
        {
            ItiApp.MainFrame.bIsPropertyPanelFocused = false;
            ItiApp.MainFrame.bIsTablePanelFocused = false;
        }
        private void btnFontSizeIncrease_Click(object sender, EventArgs e)
        {
            // Size buttons do nothing while automatic font size is checked; otherwise a click
            // steps the size by 1 or -1.
            if (checkBoxFontSizeAuto.Checked)
                return;

            bIsUserMouseClick = true;
            this.setComboBoxFontSize(1, true);
        }
        private void btnFontSizeDecrease_Click(object sender, EventArgs e)
        {
            if (checkBoxFontSizeAuto.Checked)
                return;

            bIsUserMouseClick = true;
            this.setComboBoxFontSize(-1, true);
        }

        /// <summary>
        /// Shared by both size buttons: the sender picks a step of -0.5 or 0.5 and the repeat timer
        /// starts; the Click handler still adds its own single step.
        /// </summary>
        private void btnFontSizeIncrease_MouseDown(object sender, MouseEventArgs e)
        {
            if ((Button)sender == btnFontSizeDecrease)
                fIncrement = -0.5f;
            else
                fIncrement = 0.5f;

            tmTickValue.Enabled = true;
        }

        private void btnFontSizeIncrease_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button zeroes the step and stops the timer so the repeat ends.
            fIncrement = 0.0f;
            tmTickValue.Enabled = false;
        }

        /************************************************************************************************/
        /*** private 함수 정의 부분					  												   ***/
        /************************************************************************************************/
        private ItiTextAlignment GetAlignHorizonal()
        {
            // Tests the radios in a fixed order and returns none if none is checked.
            if (rd_h_right.Checked)
                return ItiTextAlignment.right;
            else if (rd_h_left.Checked)
                return ItiTextAlignment.left;
            else if (rd_h_center.Checked)
                return ItiTextAlignment.centre;
            else if (rd_h_justify.Checked)
                return ItiTextAlignment.justify;

            return ItiTextAlignment.none;
        }
        private ItiTextAlignment GetAlignVertical()
        {
            // Uses the vertical mapping: bottom returns right, top returns left.
            if (rd_v_bottom.Checked)
                return ItiTextAlignment.right;
            else if (rd_v_top.Checked)
                return ItiTextAlignment.left;
            else if (rd_v_center.Checked)
                return ItiTextAlignment.centre;
            else if (rd_v_justify.Checked)
                return ItiTextAlignment.justify;

            return ItiTextAlignment.none;
        }
        private List<ItiRect> GetSelectedObjects()
        {
            MainFrame frame = ItiApp.MainFrame;
            if (frame == null)
                return null;

            List<ItiRect> selectedList = new List<ItiRect>();
			// Works on an array copy of the selection and keeps only ItiRect objects.
			foreach (ItiDrawObject d in frame.View.SelctedObjectAll.ToArray())
            {
                if (d is ItiRect)
                    selectedList.Add(d as ItiRect);
            }
            // Returns null, not an empty list, when there is no frame or no ItiRect is selected.
            if (selectedList.Count < 1)
                return null;

            return selectedList;
        }

        private void LoadFontInfo()
        {
            ItiEditBox editor = ItiApp.MainFrame.TextEditor;
            // IsLoading is set on entry and still true on return, so handlers that check it do
            // nothing while it stays set.
            this.IsLoading = true;

            if (editor.Visible && editor.State == EDITOR_STATE.EDITING)
            {
                try
                {
                    // For each style flag read here (indices 3 to 6), a negative entry means the
                    // selection mixes styles and shows Indeterminate, a positive one Checked and
                    // zero Unchecked.
                    int[] result = editor.IsSameFontFormat();

                    if (result[3] < 0)
                        checkBoxFontBold.CheckState = CheckState.Indeterminate;
                    else
                        checkBoxFontBold.CheckState = (result[3] > 0) ? CheckState.Checked : CheckState.Unchecked;
                    if (result[4] < 0)
                        checkBoxFontItalic.CheckState = CheckState.Indeterminate;
                    else
                        checkBoxFontItalic.CheckState = (result[4] > 0) ? CheckState.Checked : CheckState.Unchecked;
                    if (result[5] < 0)
                        checkBoxFontUnderline.CheckState = CheckState.Indeterminate;
                    else
                        checkBoxFontUnderline.CheckState = (result[5] > 0) ? CheckState.Checked : CheckState.Unchecked;
                    if (result[6] < 0)
                        checkBoxFontStrike.CheckState = CheckState.Indeterminate;
                    else
                        checkBoxFontStrike.CheckState = (result[6] > 0) ? CheckState.Checked : CheckState.Unchecked;

                    comboBoxFontName.Text = editor.GetSelectionFontName();

                    float size = editor.GetSelectionFontSize();
                    // A size of zero or less leaves the size box empty, as for a mixed-size
                    // selection.
                    if (size > 0)
                        comboBoxFontSize.Text = Convert.ToString(size);
                    else
                        comboBoxFontSize.Text = "";
                    labelFontColor.BackColor = editor.GetSelectionFontColor();
                }
                catch (Exception ex)
                {
                    ItiApp.WriteEVNETECLogFile(ex.ToString());
                }
            }
        }
        private void makeNumToFullHalf(Evsavo.Objects.CONVERT_HALF2FULL chfState)
        {
            foreach (ItiRect r in m_itiListRect)
            {
                r.NumericConvertState = chfState;
                // The text is formatted anew, or it keeps its old digits.
                r.Refresh();
            }

            ItiApp.MainFrame.Workspace.Invalidate();
            ItiApp.MainFrame._iti6document.IsModified = true;
            ItiApp.MainFrame.UpdateToolStrip();
        }
        private void LoadTableData()
        {
            comboBoxField.Items.Clear();

            FarPoint.Win.Spread.FpSpread fpSpread = ItiApp.MainFrame.GetSpread();
            // Linking is only offered when a spreadsheet exists with exactly one sheet; otherwise
            // the link is switched off and the field list left empty.
            if (fpSpread == null || fpSpread.Sheets.Count != 1)
            {
                checkBoxLinkTable.Enabled = false;
                if (checkBoxLinkTable.Enabled == false)
                {
                    var bak = this.IsLoading;
                    // IsLoading is raised only if the box is already unchecked. If it was checked,
                    // unchecking it runs its handler and the link is removed, and the old flag is
                    // restored after.
                    this.IsLoading = checkBoxLinkTable.CheckState == CheckState.Unchecked;
                    checkBoxLinkTable.CheckState = CheckState.Unchecked;
                    this.IsLoading = bak;
                }
                comboBoxField.Enabled = false;

                return;
            }
            checkBoxLinkTable.Enabled = true;

            string strLabel = "";

            // Column 0 is skipped, so combo index i maps to column i + 1; a column with an empty
            // Label falls back to its header text in row 0.
            for (int nIndex = 1; nIndex < fpSpread.Sheets[0].ColumnCount; nIndex++)
            {
                strLabel = fpSpread.Sheets[0].Columns.Get(nIndex).Label;

                if (strLabel.Length < 1)
                {
                    strLabel = (string)fpSpread.Sheets[0].ColumnHeader.Cells.Get(0, nIndex).Value;
                }

                int nCntSameName = 0;
                // Counts earlier listed columns whose Label equals this name and adds the count as
                // a suffix, for example a second column labelled Name is listed as Name(1).
                for (int itemIndex = 0; itemIndex < comboBoxField.Items.Count; itemIndex++)
                {
                    if (fpSpread.Sheets[0].Columns.Get(itemIndex + 1).Label == strLabel)
                        nCntSameName++;
                }

                if (nCntSameName > 0)
                    strLabel += "(" + nCntSameName + ")";
                comboBoxField.Items.Add(strLabel);
            }
        }
        
        private void SetAlignVertical(ItiTextAlignment itiTextAlignment)
        {
            // Exactly one radio is ticked for a real alignment, and all four are cleared for none;
            // IsLoading hides the resulting CheckedChanged events.
            this.IsLoading = true;
            rd_v_bottom.Checked = itiTextAlignment == ItiTextAlignment.right;
            rd_v_top.Checked = itiTextAlignment == ItiTextAlignment.left;
            rd_v_center.Checked = itiTextAlignment == ItiTextAlignment.centre;
            rd_v_justify.Checked = itiTextAlignment == ItiTextAlignment.justify;
            this.IsLoading = false;
        }
        private void SetAlignHorizonal(ItiTextAlignment itiTextAlignment)
        {
            // Same as SetAlignVertical for the horizontal radios, with right, left, centre and
            // justify mapped directly.
            this.IsLoading = true;
            rd_h_right.Checked = itiTextAlignment == ItiTextAlignment.right;
            rd_h_left.Checked = itiTextAlignment == ItiTextAlignment.left;
            rd_h_center.Checked = itiTextAlignment == ItiTextAlignment.centre;
            rd_h_justify.Checked = itiTextAlignment == ItiTextAlignment.justify;
            this.IsLoading = false;
        }
    }
}
