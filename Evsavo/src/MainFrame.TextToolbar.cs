/*
 * Runs the floating text tool bar for the text objects (ItiRect) selected on the page.
 * LoadTextObjectMenu fills its controls with the settings the selection shares, or with the edit
 * box's settings while text is being edited in place. Each control's handler then applies its
 * change to the edit box when editing, and otherwise to every selected object through
 * ApplyToSelectedTexts. Most handlers also store the new value in ItiRegistry.AutoValue.
 * m_bTextMenuLoading must be set while controls are filled so that their change handlers return
 * early instead of writing the loaded values back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evsavo.Extension;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.Properties;

namespace Evsavo
{
    /// <summary>
    /// The text tool bar (controlMenuForTextObj in the pop-up contextMenuForTextObj): shown over
    /// the selected text objects with the page's context menu, it edits them as the text sheet
    /// does (the text being edited in place while the editor is open), then reloads the sheet.
    /// </summary>
    internal partial class MainFrame
    {
        #region Fields

        /// <summary>True while the tool bar's controls are filled from the selection.</summary>
        private bool m_bTextMenuLoading;
        /// <summary>Set by a pick in the font list, used once by its SelectedIndexChanged.</summary>
        private bool m_bTextMenuFontPicked;
        /// <summary>The name and font in the boxes when they got the focus.</summary>
        private string m_strTextMenuName = "";
        /// <summary>
        /// Also updated whenever a font name is applied, so a later invalid entry falls back to the
        /// last accepted font rather than the one present on focus.
        /// </summary>
        private string m_strTextMenuFont = "";

        #endregion

        #region Showing and loading

        /// <summary>
        /// The selected text objects; empty when nothing or anything else is selected.
        /// </summary>
        private List<ItiRect> GetSelectedTextObjects()
        {
            // Starts empty, and is returned unchanged when there is no view or nothing is
            // selected.
            List<ItiRect> list = new List<ItiRect>();
            if (View == null)
                return list;
            foreach (ItiDrawObject obj in View.SelctedObjectAll)
            {
                // One object of another type makes the whole result empty, so a mixed selection is
                // treated like no selection and the tool bar is not shown.
                if (!(obj is ItiRect))
                    return new List<ItiRect>();
                list.Add((ItiRect)obj);
            }
            return list;
        }

        /// <summary>
        /// Handlers test this to choose between changing the edit box's selection and changing the
        /// selected objects; all three parts must hold, and EditorFontChanged dereferences
        /// m_itiRect.
        /// </summary>
        private bool IsTextEditing
        {
            get { return TextEditor != null && TextEditor.State == EDITOR_STATE.EDITING && TextEditor.m_itiRect != null; }
        }

        /// <summary>
        /// Shows the tool bar just above the first selected text object (below it near the top
        /// of the page), when only text objects are selected. It stays open while the page's
        /// context menu shown with it is open (contextObjectView_Closed gives it AutoClose back).
        /// </summary>
        public void ShowTextObjectMenu()
        {
            // Loading comes before Show so the bar opens with current values; nothing happens
            // without a text selection or a workspace.
            List<ItiRect> rects = GetSelectedTextObjects();
            if (rects.Count == 0 || Workspace == null)
                return;
            LoadTextObjectMenu();
            Rectangle rt = rects[0].GetScreenRectangle();
            // Places the bar 4 pixels above the object: a top of 100 with a bar height of 30 gives
            // y = 66, while a top of 20 gives -14 and moves the bar to 4 below the bottom.
            int y = rt.Top - controlMenuForTextObj.Height - 4;
            if (y < 0)
                y = rt.Bottom + 4;
            // Keeps the right edge inside the workspace: Left 700, width 800 and bar width 200
            // give min(700, 600) = 600; a bar wider than the workspace goes to 0.
            int x = Math.Max(0, Math.Min(rt.Left, Workspace.ClientSize.Width - controlMenuForTextObj.Width));
            // With AutoClose off, clicks in the bar's own controls do not dismiss it.
            contextMenuForTextObj.AutoClose = false;
            contextMenuForTextObj.Show(Workspace, new Point(x, y));
        }

        /// <summary>
        /// Fills the tool bar from the text being edited or the selected text objects; a setting
        /// that differs between them shows blank or indeterminate.
        /// </summary>
        public void LoadTextObjectMenu()
        {
            List<ItiRect> rects = GetSelectedTextObjects();
            if (rects.Count == 0)
            {
                // Closing here covers a selection that stopped being all text while the bar was
                // open.
                contextMenuForTextObj.Close();
                return;
            }
            ControlMenuForTextObj m = controlMenuForTextObj;
            ItiRect r = rects[0];
            bool bEditing = IsTextEditing;
            // Set before the first control changes; the finally block clears it even when loading
            // throws.
            m_bTextMenuLoading = true;
            try
            {
                // The font list is filled once, on the first load, from the application's font
                // names.
                if (m.comboBoxFontName.Items.Count == 0)
                {
                    m.comboBoxFontName.Items.AddRange(ItiApp.m_listFontNames.ToArray());
                    m.comboBoxFontName.Sorted = true;
                }
                m.txt_name.Text = rects.Count == 1 ? r.Name : "";
                // Renaming needs exactly one object, and is also off while ForcedEdit_LabelTable
                // is set.
                m.txt_name.Enabled = rects.Count == 1 && ForcedEdit_LabelTable == null;

                // While editing, the editor reports the selection's font; otherwise a name shared
                // by all objects is shown, or a blank box when they differ.
                m.comboBoxFontName.Text = bEditing ? TextEditor.GetSelectionFontName() : (rects.TrueForAll(o => o.fontName == r.fontName) ? r.fontName : "");
                float fSize = bEditing ? TextEditor.GetSelectionFontSize() : r.fontSize;
                // A size of zero or below leaves the box's value as it was.
                if (fSize > 0)
                    m.comboBoxFontSize.Value = ClampValue(m.comboBoxFontSize, fSize);
                // Blanking the text shows mixed sizes, while Value still holds the first object's
                // size.
                if (!bEditing && !rects.TrueForAll(o => o.fontSize == r.fontSize))
                    m.comboBoxFontSize.Text = "";
                m.checkBoxFontSizeAuto.CheckState = bEditing ? ToCheckState(TextEditor.FontAutoSize) : SameState(rects, o => o.FontAutoSize);
                // Indeterminate auto size (mixed objects) also disables the size box, as only
                // Unchecked enables it.
                m.comboBoxFontSize.Enabled = m.checkBoxFontSizeAuto.CheckState == CheckState.Unchecked;

                // Entries 3 to 6 follow the order of the style arrays below: below zero means the
                // selection is mixed, above zero on, zero off.
                int[] editorFormat = bEditing ? TextEditor.IsSameFontFormat() : null;
                CheckBox[] styleBoxes = { m.checkBoxFontBold, m.checkBoxFontItalic, m.checkBoxFontUnderline, m.checkBoxFontStrike };
                FontStyle[] styles = { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout };
                for (int i = 0; i < styles.Length; i++)
                {
                    // The local copy is what the predicate below captures for this pass.
                    FontStyle style = styles[i];
                    if (bEditing)
                        styleBoxes[i].CheckState = editorFormat[3 + i] < 0 ? CheckState.Indeterminate : ToCheckState(editorFormat[3 + i] > 0);
                    else
                        styleBoxes[i].CheckState = SameState(rects, o => (o.fontStyle & style) != 0);
                }
                // Mixed colours show the swatch in SystemColors.InactiveBorder.
                m.labelFontColor.BackColor = bEditing ? TextEditor.GetSelectionFontColor()
                    : (rects.TrueForAll(o => o.fontColor == r.fontColor) ? r.fontColor : SystemColors.InactiveBorder);

                // Line spacing runs between lines (vertical), letter spacing along them.
                float fLine = bEditing ? TextEditor.LineSpace : r.LineSpace;
                float fLetter = bEditing ? TextEditor.CharDistance : r.CharDistance;
                // Stored spacings are converted with true as the second argument for display; the
                // ValueChanged handlers convert back with false.
                m.numericUpDownLineSpace.Value = ClampValue(m.numericUpDownLineSpace, ItiPrpRect.ConvertResolution(fLine, true, false));
                m.numericUpDownLetterDistance.Value = ClampValue(m.numericUpDownLetterDistance, ItiPrpRect.ConvertResolution(fLetter, true, true));
                if (!bEditing && !rects.TrueForAll(o => o.LineSpace == r.LineSpace))
                    m.numericUpDownLineSpace.Text = "";
                if (!bEditing && !rects.TrueForAll(o => o.CharDistance == r.CharDistance))
                    m.numericUpDownLetterDistance.Text = "";

                // Print and lock always come from the objects, even while editing.
                m.chk_print.CheckState = SameState(rects, o => o.IsPrinted);
                m.chk_fix.CheckState = SameState(rects, o => o.SetLockRegion);
            }
            catch (Exception ex)
            {
                // A failure is only logged, so the bar can be left partly filled.
                ItiApp.WriteEVNETECLogFile(ex.ToString());
            }
            finally
            {
                m_bTextMenuLoading = false;
            }
        }

        private static CheckState ToCheckState(bool b)
        {
            return b ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>
        /// Needs a non-empty list. Bold, bold, regular gives Indeterminate; bold, bold gives
        /// Checked.
        /// </summary>
        private static CheckState SameState(List<ItiRect> rects, Predicate<ItiRect> test)
        {
            bool bFirst = test(rects[0]);
            return rects.TrueForAll(o => test(o) == bFirst) ? ToCheckState(bFirst) : CheckState.Indeterminate;
        }

        private static decimal ClampValue(NumericUpDown num, float fValue)
        {
            // Rounds to the box's decimals, then clamps: with 1 decimal and range 1 to 100, 12.34
            // becomes 12.3 and 250 becomes 100.
            decimal d = (decimal)Math.Round(fValue, num.DecimalPlaces);
            return Math.Max(num.Minimum, Math.Min(num.Maximum, d));
        }

        #endregion

        #region Applying

        /// <summary>
        /// Applies a change to the selected text objects (one undo step when bUndo), redraws
        /// them and reloads the property panel and the tool bar.
        /// </summary>
        private void ApplyToSelectedTexts(Action<ItiRect> apply, bool bUndo)
        {
            List<ItiRect> rects = GetSelectedTextObjects();
            if (rects.Count == 0)
                return;
            // The undo record is added before any object changes so it holds the earlier state; in
            // the object preview panel no record is made.
            if (bUndo && !ItiApp.IsPreviewObjectPanel)
                ItiUndoRedoAction.Add(Document, 0, int.MaxValue);
            foreach (ItiRect r in rects)
            {
                apply(r);
                // Each object is refreshed right after its change, before the workspace is redrawn
                // as a whole.
                r.Refresh();
            }
            Workspace.Invalidate();
            _iti6document.IsModified = true;
            UpdateToolStrip();
            RefreshProperty();
        }

        /// <summary>After a change in the editor the edited object takes the font of its first run.</summary>
        private void EditorFontChanged()
        {
            ItiEditBox editor = TextEditor;
            // Needs IsTextEditing; the object's stored font follows the editor's first run,
            // whatever part of the text was changed.
            editor.m_itiRect.UpdateUserText(editor.GetFirstFontSize(), editor.GetFirstFontStyle(), editor.GetFirstFontName(), editor.GetFirstFontColor());
            editor.Invalidate();
        }

        private void ApplyTextMenuStyle(FontStyle style, CheckBox check)
        {
            // Checking a box during loading must not be taken as a user change.
            if (m_bTextMenuLoading)
                return;
            bool bOn = check.Checked;
            // With text present the style goes to the editor's selection only.
            if (IsTextEditing && TextEditor.Text != "")
            {
                TextEditor.SetSelectionFontStyle(style, bOn);
                EditorFontChanged();
                RefreshProperty();
                return;
            }
            if (IsTextEditing)
            {
                // An empty editor takes the style for the text typed next.
                switch (style)
                {
                    case FontStyle.Bold: TextEditor.SetFontBoldStyle(bOn); break;
                    case FontStyle.Italic: TextEditor.SetFontItalicStyle(bOn); break;
                    case FontStyle.Underline: TextEditor.SetFontUnderlineStyle(bOn); break;
                    default: TextEditor.SetFontStrikeStyle(bOn); break;
                }
                RefreshProperty();
            }
            else
            {
                // Outside the editor, every selected object takes the style in one undo step and
                // is then rebuilt from its first run.
                ApplyToSelectedTexts(r =>
                {
                    r.SetFontStyle(style, bOn);
                    r.UpdateUserText(r.GetFirstFontSize(), r.GetFirstFontStyle(), r.GetFirstFontName(), r.GetFirstFontColor());
                }, true);
            }
            // Stored in all three cases, from the box's state at the time of the click.
            if (bOn)
                ItiRegistry.AutoValue.FontStyle |= style;
            else
                ItiRegistry.AutoValue.FontStyle &= ~style;
        }

        /// <summary>The font name typed or picked in the tool bar, when it is one of the list.</summary>
        private void ApplyTextMenuFontName()
        {
            ComboBox combo = controlMenuForTextObj.comboBoxFontName;
            string strName = combo.Text;
            // A blank box, as loaded for objects with different fonts, applies nothing.
            if (strName == "")
                return;
            if (!combo.Items.Contains(strName))
            {
                // A name not in the list is refused with a message and the last accepted font put
                // back.
                MessageBox.Show(Resources.InvalidFontName, Application.ProductName);
                combo.Text = m_strTextMenuFont;
                return;
            }
            m_strTextMenuFont = strName;
            if (IsTextEditing)
            {
                // Both calls are made: one sets the editor's font, the other the selected text's
                // font.
                TextEditor.SetFontName(strName);
                TextEditor.SetSelectionFontName(strName);
                EditorFontChanged();
                RefreshProperty();
            }
            else
            {
                // Outside the editor all selected objects take the font in one undo step.
                ApplyToSelectedTexts(r => r.fontName = strName, true);
            }
            ItiRegistry.AutoValue.FontName = strName;
        }

        /// <summary>
        /// Renames the one selected text object as the name box says; a name another object has
        /// is refused and the old name shown again.
        /// </summary>
        private void RenameFromTextMenu()
        {
            List<ItiRect> rects = GetSelectedTextObjects();
            TextBox txt = controlMenuForTextObj.txt_name;
            // Nothing happens unless exactly one object is selected and the name differs from its
            // current name.
            if (rects.Count != 1 || txt.Text == rects[0].Name)
                return;
            // This method calls only IsNameChangable; when it returns false the box shows the
            // object's name again.
            if (!Document.IsNameChangable(rects[0], txt.Text))
            {
                txt.Text = rects[0].Name;
                return;
            }
            // The accepted name becomes what Escape returns to.
            m_strTextMenuName = txt.Text;
            if (form_view_objects != null)
                form_view_objects.Restore();
            Workspace.Invalidate();
            UpdateToolStrip();
            RefreshProperty();
        }

        #endregion

        #region Handlers (wired in the constructor)

        /// <summary>
        /// Typing only edits the box: the name is taken when the box is left or Enter is
        /// pressed (RenameFromTextMenu), as the property panel's name box does.
        /// </summary>
        private void txt_name_TextChanged(object sender, EventArgs e)
        {
        }

        private void txt_name_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits; SuppressKeyPress keeps the key out of the box as well.
            if (e.KeyCode == Keys.Return)
            {
                RenameFromTextMenu();
                e.Handled = e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape puts back the name held on focus or last accepted, without renaming.
                controlMenuForTextObj.txt_name.Text = m_strTextMenuName;
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        private void txt_name_GotFocus(object sender, EventArgs e)
        {
            // The flag is kept set while a tool bar box has the focus and cleared when it leaves.
            bIsPropertyPanelFocused = true;
            m_strTextMenuName = controlMenuForTextObj.txt_name.Text;
        }

        private void txt_name_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
            // Leaving the box commits whatever it holds, as Enter does.
            RenameFromTextMenu();
        }

        private void comboBoxFontName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a pick that SelectionChangeCommitted flagged is applied, so text set by loading
            // or by typing does not apply a font here.
            if (m_bTextMenuLoading || !m_bTextMenuFontPicked)
                return;
            // Cleared first so one pick applies once.
            m_bTextMenuFontPicked = false;
            ApplyTextMenuFontName();
        }

        private void comboBoxFontName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_bTextMenuFontPicked = true;
        }

        private void comboBoxFontName_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
            // The font held now is what an invalid entry falls back to.
            m_strTextMenuFont = controlMenuForTextObj.comboBoxFontName.Text;
        }

        /// <summary>Enter takes a typed font name.</summary>
        private void comboBoxFontName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ApplyTextMenuFontName();
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>A typed name that is not a font of the list gives way to the name before.</summary>
        private void comboBoxFontName_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
            ComboBox combo = controlMenuForTextObj.comboBoxFontName;
            // Leaving does not apply a typed name; an unknown one is only replaced by the held
            // font.
            if (!combo.Items.Contains(combo.Text))
                combo.Text = m_strTextMenuFont;
        }

        /// <summary>
        /// The size box's ValueChanged. The steps of one run (an arrow held down, within the
        /// timer's interval of each other) make one undo step.
        /// </summary>
        private void comboBoxFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            float fSize = (float)controlMenuForTextObj.comboBoxFontSize.Value;
            // In the editor each step is applied at once, with no undo grouping and no AutoValue
            // update.
            if (IsTextEditing)
            {
                TextEditor.SetSelectionFontSize(fSize);
                EditorFontChanged();
                RefreshProperty();
                return;
            }
            Timer timer = controlMenuForTextObj.tmTickValue;
            // A stopped timer means this step starts a new run and records undo; a running one is
            // restarted, so three arrow clicks each inside the interval make one undo step.
            bool bNewRun = !timer.Enabled;
            timer.Stop();
            timer.Start();
            ApplyToSelectedTexts(r =>
            {
                r.fontSize = fSize;
                r.UpdateUserText(r.GetFirstFontSize(), r.GetFirstFontStyle(), r.GetFirstFontName(), r.GetFirstFontColor());
            }, bNewRun);
            ItiRegistry.AutoValue.FontSize = fSize;
        }

        private void comboBoxFontSize_GotFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = true;
        }

        /// <summary>Enter takes a typed size (within the box's range).</summary>
        private void comboBoxFontSize_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;
            NumericUpDownEx num = controlMenuForTextObj.comboBoxFontSize;
            decimal dSize;
            if (decimal.TryParse(num.Text, out dSize))
                num.setValue(dSize);
            // The text is reset from Value, so unparsable input such as letters shows the current
            // size again.
            num.Text = num.Value.ToString();
            e.Handled = e.SuppressKeyPress = true;
        }

        private void comboBoxFontSize_LostFocus(object sender, EventArgs e)
        {
            bIsPropertyPanelFocused = false;
        }

        /// <summary>The run of size steps that share an undo step has ended.</summary>
        private void tmTickValue_Tick(object sender, EventArgs e)
        {
            // Once stopped, the next size change starts a new undo step.
            controlMenuForTextObj.tmTickValue.Stop();
        }

        /// <summary>
        /// Auto size fits the font into the box; it keeps wrapping (the no-wrap setting goes off,
        /// as the sheet's box does).
        /// </summary>
        private void checkBoxFontSizeAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            bool bAuto = controlMenuForTextObj.checkBoxFontSizeAuto.Checked;
            // The size box is usable only while auto size is off.
            controlMenuForTextObj.comboBoxFontSize.Enabled = !bAuto;
            if (IsTextEditing)
            {
                TextEditor.FontAutoSize = bAuto;
                // Turning auto size on clears no-wrap unless the fixed character count is set.
                if (bAuto && !TextEditor.IsFixCharNum)
                    TextEditor.NoWrap = false;
                TextEditor.Invalidate();
                RefreshProperty();
                return;
            }
            ApplyToSelectedTexts(r =>
            {
                if (bAuto && !r.IsFixCharNum)
                    r.NoWrap = false;
                r.FontAutoSize = bAuto;
            }, true);
            ItiRegistry.AutoValue.FontAutoSize = bAuto;
        }

        private void chk_fix_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            bool bFix = controlMenuForTextObj.chk_fix.Checked;
            // Lock and print changes add no undo step.
            ApplyToSelectedTexts(r => r.SetLockRegion = bFix, false);
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        private void chk_print_CheckedChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            bool bPrint = controlMenuForTextObj.chk_print.Checked;
            ApplyToSelectedTexts(r => r.IsPrinted = bPrint, false);
            // Print becomes the stored default; lock is not stored.
            ItiRegistry.AutoValue.IsPrinted = bPrint;
            if (form_view_objects != null)
                form_view_objects.Restore();
        }

        private void checkBoxFontBold_CheckedChanged(object sender, EventArgs e)
        {
            // Each style box passes its own FontStyle and box; ApplyTextMenuStyle reads the new
            // state from the box.
            ApplyTextMenuStyle(FontStyle.Bold, controlMenuForTextObj.checkBoxFontBold);
        }

        private void checkBoxFontItalic_CheckedChanged(object sender, EventArgs e)
        {
            ApplyTextMenuStyle(FontStyle.Italic, controlMenuForTextObj.checkBoxFontItalic);
        }

        private void checkBoxFontStrike_CheckedChanged(object sender, EventArgs e)
        {
            ApplyTextMenuStyle(FontStyle.Strikeout, controlMenuForTextObj.checkBoxFontStrike);
        }

        private void checkBoxFontUnderline_CheckedChanged(object sender, EventArgs e)
        {
            ApplyTextMenuStyle(FontStyle.Underline, controlMenuForTextObj.checkBoxFontUnderline);
        }

        private void labelFontColor_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog however it closes.
            using (ColorDialog dlgColor = new ColorDialog())
            {
                dlgColor.Color = controlMenuForTextObj.labelFontColor.BackColor;
                dlgColor.CustomColors = userCustomColors;
                DialogResult result = dlgColor.ShowDialog(this);
                // Custom colours are kept between openings, even when the dialog is cancelled.
                userCustomColors = dlgColor.CustomColors;
                if (result == DialogResult.OK)
                    ApplyTextMenuColor(dlgColor.Color);
            }
        }

        private void ApplyTextMenuColor(Color color)
        {
            // The swatch shows the new colour before it is applied.
            controlMenuForTextObj.labelFontColor.BackColor = color;
            if (IsTextEditing)
            {
                TextEditor.SetSelectionFontColor(color);
                EditorFontChanged();
                RefreshProperty();
            }
            else
            {
                // Objects keep their first run's size, style and name and take only the new
                // colour, in one undo step.
                ApplyToSelectedTexts(r => r.UpdateUserText(r.GetFirstFontSize(), r.GetFirstFontStyle(), r.GetFirstFontName(), color), true);
            }
            ItiRegistry.AutoValue.FontColor = color;
        }

        private void numericUpDownLineSpace_ValueChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            float fValue = (float)controlMenuForTextObj.numericUpDownLineSpace.Value;
            // The displayed value is converted back to the stored unit; AutoValue keeps the
            // displayed value, fValue.
            float fSpace = ItiPrpRect.ConvertResolution(fValue, false, false);
            if (IsTextEditing)
            {
                // In the editor the spacing changes the edit box alone, with no undo step or
                // stored default.
                TextEditor.LineSpace = fSpace;
                RefreshProperty();
                return;
            }
            ApplyToSelectedTexts(r => r.LineSpace = fSpace, true);
            ItiRegistry.AutoValue.LineSpace = fValue;
        }

        private void numericUpDownLetterDistance_ValueChanged(object sender, EventArgs e)
        {
            if (m_bTextMenuLoading)
                return;
            float fValue = (float)controlMenuForTextObj.numericUpDownLetterDistance.Value;
            // Same as line spacing, with true as the third argument as in loading.
            float fSpace = ItiPrpRect.ConvertResolution(fValue, false, true);
            if (IsTextEditing)
            {
                TextEditor.CharDistance = fSpace;
                RefreshProperty();
                return;
            }
            ApplyToSelectedTexts(r => r.CharDistance = fSpace, true);
            ItiRegistry.AutoValue.CharDistance = fValue;
        }

        #endregion
    }
}
