/*
 * Manages major versions per model group. FullRefresh fills the group combo. Selecting the first
 * group raises SelectedIndexChanged, which calls HalfRefresh to rebuild the grid from
 * DataCollection.GetMajorsInGroup. Each refresh clears the description and turns modify and delete
 * off, so a row must be clicked or keyed in the grid again before they work. Create, modify and
 * delete call DataCollection, reload the grid, and show a confirmation only when returnMessage
 * comes back empty. Modify and delete take the id from the hidden MajorId column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    public partial class frmMajorVersions : Form
    {
        public frmMajorVersions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the description and turns modify and delete off until a major is picked in the
        /// grid.
        /// </summary>
        private void ClearFields()
        {
            tbMajorDescription.Text = "";
            btnModifyMajor.Enabled = false;
            btnDeleteMajor.Enabled = false;
        }

        /// <summary>
        /// Rebuilds everything from the model groups down. The combo is cleared first, so repeated
        /// calls do not duplicate groups.
        /// </summary>
        private void FullRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();
            cbModelGroup.Items.Clear();
            List<ModelGroup> modelGroups = DataCollection.GetModelGroups();
            foreach (ModelGroup modelGroup in modelGroups)
            {
                // The ModelGroup objects themselves are stored, so HalfRefresh and
                // btnCreateMajor_Click can cast SelectedItem back to ModelGroup to get its Id.
                cbModelGroup.Items.Add(modelGroup);
            }
            if (cbModelGroup.Items.Count > 0)
            {
                // Raises SelectedIndexChanged, which fills the grid for the first group.
                cbModelGroup.SelectedIndex = 0;
            }
            // With no groups, SelectedItem stays null and nothing selects a group. Create is
            // turned off because its handler reads the Id of SelectedItem.
            btnCreateMajor.Enabled = cbModelGroup.Items.Count > 0;
            Cursor.Current = Cursors.Default;
        }

        private void frmMajorVersions_Load(object sender, EventArgs e)
        {
            FullRefresh();
        }

        /// <summary>
        /// Fills the grid with the selected group's majors, newest first as GetMajorsInGroup
        /// returns them.
        /// </summary>
        private void HalfRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();

            // The column names must match the grid columns' FieldName values.
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("MajorId", typeof(string));
            dt.Columns.Add("MajorNumber", typeof(string));
            dt.Columns.Add("Major", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            // Created keeps its DateTime type, while the other columns are strings. This gives the
            // grid the date value itself rather than text.
            dt.Columns.Add("Created", typeof(DateTime));
            dt.Columns.Add("Open", typeof(string));

            // With no group selected, the grid gets the empty table with its columns, so old rows
            // disappear.
            if (cbModelGroup.SelectedItem != null)
            {
                List<MajorVersion> majors = DataCollection.GetMajorsInGroup(((ModelGroup)cbModelGroup.SelectedItem).Id);
                foreach (MajorVersion major in majors)
                {
                    // The values must follow the column order above. For example, major.Id lands
                    // in the hidden MajorId column that modify and delete read back.
                    dt.Rows.Add(major.Id, major.MajorNumber, major.Name, major.Description, major.CreatedDate, major.Open);
                }
            }
            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            Cursor.Current = Cursors.Default;
        }

        private void cbModelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            HalfRefresh();
        }

        private void gridControl1_MouseClick(object sender, MouseEventArgs e)
        {
            ChangeGrid();
        }

        private void gridControl1_KeyUp(object sender, KeyEventArgs e)
        {
            ChangeGrid();
        }

        private void ChangeGrid()
        {
            // On an empty grid nothing changes, so modify and delete stay off after a refresh.
            if (gridView1.RowCount > 0)
            {
                // The focused row's description goes into the box that btnModifyMajor_Click sends
                // to ModifyMajor. The user edits it there.
                tbMajorDescription.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Description").ToString();
                btnModifyMajor.Enabled = true;
                btnDeleteMajor.Enabled = true;
            }
        }

        private void btnCreateMajor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            // CreateMajor shows its own message when the open major still has unsubmitted
            // segments and the box is not ticked.
            DataCollection.CreateMajor(((ModelGroup)cbModelGroup.SelectedItem).Id, DBConnection.UserId, ckbSubmit.Checked, out returnMessage);
            // HalfRefresh runs even when creation was refused. It reloads the list and turns
            // modify and delete off again.
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            // An empty returnMessage is treated as success. Otherwise no confirmation is shown.
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Major created");
                message.Show();
            }
        }

        private void btnModifyMajor_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            // The id is stored as text in the grid, so it is parsed back to an int here. The
            // focused row is the one whose description ChangeGrid loaded, unless the focus moved
            // without a click or key-up.
            DataCollection.ModifyMajor(Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "MajorId").ToString()),
                tbMajorDescription.Text, out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Major updated");
                message.Show();
            }
        }

        private void btnDeleteMajor_Click(object sender, EventArgs e)
        {
            // Anything but Yes returns before the cursor or data are touched.
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this Major?  All Data will be deleted.", "Confirmation", MessageBoxButtons.YesNo);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            // DeleteMajor refuses, with its own message, any major that is not the newest.
            DataCollection.DeleteMajor(Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "MajorId").ToString()), out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Major deleted");
                message.Show();
            }
        }
    }
}
