using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    public partial class frmSegmentStatus : Form
    {
        public frmSegmentStatus()
        {
            InitializeComponent();
        }

        private void FullRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;
            cbModelGroup.Items.Clear();
            List<ModelGroup> modelGroups = DataCollection.GetModelGroups();
            foreach (ModelGroup modelGroup in modelGroups)
            {
                cbModelGroup.Items.Add(modelGroup);
            }
            if (cbModelGroup.Items.Count > 0)
            {
                // Raises SelectedIndexChanged, which fills the models, the majors and the grid.
                cbModelGroup.SelectedIndex = 0;
            }
            else
            {
                HalfRefresh();
            }
            Cursor.Current = Cursors.Default;
        }

        private void frmSegmentStatus_Load(object sender, EventArgs e)
        {
            FullRefresh();
        }

        private void cbModelGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The majors are cleared first so that filling the models never lists a model of this
            // group against a major of the previous one.
            cbMajor.Items.Clear();
            cbModel.Items.Clear();
            if (cbModelGroup.SelectedItem != null)
            {
                long modelGroupId = ((ModelGroup)cbModelGroup.SelectedItem).Id;
                foreach (Model model in DataCollection.GetModelsInGroup(modelGroupId))
                {
                    cbModel.Items.Add(model);
                }
                foreach (MajorVersion major in DataCollection.GetMajorsInGroup(modelGroupId))
                {
                    cbMajor.Items.Add(major);
                }
            }
            // The majors come newest first, so index 0 is the open one.
            if (cbModel.Items.Count > 0)
            {
                cbModel.SelectedIndex = 0;
            }
            if (cbMajor.Items.Count > 0)
            {
                cbMajor.SelectedIndex = 0;
            }
            HalfRefresh();
        }

        private void cbModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            HalfRefresh();
        }

        private void cbMajor_SelectedIndexChanged(object sender, EventArgs e)
        {
            HalfRefresh();
        }

        /// <summary>
        /// Fills the grid with the segments of the selected model in the selected major, one row
        /// per segment through its latest minor, whose id the submit buttons pass on.
        /// </summary>
        private void HalfRefresh()
        {
            Cursor.Current = Cursors.WaitCursor;

            // The column names must match the grid columns' FieldName values.
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("SegmentId", typeof(string));
            dt.Columns.Add("MinorId", typeof(string));
            dt.Columns.Add("Segment", typeof(string));
            dt.Columns.Add("Status", typeof(string));
            dt.Columns.Add("PublishDate", typeof(DateTime));
            dt.Columns.Add("PublishedBy", typeof(string));

            if (cbModel.SelectedItem != null && cbMajor.SelectedItem != null)
            {
                List<Segment> segments = DataCollection.GetSegmentsInMajor(((Model)cbModel.SelectedItem).Id, ((MajorVersion)cbMajor.SelectedItem).Id);
                foreach (Segment segment in segments)
                {
                    dt.Rows.Add(segment.Id, segment.MinorId, segment.Name, segment.IsSubmitted, segment.PublishDate, segment.UserLogin);
                }
            }
            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            btnSubmit.Enabled = dt.Rows.Count > 0;
            btnUnsubmit.Enabled = dt.Rows.Count > 0;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Submits (1) or unsubmits (0) the focused segment up to its latest minor in the selected
        /// major. SubmitUnsubmitSegment shows its own refusals.
        /// </summary>
        private void SubmitUnsubmit(int submitSegment)
        {
            Cursor.Current = Cursors.WaitCursor;
            string returnMessage;
            DataCollection.SubmitUnsubmitSegment(DBConnection.UserId, ((ModelGroup)cbModelGroup.SelectedItem).Id, ((MajorVersion)cbMajor.SelectedItem).Id,
                Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "MinorId").ToString()),
                Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "SegmentId").ToString()),
                submitSegment, out returnMessage);
            HalfRefresh();
            Cursor.Current = Cursors.Default;
            if (returnMessage == "")
            {
                frmMessage message = new frmMessage(submitSegment == 1 ? "Segment submitted" : "Segment unsubmitted");
                message.Show();
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            SubmitUnsubmit(1);
        }

        private void btnUnsubmit_Click(object sender, EventArgs e)
        {
            SubmitUnsubmit(0);
        }
    }
}
