/*
 * A Windows form that lists the segments of one model and lets the user create, modify and delete
 * them. On load, FullRefresh fills the group list and selects the first group. That selection
 * fills the model list, and selecting a model calls HalfRefresh, which rebuilds the grid from
 * DataCollection. Clicking a grid row or releasing a key in the grid copies the focused row into
 * the entry fields through ChangeGrid. Every write goes through DataCollection, reloads the grid,
 * and shows a confirmation only when returnMessage comes back empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    public partial class frmSegments : Form
    {
        public frmSegments()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Resets the entry area and puts the add button back into its save mode.
        /// </summary>
        private void ClearFields()
        {
            tbSegmentName.Text = "";
            tbSegmentDescription.Text = "";
            ckbEnabled.Checked = true;
            btnAddSegment.Text = "Save Segment";
            btnModifySegment.Enabled = false;
            btnDeleteSegment.Enabled = false;
            tbSegmentName.Focus();
        }

        /// <summary>
        /// ClearFields runs before the group list is refilled, so the buttons are back in save mode
        /// before the chain of selection events starts.
        /// </summary>
        private void FullRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();
            cbModelGroup.Items.Clear();
            List<ModelGroup> modelGroups = DataCollection.GetModelGroups();
            foreach (ModelGroup modelGroup in modelGroups)
            {
                cbModelGroup.Items.Add(modelGroup);
            }
            if (cbModelGroup.Items.Count > 0)
            {
                // Raises SelectedIndexChanged, which fills the models and then the grid.
                cbModelGroup.SelectedIndex = 0;
            }
            Cursor.Current = Cursors.Default;
        }

        private void frmSegments_Load(object sender, EventArgs e)
        {
            FullRefresh();
        }

        private void cbModelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The model list is emptied first so that models from the previously selected group
            // never stay listed.
            cbModel.Items.Clear();
            if (cbModelGroup.SelectedItem != null)
            {
                foreach (Model model in DataCollection.GetModelsInGroup(((ModelGroup)cbModelGroup.SelectedItem).Id))
                {
                    cbModel.Items.Add(model);
                }
            }
            if (cbModel.Items.Count > 0)
            {
                cbModel.SelectedIndex = 0;
            }
            else
            {
                // With no models there is no index to select, so the model event never fires;
                // calling HalfRefresh directly empties the grid and disables the add button.
                HalfRefresh();
            }
        }

        private void cbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            HalfRefresh();
        }

        /// <summary>
        /// Fills the grid with the selected model's segments. With no model selected the grid is
        /// left empty and the add button is off, since a segment needs a model.
        /// </summary>
        private void HalfRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            // Every reload drops the current row selection, so modify and delete stay disabled
            // until a row is clicked again.
            ClearFields();

            // The column names must match the grid columns' FieldName values.
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("SegmentId", typeof(string));
            dt.Columns.Add("Segment", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            // ChangeGrid reads this column back as text, and only the value "Yes" ticks the
            // checkbox.
            dt.Columns.Add("Enabled", typeof(string));

            Model model = (Model)cbModel.SelectedItem;
            if (model != null)
            {
                List<Segment> segments = DataCollection.GetSegmentsInModel(model.Id);
                foreach (Segment segment in segments)
                {
                    // Values go in column order: id, name, description, enabled.
                    dt.Rows.Add(segment.Id, segment.Name, segment.SegmentDescription, segment.IsEnabled);
                }
            }
            btnAddSegment.Enabled = model != null;
            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            Cursor.Current = Cursors.Default;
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
            // With an empty grid nothing is copied, and the fields and buttons keep their current
            // state.
            if (gridView1.RowCount > 0)
            {
                tbSegmentName.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Segment").ToString();
                tbSegmentDescription.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Description").ToString();
                ckbEnabled.Checked = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Enabled").ToString() == "Yes";
                // Switching the caption makes the next add click clear the fields for a new entry
                // instead of saving over the shown row.
                btnAddSegment.Text = "New Segment";
                btnModifySegment.Enabled = true;
                btnDeleteSegment.Enabled = true;
            }
        }

        private void btnAddSegment_Click(object sender, EventArgs e)
        {
            // The caption doubles as the mode flag, as on the Models and Groups window: "New
            // Segment" clears the fields for entry and any other caption saves.
            if (btnAddSegment.Text == "New Segment")
            {
                btnAddSegment.Text = "Save Segment";
                btnModifySegment.Enabled = false;
                btnDeleteSegment.Enabled = false;
                tbSegmentName.Text = "";
                tbSegmentDescription.Text = "";
                ckbEnabled.Checked = true;
                tbSegmentName.Focus();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string returnMessage;
                // Without an open major in the group CreateSegment shows its own message and
                // inserts nothing.
                DataCollection.CreateSegment(((ModelGroup)cbModelGroup.SelectedItem).Id, ((Model)cbModel.SelectedItem).Id,
                    DBConnection.UserId, tbSegmentName.Text, tbSegmentDescription.Text, ckbEnabled.Checked, out returnMessage);
                // The reload also runs ClearFields, which puts the caption back to "Save Segment".
                HalfRefresh();
                Cursor.Current = Cursors.Default;
                // When returnMessage is not empty, nothing more is shown here.
                if (returnMessage == "")
                {
                    frmMessage message = new frmMessage("Segment created");
                    message.Show();
                }
            }
        }

        private void btnModifySegment_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            // The id is read from the hidden SegmentId column of the focused row, which is stored
            // as text and parsed back, for example "42" becomes 42. Modify is enabled only after
            // ChangeGrid has picked a row.
            DataCollection.ModifySegment(Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "SegmentId").ToString()),
                tbSegmentName.Text, tbSegmentDescription.Text, ckbEnabled.Checked, out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Segment updated");
                message.Show();
            }
        }

        private void btnDeleteSegment_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this Segment?  All Data will be deleted.", "Confirmation", MessageBoxButtons.YesNo);
            // Any answer other than Yes returns before DataCollection is called.
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            // The row to delete is found by the same focused-row id lookup as in modify, and the
            // following reload disables modify and delete again.
            DataCollection.DeleteSegment(Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "SegmentId").ToString()), out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Segment deleted");
                message.Show();
            }
        }
    }
}
