namespace Lannoza
{
    partial class frmMajorVersions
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
            this.lblAllMajors = new System.Windows.Forms.Label();
            this.lblModelGroup = new System.Windows.Forms.Label();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckbSubmit = new System.Windows.Forms.CheckBox();
            this.btnDeleteMajor = new DevExpress.XtraEditors.SimpleButton();
            this.lblMajorDescription = new System.Windows.Forms.Label();
            this.tbMajorDescription = new System.Windows.Forms.TextBox();
            this.btnCreateMajor = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyMajor = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcMajorId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMajorNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcMajor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcCreated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcOpen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAllMajors);
            this.panel1.Controls.Add(this.lblModelGroup);
            this.panel1.Controls.Add(this.cbModelGroup);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(802, 72);
            this.panel1.TabIndex = 1;
            // 
            // lblAllMajors
            // 
            this.lblAllMajors.AutoSize = true;
            this.lblAllMajors.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllMajors.Location = new System.Drawing.Point(12, 56);
            this.lblAllMajors.Name = "lblAllMajors";
            this.lblAllMajors.Size = new System.Drawing.Size(97, 13);
            this.lblAllMajors.TabIndex = 3;
            this.lblAllMajors.Text = "Majors in Group";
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
            this.panel2.Controls.Add(this.ckbSubmit);
            this.panel2.Controls.Add(this.btnDeleteMajor);
            this.panel2.Controls.Add(this.lblMajorDescription);
            this.panel2.Controls.Add(this.tbMajorDescription);
            this.panel2.Controls.Add(this.btnCreateMajor);
            this.panel2.Controls.Add(this.btnModifyMajor);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 330);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(802, 84);
            this.panel2.TabIndex = 2;
            // 
            // ckbSubmit
            // 
            this.ckbSubmit.AutoSize = true;
            this.ckbSubmit.Location = new System.Drawing.Point(420, 17);
            this.ckbSubmit.Name = "ckbSubmit";
            this.ckbSubmit.Size = new System.Drawing.Size(160, 17);
            this.ckbSubmit.TabIndex = 17;
            this.ckbSubmit.Text = "Submit open segments first";
            this.ckbSubmit.UseVisualStyleBackColor = true;
            // 
            // btnDeleteMajor
            // 
            this.btnDeleteMajor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteMajor.Enabled = false;
            this.btnDeleteMajor.Location = new System.Drawing.Point(247, 45);
            this.btnDeleteMajor.Name = "btnDeleteMajor";
            this.btnDeleteMajor.Size = new System.Drawing.Size(110, 23);
            this.btnDeleteMajor.TabIndex = 20;
            this.btnDeleteMajor.Text = "Delete Major";
            this.btnDeleteMajor.Click += new System.EventHandler(this.btnDeleteMajor_Click);
            // 
            // lblMajorDescription
            // 
            this.lblMajorDescription.AutoSize = true;
            this.lblMajorDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMajorDescription.Location = new System.Drawing.Point(12, 18);
            this.lblMajorDescription.Name = "lblMajorDescription";
            this.lblMajorDescription.Size = new System.Drawing.Size(79, 13);
            this.lblMajorDescription.TabIndex = 15;
            this.lblMajorDescription.Text = "Description :";
            // 
            // tbMajorDescription
            // 
            this.tbMajorDescription.Location = new System.Drawing.Point(97, 15);
            this.tbMajorDescription.Name = "tbMajorDescription";
            this.tbMajorDescription.Size = new System.Drawing.Size(300, 20);
            this.tbMajorDescription.TabIndex = 16;
            // 
            // btnCreateMajor
            // 
            this.btnCreateMajor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnCreateMajor.Location = new System.Drawing.Point(15, 45);
            this.btnCreateMajor.Name = "btnCreateMajor";
            this.btnCreateMajor.Size = new System.Drawing.Size(110, 23);
            this.btnCreateMajor.TabIndex = 18;
            this.btnCreateMajor.Text = "Create Major";
            this.btnCreateMajor.Click += new System.EventHandler(this.btnCreateMajor_Click);
            // 
            // btnModifyMajor
            // 
            this.btnModifyMajor.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnModifyMajor.Enabled = false;
            this.btnModifyMajor.Location = new System.Drawing.Point(131, 45);
            this.btnModifyMajor.Name = "btnModifyMajor";
            this.btnModifyMajor.Size = new System.Drawing.Size(110, 23);
            this.btnModifyMajor.TabIndex = 19;
            this.btnModifyMajor.Text = "Modify Major";
            this.btnModifyMajor.Click += new System.EventHandler(this.btnModifyMajor_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 72);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(802, 258);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcMajorId,
            this.gcMajorNumber,
            this.gcMajor,
            this.gcDescription,
            this.gcCreated,
            this.gcOpen});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcMajorId
            // 
            this.gcMajorId.Caption = "Major Id";
            this.gcMajorId.FieldName = "MajorId";
            this.gcMajorId.Name = "gcMajorId";
            // 
            // gcMajorNumber
            // 
            this.gcMajorNumber.Caption = "Number";
            this.gcMajorNumber.FieldName = "MajorNumber";
            this.gcMajorNumber.Name = "gcMajorNumber";
            this.gcMajorNumber.Visible = true;
            this.gcMajorNumber.VisibleIndex = 0;
            this.gcMajorNumber.Width = 40;
            // 
            // gcMajor
            // 
            this.gcMajor.Caption = "Name";
            this.gcMajor.FieldName = "Major";
            this.gcMajor.Name = "gcMajor";
            this.gcMajor.Visible = true;
            this.gcMajor.VisibleIndex = 1;
            // 
            // gcDescription
            // 
            this.gcDescription.Caption = "Description";
            this.gcDescription.FieldName = "Description";
            this.gcDescription.Name = "gcDescription";
            this.gcDescription.Visible = true;
            this.gcDescription.VisibleIndex = 2;
            // 
            // gcCreated
            // 
            this.gcCreated.Caption = "Created";
            this.gcCreated.FieldName = "Created";
            this.gcCreated.Name = "gcCreated";
            this.gcCreated.Visible = true;
            this.gcCreated.VisibleIndex = 3;
            // 
            // gcOpen
            // 
            this.gcOpen.Caption = "Open";
            this.gcOpen.FieldName = "Open";
            this.gcOpen.Name = "gcOpen";
            this.gcOpen.Visible = true;
            this.gcOpen.VisibleIndex = 4;
            this.gcOpen.Width = 40;
            // 
            // frmMajorVersions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(802, 414);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "frmMajorVersions";
            this.Text = "Major Versions";
            this.Load += new System.EventHandler(this.frmMajorVersions_Load);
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
        private System.Windows.Forms.Label lblAllMajors;
        private System.Windows.Forms.Label lblModelGroup;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ckbSubmit;
        private DevExpress.XtraEditors.SimpleButton btnDeleteMajor;
        private System.Windows.Forms.Label lblMajorDescription;
        private System.Windows.Forms.TextBox tbMajorDescription;
        private DevExpress.XtraEditors.SimpleButton btnCreateMajor;
        private DevExpress.XtraEditors.SimpleButton btnModifyMajor;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcMajorId;
        private DevExpress.XtraGrid.Columns.GridColumn gcMajorNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gcMajor;
        private DevExpress.XtraGrid.Columns.GridColumn gcDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gcCreated;
        private DevExpress.XtraGrid.Columns.GridColumn gcOpen;
    }
}
