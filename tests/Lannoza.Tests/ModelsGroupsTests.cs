/*
 * Exercises the model and model-group window: creating, listing, modifying and deleting a group
 * and its model, copying a model's watermark, and refusing to delete a group that has majors. The
 * Click helper presses a button, answers Yes to every message, and asserts the exact sequence of
 * message texts. Calling it with no expected texts therefore asserts that no message appears at
 * all.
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
    public class ModelsGroupsTests
    {
        /// <summary>
        /// expected is an empty array when no texts are passed, and Assert.Equal compares the two
        /// sequences element by element, in order.
        /// </summary>
        static void Click(Form f, string button, params string[] expected)
        {
            Assert.Equal(expected, Dialogs.Answer(() => Find<SimpleButton>(f, button).PerformClick(), DialogResult.Yes));
        }

        [Fact]
        public void GroupAndModelAreCreatedListedModifiedAndDeleted()
        {
            TestDatabase.Connect();
            var f = new frmModelsGroups();
            f.Show();
            var grid = Find<GridControl>(f, "gridControl1");
            var view = (GridView)grid.MainView;

            // With no group yet, Save Model saves nothing.
            Find<TextBox>(f, "tbModelName").Text = "PD";
            Click(f, "btnAddModel");
            // A group add with an empty name also shows no message. The Single() after the next
            // add proves it stored no group either.
            Click(f, "btnAddModelGroup");
            Find<TextBox>(f, "tbModelGroupName").Text = "Credit";
            Find<TextBox>(f, "tbModelGroupDescription").Text = "Credit models";
            Click(f, "btnAddModelGroup");
            var group = DataCollection.GetModelGroups().Single();
            Assert.Equal("Credit models", group.Description);
            // The newly added group becomes the combo box selection, and the model add below files
            // the model under it.
            Assert.Equal("Credit", Find<ComboBox>(f, "cbModelGroup").Text);

            Find<TextBox>(f, "tbModelName").Text = "PD";
            Find<TextBox>(f, "tbModelDescription").Text = "Default";
            Click(f, "btnAddModel");
            var model = DataCollection.GetModelsInGroup(group.Id).Single();
            Assert.Equal(1, view.RowCount);
            Assert.Equal("PD", view.GetRowCellValue(0, "Model"));
            Assert.Equal("Default", view.GetRowCellValue(0, "Description"));
            // The grid shows the watermark exactly as stored, and its length is checked to be 36
            // characters.
            Assert.Equal(model.ModelWatermark, view.GetRowCellValue(0, "ModelWatermark"));
            Assert.Equal(36, model.ModelWatermark.Length);

            // Clicking the row loads the model into the edit boxes, so the modify that follows
            // changes this model rather than adding another.
            ClickRow(grid, 0);
            Assert.Equal("PD", Find<TextBox>(f, "tbModelName").Text);
            Find<TextBox>(f, "tbModelName").Text = "LGD";
            Click(f, "btnModifyModel");
            Assert.Equal("LGD", DataCollection.GetModelsInGroup(group.Id).Single().Name);
            Assert.Equal("LGD", view.GetRowCellValue(0, "Model"));

            Find<TextBox>(f, "tbModelGroupName").Text = "Market";
            Click(f, "btnModifyModelGroup");
            Assert.Equal("Market", DataCollection.GetModelGroups().Single().Name);

            ClickRow(grid, 0);
            // The row is clicked again so that a model is selected. Copy Watermark then places
            // that model's watermark on the clipboard.
            Click(f, "btnCopyWatermark");
            Assert.Equal(model.ModelWatermark, Clipboard.GetText());

            ClickRow(grid, 0);
            // Delete asks one confirmation, which is answered Yes, and then removes the model
            // without any further message.
            Click(f, "btnDeleteModel", "Confirmation: Are you sure you want to delete this Model?  All Data will be deleted.");
            Assert.Empty(DataCollection.GetModelsInGroup(group.Id));
            Assert.Equal(0, view.RowCount);

            Click(f, "btnDeleteModelGroup", "Confirmation: Are you sure you want to delete this Model group?  All Data will be deleted.");
            Assert.Empty(DataCollection.GetModelGroups());
            f.Close();
        }

        [Fact]
        public void GroupWithMajorsRefusesDeletion()
        {
            long groupId;
            // With true, as the refusal message below shows, the group already has a major.
            TestDatabase.ConnectWithModel(out groupId, true);
            var f = new frmModelsGroups();
            f.Show();

            // The refusal is the last message shown, coming after the confirmation. Afterwards
            // both the group and its model still exist.
            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteModelGroup").PerformClick(), DialogResult.Yes);
            Assert.Contains("Could not delete model group. -> There are available Major(s) for this ModelGroup", texts.Last());
            Assert.Single(DataCollection.GetModelGroups());
            Assert.Single(DataCollection.GetModelsInGroup(groupId));
            f.Close();
        }
    }
}
