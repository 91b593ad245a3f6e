/*
 * Generates Excel templates through ExcelOperations and reopens each saved workbook with ClosedXML
 * to check its contents. The first test builds a table sheet and a named-range sheet, then checks
 * naming, the hidden DATA sheet of list values, formats, validations and the watermark property.
 * The second checks protection and navigation hyperlinks. The third runs the blocking cell
 * selector on a worker thread and drives its window from the test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Lannoza.CoreModels;
using Lannoza.TemplateGenerator;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Lannoza.Tests
{
    public class ExcelTemplateTests
    {
        [Fact]
        public void TemplateWorkbookHoldsSheetsTableNameListsAndWatermark()
        {
            TestDatabase.Connect();
            string msg;
            DataCollection.CreateModelGroup("Group X", "", out msg);
            long groupId = DataCollection.GetModelGroups().Single().Id;
            DataCollection.CreateModel(groupId, "Model X", "", out msg);
            Model model = DataCollection.GetModelsInGroup(groupId).Single();
            // The generated workbook is later expected to carry this same 36-character watermark
            // in its ModelWatermark custom property.
            Assert.Equal(36, model.ModelWatermark.Length);

            // Column types: 0 string, 1 date, 2 number, 3 list. Input areas: 0 table, 1 named range.
            Sheet assets = new Sheet("Asset List", 1, "", false, 0, 1);
            assets.Columns.Add(new Sheet.Column(1, 0, "Name", 0, false));
            assets.Columns.Add(new Sheet.Column(2, 0, "Acquired", 1, false));
            assets.Columns.Add(new Sheet.Column(3, 0, "Cost", 2, false));
            assets.Columns.Add(new Sheet.Column(4, 0, "Category", 3, Values("IT", "Plant", "Vehicle"), false));
            Sheet risks = new Sheet("Risks", 2, "", false, 1, 2);
            risks.Columns.Add(new Sheet.Column(1, 0, "Risk", 0, false));
            risks.Columns.Add(new Sheet.Column(2, 0, "Due", 1, false));
            risks.Columns.Add(new Sheet.Column(3, 0, "Level", 3, Values("Low", "Medium", "High"), false));
            string path = Path.Combine(TestDatabase.TempFolder("template"), "Template.xlsx");

            // The 5 and 2 passed here match where the headers land below, row 5 starting at column
            // B. An empty result from Dialogs.Answer means no messages were raised during
            // generation.
            Assert.Empty(Dialogs.Answer(() => ExcelOperations.CreateExcelFile((int)model.Id, new List<Sheet> { assets, risks }, path, 5, 2, false)));

            using (XLWorkbook workbook = new XLWorkbook(path))
            {
                // Sheet names are upper-cased with spaces turned into underscores, so "Asset List"
                // becomes ASSET_LIST, and DATA comes first.
                Assert.Equal(new[] { "DATA", "ASSET_LIST", "RISKS" }, workbook.Worksheets.Select(s => s.Name));
                Assert.Equal(model.ModelWatermark, workbook.CustomProperty("ModelWatermark").GetValue<string>());

                // DATA column = sheet position; a list column at position p starts at row 50*(p-1).
                IXLWorksheet data = workbook.Worksheet("DATA");
                Assert.Equal(XLWorksheetVisibility.Hidden, data.Visibility);
                // Worked example: Category is column 4 of the sheet at position 1, so its values
                // start at row 50*(4-1) = 150 in DATA column A, one row per value in ListValue
                // order; Level is column 3 of sheet 2, giving rows from 100 in column B.
                Assert.Equal(new[] { "IT", "Plant", "Vehicle" }, new[] { 150, 151, 152 }.Select(r => data.Cell(r, 1).GetString()));
                Assert.Equal(new[] { "Low", "Medium", "High" }, new[] { 100, 101, 102 }.Select(r => data.Cell(r, 2).GetString()));

                IXLWorksheet table = workbook.Worksheet("ASSET_LIST");
                Assert.Equal(new[] { "Name", "Acquired", "Cost", "Category" }, new[] { "B5", "C5", "D5", "E5" }.Select(c => table.Cell(c).GetString()));
                Assert.Equal("B5:E6", table.Table("ASSET_LIST").RangeAddress.ToString());
                Assert.Equal("TableStyleMedium13", table.Table("ASSET_LIST").Theme.Name);
                Assert.Equal("DD.MM.YYYY", table.Cell("C6").Style.NumberFormat.Format);
                Assert.Equal("0", table.Cell("D6").Style.NumberFormat.Format);
                // The list column validates against exactly the DATA cells counted above.
                Assert.Equal("DATA!$A$150:$A$152", table.Cell("E6").GetDataValidation().Value);

                IXLWorksheet range = workbook.Worksheet("RISKS");
                Assert.Equal(new[] { "Risk", "Due", "Level" }, new[] { "B5", "C5", "D5" }.Select(c => range.Cell(c).GetString()));
                // The named-range layout reserves rows 6 to 26 under the header, and the checks
                // below look at row 26, its last row, for format, validation and border.
                Assert.Equal("RISKS!$B$6:$D$26", workbook.DefinedName("RISKS").RefersTo);
                Assert.Equal("DD.MM.YYYY", range.Cell("C26").Style.NumberFormat.Format);
                Assert.Equal("DATA!$B$100:$B$102", range.Cell("D26").GetDataValidation().Value);
                Assert.Equal(XLBorderStyleValues.Thin, range.Cell("D26").Style.Border.BottomBorder);
            }
        }

        [Fact]
        public void ProtectedSheetWithTheAlternativeLayoutIsSavedProtectedWithItsNavigationButtons()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            Sheet assets = new Sheet("Asset List", 1, "", true, 0, 1);
            assets.Columns.Add(new Sheet.Column(1, 0, "Name", 0, false));
            Sheet risks = new Sheet("Risks", 2, "", false, 1, 2);
            risks.Columns.Add(new Sheet.Column(1, 0, "Risk", 0, false));
            string path = Path.Combine(TestDatabase.TempFolder("protected"), "Template.xlsx");

            // Only assets is built with the fourth constructor argument true, and the final
            // argument to CreateExcelFile is true here.
            Assert.Empty(Dialogs.Answer(() => ExcelOperations.CreateExcelFile((int)modelId, new List<Sheet> { assets, risks }, path, 5, 2, true)));

            using (XLWorkbook workbook = new XLWorkbook(path))
            {
                IXLWorksheet protectedSheet = workbook.Worksheet("ASSET_LIST");
                Assert.True(protectedSheet.IsProtected);
                Assert.False(workbook.Worksheet("RISKS").IsProtected);
                // The stand-in keeps each navigation button as the cell under it, linked to its sheet.
                Assert.Equal(new[] { "ASSET_LIST!A1", "RISKS!A1" }, protectedSheet.Hyperlinks.Select(h => h.InternalAddress));
                Assert.Equal("RISKS", protectedSheet.Hyperlinks.Last().Cell.GetString());
            }
        }

        [Fact]
        public void SelectorReportsTheClickedCellAndReturnsWhenClosed()
        {
            string path = Path.Combine(TestDatabase.TempFolder("selector"), "Selector.xlsx");
            List<string> picked = new List<string>();
            // LoadExcelSelector runs on its own thread because it does not return until the window
            // closes; each picked cell is recorded as its relative address, absolute address and
            // row,column.
            Thread worker = new Thread(() => ExcelOperations.LoadExcelSelector(path, cell => picked.Add(cell.get_Address(0, 0, Excel.XlReferenceStyle.xlA1, Type.Missing, Type.Missing) + " " + cell.Address[1, Type.Missing, Excel.XlReferenceStyle.xlA1, Type.Missing] + " " + cell.Row + "," + cell.Column)));
            worker.Start();

            Form window = null;
            // Polls every 50 ms, for up to about ten seconds, until the selector window appears.
            for (int i = 0; i < 200 && window == null; i++)
            {
                Thread.Sleep(50);
                window = Ui.SelectorWindow();
            }
            Assert.NotNull(window);
            DataGridView grid = (DataGridView)window.Controls[0];
            // OnCellClick is protected, so reflection raises the grid's CellClick as a user click
            // would; indices are zero-based, so column 1, row 4 is cell B5, matching the expected
            // "B5 $B$5 5,2".
            MethodInfo onCellClick = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            window.Invoke(new Action(() => onCellClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 4) })));
            // The click alone must not end the selector; only closing it does, and the Join below
            // waits up to ten seconds for that.
            Assert.True(worker.IsAlive);
            window.Invoke(new Action(window.Close));

            Assert.True(worker.Join(10000));
            Assert.Equal(new[] { "B5 $B$5 5,2" }, picked);
            Assert.True(File.Exists(path));
        }

        /// <summary>
        /// Each value gets a zero first argument and is numbered from 1 in the order given.
        /// </summary>
        static List<Sheet.Column.ListValue> Values(params string[] texts)
        {
            return texts.Select((text, i) => new Sheet.Column.ListValue(0, text, i + 1)).ToList();
        }
    }
}
