namespace Lannoza
{
    partial class frmModelsGroups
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModelsGroups));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAllModels = new System.Windows.Forms.Label();
            this.btnDeleteModelGroup = new DevExpress.XtraEditors.SimpleButton();
            this.lblModelGroupDescription = new System.Windows.Forms.Label();
            this.lblModelGroupName = new System.Windows.Forms.Label();
            this.tbModelGroupDescription = new System.Windows.Forms.TextBox();
            this.tbModelGroupName = new System.Windows.Forms.TextBox();
            this.btnAddModelGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyModelGroup = new DevExpress.XtraEditors.SimpleButton();
            this.lblModelGroup = new System.Windows.Forms.Label();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCopyWatermark = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteModel = new DevExpress.XtraEditors.SimpleButton();
            this.lblModelDescription = new System.Windows.Forms.Label();
            this.lblModelName = new System.Windows.Forms.Label();
            this.tbModelDescription = new System.Windows.Forms.TextBox();
            this.tbModelName = new System.Windows.Forms.TextBox();
            this.btnAddModel = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyModel = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcModelId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcModel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcWatermark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAllModels);
            this.panel1.Controls.Add(this.btnDeleteModelGroup);
            this.panel1.Controls.Add(this.lblModelGroupDescription);
            this.panel1.Controls.Add(this.lblModelGroupName);
            this.panel1.Controls.Add(this.tbModelGroupDescription);
            this.panel1.Controls.Add(this.tbModelGroupName);
            this.panel1.Controls.Add(this.btnAddModelGroup);
            this.panel1.Controls.Add(this.btnModifyModelGroup);
            this.panel1.Controls.Add(this.lblModelGroup);
            this.panel1.Controls.Add(this.cbModelGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(802, 134);
            this.panel1.TabIndex = 1;
            // 
            // lblAllModels
            // 
            this.lblAllModels.AutoSize = true;
            this.lblAllModels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllModels.Location = new System.Drawing.Point(12, 118);
            this.lblAllModels.Name = "lblAllModels";
            this.lblAllModels.Size = new System.Drawing.Size(99, 13);
            this.lblAllModels.TabIndex = 14;
            this.lblAllModels.Text = "Models in Group";
            // 
            // btnDeleteModelGroup
            // 
            this.btnDeleteModelGroup.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteModelGroup.Enabled = false;
            this.btnDeleteModelGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteModelGroup.ImageOptions.Image")));
            this.btnDeleteModelGroup.Location = new System.Drawing.Point(283, 84);
            this.btnDeleteModelGroup.Name = "btnDeleteModelGroup";
            this.btnDeleteModelGroup.Size = new System.Drawing.Size(125, 23);
            this.btnDeleteModelGroup.TabIndex = 13;
            this.btnDeleteModelGroup.Text = "Delete Model Group";
            this.btnDeleteModelGroup.Click += new System.EventHandler(this.btnDeleteModelGroup_Click);
            // 
            // lblModelGroupDescription
            // 
            this.lblModelGroupDescription.AutoSize = true;
            this.lblModelGroupDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelGroupDescription.Location = new System.Drawing.Point(361, 51);
            this.lblModelGroupDescription.Name = "lblModelGroupDescription";
            this.lblModelGroupDescription.Size = new System.Drawing.Size(79, 13);
            this.lblModelGroupDescription.TabIndex = 12;
            this.lblModelGroupDescription.Text = "Description :";
            // 
            // lblModelGroupName
            // 
            this.lblModelGroupName.AutoSize = true;
            this.lblModelGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelGroupName.Location = new System.Drawing.Point(52, 51);
            this.lblModelGroupName.Name = "lblModelGroupName";
            this.lblModelGroupName.Size = new System.Drawing.Size(47, 13);
            this.lblModelGroupName.TabIndex = 10;
            this.lblModelGroupName.Text = "Name :";
            // 
            // tbModelGroupDescription
            // 
            this.tbModelGroupDescription.Location = new System.Drawing.Point(446, 48);
            this.tbModelGroupDescription.Name = "tbModelGroupDescription";
            this.tbModelGroupDescription.Size = new System.Drawing.Size(240, 20);
            this.tbModelGroupDescription.TabIndex = 9;
            // 
            // tbModelGroupName
            // 
            this.tbModelGroupName.Location = new System.Drawing.Point(105, 48);
            this.tbModelGroupName.Name = "tbModelGroupName";
            this.tbModelGroupName.Size = new System.Drawing.Size(240, 20);
            this.tbModelGroupName.TabIndex = 7;
            // 
            // btnAddModelGroup
            // 
            this.btnAddModelGroup.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnAddModelGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAddModelGroup.ImageOptions.Image")));
            this.btnAddModelGroup.Location = new System.Drawing.Point(15, 84);
            this.btnAddModelGroup.Name = "btnAddModelGroup";
            this.btnAddModelGroup.Size = new System.Drawing.Size(125, 23);
            this.btnAddModelGroup.TabIndex = 6;
            this.btnAddModelGroup.Text = "New Model Group";
            this.btnAddModelGroup.Click += new System.EventHandler(this.btnAddModelGroup_Click);
            // 
            // btnModifyModelGroup
            // 
            this.btnModifyModelGroup.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnModifyModelGroup.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyModelGroup.ImageOptions.Image")));
            this.btnModifyModelGroup.Location = new System.Drawing.Point(149, 84);
            this.btnModifyModelGroup.Name = "btnModifyModelGroup";
            this.btnModifyModelGroup.Size = new System.Drawing.Size(125, 23);
            this.btnModifyModelGroup.TabIndex = 5;
            this.btnModifyModelGroup.Text = "Modify Model Group";
            this.btnModifyModelGroup.Click += new System.EventHandler(this.btnModifyModelGroup_Click);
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
            this.panel2.Controls.Add(this.btnCopyWatermark);
            this.panel2.Controls.Add(this.btnDeleteModel);
            this.panel2.Controls.Add(this.lblModelDescription);
            this.panel2.Controls.Add(this.lblModelName);
            this.panel2.Controls.Add(this.tbModelDescription);
            this.panel2.Controls.Add(this.tbModelName);
            this.panel2.Controls.Add(this.btnAddModel);
            this.panel2.Controls.Add(this.btnModifyModel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 330);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(802, 84);
            this.panel2.TabIndex = 2;
            // 
            // btnCopyWatermark
            // 
            this.btnCopyWatermark.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnCopyWatermark.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnCopyWatermark.ImageOptions.Image")));
            this.btnCopyWatermark.Location = new System.Drawing.Point(342, 45);
            this.btnCopyWatermark.Name = "btnCopyWatermark";
            this.btnCopyWatermark.Size = new System.Drawing.Size(121, 23);
            this.btnCopyWatermark.TabIndex = 21;
            this.btnCopyWatermark.Text = "Copy Watermark";
            this.btnCopyWatermark.Click += new System.EventHandler(this.btnCopyWatermark_Click);
            // 
            // btnDeleteModel
            // 
            this.btnDeleteModel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteModel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteModel.ImageOptions.Image")));
            this.btnDeleteModel.Location = new System.Drawing.Point(233, 45);
            this.btnDeleteModel.Name = "btnDeleteModel";
            this.btnDeleteModel.Size = new System.Drawing.Size(103, 23);
            this.btnDeleteModel.TabIndex = 20;
            this.btnDeleteModel.Text = "Delete Model";
            this.btnDeleteModel.Click += new System.EventHandler(this.btnDeleteModel_Click);
            // 
            // lblModelDescription
            // 
            this.lblModelDescription.AutoSize = true;
            this.lblModelDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelDescription.Location = new System.Drawing.Point(321, 18);
            this.lblModelDescription.Name = "lblModelDescription";
            this.lblModelDescription.Size = new System.Drawing.Size(79, 13);
            this.lblModelDescription.TabIndex = 19;
            this.lblModelDescription.Text = "Description :";
            // 
            // lblModelName
            // 
            this.lblModelName.AutoSize = true;
            this.lblModelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelName.Location = new System.Drawing.Point(12, 18);
            this.lblModelName.Name = "lblModelName";
            this.lblModelName.Size = new System.Drawing.Size(47, 13);
            this.lblModelName.TabIndex = 18;
            this.lblModelName.Text = "Name :";
            // 
            // tbModelDescription
            // 
            this.tbModelDescription.Location = new System.Drawing.Point(406, 16);
            this.tbModelDescription.Name = "tbModelDescription";
            this.tbModelDescription.Size = new System.Drawing.Size(240, 20);
            this.tbModelDescription.TabIndex = 17;
            // 
            // tbModelName
            // 
            this.tbModelName.Location = new System.Drawing.Point(65, 15);
            this.tbModelName.Name = "tbModelName";
            this.tbModelName.Size = new System.Drawing.Size(240, 20);
            this.tbModelName.TabIndex = 16;
            // 
            // btnAddModel
            // 
            this.btnAddModel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnAddModel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAddModel.ImageOptions.Image")));
            this.btnAddModel.Location = new System.Drawing.Point(15, 45);
            this.btnAddModel.Name = "btnAddModel";
            this.btnAddModel.Size = new System.Drawing.Size(103, 23);
            this.btnAddModel.TabIndex = 15;
            this.btnAddModel.Text = "New Model";
            this.btnAddModel.Click += new System.EventHandler(this.btnAddModel_Click);
            // 
            // btnModifyModel
            // 
            this.btnModifyModel.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnModifyModel.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnModifyModel.ImageOptions.Image")));
            this.btnModifyModel.Location = new System.Drawing.Point(124, 45);
            this.btnModifyModel.Name = "btnModifyModel";
            this.btnModifyModel.Size = new System.Drawing.Size(103, 23);
            this.btnModifyModel.TabIndex = 14;
            this.btnModifyModel.Text = "Modify Model";
            this.btnModifyModel.Click += new System.EventHandler(this.btnModifyModel_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 134);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(802, 196);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcModelId,
            this.gcModel,
            this.gcDescription,
            this.gcWatermark});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcModelId
            // 
            this.gcModelId.Caption = "Segment Id";
            this.gcModelId.FieldName = "ModelId";
            this.gcModelId.Name = "gcModelId";
            // 
            // gcModel
            // 
            this.gcModel.Caption = "Model";
            this.gcModel.FieldName = "Model";
            this.gcModel.Name = "gcModel";
            this.gcModel.Visible = true;
            this.gcModel.VisibleIndex = 0;
            // 
            // gcDescription
            // 
            this.gcDescription.Caption = "Description";
            this.gcDescription.FieldName = "Description";
            this.gcDescription.Name = "gcDescription";
            this.gcDescription.Visible = true;
            this.gcDescription.VisibleIndex = 1;
            // 
            // gcWatermark
            // 
            this.gcWatermark.Caption = "Watermark";
            this.gcWatermark.FieldName = "ModelWatermark";
            this.gcWatermark.Name = "gcWatermark";
            this.gcWatermark.Visible = true;
            this.gcWatermark.VisibleIndex = 2;
            // 
            // frmModelsGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 414);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmModelsGroups";
            this.Text = "Models and Groups";
            this.Load += new System.EventHandler(this.frmModelsGroups_Load);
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
        private DevExpress.XtraEditors.SimpleButton btnDeleteModelGroup;
        private System.Windows.Forms.Label lblModelGroupDescription;
        private System.Windows.Forms.Label lblModelGroupName;
        private System.Windows.Forms.TextBox tbModelGroupDescription;
        private System.Windows.Forms.TextBox tbModelGroupName;
        private DevExpress.XtraEditors.SimpleButton btnAddModelGroup;
        private DevExpress.XtraEditors.SimpleButton btnModifyModelGroup;
        private System.Windows.Forms.Label lblModelGroup;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblAllModels;
        private DevExpress.XtraEditors.SimpleButton btnDeleteModel;
        private System.Windows.Forms.Label lblModelDescription;
        private System.Windows.Forms.Label lblModelName;
        private System.Windows.Forms.TextBox tbModelDescription;
        private System.Windows.Forms.TextBox tbModelName;
        private DevExpress.XtraEditors.SimpleButton btnAddModel;
        private DevExpress.XtraEditors.SimpleButton btnModifyModel;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcModelId;
        private DevExpress.XtraGrid.Columns.GridColumn gcModel;
        private DevExpress.XtraGrid.Columns.GridColumn gcDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcWatermark;
        private DevExpress.XtraEditors.SimpleButton btnCopyWatermark;
    }
}
