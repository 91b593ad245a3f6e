/*
 * Tests the Copy Data window (frmRiskFactor), which copies or moves data rows from one segment's
 * minor version into another's. Each data test builds a model with segments East and West and
 * seeds East's minor with SQL. It then opens the window with West as destination, ticks grid rows,
 * presses Copy or Move, and reads the destination back. In ERM mode, risk and action UniqueIds
 * extend their parent's id with a suffix, and the ERM test checks that copies and moves rebuild
 * these ids under the new parent. The last test checks that the main window brings an open Copy
 * Data child forward instead of opening a second one.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lannoza.CoreModels;
using Xunit;
using static Lannoza.Tests.Ui;

namespace Lannoza.Tests
{
    public class RiskFactorTests
    {
        /// <summary>Runs SQL that no window of the program writes (test data); gives column v of each row.</summary>
        static List<string> Sql(string sql)
        {
            // Each query must alias its result column v. Statements that return no result set
            // leave the list empty, and a NULL value becomes an empty string through
            // DBNull.ToString().
            var rows = new List<string>();
            using (var conn = new SqlConnection(DBConnection.ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        rows.Add(rdr["v"].ToString());
                    }
                }
            }
            return rows;
        }

        /// <summary>One group and model with a major and segments East and West; gives their minors.</summary>
        static long[] ModelWithTwoMinors()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId, true, "East", "West");
            long majorId = DataCollection.GetMajorsInGroup(groupId)[0].Id;
            // This yields one minor per segment, in the order GetSegmentsInModel lists them. The
            // tests use [0] as the source and [1] as the destination. Single() also asserts that
            // each segment has exactly one minor in the major.
            return DataCollection.GetSegmentsInModel(modelId).Select(s => (long)DataCollection.GetMinorVersions(modelId, majorId, s.Id).Single().Id).ToArray();
        }

        /// <summary>Opens the window in the given mode with West as the destination segment and the sheet chosen.</summary>
        static frmRiskFactor Open(bool erm, string sheet)
        {
            var f = new frmRiskFactor();
            f.Show();
            Find<CheckBox>(f, "ckbERM").Checked = erm;
            // Index 1 is the second destination entry, which the summary names as West.
            Find<ComboBox>(f, "cbSegmentNew").SelectedIndex = 1;
            var datasheet = Find<ComboBox>(f, "cbDatasheetOld");
            // FindStringExact returns -1 when no entry matches, which leaves the sheet combo with
            // no selection.
            datasheet.SelectedIndex = datasheet.FindStringExact(sheet);
            return f;
        }

        /// <summary>Ticks the grid row showing the given item, as a click in its check box does.</summary>
        static void Tick(frmRiskFactor f, string itemName)
        {
            var grid = Find<GridControl>(f, "gdRiskFactor");
            var view = (GridView)grid.MainView;
            // The row is found by its ItemName cell. Single() throws if no row, or more than one
            // row, shows that name.
            int row = Enumerable.Range(0, view.RowCount).Single(r => (string)view.GetRowCellValue(r, "ItemName") == itemName);
            var cell = grid.GetCellDisplayRectangle(0, row, false);
            // The protected OnCellMouseClick, found on DataGridView, is invoked by reflection with
            // a left click 5 pixels inside column 0 of the row. This runs the window's own click
            // handling. A second tick on the same row unticks it, as the move step below relies
            // on.
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, row, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0)) });
        }

        static List<string> Press(frmRiskFactor f, string button)
        {
            // Yes answers the confirmation, and the returned list holds every message the button
            // raised.
            return Dialogs.Answer(() => Find<Button>(f, button).PerformClick(), DialogResult.Yes);
        }

        [Fact]
        public void NonErmRowsAreCopiedAndMoved()
        {
            long[] minors = ModelWithTwoMinors();
            // A table as the Template Creator makes it (identity key, MinorId); no window writes its description column.
            Sql("create table Data.Loans__1 (Loans__1Id int identity(1,1) not null, Borrower nvarchar(max) null, Amount nvarchar(max) null, MinorId int not null, constraint PK_Loans__1 primary key (Loans__1Id));"
                + "insert into Conf.DataTables (TableName, TableDescription, SheetName, InsertCommand, CanCopy, MainDescriptionColumn) values ('Data.Loans__1', 'Loans', 'LOANS', 'insert into Data.Loans__1 (Borrower,Amount,MinorId) values (@Borrower,@Amount,@MinorId)', 1, 'Borrower');"
                + "insert into Conf.ModelDataTables (ModelId, TableId) select ModelId, TableId from Conf.Models, Conf.DataTables where TableName = 'Data.Loans__1';"
                + "insert into Data.Loans__1 (Borrower, Amount, MinorId) values ('Smith', '100', " + minors[0] + "), ('Jones', '200', " + minors[0] + ");");
            // "Loans" is the table's TableDescription, under which the sheet combo lists it.
            var f = Open(false, "Loans");

            Tick(f, "Smith");
            // The copy adds Smith to the destination and leaves the source unchanged.
            Assert.Equal(new[] { "Confirmation: Are you sure you want to copy data?", ": Successfully copied." }, Press(f, "btnCopy"));
            Assert.Equal(new[] { "Smith|100" }, Sql("select Borrower + '|' + Amount v from Data.Loans__1 where MinorId = " + minors[1]));

            // Smith stays ticked after a copy; the user unticks it and ticks Jones.
            Tick(f, "Smith");
            Tick(f, "Jones");
            // The move takes Jones out of the source and adds it to the destination.
            Assert.Equal(new[] { "Confirmation: Are you sure you want to move data?", ": Successfully moved." }, Press(f, "btnMove"));
            // The destination now holds both rows and the source holds only Smith. The grid keeps
            // one row, because the moved row has left the source.
            Assert.Equal(new[] { "Jones|200", "Smith|100" }, Sql("select Borrower + '|' + Amount v from Data.Loans__1 where MinorId = " + minors[1] + " order by Borrower"));
            Assert.Equal(new[] { "Smith" }, Sql("select Borrower v from Data.Loans__1 where MinorId = " + minors[0]));
            Assert.Equal(1, ((GridView)Find<GridControl>(f, "gdRiskFactor").MainView).RowCount);
            f.Close();
        }

        [Fact]
        public void ErmAssetWithItsRisksIsCopiedAndRiskAndActionFollowParents()
        {
            long[] minors = ModelWithTwoMinors();
            // No window makes a model ERM or links it to the ERM tables.
            Sql("update Conf.Models set IsERM = 1; insert into Conf.ModelDataTables (ModelId, TableId) select ModelId, TableId from Conf.Models, Conf.DataTables");
            // Each id extends the one above it with a suffix: the risk id is the asset id plus
            // "-AAAAAA", and the action id is the risk id plus "-BBBBBB".
            const string asset = "20260101-120000-0001", risk = asset + "-AAAAAA", action = risk + "-BBBBBB";
            // The risk's ResidualRisk and RiskManagement rows share the risk's UniqueId.
            Sql("insert into Data.AssetList (UniqueId, AssetName, MinorId, LastModifiedDate) values ('" + asset + "', 'Plant', " + minors[0] + ", '01.01.2026');"
                + "insert into Data.Risk (UniqueId, Title, MinorId, LastModifiedDate) values ('" + risk + "', 'Fire', " + minors[0] + ", '01.01.2026');"
                + "insert into Data.ResidualRisk (UniqueId, MinorId, LastModifiedDate) values ('" + risk + "', " + minors[0] + ", '01.01.2026');"
                + "insert into Data.RiskManagement (UniqueId, MinorId, LastModifiedDate) values ('" + risk + "', " + minors[0] + ", '01.01.2026');"
                + "insert into Data.RiskAction (UniqueId, Title, MinorId, LastModifiedDate) values ('" + action + "', 'Sprinklers', " + minors[0] + ", '01.01.2026');");

            var f = Open(true, "Assets");
            Tick(f, "Plant");
            Assert.Equal(new[] { "Confirmation: Are you sure you want to copy data?", ": Successfully copied." }, Press(f, "btnCopy"));
            // The copied asset keeps its name but gets a new UniqueId, and the source asset stays
            // in place.
            var copied = DataCollection.GetParentAssets(minors[1]).Single();
            Assert.Equal("Plant", copied.Name);
            Assert.NotEqual(asset, copied.UniqueId);
            var riskCopy = DataCollection.GetParentRisks(minors[1]).Single();
            Assert.Equal("Fire", riskCopy.Name);
            // The copied risk's id is rebuilt on the new asset's id, so it begins with that id
            // followed by "-".
            Assert.StartsWith(copied.UniqueId + "-", riskCopy.UniqueId);
            foreach (string table in new[] { "ResidualRisk", "RiskManagement" })
            {
                // Each companion table gets exactly one destination row, and that row carries the
                // copied risk's new id.
                Assert.Equal(new[] { riskCopy.UniqueId }, Sql("select UniqueId v from Data." + table + " where MinorId = " + minors[1]));
            }
            // The action comes along with its risk, under an id that begins with the copied risk's
            // id.
            Assert.Equal(new[] { "Sprinklers" }, Sql("select Title v from Data.RiskAction where MinorId = " + minors[1] + " and UniqueId like '" + riskCopy.UniqueId + "-%'"));
            Assert.Single(DataCollection.GetParentAssets(minors[0]));
            f.Close();

            // The risk alone, under the copied asset, which the destination's parent list offers.
            f = Open(true, "Risks");
            // The copied asset is the only asset in the destination, so the parent combo
            // preselects it.
            Assert.Equal(copied.UniqueId, ((CopyMoveParentAsset)Find<ComboBox>(f, "cbParentAsset").SelectedItem).UniqueId);
            Tick(f, "Fire");
            Assert.Equal(new[] { "Confirmation: Are you sure you want to copy data?", ": Successfully copied." }, Press(f, "btnCopy"));
            // The second risk copy keeps its own suffix but now hangs under the copied asset's id.
            Assert.Equal(new[] { copied.UniqueId + "-AAAAAA|Fire" }, Sql("select UniqueId + '|' + Title v from Data.Risk where MinorId = " + minors[1] + " and UniqueId <> '" + riskCopy.UniqueId + "'"));
            f.Close();

            // The action is moved under the risk that came with the asset.
            f = Open(true, "Risk actions");
            var parents = Find<ComboBox>(f, "cbParentAsset");
            // The destination now holds two risks, so the parent is chosen explicitly as the one
            // that came with the asset.
            parents.SelectedItem = parents.Items.Cast<CopyMoveParentRisk>().Single(r => r.UniqueId == riskCopy.UniqueId);
            Tick(f, "Sprinklers");
            Assert.Equal(new[] { "Confirmation: Are you sure you want to move data?", ": Successfully moved." }, Press(f, "btnMove"));
            // After the move the source has no actions left. The action keeps its suffix, now
            // under the chosen risk's id.
            Assert.Empty(Sql("select UniqueId v from Data.RiskAction where MinorId = " + minors[0]));
            Assert.Single(Sql("select UniqueId v from Data.RiskAction where MinorId = " + minors[1] + " and UniqueId = '" + riskCopy.UniqueId + "-BBBBBB'"));
            f.Close();
        }

        [Fact]
        public void SecondDataClickActivatesTheOpenWindow()
        {
            TestDatabase.Install();
            var main = new frmMain();
            main.Show();
            Dialogs.Settle();
            // BarItem.PerformClick is non-public here, so it is called by reflection. press reads
            // frmMain's private bar-item field of the given name and clicks that item.
            MethodInfo click = typeof(DevExpress.XtraBars.BarItem).GetMethod("PerformClick", BindingFlags.NonPublic | BindingFlags.Instance);
            System.Action<string> press = name => click.Invoke(typeof(frmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main), null);

            // Copy Data is pressed twice with User Activities in between. The result is still one
            // Copy Data child, made active again by the second press.
            press("btnRiskFactor");
            press("btnUserActivities");
            press("btnRiskFactor");
            Dialogs.Settle();
            Assert.Equal(new[] { "Copy Data", "User Activities" }, main.MdiChildren.Select(c => c.Text).OrderBy(t => t));
            Assert.Equal("Copy Data", main.ActiveMdiChild.Text);
            main.Close();
        }
    }
}
