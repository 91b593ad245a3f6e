/*
 * Drives frmUsers as a user would, by typing into its text boxes, clicking its buttons and
 * focusing grid rows, and checks the results both in the grid and in the database. Pick has to
 * come before Modify, Delete or the segment list, because focusing a row alone does not load it;
 * the form reacts to a key released on the grid. Every click that may show a message box goes
 * through Dialogs.Answer, which records the texts and closes each box.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Lannoza.CoreModels;
using Xunit;

namespace Lannoza.Tests
{
    public class frmUsersTests
    {
        [Fact]
        public void UserIsCreatedModifiedGivenAccessAndDeletedThroughTheWindow()
        {
            long groupId;
            long modelId = TestDatabase.ConnectWithModel(out groupId, true, "Segment U");
            long segmentId = DataCollection.GetSegmentsInModel(modelId).Single().Id;

            var f = new frmUsers();
            f.Show();
            // The login the catalog was installed with is the only user at first, so it fills row
            // 0.
            Assert.Equal(TestDatabase.Login, Cell(f, 0, "UserName"));

            Type(f, "tbUserName", "Ann");
            Type(f, "tbUserEmail", "ann@example.com");
            Type(f, "tbUserLogin", "ann");
            Type(f, "tbPassword", "secret");
            // An empty list means the click showed no message box.
            Assert.Empty(Dialogs.Answer(() => Button(f, "btnAddUser").PerformClick()));
            Assert.Equal("ann@example.com", Cell(f, Row(f, "Ann"), "UserEmail"));
            string hash = StoredHash("ann");
            // Only the stored hash is checked here, by its length, since the password itself is
            // never read back.
            Assert.Equal(44, hash.Length);

            // An empty password on Modify keeps the stored hash.
            Pick(f, "Ann");
            Type(f, "tbUserName", "Ann B");
            Assert.Empty(Dialogs.Answer(() => Button(f, "btnModifyUser").PerformClick()));
            Assert.Equal("ann", Cell(f, Row(f, "Ann B"), "UserLogin"));
            // The password box is still empty, and the stored hash is unchanged.
            Assert.Equal(hash, StoredHash("ann"));
            int userId = DataCollection.GetUsers(false).Single(u => u.Name == "Ann B").Id;

            Pick(f, "Ann B");
            var segments = (CheckedListBox)f.Controls.Find("clbSegments", true)[0];
            Assert.Equal("Segment U", segments.Items[0].ToString());
            Assert.False(segments.GetItemChecked(0));
            // Checking or unchecking an item writes the access right at once, without any button.
            segments.SetItemChecked(0, true);
            Assert.True(DataCollection.UserCanAccessSegment(userId, segmentId));
            segments.SetItemChecked(0, false);
            Assert.False(DataCollection.UserCanAccessSegment(userId, segmentId));

            // Yes answers the confirmation that Delete asks for.
            Dialogs.Answer(() => Button(f, "btnDeleteUser").PerformClick(), DialogResult.Yes);
            Assert.Equal(-1, Row(f, "Ann B"));
            // GetUsers(true) also returns deleted users; deleting only marks the user as disabled
            // and deleted.
            User deleted = DataCollection.GetUsers(true).Single(u => u.Id == userId);
            Assert.Equal("No", deleted.IsEnabled);
            Assert.Equal("Yes", deleted.IsDeleted);

            // An AD user is taken as typed, with the AD login as its login.
            Type(f, "tbUserName", "Bob");
            Type(f, "tbUserADLogin", "bob");
            // Clicked without Dialogs.Answer, so this step expects no message box, which would
            // otherwise block the test.
            Button(f, "btnAddADUser").PerformClick();
            Assert.Equal("bob", Cell(f, Row(f, "Bob"), "UserLogin"));
            f.Close();
        }

        [Fact]
        public void EmptyNameIsRefusedWithTheDatabaseMessage()
        {
            TestDatabase.Connect();
            var f = new frmUsers();
            f.Show();
            Type(f, "tbUserLogin", "nobody");
            // Only a login is typed; the database refuses the empty name, and the shown caption or
            // text contains "DB Error".
            List<string> shown = Dialogs.Answer(() => Button(f, "btnAddUser").PerformClick());
            Assert.Contains(shown, s => s.Contains("DB Error"));
            // Only the installed user exists, deleted ones included, so nothing was written.
            Assert.Single(DataCollection.GetUsers(true));
            f.Close();
        }

        static SimpleButton Button(Form f, string name)
        {
            return (SimpleButton)f.Controls.Find(name, true)[0];
        }

        static void Type(Form f, string name, string text)
        {
            f.Controls.Find(name, true)[0].Text = text;
        }

        static GridView View(Form f)
        {
            return ((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView as GridView;
        }

        static object Cell(Form f, int row, string field)
        {
            return View(f).GetRowCellValue(row, field);
        }

        static int Row(Form f, string userName)
        {
            for (int i = 0; i < View(f).RowCount; i++)
            {
                if ((string)Cell(f, i, "UserName") == userName) return i;
            }
            // -1 tells the caller the user is not in the grid, which is what the test expects
            // after Delete.
            return -1;
        }

        /// <summary>Focuses the user's row and releases a key on the grid, as a user moving to it does.</summary>
        static void Pick(Form f, string userName)
        {
            // With no matching row, -1 is set as the focused row handle.
            View(f).FocusedRowHandle = Row(f, userName);
            var grid = (GridControl)f.Controls.Find("gridControl1", true)[0];
            // OnKeyUp is protected, so it is called through reflection on the grid control.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
        }

        static string StoredHash(string login)
        {
            using (var conn = new SqlConnection(DBConnection.ConnectionString))
            using (var cmd = new SqlCommand("select HashedPassword from Security.Users where UserLogin = @Login", conn))
            {
                // The login parameter is declared as NVarChar of size 20.
                cmd.Parameters.Add("@Login", System.Data.SqlDbType.NVarChar, 20).Value = login;
                conn.Open();
                return cmd.ExecuteScalar().ToString();
            }
        }
    }
}
