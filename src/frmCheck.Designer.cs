namespace Lannoza
{
    partial class frmCheck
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
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdDataTable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdMajor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdMinor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdSegment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdRiskCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdErrorNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdErrorSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdErrorState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdErrorSQL = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(1150, 450);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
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
            this.gdRiskCategory,
            this.gdErrorNumber,
            this.gdErrorSeverity,
            this.gdErrorState,
            this.gdErrorMessage,
            this.gdErrorSQL});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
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
            this.gdDataTable.Width = 90;
            // 
            // gdName
            // 
            this.gdName.Caption = "Name";
            this.gdName.FieldName = "Name";
            this.gdName.Name = "gdName";
            this.gdName.Visible = true;
            this.gdName.VisibleIndex = 1;
            this.gdName.Width = 80;
            // 
            // gdModified
            // 
            this.gdModified.Caption = "Modified";
            this.gdModified.FieldName = "Modified";
            this.gdModified.Name = "gdModified";
            this.gdModified.Visible = true;
            this.gdModified.VisibleIndex = 2;
            this.gdModified.Width = 110;
            // 
            // gdMajor
            // 
            this.gdMajor.Caption = "Major";
            this.gdMajor.FieldName = "Major";
            this.gdMajor.Name = "gdMajor";
            this.gdMajor.Visible = true;
            this.gdMajor.VisibleIndex = 3;
            this.gdMajor.Width = 80;
            // 
            // gdMinor
            // 
            this.gdMinor.Caption = "Minor";
            this.gdMinor.FieldName = "Minor";
            this.gdMinor.Name = "gdMinor";
            this.gdMinor.Visible = true;
            this.gdMinor.VisibleIndex = 4;
            this.gdMinor.Width = 50;
            // 
            // gdSegment
            // 
            this.gdSegment.Caption = "Segment";
            this.gdSegment.FieldName = "Segment";
            this.gdSegment.Name = "gdSegment";
            this.gdSegment.Visible = true;
            this.gdSegment.VisibleIndex = 5;
            this.gdSegment.Width = 80;
            // 
            // gdRiskCategory
            // 
            this.gdRiskCategory.Caption = "Data";
            this.gdRiskCategory.FieldName = "RiskCategory";
            this.gdRiskCategory.Name = "gdRiskCategory";
            this.gdRiskCategory.Visible = true;
            this.gdRiskCategory.VisibleIndex = 6;
            this.gdRiskCategory.Width = 150;
            // 
            // gdErrorNumber
            // 
            this.gdErrorNumber.Caption = "Error Number";
            this.gdErrorNumber.FieldName = "ErrorNumber";
            this.gdErrorNumber.Name = "gdErrorNumber";
            this.gdErrorNumber.Visible = true;
            this.gdErrorNumber.VisibleIndex = 7;
            this.gdErrorNumber.Width = 70;
            // 
            // gdErrorSeverity
            // 
            this.gdErrorSeverity.Caption = "Severity";
            this.gdErrorSeverity.FieldName = "ErrorSeverity";
            this.gdErrorSeverity.Name = "gdErrorSeverity";
            this.gdErrorSeverity.Visible = true;
            this.gdErrorSeverity.VisibleIndex = 8;
            this.gdErrorSeverity.Width = 55;
            // 
            // gdErrorState
            // 
            this.gdErrorState.Caption = "State";
            this.gdErrorState.FieldName = "ErrorState";
            this.gdErrorState.Name = "gdErrorState";
            this.gdErrorState.Visible = true;
            this.gdErrorState.VisibleIndex = 9;
            this.gdErrorState.Width = 45;
            // 
            // gdErrorMessage
            // 
            this.gdErrorMessage.Caption = "Error Message";
            this.gdErrorMessage.FieldName = "ErrorMessage";
            this.gdErrorMessage.Name = "gdErrorMessage";
            this.gdErrorMessage.Visible = true;
            this.gdErrorMessage.VisibleIndex = 10;
            this.gdErrorMessage.Width = 250;
            // 
            // gdErrorSQL
            // 
            this.gdErrorSQL.Caption = "SQL";
            this.gdErrorSQL.FieldName = "ErrorSQL";
            this.gdErrorSQL.Name = "gdErrorSQL";
            this.gdErrorSQL.Visible = true;
            this.gdErrorSQL.VisibleIndex = 11;
            this.gdErrorSQL.Width = 250;
            // 
            // frmCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1150, 450);
            this.Controls.Add(this.gridControl1);
            this.Name = "frmCheck";
            this.Text = "Check";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gdDataTable;
        private DevExpress.XtraGrid.Columns.GridColumn gdName;
        private DevExpress.XtraGrid.Columns.GridColumn gdModified;
        private DevExpress.XtraGrid.Columns.GridColumn gdMajor;
        private DevExpress.XtraGrid.Columns.GridColumn gdMinor;
        private DevExpress.XtraGrid.Columns.GridColumn gdSegment;
        private DevExpress.XtraGrid.Columns.GridColumn gdRiskCategory;
        private DevExpress.XtraGrid.Columns.GridColumn gdErrorNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gdErrorSeverity;
        private DevExpress.XtraGrid.Columns.GridColumn gdErrorState;
        private DevExpress.XtraGrid.Columns.GridColumn gdErrorMessage;
        private DevExpress.XtraGrid.Columns.GridColumn gdErrorSQL;
    }
}
