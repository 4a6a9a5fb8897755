/*
 * A RichTextBox that edits a text object's text in place, drawn at the view's zoom. BeginEdit
 * loads the object through m_itiRect, places the box with UpdateRegion, and switches State to
 * EDITING. Fonts are kept in editor points, which are object points times m_fScale. Leaving
 * EDITING calls Commit, which converts them back and writes the text, settings and first-run font
 * to the object. When the object is linked, Commit also writes the text to its table cell and
 * updates the formula sheet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evsavo.Objects
{
    /// <summary>
    /// The in-place text editor of a page. BeginEdit puts it over a text object with the object's
    /// text in the size it has in the view; the text settings the property sheet changes while it
    /// edits are held here; leaving EDITING (to HIDE, NULL or CANDIDATING) commits the text and the
    /// settings to the object, and to its table cell when it is linked.
    /// </summary>
    public partial class ItiEditBox : RichTextBox
    {
        #region Fields
        /// <summary>
        /// Starts in NULL. Only a change away from EDITING triggers Commit, so setting HIDE on an
        /// editor that is not editing writes nothing.
        /// </summary>
        private EDITOR_STATE m_state = EDITOR_STATE.NULL;
        private ItiRect m_rect;
        /// <summary>The edited object's table field (-1 unlinked): linked text keeps its font.</summary>
        public int m_nTableFieldIndex = -1;
        private ItiTextAlignment m_alignHorizon = ItiTextAlignment.left;
        public ItiTextAlignment AlignTextVertical = ItiTextAlignment.left;
        public float CharDistance;
        public float LineSpace;
        public bool Vertical;
        public bool FontAutoSize;
        public bool DefaultFontSizeAutoLimit;
        public int DefaultFontSizeMax;
        public int DefaultFontSizeMin;
        public bool IsFixCharNum;
        public int NumPerRows = 1;
        public int NumOfRows = 1;
        public bool TypographyUseState;
        public bool UsePreSuffix;
        public string PrefixText = "";
        public string SuffixText = "";
        /// <summary>Width of the caret in pixels.</summary>
        public int CaretSize = 1;
        /// <summary>
        /// Held only so Commit can hand it back through SetMargin. Nothing in the editor uses it
        /// for layout.
        /// </summary>
        private RectangleF m_rtMargin;
        /// <summary>Editor points per point of the object (the view's zoom).</summary>
        private float m_fScale = 1f;
        /// <summary>
        /// Raised around the code's own selection and font changes (loading, rescaling,
        /// per-character edits).
        /// </summary>
        private bool m_bLoading;
        /// <summary>The object's font name and the name the system put in its place (when it lacks the font).</summary>
        private string m_strRectFontName = "";
        private string m_strShownFontName = "";
        #endregion

        public ItiEditBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
            ScrollBars = RichTextBoxScrollBars.None;
            Multiline = true;
            DetectUrls = false;
        }

        #region State
        public EDITOR_STATE State
        {
            get { return m_state; }
            set
            {
                // The old state is kept so Commit runs once, on the step out of EDITING. It runs
                // before the box is hidden, while m_rect still names the object being left.
                // CANDIDATING commits but leaves visibility as it is.
                EDITOR_STATE old = m_state;
                m_state = value;
                if (old == EDITOR_STATE.EDITING && value != EDITOR_STATE.EDITING)
                    Commit();
                if (value == EDITOR_STATE.EDITING)
                {
                    Enabled = true;
                    Visible = true;
                }
                else if (value == EDITOR_STATE.HIDE || value == EDITOR_STATE.NULL)
                {
                    Visible = false;
                    Enabled = false;
                }
            }
        }

        /// <summary>The object being edited; setting it loads its text and settings.</summary>
        public ItiRect m_itiRect
        {
            get { return m_rect; }
            set
            {
                m_rect = value;
                LoadFromRect();
            }
        }

        /// <summary>Puts the editor over the text object and starts editing it.</summary>
        public void BeginEdit(ItiRect rect)
        {
            if (rect == null)
                return;
            // Switching to another object first commits the current one. This must come before
            // m_itiRect is replaced, because Commit writes to whatever m_rect holds.
            if (m_state == EDITOR_STATE.EDITING && m_rect != rect)
                State = EDITOR_STATE.HIDE;
            m_itiRect = rect;
            // The box is sized before it is shown, so it never appears at its old place. Rescale
            // can also run here if the zoom changed.
            UpdateRegion();
            State = EDITOR_STATE.EDITING;
            BringToFront();
            Focus();
            // Puts the caret after the last character, since Focus alone keeps the selection
            // LoadFromRect left.
            SelectionStart = TextLength;
        }

        /// <summary>Moves the editor over its object again (after zoom, scroll or resize).</summary>
        public void UpdateRegion()
        {
            if (m_rect == null || Parent == null || ItiApp.MainFrame == null)
                return;
            Rectangle rt = m_rect.GetScreenRectangle();
            Control workspace = ItiApp.MainFrame.Workspace;
            // The screen rectangle is in workspace coordinates. When the editor sits in another
            // container, it is mapped through screen coordinates into the parent's.
            if (workspace != null && workspace != Parent)
                rt = Parent.RectangleToClient(workspace.RectangleToScreen(rt));
            // Keeps at least an 8×8 box so a tiny or empty object can still be clicked and typed
            // in.
            rt.Width = Math.Max(rt.Width, 8);
            rt.Height = Math.Max(rt.Height, 8);
            Bounds = rt;
            float fScale = m_rect.GetEditorFontScale();
            // Fonts are rescaled only for a real change of zoom. A tolerance of 0.001 avoids
            // repeated per-character passes from float noise.
            if (Math.Abs(fScale - m_fScale) > 0.001f && fScale > 0)
                Rescale(fScale);
        }

        private void LoadFromRect()
        {
            m_bLoading = true;
            try
            {
                if (m_rect == null)
                {
                    Clear();
                    m_nTableFieldIndex = -1;
                    return;
                }
                // Floored at 0.01 because ToObjectSize and Rescale divide by m_fScale.
                m_fScale = Math.Max(0.01f, m_rect.GetEditorFontScale());
                m_nTableFieldIndex = m_rect.TableFieldIndex;
                AlignTextVertical = m_rect.AlignTextVertical;
                CharDistance = m_rect.CharDistance;
                LineSpace = m_rect.LineSpace;
                Vertical = m_rect.Vertical;
                FontAutoSize = m_rect.FontAutoSize;
                NoWrap = m_rect.NoWrap;
                DefaultFontSizeAutoLimit = m_rect.DefaultFontSizeAutoLimit;
                DefaultFontSizeMax = m_rect.DefaultFontSizeMax;
                DefaultFontSizeMin = m_rect.DefaultFontSizeMin;
                IsFixCharNum = m_rect.IsFixCharNum;
                NumPerRows = m_rect.NumPerRows;
                NumOfRows = m_rect.NumOfRows;
                TypographyUseState = m_rect.TypographyUseState;
                UsePreSuffix = m_rect.UsePreSuffix;
                PrefixText = m_rect.PrefixText;
                SuffixText = m_rect.SuffixText;
                m_rtMargin = m_rect.GetMargin();

                Font font = MakeFont(m_rect.fontName, m_rect.fontSize, m_rect.fontStyle);
                m_strRectFontName = m_rect.fontName;
                m_strShownFontName = font.Name;
                Font = font;
                ForeColor = m_rect.fontColor;
                Text = m_rect.UserText;
                // The whole text gets the object's font and colour explicitly, so text pasted in
                // with other formatting starts uniform. Alignment then needs the text to exist,
                // and the caret ends up at the end.
                SelectAll();
                SelectionFont = font;
                SelectionColor = m_rect.fontColor;
                AlignTextHorizon = m_rect.AlignTextHorizon;
                Select(TextLength, 0);
            }
            finally
            {
                m_bLoading = false;
            }
        }

        /// <summary>The editor's font for an object font of fPt points.</summary>
        private Font MakeFont(string strName, float fPt, FontStyle style)
        {
            // The object size is scaled to the view and never goes below 1 point. For example,
            // 10.5 pt at 150% gives 15.75.
            float f = Math.Max(1f, fPt * m_fScale);
            try
            {
                return new Font(strName, f, style);
            }
            catch (ArgumentException)
            {
                // The fallback uses a generic sans-serif face in the regular style. The object's
                // font name is still recorded in m_strRectFontName, so Commit can write the real
                // name back.
                return new Font(FontFamily.GenericSansSerif, f, FontStyle.Regular);
            }
        }

        /// <summary>Writes the text and the settings to the object.</summary>
        private void Commit()
        {
            ItiRect rect = m_rect;
            if (rect == null)
                return;
            try
            {
                string strText = Text;
                // The undo entry is added before any setting is changed, so undo restores the
                // object as it was before the edit. A pure settings change adds no entry.
                bool bChanged = strText != rect.UserText;
                if (bChanged && rect.m_pDocument != null)
                    Evsavo.MainClasses.ItiUndoRedoAction.Add(rect.m_pDocument, 0, int.MaxValue);

                rect.AlignTextHorizon = AlignTextHorizon;
                rect.AlignTextVertical = AlignTextVertical;
                rect.CharDistance = CharDistance;
                rect.LineSpace = LineSpace;
                rect.Vertical = Vertical;
                // FontAutoSize is cleared while NoWrap is applied and then set to its edited
                // value, so the wrap change is applied with auto sizing off.
                rect.FontAutoSize = false;
                rect.NoWrap = NoWrap;
                rect.FontAutoSize = FontAutoSize;
                rect.DefaultFontSizeAutoLimit = DefaultFontSizeAutoLimit;
                rect.DefaultFontSizeMax = DefaultFontSizeMax;
                rect.DefaultFontSizeMin = DefaultFontSizeMin;
                rect.IsFixCharNum = IsFixCharNum;
                rect.NumPerRows = NumPerRows;
                rect.NumOfRows = NumOfRows;
                rect.TypographyUseState = TypographyUseState;
                rect.UsePreSuffix = UsePreSuffix;
                rect.PrefixText = PrefixText ?? "";
                rect.SuffixText = SuffixText ?? "";
                rect.SetMargin(m_rtMargin);
                // Only the first character's font, converted back to object points, goes to the
                // object. Mixed formatting after it is not carried over by this call.
                rect.UpdateUserText(GetFirstFontSize(), GetFirstFontStyle(), GetFirstFontName(), GetFirstFontColor());

                if (bChanged)
                {
                    rect.Text = strText;
                    Evsavo.PropSheet.ItiPrpRect.AddInputHistory(strText);
                    // For a linked object the cell at its row and field gets the text, and Refresh
                    // shows the object from there. A failed write is logged and the rest of Commit
                    // goes on.
                    if (rect.TableFieldIndex > 0)
                    {
                        // A linked text goes into its table cell and is shown from there.
                        try
                        {
                            rect.m_pDocument.m_itiTable.m_sheet.SetValue(rect.TableRowIndex, rect.TableFieldIndex, strText);
                        }
                        catch (Exception ex)
                        {
                            ItiApp.WriteBJYLogFile(ex.ToString());
                        }
                        rect.Refresh();
                    }
                    if (ItiApp.MainFrame != null && !ItiApp.IsProcessCommandLine)
                    {
                        try
                        {
                            // Row Index - 1 of the formula sheet gets the text, or the numeric
                            // form when m_strNumerical is set and the mode is not Date.
                            // IsInLabelTable picks the column. Formula objects and objects with
                            // Index 0 or less are skipped.
                            if (rect.TextMode != ItiRectTextMode.Formula && rect.Index > 0)
                                ItiApp.MainFrame.SheetForFormula.SetValue(rect.Index - 1, rect.IsInLabelTable ? 499 : 500,
                                    (rect.TextMode == ItiRectTextMode.Date || rect.m_strNumerical == "") ? rect.Text : rect.m_strNumerical);
                            ItiApp.MainFrame.FormulaRefresh();
                        }
                        catch (Exception ex)
                        {
                            ItiApp.WriteBJYLogFile(ex.ToString());
                        }
                        // The document is only marked modified for a real text change and only
                        // when not running from the command line.
                        ItiApp.MainFrame._iti6document.IsModified = true;
                    }
                }
                rect.Invalidate();
            }
            catch (Exception ex)
            {
                ItiApp.WriteBJYLogFile(ex.ToString());
            }
        }

        /// <summary>Changes every font of the text to a new view scale.</summary>
        private void Rescale(float fScale)
        {
            // Sizes scale by the ratio of the new zoom to the old one. Going from 1.0 to 2.0 turns
            // a 10 pt run into 20 pt.
            float fFactor = fScale / m_fScale;
            m_fScale = fScale;
            int nStart = SelectionStart, nLength = SelectionLength;
            m_bLoading = true;
            for (int i = 0; i < TextLength; i++)
            {
                Select(i, 1);
                Font f = SelectionFont;
                if (f != null)
                    SelectionFont = new Font(f.FontFamily, Math.Max(1f, f.Size * fFactor), f.Style);
            }
            // The control's own Font is scaled as well, so text typed afterwards matches the
            // rescaled text.
            Font = new Font(Font.FontFamily, Math.Max(1f, Font.Size * fFactor), Font.Style);
            Select(nStart, nLength);
            m_bLoading = false;
        }
        #endregion

        #region Settings
        public ItiTextAlignment AlignTextHorizon
        {
            get { return m_alignHorizon; }
            set
            {
                m_alignHorizon = value;
                // Without a handle only the field is stored. With one, every paragraph is
                // realigned and the user's selection is put back.
                if (!IsHandleCreated)
                    return;
                int nStart = SelectionStart, nLength = SelectionLength;
                SelectAll();
                SelectionAlignment = value == ItiTextAlignment.centre ? HorizontalAlignment.Center
                    : value == ItiTextAlignment.right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                Select(nStart, nLength);
            }
        }

        public bool NoWrap
        {
            // Stored inverted on WordWrap, so NoWrap true means lines run past the right edge.
            get { return !WordWrap; }
            set { WordWrap = !value; }
        }

        public RectangleF GetMargin()
        {
            return m_rtMargin;
        }

        public void SetMargin(RectangleF rtMargin)
        {
            m_rtMargin = rtMargin;
        }
        #endregion

        #region Fonts
        /// <summary>The font at the start of the text (the typing font when empty).</summary>
        private Font FirstFont
        {
            get
            {
                // With no text the typing font stands for the first character.
                if (TextLength == 0)
                    return SelectionFont ?? Font;
                int nStart = SelectionStart, nLength = SelectionLength;
                // The previous flag value is put back rather than cleared, so reading this inside
                // a loading section keeps the flag up.
                bool bLoading = m_bLoading;
                m_bLoading = true;
                Select(0, 1);
                Font f = SelectionFont ?? Font;
                Select(nStart, nLength);
                m_bLoading = bLoading;
                return f;
            }
        }

        /// <summary>A size of the editor in points of the object, to the half point.</summary>
        private float ToObjectSize(float fEditorSize)
        {
            // Converts to object points and rounds to half points. At a scale of 1.5, 15.9 gives
            // 10.6, and round(21.2)/2 gives 10.5.
            return (float)Math.Round(fEditorSize / m_fScale * 2f) / 2f;
        }

        public float GetFirstFontSize() { return ToObjectSize(FirstFont.Size); }
        public FontStyle GetFirstFontStyle() { return FirstFont.Style; }
        public string GetFirstFontName() { return RealName(FirstFont.Name); }

        /// <summary>The object's font name for the font the editor shows in its place.</summary>
        private string RealName(string strShown)
        {
            // If the object asks for a font the system lacks, the editor shows a substitute. That
            // substitute's name maps back to the requested name, so Commit does not store the
            // substitute.
            return strShown == m_strShownFontName && m_strRectFontName != "" ? m_strRectFontName : strShown;
        }

        public Color GetFirstFontColor()
        {
            // Like FirstFont, this reads the first character's colour by selecting it briefly and
            // restoring the selection.
            if (TextLength == 0)
                return SelectionColor;
            int nStart = SelectionStart, nLength = SelectionLength;
            Select(0, 1);
            Color c = SelectionColor;
            Select(nStart, nLength);
            return c;
        }

        public string GetSelectionFontName()
        {
            Font f = SelectionFont;
            return f != null ? RealName(f.Name) : "";
        }

        /// <summary>The selection's size in points of the object; 0 when it has several.</summary>
        public float GetSelectionFontSize()
        {
            // SelectionFont is null when the selection has more than one font, which gives 0 here.
            Font f = SelectionFont;
            return f != null ? ToObjectSize(f.Size) : 0f;
        }

        public Color GetSelectionFontColor()
        {
            return SelectionColor;
        }

        /// <summary>
        /// The selection's font flags: 0 name, 1 size, 2 colour (1 one value, -1 several),
        /// 3 bold, 4 italic, 5 underline, 6 strikeout (1 set, 0 not, -1 mixed), 7 direction.
        /// </summary>
        public int[] IsSameFontFormat()
        {
            int[] result = new int[8];
            Font f = SelectionFont;
            // A mixed selection gives -1 for name, size and every style flag. Colour is always
            // reported as one value. For example, a plain bold run gives {1,1,1,1,0,0,0,v} with v
            // from Vertical.
            result[0] = result[1] = f != null ? 1 : -1;
            result[2] = 1;
            FontStyle[] styles = { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout };
            for (int i = 0; i < styles.Length; i++)
                result[3 + i] = f == null ? -1 : ((f.Style & styles[i]) != 0 ? 1 : 0);
            result[7] = Vertical ? 1 : 0;
            return result;
        }

        /// <summary>Changes each character's font of the selection (the typing font when nothing is selected).</summary>
        private void ChangeSelectionFont(Func<Font, Font> change)
        {
            // A caret or a uniform selection takes one assignment. A mixed selection
            // (SelectionFont null) is changed one character at a time, so each keeps its own other
            // attributes; for instance, bolding "aB" keeps both sizes.
            if (SelectionLength == 0 || SelectionFont != null)
            {
                SelectionFont = change(SelectionFont ?? Font);
                return;
            }
            int nStart = SelectionStart, nLength = SelectionLength;
            m_bLoading = true;
            for (int i = nStart; i < nStart + nLength; i++)
            {
                Select(i, 1);
                SelectionFont = change(SelectionFont ?? Font);
            }
            Select(nStart, nLength);
            m_bLoading = false;
        }

        public void SetSelectionFontStyle(FontStyle style, bool bOn)
        {
            ChangeSelectionFont(f => new Font(f.FontFamily, f.Size, bOn ? f.Style | style : f.Style & ~style));
        }

        public void SetSelectionFontSize(float fSize)
        {
            if (fSize <= 0)
                return;
            // fSize is in object points and is scaled to the view, so 12 at 200% sets 24.
            ChangeSelectionFont(f => new Font(f.FontFamily, Math.Max(1f, fSize * m_fScale), f.Style));
        }

        /// <summary>The whole text in one size (the size the limits leave).</summary>
        public void SetSelectionFontSizeForLimit(float fSize)
        {
            if (fSize <= 0)
                return;
            int nStart = SelectionStart, nLength = SelectionLength;
            SelectAll();
            SetSelectionFontSize(fSize);
            Select(nStart, nLength);
            // After the whole text is resized, the typing font follows so new text gets the same
            // size.
            Font = new Font(Font.FontFamily, Math.Max(1f, fSize * m_fScale), Font.Style);
        }

        public void SetSelectionFontName(string strName)
        {
            ChangeSelectionFont(f => MakeFontKeepSize(strName, f));
            RememberName(strName);
        }

        private void RememberName(string strName)
        {
            // Records the requested name and the name the system actually gives, for RealName.
            Font f = MakeFontKeepSize(strName, Font);
            m_strRectFontName = strName;
            m_strShownFontName = f.Name;
        }

        private static Font MakeFontKeepSize(string strName, Font f)
        {
            try
            {
                return new Font(strName, f.Size, f.Style);
            }
            catch (ArgumentException)
            {
                // An unusable name leaves the font as it was.
                return f;
            }
        }

        public void SetSelectionFontColor(Color color)
        {
            SelectionColor = color;
        }

        /// <summary>The typing font's name.</summary>
        public void SetFontName(string strName)
        {
            Font = MakeFontKeepSize(strName, Font);
            RememberName(strName);
        }

        private void SetTypingStyle(FontStyle style, bool bOn)
        {
            // The typing font always changes. The selection's characters change only when nothing
            // is selected, which sets the style at the caret.
            Font = new Font(Font.FontFamily, Font.Size, bOn ? Font.Style | style : Font.Style & ~style);
            if (SelectionLength == 0)
                SetSelectionFontStyle(style, bOn);
        }

        public void SetFontBoldStyle(bool bOn) { SetTypingStyle(FontStyle.Bold, bOn); }
        public void SetFontItalicStyle(bool bOn) { SetTypingStyle(FontStyle.Italic, bOn); }
        public void SetFontUnderlineStyle(bool bOn) { SetTypingStyle(FontStyle.Underline, bOn); }
        public void SetFontStrikeStyle(bool bOn) { SetTypingStyle(FontStyle.Strikeout, bOn); }
        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Escape leaves the editor without keeping the typing.
            if (e.KeyCode == Keys.Escape && m_state == EDITOR_STATE.EDITING)
            {
                // Reloading the object first throws the typing away. Because the text then equals
                // UserText, the HIDE below commits no text change and adds no undo entry.
                m_itiRect = m_rect;
                State = EDITOR_STATE.HIDE;
                e.Handled = true;
                if (ItiApp.MainFrame != null && ItiApp.MainFrame.Workspace != null)
                    ItiApp.MainFrame.Workspace.Focus();
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
