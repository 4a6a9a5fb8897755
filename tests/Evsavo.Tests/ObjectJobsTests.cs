/*
 * Drives the page's object jobs end to end. Each test opens a Page, which starts the program,
 * snapshots the registry settings and sets a blank or given 96 dpi background. The test then
 * passes document points through Page.At into the view's mouse handlers, clicks menu fields found
 * by reflection and calls private frame methods by name. Dispose hides the editor, clears the
 * static undo history, restores the settings and closes the frame, so tests do not leak state into
 * each other. The Rules region calls resize methods on bare objects with no window at all.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet.ItiRectSet;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// The objects on the page: drawing, creating each kind, selecting, moving, resizing, turning
    /// and editing text in place, driven through MainFrame's menus and the view's mouse handlers
    /// as the picture box passes the mouse to them.
    /// </summary>
    public class ObjectJobsTests
    {
        #region Page

        /// <summary>The started program with an 800 x 600, 96 dpi background on its page.</summary>
        private class Page : IDisposable
        {
            /// <summary>
            /// The running main window; every other member reaches the view, the document and the
            /// menus through it.
            /// </summary>
            public MainFrame Frame;
            /// <summary>
            /// Values of the Settings properties in the order Settings yields them; Dispose writes
            /// them back by position, so both enumerations must give the same order.
            /// </summary>
            private List<object> m_listSaved = new List<object>();

            public ItiObjectView View { get { return Frame.View; } }
            public ItiDocument Doc { get { return Frame.Document; } }

            /// <summary>
            /// A null background stands for a white 800 x 600 bitmap; a given one is used as it is,
            /// apart from its resolution.
            /// </summary>
            public Page(Bitmap background = null)
            {
                Frame = TestApp.Start();
                // The snapshot is taken before anything else touches the registry, so whatever a
                // test changes is undone in Dispose.
                foreach (PropertyInfo p in Settings)
                    m_listSaved.Add(p.GetValue(ItiRegistry.AutoValue));
                if (background == null)
                {
                    background = new Bitmap(800, 600);
                    using (Graphics g = Graphics.FromImage(background))
                        g.Clear(Color.White);
                }
                // Every background is forced to 96 dpi, so a test's own bitmap is treated like the
                // default one.
                background.SetResolution(96f, 96f);
                // SetBackgroundImage is reached through reflection because it need not be public;
                // DoEvents then lets the frame handle the messages it queued before a test sends
                // input.
                Call("SetBackgroundImage", background);
                Application.DoEvents();
            }

            private static IEnumerable<PropertyInfo> Settings
            {
                // Only writable properties that take no index are included, because only those can
                // be read and set back with a single GetValue and SetValue on AutoValue.
                get { return Array.FindAll(typeof(ItiRegistry).GetProperties(), p => p.CanWrite && p.GetIndexParameters().Length == 0); }
            }

            public object Call(string strMethod, params object[] args)
            {
                // The method is looked up by name alone, so a missing name gives a
                // NullReferenceException and an overloaded one an AmbiguousMatchException; the
                // caller's arguments must match the parameters exactly.
                return typeof(MainFrame).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Frame, args);
            }

            /// <summary>Clicks a menu or tool item of the main window.</summary>
            public void Menu(string strItem)
            {
                // The item is read from the frame's field of that name, so strItem must be the
                // field name and not the menu text.
                ToolStripItem item = (ToolStripItem)typeof(MainFrame).GetField(strItem, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Frame);
                // Passing the name as the message means a test stops at the item that was not
                // enabled, rather than clicking it and going on.
                Assert.True(item.Enabled, strItem);
                item.PerformClick();
                Application.DoEvents();
            }

            /// <summary>The picture-box pixel of a document point.</summary>
            public Point At(float x, float y)
            {
                Point pt = Frame.WorkspaceLocation;
                float zoom = Doc.m_fZoom;
                // The document point is shifted by half the background size (integer halves of
                // Width and Height), scaled by the zoom and offset by the workspace origin.
                // Example at zoom 1 with an 800 x 600 background and origin (0, 0): the point
                // (350, 125) becomes pixel (750, 425).
                return new Point((int)Math.Round((x + Doc.BackgroundImage.Width / 2) * zoom + pt.X), (int)Math.Round((y + Doc.BackgroundImage.Height / 2) * zoom + pt.Y));
            }

            public MouseEventArgs Args(float x, float y, int clicks = 1)
            {
                Point p = At(x, y);
                // Always the left button; clicks is 2 only for the second press of a double click.
                return new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, 0);
            }

            /// <summary>
            /// The three handlers are called directly with Workspace as sender, as the picture box
            /// would call them, so no real mouse messages are involved; Move passes true as its
            /// last argument on every step.
            /// </summary>
            public void Down(float x, float y) { View.On_LButtonDown(Frame.Workspace, Args(x, y)); }
            public void Move(float x, float y) { View.On_MouseMoving(Frame.Workspace, Args(x, y), true); }
            public void Up(float x, float y) { View.On_LButtonUp(Frame.Workspace, Args(x, y)); }

            /// <summary>A press, moves on the way and a release.</summary>
            public void Drag(float x1, float y1, float x2, float y2)
            {
                Down(x1, y1);
                // Four steps at a quarter, half, three quarters and the full way. For a drag from
                // (300, 100) to (480, 160) the moves are (345, 115), (390, 130), (435, 145) and
                // (480, 160), so the last move already stands on the release point.
                for (int i = 1; i <= 4; i++)
                    Move(x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4);
                Up(x2, y2);
            }

            public void Click(float x, float y)
            {
                Down(x, y);
                Up(x, y);
            }

            /// <summary>Two clicks as the picture box passes them: the second press, the double click, the release.</summary>
            public void DoubleClick(float x, float y)
            {
                // The first Click gives press and release with a count of 1. The second press, the
                // double-click handler and the release all carry a count of 2, in the order
                // Windows Forms raises them for a double click.
                Click(x, y);
                View.On_LButtonDown(Frame.Workspace, Args(x, y, 2));
                View.On_MouseDblClick(Frame.Workspace, Args(x, y, 2));
                View.On_LButtonUp(Frame.Workspace, Args(x, y, 2));
            }

            public T Last<T>() where T : ItiDrawObject
            {
                // Returns the object added last, which after a move or resize may be a replaced
                // object rather than the one a test holds; an empty list throws
                // ArgumentOutOfRangeException and a wrong T an InvalidCastException.
                return (T)Doc.m_listObjects[Doc.m_listObjects.Count - 1];
            }

            public void Dispose()
            {
                // The editor is hidden and the static undo history cleared before closing, so an
                // open edit or leftover undo steps never reach the next test.
                Frame.TextEditor.State = EDITOR_STATE.HIDE;
                ItiUndoRedoAction.ClearHistory();
                int i = 0;
                foreach (PropertyInfo p in Settings)
                    p.SetValue(ItiRegistry.AutoValue, m_listSaved[i++]);
                TestApp.Close(Frame);
            }
        }

        /// <summary>
        /// Puts a filled shape straight into the object list, skipping the view's create path and
        /// the undo history. A negative width or height is kept as given, which the hit tests below
        /// use for a shape drawn backwards.
        /// </summary>
        private static ItiShape NewShape(ItiDocument doc, ItiKindShape kind, float x, float y, float w, float h)
        {
            ItiShape shape = new ItiShape(doc);
            shape.m_shape = kind;
            shape.m_bFilled = true;
            shape.Region = new RectangleF(x, y, w, h);
            doc.m_listObjects.Add(shape);
            return shape;
        }

        /// <summary>Where the in-place editor goes over a text object.</summary>
        private static Rectangle EditorBounds(Page page, ItiRect rect)
        {
            Control ws = page.Frame.Workspace;
            // Maps the object's on-screen rectangle from workspace client coordinates to the
            // screen and then into the editor parent's client coordinates, the frame in which the
            // editor's Bounds are measured.
            return page.Frame.TextEditor.Parent.RectangleToClient(ws.RectangleToScreen(rect.GetScreenRectangle()));
        }

        /// <summary>Answers the rows-and-columns dialog when it shows (columns typed, when given).</summary>
        private static Timer AnswerRowColumnDialog(int nRows, int nColumns, string strTypedColumns = null)
        {
            // A Windows Forms timer ticks on the UI thread through the modal dialog's own message
            // loop, so it can find and answer the dialog while the drag that opened it is still
            // blocked inside Up.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    ItiDlgRectSetRowColumn dlg = f as ItiDlgRectSetRowColumn;
                    if (dlg == null)
                        continue;
                    // Stopping first keeps a later tick from answering a second time; if the
                    // dialog never opens, the caller's using disposes the timer and it stops
                    // polling.
                    timer.Stop();
                    dlg.numRow.Value = nRows;
                    dlg.numCol.Value = nColumns;
                    // Typed text is set after Value, so it is what the dialog reads on OK; this is
                    // how a count above the range gets in.
                    if (strTypedColumns != null)
                        dlg.numCol.Text = strTypedColumns;
                    // Setting DialogResult on a modal form closes it and returns OK to the code
                    // that showed it.
                    dlg.DialogResult = DialogResult.OK;
                    return;
                }
            };
            timer.Start();
            return timer;
        }

        #endregion

        #region Jobs

        [Fact]
        public void ThePageDrawsEachObjectAndTheSelectionHandles()
        {
            using (Page page = new Page())
            {
                // A red filled rectangle from x 300 to 400 and y 100 to 150; the click at its
                // centre selects it, so the handles are drawn too.
                ItiShape shape = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 100, 50);
                shape.m_bFilled = true;
                shape.m_colorBrush = Color.Red;
                page.Click(350, 125);

                Bitmap bmp = new Bitmap(page.Frame.Workspace.Width, page.Frame.Workspace.Height);
                // Renders the workspace the way it paints, so the test reads the pixels that were
                // actually drawn rather than any object state.
                page.Frame.Workspace.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                Point centre = page.At(350, 125), handle = page.At(300, 100);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(centre.X, centre.Y).ToArgb());
                // Two pixels up and left of the top-left corner falls on the top-left selection
                // handle, which is expected in the colour (0, 96, 192).
                Assert.Equal(Color.FromArgb(0, 96, 192).ToArgb(), bmp.GetPixel(handle.X - 2, handle.Y - 2).ToArgb());
            }
        }

        [Fact]
        public void TheObjectMenuChoosesWhatADragCreates()
        {
            using (Page page = new Page())
            {
                // Each tool item should set the view's create option; the text tool also changes
                // the workspace cursor to a cross.
                page.Menu("menuObjectNewText");
                Assert.Equal(ItiEnumCreateOption.createText, page.View.m_itiCreateOption);
                Assert.Equal(Cursors.Cross, page.Frame.Workspace.Cursor);
                page.Menu("menuObjectShapeStar");
                Assert.Equal(ItiEnumCreateOption.createShap, page.View.m_itiCreateOption);
                Assert.Equal(ItiKindShape.star, page.View.CreatingShape);
                page.Menu("menuObjectNewRecogRegion");
                Assert.Equal(ItiEnumCreateOption.createRecogRegion, page.View.m_itiCreateOption);
                page.Menu("menuObjectSelectObject");
                Assert.Equal(ItiEnumCreateOption.select, page.View.m_itiCreateOption);
                // The field-info item is expected to turn on the field display of the document.
                page.Menu("menuObjectFieldInfo");
                Assert.True(page.Doc.m_bShowField);
            }
        }

        [Fact]
        public void ADragCreatesATextObjectWithTheEditorOverIt()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewText");
                // A drag of 180 x 60 units from (300, 100) gives a text object of exactly that
                // region, with the in-place editor over it at the place EditorBounds computes.
                page.Drag(300, 100, 480, 160);
                ItiRect rect = Assert.IsType<ItiRect>(Assert.Single(page.Doc.m_listObjects));
                Assert.Equal(new RectangleF(300, 100, 180, 60), rect.Region);
                Assert.Equal(EDITOR_STATE.EDITING, page.Frame.TextEditor.State);
                Assert.Equal(EditorBounds(page, rect), page.Frame.TextEditor.Bounds);

                // A press commits the typing; a drag under 9 units makes nothing and ends the tool.
                page.Frame.TextEditor.Text = "Hello";
                // Only 4 units wide, so no object is made; the press itself commits "Hello" into
                // the text under the editor.
                page.Drag(300, 300, 304, 330);
                Assert.Equal("Hello", rect.Text);
                Assert.Single(page.Doc.m_listObjects);
                Assert.Equal(ItiEnumCreateOption.select, page.View.m_itiCreateOption);

                // A double click with the tool makes one of the last size; in select mode none.
                page.Frame.TextEditor.State = EDITOR_STATE.HIDE;
                page.Menu("menuObjectNewText");
                // A double click with no drag gives the 180 x 60 of the last text, placed at the
                // click point (300, 300).
                page.DoubleClick(300, 300);
                Assert.Equal(new RectangleF(300, 300, 180, 60), page.Last<ItiRect>().Region);
                page.Frame.TextEditor.State = EDITOR_STATE.HIDE;
                page.Menu("menuObjectSelectObject");
                // In select mode a double click on empty space makes nothing, so the count stays
                // at the two texts.
                page.DoubleClick(300, 450);
                Assert.Equal(2, page.Doc.m_listObjects.Count);
            }
        }

        [Fact]
        public void EachShapeKindIsCreatedByADrag()
        {
            using (Page page = new Page())
            {
                string[] items = { "menuObjectShapeNewLine", "menuObjectShapeRect", "menuObjectShapeRound", "menuObjectShapeRoundRect",
                    "menuObjectShapeStar", "menuObjectShapeDiamond", "menuObjectShapeHeart", "menuObjectShapeCheck1", "menuObjectShapeCheck2" };
                ItiKindShape[] kinds = { ItiKindShape.line, ItiKindShape.rectangle, ItiKindShape.ellipse, ItiKindShape.roundedrectangle,
                    ItiKindShape.star, ItiKindShape.diamond, ItiKindShape.heart, ItiKindShape.check1, ItiKindShape.check2 };
                for (int i = 0; i < items.Length; i++)
                {
                    page.Menu(items[i]);
                    // Each shape is dragged 60 x 40 units in its own row, 45 units below the one
                    // before, so no drag starts on an earlier shape.
                    page.Drag(300, 80 + i * 45, 360, 120 + i * 45);
                    Assert.Equal(kinds[i], page.Last<ItiShape>().m_shape);
                }
                Assert.Equal(9, page.Doc.m_listObjects.Count);
                // Pins the numeric value of line at 1, so a change to the enum's order breaks this
                // test.
                Assert.Equal(1, (int)ItiKindShape.line);

                // A line keeps the way it was drawn, and a thin one is kept.
                page.Menu("menuObjectShapeNewLine");
                // Dragged right to left and only 4 units high, the line keeps x 500 with width
                // -100 rather than being normalized or dropped as too small.
                page.Drag(500, 300, 400, 304);
                Assert.Equal(new RectangleF(500, 300, -100, 4), page.Last<ItiShape>().Region);
            }
        }

        [Fact]
        public void AClickOnASelectedCheckTogglesIt()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewCheck");
                // A 40 x 40 check; the select tool is chosen after it so that the clicks below act
                // on it rather than creating another check.
                page.Drag(300, 100, 340, 140);
                ItiCheck check = Assert.IsType<ItiCheck>(Assert.Single(page.Doc.m_listObjects));
                page.Menu("menuObjectSelectObject");
                // The first click only selects the check, the second toggles it. With NoLinkData
                // set, the test expects a further click to leave it checked.
                page.Click(320, 120);
                Assert.False(check.IsChecked);
                page.Click(320, 120);
                Assert.True(check.IsChecked);
                check.NoLinkData = true;
                page.Click(320, 120);
                Assert.True(check.IsChecked);
            }
        }

        [Fact]
        public void AnImageIsPlacedAtItsSizeAndTurnedByQuarterTurns()
        {
            using (Page page = new Page())
            {
                // A 120 x 80 picture at 96 dpi, the same resolution as the page, is written to the
                // temp folder and deleted once it has been placed.
                string file = Path.Combine(Path.GetTempPath(), "i6_pic.png");
                using (Bitmap pic = new Bitmap(120, 80))
                {
                    pic.SetResolution(96f, 96f);
                    pic.Save(file);
                }
                page.Frame.StartImageCreation(file);
                // A single click places the picture with its top-left corner at the click point
                // and its pixel size, then returns to the select tool.
                page.Click(300, 100);
                File.Delete(file);
                ItiImage image = Assert.IsType<ItiImage>(Assert.Single(page.Doc.m_listObjects));
                Assert.Equal(new RectangleF(300, 100, 120, 80), image.Region);
                Assert.Equal(ItiEnumCreateOption.select, page.View.m_itiCreateOption);

                page.Menu("menuObjectRotateCW90");
                // A quarter turn swaps the size and the bitmap itself, so its width goes from 120
                // to 80. A flip keeps the size, and a quarter turn back restores width 120.
                Assert.Equal(new SizeF(80, 120), image.Size);
                Assert.Equal(80, image.Image.Width);
                page.Menu("menuObjectRotateImageFlip");
                Assert.Equal(new SizeF(80, 120), image.Size);
                page.Menu("menuObjectRotateImageCCW90");
                Assert.Equal(120, image.Image.Width);
            }
        }

        [Fact]
        public void ATextMatrixTakesRowsAndColumnsAndBecomesTextObjects()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewMatrix");
                using (AnswerRowColumnDialog(3, 2))
                    page.Drag(300, 100, 500, 250);
                ItiRectSet set = Assert.IsType<ItiRectSet>(Assert.Single(page.Doc.m_listObjects));
                // Both lists hold the running far edges measured from the set's corner: 150 / 3 =
                // 50 per row gives 50, 100, 150, and 200 / 2 = 100 per column gives 100, 200.
                Assert.Equal(new List<float> { 50, 100, 150 }, set.m_listHeight);
                Assert.Equal(new List<float> { 100, 200 }, set.m_listWidth);

                // The inner column line is dragged 20 units left.
                page.Drag(400, 225, 380, 225);
                Assert.Equal(80, set.m_listWidth[0]);

                // Converting the set replaces it with one text per cell, 3 x 2 = 6. The last cell
                // starts at x 300 + 80 = 380 with width 200 - 80 = 120, and at y 100 + 100 = 200
                // with height 50.
                page.View.MakeRectsOfRectSet(set);
                Assert.Equal(6, page.Doc.m_listObjects.Count);
                Assert.All(page.Doc.m_listObjects, o => Assert.IsType<ItiRect>(o));
                Assert.Equal(new RectangleF(300, 100, 80, 50), page.Doc.m_listObjects[0].Region);
                Assert.Equal(new RectangleF(380, 200, 120, 50), page.Doc.m_listObjects[5].Region);
            }
        }

        [Fact]
        public void ACountTypedIntoTheDialogIsTakenOnOKWithinItsRange()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewMatrix");
                using (AnswerRowColumnDialog(1, 1, "200"))
                    page.Drag(300, 100, 500, 250);
                // The test expects the typed 200 to be taken on OK but limited to 100 columns.
                Assert.Equal(100, page.Last<ItiRectSet>().m_nNumColumns);
            }
        }

        [Fact]
        public void ATableLinkShowsEveryColumnOfTheTable()
        {
            using (Page page = new Page())
            {
                // A table of 3 by 5 is made, and the tool strip is refreshed so that the link item
                // is enabled when Menu asserts it.
                page.Doc.m_itiTable.NewTable(3, 5);
                page.Frame.UpdateToolStrip();
                page.Menu("menuObjectNewTableLinker");
                page.Drag(250, 100, 550, 300);
                ItiTableLink link = Assert.IsType<ItiTableLink>(Assert.Single(page.Doc.m_listObjects));
                // The select order lists the three columns 1 to 3, and one link rectangle is made
                // for each of the 3 x 5 = 15 cells; the creating flag is cleared and the select
                // tool restored once the drag ends.
                Assert.Equal(new List<int> { 1, 2, 3 }, link.m_listSelectOrder);
                Assert.Equal(15, link.m_listLinkRect.Count);
                Assert.False(link.m_bIsCreating);
                Assert.Equal(ItiEnumCreateOption.select, page.View.m_itiCreateOption);
            }
        }

        [Fact]
        public void ALabelTableCellIsEditedWithObjectsKeptInsideIt()
        {
            using (Page page = new Page())
            {
                page.Doc.m_itiTable.NewTable(3, 5);
                page.Frame.UpdateToolStrip();
                page.Menu("menuObjectNewLabelTableLnk");
                page.Drag(250, 100, 450, 200);
                ItiLabelTable table = Assert.IsType<ItiLabelTable>(Assert.Single(page.Doc.m_listObjects));
                Assert.Equal(ItiLabelTable.ItiLabelTableState.NORMAL, table.State);
                // The drag makes a label table of a single cell, which is left in the normal
                // state.
                Assert.Equal(1, table.m_nNumRows * table.m_nNumColumns);

                // The first click selects it, the next edits its cell and starts the text tool.
                page.Click(300, 150);
                page.Click(300, 150);
                Assert.Equal(ItiLabelTable.ItiLabelTableState.EDITING, table.State);
                Assert.Equal(ItiEnumCreateOption.createText, page.View.m_itiCreateOption);

                // A text drawn past the cell is kept inside it.
                page.Drag(400, 150, 500, 250);
                ItiRect rect = Assert.Single(table.NewCellRects);
                Assert.True(table.Region.Contains(rect.Region));

                page.Frame.TextEditor.State = EDITOR_STATE.HIDE;
                page.Menu("menuObjectSelectObject");
                // Clicking empty space with the select tool ends the edit, and the one new text
                // ends up in the table's m_listRects.
                page.Click(600, 400);
                Assert.Equal(ItiLabelTable.ItiLabelTableState.NORMAL, table.State);
                Assert.Single(table.m_listRects);

                // Left at another zoom with a gap between the cells, a shape is put in each cell
                // as a text at the same place is.
                ItiLabelTable two = new ItiLabelTable(page.Doc);
                two.Region = new RectangleF(0, 0, 220, 100);
                two.m_nNumColumns = 2;
                two.m_hMargin = 20;
                foreach (float x in new[] { 10f, 130f })
                {
                    two.m_listRects.Add(new ItiRect(page.Doc) { Region = new RectangleF(x, 10, 50, 20) });
                    two.m_listShapes.Add(new ItiShape(page.Doc) { Region = new RectangleF(x, 10, 50, 20) });
                }
                page.Doc.m_listObjects.Add(two);
                // The forced indexes pick the first cell before the editing state is entered, and
                // the zoom changes while editing, so leaving at zoom 2 must not move the objects.
                two.ForcedColIdx = 0;
                two.ForcedRowIdx = 0;
                two.State = ItiLabelTable.ItiLabelTableState.EDITING;
                page.Doc.m_fZoom = 2f;
                two.State = ItiLabelTable.ItiLabelTableState.NORMAL;
                // At x 10 and 130, one object of each kind sits in each of the two columns; both
                // are expected to stay at x 130 after the state change.
                Assert.Equal(130f, two.m_listRects[1].Region.X);
                Assert.Equal(130f, two.m_listShapes[1].Region.X);
            }
        }

        [Fact]
        public void TheTableRuledInTheBackgroundGetsATextObjectPerCell()
        {
            Bitmap form = new Bitmap(800, 600);
            using (Graphics g = Graphics.FromImage(form))
            using (Pen pen = new Pen(Color.Black, 2))
            {
                g.Clear(Color.White);
                // An outer box from (100, 100) to (500, 300), split by one horizontal and one
                // vertical line into 2 x 2 cells, plus a separate box at (600, 400); that gives 4
                // + 1 = 5 cells in all.
                g.DrawRectangle(pen, 100, 100, 400, 200);
                g.DrawLine(pen, 100, 200, 500, 200);
                g.DrawLine(pen, 300, 100, 300, 300);
                g.DrawRectangle(pen, 600, 400, 150, 100);
            }
            using (Page page = new Page(form))
            {
                page.Menu("menuObjectRecognizeTable");
                // Recognition makes one text per cell and leaves all five selected. The first
                // cell's edges may lie up to 4 units inside the ruled lines, which are 2 pixels
                // thick.
                Assert.Equal(5, page.Doc.m_listObjects.Count);
                Assert.Equal(5, page.View.ObjectCount);
                ItiRect first = Assert.IsType<ItiRect>(page.Doc.m_listObjects[0]);
                Assert.InRange(first.Region.Left, 100, 104);
                Assert.InRange(first.Region.Right, 296, 300);

                // With a recognition region, only the table inside it.
                page.View.Undo();
                Assert.Empty(page.Doc.m_listObjects);
                page.Menu("menuObjectNewRecogRegion");
                // A region from (580, 380) to (780, 520) encloses only the small box, so the count
                // becomes the region plus its one cell.
                page.Drag(580, 380, 780, 520);
                Assert.IsType<ItiRecogRegion>(Assert.Single(page.Doc.m_listObjects));
                page.Menu("menuObjectRecognizeTable");
                Assert.Equal(2, page.Doc.m_listObjects.Count);
                Assert.InRange(page.Last<ItiRect>().Region.Left, 600, 604);
            }
        }

        [Fact]
        public void AClickSelectsABoxSelectsWhatItTouchesAndEmptySpaceClears()
        {
            using (Page page = new Page())
            {
                ItiShape a = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                ItiShape b = NewShape(page.Doc, ItiKindShape.ellipse, 400, 100, 50, 50);
                // Both shapes are filled, so a click inside either one hits it.
                a.m_bFilled = b.m_bFilled = true;
                page.Click(325, 125);
                Assert.Same(a, page.View.SelctedObject);
                Assert.Equal(1, page.View.ObjectCount);

                page.Click(500, 400);
                Assert.Equal(0, page.View.ObjectCount);
                // The band reaches only y 120 while the shapes span 100 to 150 and x 300 to 450,
                // so it touches both without holding either; touching is enough to select them.
                page.Drag(280, 80, 420, 120);
                Assert.Equal(2, page.View.ObjectCount);
                Assert.True(a.SetSelection && b.SetSelection);
            }
        }

        [Fact]
        public void ABoxSelectsTheLineAndTheChecksItHoldsOrCrosses()
        {
            using (Page page = new Page())
            {
                string[] items = { "menuObjectShapeNewLine", "menuObjectShapeCheck1", "menuObjectShapeCheck2" };
                for (int i = 0; i < items.Length; i++)
                {
                    page.Menu(items[i]);
                    // A line, then the two check shapes, each 60 x 40 and 60 units apart
                    // vertically, between x 300 and 360.
                    page.Drag(300, 80 + i * 60, 360, 120 + i * 60);
                }
                page.Menu("menuObjectSelectObject");
                page.Drag(280, 60, 380, 270);
                Assert.Equal(3, page.View.ObjectCount);

                page.Click(500, 400);
                // This band covers only the right half of each object, from x 330, and still
                // selects all three.
                page.Drag(330, 60, 380, 300);
                Assert.Equal(3, page.View.ObjectCount);
                page.Click(500, 400);
                // The box lies within the line's bounding box but off the line: between x 340 and
                // 355 the line runs at y of about 107 to 117, while the box covers only 82 to 90,
                // so nothing is selected.
                page.Drag(340, 82, 355, 90);
                Assert.Equal(0, page.View.ObjectCount);
            }
        }

        [Fact]
        public void ADragMovesTheSelectionAsOneUndoStepAndEscapeCancelsIt()
        {
            using (Page page = new Page())
            {
                ItiShape shape = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                page.Click(310, 110);
                // The first click selects the shape; the drag then moves it by (50, 80). The moved
                // shape is read through Last because the list entry may be replaced.
                page.Drag(310, 110, 360, 190);
                ItiShape moved = page.Last<ItiShape>();
                Assert.Equal(new RectangleF(350, 180, 50, 50), moved.Region);
                Assert.Single(page.Doc.m_listObjects);
                Assert.True(page.View.Undo());
                // Undo is expected to return true and restore the old region in one step.
                Assert.Equal(new RectangleF(300, 100, 50, 50), page.Doc.m_listObjects[0].Region);

                // Escape during the drag puts it back.
                ItiDrawObject obj = page.Doc.m_listObjects[0];
                page.Click(310, 110);
                page.Down(310, 110);
                page.Move(360, 200);
                // Escape is sent through the frame's private PreviewKeyDown handler between the
                // move and the release; afterwards the shape is back, its preview flag is clear
                // and no copy is left in the list.
                page.Call("pictureBoxObjectView_PreviewKeyDown", page.Frame.Workspace, new PreviewKeyDownEventArgs(Keys.Escape));
                page.Up(360, 200);
                Assert.Equal(new RectangleF(300, 100, 50, 50), obj.Region);
                Assert.False(obj.SetPreview);
                Assert.Single(page.Doc.m_listObjects);
            }
        }

        [Fact]
        public void AfterUndoABandOrAClickSelectsTheObjectsPutBack()
        {
            using (Page page = new Page())
            {
                NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                NewShape(page.Doc, ItiKindShape.rectangle, 400, 100, 50, 50);
                page.Click(310, 110);
                // The first shape is moved; after the undo, a band over both places should select
                // both restored shapes.
                page.Drag(310, 110, 360, 190);
                page.Menu("menuEditUndo");
                page.Drag(290, 90, 460, 160);
                Assert.Equal(2, page.View.ObjectCount);

                // A moved group put back: a click on a member selects the group.
                page.Menu("toolEditGroup");
                // The two selected shapes are grouped with the tool button, the group is moved 20
                // units, and the move is undone. A click on a member of the restored group is
                // expected to give the same count of 2 as a live group does.
                page.Drag(310, 110, 330, 130);
                page.Menu("menuEditUndo");
                page.Click(310, 110);
                Assert.Equal(2, page.View.ObjectCount);
            }
        }

        [Fact]
        public void AHandleResizesAndTheRotateHandleTurns()
        {
            using (Page page = new Page())
            {
                ItiShape shape = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 100, 50);
                page.Click(310, 110);
                // The bottom-right handle is at (400, 150); dragging it by (50, 50) grows the
                // shape to 150 x 100.
                page.Drag(400, 150, 450, 200);
                shape = page.Last<ItiShape>();
                Assert.Equal(new RectangleF(300, 100, 150, 100), shape.Region);

                // The rotate handle is 20 pixels above the top; dragged to the right of the centre.
                page.Drag(375, 80, 500, 150);
                Assert.Equal(90f, page.Last<ItiShape>().Curl, 1);
            }
        }

        [Fact]
        public void ArrowKeysMoveTheSelectionAndTabSelectsTheNextObject()
        {
            using (Page page = new Page())
            {
                ItiShape a = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                ItiShape b = NewShape(page.Doc, ItiKindShape.rectangle, 400, 100, 50, 50);
                page.Click(310, 110);
                page.Frame.Workspace.Focus();
                // Focus goes to the workspace and its messages are processed first, so the command
                // keys act on the page.
                Application.DoEvents();
                Message msg = new Message();
                MethodInfo cmd = typeof(MainFrame).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
                // A blank Message is enough here, because only the key data is read from the call.
                // Right moves the shape 1 unit and Shift+Down moves it 20, taking (300, 100) to
                // (301, 120).
                cmd.Invoke(page.Frame, new object[] { msg, Keys.Right });
                cmd.Invoke(page.Frame, new object[] { msg, Keys.Down | Keys.Shift });
                Assert.Equal(new PointF(301, 120), page.View.SelctedObject.Region.Location);

                // The parameter types pick the ProcessTabKey overload that takes Keys, since the
                // method name alone may match more than one overload; Tab moves the selection to
                // the next object.
                typeof(MainFrame).GetMethod("ProcessTabKey", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Keys) }, null).Invoke(page.Frame, new object[] { Keys.Tab });
                Assert.Same(b, page.View.SelctedObject);
            }
        }

        [Fact]
        public void ADoubleClickEditsTheTextInPlaceAndLeavingKeepsIt()
        {
            using (Page page = new Page())
            {
                ItiRect rect = new ItiRect(page.Doc);
                rect.Region = new RectangleF(300, 100, 150, 40);
                page.Doc.m_listObjects.Add(rect);
                page.DoubleClick(350, 120);
                Assert.Equal(EDITOR_STATE.EDITING, page.Frame.TextEditor.State);
                Assert.Same(rect, page.Frame.TextEditor.m_itiRect);

                page.Frame.TextEditor.Text = "ABC";
                page.Frame.Document.m_fZoom = 2f;
                // With the zoom at 2, refreshing the text region must move the editor to the
                // scaled place EditorBounds computes. The zoom is set back to 1 before the click
                // so that it lands on empty space.
                page.Frame.UpdateItiRectRegion();
                Assert.Equal(EditorBounds(page, rect), page.Frame.TextEditor.Bounds);
                page.Frame.Document.m_fZoom = 1f;

                page.Click(600, 400);
                Assert.Equal(EDITOR_STATE.HIDE, page.Frame.TextEditor.State);
                Assert.Equal("ABC", rect.Text);
            }
        }

        [Fact]
        public void AGuideIsDraggedAndDeletedOnTheRuler()
        {
            using (Page page = new Page())
            {
                page.Doc.m_listVGuide.Add(200f);
                // Pressing on the guide at x 200 and dragging to 250 moves it and leaves it
                // selected.
                page.Drag(200, 300, 250, 300);
                Assert.Equal(new List<float> { 250f }, page.Doc.m_listVGuide);
                Assert.Equal(new List<float> { 250f }, page.View.m_listSelectedVGuide);

                page.Down(250, 300);
                // A release at client x -5, left of the picture box, is expected to delete the
                // guide held since the press.
                page.View.On_LButtonUp(page.Frame.Workspace, new MouseEventArgs(MouseButtons.Left, 1, -5, page.At(0, 300).Y, 0));
                Assert.Empty(page.Doc.m_listVGuide);
            }
        }

        [Fact]
        public void ATableColumnDroppedOnATextLinksIt()
        {
            using (Page page = new Page())
            {
                page.Doc.m_itiTable.NewTable(3, 5);
                page.Doc.m_itiTable.m_sheet.SetValue(0, 2, "abc");
                ItiRect rect = new ItiRect(page.Doc);
                rect.Region = new RectangleF(300, 100, 150, 40);
                page.Doc.m_listObjects.Add(rect);

                // The spreadsheet column of the right press is set directly. The view reads the
                // drop point from the real cursor, which is moved over the text, and not from the
                // event arguments at (0, 0).
                page.Frame.m_nRDownCol = 2;
                Cursor.Position = page.Frame.Workspace.PointToScreen(page.At(350, 120));
                page.View.On_RButtonUp(page.Frame.SpreadMain, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
                // The text is linked to column 2 and shows the "abc" stored at (0, 2), and the
                // document is marked as modified.
                Assert.Equal(2, rect.TableFieldIndex);
                Assert.Equal("abc", rect.Text);
                Assert.True(page.Frame._iti6document.IsModified);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void EachHandleMovesItsOwnEdgesClockwiseFromTheTopLeft()
        {
            // Handles 1 to 8 go clockwise from the top-left corner. Each expected rectangle is
            // (100, 100, 100, 50) after a move of (10, 10) applied to that handle's own edges, for
            // example top-left: x and y + 10, width and height - 10.
            RectangleF[] expected = {
                new RectangleF(110, 110, 90, 40), new RectangleF(100, 110, 100, 40), new RectangleF(100, 110, 110, 40),
                new RectangleF(100, 100, 110, 50), new RectangleF(100, 100, 110, 60), new RectangleF(100, 100, 100, 60),
                new RectangleF(110, 100, 90, 60), new RectangleF(110, 100, 90, 50) };
            for (int h = 1; h <= 8; h++)
            {
                ItiRectSet obj = new ItiRectSet(null);
                obj.Region = new RectangleF(100, 100, 100, 50);
                // The int is cast straight to ItiEnumResize, so this relies on the handle values 1
                // to 8 in that order; the object has no document.
                obj.Resize((ItiEnumResize)h, new PointF(0, 0), new PointF(10, 10), 2);
                Assert.Equal(expected[h - 1], obj.Region);
            }
        }

        [Fact]
        public void AResizeKeepsTheRatioWhenLockedStaysAboveTheMinimumAndTurnsOver()
        {
            ItiRectSet obj = new ItiRectSet(null);
            obj.Region = new RectangleF(100, 100, 100, 50);
            obj.SetLockRate = true;
            obj.CalcHW(3);
            // With the ratio locked at 2 : 1, a move of (100, 10) doubles the width to 200, and
            // the height follows to 100.
            obj.Resize(ItiEnumResize.resizeRightBottom, new PointF(0, 0), new PointF(100, 10), 2);
            Assert.Equal(new RectangleF(100, 100, 200, 100), obj.Region);

            obj.SetLockRate = false;
            obj.EndResize();
            // Each Resize is measured from the region at the last EndResize: 200 - 199.5 = 0.5 is
            // raised to the 1-unit minimum.
            obj.Resize(ItiEnumResize.resizeRight, new PointF(0, 0), new PointF(-199.5f, 0), 2);
            Assert.Equal(1f, obj.Region.Width);
            // Dragged past the opposite side, an object other than a shape turns over.
            obj.Resize(ItiEnumResize.resizeRight, new PointF(0, 0), new PointF(-250, 0), 2);
            Assert.Equal(new RectangleF(50, 100, 50, 100), obj.Region);

            obj.EndResize();
            // resizeNone moves the whole region by (5, -5). CancelResize then returns it to where
            // the last EndResize left it.
            obj.Resize(ItiEnumResize.resizeNone, new PointF(0, 0), new PointF(5, -5), 2);
            Assert.Equal(new RectangleF(55, 95, 50, 100), obj.Region);
            obj.CancelResize();
            Assert.Equal(new RectangleF(50, 100, 50, 100), obj.Region);
        }

        [Fact]
        public void AHandleOfATurnedObjectWorksInTheObjectsOwnFrame()
        {
            using (Page page = new Page())
            {
                ItiShape shape = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 100, 50);
                shape.Curl = 90;
                page.Click(350, 125);
                // Turned a quarter clockwise, the right edge's handle shows below the centre.
                page.Drag(350, 175, 350, 195);
                Assert.Equal(new SizeF(120, 50), page.Last<ItiShape>().Size);
                Assert.Equal(new PointF(350, 135), page.Last<ItiShape>().Center);
            }
        }

        [Fact]
        public void AMoveSnapsToTheGridOrToAGuide()
        {
            using (Page page = new Page())
            {
                NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                page.Frame._iti6document.m_ptGridSize = new SizeF(20, 20);
                page.Doc.m_bIsGridOn = page.Doc.m_bIsSnapeToGrid = true;
                page.Click(310, 110);
                // A move of (27, 21) would put the corner at (327, 121); with a 20-unit grid it
                // snaps to (320, 120).
                page.Drag(310, 110, 337, 131);
                Assert.Equal(new PointF(320, 120), page.Last<ItiShape>().Region.Location);

                page.Doc.m_bIsGridOn = page.Doc.m_bIsSnapeToGrid = false;
                page.Doc.m_listVGuide.Add(350f);
                page.Doc.m_bIsSnapeToGuide = true;
                // The same move gives x 347, which snaps to the vertical guide at 350, while y
                // stays at the free 141.
                page.Drag(330, 130, 357, 151);
                Assert.Equal(new PointF(350, 141), page.Last<ItiShape>().Region.Location);
            }
        }

        [Fact]
        public void AnObjectCreatedPastTheWorkingAreaIsCutAtItsEdge()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewText");
                // The expected width of 50 puts the right edge of the working area at x 1200 here,
                // so only the part inside is kept.
                page.Drag(1150, 100, 1250, 160);
                Assert.Equal(new RectangleF(1150, 100, 50, 60), page.Last<ItiRect>().Region);
            }
        }

        [Fact]
        public void AClickOnAGroupMemberTakesTheGroupAndADragMovesItWhole()
        {
            using (Page page = new Page())
            {
                ItiShape a = NewShape(page.Doc, ItiKindShape.rectangle, 300, 100, 50, 50);
                ItiShape b = NewShape(page.Doc, ItiKindShape.rectangle, 400, 200, 50, 50);
                page.Drag(280, 80, 460, 260);
                page.View.GroupObjects();
                ItiGroup group = Assert.IsType<ItiGroup>(Assert.Single(page.Doc.m_listObjects));
                // The group's region is the bounding box of both members: (300, 100) to (450,
                // 250).
                Assert.Equal(new RectangleF(300, 100, 150, 150), group.Region);

                page.Click(500, 400);
                // After clearing, a click on member b is expected to take the whole group.
                page.Click(425, 225);
                Assert.Equal(2, page.View.ObjectCount);
                page.Drag(425, 225, 445, 255);
                group = page.Last<ItiGroup>();
                // A drag of (20, 30) moves the group and both members by the same amount.
                Assert.Equal(new RectangleF(320, 130, 150, 150), group.Region);
                Assert.Equal(new PointF(320, 130), group.m_listGroupObject[0].Region.Location);
                Assert.Equal(new PointF(420, 230), group.m_listGroupObject[1].Region.Location);
            }
        }

        [Fact]
        public void SlantingLinesShapesDrawnBackwardsAndTurnedObjectsAreHitWhereTheyAre()
        {
            using (Page page = new Page())
            {
                ItiShape line = NewShape(page.Doc, ItiKindShape.line, 300, 100, 100, 100);
                // The line runs from (300, 100) to (400, 200). (392, 192) lies on it and is hit;
                // (392, 150) is inside its bounding box but off the line and is not.
                Assert.Same(line, page.View.GetObjectOnPoint(new PointF(392, 192), page.Frame.Workspace, true, false, true));
                Assert.Null(page.View.GetObjectOnPoint(new PointF(392, 150), page.Frame.Workspace, true, false, true));

                ItiShape back = NewShape(page.Doc, ItiKindShape.rectangle, 600, 100, -100, 50);
                // Width -100 puts this rectangle between x 500 and 600, so (510, 110) is inside
                // it.
                Assert.Same(back, page.View.GetObjectOnPoint(new PointF(510, 110), page.Frame.Workspace, true, false, true));

                ItiRect rect = new ItiRect(page.Doc);
                rect.Region = new RectangleF(300, 300, 100, 20);
                rect.Curl = 90;
                page.Doc.m_listObjects.Add(rect);
                // Turned a quarter, the 100 x 20 text around (350, 310) covers x 340 to 360 and y
                // 260 to 360. (350, 355) hits it; (390, 310), inside the unturned region only,
                // does not.
                Assert.Same(rect, page.View.GetObjectOnPoint(new PointF(350, 355), page.Frame.Workspace, true, false, true));
                Assert.Null(page.View.GetObjectOnPoint(new PointF(390, 310), page.Frame.Workspace, true, false, true));
            }
        }

        [Fact]
        public void ASmallDragMakesADefaultTextMatrix()
        {
            using (Page page = new Page())
            {
                page.Menu("menuObjectNewMatrix");
                using (AnswerRowColumnDialog(1, 1))
                    page.Drag(300, 100, 303, 103);
                Assert.Equal(new RectangleF(300, 100, 250, 250), page.Last<ItiRectSet>().Region);
            }
        }

        #endregion
    }
}
