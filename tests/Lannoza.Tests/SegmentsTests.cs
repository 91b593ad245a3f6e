using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Lannoza.Tests
{
    public class SegmentsTests
    {
        static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks the grid as the user does to load its focused row into the fields.</summary>
        static void ClickGrid(GridControl grid)
        {
            var row = grid.GetRowDisplayRectangle(0, false);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0) });
        }

        /// <summary>A connected catalog with one group holding one model; gives the model's id.</summary>
        static long GroupWithModel(bool withMajor)
        {
            TestDatabase.Connect();
            string message;
            DataCollection.CreateModelGroup("Group", "", out message);
            long groupId = DataCollection.GetModelGroups()[0].Id;
            DataCollection.CreateModel(groupId, "Model", "", out message);
            if (withMajor)
            {
                DataCollection.CreateMajor(groupId, DBConnection.UserId, false, out message);
            }
            return DataCollection.GetModelsInGroup(groupId)[0].Id;
        }

        [Fact]
        public void SegmentIsCreatedModifiedAndDeleted()
        {
            long modelId = GroupWithModel(true);
            var f = new frmSegments();
            f.Show();
            var grid = Find<GridControl>(f, "gridControl1");
            var view = (GridView)grid.MainView;

            Find<TextBox>(f, "tbSegmentName").Text = "North";
            Find<TextBox>(f, "tbSegmentDescription").Text = "Northern region";
            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnAddSegment").PerformClick()));
            Assert.Equal(1, view.RowCount);
            Assert.Equal("North", view.GetRowCellValue(0, "Segment"));
            Assert.Equal("Yes", view.GetRowCellValue(0, "Enabled"));
            Assert.Equal("Northern region", DataCollection.GetSegmentsInModel(modelId).Single().SegmentDescription);

            ClickGrid(grid);
            Find<TextBox>(f, "tbSegmentName").Text = "South";
            Find<CheckBox>(f, "ckbEnabled").Checked = false;
            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnModifySegment").PerformClick()));
            Assert.Equal("South", view.GetRowCellValue(0, "Segment"));
            Assert.Equal("No", view.GetRowCellValue(0, "Enabled"));
            Assert.Equal("No", DataCollection.GetSegmentsInModel(modelId).Single().IsEnabled);

            ClickGrid(grid);
            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteSegment").PerformClick(), DialogResult.Yes);
            Assert.Single(texts, t => t.StartsWith("Confirmation:"));
            Assert.Equal(0, view.RowCount);
            Assert.Empty(DataCollection.GetSegmentsInModel(modelId));
            f.Close();
        }

        [Fact]
        public void CreationWithoutOpenMajorIsRefused()
        {
            long modelId = GroupWithModel(false);
            var f = new frmSegments();
            f.Show();

            Find<TextBox>(f, "tbSegmentName").Text = "North";
            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnAddSegment").PerformClick());
            Assert.Contains(texts, t => t.Contains("You have to create Major for this Model Group"));
            Assert.Equal(0, ((GridView)Find<GridControl>(f, "gridControl1").MainView).RowCount);
            Assert.Empty(DataCollection.GetSegmentsInModel(modelId));
            f.Close();
        }
    }
}
