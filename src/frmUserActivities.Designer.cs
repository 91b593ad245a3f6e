using System;
namespace Lannoza {
    partial class frmUserActivities {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserActivities));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.colRiskCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelTop = new System.Windows.Forms.Panel();
            this.textDateTo = new System.Windows.Forms.Label();
            this.textDateFrom = new System.Windows.Forms.Label();
            this.pickerDateTo = new System.Windows.Forms.DateTimePicker();
            this.pickerDateFrom = new System.Windows.Forms.DateTimePicker();
            this.btnRetrieve = new System.Windows.Forms.Button();
            this.btnLoginHistory = new System.Windows.Forms.RadioButton();
            this.btnUserHistory = new System.Windows.Forms.RadioButton();
            this.gridLoginHistory = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcTimestamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridUserHistory = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdDataTable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdMajor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdMinor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdRiskCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLoginHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // colRiskCategory
            // 
            this.colRiskCategory.FieldName = "RiskCategory";
            this.colRiskCategory.Name = "colRiskCategory";
            // 
            // colSegment
            // 
            this.colSegment.FieldName = "Segment";
            this.colSegment.Name = "colSegment";
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.textDateTo);
            this.panelTop.Controls.Add(this.textDateFrom);
            this.panelTop.Controls.Add(this.pickerDateTo);
            this.panelTop.Controls.Add(this.pickerDateFrom);
            this.panelTop.Controls.Add(this.btnRetrieve);
            this.panelTop.Controls.Add(this.btnLoginHistory);
            this.panelTop.Controls.Add(this.btnUserHistory);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(998, 120);
            this.panelTop.TabIndex = 27;
            // 
            // textDateTo
            // 
            this.textDateTo.AutoSize = true;
            this.textDateTo.Location = new System.Drawing.Point(12, 46);
            this.textDateTo.Name = "textDateTo";
            this.textDateTo.Size = new System.Drawing.Size(43, 13);
            this.textDateTo.TabIndex = 33;
            this.textDateTo.Text = "DateTo";
            // 
            // textDateFrom
            // 
            this.textDateFrom.AutoSize = true;
            this.textDateFrom.Location = new System.Drawing.Point(12, 27);
            this.textDateFrom.Name = "textDateFrom";
            this.textDateFrom.Size = new System.Drawing.Size(53, 13);
            this.textDateFrom.TabIndex = 32;
            this.textDateFrom.Text = "DateFrom";
            // 
            // pickerDateTo
            // 
            this.pickerDateTo.Location = new System.Drawing.Point(71, 46);
            this.pickerDateTo.Name = "pickerDateTo";
            this.pickerDateTo.Size = new System.Drawing.Size(199, 20);
            this.pickerDateTo.TabIndex = 31;
            // 
            // pickerDateFrom
            // 
            this.pickerDateFrom.Location = new System.Drawing.Point(71, 20);
            this.pickerDateFrom.Name = "pickerDateFrom";
            this.pickerDateFrom.Size = new System.Drawing.Size(199, 20);
            this.pickerDateFrom.TabIndex = 30;
            // 
            // btnRetrieve
            // 
            this.btnRetrieve.Image = ((System.Drawing.Image)(resources.GetObject("btnRetrieve.Image")));
            this.btnRetrieve.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRetrieve.Location = new System.Drawing.Point(195, 76);
            this.btnRetrieve.Name = "btnRetrieve";
            this.btnRetrieve.Size = new System.Drawing.Size(75, 23);
            this.btnRetrieve.TabIndex = 29;
            this.btnRetrieve.Text = "Retrieve";
            this.btnRetrieve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRetrieve.UseVisualStyleBackColor = true;
            this.btnRetrieve.Click += new System.EventHandler(this.btnRetrieve_Click);
            // 
            // btnLoginHistory
            // 
            this.btnLoginHistory.AutoSize = true;
            this.btnLoginHistory.Location = new System.Drawing.Point(103, 82);
            this.btnLoginHistory.Name = "btnLoginHistory";
            this.btnLoginHistory.Size = new System.Drawing.Size(86, 17);
            this.btnLoginHistory.TabIndex = 28;
            this.btnLoginHistory.Text = "Login History";
            this.btnLoginHistory.UseVisualStyleBackColor = true;
            // 
            // btnUserHistory
            // 
            this.btnUserHistory.AutoSize = true;
            this.btnUserHistory.Checked = true;
            this.btnUserHistory.Location = new System.Drawing.Point(15, 82);
            this.btnUserHistory.Name = "btnUserHistory";
            this.btnUserHistory.Size = new System.Drawing.Size(82, 17);
            this.btnUserHistory.TabIndex = 27;
            this.btnUserHistory.TabStop = true;
            this.btnUserHistory.Text = "User History";
            this.btnUserHistory.UseVisualStyleBackColor = true;
            // 
            // gridLoginHistory
            // 
            this.gridLoginHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridLoginHistory.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridLoginHistory.Location = new System.Drawing.Point(0, 120);
            this.gridLoginHistory.MainView = this.gridView2;
            this.gridLoginHistory.Name = "gridLoginHistory";
            this.gridLoginHistory.Size = new System.Drawing.Size(998, 520);
            this.gridLoginHistory.TabIndex = 28;
            this.gridLoginHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcName,
            this.gcTimestamp});
            this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView2.GridControl = this.gridLoginHistory;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.ReadOnly = true;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            // 
            // gcName
            // 
            this.gcName.Caption = "Name";
            this.gcName.FieldName = "Name";
            this.gcName.Name = "gcName";
            this.gcName.Visible = true;
            this.gcName.VisibleIndex = 1;
            this.gcName.Width = 545;
            // 
            // gcTimestamp
            // 
            this.gcTimestamp.Caption = "Timestamp";
            this.gcTimestamp.FieldName = "Timestamp";
            this.gcTimestamp.Name = "gcTimestamp";
            this.gcTimestamp.Visible = true;
            this.gcTimestamp.VisibleIndex = 0;
            this.gcTimestamp.Width = 205;
            // 
            // gridUserHistory
            // 
            this.gridUserHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridUserHistory.Location = new System.Drawing.Point(0, 120);
            this.gridUserHistory.MainView = this.gridView1;
            this.gridUserHistory.Name = "gridUserHistory";
            this.gridUserHistory.Size = new System.Drawing.Size(998, 520);
            this.gridUserHistory.TabIndex = 29;
            this.gridUserHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdDataTable,
            this.gdName,
            this.gdModified,
            this.gdMajor,
            this.gdMinor,
            this.gdSegment,
            this.gdRiskCategory});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridUserHistory;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gdDataTable
            // 
            this.gdDataTable.Caption = "DataTable";
            this.gdDataTable.FieldName = "DataTable";
            this.gdDataTable.Name = "gdDataTable";
            this.gdDataTable.Visible = true;
            this.gdDataTable.VisibleIndex = 0;
            this.gdDataTable.Width = 66;
            // 
            // gdName
            // 
            this.gdName.Caption = "Name";
            this.gdName.FieldName = "Name";
            this.gdName.Name = "gdName";
            this.gdName.Visible = true;
            this.gdName.VisibleIndex = 1;
            this.gdName.Width = 79;
            // 
            // gdModified
            // 
            this.gdModified.Caption = "Modified";
            this.gdModified.FieldName = "Modified";
            this.gdModified.Name = "gdModified";
            this.gdModified.Visible = true;
            this.gdModified.VisibleIndex = 2;
            this.gdModified.Width = 102;
            // 
            // gdMajor
            // 
            this.gdMajor.Caption = "Major";
            this.gdMajor.FieldName = "Major";
            this.gdMajor.Name = "gdMajor";
            this.gdMajor.Visible = true;
            this.gdMajor.VisibleIndex = 3;
            this.gdMajor.Width = 111;
            // 
            // gdMinor
            // 
            this.gdMinor.Caption = "Minor";
            this.gdMinor.FieldName = "Minor";
            this.gdMinor.Name = "gdMinor";
            this.gdMinor.Visible = true;
            this.gdMinor.VisibleIndex = 4;
            this.gdMinor.Width = 79;
            // 
            // gdSegment
            // 
            this.gdSegment.Caption = "Segment";
            this.gdSegment.FieldName = "Segment";
            this.gdSegment.Name = "gdSegment";
            this.gdSegment.Visible = true;
            this.gdSegment.VisibleIndex = 5;
            this.gdSegment.Width = 89;
            // 
            // gdRiskCategory
            // 
            this.gdRiskCategory.Caption = "Data";
            this.gdRiskCategory.FieldName = "RiskCategory";
            this.gdRiskCategory.Name = "gdRiskCategory";
            this.gdRiskCategory.Visible = true;
            this.gdRiskCategory.VisibleIndex = 6;
            this.gdRiskCategory.Width = 246;
            // 
            // frmUserActivities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(998, 640);
            this.Controls.Add(this.gridUserHistory);
            this.Controls.Add(this.gridLoginHistory);
            this.Controls.Add(this.panelTop);
            this.Name = "frmUserActivities";
            this.Text = "User Activities";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridLoginHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUserHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevExpress.XtraGrid.Columns.GridColumn colRiskCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colSegment;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Label textDateTo;
        private System.Windows.Forms.Label textDateFrom;
        private System.Windows.Forms.DateTimePicker pickerDateTo;
        private System.Windows.Forms.DateTimePicker pickerDateFrom;
        private System.Windows.Forms.Button btnRetrieve;
        private System.Windows.Forms.RadioButton btnLoginHistory;
        private System.Windows.Forms.RadioButton btnUserHistory;
        private DevExpress.XtraGrid.GridControl gridLoginHistory;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gcName;
        private DevExpress.XtraGrid.Columns.GridColumn gcTimestamp;
        private DevExpress.XtraGrid.GridControl gridUserHistory;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gdDataTable;
        private DevExpress.XtraGrid.Columns.GridColumn gdName;
        private DevExpress.XtraGrid.Columns.GridColumn gdModified;
        private DevExpress.XtraGrid.Columns.GridColumn gdMajor;
        private DevExpress.XtraGrid.Columns.GridColumn gdMinor;
        private DevExpress.XtraGrid.Columns.GridColumn gdSegment;
        private DevExpress.XtraGrid.Columns.GridColumn gdRiskCategory;
    }
}
