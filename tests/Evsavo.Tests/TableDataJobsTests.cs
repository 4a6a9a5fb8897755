/*
 * Drives the table pane of a running MainFrame by calling its handlers through reflection, then
 * reads the sheet, the document's objects and the print state. Each test gets a fresh frame from
 * TestApp.Start and its own temp folder for the CSV, tab text or hand-built workbook files it
 * writes. Dispose puts back the static settings the handlers change, closes the frame, and fails
 * the test if anything was logged meanwhile. The Rules region checks the static helpers for
 * formulas, workbook rows and field values directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Evsavo.Objects;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.Model;
using Xunit;

namespace Evsavo.Tests
{
    /// <summary>
    /// The table pane's jobs, driven through the window's handlers, and the rules they
    /// rest on.
    /// </summary>
    public class TableDataJobsTests : IDisposable
    {
        private readonly MainFrame m_frame;
        private readonly string m_strDir;

        public TableDataJobsTests()
        {
            m_frame = TestApp.Start();
            // A fresh GUID per test keeps one test's files out of another's folder.
            m_strDir = Path.Combine(Path.GetTempPath(), "evsavo_table_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_strDir);
        }

        public void Dispose()
        {
            // The log is read first and checked last, so the static resets, the close and the
            // folder removal still run when the assertion fails.
            string strLog = TestApp.Log();
            // These statics outlive the frame. Resetting them to no table name, no chosen workbook
            // sheet and zoom step 3 gives the next test the same start.
            ItiApp.TableName = "";
            ItiApp.IsTempSheetIndex = -1;
            ItiTableView.m_nIdxZoomTable = 3;
            TestApp.Close(m_frame);
            Directory.Delete(m_strDir, true);
            Assert.Equal("", strLog);
        }

        private object Call(string strMethod, params object[] args)
        {
            // Handlers are private, so they are found by name; a wrong name leaves method null and
            // fails on GetParameters.
            MethodInfo method = typeof(MainFrame).GetMethod(strMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            // A click handler called with no arguments gets a null sender and EventArgs.Empty,
            // because Invoke needs one value per parameter.
            if (args.Length == 0 && method.GetParameters().Length == 2)
                args = new object[] { null, EventArgs.Empty };
            return method.Invoke(m_frame, args);
        }

        private ItiTable Table
        {
            get { return m_frame.Document.m_itiTable; }
        }

        private SheetView Sheet
        {
            get { return m_frame.SpreadMain.ActiveSheet; }
        }

        /// <summary>
        /// A table of nColumns data columns and nRows rows whose cell (r, c) holds r * 10 + c.
        /// </summary>
        private void NewTable(int nColumns, int nRows)
        {
            // Column 0 is the check column, so data columns run from 1 to nColumns. Cell (1, 2)
            // holds 12.0, which later tests use as the untouched value.
            Assert.True(Table.NewTable(nColumns, nRows));
            for (int r = 0; r < nRows; r++)
                for (int c = 1; c <= nColumns; c++)
                    Sheet.SetValue(r, c, (double)(r * 10 + c));
        }

        private ItiRect AddText(int nIndex, string strText)
        {
            // Formulas refer to this text as n plus its index, e.g. n1 for index 1.
            ItiRect rect = new ItiRect(m_frame.Document);
            rect.Index = nIndex;
            rect.Name = "t" + nIndex;
            rect.Text = strText;
            m_frame.Document.m_listObjects.Add(rect);
            return rect;
        }

        private string WriteFile(string strName, string strText)
        {
            string strPath = Path.Combine(m_strDir, strName);
            // UTF8Encoding(true) writes a byte order mark, so the readers are tested on files that
            // start with one.
            File.WriteAllText(strPath, strText, new UTF8Encoding(true));
            return strPath;
        }

        /// <summary>
        /// A workbook (.xlsx) with a sheet per list of rows; numbers are numbers, strings inline text.
        /// </summary>
        private string WriteWorkbook(string strName, params object[][][] sheets)
        {
            string strPath = Path.Combine(m_strDir, strName);
            const string ns = "http://schemas.openxmlformats.org/";
            // Only the parts a reader needs are written: content types, package relationships,
            // workbook, workbook relationships and one worksheet per sheet. Disposing the archive
            // at the end of the block finishes the file before the path is returned.
            using (ZipArchive zip = new ZipArchive(File.Create(strPath), ZipArchiveMode.Create))
            {
                // Each entry's writer is disposed before the next entry is created, because a
                // ZipArchive in Create mode allows only one open entry at a time.
                Action<string, string> add = (name, xml) =>
                {
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
                        w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + xml);
                };
                StringBuilder types = new StringBuilder(), list = new StringBuilder(), rels = new StringBuilder();
                // Sheets count from 1, so list i becomes sheet{i}.xml, named S{i}, with
                // relationship rId{i}.
                for (int i = 1; i <= sheets.Length; i++)
                {
                    types.AppendFormat("<Override PartName=\"/xl/worksheets/sheet{0}.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>", i);
                    list.AppendFormat("<sheet name=\"S{0}\" sheetId=\"{0}\" r:id=\"rId{0}\"/>", i);
                    rels.AppendFormat("<Relationship Id=\"rId{0}\" Type=\"{1}officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet{0}.xml\"/>", i, ns);
                    StringBuilder data = new StringBuilder();
                    for (int r = 0; r < sheets[i - 1].Length; r++)
                    {
                        data.AppendFormat("<row r=\"{0}\">", r + 1);
                        for (int c = 0; c < sheets[i - 1][r].Length; c++)
                        {
                            object v = sheets[i - 1][r][c];
                            // Column letters come from 'A' + c, so a row holds at most 26 cells;
                            // row 0, column 2 gives C1.
                            string strRef = (char)('A' + c) + (r + 1).ToString();
                            // A null writes no cell, which leaves a gap in the row for the reader
                            // to fill or trim.
                            if (v is string)
                                data.AppendFormat("<c r=\"{0}\" t=\"inlineStr\"><is><t>{1}</t></is></c>", strRef, v);
                            else if (v != null)
                                data.AppendFormat("<c r=\"{0}\"><v>{1}</v></c>", strRef, v);
                        }
                        data.Append("</row>");
                    }
                    add("xl/worksheets/sheet" + i + ".xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>" + data + "</sheetData></worksheet>");
                }
                add("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" + types + "</Types>");
                add("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                add("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets>" + list + "</sheets></workbook>");
                add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\">" + rels + "</Relationships>");
            }
            return strPath;
        }

        #region One test a job

        [Fact]
        public void NewTableHasTheCheckColumnAndNumberCells()
        {
            // Three data columns plus the check column make four. Column 0 holds a checked check
            // cell, and data cells use the number cell type with format N.
            Assert.True(Table.NewTable(3, 4));
            Assert.Same(Table.m_sheet, Sheet);
            Assert.Equal(4, Sheet.ColumnCount);
            Assert.Equal(4, Sheet.RowCount);
            Assert.IsType<CustomCheckCellType>(Sheet.Cells[3, 0].CellType);
            Assert.Equal(true, Sheet.GetValue(3, 0));
            Assert.Equal("N", Assert.IsType<CustomCellType>(Sheet.Cells[3, 3].CellType).FormatString);
        }

        [Fact]
        public void OpenReadsCsvAndTheChosenSheetOfAWorkbook()
        {
            // The quoted field holds a comma. Two fields per line plus the check column give a
            // count of 3, and row 0 holds the header.
            string strCsv = WriteFile("t.csv", "name,price\r\n\"a, b\",1200\r\n");
            Assert.Equal(3, Table.GetTempColumnCount(strCsv));
            Assert.True(Table.OpenTable(strCsv, false));
            Assert.Equal("a, b", Sheet.GetValue(1, 1));
            Assert.Equal(1200.0, Sheet.GetValue(1, 2));

            // The first sheet is a decoy. The second has a header, a row with a blank middle cell,
            // and an empty row.
            string strBook = WriteWorkbook("t.xlsx", new[] { new object[] { "x" } },
                new[] { new object[] { "a", "b", "c" }, new object[] { 1, null, 3 }, new object[0] });
            // The index counts from 0, so 1 picks the second sheet; OpenTable sets it back to -1
            // once used.
            ItiApp.IsTempSheetIndex = 1;
            Assert.Equal(4, Table.GetTempColumnCount(strBook));
            Assert.True(Table.OpenTable(strBook, false));
            Assert.Equal(-1, ItiApp.IsTempSheetIndex);
            // The empty third row is dropped, leaving the header and one data row. The blank cell
            // reads back null, and 3 becomes 3.0.
            Assert.Equal(2, Sheet.RowCount);
            Assert.Equal(3.0, Sheet.GetValue(1, 3));
            Assert.Null(Sheet.GetValue(1, 2));

            // An empty file has no columns to count and reports -2.
            Assert.Equal(-2, Table.GetTempColumnCount(WriteFile("empty.csv", "")));
        }

        [Fact]
        public void TheTableNamedOnTheCommandLineOpensIntoThePage()
        {
            // The stored previous path is put back right after the open, so the registry ends as
            // this test found it.
            string strPrevious = ItiRegistry.AutoValue.PreviousTablePath;
            // Tab-separated text: two fields plus the check column give three columns, and the
            // sheet must end up shown.
            ItiApp.TableName = WriteFile("cmd.txt", "x\ty\r\n1\t2\r\n");
            m_frame.OpenCommandLineTable();
            ItiRegistry.AutoValue.PreviousTablePath = strPrevious;
            Assert.Equal(3, Sheet.ColumnCount);
            Assert.Equal(2.0, Sheet.GetValue(1, 2));
            Assert.True(m_frame.SpreadMain.Visible);
        }

        [Fact]
        public void SavedTableReadsBackTheSame()
        {
            NewTable(2, 2);
            // A comma, quotes and a line break in one field must all come back unchanged from the
            // CSV written with ','. Three columns means no extra field was split off.
            Sheet.SetValue(0, 1, "a,\"b\"\nc");
            string strPath = Path.Combine(m_strDir, "out.csv");
            Table.WriteTableFile(strPath, ',');
            Assert.True(Table.OpenTable(strPath, false));
            Assert.Equal("a,\"b\"\nc", Sheet.GetValue(0, 1));
            Assert.Equal(12.0, Sheet.GetValue(1, 2));
            Assert.Equal(3, Sheet.ColumnCount);
        }

        [Fact]
        public void EnterMovesInTheChosenDirectionAndDeleteClears()
        {
            NewTable(3, 3);
            // The menu handler sets the Enter direction, so Enter from (1, 1) lands on (1, 2).
            Call("menuTableMovingDirectionRight_Click");
            Assert.Equal(ItiTableEnterAction.right, Table.m_enterAction);
            Sheet.SetActiveCell(1, 1);
            Table.KeyDown(new KeyEventArgs(Keys.Return));
            Assert.Equal(2, Sheet.ActiveColumnIndex);
            Assert.Equal(1, Sheet.ActiveRowIndex);
            // The selection covers rows 0-1 and columns 0-1, given as row, column, row count and
            // column count. Delete clears the data cell but leaves the check in column 0 set.
            Sheet.AddSelection(0, 0, 2, 2);
            Table.KeyDown(new KeyEventArgs(Keys.Delete));
            Assert.Null(Sheet.GetValue(1, 1));
            Assert.Equal(true, Sheet.GetValue(1, 0));
        }

        [Fact]
        public void AWholeRowCopiedPastesOntoAnotherRow()
        {
            NewTable(2, 4);
            // Column -1 with count -1 selects whole rows, so row 0 is copied as a row range.
            Sheet.AddSelection(0, -1, 1, -1);
            Call("contextCellCopy_Click");
            Assert.True(Clipboard.GetDataObject().GetDataPresent(typeof(RowClipInfoRange)));
            // Pasting onto row 3 writes row 0's values, so (3, 2) goes from 32 to 2, and the undo
            // brings back 32.
            Sheet.SetActiveCell(3, 1);
            Sheet.AddSelection(3, -1, 1, -1);
            Call("contextCellPaste_Click");
            Assert.Equal(2.0, Sheet.GetValue(3, 2));
            Call("contextCellUndo_Click");
            Assert.Equal(32.0, Sheet.GetValue(3, 2));
        }

        [Fact]
        public void UndoOfAColumnInsertGivesLinkedTextsTheirFieldBack()
        {
            NewTable(3, 2);
            ItiRect rect = AddText(1, "");
            // Field indices are sheet column numbers: the plain text reads column 2, the grouped
            // text 3 and the check 1.
            rect.TableFieldIndex = 2;
            // A text inside a group and a check are bound the same way.
            ItiRect grouped = new ItiRect(m_frame.Document);
            grouped.TableFieldIndex = 3;
            ItiGroup group = new ItiGroup(m_frame.Document);
            group.m_listGroupObject.Add(grouped);
            ItiCheck check = new ItiCheck(m_frame.Document);
            check.TableFieldIndex = 1;
            m_frame.Document.m_listObjects.AddRange(new ItiDrawObject[] { group, check });
            // Inserting at column 1 shifts every bound index at 1 or above up by one (2 to 3, 3 to
            // 4, 1 to 2), and the column count goes from 4 to 5.
            Sheet.AddSelection(-1, 1, -1, 1);
            Call("contextColumnInsert_Click");
            Assert.Equal(5, Sheet.ColumnCount);
            Assert.Equal(3, rect.TableFieldIndex);
            Assert.Equal(4, grouped.TableFieldIndex);
            Assert.Equal(2, check.TableFieldIndex);
            // The insert is recorded as a named undo step. Undo must restore both the columns and
            // every bound index.
            Assert.Equal("列の挿入", Table.GetUndoActionName());
            Call("contextCellUndo_Click");
            Assert.Equal(4, Sheet.ColumnCount);
            Assert.Equal(2, rect.TableFieldIndex);
            Assert.Equal(3, grouped.TableFieldIndex);
            Assert.Equal(1, check.TableFieldIndex);
            Assert.Equal(2.0, Sheet.GetValue(0, 2));
            // Redo shifts the indices again, and the re-inserted column gets the number cell type.
            Call("contextCellRedo_Click");
            Assert.Equal(3, rect.TableFieldIndex);
            Assert.IsType<CustomCellType>(Sheet.Cells[1, 1].CellType);
        }

        [Fact]
        public void AnEditedCellIsOneUndoStep()
        {
            NewTable(2, 2);
            Sheet.SetActiveCell(1, 2);
            // Edit mode on and off bracket the change, making the whole edit one undo step: undo
            // restores 12.0 and redo the new text.
            Call("fpSpread_EditModeOn", m_frame.SpreadMain, EventArgs.Empty);
            Sheet.SetValue(1, 2, "new");
            Call("fpSpread_EditModeOff", m_frame.SpreadMain, EventArgs.Empty);
            Assert.True(Table.CanUndo());
            Assert.True(Table.Undo());
            Assert.Equal(12.0, Sheet.GetValue(1, 2));
            Assert.True(Table.Redo());
            Assert.Equal("new", Sheet.GetValue(1, 2));
        }

        [Fact]
        public void AutoSizeIsUndone()
        {
            NewTable(2, 2);
            Sheet.SetValue(0, 1, "a rather long text for the column");
            // The width is taken before the auto size, so undo must return exactly this value.
            int nWidth = Sheet.GetColumnWidth(1);
            Call("toolStripTableAutoSize_Click");
            Assert.True(Sheet.GetColumnWidth(1) > nWidth);
            Call("contextCellUndo_Click");
            Assert.Equal(nWidth, Sheet.GetColumnWidth(1));
        }

        [Fact]
        public void TheMenuZoomsByTheStepsOfTheZoomList()
        {
            NewTable(2, 2);
            // Dispose leaves the zoom at step 3. One step in gives 1.25; two steps out from there
            // give 0.75 at step 2, and the document keeps the zoom too.
            Call("menuTableZoomIn_Click");
            Assert.Equal(1.25f, Sheet.ZoomFactor);
            Assert.Equal(1.25f, m_frame.Document.m_fTableZoom);
            Call("menuTableZoomOut_Click");
            Call("menuTableZoomOut_Click");
            Assert.Equal(0.75f, Sheet.ZoomFactor);
            Assert.Equal(2, ItiTableView.m_nIdxZoomTable);
        }

        [Fact]
        public void SeparatorFieldNamesAndClearingTheTable()
        {
            NewTable(2, 2);
            // The separator menu turns the setting off and strips the N format from existing
            // cells. A row added afterwards gets the empty format as well.
            Call("menuTableUseSeperator_Click");
            Assert.False(Table.m_bSetSeperator);
            Assert.Equal("", Sheet.Cells[1, 1].CellType.FormatString);
            Call("contextRowAdd_Click");
            Assert.Equal(3, Sheet.RowCount);
            Assert.Equal("", Sheet.Cells[2, 2].CellType.FormatString);

            Sheet.SetValue(0, 1, "price");
            // Row 0 becomes the column labels, taking the sheet from 3 rows to 2.
            Call("menuTableViewField_Click");
            Assert.Equal("price", Sheet.Columns.Get(1).Label);
            Assert.Equal(2, Sheet.RowCount);
            // With every row selected (through the header), as many rows again.
            Sheet.AddSelection(-1, 0, -1, 1);
            Call("contextRowAdd_Click");
            Assert.Equal(4, Sheet.RowCount);

            // InitTable returns true, removes the sheet and turns the separator setting off.
            Assert.True((bool)Call("InitTable"));
            Assert.Null(Table.m_sheet);
            Assert.Equal(0, m_frame.SpreadMain.Sheets.Count);
            Assert.False(Table.m_bSetSeperator);
        }

        [Fact]
        public void TheRowChosenInTheTableIsWhatLinkedTextsShow()
        {
            NewTable(2, 3);
            ItiRect rect = AddText(1, "");
            rect.TableFieldIndex = 2;
            // Selecting row 2 makes the linked text show cell (2, 2), which is 22. Commas are
            // removed in case the number is shown with grouping.
            Sheet.SetActiveCell(2, 1);
            Sheet.AddSelection(2, 1, 1, 1);
            Assert.Equal("22", rect.Text.Replace(",", ""));
            Sheet.SetValue(2, 2, "changed");
            // The change is passed on by calling the change handler by hand with the cell's row
            // and column.
            Call("fpSpread_Change", m_frame.SpreadMain, new ChangeEventArgs(Sheet, 2, 2));
            Assert.Equal("changed", rect.Text);
        }

        [Fact]
        public void FormulasComputeFromTextsAndTableCells()
        {
            NewTable(2, 2);
            AddText(1, "12");
            AddText(2, "30");
            ItiRect sum = AddText(3, "");
            // The trailing &'' turns the result into text. n1 and n2 are the texts with those
            // indices, so 12 + 30 = 42.
            sum.Formula = "n1+n2&''";
            m_frame.FormulaRefresh();
            Assert.Equal("42", sum.Text);
            // tB1 reads cell B1 of the separate formula sheet, which is set to 2 here, so 12 * 2 =
            // 24.
            sum.Formula = "n1*tB1&''";
            m_frame.SheetForFormula.SetValue(0, 1, "2");
            m_frame.FormulaRefresh();
            Assert.Equal("24", sum.Text);
        }

        [Fact]
        public void TheTableGoesIntoItsOwnWindowAndBack()
        {
            NewTable(2, 2);
            // The first click moves the sheet into its own window and collapses the lower panel.
            // The second click brings both the sheet and the toolbar back.
            Call("toolStripTableDock_Click", m_frame.ToolTableDock, EventArgs.Empty);
            Assert.IsType<ItiTblDlgFrame>(m_frame.SpreadMain.Parent);
            Assert.True(m_frame.ContainerAll.Panel2Collapsed);
            Call("toolStripTableDock_Click", m_frame.ToolTableDock, EventArgs.Empty);
            Application.DoEvents();
            Assert.Same(m_frame.ContainerAll.Panel2, m_frame.SpreadMain.Parent);
            Assert.Same(m_frame.ContainerAll.Panel2, m_frame.ToolTable.Parent);
            Assert.False(m_frame.ContainerAll.Panel2Collapsed);
        }

        [Fact]
        public void ATallTablePrintsOnSeveralPages()
        {
            // The preview controller keeps pages in memory, so their count can be compared with
            // the frame's own page count. The print sheet must be empty afterwards.
            NewTable(3, 120);
            PrintDocument doc = m_frame.TablePrintDocument;
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            Assert.True(m_frame.m_nPrintTablePages > 1);
            Assert.Equal(m_frame.m_nPrintTablePages, preview.GetPreviewPageInfo().Length);
            Assert.Equal(0, m_frame.SpreadForPrint.Sheets.Count);
        }

        [Fact]
        public void TheTablePrintsAfterItsPreviewAndPreviewsAfterItsPrint()
        {
            NewTable(3, 120);
            CountingPrinter printer = new CountingPrinter();
            m_frame.TablePrintDocument.PrintController = printer;
            // Three runs alternate the flag, and only one of them reaches this controller's start.
            // The pages it captured match the frame's count.
            using (Drive.Answer(f => f.Refresh(), false))
                Call("PrintTable", true);
            using (Drive.Answer(f => { }))
                Call("PrintTable", false);
            Assert.Equal(m_frame.m_nPrintTablePages, printer.GetPreviewPageInfo().Length);
            using (Drive.Answer(f => f.Refresh(), false))
                Call("PrintTable", true);
            Assert.Equal(1, printer.Runs);
        }

        [Fact]
        public void TheTablePrintSetupKeepsTheOrientationChosenAfterPrinter()
        {
            NewTable(3, 40);
            using (Drive.Answer(Drive.LandscapeAfterPrinter))
                Call("menuTableSetUpPrint_Click");
            Assert.True(m_frame.TablePrintDocument.DefaultPageSettings.Landscape);
        }

        /// <summary>The printer: counts its print runs.</summary>
        private class CountingPrinter : PreviewPrintController
        {
            /// <summary>
            /// Incremented at every print start, before the base controller begins capturing pages.
            /// </summary>
            public int Runs;

            public override void OnStartPrint(PrintDocument document, PrintEventArgs e)
            {
                Runs++;
                base.OnStartPrint(document, e);
            }
        }

        #endregion

        #region Rules

        [Fact]
        public void StoredFormulasBecomeSheetFormulas()
        {
            // n followed by a number becomes an SG reference, and t followed by a cell name loses
            // the t. The quoted 'n3 tB2' is kept as it stands.
            Assert.Equal("SG3+B2&''", MainFrame.SheetFormulaOf("n3+tB2&''"));
            Assert.Equal("'n3 tB2'&\"x'y\"", MainFrame.SheetFormulaOf("'n3 tB2'&\"x^ü^y\""));
            Assert.Equal("name+SG12", MainFrame.SheetFormulaOf("name+n12"));
        }

        [Fact]
        public void WorkbookRowsLoseTheirEmptyEndsAndKeepNumbers()
        {
            List<string> names;
            // Rows are trimmed at the end: the first keeps only a, the second keeps its leading
            // null before 2.5, and the all-null last row is dropped.
            List<List<List<object>>> sheets = ItiTable.ReadWorkbook(File.ReadAllBytes(WriteWorkbook("r.xlsx",
                new[] { new object[] { "a", null, null }, new object[] { null, 2.5 }, new object[] { null } })), out names);
            Assert.Equal(new[] { "S1" }, names);
            Assert.Equal(2, sheets[0].Count);
            Assert.Single(sheets[0][0]);
            Assert.Equal(new object[] { null, 2.5 }, sheets[0][1]);
        }

        [Fact]
        public void FileFieldsBecomeNumbersOnlyWhenWrittenPlainly()
        {
            // Only plain numbers become doubles. A leading zero or a thousands separator keeps the
            // text, and an empty field reads as null.
            Assert.Equal(-3.5, ItiTable.CellValueOf("-3.5"));
            Assert.Equal("007", ItiTable.CellValueOf("007"));
            Assert.Equal("1,000", ItiTable.CellValueOf("1,000"));
            Assert.Null(ItiTable.CellValueOf(""));
        }

        #endregion
    }
}
