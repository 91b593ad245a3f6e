using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Lannoza.Tests
{
    public class ModelsGroupsTests
    {
        static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks the grid's first row as the user does to load it into the fields.</summary>
        static void ClickGrid(GridControl grid)
        {
            var row = grid.GetRowDisplayRectangle(0, false);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, row.X + 5, row.Y + row.Height / 2, 0) });
        }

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

            Click(f, "btnAddModelGroup");
            Find<TextBox>(f, "tbModelGroupName").Text = "Credit";
            Find<TextBox>(f, "tbModelGroupDescription").Text = "Credit models";
            Click(f, "btnAddModelGroup");
            var group = DataCollection.GetModelGroups().Single();
            Assert.Equal("Credit models", group.Description);
            Assert.Equal("Credit", Find<ComboBox>(f, "cbModelGroup").Text);

            Find<TextBox>(f, "tbModelName").Text = "PD";
            Find<TextBox>(f, "tbModelDescription").Text = "Default";
            Click(f, "btnAddModel");
            var model = DataCollection.GetModelsInGroup(group.Id).Single();
            Assert.Equal(1, view.RowCount);
            Assert.Equal("PD", view.GetRowCellValue(0, "Model"));
            Assert.Equal("Default", view.GetRowCellValue(0, "Description"));
            Assert.Equal(model.ModelWatermark, view.GetRowCellValue(0, "ModelWatermark"));
            Assert.Equal(36, model.ModelWatermark.Length);

            ClickGrid(grid);
            Assert.Equal("PD", Find<TextBox>(f, "tbModelName").Text);
            Find<TextBox>(f, "tbModelName").Text = "LGD";
            Click(f, "btnModifyModel");
            Assert.Equal("LGD", DataCollection.GetModelsInGroup(group.Id).Single().Name);
            Assert.Equal("LGD", view.GetRowCellValue(0, "Model"));

            Find<TextBox>(f, "tbModelGroupName").Text = "Market";
            Click(f, "btnModifyModelGroup");
            Assert.Equal("Market", DataCollection.GetModelGroups().Single().Name);

            ClickGrid(grid);
            Click(f, "btnCopyWatermark");
            Assert.Equal(model.ModelWatermark, Clipboard.GetText());

            ClickGrid(grid);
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
            TestDatabase.Connect();
            string message;
            DataCollection.CreateModelGroup("Credit", "", out message);
            long groupId = DataCollection.GetModelGroups()[0].Id;
            DataCollection.CreateModel(groupId, "PD", "", out message);
            DataCollection.CreateMajor(groupId, DBConnection.UserId, false, out message);
            var f = new frmModelsGroups();
            f.Show();

            var texts = Dialogs.Answer(() => Find<SimpleButton>(f, "btnDeleteModelGroup").PerformClick(), DialogResult.Yes);
            Assert.Contains("Could not delete model group. -> There are available Major(s) for this ModelGroup", texts.Last());
            Assert.Single(DataCollection.GetModelGroups());
            Assert.Single(DataCollection.GetModelsInGroup(groupId));
            f.Close();
        }
    }
}
