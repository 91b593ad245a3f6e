/*
 * Checks the segment status window: its one segment starts as unsubmitted, is submitted once, is
 * refused a second submission with an "Already submitted" message, and is then unsubmitted again.
 * After each step, the grid text and the IsSubmitted value read from DataCollection must agree.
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
    public class SegmentStatusTests
    {
        [Fact]
        public void SegmentIsSubmittedOnceAndUnsubmitted()
        {
            long groupId;
            // A model with a major and the single segment North, so the grid holds exactly one
            // row.
            long modelId = TestDatabase.ConnectWithModel(out groupId, true, "North");
            long majorId = DataCollection.GetMajorsInGroup(groupId)[0].Id;

            var f = new frmSegmentStatus();
            f.Show();
            var view = (GridView)Find<GridControl>(f, "gridControl1").MainView;
            Assert.Equal(1, view.RowCount);
            Assert.Equal("North", view.GetRowCellValue(0, "Segment"));
            Assert.Equal("Unsubmitted", view.GetRowCellValue(0, "Status"));
            // PublishedBy shows the login the test database connected with.
            Assert.Equal(TestDatabase.Login, view.GetRowCellValue(0, "PublishedBy"));

            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnSubmit").PerformClick()));
            Assert.Equal("Submitted", view.GetRowCellValue(0, "Status"));
            // The stored status is the same text that the grid shows, not a flag.
            Assert.Equal("Submitted", DataCollection.GetSegmentsInMajor(modelId, majorId).Single().IsSubmitted);

            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnSubmit").PerformClick());
            Assert.Contains(texts, t => t.Contains("Already submitted"));

            // Unsubmitting after a submission raises no message and sets both the grid and the
            // stored value back to "Unsubmitted".
            Assert.Empty(Dialogs.Answer(() => Find<SimpleButton>(f, "btnUnsubmit").PerformClick()));
            Assert.Equal("Unsubmitted", view.GetRowCellValue(0, "Status"));
            Assert.Equal("Unsubmitted", DataCollection.GetSegmentsInMajor(modelId, majorId).Single().IsSubmitted);
            f.Close();
        }
    }
}
