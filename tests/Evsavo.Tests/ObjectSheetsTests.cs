/*
 * Drives the property sheets of several drawing objects through a real main window. Each test
 * builds a document with a known table, adds an object to the document's object list, and selects
 * it so the window builds that object's sheet. It then sets the sheet's controls or calls their
 * private handlers by reflection, and checks the object's fields. Start and Close clear the undo
 * history at both ends, because several tests assert that an undo step exists.
 * Application.DoEvents after each change lets queued UI events run before the assertions.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet;
using Evsavo.PropSheet.Commons;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// The sheets of table links, checks, images, shapes and label tables, the object
    /// list, the rotation window and the text data list, driven through the main window.
    /// </summary>
    public class ObjectSheetsTests
    {
        /// <summary>
        /// Compares floats with a tolerance of 0.01, for layouts computed with thirds such as 10 /
        /// 3.
        /// </summary>
        private class FloatClose : System.Collections.Generic.IEqualityComparer<float>
        {
            public bool Equals(float a, float b) { return Math.Abs(a - b) < 0.01f; }
            /// <summary>
            /// Every value gets the same hash, so two values this comparer calls equal always share
            /// a hash; a value-based hash would split 3.333 and 3.334.
            /// </summary>
            public int GetHashCode(float f) { return 0; }
        }

        /// <summary>
        /// The main window with a 400 x 400 paper form and a table of 3 fields and 4 rows: field 1
        /// "a".."d", field 2 1000..4000, field 3 "○" in row 0 only.
        /// </summary>
        private static MainFrame Start()
        {
            MainFrame frame = TestApp.Start();
            // Clearing here means a later CanUndo check sees only the steps taken by the test
            // itself.
            ItiUndoRedoAction.ClearHistory();
            Bitmap form = new Bitmap(400, 400);
            form.SetResolution(96, 96);
            frame.Document.BackgroundImage = form;
            // Fields are numbered from 1 here, which is why the loop fills columns 1 to 3 and
            // leaves column 0 alone.
            frame.Document.m_itiTable.NewTable(3, 4);
            var sheet = frame.Document.m_itiTable.m_sheet;
            for (int r = 0; r < 4; r++)
            {
                // Row 0 gets "a", row 1 "b", and so on up to "d" for row 3.
                sheet.SetValue(r, 1, "abcd".Substring(r, 1));
                // Row 0 holds 1000 and row 3 holds 4000; the thousands-sign test reads row 0's
                // value back as "1,000".
                sheet.SetValue(r, 2, (r + 1) * 1000);
                // Only row 0 has a mark, so a check linked to field 3 is checked on row 0 alone.
                sheet.SetValue(r, 3, r == 0 ? "○" : "");
            }
            frame.UpdateToolStrip();
            return frame;
        }

        private static void Close(MainFrame frame)
        {
            TestApp.Close(frame);
            // Cleared again on the way out so the next test does not inherit this test's undo
            // steps.
            ItiUndoRedoAction.ClearHistory();
        }

        /// <summary>
        /// The region is set before the object joins the list. The typed object is returned so
        /// callers keep its concrete type.
        /// </summary>
        private static T Add<T>(MainFrame frame, T obj, RectangleF region) where T : ItiDrawObject
        {
            obj.Region = region;
            frame.Document.m_listObjects.Add(obj);
            return obj;
        }

        /// <summary>Selects one object as a click on it does, and shows its sheet.</summary>
        private static void Select(MainFrame frame, ItiDrawObject obj)
        {
            // Clearing the old selection first leaves SelctedObjectAll holding only this object,
            // so exactly one sheet is built.
            frame.View.ClearSelectObjectList(frame.Workspace, false);
            frame.View.SelctedObjectAll.Add(obj);
            obj.SetSelection = true;
            frame.ShowProperty();
            frame.UpdateToolStrip();
            Application.DoEvents();
        }

        private static T Sheet<T>(MainFrame frame)
        {
            // Single throws when the window shows no sheet of type T, or more than one, so a
            // missing sheet fails the test here.
            return frame.m_listPortrateProperties.OfType<T>().Single();
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a public or non-public instance field by name. An unknown name makes GetField
            // return null, and the call then throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            // Exceptions thrown inside the handler reach the test wrapped in a
            // TargetInvocationException; DoEvents then lets the handler's queued UI work run.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
            Application.DoEvents();
        }

        private static ItiTableLink AddLink(MainFrame frame)
        {
            ItiTableLink link = Add(frame, new ItiTableLink(frame.Document), new RectangleF(-150, -150, 300, 100));
            // The row count is set before Initialize, so the cells are built for 2 rows. With all
            // 3 fields checked, that makes 6 cells.
            link.m_nNumRows = 2;
            link.Initialize();
            return link;
        }

        [Fact]
        public void TableLinkSheetShowsTheCheckedFieldsAndSetsAColumnsTextAndNumbers()
        {
            MainFrame frame = Start();
            try
            {
                ItiTableLink link = AddLink(frame);
                Select(frame, link);
                ItiPrpTableLink sheet = Sheet<ItiPrpTableLink>(frame);
                CheckedListBox fields = Field<CheckedListBox>(sheet, "checkedListTableField");
                // A new link starts with every field of the table checked.
                Assert.Equal(3, fields.CheckedItems.Count);

                fields.SetItemChecked(2, false);
                Application.DoEvents();
                // Unchecking list entry 2 (field 3) leaves fields 1 and 2, in that order.
                Assert.Equal(new[] { 1, 2 }, link.m_listSelectOrder);
                // The cells go row by row: 2 rows times 2 fields gives 4 cells, with row 0 at
                // indices 0 and 1.
                Assert.Equal(4, link.m_listLinkRect.Count);

                // The second column (combo entry 2) right-aligned, with a thousands sign.
                Field<ComboBox>(sheet, "comboColumn").SelectedIndex = 2;
                // Choosing a column in comboColumn moves comboColTable3 to the same entry.
                Assert.Equal(2, Field<ComboBox>(sheet, "comboColTable3").SelectedIndex);
                Call(sheet, "rd_align_Click", Field<RadioButton>(sheet, "rd_h_right"), EventArgs.Empty);
                Field<CheckBox>(sheet, "checkUseThousandSign").Checked = true;
                // Only the second field's cells turn right-aligned. In row-major order they sit at
                // indices 1 and 3.
                Assert.Equal(new[] { false, true, false, true }, link.m_listLinkRect.Select(r => r.AlignTextHorizon == ItiTextAlignment.right));
                // Cell 1 is row 0 of field 2: its value 1000 is shown with the thousands sign.
                Assert.Equal("1,000", link.m_listLinkRect[1].Text);
                // Cell 2 is row 1 of field 1, whose text is unchanged.
                Assert.Equal("b", link.m_listLinkRect[2].Text);
                // The test log staying empty shows that none of these steps logged an error.
                Assert.Equal("", TestApp.Log());
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TableLinkFieldsWithOneNameAreToldApartByNumber()
        {
            MainFrame frame = Start();
            try
            {
                var sheet = frame.Document.m_itiTable.m_sheet;
                sheet.Columns.Get(1).Label = "名前";
                // Two fields with one label, to see how the list tells them apart.
                sheet.Columns.Get(2).Label = "名前";
                ItiTableLink link = AddLink(frame);
                Select(frame, link);
                CheckedListBox fields = Field<CheckedListBox>(Sheet<ItiPrpTableLink>(frame), "checkedListTableField");
                // The second copy of the label gets "(1)" appended, and the third field keeps its
                // own label.
                Assert.Equal(new object[] { "名前", "名前(1)", "D" }, fields.Items.Cast<object>());

                // The fields are found by name: hiding the first keeps the second's id.
                fields.SetItemChecked(0, false);
                Application.DoEvents();
                // Fields 2 and 3 remain, so the ids follow the fields and not their list
                // positions.
                Assert.Equal(new[] { 2, 3 }, link.m_listSelectOrder);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TableLinkWholeTablePageShowsAStyleAllColumnsShare()
        {
            MainFrame frame = Start();
            try
            {
                ItiTableLink link = AddLink(frame);
                Select(frame, link);
                ItiPrpTableLink sheet = Sheet<ItiPrpTableLink>(frame);
                CheckBox italic = Field<CheckBox>(sheet, "checkBoxFontItalic");
                // Only the first cell is italic, so the cells disagree.
                link.m_listLinkRect[0].SetFontStyle(FontStyle.Italic, true);
                // Entry 0 of the column list is the whole table, so the italic box sums up every
                // cell.
                Call(sheet, "LoadTableLinkColumnInfo", 0);
                Assert.Equal(CheckState.Indeterminate, italic.CheckState);

                foreach (ItiRect r in link.m_listLinkRect)
                    r.SetFontStyle(FontStyle.Italic, true);
                Call(sheet, "LoadTableLinkColumnInfo", 0);
                Assert.Equal(CheckState.Checked, italic.CheckState);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TableLinkHidingAFieldReloadsTheColumnTheComboShows()
        {
            MainFrame frame = Start();
            try
            {
                ItiTableLink link = AddLink(frame);
                // Only the second field is bold: with the first hidden, the whole table is mixed.
                link.m_listLinkRect[1].SetFontStyle(FontStyle.Bold, true);
                // Called after the style change and before the sheet is first built.
                link.EqualSecondsToFirstCell();
                Select(frame, link);
                ItiPrpTableLink sheet = Sheet<ItiPrpTableLink>(frame);
                CheckedListBox fields = Field<CheckedListBox>(sheet, "checkedListTableField");
                // The hidden field is also the selected one, so the sheet must move its column
                // combo off it.
                fields.SelectedIndex = 0;
                fields.SetItemChecked(0, false);
                Application.DoEvents();
                // The combo falls back to entry 0, the whole table, and its style boxes are
                // reloaded from the cells left.
                Assert.Equal(0, Field<ComboBox>(sheet, "comboColumn").SelectedIndex);
                Assert.Equal(CheckState.Indeterminate, Field<CheckBox>(sheet, "checkBoxFontBold").CheckState);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TableLinkFontSizeBoxTakesTheColumnsSizeBackAfterABadEntry()
        {
            MainFrame frame = Start();
            try
            {
                ItiTableLink link = AddLink(frame);
                Select(frame, link);
                ItiPrpTableLink sheet = Sheet<ItiPrpTableLink>(frame);
                // Column 1 is chosen so that the size box shows that column's font size.
                Field<ComboBox>(sheet, "comboColumn").SelectedIndex = 1;
                ComboBox size = Field<ComboBox>(sheet, "comboBoxFontSize");
                size.Text = "abc";
                // With a step of 0, the unreadable text "abc" is replaced by the column's current
                // size.
                Call(sheet, "setComboBoxFontSize", 0f, false);
                Assert.Equal("10.5", size.Text);
                // A step of 1 takes the first cell from 10.5 to 12.
                Call(sheet, "setComboBoxFontSize", 1f, false);
                Assert.Equal(12f, link.m_listLinkRect[0].fontSize);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TableLinkCellSizeBoxesFitTheFrameToTheCells()
        {
            MainFrame frame = Start();
            try
            {
                ItiTableLink link = AddLink(frame);
                Select(frame, link);
                ItiPrpTableLink sheet = Sheet<ItiPrpTableLink>(frame);
                Field<ComboBox>(sheet, "comboColumn").SelectedIndex = 0;
                // Entry 0 sizes every cell at once: 30 high and 50 wide.
                Field<NumericUpDown>(sheet, "numericHeight").Value = 30;
                Field<NumericUpDown>(sheet, "numericWidth").Value = 50;
                // The frame keeps its corner and is fitted to the cells: 3 fields times 50 gives
                // 150 wide, and 2 rows times 30 gives 60 high.
                Assert.Equal(new RectangleF(-150, -150, 150, 60), link.Region);
                // The last row ends at -150 + 60 = -90, the bottom of the frame.
                Assert.Equal(-90f, link.m_listLinkRect.Last().Region.Bottom);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void CheckSheetLinksTheCheckToAFieldWithAnUndoStep()
        {
            MainFrame frame = Start();
            try
            {
                ItiCheck check = Add(frame, new ItiCheck(frame.Document), new RectangleF(0, 0, 20, 20));
                Select(frame, check);
                ItiPrpCheck sheet = Sheet<ItiPrpCheck>(frame);
                // The field combo is used only once the check is linked to the table.
                Field<CheckBox>(sheet, "checkBoxLinkTable").Checked = true;
                Field<ComboBox>(sheet, "comboBoxField").SelectedIndex = 2;
                // Combo entry 2 stands for field 3, so the stored index is the entry plus 1. The
                // row defaults to 0.
                Assert.Equal(3, check.TableFieldIndex);
                Assert.Equal(0, check.TableRowIndex);
                // Row 0 of field 3 holds the mark, so the check reads as checked.
                Assert.True(check.IsChecked);
                Field<ComboBox>(sheet, "comboBoxField").SelectedIndex = 0;
                // Field 1 holds "a" on row 0, which does not count as checked.
                Assert.False(check.IsChecked);
                Assert.False(Field<CheckBox>(sheet, "chkChecked").Checked);
                // While linked, the checked state comes from the table, so its box is cleared and
                // disabled.
                Assert.False(Field<CheckBox>(sheet, "chkChecked").Enabled);
                Assert.True(ItiUndoRedoAction.CanUndo());

                Field<CheckBox>(sheet, "chk_print").Checked = false;
                Assert.False(check.IsPrinted);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void ImageSheetReadsAnotherFileAndTurnsThePicture()
        {
            MainFrame frame = Start();
            // The file is written under the application's work path and deleted in finally.
            string strFile = Path.Combine(ItiApp.WorkPath, "sheet_image.png");
            try
            {
                using (Bitmap bmp = new Bitmap(30, 10))
                {
                    bmp.SetResolution(96, 96);
                    // The picture is 30 wide and 10 high, so a turn shows up as the two sizes
                    // swapping.
                    bmp.Save(strFile);
                }
                ItiImage image = Add(frame, new ItiImage(frame.Document), new RectangleF(0, 0, 60, 20));
                Select(frame, image);
                ItiPrpImage sheet = Sheet<ItiPrpImage>(frame);
                sheet.LoadImageFile(strFile);
                // Loading records the file name on the object as well as the picture.
                Assert.Equal(strFile, image.m_strFileName);
                Assert.Equal(new Size(30, 10), image.Image.Size);

                Call(sheet, "btnRotate_Click", Field<Button>(sheet, "btnRotateCW"), EventArgs.Empty);
                // A clockwise turn swaps the picture's sides.
                Assert.Equal(new Size(10, 30), image.Image.Size);
                // The object's own 60 x 20 box swaps as well, to 20 x 60.
                Assert.Equal(new SizeF(20, 60), image.Size);
                Assert.True(ItiUndoRedoAction.CanUndo());
            }
            finally
            {
                Close(frame);
                File.Delete(strFile);
            }
        }

        [Fact]
        public void ShapeSheetChangesTheKindFillPatternAndLineEnds()
        {
            MainFrame frame = Start();
            // The sheet writes the chosen kind, pattern and line end into the registry. The old
            // values are saved here and put back in finally.
            ItiRegistry reg = ItiRegistry.AutoValue;
            int nType = reg.ItiShapeNType, nPattern = reg.ItiShapeNFillPattern, nEnd = reg.ItiShapeLineStyleEnd;
            try
            {
                ItiShape shape = Add(frame, new ItiShape(frame.Document), new RectangleF(0, 0, 40, 40));
                Select(frame, shape);
                ItiPrpShape sheet = Sheet<ItiPrpShape>(frame);
                sheet.tool_shape_star.PerformClick();
                Application.DoEvents();
                Assert.Equal(ItiKindShape.star, shape.m_shape);
                // The star also becomes the kind the view creates next.
                Assert.Equal(ItiKindShape.star, frame.View.CreatingShape);
                Assert.True(sheet.tool_shape_star.Checked);

                Field<ComboBox>(sheet, "comboFillPattern").SelectedIndex = 3;
                Assert.Equal(3, shape.m_nFillPattern);
                // The line-end box is disabled for a star and used once the kind is a line.
                Assert.False(Field<ComboBox>(sheet, "comboLineEnd").Enabled);

                sheet.tool_shape_line.PerformClick();
                Application.DoEvents();
                Field<ComboBox>(sheet, "comboLineEnd").SelectedIndex = 1;
                Assert.Equal(1, shape.m_nLineStyleEnd);
                // The line end chosen on the sheet also lands in the registry.
                Assert.Equal(1, reg.ItiShapeLineStyleEnd);
            }
            finally
            {
                reg.ItiShapeNType = nType;
                reg.ItiShapeNFillPattern = nPattern;
                reg.ItiShapeLineStyleEnd = nEnd;
                Close(frame);
            }
        }

        [Fact]
        public void LabelTableSheetLaysTheCellsOutFromTheFirstOne()
        {
            MainFrame frame = Start();
            try
            {
                ItiLabelTable label = new ItiLabelTable(frame.Document);
                label.Region = new RectangleF(0, 0, 300, 100);
                // The table is built by hand with one template cell linked to field 1.
                label.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                ItiRect rect = new ItiRect(frame.Document);
                rect.Region = new RectangleF(10, 10, 50, 20);
                rect.TableFieldIndex = 1;
                label.m_listRects.Add(rect);
                frame.Document.m_listObjects.Add(label);
                // Row 0 is the first table row the cells show.
                label.BeginRow = 0;
                Select(frame, label);
                ItiPrpLabelTable sheet = Sheet<ItiPrpLabelTable>(frame);
                // Three columns and two rows give the six cells counted below.
                Field<NumericUpDown>(sheet, "numColumns").Value = 3;
                Field<NumericUpDown>(sheet, "numRows").Value = 2;
                Assert.Equal(6, label.m_listRects.Count);
                // Cells of 100 x 50: the first cell's text scaled by 1/3 across and 1/2 down.
                RectangleF rt = label.m_listRects[5].Region;
                // Cell 5 is row 1, column 2. Its x is 200 + 10 / 3, its y is 50 + 10 / 2 = 55, and
                // its size is 50 / 3 by 20 / 2.
                Assert.Equal(new float[] { 200 + 10 / 3f, 55, 50 / 3f, 10 }, new float[] { rt.X, rt.Y, rt.Width, rt.Height }, new FloatClose());
                // Rows 0 to 3 of field 1 fill the first four cells. The table has only 4 rows, so
                // the last two cells stay empty.
                Assert.Equal(new[] { "a", "b", "c", "d", "", "" }, label.m_listRects.Select(r => r.Text));

                // A 30 margin makes each cell (300 - 2 * 30) / 3 = 80 wide, with the cells 110
                // apart.
                Field<NumericUpDown>(sheet, "numHMargin").Value = 30;
                Assert.Equal(30f, label.m_hMargin);
                // Cell 2 starts at 2 * 110 = 220. The template's offset of 10 is scaled by 80 /
                // 300, giving 8 / 3.
                Assert.Equal(220 + 8 / 3f, label.m_listRects[2].Region.X, 3);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void ObjectListSelectsOnThePageAndFollowsThePage()
        {
            MainFrame frame = Start();
            ItiRegistry reg = ItiRegistry.AutoValue;
            // The count is changed below and restored in finally.
            int nShowed = reg.ObjectListDialogShowed;
            try
            {
                ItiShape shape = Add(frame, new ItiShape(frame.Document), new RectangleF(0, 0, 40, 40));
                shape.Name = "図形1";
                ItiCheck check = Add(frame, new ItiCheck(frame.Document), new RectangleF(50, 0, 20, 20));
                check.Name = "チェック1";
                reg.ObjectListDialogShowed = 2;
                Call(frame, "menuObjectManager_Click", null, EventArgs.Empty);
                // The first menu click shows the object list in its collapsible panel.
                Assert.True(frame.m_prpObjListCollapsePanel.Visible);
                ListBox list = frame.form_view_objects.listObjects;
                // The list's parent is the first control in the panel's content area.
                Assert.Same(list.Parent, frame.m_prpObjListCollapsePanel.panelContent.Controls[0]);
                // The list holds the objects' names in document order.
                Assert.Equal(new object[] { "図形1", "チェック1" }, list.Items.Cast<object>());

                list.SetSelected(1, true);
                // Choosing an entry in the list selects that object on the page and nothing else.
                Assert.Equal(new ItiDrawObject[] { check }, frame.View.SelctedObjectAll);
                Select(frame, shape);
                // Selecting on the page moves the list's selection to match.
                Assert.Equal(new[] { 0 }, list.SelectedIndices.Cast<int>());

                Call(frame, "menuObjectManager_Click", null, EventArgs.Empty);
                // A second click on the same menu item hides the panel and unchecks the item.
                Assert.False(frame.m_prpObjListCollapsePanel.Visible);
                Assert.False(Field<ToolStripMenuItem>(frame, "menuObjectManager").Checked);
            }
            finally
            {
                reg.ObjectListDialogShowed = nShowed;
                Close(frame);
            }
        }

        [Fact]
        public void RotationWindowTurnsTheSelectedShape()
        {
            MainFrame frame = Start();
            try
            {
                ItiShape shape = Add(frame, new ItiShape(frame.Document), new RectangleF(0, 0, 40, 40));
                Select(frame, shape);
                ItiFixSubTab window = frame.form_view_fixsub;
                window.num_curl.Value = 30;
                // Setting the angle box turns the shape straight away.
                Assert.Equal(30f, shape.Curl);
                window.btn_rotate_CW.PerformClick();
                // One clockwise step adds 90: 30 becomes 120.
                Assert.Equal(120f, shape.Curl);
                Call(window, "btn_rotate_W_Click", null, EventArgs.Empty);
                Call(window, "btn_rotate_W_Click", null, EventArgs.Empty);
                // Two 90-degree steps back give 120 - 180 = -60, which is kept as 300.
                Assert.Equal(300f, shape.Curl);

                shape.SetLockRegion = true;
                frame.UpdateToolStrip();
                // A locked shape cannot be turned, so the angle box is disabled once the tool
                // strip is refreshed.
                Assert.False(window.num_curl.Enabled);
            }
            finally
            {
                Close(frame);
            }
        }

        [Fact]
        public void TextDataListEditsATextAndClosesFromTheMenu()
        {
            MainFrame frame = Start();
            try
            {
                ItiRect rect = Add(frame, new ItiRect(frame.Document), new RectangleF(0, 0, 100, 20));
                rect.Name = "文字1";
                rect.Text = "abc";
                Call(frame, "menuRectObjectManager_Click", null, EventArgs.Empty);
                DlgViewRectObject dlg = frame.form_view_text_object;
                Assert.True(dlg.Visible);
                Assert.True(Field<ToolStripMenuItem>(frame, "menuRectObjectManager").Checked);
                // Column 1 of the grid shows each text object's text.
                Assert.Equal("abc", dlg.gridRects.Rows[0].Cells[1].Value);

                dlg.gridRects.Rows[0].Cells[1].Value = "xyz";
                // The end-of-edit handler writes the new cell value back into the object's text.
                Call(dlg, "gridRects_CellEndEdit", null, new DataGridViewCellEventArgs(1, 0));
                Assert.Equal("xyz", rect.Text);

                rect.Text = "page";
                frame.UpdateToolStrip();
                // Refreshing the tool strip brings the grid up to date with the page.
                Assert.Equal("page", dlg.gridRects.Rows[0].Cells[1].Value);

                Call(frame, "menuRectObjectManager_Click", null, EventArgs.Empty);
                // Closing from the menu also drops the window's reference to the dialog.
                Assert.Null(frame.form_view_text_object);
                Assert.False(Field<ToolStripMenuItem>(frame, "menuRectObjectManager").Checked);
            }
            finally
            {
                Close(frame);
            }
        }
    }
}
