using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    public partial class frmUsers : Form
    {
        // Set while RefreshSegments fills the list, because adding a ticked item raises ItemCheck
        // and that must not write access rows.
        private bool fillingSegments = false;

        public frmUsers()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the user fields, puts the add button into save mode and empties the segment list,
        /// which stays off until a user is picked in the grid.
        /// </summary>
        private void ClearFields()
        {
            tbUserName.Text = "";
            tbUserEmail.Text = "";
            tbUserADLogin.Text = "";
            tbUserLogin.Text = "";
            tbPassword.Text = "";
            ckbEnabled.Checked = true;
            ckbAdministrator.Checked = false;
            btnAddUser.Text = "Save User";
            btnModifyUser.Enabled = false;
            btnDeleteUser.Enabled = false;
            clbSegments.Items.Clear();
            clbSegments.Enabled = false;
            tbUserName.Focus();
        }

        private void FullRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();

            // These column names must match the grid columns' FieldName values and the names read
            // back through GetRowCellValue.
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("UserId", typeof(string));
            dt.Columns.Add("UserName", typeof(string));
            dt.Columns.Add("UserEmail", typeof(string));
            dt.Columns.Add("UserADLogin", typeof(string));
            dt.Columns.Add("UserLogin", typeof(string));
            dt.Columns.Add("IsEnabled", typeof(string));
            dt.Columns.Add("IsAdministrator", typeof(string));

            List<User> users = DataCollection.GetUsers(false);
            foreach (User user in users)
            {
                dt.Rows.Add(user.Id, user.Name, user.Email, user.ADLogin, user.Login, user.IsEnabled, user.IsAdministrator);
            }
            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            Cursor.Current = Cursors.Default;
        }

        private void frmUsers_Load(object sender, EventArgs e)
        {
            // The grid is filled first: ClearFields turns the segment list off, so choosing the
            // first model below lists no segments until a user is picked.
            FullRefresh();
            cbModelGroup.Items.Clear();
            List<ModelGroup> modelGroups = DataCollection.GetModelGroups();
            foreach (ModelGroup modelGroup in modelGroups)
            {
                cbModelGroup.Items.Add(modelGroup);
            }
            if (cbModelGroup.Items.Count > 0)
            {
                cbModelGroup.SelectedIndex = 0;
            }
        }

        private void gridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            // Handled on both mouse click and key up so that moving through rows with the keyboard
            // also loads the focused user into the fields.
            ChangeGrid();
        }

        private void gridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeGrid();
        }

        private void ChangeGrid()
        {
            // With no rows the fields and buttons are left as ClearFields set them.
            if (gridView1.RowCount > 0)
            {
                tbUserName.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "UserName").ToString();
                tbUserEmail.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "UserEmail").ToString();
                tbUserADLogin.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "UserADLogin").ToString();
                tbUserLogin.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "UserLogin").ToString();
                // The stored hash is never shown; an empty password keeps it on Modify.
                tbPassword.Text = "";
                ckbEnabled.Checked = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "IsEnabled").ToString() == "Yes";
                ckbAdministrator.Checked = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "IsAdministrator").ToString() == "Yes";
                btnAddUser.Text = "New User";
                btnModifyUser.Enabled = true;
                btnDeleteUser.Enabled = true;
                clbSegments.Enabled = true;
                RefreshSegments();
            }
        }

        private int SelectedUserId()
        {
            return Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "UserId").ToString());
        }

        /// <summary>
        /// Lists the chosen model's segments, ticked where the user in the fields can access them.
        /// Nothing is listed while no user is picked.
        /// </summary>
        private void RefreshSegments()
        {
            fillingSegments = true;
            clbSegments.Items.Clear();
            if (clbSegments.Enabled && cbModel.SelectedItem != null)
            {
                int userId = SelectedUserId();
                List<Segment> segments = DataCollection.GetSegmentsInModel(((Model)cbModel.SelectedItem).Id);
                foreach (Segment segment in segments)
                {
                    clbSegments.Items.Add(segment, DataCollection.UserCanAccessSegment(userId, segment.Id));
                }
            }
            // Mono draws the ticks of the items added after Items.Clear() only as far as the first
            // ticked one, so the whole list is drawn again.
            clbSegments.Invalidate();
            fillingSegments = false;
        }

        private void cbModelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbModel.Items.Clear();
            List<Model> models = DataCollection.GetModelsInGroup(((ModelGroup)cbModelGroup.SelectedItem).Id);
            foreach (Model model in models)
            {
                cbModel.Items.Add(model);
            }
            if (cbModel.Items.Count > 0)
            {
                cbModel.SelectedIndex = 0;
            }
            else
            {
                RefreshSegments();
            }
        }

        private void cbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshSegments();
        }

        private void clbSegments_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (fillingSegments)
            {
                return;
            }

            // ItemCheck comes before the tick changes, so NewValue is the state being set. Both
            // calls show their own message on failure.
            Segment segment = (Segment)clbSegments.Items[e.Index];
            if (e.NewValue == CheckState.Checked)
            {
                DataCollection.AddSegmentAccess(SelectedUserId(), segment.Id);
            }
            else
            {
                DataCollection.RemoveSegmentAccess(SelectedUserId(), segment.Id);
            }
        }

        /// <summary>
        /// Gives the SHA-256 hash of the password as Base64 (44 characters, within the 50 of
        /// HashedPassword). An empty password gives "", which ModifyUser takes as "keep the stored
        /// hash".
        /// </summary>
        private string HashPassword(string password)
        {
            if (password == "")
            {
                return "";
            }
            using (SHA256 sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password)));
            }
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the mode flag: "New User" clears the fields for entry
            // and any other caption saves. ChangeGrid sets "New User" and ClearFields "Save User".
            if (btnAddUser.Text == "New User")
            {
                ClearFields();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string returnMessage;
                DataCollection.CreateUser(tbUserName.Text, tbUserEmail.Text, tbUserADLogin.Text, tbUserLogin.Text,
                    ckbEnabled.Checked, ckbAdministrator.Checked, HashPassword(tbPassword.Text), out returnMessage);
                FullRefresh();
                Cursor.Current = Cursors.Default;
                // An empty return message is taken as success. The refresh above runs either way,
                // but the confirmation is shown only on success.
                if (returnMessage == "")
                {
                    frmMessage message = new frmMessage("User created");
                    message.Show();
                }
            }
        }

        private void btnModifyUser_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.ModifyUser(SelectedUserId(), tbUserName.Text, tbUserEmail.Text, tbUserADLogin.Text, tbUserLogin.Text,
                ckbEnabled.Checked, ckbAdministrator.Checked, HashPassword(tbPassword.Text), out returnMessage);
            FullRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("User updated");
                message.Show();
            }
        }

        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this User?", "Confirmation", MessageBoxButtons.YesNo);
            // Anything other than Yes leaves the user untouched.
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.DeleteUser(SelectedUserId(), out returnMessage);
            FullRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("User deleted");
                message.Show();
            }
        }

        private void btnAddADUser_Click(object sender, EventArgs e)
        {
            // The AD login, name and e-mail are taken as typed; there is no directory lookup. The
            // AD login doubles as the login, so AddADUser's second lookup, by login, cannot match
            // another user through an empty login. AddADUser reports no result: errors inside its
            // batch are shown by a message box there, and other errors are thrown to here.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                DataCollection.AddADUser(tbUserName.Text, tbUserEmail.Text, tbUserADLogin.Text, tbUserADLogin.Text);
                FullRefresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not add AD user.  See logs.");
                EventLogs.WriteEvent("Could not add AD user : " + ex.Message, "Error");
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
