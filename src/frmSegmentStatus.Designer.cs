namespace Lannoza
{
    partial class frmSegmentStatus
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAllSegments = new System.Windows.Forms.Label();
            this.lblMajor = new System.Windows.Forms.Label();
            this.cbMajor = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cbModel = new System.Windows.Forms.ComboBox();
            this.lblModelGroup = new System.Windows.Forms.Label();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSubmit = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnsubmit = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSegmentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMinorId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPublishDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPublishedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAllSegments);
            this.panel1.Controls.Add(this.lblMajor);
            this.panel1.Controls.Add(this.cbMajor);
            this.panel1.Controls.Add(this.lblModel);
            this.panel1.Controls.Add(this.cbModel);
            this.panel1.Controls.Add(this.lblModelGroup);
            this.panel1.Controls.Add(this.cbModelGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(802, 128);
            this.panel1.TabIndex = 1;
            // 
            // lblAllSegments
            // 
            this.lblAllSegments.AutoSize = true;
            this.lblAllSegments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllSegments.Location = new System.Drawing.Point(12, 110);
            this.lblAllSegments.Name = "lblAllSegments";
            this.lblAllSegments.Size = new System.Drawing.Size(112, 13);
            this.lblAllSegments.TabIndex = 6;
            this.lblAllSegments.Text = "Segments in Major";
            // 
            // lblMajor
            // 
            this.lblMajor.AutoSize = true;
            this.lblMajor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMajor.Location = new System.Drawing.Point(51, 78);
            this.lblMajor.Name = "lblMajor";
            this.lblMajor.Size = new System.Drawing.Size(48, 13);
            this.lblMajor.TabIndex = 5;
            this.lblMajor.Text = "Major :";
            // 
            // cbMajor
            // 
            this.cbMajor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMajor.FormattingEnabled = true;
            this.cbMajor.Location = new System.Drawing.Point(105, 75);
            this.cbMajor.Name = "cbMajor";
            this.cbMajor.Size = new System.Drawing.Size(240, 21);
            this.cbMajor.TabIndex = 2;
            this.cbMajor.SelectedIndexChanged += new System.EventHandler(this.cbMajor_SelectedIndexChanged);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel.Location = new System.Drawing.Point(49, 51);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(50, 13);
            this.lblModel.TabIndex = 4;
            this.lblModel.Text = "Model :";
            // 
            // cbModel
            // 
            this.cbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModel.FormattingEnabled = true;
            this.cbModel.Location = new System.Drawing.Point(105, 48);
            this.cbModel.Name = "cbModel";
            this.cbModel.Size = new System.Drawing.Size(240, 21);
            this.cbModel.TabIndex = 1;
            this.cbModel.SelectedIndexChanged += new System.EventHandler(this.cbModel_SelectedIndexChanged);
            // 
            // lblModelGroup
            // 
            this.lblModelGroup.AutoSize = true;
            this.lblModelGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelGroup.Location = new System.Drawing.Point(12, 24);
            this.lblModelGroup.Name = "lblModelGroup";
            this.lblModelGroup.Size = new System.Drawing.Size(87, 13);
            this.lblModelGroup.TabIndex = 3;
            this.lblModelGroup.Text = "Model Group :";
            // 
            // cbModelGroup
            // 
            this.cbModelGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroup.FormattingEnabled = true;
            this.cbModelGroup.Location = new System.Drawing.Point(105, 21);
            this.cbModelGroup.Name = "cbModelGroup";
            this.cbModelGroup.Size = new System.Drawing.Size(240, 21);
            this.cbModelGroup.TabIndex = 0;
            this.cbModelGroup.SelectedIndexChanged += new System.EventHandler(this.cbModelGroup_SelectedIndexChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSubmit);
            this.panel2.Controls.Add(this.btnUnsubmit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 364);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(802, 50);
            this.panel2.TabIndex = 2;
            // 
            // btnSubmit
            // 
            this.btnSubmit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnSubmit.Enabled = false;
            this.btnSubmit.Location = new System.Drawing.Point(15, 14);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(110, 23);
            this.btnSubmit.TabIndex = 7;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnUnsubmit
            // 
            this.btnUnsubmit.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnUnsubmit.Enabled = false;
            this.btnUnsubmit.Location = new System.Drawing.Point(131, 14);
            this.btnUnsubmit.Name = "btnUnsubmit";
            this.btnUnsubmit.Size = new System.Drawing.Size(110, 23);
            this.btnUnsubmit.TabIndex = 8;
            this.btnUnsubmit.Text = "Unsubmit";
            this.btnUnsubmit.Click += new System.EventHandler(this.btnUnsubmit_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 128);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(802, 236);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSegmentId,
            this.gcMinorId,
            this.gcSegment,
            this.gcStatus,
            this.gcPublishDate,
            this.gcPublishedBy});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcSegmentId
            // 
            this.gcSegmentId.Caption = "Segment Id";
            this.gcSegmentId.FieldName = "SegmentId";
            this.gcSegmentId.Name = "gcSegmentId";
            // 
            // gcMinorId
            // 
            this.gcMinorId.Caption = "Minor Id";
            this.gcMinorId.FieldName = "MinorId";
            this.gcMinorId.Name = "gcMinorId";
            // 
            // gcSegment
            // 
            this.gcSegment.Caption = "Segment";
            this.gcSegment.FieldName = "Segment";
            this.gcSegment.Name = "gcSegment";
            this.gcSegment.Visible = true;
            this.gcSegment.VisibleIndex = 0;
            // 
            // gcStatus
            // 
            this.gcStatus.Caption = "Status";
            this.gcStatus.FieldName = "Status";
            this.gcStatus.Name = "gcStatus";
            this.gcStatus.Visible = true;
            this.gcStatus.VisibleIndex = 1;
            // 
            // gcPublishDate
            // 
            this.gcPublishDate.Caption = "Publish Date";
            this.gcPublishDate.FieldName = "PublishDate";
            this.gcPublishDate.Name = "gcPublishDate";
            this.gcPublishDate.Visible = true;
            this.gcPublishDate.VisibleIndex = 2;
            // 
            // gcPublishedBy
            // 
            this.gcPublishedBy.Caption = "Published By";
            this.gcPublishedBy.FieldName = "PublishedBy";
            this.gcPublishedBy.Name = "gcPublishedBy";
            this.gcPublishedBy.Visible = true;
            this.gcPublishedBy.VisibleIndex = 3;
            // 
            // frmSegmentStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 414);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmSegmentStatus";
            this.Text = "Segment Status";
            this.Load += new System.EventHandler(this.frmSegmentStatus_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblAllSegments;
        private System.Windows.Forms.Label lblMajor;
        private System.Windows.Forms.ComboBox cbMajor;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cbModel;
        private System.Windows.Forms.Label lblModelGroup;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraEditors.SimpleButton btnSubmit;
        private DevExpress.XtraEditors.SimpleButton btnUnsubmit;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcSegmentId;
        private DevExpress.XtraGrid.Columns.GridColumn gcMinorId;
        private DevExpress.XtraGrid.Columns.GridColumn gcSegment;
        private DevExpress.XtraGrid.Columns.GridColumn gcStatus;
        private DevExpress.XtraGrid.Columns.GridColumn gcPublishDate;
        private DevExpress.XtraGrid.Columns.GridColumn gcPublishedBy;
    }
}
