/*
 * Drives the Template Creator (frmGenerateTemplate) and the template editor
 * (frmAvailableTemplates) through their steps. It then checks the workbook they write, read with
 * ClosedXML, the Data tables they create or change, and the sheet and column metadata read back
 * through TemplateEditorSQL. Helpers fill sheet boxes and column tabs by the child-control index
 * of each field, pick the starting cell in the selector window, and run Generate while pumping
 * messages until the wizards' background workers finish. Wizard state lives in static fields, so
 * each window is opened with its own FormClosed reset run first. The tests cover creation,
 * editing, a save that fails and must write nothing, and a refused sheet name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Lannoza.TemplateGenerator;
using Xunit;
using static Lannoza.Tests.Ui;

namespace Lannoza.Tests
{
    public class TemplateWizardTests
    {
        /// <summary>Clicks a wizard button; no message may appear.</summary>
        static void Click(Control f, string name)
        {
            // Settling inside Answer means that messages raised by work queued after the click are
            // also collected, and so also asserted absent.
            Assert.Empty(Dialogs.Answer(() =>
            {
                Find<Button>(f, name).PerformClick();
                Dialogs.Settle();
            }));
        }

        /// <summary>Pumps messages until the condition holds (the wizards' workers report back on the UI thread).</summary>
        static void WaitFor(Func<bool> done)
        {
            // At most 800 rounds of pumping plus a 25 ms sleep, about 20 seconds of sleeping in
            // all. The final Assert makes a timeout fail the test instead of letting it go on.
            for (int i = 0; i < 800 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
            Assert.True(done());
        }

        /// <summary>Runs the window's own reset of the static wizard state (its FormClosed handler).</summary>
        static void Reset(Form f)
        {
            // The handler is named after the window's type, for example
            // frmGenerateTemplate_FormClosed, and is called with the form as sender.
            f.GetType().GetMethod(f.GetType().Name + "_FormClosed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
        }

        /// <summary>Opens a wizard with its static state reset.</summary>
        static T Open<T>() where T : Form, new()
        {
            var f = new T();
            // The reset runs before Show, so static state left by an earlier test is not loaded
            // into the new window.
            Reset(f);
            f.Show();
            Dialogs.Settle();
            return f;
        }

        /// <summary>Opens the Template Creator and passes step 1 with the template "Assets".</summary>
        static frmGenerateTemplate OpenCreatorAtSheets()
        {
            var f = Open<frmGenerateTemplate>();
            Find<TextBox>(f, "tbNewTemplateName").Text = "Assets";
            Find<TextBox>(f, "tbNewTemplateDesc").Text = "Asset register";
            Click(f, "btnStep1next");
            return f;
        }

        /// <summary>Fills a step-2 sheet box as the user does: name, description, input area (0 Table, 1 Named Range).</summary>
        static void SetSheet(Control sheets, int index, string name, int inputArea)
        {
            // Within a sheet box, child 1 is the name, child 3 the description and child 6 the
            // input-area combo. The name box is focused first, as a user would do, before its text
            // is set.
            Control box = sheets.Controls[index];
            box.Controls[1].Focus();
            box.Controls[1].Text = name;
            box.Controls[3].Text = name + " sheet";
            ((ComboBox)box.Controls[6]).SelectedIndex = inputArea;
        }

        /// <summary>Fills a step-3 column tab: name, type (0 String, 1 Date, 2 Number, 3 List) and list values added with Add.</summary>
        static void SetColumn(TabControl columns, int index, string name, int type, params string[] values)
        {
            TabPage tab = columns.TabPages[index];
            // The tab is selected before its fields are set, as when the user works on it.
            columns.SelectedTab = tab;
            tab.Controls[1].Focus();
            tab.Controls[1].Text = name;
            ((ComboBox)tab.Controls[3]).SelectedIndex = type;
            foreach (string value in values)
            {
                AddValue(tab, value);
            }
        }

        static void AddValue(TabPage tab, string value)
        {
            ((TabControl)tab.Parent).SelectedTab = tab;
            ((Button)tab.Controls[7].Controls[0]).PerformClick();
            ListView list = (ListView)tab.Controls[7].Controls[3];
            list.Items[list.Items.Count - 1].Text = value;
        }

        /// <summary>Clicks "Choose Input Table / Range starting cell...", picks B5 in the selector window and closes it.</summary>
        static void PickStartingCell(Form f)
        {
            Find<Button>(f, "btnStep4ChooseStartingCell").PerformClick();
            Form window = null;
            // The selector window appears only after the worker has started it, so its presence is
            // polled for.
            WaitFor(() => (window = SelectorWindow()) != null);
            // A second click while the selector is open starts nothing.
            Find<Button>(f, "btnStep4ChooseStartingCell").PerformClick();
            DataGridView grid = (DataGridView)window.Controls[0];
            MethodInfo onCellClick = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            // Column 1, row 4 in zero-based indices is cell B5. The click and the later Close are
            // posted through the window's BeginInvoke so that they run on the thread that owns it.
            window.BeginInvoke(new Action(() => onCellClick.Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, 4) })));
            WaitFor(() => Find<TextBox>(f, "tbStep4ExcelInputRange").Text != "");
            window.BeginInvoke(new Action(window.Close));
            var selector = (System.ComponentModel.BackgroundWorker)f.GetType().GetField("bgwExcelSelector", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            // Waiting for both the disposal and the idle bgwExcelSelector worker ensures the
            // selector has fully finished before generation starts.
            WaitFor(() => window.IsDisposed && !selector.IsBusy);
            Dialogs.Settle();
        }

        /// <summary>Sets the file the Browse button's save dialog would give.</summary>
        static void SetExcelLocation(Form f, string path)
        {
            Find<TextBox>(f, "tbExcelLocation").Text = path;
            // excelTemplateLocation is a public static field, hence the null target. Generation
            // reads the path from there as well as from the text box.
            f.GetType().GetField("excelTemplateLocation").SetValue(null, path);
        }

        /// <summary>Clicks Generate on a file that cannot be written (a folder); gives the one message shown.</summary>
        static string GenerateFails(Form f, string folder)
        {
            SetExcelLocation(f, folder);
            Button generate = Find<Button>(f, "btnStep4Execute");
            return Dialogs.Answer(() =>
            {
                generate.PerformClick();
                // The Generate button becomes enabled again once the failed attempt is over.
                // Single() then asserts that exactly one message was shown.
                WaitFor(() => generate.Enabled);
            }).Single();
        }

        /// <summary>Clicks Generate and answers the closing message; gives the messages shown.</summary>
        static List<string> Generate(Form f)
        {
            return Dialogs.Answer(() =>
            {
                Find<Button>(f, "btnStep4Execute").PerformClick();
                // A successful generation closes the wizard, so disposal marks the end of the run.
                // Its closing message is answered inside Answer.
                WaitFor(() => f.IsDisposed);
            });
        }

        /// <summary>
        /// Returns the table's column names in ordinal order. For a table that does not exist the
        /// list is empty, which the tests use to assert absence.
        /// </summary>
        static List<string> TableColumns(string table)
        {
            List<string> columns = new List<string>();
            using (SqlConnection cn = new SqlConnection(DBConnection.ConnectionString))
            using (SqlCommand cmd = new SqlCommand("select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = @t order by ORDINAL_POSITION", cn))
            {
                cmd.Parameters.Add("@t", System.Data.SqlDbType.NVarChar, 128).Value = table;
                cn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read()) columns.Add(reader["COLUMN_NAME"].ToString());
                }
            }
            return columns;
        }

        /// <summary>Runs the Template Creator through its steps: sheet "Asset List" (Table) and "Risks" (Named Range).</summary>
        static string CreateTemplate(string path)
        {
            // The messages are joined with "|", so callers can check the first one with
            // StartsWith.
            return string.Join("|", Generate(FillCreator(path)));
        }

        /// <summary>Takes the Template Creator to step 4 with the sheets of CreateTemplate.</summary>
        static frmGenerateTemplate FillCreator(string path)
        {
            var f = OpenCreatorAtSheets();

            var sheets = Find<FlowLayoutPanel>(f, "flpStep2Sheets");
            // Asset List uses input area 0 (Table); the second box, added by the increase button,
            // makes Risks a Named Range.
            SetSheet(sheets, 0, "Asset List", 0);
            Click(f, "btnStep2SheetsIncrease");
            SetSheet(sheets, 1, "Risks", 1);
            Click(f, "btnStep2next");

            var columns = Find<TabControl>(f, "dtcStep3ColConfig");
            // Three increases give Asset List four column tabs, filled as String, Date, Number and
            // List.
            for (int i = 0; i < 3; i++) Click(f, "btnStep3ColumnIncrease");
            SetColumn(columns, 0, "Name", 0);
            SetColumn(columns, 1, "Acquired", 1);
            SetColumn(columns, 2, "Cost", 2);
            SetColumn(columns, 3, "Category", 3, "IT", "Plant");
            // Choosing index 1 switches step 3 to Risks, which is then given two column tabs.
            Find<ComboBox>(f, "cbSheetToDefine").SelectedIndex = 1;
            Dialogs.Settle();
            Click(f, "btnStep3ColumnIncrease");
            SetColumn(columns, 0, "Risk", 0);
            SetColumn(columns, 1, "Level", 3, "Low", "High");
            Click(f, "btnStep3next");

            SetExcelLocation(f, path);
            PickStartingCell(f);
            return f;
        }

        [Fact]
        public void CreatorWritesWorkbookTablesAndMetadata()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            string path = Path.Combine(TestDatabase.TempFolder("creator"), "Assets.xlsx");

            Assert.StartsWith("Template Creation Successful:", CreateTemplate(path));

            using (XLWorkbook workbook = new XLWorkbook(path))
            {
                // Sheet names are written upper-case with underscores in place of spaces, after a
                // DATA sheet.
                Assert.Equal(new[] { "DATA", "ASSET_LIST", "RISKS" }, workbook.Worksheets.Select(s => s.Name));
                // The table has its header in row 5 and one data row, across the four columns B to
                // E.
                Assert.Equal("B5:E6", workbook.Worksheet("ASSET_LIST").Table("ASSET_LIST").RangeAddress.ToString());
                // The named range covers rows 6 to 26, which is 21 rows, in the two Risks columns
                // B and C.
                Assert.Equal("RISKS!$B$6:$C$26", workbook.DefinedName("RISKS").RefersTo);
            }
            // The table name is the sheet name plus "__" and the model id, and its key column is
            // that name plus "Id". With model id 7, for example, this gives Data.Asset_List__7
            // with key Asset_List__7Id. MinorId comes after the user's columns.
            Assert.Equal(new[] { "Asset_List__" + modelId + "Id", "Name", "Acquired", "Cost", "Category", "MinorId" }, TableColumns("Asset_List__" + modelId));
            Assert.Equal(new[] { "Risks__" + modelId + "Id", "Risk", "Level", "MinorId" }, TableColumns("Risks__" + modelId));
            using (SqlConnection cn = new SqlConnection(DBConnection.ConnectionString))
            {
                // The stored delete statement removes a row by its key.
                cn.Open();
                // The row inserted into the new table is expected to get key 1, so the stored
                // DeleteCommand, bound with @Asset_ListId = 1, affects exactly one row.
                new SqlCommand("insert into Data.Asset_List__" + modelId + " (Name, MinorId) values ('Crane', 1)", cn).ExecuteNonQuery();
                SqlCommand delete = new SqlCommand((string)new SqlCommand("select DeleteCommand from Conf.DataTables where TableName = 'Data.Asset_List__" + modelId + "'", cn).ExecuteScalar(), cn);
                delete.Parameters.Add("@Asset_ListId", System.Data.SqlDbType.Int).Value = 1;
                Assert.Equal(1, delete.ExecuteNonQuery());
            }

            TemplateEditorModel template = TemplateEditorSQL.GetEditableTemplates().Single();
            Assert.Equal("Assets", template.TemplateName);
            Assert.Equal(modelId, template.ModelId);
            // SheetsConfigs is a static list, so it is cleared first to hold only this template's
            // sheets.
            frmAvailableTemplates.SheetsConfigs.Clear();
            TemplateEditorSQL.LoadTemplateSheetsInList(template.GeneratedTemplateId);
            List<Sheet> sheets = frmAvailableTemplates.SheetsConfigs;
            Assert.Equal(new[] { "ASSET_LIST:0", "RISKS:1" }, sheets.Select(s => s.SheetName + ":" + s.SheetInputAreaTypeId));
            TemplateEditorSQL.LoadTemplateColumnsInListProperty(sheets[0].SheetTableId);
            // The stored type ids match the combo indices that SetColumn chose.
            Assert.Equal(new[] { "Name:0", "Acquired:1", "Cost:2", "Category:3" }, sheets[0].Columns.Select(c => c.ColumnName + ":" + c.ColumnTypeId));
            Assert.Equal(new[] { "IT", "Plant" }, TemplateEditorSQL.GetColumnListOfValues(sheets[0].Columns[3].DataColumnId).Select(v => v.ListValueText));
        }
    
        [Fact]
        public void EditorRenamesAddsAndRegenerates()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            string folder = TestDatabase.TempFolder("editor");
            Assert.StartsWith("Template Creation Successful:", CreateTemplate(Path.Combine(folder, "Assets.xlsx")));

            var f = Open<frmAvailableTemplates>();
            Assert.Equal("Assets", Find<ComboBox>(f, "cbStep1TemplateName").Text);
            Click(f, "btnStep1next");
            var steps = Find<TabControl>(f, "tcEditTemplateSteps");
            // Step 1 loads the template on a worker, so the test waits until the wizard reaches
            // tab 1.
            WaitFor(() => steps.SelectedIndex == 1);

            var sheets = Find<FlowLayoutPanel>(f, "flpStep2Sheets");
            Assert.Equal(new[] { "ASSET_LIST", "RISKS" }, sheets.Controls.Cast<Control>().Select(b => b.Controls[1].Text));
            // The second sheet box, Risks, is renamed to "Risk Register".
            sheets.Controls[1].Controls[1].Text = "Risk Register";
            Click(f, "btnStep2next");
            Assert.Equal(2, steps.SelectedIndex);

            var columns = Find<TabControl>(f, "dtcStep3ColConfig");
            Assert.Equal(new[] { "Name", "Acquired", "Cost", "Category" }, columns.TabPages.Cast<TabPage>().Select(t => t.Controls[1].Text));
            // "Unit Cost" is kept with its space as the workbook header but becomes Unit_Cost as
            // the SQL column and the stored name.
            columns.TabPages[2].Controls[1].Text = "Unit Cost";
            AddValue(columns.TabPages[3], "Vehicle");
            Click(f, "btnStep3ColumnIncrease");
            SetColumn(columns, 4, "Owner", 0);
            Click(f, "btnStep3next");
            Assert.Equal(3, steps.SelectedIndex);

            string path = Path.Combine(folder, "Assets2.xlsx");
            SetExcelLocation(f, path);
            PickStartingCell(f);
            Assert.StartsWith("Template Update Successful:", string.Join("|", Generate(f)));

            // Owner is added after MinorId, so an existing table gains the new column at its end.
            // The renamed sheet gets a new table, and the old Risks table is gone.
            Assert.Equal(new[] { "Asset_List__" + modelId + "Id", "Name", "Acquired", "Unit_Cost", "Category", "MinorId", "Owner" }, TableColumns("Asset_List__" + modelId));
            Assert.Equal(new[] { "Risk_Register__" + modelId + "Id", "Risk", "Level", "MinorId" }, TableColumns("Risk_Register__" + modelId));
            Assert.Empty(TableColumns("Risks__" + modelId));

            frmAvailableTemplates.SheetsConfigs.Clear();
            TemplateEditorSQL.LoadTemplateSheetsInList(TemplateEditorSQL.GetEditableTemplates().Single().GeneratedTemplateId);
            List<Sheet> stored = frmAvailableTemplates.SheetsConfigs;
            Assert.Equal(new[] { "ASSET_LIST:0", "RISK_REGISTER:1" }, stored.Select(s => s.SheetName + ":" + s.SheetInputAreaTypeId));
            TemplateEditorSQL.LoadTemplateColumnsInListProperty(stored[0].SheetTableId);
            Assert.Equal(new[] { "Name", "Acquired", "Unit_Cost", "Category", "Owner" }, stored[0].Columns.Select(c => c.ColumnName));
            Assert.Equal(new[] { "IT", "Plant", "Vehicle" }, TemplateEditorSQL.GetColumnListOfValues(stored[0].Columns[3].DataColumnId).Select(v => v.ListValueText));

            using (XLWorkbook workbook = new XLWorkbook(path))
            {
                Assert.Equal(new[] { "DATA", "ASSET_LIST", "RISK_REGISTER" }, workbook.Worksheets.Select(s => s.Name));
                IXLWorksheet assets = workbook.Worksheet("ASSET_LIST");
                Assert.Equal(new[] { "Name", "Acquired", "Unit Cost", "Category", "Owner" }, new[] { "B5", "C5", "D5", "E5", "F5" }.Select(c => assets.Cell(c).GetString()));
                // The added column widens the table by one, to F.
                Assert.Equal("B5:F6", assets.Table("ASSET_LIST").RangeAddress.ToString());
                // The Category validation refers to three DATA cells, one for each of IT, Plant
                // and Vehicle.
                Assert.Equal("DATA!$A$150:$A$152", assets.Cell("E6").GetDataValidation().Value);
                Assert.Equal("RISK_REGISTER!$B$6:$C$26", workbook.DefinedName("RISK_REGISTER").RefersTo);
            }
        }

        [Fact]
        public void CreatorWritesNothingWhenTheWorkbookCannotBeSaved()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            string folder = TestDatabase.TempFolder("creator-unwritable");
            // The path passed here is the folder itself, which cannot be written as a file.
            var f = FillCreator(folder);

            // After the failed save, no template is stored and no Asset_List table exists.
            Assert.StartsWith("Template Creation Failed:", GenerateFails(f, folder));
            Assert.Empty(TemplateEditorSQL.GetEditableTemplates());
            Assert.Empty(TableColumns("Asset_List__" + modelId));

            // The same window, given a writable file, then succeeds and stores exactly one
            // template.
            SetExcelLocation(f, Path.Combine(folder, "Assets.xlsx"));
            Assert.StartsWith("Template Creation Successful:", string.Join("|", Generate(f)));
            Assert.Single(TemplateEditorSQL.GetEditableTemplates());
        }

        [Fact]
        public void EditorKeepsColumnsOfTheShownSheetAndStartsAgainWhenReopened()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            string folder = TestDatabase.TempFolder("editor-sheets");
            Assert.StartsWith("Template Creation Successful:", CreateTemplate(Path.Combine(folder, "Assets.xlsx")));
            string[] assetColumns = { "Asset_List__" + modelId + "Id", "Name", "Acquired", "Cost", "Category", "MinorId" };

            var f = Open<frmAvailableTemplates>();
            Click(f, "btnStep1next");
            var steps = Find<TabControl>(f, "tcEditTemplateSteps");
            WaitFor(() => steps.SelectedIndex == 1);
            Click(f, "btnStep2next");
            // Risks is shown in step 3 and then removed in step 2, so step 3 shows Asset List again.
            Find<ComboBox>(f, "cbStep3SheetToDefine").SelectedIndex = 1;
            Dialogs.Settle();
            Click(f, "btnStep3back");
            // Decrease removes the last sheet box, Risks, after one question answered Yes.
            Assert.Single(Dialogs.Answer(() => Find<Button>(f, "btnStep2SheetsDecrease").PerformClick(), DialogResult.Yes));
            Click(f, "btnStep2next");
            var columns = Find<TabControl>(f, "dtcStep3ColConfig");
            columns.TabPages[2].Controls[1].Text = "Unit Cost";
            Click(f, "btnStep3next");
            Assert.Equal(3, steps.SelectedIndex);

            PickStartingCell(f);
            // The failed update leaves Asset_List's columns unchanged, with Cost not renamed, and
            // keeps the Risks table even though the sheet was removed.
            Assert.StartsWith("Template Update Failed:", GenerateFails(f, folder));
            Assert.Equal(assetColumns, TableColumns("Asset_List__" + modelId));
            Assert.NotEmpty(TableColumns("Risks__" + modelId));
            // Going back to step 3 keeps the unsaved "Unit Cost" edit in the tabs.
            Click(f, "btnStep4back");
            Assert.Equal(new[] { "Name", "Acquired", "Unit Cost", "Category" }, columns.TabPages.Cast<TabPage>().Select(t => t.Controls[1].Text));

            // Closed and opened again from the ribbon, the editor starts again: step 4 offers the
            // default file and no starting cell, not those of the closed session.
            Assert.Single(Dialogs.Answer(() => Find<Button>(f, "btnStep3Cancel").PerformClick(), DialogResult.Yes));
            // This window is not given a Reset, so its fresh start relies on the closing of the
            // previous window.
            var g = new frmAvailableTemplates();
            g.Show();
            Dialogs.Settle();
            Click(g, "btnStep1next");
            WaitFor(() => Find<TabControl>(g, "tcEditTemplateSteps").SelectedIndex == 1);
            Click(g, "btnStep2next");
            Click(g, "btnStep3next");
            // The default file is the template name, Assets, with .xlsx in the Desktop folder.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\Assets.xlsx", Find<TextBox>(g, "tbExcelLocation").Text);
            Assert.Equal("", Find<TextBox>(g, "tbStep4ExcelInputRange").Text);
            g.Close();
        }

        [Fact]
        public void SheetNameOfAnExistingTableIsRefused()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            // A table with the same name as the sheet "Assets" would produce is created in
            // advance, so the name clashes.
            GeneratorAndEditorSQL.ExecuteSQLCommand("create table Data.Assets__" + modelId + " (Id int)");
            var f = OpenCreatorAtSheets();
            var sheets = Find<FlowLayoutPanel>(f, "flpStep2Sheets");
            SetSheet(sheets, 0, "Assets", 0);
            Click(f, "btnStep2next");

            // The wizard stays on step 2, which is tab index 1, and shows the error on the sheet's
            // name box through its error provider.
            Assert.Equal(1, Find<TabControl>(f, "tcGenerateTemplateSteps").SelectedIndex);
            var errors = (ErrorProvider)f.GetType().GetField("errorProvider1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            Assert.Equal("This name is already used by an existing SQL table. Please choose a different name.", errors.GetError(sheets.Controls[0].Controls[1]));
            f.Close();
        }
    }
}
