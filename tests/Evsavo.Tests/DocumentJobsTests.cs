/*
 * xUnit tests that drive a MainFrame started by TestApp.Start through reflection. They invoke
 * private handlers and read private fields by name, and they click menu items through PerformClick
 * followed by DoEvents. Each test changes pages, tabs or window layout and then checks the tab
 * control, the page documents, the saved file and the registry values. In its finally block, each
 * test closes the frame and puts back any shared registry values it changed, such as the
 * recent-file list, the splitter distance and ShowAtTop, so later tests start from the same state.
 * AssertPagesAligned checks that every tab and its page document stay paired after each page
 * operation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Evsavo.MainClasses;
using Evsavo.Objects;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// Documents: new, open, save, recent files, exit, tabs, start-up dialog, Window menu.
    /// </summary>
    public class DocumentJobsTests
    {
        #region Helpers

        static object Call(object target, string method, params object[] args)
        {
            // Searches public and non-public instance methods by name. An overloaded name makes
            // GetMethod throw AmbiguousMatchException, and a misspelt name leaves it null, so
            // Invoke fails. Exceptions thrown inside the handler come back wrapped in
            // TargetInvocationException.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        static T Field<T>(object target, string name)
        {
            // Reads fields only, not properties, so the name must be a field's name. The cast
            // fails if the field holds some other type.
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        static void Click(MainFrame f, string item)
        {
            // PerformClick runs the Click handlers synchronously. DoEvents then processes messages
            // those handlers posted, such as layout and resize, before the test checks any state.
            Field<ToolStripItem>(f, item).PerformClick();
            Application.DoEvents();
        }

        static string TempFile()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call yields a distinct
            // file name in the temp folder.
            return Path.Combine(Path.GetTempPath(), "doc" + Guid.NewGuid().ToString("N") + ".iti");
        }

        /// <summary>
        /// Two pages: the first with a background, a text, guides and a table, the second renamed.
        /// </summary>
        static void FillDocument(MainFrame f)
        {
            Bitmap bmp = new Bitmap(40, 30);
            // Setting 200 DPI on a 40×30 bitmap lets the open test check that both size and
            // resolution survive a save and reload.
            bmp.SetResolution(200f, 200f);
            f.Document.BackgroundImage = bmp;
            ItiRect rect = new ItiRect(f.Document);
            rect.Text = "本文";
            rect.Region = new RectangleF(5, 6, 20, 10);
            f.Document.m_listObjects.Add(rect);
            f.Document.m_listHGuide.Add(12f);
            f.Document.m_itiTable.NewTable(3, 2);
            // Row 1, column 2 of the first spread sheet holds the value that the open test reads
            // back after reloading.
            f.SpreadMain.Sheets[0].SetValue(1, 2, "値");
            // The grid size belongs to the whole Iti6Document, not to one page, so it is checked
            // on the reloaded container.
            f._iti6document.m_ptGridSize = new SizeF(7f, 8f);
            // Adding a tab makes the new page current, as the tab test confirms with CurrentPage
            // 1, so the next line renames the second page.
            Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
            f.CurrentSheet.Title = "二枚目";
            // Clearing the flag lets each caller decide for itself whether the document counts as
            // changed.
            f._iti6document.IsModified = false;
        }

        static void AssertPagesAligned(MainFrame f)
        {
            // One document per tab: the page count must match DocumentCount before any page is
            // visited.
            int n = f.tabControl.TabPages.Count;
            Assert.Equal(n, f._iti6document.DocumentCount);
            int nCurrent = f.CurrentPage;
            for (int i = 0; i < n; i++)
            {
                // Switching pages must also re-point the view, the sheet title and the parents of
                // the shared Workspace and SpreadMain controls to that page's tab.
                f.CurrentPage = i;
                Assert.Same(f.Document, f.View.Document);
                Assert.Equal(f.CurrentSheet.Title, f.Document.SheetName);
                Assert.True(f.CurrentSheet.Contains(f.Workspace));
                Assert.True(f.CurrentSheet.Contains(f.SpreadMain));
            }
            // Restores the page the caller was on, then checks that the tab selection followed the
            // change.
            f.CurrentPage = nCurrent;
            Assert.Equal(f.tabControl.SelectedIndex, f.CurrentPage);
        }

        #endregion

        [Fact]
        public void FileNewClearsEveryPageAndTheHistory()
        {
            MainFrame f = TestApp.Start();
            try
            {
                // Sets up two pages, a file path and an undo entry, all of which menuFileNew must
                // reset.
                Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
                f.m_strFilePath = "/tmp/x.iti";
                ItiUndoRedoAction.Add(f.Document);
                f._iti6document.IsModified = false;

                Click(f, "menuFileNew");

                Assert.Single(f.tabControl.TabPages);
                // Title numbering starts again at 1 after a new document, even though two pages
                // existed before.
                Assert.Equal("新規書類1", f.CurrentSheet.Title);
                Assert.Equal(1, f._iti6document.DocumentCount);
                Assert.Equal(1, f.PageCount);
                Assert.False(ItiUndoRedoAction.CanUndo());
                Assert.False(f._iti6document.IsModified);
                Assert.Equal("", f.m_strFilePath);
                AssertPagesAligned(f);
            }
            finally
            {
                TestApp.Close(f);
            }
        }

        [Fact]
        public void SaveWritesEveryPageAndRemembersTheFile()
        {
            // Copies the list so that the finally block can restore the user's recent files after
            // the save adds to them.
            List<string> recent = new List<string>(ItiRegistry.AutoValue.RecentFileList);
            string path = TempFile();
            MainFrame f = TestApp.Start();
            try
            {
                FillDocument(f);
                // Forcing the flag to true means the assertion below proves that saving cleared
                // it.
                f._iti6document.IsModified = true;
                f.m_strFilePath = path;

                Click(f, "menuFileSave");

                Assert.False(f._iti6document.IsModified);
                // The saved path is added at the end of the list, which is where the newest entry
                // goes.
                Assert.Equal(path, ItiRegistry.AutoValue.RecentFileList[ItiRegistry.AutoValue.RecentFileList.Count - 1]);
                Iti6Document doc6;
                // The file is read back with BinaryFormatter as one serialized Iti6Document that
                // holds every page.
                using (FileStream fs = File.OpenRead(path))
                    doc6 = (Iti6Document)new BinaryFormatter().Deserialize(fs);
                Assert.Equal(2, doc6.DocumentCount);
                Assert.Equal("二枚目", doc6.m_listDocument[1].SheetName);
                // Only the first page received the rectangle in FillDocument, so it has exactly
                // one object.
                Assert.Single(doc6.m_listDocument[0].m_listObjects);
            }
            finally
            {
                TestApp.Close(f);
                File.Delete(path);
                ItiRegistry.AutoValue.RecentFileList = recent;
            }
        }

        [Fact]
        public void OpenRebuildsEveryPageFromTheFile()
        {
            List<string> recent = new List<string>(ItiRegistry.AutoValue.RecentFileList);
            string path = TempFile();
            MainFrame f = TestApp.Start();
            try
            {
                FillDocument(f);
                f.m_strFilePath = path;
                // SaveFile is called directly, so the save takes place without the menu handler.
                Call(f, "SaveFile", path);
                // Clearing to a single blank page means every page checked below must come from
                // the file.
                Click(f, "menuFileNew");

                Assert.True(f.OpenFile(path));

                Assert.Equal(2, f.tabControl.TabPages.Count);
                Assert.Equal(0, f.CurrentPage);
                AssertPagesAligned(f);
                Assert.Equal("二枚目", f.tabControl.TabPages[1].Title);
                Assert.Equal(new SizeF(7f, 8f), f._iti6document.m_ptGridSize);
                Assert.Equal(new Size(40, 30), f.Document.BackgroundImage.Size);
                Assert.Equal(200f, f.Document.BackgroundImage.HorizontalResolution);
                ItiRect rect = Assert.IsType<ItiRect>(Assert.Single(f.Document.m_listObjects));
                Assert.Equal("本文", rect.Text);
                // The reloaded rectangle's back-reference must point at the rebuilt page, not at a
                // stale copy.
                Assert.Same(f.Document, rect.m_pDocument);
                Assert.Equal(new List<float> { 12f }, f.Document.m_listHGuide);
                // The page's table is attached to the live first sheet of SpreadMain again, so the
                // cell value below is read through the control.
                Assert.Same(f.Document.m_itiTable.m_sheet, f.SpreadMain.Sheets[0]);
                Assert.Equal("値", f.SpreadMain.Sheets[0].GetValue(1, 2));
                Assert.Equal(path, f.m_strFilePath);
                Assert.False(f._iti6document.IsModified);
                Assert.Equal(path, ItiRegistry.AutoValue.RecentFileList[ItiRegistry.AutoValue.RecentFileList.Count - 1]);
            }
            finally
            {
                TestApp.Close(f);
                File.Delete(path);
                ItiRegistry.AutoValue.RecentFileList = recent;
            }
        }

        [Fact]
        public void RecentFilesKeepTheNewestEightNewestFirstInTheMenu()
        {
            // Keeps the original list object and swaps in an empty one, so the finally block can
            // restore the exact reference.
            List<string> recent = ItiRegistry.AutoValue.RecentFileList;
            ItiRegistry.AutoValue.RecentFileList = new List<string>();
            MainFrame f = TestApp.Start();
            try
            {
                // Nine paths go into eight slots, so the oldest path, 1, is dropped. Adding 5
                // again then moves it to the end instead of adding a second copy.
                for (int i = 1; i <= 9; i++)
                    f.UpdateRecentFileList("/d/" + i + ".iti");
                f.UpdateRecentFileList("/d/5.iti");

                List<string> list = ItiRegistry.AutoValue.RecentFileList;
                Assert.Equal(new[] { "/d/2.iti", "/d/3.iti", "/d/4.iti", "/d/6.iti", "/d/7.iti", "/d/8.iti", "/d/9.iti", "/d/5.iti" }, list);
                ToolStripMenuItem menuFile = Field<ToolStripMenuItem>(f, "menuFile");
                // nFirst is the item just after the leading separator. The eight recent entries
                // fill nFirst+1 to nFirst+8 in reverse list order, so the newest path, 5, comes
                // first and the trailing separator sits at nFirst+9.
                int nFirst = menuFile.DropDownItems.IndexOf(Field<ToolStripItem>(f, "toolStripSeparatorBeforeRecent")) + 1;
                Assert.Equal("/d/5.iti", menuFile.DropDownItems[nFirst + 1].Tag);
                Assert.Equal("/d/9.iti", menuFile.DropDownItems[nFirst + 2].Tag);
                Assert.Same(Field<ToolStripItem>(f, "toolStripSeparatorAfterRecent"), menuFile.DropDownItems[nFirst + 9]);
            }
            finally
            {
                TestApp.Close(f);
                ItiRegistry.AutoValue.RecentFileList = recent;
            }
        }

        [Fact]
        public void ExitClosesTheWindowAndDeletesTheUndoSnapshots()
        {
            int nSplitter = ItiRegistry.AutoValue.SplitterDistance;
            MainFrame f = TestApp.Start();
            try
            {
                ItiUndoRedoAction.Add(f.Document);
                // The first snapshot written after one Add is named from WorkPath, "Undo", AppKey
                // and the suffix _0.
                string snapshot = ItiApp.WorkPath + "Undo" + ItiApp.AppKey + "_0";
                Assert.True(File.Exists(snapshot));
                // Writing 321 before exit lets the check below prove that exiting stored the
                // splitter distance in the registry.
                f.ContainerAll.SplitterDistance = 321;
                f._iti6document.IsModified = false;

                Click(f, "menuFileAppExit");

                Assert.True(f.IsDisposed);
                Assert.False(File.Exists(snapshot));
                Assert.False(ItiUndoRedoAction.CanUndo());
                Assert.Equal(321, ItiRegistry.AutoValue.SplitterDistance);
            }
            finally
            {
                // Exit has normally disposed the frame already, so Close runs only if it did not.
                if (!f.IsDisposed)
                    TestApp.Close(f);
                // Exiting bypasses TestApp.Close, so the static frame reference is cleared here by
                // hand.
                ItiApp.MainFrame = null;
                ItiRegistry.AutoValue.SplitterDistance = nSplitter;
            }
        }

        [Fact]
        public void TabsInsertRenameCopyMoveAndRemovePages()
        {
            MainFrame f = TestApp.Start();
            try
            {
                Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
                Assert.Equal(1, f.CurrentPage);
                // The new tab is inserted at the current index 1, which pushes 新規書類2 to the right.
                // The counter has reached 3, which gives the order 1, 3, 2.
                Call(f, "menuCreateTab_Click", f, EventArgs.Empty);
                Assert.Equal(new[] { "新規書類1", "新規書類3", "新規書類2" }, Titles(f));

                // Rename through the box over the tab: Enter commits, Esc cancels.
                TextBox box = Field<TextBox>(f, "txtRenameTab");
                Call(f, "menuRenameTab_Click", f, EventArgs.Empty);
                Assert.True(box.Visible);
                box.Text = "請求書";
                Call(f, "txtRenameTab_KeyDown", box, new KeyEventArgs(Keys.Enter));
                Assert.False(box.Visible);
                Call(f, "menuRenameTab_Click", f, EventArgs.Empty);
                box.Text = "取消";
                Call(f, "txtRenameTab_KeyDown", box, new KeyEventArgs(Keys.Escape));
                Assert.Equal("請求書", f.CurrentSheet.Title);
                Assert.Equal("請求書", f.Document.SheetName);

                // A copy is a deep copy and a page of its own.
                f.Document.m_listObjects.Add(new ItiRect(f.Document));
                ItiDocument original = f.Document;
                // Copies page 1 to index 3, which is the end of three pages. The copy's title gets
                // " (2)" and the copy becomes the current page.
                Call(f, "MoveOrCopyPage", 1, 3, true);
                Assert.Equal(new[] { "新規書類1", "請求書", "新規書類2", "請求書 (2)" }, Titles(f));
                Assert.Equal(3, f.CurrentPage);
                // The copy's objects are new instances whose back-references point to the copied
                // page, and the copy has its own ID.
                Assert.NotSame(original.m_listObjects[0], f.Document.m_listObjects[0]);
                Assert.Same(f.Document, f.Document.m_listObjects[0].m_pDocument);
                Assert.NotEqual(original.ID, f.Document.ID);

                // Moved before the first tab.
                Call(f, "MoveOrCopyPage", 3, 0, false);
                Assert.Equal(new[] { "請求書 (2)", "新規書類1", "請求書", "新規書類2" }, Titles(f));
                Assert.Equal(0, f.CurrentPage);
                AssertPagesAligned(f);

                // Removing a page chooses the one that takes its place.
                f.CurrentPage = 2;
                Call(f, "RemovePage", 2);
                Assert.Equal(new[] { "請求書 (2)", "新規書類1", "新規書類2" }, Titles(f));
                Assert.Equal(2, f.CurrentPage);
                Assert.Equal(3, f.PageCount);
                AssertPagesAligned(f);
            }
            finally
            {
                TestApp.Close(f);
            }
        }

        static string[] Titles(MainFrame f)
        {
            // Collects the tab titles in display order so that whole orderings can be compared in
            // one assertion.
            List<string> list = new List<string>();
            foreach (Crownwood.Magic.Controls.TabPage page in f.tabControl.TabPages)
                list.Add(page.Title);
            return list.ToArray();
        }

        [Fact]
        public void ADroppedTabGoesBeforeTheTabWhoseMiddleIsRightOfTheMouse()
        {
            MainFrame f = TestApp.Start();
            try
            {
                Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
                Call(f, "tabControl_AddPressed", f, EventArgs.Empty);
                // Three tabs. A point left of tab 1's middle gives index 1, a point right of it
                // gives 2, a point past the last tab gives 3, which is the count, and a point
                // above the strip gives -1.
                Rectangle tab1 = f.tabControl.GetTabRect(1);
                int y = tab1.Y + tab1.Height / 2;
                Assert.Equal(1, Call(f, "GetTabDropIndex", new Point(tab1.X + 2, y)));
                Assert.Equal(2, Call(f, "GetTabDropIndex", new Point(tab1.Right - 2, y)));
                Assert.Equal(3, Call(f, "GetTabDropIndex", new Point(f.tabControl.GetTabRect(2).Right + 5, y)));
                Assert.Equal(-1, Call(f, "GetTabDropIndex", new Point(tab1.X + 2, tab1.Y - 20)));

                // Dragging the first tab and dropping it past the second moves it there.
                f.CurrentPage = 0;
                f.tabControl.SelectedIndex = 0;
                // The drag starts with tab 0 selected. The drop point right of tab 1's middle
                // gives index 2, and once the dragged tab leaves slot 0 it lands at position 1,
                // which gives 2, 1, 3.
                Call(f, "tabControl_PageDragStart", f.tabControl, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Call(f, "tabControl_PageDragEnd", f.tabControl, new MouseEventArgs(MouseButtons.Left, 1, tab1.Right - 2, y, 0));
                Assert.Equal(new[] { "新規書類2", "新規書類1", "新規書類3" }, Titles(f));
                Assert.Equal(1, f.CurrentPage);
                // The drag timer must be stopped once the drop has been handled.
                Assert.False(Field<Timer>(f, "timerDrag").Enabled);
            }
            finally
            {
                TestApp.Close(f);
            }
        }

        [Fact]
        public void TheStartUpDialogOpensARecentFile()
        {
            List<string> recent = new List<string>(ItiRegistry.AutoValue.RecentFileList);
            string path = TempFile();
            MainFrame f = TestApp.Start();
            try
            {
                FillDocument(f);
                Call(f, "SaveFile", path);
                // The saved path becomes the newest recent entry, and the dialog's first label
                // opens it.
                f.UpdateRecentFileList(path);
                Click(f, "menuFileNew");
                f.ShowStartUpDlg(true);
                Application.DoEvents();
                StartUpDialog dlg = f.startupdlg;
                Assert.True(dlg.Visible);

                Label label = Field<Label[]>(dlg, "lbl_No")[0];
                Call(dlg, "lblRecentFile_Click", label, EventArgs.Empty);
                Application.DoEvents();

                // Opening from the dialog disposes the dialog, clears the frame's reference to it
                // and enables the main window again.
                Assert.True(dlg.IsDisposed);
                Assert.Null(f.startupdlg);
                Assert.True(f.Enabled);
                Assert.Equal(path, f.m_strFilePath);
                Assert.Equal(2, f.tabControl.TabPages.Count);
            }
            finally
            {
                TestApp.Close(f);
                File.Delete(path);
                ItiRegistry.AutoValue.RecentFileList = recent;
            }
        }

        [Fact]
        public void WindowMenuShowsEditTableOrBothAndKeepsTheWindowOnTop()
        {
            int nSplitter = ItiRegistry.AutoValue.SplitterDistance;
            MainFrame f = TestApp.Start();
            try
            {
                // 300 is the width that Both must bring back after the table-only and edit-only
                // views.
                f.ContainerAll.SplitterDistance = 300;

                Click(f, "menuWindowTable");
                // Table only shrinks the first panel to its minimum size instead of collapsing it.
                Assert.Equal(f.ContainerAll.Panel1MinSize, f.ContainerAll.SplitterDistance);
                Assert.True(Field<ToolStripMenuItem>(f, "menuWindowTable").Checked);
                Assert.False(Field<ToolStripMenuItem>(f, "menuWindowBoth").Checked);

                Click(f, "menuWindowObjectView");
                // Edit only collapses the second panel and leaves the splitter distance as it was.
                Assert.True(f.ContainerAll.Panel2Collapsed);
                Assert.True(Field<ToolStripMenuItem>(f, "menuWindowObjectView").Checked);

                Click(f, "menuWindowBoth");
                Assert.False(f.ContainerAll.Panel2Collapsed);
                Assert.Equal(300, f.ContainerAll.SplitterDistance);
                Assert.True(Field<ToolStripMenuItem>(f, "menuWindowBoth").Checked);

                // Toggling twice checks both TopMost and the saved ShowAtTop setting, then that
                // the menu check mark clears.
                Click(f, "menuWindowAtTop");
                Assert.True(f.TopMost);
                Assert.True(ItiRegistry.AutoValue.ShowAtTop);
                Click(f, "menuWindowAtTop");
                Assert.False(f.TopMost);
                Assert.False(Field<ToolStripMenuItem>(f, "menuWindowAtTop").Checked);
            }
            finally
            {
                TestApp.Close(f);
                // ShowAtTop goes back to false here rather than to a saved earlier value.
                ItiRegistry.AutoValue.ShowAtTop = false;
                ItiRegistry.AutoValue.SplitterDistance = nSplitter;
            }
        }

        [Fact]
        public void TableOnlyAfterEditOnlyLeavesThePageNoWidthSoBothShowsItAgain()
        {
            MainFrame f = TestApp.Start();
            try
            {
                // Edit only followed by table only leaves the page area with no width.
                Click(f, "menuWindowObjectView");
                Click(f, "menuWindowTable");
                // DoEvents first runs the pending resize events, so the width is checked after
                // they have been handled.
                Application.DoEvents();
                // A width taken back from a late resize event kept the ruler's window hidden after Both.
                Assert.Equal(0, f.HorizontalRuler.Width);
                Click(f, "menuWindowBoth");
                // Both must give the ruler a positive width again.
                Assert.True(f.HorizontalRuler.Width > 0);
            }
            finally { TestApp.Close(f); }
        }
    }
}
