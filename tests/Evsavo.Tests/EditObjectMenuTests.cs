/*
 * Drives the editor's Edit and Object menus the way a user would, then checks the document, the
 * selection, the clipboard and the undo history after each step. Every test builds a fresh main
 * frame with an 800 by 600 background, places objects directly in the page's object list, selects
 * them and clicks menu items by their private field names through reflection. The undo history and
 * the clipboard are static and shared across tests, so each test clears them in its finally block.
 * The later tests check the rules the menu jobs rest on: clipboard copies, bounding boxes,
 * ordering inside a group, redo truncation, case handling in replace, and the table cells.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Evsavo.PropSheet.Commons;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// The Edit and Object menus: each job from its menu item, then the rules they rest on.
    /// </summary>
    public class EditObjectMenuTests
    {
        #region Helpers

        /// <summary>
        /// Sets up a frame that the menus will treat as a real page. Many items stay disabled until
        /// there is a background, so a blank 800 by 600 bitmap is set, the back screen is resized
        /// to it, and the tool strip is refreshed so the Enabled flags are recomputed.
        /// </summary>
        static MainFrame Start()
        {
            MainFrame f = TestApp.Start();
            f.Document.BackgroundImage = new Bitmap(800, 600);
            f.ResizeBackScreen(f, EventArgs.Empty);
            f.UpdateToolStrip();
            return f;
        }

        /// <summary>
        /// Clears the static undo history and both clipboard slots (objects and format) before
        /// closing. Otherwise a later test could undo or paste what an earlier test left behind.
        /// </summary>
        static void End(MainFrame f)
        {
            ItiUndoRedoAction.ClearHistory();
            ItiClipboard.SetData((List<ItiDrawObject>)null);
            ItiClipboard.SetData((ItiRect)null);
            TestApp.Close(f);
        }

        /// <summary>
        /// Appends straight to the page's object list, so no undo step is recorded and no selection
        /// changes. The region uses the given size, which defaults to 100 by 40; every position
        /// traced in the tests below assumes that size.
        /// </summary>
        static T Add<T>(MainFrame f, T o, float x, float y, float w = 100, float h = 40) where T : ItiDrawObject
        {
            o.Region = new RectangleF(x, y, w, h);
            f.Document.m_listObjects.Add(o);
            return o;
        }

        /// <summary>
        /// Places a text box of the default size at the given point and sets its text after
        /// placement.
        /// </summary>
        static ItiRect Text(MainFrame f, string text, float x, float y)
        {
            ItiRect r = Add(f, new ItiRect(f.Document), x, y);
            r.Text = text;
            return r;
        }

        /// <summary>
        /// Replaces the selection with exactly these objects. The old selection is cleared first,
        /// each object's own flag and the view's list are set together, and the tool strip is
        /// refreshed so menu items that depend on the selection become enabled.
        /// </summary>
        static void Select(MainFrame f, params ItiDrawObject[] objs)
        {
            f.View.ClearSelectObjectList(f.Workspace, false);
            foreach (ItiDrawObject o in objs)
            {
                o.SetSelection = true;
                f.View.SelctedObjectAll.Add(o);
            }
            f.UpdateToolStrip();
        }

        /// <summary>Clicks a menu item (it must be enabled, as for a user).</summary>
        static void Click(MainFrame f, string name)
        {
            // Menu items are private fields of the frame, so they are looked up by name. The item
            // must already be enabled, which means a test cannot trigger a command a user could
            // not reach. DoEvents then runs any window messages the click queued before the caller
            // checks the result.
            ToolStripItem item = (ToolStripItem)typeof(MainFrame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Assert.True(item.Enabled, name + " is disabled");
            item.PerformClick();
            Application.DoEvents();
        }

        static void Call(object target, string method, params object[] args)
        {
            // Invokes an instance method, public or private, by name. It is used for event
            // handlers that have no menu item to click.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            // Reads an instance field, public or private, and casts it to T. A wrong type throws
            // an invalid cast error instead of failing silently.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        static List<ItiDrawObject> Objects(MainFrame f)
        {
            return f.Document.m_listObjects;
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Copy then paste gives a second object offset by 10 on each axis: the source at (10,10)
        /// pastes at (20,20). One undo removes the paste and also clears both the object selection
        /// and a selected guide added by hand. Redo brings the offset copy back.
        /// </summary>
        [Fact]
        public void UndoAndRedoStepThroughAPaste()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "abc", 10, 10);
                Select(f, a);
                Click(f, "menuEditCopy");
                Click(f, "menuEditPaste");
                Assert.Equal(2, Objects(f).Count);
                f.View.m_listSelectedHGuide.Add(5f);
                Click(f, "menuEditUndo");
                Assert.Single(Objects(f));
                Assert.Equal("abc", ((ItiRect)Objects(f)[0]).Text);
                Assert.Empty(f.View.SelctedObjectAll);
                Assert.Empty(f.View.m_listSelectedHGuide);
                Click(f, "menuEditRedo");
                Assert.Equal(2, Objects(f).Count);
                Assert.Equal(new RectangleF(20, 20, 100, 40), Objects(f)[1].Region);
                Assert.Equal("", TestApp.Log());
            }
            finally { End(f); }
        }

        /// <summary>
        /// A step recorded on page 0 is undone while page 1 is shown. Undo must switch back to page
        /// 0, and to the same document instance, before it restores the deleted object there.
        /// </summary>
        [Fact]
        public void UndoGoesToThePageOfTheStep()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "one", 10, 10);
                Select(f, a);
                Click(f, "menuEditDelete");
                Assert.Empty(Objects(f));
                ItiDocument first = f.Document;
                // Adds and shows a second page through the tab control's handler. The new page
                // gets a background as well, so Undo stays enabled on it.
                Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
                Assert.Equal(1, f.CurrentPage);
                f.Document.BackgroundImage = new Bitmap(800, 600);
                f.UpdateToolStrip();
                Click(f, "menuEditUndo");
                Assert.Equal(0, f.CurrentPage);
                Assert.Same(first, f.Document);
                Assert.Single(first.m_listObjects);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Cut removes the object, and the clipboard keeps it, so it can be pasted twice. Each
        /// paste must get its own ID and name, even though both copies share the text.
        /// </summary>
        [Fact]
        public void CutAndPasteMovesTheObjects()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "cut me", 10, 10);
                Select(f, a);
                Click(f, "menuEditCut");
                Assert.Empty(Objects(f));
                Click(f, "menuEditPaste");
                Click(f, "menuEditPaste");
                Assert.Equal(2, Objects(f).Count);
                Assert.All(Objects(f), o => Assert.Equal("cut me", ((ItiRect)o).Text));
                Assert.NotEqual(Objects(f)[0].ID, Objects(f)[1].ID);
                Assert.NotEqual(Objects(f)[0].Name, Objects(f)[1].Name);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Group a (0,0), b (200,0) and c (0,300), all 100 by 40. Deleting c alone shrinks the
        /// group's box to 0,0 to 300,40. Deleting b leaves one member, so the group is removed, a
        /// takes its place in the list and no longer counts as a group member.
        /// </summary>
        [Fact]
        public void DeletingAGroupMemberShrinksTheGroup()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 200, 0);
                ItiRect c = Text(f, "c", 0, 300);
                Select(f, a, b, c);
                Click(f, "toolEditGroup");
                ItiGroup g = (ItiGroup)Objects(f)[0];
                Select(f, c);
                Click(f, "menuEditDelete");
                Assert.Same(g, Objects(f)[0]);
                Assert.Equal(new RectangleF(0, 0, 300, 40), g.Region);
                Select(f, b);
                Click(f, "menuEditDelete");
                Assert.Same(a, Objects(f)[0]);
                Assert.False(a.m_bIsGroupMember);
            }
            finally { End(f); }
        }

        /// <summary>
        /// The text commands act on a text box's string, not on the object itself. Copy Text stays
        /// disabled while the only selected box has empty text. Paste Text puts the system
        /// clipboard text into b, and Delete Text empties b.
        /// </summary>
        [Fact]
        public void TextOnlyCopyPasteAndDelete()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "text", 0, 0);
                ItiRect b = Text(f, "", 0, 100);
                Select(f, b);
                Assert.False(Field<ToolStripItem>(f, "menuEditCopyText").Enabled);
                Select(f, a);
                Click(f, "menuEditCopyText");
                Assert.Equal("text", Clipboard.GetText());
                Select(f, b);
                Click(f, "menuEditPasteText");
                Assert.Equal("text", b.Text);
                Click(f, "menuEditDeleteText");
                Assert.Equal("", b.Text);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Copy Format then Paste Format carries font size and horizontal alignment from a to b,
        /// but leaves b's text as it was.
        /// </summary>
        [Fact]
        public void FormatIsCopiedFromOneTextToAnother()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                a.fontSize = 20f;
                a.AlignTextHorizon = ItiTextAlignment.right;
                Select(f, a);
                Click(f, "menuEditCopyFormat");
                Select(f, b);
                Click(f, "menuEditPasteFormat");
                Assert.Equal(20f, b.fontSize);
                Assert.Equal(ItiTextAlignment.right, b.AlignTextHorizon);
                Assert.Equal("b", b.Text);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Here b is open in the text editor when the format is pasted. Hiding the editor, which
        /// closes it, must not write its older state back over the pasted size and bold style.
        /// </summary>
        [Fact]
        public void FormatPastedOnATextInTheEditorStaysWhenItCloses()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                a.fontSize = 20f;
                a.fontStyle = FontStyle.Bold;
                Select(f, a);
                Click(f, "menuEditCopyFormat");
                Select(f, b);
                f.ShowItiFormatBox(b);
                Click(f, "menuEditPasteFormat");
                f.TextEditor.State = EDITOR_STATE.HIDE;
                Assert.Equal(20f, b.fontSize);
                Assert.Equal(FontStyle.Bold, b.fontStyle);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Search ignores case by default, so "Apple pie" matches "apple". Prev from the start
        /// wraps to the last match, c, which sits near the bottom right corner (680,540 to
        /// 780,580). The view must scroll so that c's center is on screen. Next then wraps forward
        /// to a, which becomes the only selected object.
        /// </summary>
        [Fact]
        public void FindAndReplaceText()
        {
            MainFrame f = Start();
            FindString dlg = null;
            try
            {
                ItiRect a = Text(f, "red apple", 0, 0);
                Text(f, "green", 0, 100);
                ItiRect c = Text(f, "Apple pie", 680, 540);
                f.UpdateToolStrip();
                Click(f, "menuEditFindText");
                dlg = Field<FindString>(f, "finddlg");
                Field<TextBox>(dlg, "txtFind").Text = "apple";
                Field<Button>(dlg, "btnPrev").PerformClick();
                Assert.Same(c, f.View.SelctedObject);
                Assert.True(f.Workspace.ClientRectangle.Contains(Point.Round(c.DocToScreen(c.Center))));
                Field<Button>(dlg, "btnNext").PerformClick();
                Assert.Same(a, Assert.Single(f.View.SelctedObjectAll));
                dlg.Close();
                dlg.Dispose();
                // Replace All changes both matches whatever their case. The single undo afterwards
                // must restore both texts, so Replace All counts as one step.
                Click(f, "menuEditReplaceText");
                dlg = Field<FindString>(f, "replacedlg");
                Field<TextBox>(dlg, "txtFind").Text = "apple";
                Field<TextBox>(dlg, "txtReplace").Text = "pear";
                Field<Button>(dlg, "btnReplaceAll").PerformClick();
                Assert.Equal("red pear", a.Text);
                Assert.Equal("pear pie", c.Text);
                dlg.Close();
                Click(f, "menuEditUndo");
                Assert.Equal("red apple", ((ItiRect)Objects(f)[0]).Text);
                Assert.Equal("Apple pie", ((ItiRect)Objects(f)[2]).Text);
            }
            finally
            {
                if (dlg != null) dlg.Dispose();
                End(f);
            }
        }

        /// <summary>
        /// a and s are grouped, yet Select All lists the members a, s and k and not the group
        /// object. Select Check keeps only the check box k. Invert then swaps to a and s, and Clear
        /// empties the list and resets each object's own selection flag too.
        /// </summary>
        [Fact]
        public void SelectAllByKindInvertAndClear()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiShape s = Add(f, new ItiShape(f.Document), 0, 100);
                ItiCheck k = Add(f, new ItiCheck(f.Document), 0, 200);
                Select(f, a, s);
                Click(f, "toolEditGroup");
                Click(f, "menuEditSelectAll");
                Assert.Equal(new ItiDrawObject[] { a, s, k }, f.View.SelctedObjectAll);
                Click(f, "menuEditSelectCheck");
                Assert.Equal(new ItiDrawObject[] { k }, f.View.SelctedObjectAll);
                Click(f, "menuEditInvertSelection");
                Assert.Equal(new ItiDrawObject[] { a, s }, f.View.SelctedObjectAll);
                Click(f, "menuEditClearSelection");
                Assert.Empty(f.View.SelctedObjectAll);
                Assert.False(a.SetSelection);
            }
            finally { End(f); }
        }

        /// <summary>
        /// a at (0,0) and s at (200,100), each 100 by 40, group into a box from 0,0 to 300,140 and
        /// both members point at the group. Ungroup puts them back in their old order. Each of the
        /// two undos reverts one whole action: first back to the single group, then back to the two
        /// loose objects.
        /// </summary>
        [Fact]
        public void GroupAndUngroupAreUndoneInOneStep()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiShape s = Add(f, new ItiShape(f.Document), 200, 100);
                Select(f, a, s);
                Click(f, "toolEditGroup");
                ItiGroup g = Assert.IsType<ItiGroup>(Assert.Single(Objects(f)));
                Assert.Equal(new RectangleF(0, 0, 300, 140), g.Region);
                Assert.Same(g, a.m_itiGroupParent);
                Click(f, "toolEditUnGroup");
                Assert.Equal(new ItiDrawObject[] { a, s }, Objects(f));
                Click(f, "menuEditUndo");
                Assert.IsType<ItiGroup>(Assert.Single(Objects(f)));
                Click(f, "menuEditUndo");
                Assert.Equal(2, Objects(f).Count);
            }
            finally { End(f); }
        }

        /// <summary>
        /// a is 10,10 to 110,50 and b is 50,200 to 110,220. Align Left moves b to the left edge 10.
        /// Align Bottom uses the lower bottom, 220, so a moves to 180,220. Align Top then uses the
        /// higher top, 180, so b moves up to 180. Equalize Size gives b a's size, 100 by 40.
        /// </summary>
        [Fact]
        public void AlignAndEqualize()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Add(f, new ItiRect(f.Document), 10, 10, 100, 40);
                ItiRect b = Add(f, new ItiRect(f.Document), 50, 200, 60, 20);
                Select(f, a, b);
                Click(f, "menuObjectAlignLeft");
                Assert.Equal(10, b.Region.Left);
                Click(f, "menuObjectAlignBottom");
                Assert.Equal(220, a.Region.Bottom);
                Assert.Equal(220, b.Region.Bottom);
                Click(f, "menuObjectAlignTop");
                Assert.Equal(180, b.Region.Top);
                Click(f, "menuObjectAlignEqualizeSize");
                Assert.Equal(new SizeF(100, 40), b.Size);
            }
            finally { End(f); }
        }

        /// <summary>
        /// The list order is the drawing order, with the last item on top. With a selected in a, b,
        /// c: Front moves it up one (b, a, c), Top moves it to the end (b, c, a), Back moves it
        /// down one (b, a, c), and Bottom moves it to the start (a, b, c).
        /// </summary>
        [Fact]
        public void OrderStepsWithinTheOwnList()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                ItiRect c = Text(f, "c", 0, 200);
                Select(f, a);
                Click(f, "menuObjectOrderFront");
                Assert.Equal(new ItiDrawObject[] { b, a, c }, Objects(f));
                Click(f, "menuObjectOrderTop");
                Assert.Equal(new ItiDrawObject[] { b, c, a }, Objects(f));
                Click(f, "menuObjectOrderBack");
                Assert.Equal(new ItiDrawObject[] { b, a, c }, Objects(f));
                Click(f, "menuObjectOrderBottom");
                Assert.Equal(new ItiDrawObject[] { a, b, c }, Objects(f));
            }
            finally { End(f); }
        }

        /// <summary>
        /// Lock toggles only the selected object, and the menu check mark follows its state. Lock
        /// All also locks the group object and its members a and b, and a second click unlocks them
        /// again.
        /// </summary>
        [Fact]
        public void LockTheSelectionAndEverything()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                ItiRect c = Text(f, "c", 0, 200);
                Select(f, a, b);
                Click(f, "toolEditGroup");
                Select(f, c);
                Click(f, "menuObjectLock");
                Assert.True(c.SetLockRegion);
                Assert.True(Field<ToolStripMenuItem>(f, "menuObjectLock").Checked);
                Click(f, "menuObjectLock");
                Assert.False(c.SetLockRegion);
                Click(f, "menuObjectLockAll");
                Assert.True(a.SetLockRegion && b.SetLockRegion && c.SetLockRegion && Objects(f)[0].SetLockRegion);
                Assert.True(Field<ToolStripMenuItem>(f, "menuObjectLockAll").Checked);
                Click(f, "menuObjectLockAll");
                Assert.False(a.SetLockRegion || c.SetLockRegion);
            }
            finally { End(f); }
        }

        /// <summary>
        /// Transparency toggles the selection's background off and back on. Transparent All affects
        /// the text box and the check box but leaves the shape s unchanged.
        /// </summary>
        [Fact]
        public void TransparencyOfTheSelectionAndOfAll()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiCheck k = Add(f, new ItiCheck(f.Document), 0, 100);
                ItiShape s = Add(f, new ItiShape(f.Document), 0, 200);
                Select(f, a);
                Click(f, "menuObjectTransparency");
                Assert.True(a.IsNoBackColor);
                Assert.False(k.IsNoBackColor);
                Click(f, "menuObjectTransparency");
                Assert.False(a.IsNoBackColor);
                Click(f, "menuObectTransparentAll");
                Assert.True(a.IsNoBackColor && k.IsNoBackColor);
                Assert.False(s.IsNoBackColor);
            }
            finally { End(f); }
        }

        /// <summary>
        /// The background is 800 by 600. The box at (700,500) ends at 800,540 and so fits, while
        /// the box at (900,100) lies past the right edge and is deleted. Undo brings the deleted
        /// box back.
        /// </summary>
        [Fact]
        public void DeleteTheObjectsOutsideTheBackground()
        {
            MainFrame f = Start();
            try
            {
                ItiRect inside = Text(f, "in", 700, 500);
                Text(f, "out", 900, 100);
                f.UpdateToolStrip();
                Click(f, "menuObjectDeleteOutdoor");
                Assert.Equal(new ItiDrawObject[] { inside }, Objects(f));
                Click(f, "menuEditUndo");
                Assert.Equal(2, Objects(f).Count);
            }
            finally { End(f); }
        }

        /// <summary>
        /// The locked check box k keeps 0 degrees while a and s turn to 90. Flip adds 180, so a
        /// goes to 270 and s does too. CCW 90 takes s to 180 and a to 180 as well, and the undo
        /// that follows returns a, the first object, to 270.
        /// </summary>
        [Fact]
        public void RotateTheSelection()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiShape s = Add(f, new ItiShape(f.Document), 0, 100);
                ItiCheck k = Add(f, new ItiCheck(f.Document), 0, 200);
                k.SetLockRegion = true;
                Select(f, a, s, k);
                Click(f, "menuObjectRotateCW90");
                Assert.Equal(90f, a.Curl);
                Assert.Equal(90f, s.Curl);
                Assert.Equal(0f, k.Curl);
                Click(f, "menuObjectRotateImageFlip");
                Assert.Equal(270f, a.Curl);
                Click(f, "menuObjectRotateImageCCW90");
                Assert.Equal(180f, s.Curl);
                Click(f, "menuEditUndo");
                Assert.Equal(270f, Objects(f)[0].Curl);
            }
            finally { End(f); }
        }

        /// <summary>
        /// The hand tool is switched on from the context menu handler. Releasing Space ends it, the
        /// same way a held Space would.
        /// </summary>
        [Fact]
        public void TheHandToolFromTheContextMenu()
        {
            MainFrame f = Start();
            try
            {
                Call(f, "contextHold_Click", f, EventArgs.Empty);
                Assert.True(f.bIsHoldView);
                f.MainFrame_KeyUp(f, new KeyEventArgs(Keys.Space));
                Assert.False(f.bIsHoldView);
            }
            finally { End(f); }
        }

        [Fact]
        public void TheHandToolIsTurnedOffFromTheMenuOfARightClick()
        {
            // Right-clicking the workspace opens the object context menu. Clicking the hand item
            // there again must switch the tool off, not leave it on.
            MainFrame f = Start();
            try
            {
                Click(f, "contextHold");
                Call(f, "pictureBoxObjectView_MouseUp", f.Workspace, new MouseEventArgs(MouseButtons.Right, 1, 50, 50, 0));
                Assert.True(Field<ContextMenuStrip>(f, "contextObjectView").Visible);
                Click(f, "contextHold");
                Assert.False(f.bIsHoldView);
            }
            finally { End(f); }
        }

        /// <summary>
        /// An unsettled text matrix blocks a command until it is settled. After the dialog is
        /// cancelled, Select All must not run, so the selection stays as it was.
        /// </summary>
        [Fact]
        public void APendingTextMatrixStopsTheCommands()
        {
            MainFrame f = Start();
            try
            {
                ItiRectSet set = Add(f, new ItiRectSet(f.Document), 0, 0);
                Text(f, "a", 0, 100);
                Select(f, set);
                // The matrix asks to be settled first; Cancel leaves it as it is.
                using (Drive.Answer(form => { }, false))
                    Call(f, "menuEditSelectAll_Click", f, EventArgs.Empty);
                Assert.Equal(new ItiDrawObject[] { set }, f.View.SelctedObjectAll);
            }
            finally { End(f); }
        }

        #endregion

        #region Rules

        /// <summary>
        /// The clipboard holds its own deep copy. Clearing the caller's list and editing a's text
        /// afterwards leave it unchanged. Each read returns a fresh copy, and the copied members
        /// point back at the copied group, not at g. Only the objects slot is filled here, so the
        /// format slot reports empty.
        /// </summary>
        [Fact]
        public void TheClipboardKeepsItsOwnCopies()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                ItiGroup g = new ItiGroup(f.Document);
                g.m_listGroupObject.AddRange(new ItiDrawObject[] { a, b });
                a.m_bIsGroupMember = b.m_bIsGroupMember = true;
                a.m_itiGroupParent = b.m_itiGroupParent = g;
                List<ItiDrawObject> list = new List<ItiDrawObject> { g };
                ItiClipboard.SetData(list);
                list.Clear();
                a.Text = "changed";
                Assert.True(ItiClipboard.ContainsObjects());
                Assert.False(ItiClipboard.ContainsFormat());
                List<ItiDrawObject> first = ItiClipboard.GetObjects();
                List<ItiDrawObject> second = ItiClipboard.GetObjects();
                ItiGroup copy = (ItiGroup)first[0];
                Assert.NotSame(copy, second[0]);
                Assert.NotSame(a, copy.m_listGroupObject[0]);
                Assert.Equal("a", ((ItiRect)copy.m_listGroupObject[0]).Text);
                Assert.All(copy.m_listGroupObject, m => Assert.Same(copy, m.m_itiGroupParent));
            }
            finally { End(f); }
        }

        /// <summary>
        /// The line runs backwards from (300,200) by -100 by -50, so its box is 200,150 to 300,200.
        /// Joined with r (250,180 to 370,190), the box around both is 200,150 to 370,200. The stand
        /// size takes the largest width (120 from r) and the largest height (50 from the line's
        /// absolute height), not the union's size.
        /// </summary>
        [Fact]
        public void AlignAndGroupRegionsAreTheBoxAroundTheObjects()
        {
            MainFrame f = Start();
            try
            {
                ItiShape line = Add(f, new ItiShape(f.Document), 300, 200, -100, -50);
                ItiRect r = Add(f, new ItiRect(f.Document), 250, 180, 120, 10);
                List<ItiDrawObject> both = new List<ItiDrawObject> { line, r };
                Assert.Equal(RectangleF.FromLTRB(200, 150, 370, 200), ItiDrawObject.GetStandRegion(both));
                Assert.Equal(new SizeF(120, 50), ItiDrawObject.GetStandSize(both));
                Assert.Equal(RectangleF.FromLTRB(200, 150, 370, 200), f.View.CalcGroupRegion(both));
            }
            finally { End(f); }
        }

        /// <summary>
        /// Ordering a group member moves it inside the group's own list, and the page list stays g,
        /// d. Back by 5 from index 2 stops at index 0, giving c, a, b. Front by 1 then gives a, c,
        /// b.
        /// </summary>
        [Fact]
        public void OrderStepsMoveAMemberWithinItsGroup()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiRect b = Text(f, "b", 0, 100);
                ItiRect c = Text(f, "c", 0, 200);
                ItiRect d = Text(f, "d", 0, 300);
                Select(f, a, b, c);
                Click(f, "toolEditGroup");
                ItiGroup g = (ItiGroup)Objects(f)[0];
                Select(f, c);
                f.Object_Order_Back(true, 5, false);
                Assert.Equal(new ItiDrawObject[] { c, a, b }, g.m_listGroupObject);
                f.Object_Order_Front(true, 1, false);
                Assert.Equal(new ItiDrawObject[] { a, c, b }, g.m_listGroupObject);
                Assert.Equal(new ItiDrawObject[] { g, d }, Objects(f));
            }
            finally { End(f); }
        }

        /// <summary>
        /// Record a's state, change its text, undo, and a redo becomes available. A new record then
        /// drops that redo, so Redo fails. One more undo is possible, after which nothing is left
        /// to undo and the text reads "a" again.
        /// </summary>
        [Fact]
        public void ANewStepDropsTheStepsThatCouldBeRedone()
        {
            MainFrame f = Start();
            try
            {
                ItiRect a = Text(f, "a", 0, 0);
                ItiUndoRedoAction.Add(f.Document);
                a.Text = "b";
                Assert.True(f.View.Undo());
                Assert.True(ItiUndoRedoAction.CanRedo());
                ItiUndoRedoAction.Add(f.Document);
                Assert.False(ItiUndoRedoAction.CanRedo());
                Assert.False(f.View.Redo());
                Assert.True(f.View.Undo());
                Assert.False(ItiUndoRedoAction.CanUndo());
                Assert.Equal("a", ((ItiRect)Objects(f)[0]).Text);
            }
            finally { End(f); }
        }

        /// <summary>
        /// When the last argument is false, case is ignored and both "Apple" and "apple" are
        /// replaced. When it is true, only the exact lower-case match is replaced.
        /// </summary>
        [Fact]
        public void ReplaceFollowsTheCaseSetting()
        {
            Assert.Equal("x and x", ItiFindTarget.Replace("Apple and apple", "apple", "x", false));
            Assert.Equal("Apple and x", ItiFindTarget.Replace("Apple and apple", "apple", "x", true));
        }

        /// <summary>
        /// Search runs through the text boxes first and then into the table sheet. The second Next
        /// lands on the cell at row 1, column 2. The number 12 is found by its text "12", and
        /// replacing it with "345" stores the number 345 rather than a string. The table has its
        /// own undo, which restores 12.
        /// </summary>
        [Fact]
        public void FindAndReplaceReachTheTableCells()
        {
            MainFrame f = Start();
            FindString dlg = null;
            try
            {
                ItiTable table = f.Document.m_itiTable;
                Assert.True(table.NewTable(2, 3));
                table.m_sheet.SetValue(1, 2, "apple tree");
                table.m_sheet.SetValue(2, 1, 12.0);
                ItiRect a = Text(f, "apple", 0, 0);
                f.UpdateToolStrip();
                Click(f, "menuEditReplaceText");
                dlg = Field<FindString>(f, "replacedlg");
                Field<TextBox>(dlg, "txtFind").Text = "apple";
                Field<Button>(dlg, "btnNext").PerformClick();
                Assert.Same(a, f.View.SelctedObject);
                Field<Button>(dlg, "btnNext").PerformClick();
                Assert.Equal(1, table.m_sheet.ActiveRowIndex);
                Assert.Equal(2, table.m_sheet.ActiveColumnIndex);
                Field<TextBox>(dlg, "txtFind").Text = "12";
                Field<TextBox>(dlg, "txtReplace").Text = "345";
                Field<Button>(dlg, "btnNext").PerformClick();
                Field<Button>(dlg, "btnReplace").PerformClick();
                Assert.Equal(345.0, table.m_sheet.GetValue(2, 1));
                Assert.True(table.Undo());
                Assert.Equal(12.0, table.m_sheet.GetValue(2, 1));
            }
            finally
            {
                if (dlg != null) dlg.Dispose();
                End(f);
            }
        }

        #endregion
    }
}
