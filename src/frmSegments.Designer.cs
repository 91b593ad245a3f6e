namespace Lannoza
{
    partial class frmSegments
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
            this.lblModel = new System.Windows.Forms.Label();
            this.cbModel = new System.Windows.Forms.ComboBox();
            this.lblModelGroup = new System.Windows.Forms.Label();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckbEnabled = new System.Windows.Forms.CheckBox();
            this.btnDeleteSegment = new DevExpress.XtraEditors.SimpleButton();
            this.lblSegmentDescription = new System.Windows.Forms.Label();
            this.lblSegmentName = new System.Windows.Forms.Label();
            this.tbSegmentDescription = new System.Windows.Forms.TextBox();
            this.tbSegmentName = new System.Windows.Forms.TextBox();
            this.btnAddSegment = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifySegment = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSegmentId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAllSegments);
            this.panel1.Controls.Add(this.lblModel);
            this.panel1.Controls.Add(this.cbModel);
            this.panel1.Controls.Add(this.lblModelGroup);
            this.panel1.Controls.Add(this.cbModelGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(802, 100);
            this.panel1.TabIndex = 1;
            // 
            // lblAllSegments
            // 
            this.lblAllSegments.AutoSize = true;
            this.lblAllSegments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllSegments.Location = new System.Drawing.Point(12, 84);
            this.lblAllSegments.Name = "lblAllSegments";
            this.lblAllSegments.Size = new System.Drawing.Size(113, 13);
            this.lblAllSegments.TabIndex = 4;
            this.lblAllSegments.Text = "Segments in Model";
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel.Location = new System.Drawing.Point(49, 51);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(50, 13);
            this.lblModel.TabIndex = 3;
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
            this.lblModelGroup.TabIndex = 2;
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
            this.panel2.Controls.Add(this.ckbEnabled);
            this.panel2.Controls.Add(this.btnDeleteSegment);
            this.panel2.Controls.Add(this.lblSegmentDescription);
            this.panel2.Controls.Add(this.lblSegmentName);
            this.panel2.Controls.Add(this.tbSegmentDescription);
            this.panel2.Controls.Add(this.tbSegmentName);
            this.panel2.Controls.Add(this.btnAddSegment);
            this.panel2.Controls.Add(this.btnModifySegment);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 330);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(802, 84);
            this.panel2.TabIndex = 2;
            // 
            // ckbEnabled
            // 
            this.ckbEnabled.AutoSize = true;
            this.ckbEnabled.Checked = true;
            this.ckbEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbEnabled.Location = new System.Drawing.Point(662, 17);
            this.ckbEnabled.Name = "ckbEnabled";
            this.ckbEnabled.Size = new System.Drawing.Size(65, 17);
            this.ckbEnabled.TabIndex = 18;
            this.ckbEnabled.Text = "Enabled";
            this.ckbEnabled.UseVisualStyleBackColor = true;
            // 
            // btnDeleteSegment
            // 
            this.btnDeleteSegment.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteSegment.Enabled = false;
            this.btnDeleteSegment.Location = new System.Drawing.Point(247, 45);
            this.btnDeleteSegment.Name = "btnDeleteSegment";
            this.btnDeleteSegment.Size = new System.Drawing.Size(110, 23);
            this.btnDeleteSegment.TabIndex = 21;
            this.btnDeleteSegment.Text = "Delete Segment";
            this.btnDeleteSegment.Click += new System.EventHandler(this.btnDeleteSegment_Click);
            // 
            // lblSegmentDescription
            // 
            this.lblSegmentDescription.AutoSize = true;
            this.lblSegmentDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegmentDescription.Location = new System.Drawing.Point(321, 18);
            this.lblSegmentDescription.Name = "lblSegmentDescription";
            this.lblSegmentDescription.Size = new System.Drawing.Size(79, 13);
            this.lblSegmentDescription.TabIndex = 15;
            this.lblSegmentDescription.Text = "Description :";
            // 
            // lblSegmentName
            // 
            this.lblSegmentName.AutoSize = true;
            this.lblSegmentName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegmentName.Location = new System.Drawing.Point(12, 18);
            this.lblSegmentName.Name = "lblSegmentName";
            this.lblSegmentName.Size = new System.Drawing.Size(47, 13);
            this.lblSegmentName.TabIndex = 14;
            this.lblSegmentName.Text = "Name :";
            // 
            // tbSegmentDescription
            // 
            this.tbSegmentDescription.Location = new System.Drawing.Point(406, 16);
            this.tbSegmentDescription.Name = "tbSegmentDescription";
            this.tbSegmentDescription.Size = new System.Drawing.Size(240, 20);
            this.tbSegmentDescription.TabIndex = 17;
            // 
            // tbSegmentName
            // 
            this.tbSegmentName.Location = new System.Drawing.Point(65, 15);
            this.tbSegmentName.Name = "tbSegmentName";
            this.tbSegmentName.Size = new System.Drawing.Size(240, 20);
            this.tbSegmentName.TabIndex = 16;
            // 
            // btnAddSegment
            // 
            this.btnAddSegment.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnAddSegment.Enabled = false;
            this.btnAddSegment.Location = new System.Drawing.Point(15, 45);
            this.btnAddSegment.Name = "btnAddSegment";
            this.btnAddSegment.Size = new System.Drawing.Size(110, 23);
            this.btnAddSegment.TabIndex = 19;
            this.btnAddSegment.Text = "New Segment";
            this.btnAddSegment.Click += new System.EventHandler(this.btnAddSegment_Click);
            // 
            // btnModifySegment
            // 
            this.btnModifySegment.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnModifySegment.Enabled = false;
            this.btnModifySegment.Location = new System.Drawing.Point(131, 45);
            this.btnModifySegment.Name = "btnModifySegment";
            this.btnModifySegment.Size = new System.Drawing.Size(110, 23);
            this.btnModifySegment.TabIndex = 20;
            this.btnModifySegment.Text = "Modify Segment";
            this.btnModifySegment.Click += new System.EventHandler(this.btnModifySegment_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 100);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(802, 230);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSegmentId,
            this.gcSegment,
            this.gcDescription,
            this.gcEnabled});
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
            // gcSegment
            // 
            this.gcSegment.Caption = "Segment";
            this.gcSegment.FieldName = "Segment";
            this.gcSegment.Name = "gcSegment";
            this.gcSegment.Visible = true;
            this.gcSegment.VisibleIndex = 0;
            // 
            // gcDescription
            // 
            this.gcDescription.Caption = "Description";
            this.gcDescription.FieldName = "Description";
            this.gcDescription.Name = "gcDescription";
            this.gcDescription.Visible = true;
            this.gcDescription.VisibleIndex = 1;
            // 
            // gcEnabled
            // 
            this.gcEnabled.Caption = "Enabled";
            this.gcEnabled.FieldName = "Enabled";
            this.gcEnabled.Name = "gcEnabled";
            this.gcEnabled.Visible = true;
            this.gcEnabled.VisibleIndex = 2;
            this.gcEnabled.Width = 40;
            // 
            // frmSegments
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 414);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmSegments";
            this.Text = "Segments";
            this.Load += new System.EventHandler(this.frmSegments_Load);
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
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cbModel;
        private System.Windows.Forms.Label lblModelGroup;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ckbEnabled;
        private DevExpress.XtraEditors.SimpleButton btnDeleteSegment;
        private System.Windows.Forms.Label lblSegmentDescription;
        private System.Windows.Forms.Label lblSegmentName;
        private System.Windows.Forms.TextBox tbSegmentDescription;
        private System.Windows.Forms.TextBox tbSegmentName;
        private DevExpress.XtraEditors.SimpleButton btnAddSegment;
        private DevExpress.XtraEditors.SimpleButton btnModifySegment;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcSegmentId;
        private DevExpress.XtraGrid.Columns.GridColumn gcSegment;
        private DevExpress.XtraGrid.Columns.GridColumn gcDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcEnabled;
    }
}
