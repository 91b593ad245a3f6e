/*
 * Drives the major-version window end to end against a test database: majors are created,
 * described, copied forward and deleted through the window's buttons, and both the grid and the
 * stored rows are checked after each step. Dialogs.Answer runs a click and returns the texts of
 * any messages it raised, so an empty result means the action went through silently. The Sql
 * helper seeds and reads rows that no window writes. The single test depends on the order of its
 * steps, because each assertion relies on the majors, segment and asset row made before it.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Lannoza.Tests.Ui;

namespace Lannoza.Tests
{
    public class MajorVersionsTests
    {
        static object Sql(string sql, int minorId, long modelId = 0)
        {
            using (SqlConnection cn = new SqlConnection(DBConnection.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(sql, cn))
            {
                cmd.Parameters.Add("@MinorId", System.Data.SqlDbType.Int).Value = minorId;
                cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void MajorsAreCreatedCopiedAndDeletedNewestFirst()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId);
            string message;
            var f = new frmMajorVersions();
            f.Show();
            var grid = Find<GridControl>(f, "gridControl1");
            var view = (GridView)grid.MainView;
            var create = Find<SimpleButton>(f, "btnCreateMajor");

            // With no major in the group yet, the first create succeeds without any message and
            // the new major is listed as open.
            Assert.Empty(Dialogs.Answer(() => create.PerformClick()));
            Assert.Equal(1, view.RowCount);
            Assert.Equal("Major 1", view.GetRowCellValue(0, "Major"));
            Assert.Equal("Yes", view.GetRowCellValue(0, "Open"));
            // Single() also asserts that the group holds exactly one major at this point.
            long major1 = DataCollection.GetMajorsInGroup(groupId).Single().Id;

            ClickRow(grid, 0);
            Find<TextBox>(f, "tbMajorDescription").Text = "First";
            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnModifyMajor").PerformClick()));
            Assert.Equal("First", view.GetRowCellValue(0, "Description"));

            // A segment in major 1 with one asset row, the asset table linked to the model.
            DataCollection.CreateSegment(groupId, modelId, DBConnection.UserId, "North", "", true, out message);
            long segmentId = DataCollection.GetSegmentsInModel(modelId).Single().Id;
            // This is the segment's one minor version in major 1. It is cast to int because the
            // Sql helper takes the minor as int.
            int minor1 = (int)DataCollection.GetMinorVersions(modelId, major1, segmentId).Single().Id;
            Sql("insert into Conf.ModelDataTables (ModelId, TableId) select @ModelId, TableId from Conf.DataTables where TableName = 'Data.AssetList';"
                + " insert into Data.AssetList (UniqueId, AssetName, MinorId) values ('20260101-000000-0001', 'Pump', @MinorId);", minor1, modelId);

            // While the segment is unsubmitted, a second create is refused with a message and the
            // grid keeps its single row.
            var texts = Dialogs.Answer(() => create.PerformClick());
            Assert.Contains(texts, t => t.Contains("Model has unsubmitted segments"));
            Assert.Equal(1, view.RowCount);

            // With ckbSubmit ticked the create goes through. The grid then lists the new major 2
            // first as open and major 1 second as closed.
            Find<CheckBox>(f, "ckbSubmit").Checked = true;
            Assert.Empty(Dialogs.Answer(() => create.PerformClick()));
            Assert.Equal(2, view.RowCount);
            Assert.Equal("Major 2", view.GetRowCellValue(0, "Major"));
            Assert.Equal("Yes", view.GetRowCellValue(0, "Open"));
            Assert.Equal("No", view.GetRowCellValue(1, "Open"));
            // Index 0 is the newest major, matching the grid's newest-first order.
            long major2 = DataCollection.GetMajorsInGroup(groupId)[0].Id;
            // Creating the major copied the segment's minor into major 2 as minor number 1, with
            // its comment, its BasedOnMinorId pointing back at minor1, and the asset row.
            // Convert.ToInt32 is used because ExecuteScalar returns a boxed value of the column's
            // own integer type.
            var copy = DataCollection.GetMinorVersions(modelId, major2, segmentId).Single();
            Assert.Equal(1, copy.MinorNumber);
            Assert.Equal("From previous Major", Sql("select Comment from Conf.VersionMinor where MinorId = @MinorId", (int)copy.Id));
            Assert.Equal(minor1, Convert.ToInt32(Sql("select BasedOnMinorId from Conf.VersionMinor where MinorId = @MinorId", (int)copy.Id)));
            Assert.Equal("Pump", Sql("select AssetName from Data.AssetList where MinorId = @MinorId", (int)copy.Id));

            // Row 1 is the older major 1. Its deletion is refused even though Yes answers every
            // question, and both rows stay.
            ClickRow(grid, 1);
            texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteMajor").PerformClick(), DialogResult.Yes);
            Assert.Contains(texts, t => t.Contains("Major has higher version"));
            Assert.Equal(2, view.RowCount);

            // Row 0, the newest major, deletes after a single confirmation. Major 1 is then open
            // again and the copied asset rows are gone from the database.
            ClickRow(grid, 0);
            texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteMajor").PerformClick(), DialogResult.Yes);
            Assert.Single(texts, t => t.StartsWith("Confirmation:"));
            Assert.Equal(1, view.RowCount);
            Assert.Equal("Major 1", view.GetRowCellValue(0, "Major"));
            Assert.Equal("Yes", view.GetRowCellValue(0, "Open"));
            Assert.Equal(0, Convert.ToInt32(Sql("select count(*) from Data.AssetList where MinorId = @MinorId", (int)copy.Id)));
            f.Close();
        }
    }
}
