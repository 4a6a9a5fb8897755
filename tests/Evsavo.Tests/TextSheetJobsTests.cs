/*
 * Each test builds text objects (ItiRect) on the document of a fresh main window and selects them
 * so the property panel shows the text sheet. It then drives the sheet's private controls by
 * reflection and checks the object's properties, its formula, the input history or the printed
 * pixels. The constructor copies every public instance property of ItiRegistry.AutoValue and the
 * input history before the window starts. Dispose writes them back after the window is closed, so
 * settings the sheet changes do not reach the next test. The Rules region calls the formatting
 * statics and properties directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// The property panel, the text sheet's pages, the text tool bar and how a text
    /// object draws its settings; then the formatting rules they rest on.
    /// </summary>
    public class TextSheetJobsTests : IDisposable
    {
        /// <summary>
        /// The window for one test; xUnit makes a new instance per test, so each test gets its own
        /// window and Dispose closes it.
        /// </summary>
        private readonly MainFrame f;
        /// <summary>
        /// Values read before TestApp.Start; Dispose sets each one back after the window has
        /// closed, because closing also writes settings.
        /// </summary>
        private readonly Dictionary<PropertyInfo, object> m_registry = new Dictionary<PropertyInfo, object>();
        /// <summary>
        /// A separate copy, so words a test adds to ItiInputWords.History do not change it.
        /// </summary>
        private readonly List<string> m_history;

        /// <summary>
        /// The snapshot comes first, then the window; the background is a white 600×400 image at 96
        /// dpi, the same size Print draws into.
        /// </summary>
        public TextSheetJobsTests()
        {
            // Every public instance property is copied, not only the ones the tests touch, since
            // the sheet handlers may write any of them.
            foreach (PropertyInfo pi in typeof(ItiRegistry).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                m_registry[pi] = pi.GetValue(ItiRegistry.AutoValue, null);
            m_history = new List<string>(ItiInputWords.History);
            f = TestApp.Start();
            f.ShowStartUpDlg(false);
            // The 96 dpi resolution is the baseline; the line-spacing test changes it on this same
            // image to 200×100.
            Bitmap bmp = new Bitmap(600, 400);
            bmp.SetResolution(96, 96);
            using (Graphics g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            f.Document.BackgroundImage = bmp;
        }

        /// <summary>
        /// The text tool bar and the property window are put away before TestApp.Close clears the
        /// objects and disposes the frame. Settings are restored after the close, which stores its
        /// own values.
        /// </summary>
        public void Dispose()
        {
            f.contextMenuForTextObj.Close();
            f.form_property.Hide();
            TestApp.Close(f);
            foreach (KeyValuePair<PropertyInfo, object> kv in m_registry)
                kv.Key.SetValue(ItiRegistry.AutoValue, kv.Value, null);
            // The shared list is refilled in place, so code holding ItiInputWords.History keeps
            // the same list; undo history is cleared so no test can undo another's steps.
            ItiInputWords.History.Clear();
            ItiInputWords.History.AddRange(m_history);
            ItiUndoRedoAction.ClearHistory();
        }

        #region Helpers

        /// <summary>
        /// The new text is added to the document but not selected; Region is set before Text. With
        /// the defaults it covers 20,20 to 220,60, and Text("b", 20, 80) sits 60 points lower.
        /// </summary>
        private ItiRect Text(string text, float x = 20, float y = 20, float w = 200, float h = 40)
        {
            ItiRect r = new ItiRect(f.Document);
            r.Region = new RectangleF(x, y, w, h);
            r.Text = text;
            f.Document.m_listObjects.Add(r);
            return r;
        }

        /// <summary>
        /// The selection is replaced, not extended, and ShowProperty then picks the sheet for it.
        /// </summary>
        private void Select(params ItiDrawObject[] objects)
        {
            f.View.SelctedObjectAll.Clear();
            f.View.SelctedObjectAll.AddRange(objects);
            f.ShowProperty();
        }

        /// <summary>A control of the text sheet; its page is brought to the front first.</summary>
        private T Sheet<T>(string name) where T : Control
        {
            // The field is read by name from f.m_prpRect. A wrong name makes GetField return null
            // and the call throws; a wrong T fails the cast. The loop walks up every parent and
            // selects each tab page in its tab control, so nested pages all come to the front.
            T c = (T)typeof(ItiPrpRect).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f.m_prpRect);
            for (Control p = c.Parent; p != null; p = p.Parent)
            {
                if (p is TabPage && p.Parent is TabControl)
                    ((TabControl)p.Parent).SelectedTab = (TabPage)p;
            }
            return c;
        }

        /// <summary>
        /// Control.OnClick raises the control's Click handlers as a user click would, without the
        /// control needing focus.
        /// </summary>
        private void Click(string name)
        {
            Control c = Sheet<Control>(name);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>The page printed (objects only) into a bitmap the size of the background.</summary>
        private Bitmap Print()
        {
            // The tests read ink at the objects' own region rectangles in this bitmap, which
            // starts white so any dark pixel comes from the paint call.
            Bitmap bmp = new Bitmap(600, 400);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                f.View.Paint(null, g, true, false, PointF.Empty, PointF.Empty);
            }
            return bmp;
        }

        /// <summary>The box around the dark pixels inside rt.</summary>
        private static Rectangle Ink(Bitmap bmp, Rectangle rt)
        {
            // The left and top start at int.MaxValue and the right and bottom at -1, so the first
            // dark pixel sets all four, and r < 0 means none was found. Right and bottom are
            // exclusive, hence +1: one dark pixel at (30,25) gives (30,25,1,1). rt must lie inside
            // the bitmap or GetPixel throws.
            int l = int.MaxValue, t = int.MaxValue, r = -1, b = -1;
            for (int y = rt.Top; y < rt.Bottom; y++)
                for (int x = rt.Left; x < rt.Right; x++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        l = Math.Min(l, x); t = Math.Min(t, y); r = Math.Max(r, x); b = Math.Max(b, y);
                    }
            return r < 0 ? Rectangle.Empty : Rectangle.FromLTRB(l, t, r + 1, b + 1);
        }

        #endregion

        #region Jobs

        /// <summary>
        /// One text selected shows m_prpRect docked in the collapse panel with a font size of 10.5.
        /// ShowPropertyWnd moves panelProperty into its own window and back. A check box gets
        /// m_prpCheck, and a mixed selection gets no sheet and hides the panel. TestApp.Start
        /// deletes the log, so an empty log means this test wrote nothing.
        /// </summary>
        [Fact]
        public void ThePanelShowsTheSheetOfTheSelectionDockedOrInItsWindow()
        {
            ItiRect a = Text("abc");
            ItiCheck c = new ItiCheck(f.Document);
            f.Document.m_listObjects.Add(c);

            Select(a);
            Assert.Same(f.m_prpRect, f.form_property.Sheet);
            Assert.True(f.m_prpPanelCollapsePanel.Visible);
            Assert.Same(f.m_prpPanelCollapsePanel.panelContent, f.form_property.panelProperty.Parent);
            Assert.Equal(a.Name, f.form_property.txt_name.Text);
            Assert.True(f.form_property.txt_name.Enabled);
            Assert.Equal("10.5", Sheet<ComboBox>("comboBoxFontSize").Text);

            f.ShowPropertyWnd(true);
            Assert.True(f.form_property.Visible);
            Assert.Same(f.form_property, f.form_property.panelProperty.Parent);
            f.ShowPropertyWnd(false);
            Assert.Same(f.m_prpPanelCollapsePanel.panelContent, f.form_property.panelProperty.Parent);

            Select(c);
            Assert.Same(f.m_prpCheck, f.form_property.Sheet);
            Select(a, c);
            Assert.Null(f.form_property.Sheet);
            Assert.False(f.m_prpPanelCollapsePanel.Visible);
            Assert.Equal("", TestApp.Log());
        }

        /// <summary>
        /// The rename is committed on LostFocus. Taking another text's name is refused: a keeps 金額
        /// and the box is set back to it.
        /// </summary>
        [Fact]
        public void TheNameBoxRenamesTheTextUnlessTheNameIsTaken()
        {
            ItiRect a = Text("a");
            ItiRect b = Text("b", 20, 80);
            Select(a);
            TextBox name = f.form_property.txt_name;
            // Each edit is bracketed by the focus handlers, as the box would see it when typed
            // into.
            f.m_prpRect.txt_name_GotFocus(name, EventArgs.Empty);
            name.Text = "金額";
            f.m_prpRect.txt_name_LostFocus(name, EventArgs.Empty);
            Assert.Equal("金額", a.Name);

            f.m_prpRect.txt_name_GotFocus(name, EventArgs.Empty);
            name.Text = b.Name;
            f.m_prpRect.txt_name_LostFocus(name, EventArgs.Empty);
            Assert.Equal("金額", a.Name);
            Assert.Equal("金額", name.Text);
        }

        /// <summary>
        /// Starting from the default 10.5, one click of the size increase button gives 12. Every
        /// change also marks the document modified.
        /// </summary>
        [Fact]
        public void Text1SetsFontSizeStyleDirectionAlignmentSpacingAndFixedCount()
        {
            ItiRect a = Text("abc");
            Select(a);
            Sheet<CheckBox>("checkBoxFontBold").Checked = true;
            Click("btnFontSizeIncrease");
            Click("radioButtonFontDirectVertical");
            Click("rd_h_right");
            Sheet<NumericUpDown>("numericUpDownLineSpace").Value = 5;
            Sheet<CheckBox>("checkBoxFixCharNum").Checked = true;
            Sheet<NumericUpDown>("numericUpDownNumsPerRow").Value = 4;

            Assert.Equal(FontStyle.Bold, a.fontStyle);
            Assert.Equal(12f, a.fontSize);
            Assert.True(a.Vertical);
            Assert.Equal(ItiTextAlignment.right, a.AlignTextHorizon);
            Assert.Equal(5f, a.LineSpace);
            Assert.True(a.IsFixCharNum);
            Assert.Equal(4, a.NumPerRows);
            Assert.True(f._iti6document.IsModified);
        }

        /// <summary>
        /// GetMargin packs the four margins into a RectangleF: left 4 in X and bottom 3 in Height,
        /// with the untouched sides left at 0.
        /// </summary>
        [Fact]
        public void Text2SetsNoWrapBackgroundTypographyAndMargins()
        {
            ItiRect a = Text("abc");
            Select(a);
            Sheet<CheckBox>("checkBoxNoWrap").Checked = true;
            Sheet<CheckBox>("checkBoxNoBackground").Checked = true;
            Sheet<NumericUpDown>("numLeft").Value = 4;
            Sheet<NumericUpDown>("numBottom").Value = 3;
            Assert.True(a.NoWrap);
            Assert.True(a.m_bNoBackInPrint);
            Assert.Equal(new RectangleF(4, 0, 0, 3), a.GetMargin());

            Sheet<CheckBox>("checkBoxNoWrap").Checked = false;
            Sheet<CheckBox>("checkBoxTypography").Checked = true;
            Assert.True(a.TypographyUseState);
        }

        /// <summary>
        /// 1234.5678 with two places (index 2), commas and currency gives ¥1,234.57, the 8 rounding
        /// up. Rounding index 1 then gives ¥1,234.56, with the digits cut off.
        /// </summary>
        [Fact]
        public void Text3FormatsNumbersAndLinksToATableField()
        {
            ItiRect n = Text("1234.5678");
            Select(n);
            Sheet<ComboBox>("cmbDecimalNum").SelectedIndex = 2;
            Sheet<CheckBox>("chk1000").Checked = true;
            Sheet<CheckBox>("chkCurrency").Checked = true;
            Assert.Equal("¥1,234.57", n.Text);
            Sheet<ComboBox>("cmbRound").SelectedIndex = 1;
            Assert.Equal("¥1,234.56", n.Text);

            // A table: field 1 is 氏名, field 2 電話; the active row is row 1.
            FarPoint.Win.Spread.SheetView sheet = new FarPoint.Win.Spread.SheetView();
            // Only columns 1 and 2 are listed as fields. Picking combo index 1 (電話) links field 2,
            // so the field index is one more than the combo index.
            sheet.RowCount = 2;
            sheet.ColumnCount = 3;
            sheet.Columns.Get(1).Label = "氏名";
            sheet.Columns.Get(2).Label = "電話";
            // Row 1, column 2 holds the phone number of the row made active below.
            sheet.SetValue(1, 2, "03-1234-5678");
            f.SpreadMain.Sheets.Add(sheet);
            f.Document.m_itiTable.Attach(f.SpreadMain);
            sheet.SetActiveCell(1, 1);
            // The link takes the active row as TableRowIndex (1) and shows that cell. The hide
            // character then strips every "-" and the prefix is put in front: "TEL 0312345678".
            ItiRect t = Text("");
            Select(t);
            ComboBox field = Sheet<ComboBox>("comboBoxField");
            Assert.Equal(new object[] { "氏名", "電話" }, new List<object>(field.Items.Cast<object>()));
            field.SelectedIndex = 1;
            Sheet<CheckBox>("checkBoxLinkTable").Checked = true;
            Assert.Equal(2, t.TableFieldIndex);
            Assert.Equal(1, t.TableRowIndex);
            Assert.Equal("03-1234-5678", t.Text);
            Sheet<TextBox>("textBoxHideChar").Text = "-";
            Sheet<CheckBox>("checkBoxHideChar").Checked = true;
            Sheet<TextBox>("textBoxPrefix").Text = "TEL ";
            Sheet<CheckBox>("checkBoxPreSuffix").Checked = true;
            Assert.Equal("TEL 0312345678", t.Text);
        }

        /// <summary>
        /// 2024/3/15 in date format 3 is 2024年3月15日. Shifting 20 days passes the 16 days left in
        /// March and lands on 4 April.
        /// </summary>
        [Fact]
        public void Text4FormatsAndShiftsDatesAndInputsFromTheHistory()
        {
            ItiRect d = Text("2024/3/15");
            Select(d);
            Sheet<CheckBox>("checkBoxUseDateFormat").Checked = true;
            Sheet<ComboBox>("comboBoxUseDateFormat").SelectedIndex = 3;
            Assert.Equal("2024年3月15日", d.Text);
            Sheet<CheckBox>("checkBoxShiftDate").Checked = true;
            Sheet<NumericUpDown>("numericUpDownShiftDate").Value = 20;
            Assert.Equal("2024年4月4日", d.Text);

            // The word added to the history goes to the top of listbxStrHistory, and the input
            // button writes the selected entry into the text.
            ItiPrpRect.AddInputHistory("山田太郎");
            ListBox history = Sheet<ListBox>("listbxStrHistory");
            Assert.Equal("山田太郎", history.Items[0]);
            history.SelectedIndex = 0;
            Click("buttonHistoryInput");
            Assert.Equal("山田太郎", d.Text);

            // Favourite words, kept in classes: input, and moving a word down.
            List<string> classes = new List<string>(ItiInputWords.ClassNames);
            // The favourite classes are saved and restored in finally, since they are shared
            // beyond this window.
            try
            {
                // AddClass returns the index that WordsOf takes. LoadWordLists is invoked so the
                // sheet reloads its lists from the changed classes.
                int n = ItiInputWords.AddClass("宛名テスト");
                ItiInputWords.WordsOf(n).AddRange(new[] { "御中", "様" });
                typeof(ItiPrpRect).GetMethod("LoadWordLists", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.m_prpRect, null);
                Sheet<ComboBox>("cmb_class").SelectedItem = "宛名テスト";
                ListBox words = Sheet<ListBox>("listFaboriteWords");
                words.SelectedIndex = 0;
                // Moving the first word down swaps the two entries. The later input of 御中 shows
                // the selection follows the moved word.
                Click("btn_move_word_down");
                Assert.Equal(new[] { "様", "御中" }, ItiInputWords.WordsOf(n).ToArray());
                Click("buttonCommonInput");
                Assert.Equal("御中", d.Text);
            }
            finally
            {
                ItiInputWords.SetClasses(classes);
            }
        }

        /// <summary>
        /// With no classes, the add button makes the first class and its first word through two
        /// modal prompts. A Forms timer answers them: it ticks on the UI thread during each
        /// dialog's message loop, fills the one text box with the next answer and sets DialogResult
        /// to OK, which closes the dialog.
        /// </summary>
        [Fact]
        public void Text4MakesTheFirstFavouriteClassAndWord()
        {
            ItiRect d = Text("");
            Select(d);
            List<string> classes = new List<string>(ItiInputWords.ClassNames);
            Queue<string> answers = new Queue<string>(new[] { "宛名", "御中" });
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.DialogResult == DialogResult.None);
                if (dlg != null && answers.Count > 0)
                {
                    // Single throws unless the dialog has exactly one text box.
                    dlg.Controls.OfType<TextBox>().Single().Text = answers.Dequeue();
                    dlg.DialogResult = DialogResult.OK;
                }
            };
            try
            {
                ItiInputWords.SetClasses(new string[0]);
                typeof(ItiPrpRect).GetMethod("LoadWordLists", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f.m_prpRect, null);
                Button edit = Sheet<Button>("btn_edit_class");
                // A hit test at the button's centre returning the button itself means no other
                // control lies over it.
                Assert.Same(edit, edit.Parent.GetChildAtPoint(new Point(edit.Left + edit.Width / 2, edit.Top + edit.Height / 2)));
                Assert.True(Sheet<Button>("buttonCommonAdd").Enabled);
                timer.Start();
                Click("buttonCommonAdd");
                Assert.Equal(new[] { "宛名" }, ItiInputWords.ClassNames);
                Assert.Equal(new[] { "御中" }, ItiInputWords.WordsOf(0));
                Click("buttonCommonInput");
                Assert.Equal("御中", d.Text);
            }
            finally
            {
                timer.Dispose();
                ItiInputWords.SetClasses(classes);
            }
        }

        /// <summary>
        /// While the text is being edited in place, sheet changes are held back: FontAutoSize stays
        /// false. Setting the state to HIDE applies them together with the typed text and puts that
        /// text at the front of the history.
        /// </summary>
        [Fact]
        public void EditingInPlaceTakesTheSheetsSettingsAndKeepsTheTextInTheHistory()
        {
            ItiRect a = Text("abc");
            Select(a);
            f.TextEditor.BeginEdit(a);
            Assert.Equal(EDITOR_STATE.EDITING, f.TextEditor.State);
            f.TextEditor.Text = "木村";
            Sheet<CheckBox>("checkBoxFontSizeAuto").Checked = true;
            Sheet<NumericUpDown>("numericUpDownLetterDistance").Value = 3;
            Assert.False(a.FontAutoSize);
            f.TextEditor.State = EDITOR_STATE.HIDE;
            Assert.Equal("木村", a.Text);
            Assert.True(a.FontAutoSize);
            Assert.Equal(3f, a.CharDistance);
            Assert.Equal("木村", ItiInputWords.History[0]);
        }

        /// <summary>
        /// Checking chk_edit_formula starts pick mode. The loop then does for each text what the
        /// comment below says a click does: it sets the picked index and name, ends pick mode and
        /// refreshes the sheet. btnPlus adds "+" after the first pick.
        /// </summary>
        [Fact]
        public void TheFormulaSheetTakesPickedObjectsAndSettles()
        {
            ItiRect a = Text("100");
            ItiRect b = Text("250", 20, 80);
            ItiRect c = Text("", 20, 140);
            Select(c);
            Sheet<CheckBox>("chk_edit_formula").Checked = true;
            Assert.True(f.Document.IsSelectObjectModeForFormulaEdit);
            foreach (ItiRect picked in new[] { a, b })
            {
                // A click on a text while picking (ItiObjectView.On_LButtonUp) names it.
                f.Document.SelectedObjectIdx = "n" + picked.Index;
                f.Document.SelectedObjectName = picked.Name;
                f.Document.IsSelectObjectModeForFormulaEdit = false;
                f.ShowProperty();
                if (picked == a)
                    Click("btnPlus");
            }
            // The box shows names in quotes; settling stores index references instead, with &''
            // added. For indexes i and j this is "ni+nj&''", and the text mode becomes Formula.
            Assert.Equal("\"" + a.Name + "\"+\"" + b.Name + "\"", Sheet<TextBox>("txtFormula").Text);
            Click("btnSettle");
            Assert.Equal("n" + a.Index + "+n" + b.Index + "&''", c.Formula);
            Assert.Equal(ItiRectTextMode.Formula, c.TextMode);
            Assert.True(ItiPrpRect.m_bInputSettle);

            // Settled with Enter, the formula is one undo step back to none.
            ItiRect d = Text("", 20, 200);
            Select(d);
            Sheet<CheckBox>("chk_edit_formula").Checked = true;
            TextBox box = Sheet<TextBox>("txtFormula");
            box.Text = "\"" + a.Name + "\"";
            // Enter in the formula box settles it as btnSettle does; item 3 of the list is d, the
            // fourth text added.
            Drive.Call(f.m_prpRect, "txtFormula_KeyDown", box, new KeyEventArgs(Keys.Return));
            Assert.NotEqual("", d.Formula);
            Drive.Click(f, "menuEditUndo_Click");
            Assert.Equal("", ((ItiRect)f.Document.m_listObjects[3]).Formula);
        }

        /// <summary>
        /// a and b are linked to fields 1 and 2 of row 0. The settled a&amp;b joins 山田 and 太郎 into
        /// c at once, with no further step.
        /// </summary>
        [Fact]
        public void ASettledFormulaShowsItsResultAtOnce()
        {
            FarPoint.Win.Spread.SheetView sheet = new FarPoint.Win.Spread.SheetView();
            sheet.RowCount = 1;
            sheet.ColumnCount = 3;
            sheet.SetValue(0, 1, "山田");
            sheet.SetValue(0, 2, "太郎");
            f.SpreadMain.Sheets.Add(sheet);
            f.Document.m_itiTable.Attach(f.SpreadMain);
            ItiRect a = Text(""), b = Text("", 20, 80), c = Text("", 20, 140);
            a.TableFieldIndex = 1;
            b.TableFieldIndex = 2;
            Select(c);
            Sheet<CheckBox>("chk_edit_formula").Checked = true;
            Sheet<TextBox>("txtFormula").Text = "\"" + a.Name + "\"&\"" + b.Name + "\"";
            Click("btnSettle");
            Assert.Equal("山田太郎", c.Text);
        }

        /// <summary>
        /// Multiplication binds first: 100 + 200 × 2 = 500. When b becomes 150 through the history
        /// input, c follows to 100 + 150 × 2 = 400.
        /// </summary>
        [Fact]
        public void AValueInputFromTheHistoryReachesTheFormulas()
        {
            ItiRect a = Text("100"), b = Text("200", 20, 80), c = Text("", 20, 140);
            Select(c);
            Sheet<CheckBox>("chk_edit_formula").Checked = true;
            Sheet<TextBox>("txtFormula").Text = "\"" + a.Name + "\"+\"" + b.Name + "\"*2";
            Click("btnSettle");
            Assert.Equal("500", c.Text);
            Select(b);
            ItiPrpRect.AddInputHistory("150");
            Sheet<ListBox>("listbxStrHistory").SelectedIndex = 0;
            Click("buttonHistoryInput");
            Assert.Equal("400", c.Text);
        }

        /// <summary>
        /// With zero places, 12345.6 rounds to 12346; rounding index 1 then cuts it to 12345. The
        /// flag is reset in between so each change must invalidate the workspace again.
        /// </summary>
        [Fact]
        public void DecimalPlacesAndRoundingRedrawThePage()
        {
            ItiRect n = Text("12345.6");
            Select(n);
            bool bRedrawn = false;
            f.Workspace.Invalidated += (s, e) => bRedrawn = true;
            Sheet<ComboBox>("cmbDecimalNum").SelectedIndex = 0;
            Assert.Equal("12346", n.Text);
            Assert.True(bRedrawn);
            bRedrawn = false;
            Sheet<ComboBox>("cmbRound").SelectedIndex = 1;
            Assert.Equal("12345", n.Text);
            Assert.True(bRedrawn);
        }

        [Fact]
        public void TheDrawnTextFollowsAlignmentDirectionAndTheFixedCount()
        {
            // The box is 20 to 320 across. Left-aligned ink starts within 20 points of its left
            // edge, and right-aligned ink ends past 300.
            ItiRect a = Text("ABC", 20, 20, 300, 40);
            a.fontName = FontFamily.GenericSansSerif.Name;
            Bitmap left = Print();
            a.AlignTextHorizon = ItiTextAlignment.right;
            Bitmap right = Print();
            Rectangle box = new Rectangle(20, 20, 300, 40);
            Assert.True(Ink(left, box).Left < 40);
            Assert.True(Ink(right, box).Right > 300);

            // In a tall 40×300 region, vertical text must be more than twice as high as it is
            // wide.
            a.Region = new RectangleF(20, 20, 40, 300);
            a.AlignTextHorizon = ItiTextAlignment.left;
            a.Vertical = true;
            Rectangle ink = Ink(Print(), new Rectangle(20, 20, 40, 300));
            Assert.True(ink.Height > 2 * ink.Width);

            // The fixed grid leaves out what does not fit.
            a.Vertical = false;
            a.Region = new RectangleF(20, 20, 90, 30);
            a.IsFixCharNum = true;
            a.NumPerRows = 3;
            a.NumOfRows = 1;
            a.Text = "ABCDEF";
            Bitmap six = Print();
            a.Text = "ABC";
            Bitmap three = Print();
            Assert.NotEqual(Rectangle.Empty, Ink(three, box));
            Assert.Equal(Ink(three, box), Ink(six, box));
        }

        /// <summary>
        /// ShowTextObjectMenu shows the tool bar filled from the selection. Its controls write to
        /// the text, and the sheet's font size box follows them (14). The name box is committed
        /// through MainFrame's private LostFocus handler, and the property window's name box
        /// follows.
        /// </summary>
        [Fact]
        public void TheTextToolBarEditsTheSelectionAsTheSheetDoes()
        {
            ItiRect a = Text("abc");
            Select(a);
            f.ShowTextObjectMenu();
            ControlMenuForTextObj m = f.controlMenuForTextObj;
            Assert.True(f.contextMenuForTextObj.Visible);
            Assert.Equal(a.Name, m.txt_name.Text);

            m.checkBoxFontItalic.Checked = true;
            m.comboBoxFontSize.Value = 14;
            m.numericUpDownLetterDistance.Value = 2;
            Assert.Equal(FontStyle.Italic, a.fontStyle);
            Assert.Equal(14f, a.fontSize);
            Assert.Equal(2f, a.CharDistance);
            Assert.Equal("14", Sheet<ComboBox>("comboBoxFontSize").Text);

            m.txt_name.Text = "氏名";
            typeof(MainFrame).GetMethod("txt_name_LostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { m.txt_name, EventArgs.Empty });
            Assert.Equal("氏名", a.Name);
            Assert.Equal("氏名", f.form_property.txt_name.Text);
        }

        #endregion

        #region Rules

        /// <summary>
        /// Six cases: two places rounded with comma and ¥. One place cut down to 1234.5. -1.231
        /// rounded up to -1.24, with the minus ahead of $. 2.5 rounded to 3, half away from zero.
        /// Auto drops the trailing zero of 0.1250. 0.004 at two places is zero, and the last
        /// argument true turns it into "".
        /// </summary>
        [Fact]
        public void NumbersTakePlacesRoundingCommaCurrencyAndHiddenZero()
        {
            Assert.Equal("¥1,234.57", ItiRect.FormatNumberValue("1234.5678", ItiNumPoint.Point2, ItiRoundMethod.Round, true, ItiCurrencySign.Yen, false));
            Assert.Equal("1234.5", ItiRect.FormatNumberValue("1234.5678", ItiNumPoint.Point1, ItiRoundMethod.RoundDown, false, ItiCurrencySign.None, false));
            Assert.Equal("-$1.24", ItiRect.FormatNumberValue("-1.231", ItiNumPoint.Point2, ItiRoundMethod.RoundUp, false, ItiCurrencySign.Dollar, false));
            Assert.Equal("3", ItiRect.FormatNumberValue("2.5", ItiNumPoint.Point0, ItiRoundMethod.Round, false, ItiCurrencySign.None, false));
            Assert.Equal("0.125", ItiRect.FormatNumberValue("0.1250", ItiNumPoint.Auto, ItiRoundMethod.Round, false, ItiCurrencySign.None, false));
            Assert.Equal("", ItiRect.FormatNumberValue("0.004", ItiNumPoint.Point2, ItiRoundMethod.Round, true, ItiCurrencySign.Euro, true));
        }

        /// <summary>
        /// A typed number keeps its own decimals: Auto places, with the raw string kept in
        /// m_strNumerical.
        /// </summary>
        [Fact]
        public void ANewTextKeepsTheDecimalsOfANumberTyped()
        {
            ItiRect r = Text("1234.567");
            Assert.Equal(ItiNumPoint.Auto, r.m_enumNumPoint);
            Assert.Equal("1234.567", r.Text);
            Assert.Equal("1234.567", r.m_strNumerical);
        }

        /// <summary>
        /// Trim, then hide "-", then add the prefix and suffix: "  03-1234 " gives "TEL:031234番".
        /// FULL also makes the digits full width. With the second argument true the value comes
        /// back unchanged, and the prefix and suffix arrive when Text formats it with commas.
        /// </summary>
        [Fact]
        public void PrefixSuffixHideTrimAndWidthApplyToLinkedValues()
        {
            ItiRect r = Text("");
            r.Trim = true;
            r.UseHideChar = true;
            r.HideText = "-";
            r.UsePreSuffix = true;
            r.PrefixText = "TEL:";
            r.SuffixText = "番";
            Assert.Equal("TEL:031234番", r.ApplyLinkRules("  03-1234 ", false));
            r.NumericConvertState = CONVERT_HALF2FULL.FULL;
            Assert.Equal("TEL:０３１２３４番", r.ApplyLinkRules("03-1234", false));
            r.NumericConvertState = CONVERT_HALF2FULL.NONE;
            // A number gets prefix and suffix when it is formatted.
            Assert.Equal("1500", r.ApplyLinkRules("1500", true));
            r.m_bUseComma = true;
            r.Text = "1500";
            Assert.Equal("TEL:1,500番", r.Text);
        }

        /// <summary>
        /// 1 May 2019 is the first day of Reiwa. Format 5 pads the era year to 01 and format 6 does
        /// not; the day before is Heisei 31. A shift of -1 gives 30 April, a Tuesday. 20000 is held
        /// to 10000.
        /// </summary>
        [Fact]
        public void DatesTakeTheEraStyleAndShift()
        {
            DateTime dt = new DateTime(2019, 5, 1);
            Assert.Equal("令和01年5月1日", ItiRect.FormatDate(dt, ItiRect.ListDateTimeFormat[5]));
            Assert.Equal("令和1年5月1日", ItiRect.FormatDate(dt, ItiRect.ListDateTimeFormat[6]));
            Assert.Equal("平成31年4月30日", ItiRect.FormatDate(dt.AddDays(-1), "ggeeee年M月d日"));

            ItiRect r = Text("2019/5/1");
            r.DateTimeFormat = "yyyy/MM/dd";
            r.DefaultDateFormatState = true;
            r.DateTimeFormatStyle = "M月d日(ddd)";
            r.DefaultShiftDateTimeState = true;
            r.DefaultShiftDateTime = -1;
            Assert.Equal("4月30日(火)", r.Text);
            r.DefaultShiftDateTime = 20000;
            Assert.Equal(10000, r.DefaultShiftDateTime);
        }

        /// <summary>
        /// Auto size shrinks the font when the region narrows from 200 to 100 wide. With limits of
        /// 30 to 40 the drawn size is the lower limit, 30, and GetRangeState reports it. Turning
        /// the limit on in the sheet with no maximum sets the maximum from the size, 10.5 giving
        /// 10.
        /// </summary>
        [Fact]
        public void AutoSizeFitsTheTextBetweenTheLimits()
        {
            ItiRect r = Text("ABCDEFGH", 20, 20, 200, 40);
            r.FontAutoSize = true;
            float fFree = r.GetDrawFontSize();
            r.Region = new RectangleF(20, 20, 100, 40);
            float fSmaller = r.GetDrawFontSize();
            Assert.True(fSmaller < fFree);
            r.DefaultFontSizeAutoLimit = true;
            r.DefaultFontSizeMin = 30;
            r.DefaultFontSizeMax = 40;
            Assert.Equal(30f, r.GetDrawFontSize());
            Assert.True(r.GetRangeState);

            // Turned on in the sheet for a text with no upper limit, the limit starts at the
            // text's size, a half point size included.
            ItiRect half = Text("abc");
            half.fontSize = 10.5f;
            half.FontAutoSize = true;
            half.DefaultFontSizeMax = 0;
            Select(half);
            Sheet<CheckBox>("checkBoxFontSizeAutoLimit").Checked = true;
            Assert.True(half.DefaultFontSizeAutoLimit);
            Assert.Equal(10, half.DefaultFontSizeMax);
        }

        /// <summary>
        /// With pixel units off and a 200×100 dpi background, a typed 10 is stored as 7.2, which
        /// equals 10 × 72 / 100, while the box still shows 10. finally restores the static flag;
        /// the background belongs to this test's window.
        /// </summary>
        [Fact]
        public void LineSpacingKeepsTheValueTypedOnABackgroundOfUnequalResolutions()
        {
            bool bPixel = ItiDocument.DisplaySystemPixelUnit;
            try
            {
                ItiDocument.DisplaySystemPixelUnit = false;
                f.Document.BackgroundImage.SetResolution(200, 100);
                ItiRect a = Text("abc");
                Select(a);
                Sheet<NumericUpDown>("numericUpDownLineSpace").Value = 10;
                Assert.Equal(7.2f, a.LineSpace, 3);
                Assert.Equal(10m, Sheet<NumericUpDown>("numericUpDownLineSpace").Value);
            }
            finally
            {
                ItiDocument.DisplaySystemPixelUnit = bPixel;
            }
        }

        #endregion
    }
}
