/*
 * Tests the segments window: a segment is added, then renamed and disabled, then deleted after one
 * confirmation. Adding is refused when the model group has no major. The enabled state is checked
 * as the texts "Yes" and "No", both in the grid and through DataCollection.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static Lannoza.Tests.Ui;

namespace Lannoza.Tests
{
    public class SegmentsTests
    {
        [Fact]
        public void SegmentIsCreatedModifiedAndDeleted()
        {
            long groupId;
            // true gives the group a major, which segment creation requires, as the second test
            // shows.
            long modelId = TestDatabase.ConnectWithModel(out groupId, true);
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

            // The row click loads the segment into the edit boxes, so Modify changes this segment
            // instead of adding a new one.
            ClickRow(grid, 0);
            Find<TextBox>(f, "tbSegmentName").Text = "South";
            Find<CheckBox>(f, "ckbEnabled").Checked = false;
            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnModifySegment").PerformClick()));
            Assert.Equal("South", view.GetRowCellValue(0, "Segment"));
            Assert.Equal("No", view.GetRowCellValue(0, "Enabled"));
            Assert.Equal("No", DataCollection.GetSegmentsInModel(modelId).Single().IsEnabled);

            ClickRow(grid, 0);
            // Yes answers the question. Exactly one message starts with "Confirmation:", and the
            // segment is gone from both the grid and the database.
            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteSegment").PerformClick(), DialogResult.Yes);
            Assert.Single(texts, t => t.StartsWith("Confirmation:"));
            Assert.Equal(0, view.RowCount);
            Assert.Empty(DataCollection.GetSegmentsInModel(modelId));
            f.Close();
        }

        [Fact]
        public void CreationWithoutOpenMajorIsRefused()
        {
            long groupId;
            // With false there is no major, so the add is refused with a message and no segment is
            // shown or stored.
            long modelId = TestDatabase.ConnectWithModel(out groupId, false);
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
