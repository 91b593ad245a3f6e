/*
 * Seeds published rows and login records straight into a freshly installed catalog, then drives
 * frmUserActivities through its date pickers and Retrieve button and compares the grid's rows with
 * what was seeded. Each test calls TestDatabase first, which connects the program, so the Sql
 * helper and the form reach the same catalog through DBConnection.ConnectionString.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Lannoza.Tests.Ui;

namespace Lannoza.Tests
{
    public class UserActivitiesTests
    {
        /// <summary>Runs SQL that no window of the program writes (test data).</summary>
        static void Sql(string sql)
        {
            // A new connection is opened for each call and disposed at the end, so each batch runs
            // on its own and has to come after TestDatabase has connected.
            using (var conn = new SqlConnection(DBConnection.ConnectionString))
            using (var cmd = new SqlCommand(sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Retrieves the given range and gives the grid's rows, each as its cells joined by "|".</summary>
        static string[] Retrieve(frmUserActivities f, string grid, DateTime from, DateTime to, params string[] fields)
        {
            Find<DateTimePicker>(f, "pickerDateFrom").Value = from;
            Find<DateTimePicker>(f, "pickerDateTo").Value = to;
            Find<Button>(f, "btnRetrieve").PerformClick();
            var view = (GridView)Find<GridControl>(f, grid).MainView;
            // Cells are read by field name in the order given; string.Join writes a null cell as
            // an empty string, so an empty column still keeps its place between the bars.
            return Enumerable.Range(0, view.RowCount).Select(r => string.Join("|", fields.Select(c => view.GetRowCellValue(r, c)))).ToArray();
        }

        [Fact]
        public void UserHistoryListsTheRowsPublishedInTheRange()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId, true, "East", "West");
            var major = DataCollection.GetMajorsInGroup(groupId)[0];
            // Each segment has exactly one minor version under the open major, taken with Single;
            // the test assumes GetSegmentsInModel returns East first and West second, as they were
            // created.
            var minors = DataCollection.GetSegmentsInModel(modelId).Select(s => DataCollection.GetMinorVersions(modelId, major.Id, s.Id).Single().Id).ToArray();
            // East was published today; West is dated back to the last day of June 2020.
            Sql("update Conf.VersionMinor set PublishDate = '2020-06-30T17:45:00' where MinorId = " + minors[1] + ";"
                + "insert into Data.AssetList (UniqueId, AssetName, MinorId) values ('A1', 'Plant', " + minors[0] + "), ('A2', 'Depot', " + minors[1] + ");"
                + "insert into Data.Risk (UniqueId, Title, MinorId) values ('R1', 'Fire', " + minors[1] + ");");
            var f = new frmUserActivities();
            f.Show();

            string[] fields = { "DataTable", "Name", "Modified", "Major", "Minor", "Segment", "RiskCategory" };
            // The part of a row shared by both back-dated rows: the login, the publish time
            // written through DateTime's own ToString, the major's name, the minor id as text and
            // the segment West, with RiskCategory appended after the last bar.
            string expected = "|" + TestDatabase.Login + "|" + new DateTime(2020, 6, 30, 17, 45, 0) + "|" + major.Name + "|" + minors[1] + "|West|";
            // Only West's rows fall in this range, with the description columns Depot and Fire
            // showing as RiskCategory; East's Plant row is excluded because it was published
            // today.
            Assert.Equal(new[] { "AssetList" + expected + "Depot", "Risk" + expected + "Fire" },
                Retrieve(f, "gridUserHistory", new DateTime(2020, 6, 1), new DateTime(2020, 6, 30), fields));
            // Neither publish date lies between the day after the back-dated one and yesterday, so
            // the grid is empty.
            Assert.Empty(Retrieve(f, "gridUserHistory", new DateTime(2020, 7, 1), DateTime.Today.AddDays(-1), fields));
            // Only East's asset row falls on today; East has no Risk row.
            Assert.Equal(new[] { "AssetList|Plant" }, Retrieve(f, "gridUserHistory", DateTime.Today, DateTime.Today, "DataTable", "RiskCategory"));

            // A table whose query fails is shown as a row with the error in Segment.
            Sql("update Conf.DataTables set MainDescriptionColumn = 'TitleOfTheRiskBeforeTheRegisterWasRebuilt' where TableName = 'Data.Risk'");
            string[] rows = Retrieve(f, "gridUserHistory", new DateTime(2020, 6, 1), new DateTime(2020, 6, 30), "DataTable", "Segment");
            // Risk's failing query still gives exactly one row, in place of its data row, while
            // AssetList keeps its normal row.
            Assert.Equal(2, rows.Length);
            Assert.Equal("AssetList|West", rows[0]);
            Assert.StartsWith("Risk|", rows[1]);
            Assert.Contains("TitleOfTheRiskBeforeTheRegisterWasRebuilt", rows[1]);
            f.Close();
        }

        [Fact]
        public void LoginHistoryListsTheLoginsInTheRange()
        {
            TestDatabase.Connect();
            Sql("insert into Security.LoginHistory (UserId, [TimeStamp]) values (" + DBConnection.UserId + ", '2021-03-01T08:00:00'), ("
                + DBConnection.UserId + ", '2021-03-02T23:59:00'), (" + DBConnection.UserId + ", '2021-03-03T00:00:00')");
            var f = new frmUserActivities();
            f.Show();
            Find<RadioButton>(f, "btnLoginHistory").Checked = true;

            // The range's last day counts in full: the login at 23:59 on that day is listed, while
            // the one at midnight of the following day is not.
            Assert.Equal(new[] { new DateTime(2021, 3, 1, 8, 0, 0) + "|" + TestDatabase.Login, new DateTime(2021, 3, 2, 23, 59, 0) + "|" + TestDatabase.Login },
                Retrieve(f, "gridLoginHistory", new DateTime(2021, 3, 1), new DateTime(2021, 3, 2), "Timestamp", "Name"));
            f.Close();
        }
    }
}
