/*
 * Checks that frmCheck lists the published rows of each enabled data table and, for a table that
 * can't be queried, shows a row with the error instead. The test publishes one AssetList row under
 * a new segment, registers a table name that has no table behind it, runs Check and finds each
 * table's row in the grid by its DataTable cell.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Lannoza.Tests
{
    public class frmCheckTests
    {
        [Fact]
        public void ListsPublishedRowsOfTheDataTables_AndTheErrorOfATableThatDoesNotExist()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId, true, "Segment C");
            long majorId = DataCollection.GetMajorsInGroup(groupId).Single().Id;
            long segmentId = DataCollection.GetSegmentsInModel(modelId).Single().Id;
            long minorId = DataCollection.GetMinorVersions(modelId, majorId, segmentId).Single().Id;
            // The asset row is tied to the segment's only minor version, which is how its segment
            // and minor show up in the grid.
            Execute("insert into Data.AssetList (UniqueId, AssetName, MinorId) values (@UniqueId, @AssetName, @MinorId);", p =>
            {
                p.Add("@UniqueId", SqlDbType.NVarChar, 60).Value = "20240101-000000-0001";
                p.Add("@AssetName", SqlDbType.NVarChar, 255).Value = "Pump";
                p.Add("@MinorId", SqlDbType.Int).Value = minorId;
            });
            // The registered table is enabled, so Check queries it and its query fails.
            Execute("insert into Conf.DataTables (TableName, MainDescriptionColumn, [Enabled]) values (@TableName, @MainDescriptionColumn, 1);", p =>
            {
                p.Add("@TableName", SqlDbType.NVarChar, 64).Value = "Data.Missing";
                p.Add("@MainDescriptionColumn", SqlDbType.NVarChar, 64).Value = "Name";
            });

            var f = new frmCheck();
            f.Show();
            f.Check();
            var view = (GridView)((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView;
            int asset = Row(view, "AssetList");
            Assert.Equal("Pump", view.GetRowCellValue(asset, "RiskCategory"));
            Assert.Equal(TestDatabase.Login, view.GetRowCellValue(asset, "Name"));
            Assert.Equal("Segment C", view.GetRowCellValue(asset, "Segment"));
            Assert.Equal(minorId.ToString(), view.GetRowCellValue(asset, "Minor"));
            // Read through ToString, so both an empty string and DBNull count as no error.
            Assert.Equal("", view.GetRowCellValue(asset, "ErrorMessage").ToString());
            int missing = Row(view, "Missing");
            Assert.Contains("Data.Missing", view.GetRowCellValue(missing, "ErrorMessage").ToString());
            // ErrorSQL holds the query that failed, with the table under the alias r.
            Assert.Contains("FROM Data.Missing r", view.GetRowCellValue(missing, "ErrorSQL").ToString());
            Assert.Equal("", view.GetRowCellValue(missing, "Name").ToString());
            f.Close();
        }

        static int Row(GridView view, string dataTable)
        {
            // SingleOrDefault yields 0 when no row matches, so the next assertion stops a missing
            // table from passing as row 0; two matches throw.
            int row = Enumerable.Range(0, view.RowCount).SingleOrDefault(i => (string)view.GetRowCellValue(i, "DataTable") == dataTable);
            Assert.Equal(dataTable, view.GetRowCellValue(row, "DataTable"));
            return row;
        }

        static void Execute(string sql, System.Action<SqlParameterCollection> parameters)
        {
            using (SqlConnection connection = new SqlConnection(DBConnection.ConnectionString))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                parameters(command.Parameters);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }
    }
}
