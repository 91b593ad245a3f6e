/*
 * Lets the user manage model groups and the models inside them, reading and writing everything
 * through DataCollection. FullRefresh reloads the group combo box and selects the first group,
 * which raises SelectedIndexChanged and so runs HalfRefresh to rebuild the grid's table of models
 * for that group. Every create, modify and delete handler ends by calling one of these two
 * refreshes. Both Add buttons are two-step toggles whose own Text is the state: one click clears
 * the inputs, the next saves. Clicks and key presses in the grid copy the focused row into the
 * model text boxes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    public partial class frmModelsGroups : Form
    {
        public frmModelsGroups()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Puts the group button in its New state but the model button in its Save state, so on a
        /// freshly loaded group a new model can be typed and saved at once. Model modify and delete
        /// stay off until ChangeGrid loads a row.
        /// </summary>
        private void ClearFields()
        {
            tbModelGroupName.Text = "";
            tbModelGroupDescription.Text = "";
            tbModelName.Text = "";
            tbModelDescription.Text = "";
            btnAddModelGroup.Text = "New Model Group";
            btnAddModel.Text = "Save Model";
            btnModifyModel.Enabled = false;
            btnDeleteModel.Enabled = false;
            tbModelGroupName.Focus();
        }

        private void FullRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();
            cbModelGroup.Items.Clear();
            // Groups are added as objects, so the combo box shows each one's ToString, and the
            // handlers cast SelectedItem back to ModelGroup to read Id.
            List<ModelGroup> modelGroups = DataCollection.GetModelGroups();
            foreach (ModelGroup modelGroup in modelGroups)
            {
                cbModelGroup.Items.Add(modelGroup);
            }
            if (cbModelGroup.Items.Count > 0)
            {
                // Items.Clear left the index at -1, so setting 0 is a change that raises
                // SelectedIndexChanged and fills the group fields and grid through HalfRefresh.
                cbModelGroup.SelectedIndex = 0;
                btnModifyModelGroup.Enabled = true;
                btnDeleteModelGroup.Enabled = true;
                btnAddModel.Enabled = true;
            }
            else
            {
                // A model needs a group, so Save Model waits for the first one.
                btnModifyModelGroup.Enabled = false;
                btnDeleteModelGroup.Enabled = false;
                btnAddModel.Enabled = false;
            }

            Cursor.Current = Cursors.Default;
        }

        private void frmModelsGroups_Load(object sender, EventArgs e)
        {
            FullRefresh();
        }

        /// <summary>
        /// Needs a selected group, since it reads Name and Id from SelectedItem.
        /// </summary>
        private void HalfRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            ClearFields();
            ModelGroup modelGroup = (ModelGroup)cbModelGroup.SelectedItem;
            tbModelGroupName.Text = modelGroup.Name;
            tbModelGroupDescription.Text = modelGroup.Description;

            // These column names must match the grid columns' FieldName values and the names read
            // back by ChangeGrid and the model handlers. ModelId is kept as text, which is why the
            // handlers convert it with Convert.ToInt32.
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("ModelId", typeof(string));
            dt.Columns.Add("Model", typeof(string));
            dt.Columns.Add("Description", typeof(string));
            dt.Columns.Add("ModelWatermark", typeof(string));


            List<Model> models = DataCollection.GetModelsInGroup(modelGroup.Id);
            foreach (Model model in models)
            {
                dt.Rows.Add(model.Id, model.Name, model.ModelDescription, model.ModelWatermark);
            }
            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            btnModifyModelGroup.Enabled = true;
            btnDeleteModelGroup.Enabled = true;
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

        /// <summary>
        /// The RowCount check skips an empty group, where there is no row to read. Setting the
        /// caption back to "New Model" means the next Add click clears the boxes instead of saving
        /// the loaded text as another model.
        /// </summary>
        private void ChangeGrid()
        {
            if (gridView1.RowCount > 0)
            {
                tbModelName.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Model").ToString();
                tbModelDescription.Text = gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "Description").ToString();
                btnAddModel.Text = "New Model";
                btnModifyModel.Enabled = true;
                btnDeleteModel.Enabled = true;
            }
        }

        /// <summary>
        /// A caption of "New Model Group" means clear the fields and wait for input, and any other
        /// caption means create. FullRefresh then restores the New caption through ClearFields. The
        /// success message appears only when returnMessage is empty; this handler shows nothing for
        /// a non-empty one.
        /// </summary>
        private void btnAddModelGroup_Click(object sender, EventArgs e)
        {
            if (btnAddModelGroup.Text == "New Model Group")
            {
                ClearFields();
                btnAddModelGroup.Text = "Save Model Group";
                btnModifyModelGroup.Enabled = false;
                btnDeleteModelGroup.Enabled = false;
                tbModelGroupName.Focus();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string returnMessage;
                DataCollection.CreateModelGroup(tbModelGroupName.Text, tbModelGroupDescription.Text, out returnMessage);
                FullRefresh();
                Cursor.Current = Cursors.Default;
                if (returnMessage == "")
                {
                    frmMessage message = new frmMessage("Model Group created");
                    message.Show();
                }
            }
        }

        /// <summary>
        /// A caption of "New Model" appears only after ChangeGrid has loaded a row, so that first
        /// click clears the boxes, and a "Save Model" click creates the model in the group selected
        /// in the combo box.
        /// </summary>
        private void btnAddModel_Click(object sender, EventArgs e)
        {
            if (btnAddModel.Text == "New Model")
            {
                btnAddModel.Text = "Save Model";
                btnModifyModel.Enabled = false;
                btnDeleteModel.Enabled = false;
                tbModelName.Text = "";
                tbModelDescription.Text = "";
                tbModelName.Focus();
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                string returnMessage;
                DataCollection.CreateModel(((ModelGroup)cbModelGroup.SelectedItem).Id, tbModelName.Text, tbModelDescription.Text, out returnMessage);
                HalfRefresh();
                Cursor.Current = Cursors.Default;
                if (returnMessage == "")
                {
                    frmMessage message = new frmMessage("Model created");
                    message.Show();
                }
            }
        }

        /// <summary>
        /// Choosing No returns before anything changes. After the delete, FullRefresh reloads the
        /// list and selects the first remaining group, if there is one.
        /// </summary>
        private void btnDeleteModelGroup_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this Model group?  All Data will be deleted.", "Confirmation", MessageBoxButtons.YesNo);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.DeleteModelGroup(((ModelGroup)cbModelGroup.SelectedItem).Id, out returnMessage);
            FullRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Model Group deleted");
                message.Show();
            }
        }

        /// <summary>
        /// Writes the name and description from the text boxes onto the selected group, also
        /// passing DBConnection.UserId, then reloads every group.
        /// </summary>
        private void btnModifyModelGroup_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            ModelGroup modelGroup = (ModelGroup)cbModelGroup.SelectedItem;
            string returnMessage;
            DataCollection.ModifyModelGroup(DBConnection.UserId, modelGroup.Id, tbModelGroupName.Text,
                tbModelGroupDescription.Text, out returnMessage);
            FullRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Model Group updated");
                message.Show();
            }
        }

        /// <summary>
        /// Takes the model id from the hidden ModelId column of the focused row, parsed from its
        /// string form, and the group id from the combo box. HalfRefresh then reloads only that
        /// group's models.
        /// </summary>
        private void btnModifyModel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.ModifyModel(((ModelGroup)cbModelGroup.SelectedItem).Id, 
                Convert.ToInt32(this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, "ModelId").ToString()), 
                tbModelName.Text, tbModelDescription.Text, out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Model updated");
                message.Show();
            }
        }

        /// <summary>
        /// Uses the same focused-row id and selected-group pairing as the modify handler. A
        /// confirmation must come first, and then the grid is rebuilt for the current group.
        /// </summary>
        private void btnDeleteModel_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure you want to delete this Model?  All Data will be deleted.", "Confirmation", MessageBoxButtons.YesNo);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.DeleteModel(((ModelGroup)cbModelGroup.SelectedItem).Id,
                Convert.ToInt32(this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, "ModelId").ToString()), out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage("Model deleted");
                message.Show();
            }
        }

        /// <summary>
        /// Returns without copying when the focused row has no watermark or an empty one.
        /// Clipboard.SetText throws on an empty string, so the check keeps that call from being
        /// reached.
        /// </summary>
        private void btnCopyWatermark_Click(object sender, EventArgs e)
        {
            object watermark = this.gridView1.GetRowCellValue(this.gridView1.FocusedRowHandle, "ModelWatermark");
            if (watermark == null || watermark.ToString() == "")
            {
                return;
            }
            Clipboard.SetText(watermark.ToString());
        }
    }
}
