namespace Lannoza
{
    partial class frmRiskFactor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblERM = new System.Windows.Forms.Label();
            this.ckbERM = new System.Windows.Forms.CheckBox();
            this.cbDatasheetOld = new System.Windows.Forms.ComboBox();
            this.lblDatasheetOld = new System.Windows.Forms.Label();
            this.cbModelOld = new System.Windows.Forms.ComboBox();
            this.cbMajorOld = new System.Windows.Forms.ComboBox();
            this.cbMinorOld = new System.Windows.Forms.ComboBox();
            this.cbSegmentOld = new System.Windows.Forms.ComboBox();
            this.cbModelGroupOld = new System.Windows.Forms.ComboBox();
            this.labSegment = new System.Windows.Forms.Label();
            this.labModel = new System.Windows.Forms.Label();
            this.labMajor = new System.Windows.Forms.Label();
            this.labMinor = new System.Windows.Forms.Label();
            this.labModelGroup = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbParentAsset = new System.Windows.Forms.ComboBox();
            this.lblParentAsset = new System.Windows.Forms.Label();
            this.ckbKeepOriginalUniqueIDs = new System.Windows.Forms.CheckBox();
            this.btnMove = new System.Windows.Forms.Button();
            this.cbDatasheetNew = new System.Windows.Forms.ComboBox();
            this.lblDatasheetNew = new System.Windows.Forms.Label();
            this.btnCopy = new System.Windows.Forms.Button();
            this.textCopyRiskTo = new System.Windows.Forms.Label();
            this.cbModelNew = new System.Windows.Forms.ComboBox();
            this.cbMajorNew = new System.Windows.Forms.ComboBox();
            this.cbMinorNew = new System.Windows.Forms.ComboBox();
            this.cbSegmentNew = new System.Windows.Forms.ComboBox();
            this.cbModelGroupNew = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gdRiskFactor = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gdItemName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gdUniqueId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelTop.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdRiskFactor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblERM);
            this.panelTop.Controls.Add(this.ckbERM);
            this.panelTop.Controls.Add(this.cbDatasheetOld);
            this.panelTop.Controls.Add(this.lblDatasheetOld);
            this.panelTop.Controls.Add(this.cbModelOld);
            this.panelTop.Controls.Add(this.cbMajorOld);
            this.panelTop.Controls.Add(this.cbMinorOld);
            this.panelTop.Controls.Add(this.cbSegmentOld);
            this.panelTop.Controls.Add(this.cbModelGroupOld);
            this.panelTop.Controls.Add(this.labSegment);
            this.panelTop.Controls.Add(this.labModel);
            this.panelTop.Controls.Add(this.labMajor);
            this.panelTop.Controls.Add(this.labMinor);
            this.panelTop.Controls.Add(this.labModelGroup);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(925, 73);
            this.panelTop.TabIndex = 0;
            // 
            // lblERM
            // 
            this.lblERM.AutoSize = true;
            this.lblERM.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblERM.Location = new System.Drawing.Point(823, 12);
            this.lblERM.Name = "lblERM";
            this.lblERM.Size = new System.Drawing.Size(34, 13);
            this.lblERM.TabIndex = 13;
            this.lblERM.Text = "ERM";
            // 
            // ckbERM
            // 
            this.ckbERM.AutoSize = true;
            this.ckbERM.Location = new System.Drawing.Point(859, 12);
            this.ckbERM.Margin = new System.Windows.Forms.Padding(2);
            this.ckbERM.Name = "ckbERM";
            this.ckbERM.Size = new System.Drawing.Size(15, 14);
            this.ckbERM.TabIndex = 12;
            this.ckbERM.UseVisualStyleBackColor = true;
            this.ckbERM.CheckedChanged += new System.EventHandler(this.ckbERM_CheckedChanged);
            // 
            // cbDatasheetOld
            // 
            this.cbDatasheetOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatasheetOld.FormattingEnabled = true;
            this.cbDatasheetOld.Location = new System.Drawing.Point(340, 40);
            this.cbDatasheetOld.Name = "cbDatasheetOld";
            this.cbDatasheetOld.Size = new System.Drawing.Size(279, 21);
            this.cbDatasheetOld.TabIndex = 11;
            this.cbDatasheetOld.SelectedIndexChanged += new System.EventHandler(this.cbDatasheetOld_SelectedIndexChanged);
            // 
            // lblDatasheetOld
            // 
            this.lblDatasheetOld.AutoSize = true;
            this.lblDatasheetOld.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatasheetOld.Location = new System.Drawing.Point(272, 43);
            this.lblDatasheetOld.Name = "lblDatasheetOld";
            this.lblDatasheetOld.Size = new System.Drawing.Size(65, 13);
            this.lblDatasheetOld.TabIndex = 10;
            this.lblDatasheetOld.Text = "Datasheet";
            // 
            // cbModelOld
            // 
            this.cbModelOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelOld.FormattingEnabled = true;
            this.cbModelOld.Location = new System.Drawing.Point(97, 40);
            this.cbModelOld.Name = "cbModelOld";
            this.cbModelOld.Size = new System.Drawing.Size(166, 21);
            this.cbModelOld.TabIndex = 9;
            this.cbModelOld.SelectedIndexChanged += new System.EventHandler(this.cbModelOld_SelectedIndexChanged);
            // 
            // cbMajorOld
            // 
            this.cbMajorOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMajorOld.FormattingEnabled = true;
            this.cbMajorOld.Location = new System.Drawing.Point(679, 9);
            this.cbMajorOld.Name = "cbMajorOld";
            this.cbMajorOld.Size = new System.Drawing.Size(124, 21);
            this.cbMajorOld.TabIndex = 8;
            this.cbMajorOld.SelectedIndexChanged += new System.EventHandler(this.cbMajorOld_SelectedIndexChanged);
            // 
            // cbMinorOld
            // 
            this.cbMinorOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMinorOld.FormattingEnabled = true;
            this.cbMinorOld.Location = new System.Drawing.Point(679, 40);
            this.cbMinorOld.Name = "cbMinorOld";
            this.cbMinorOld.Size = new System.Drawing.Size(124, 21);
            this.cbMinorOld.TabIndex = 7;
            this.cbMinorOld.SelectedIndexChanged += new System.EventHandler(this.cbMinorOld_SelectedIndexChanged);
            // 
            // cbSegmentOld
            // 
            this.cbSegmentOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSegmentOld.FormattingEnabled = true;
            this.cbSegmentOld.Location = new System.Drawing.Point(340, 9);
            this.cbSegmentOld.Name = "cbSegmentOld";
            this.cbSegmentOld.Size = new System.Drawing.Size(279, 21);
            this.cbSegmentOld.TabIndex = 6;
            this.cbSegmentOld.SelectedIndexChanged += new System.EventHandler(this.cbSegmentOld_SelectedIndexChanged);
            // 
            // cbModelGroupOld
            // 
            this.cbModelGroupOld.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroupOld.FormattingEnabled = true;
            this.cbModelGroupOld.Location = new System.Drawing.Point(97, 9);
            this.cbModelGroupOld.Name = "cbModelGroupOld";
            this.cbModelGroupOld.Size = new System.Drawing.Size(166, 21);
            this.cbModelGroupOld.TabIndex = 5;
            this.cbModelGroupOld.SelectedIndexChanged += new System.EventHandler(this.cbModelGroupOld_SelectedIndexChanged);
            // 
            // labSegment
            // 
            this.labSegment.AutoSize = true;
            this.labSegment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labSegment.Location = new System.Drawing.Point(280, 12);
            this.labSegment.Name = "labSegment";
            this.labSegment.Size = new System.Drawing.Size(56, 13);
            this.labSegment.TabIndex = 4;
            this.labSegment.Text = "Segment";
            // 
            // labModel
            // 
            this.labModel.AutoSize = true;
            this.labModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labModel.Location = new System.Drawing.Point(50, 43);
            this.labModel.Name = "labModel";
            this.labModel.Size = new System.Drawing.Size(41, 13);
            this.labModel.TabIndex = 3;
            this.labModel.Text = "Model";
            // 
            // labMajor
            // 
            this.labMajor.AutoSize = true;
            this.labMajor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMajor.Location = new System.Drawing.Point(637, 12);
            this.labMajor.Name = "labMajor";
            this.labMajor.Size = new System.Drawing.Size(38, 13);
            this.labMajor.TabIndex = 2;
            this.labMajor.Text = "Major";
            // 
            // labMinor
            // 
            this.labMinor.AutoSize = true;
            this.labMinor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMinor.Location = new System.Drawing.Point(637, 43);
            this.labMinor.Name = "labMinor";
            this.labMinor.Size = new System.Drawing.Size(38, 13);
            this.labMinor.TabIndex = 1;
            this.labMinor.Text = "Minor";
            // 
            // labModelGroup
            // 
            this.labModelGroup.AutoSize = true;
            this.labModelGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labModelGroup.Location = new System.Drawing.Point(15, 12);
            this.labModelGroup.Name = "labModelGroup";
            this.labModelGroup.Size = new System.Drawing.Size(79, 13);
            this.labModelGroup.TabIndex = 0;
            this.labModelGroup.Text = "Model Group";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbParentAsset);
            this.panel2.Controls.Add(this.lblParentAsset);
            this.panel2.Controls.Add(this.ckbKeepOriginalUniqueIDs);
            this.panel2.Controls.Add(this.btnMove);
            this.panel2.Controls.Add(this.cbDatasheetNew);
            this.panel2.Controls.Add(this.lblDatasheetNew);
            this.panel2.Controls.Add(this.btnCopy);
            this.panel2.Controls.Add(this.textCopyRiskTo);
            this.panel2.Controls.Add(this.cbModelNew);
            this.panel2.Controls.Add(this.cbMajorNew);
            this.panel2.Controls.Add(this.cbMinorNew);
            this.panel2.Controls.Add(this.cbSegmentNew);
            this.panel2.Controls.Add(this.cbModelGroupNew);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 456);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(925, 131);
            this.panel2.TabIndex = 1;
            // 
            // cbParentAsset
            // 
            this.cbParentAsset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbParentAsset.Enabled = false;
            this.cbParentAsset.FormattingEnabled = true;
            this.cbParentAsset.Location = new System.Drawing.Point(97, 91);
            this.cbParentAsset.Name = "cbParentAsset";
            this.cbParentAsset.Size = new System.Drawing.Size(522, 21);
            this.cbParentAsset.TabIndex = 25;
            // 
            // lblParentAsset
            // 
            this.lblParentAsset.AutoSize = true;
            this.lblParentAsset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblParentAsset.Location = new System.Drawing.Point(5, 94);
            this.lblParentAsset.Name = "lblParentAsset";
            this.lblParentAsset.Size = new System.Drawing.Size(89, 13);
            this.lblParentAsset.TabIndex = 24;
            this.lblParentAsset.Text = "Parent Record";
            // 
            // ckbKeepOriginalUniqueIDs
            // 
            this.ckbKeepOriginalUniqueIDs.AutoSize = true;
            this.ckbKeepOriginalUniqueIDs.Location = new System.Drawing.Point(642, 95);
            this.ckbKeepOriginalUniqueIDs.Margin = new System.Windows.Forms.Padding(2);
            this.ckbKeepOriginalUniqueIDs.Name = "ckbKeepOriginalUniqueIDs";
            this.ckbKeepOriginalUniqueIDs.Size = new System.Drawing.Size(143, 17);
            this.ckbKeepOriginalUniqueIDs.TabIndex = 23;
            this.ckbKeepOriginalUniqueIDs.Text = "Keep original Unique IDs";
            this.ckbKeepOriginalUniqueIDs.UseVisualStyleBackColor = true;
            this.ckbKeepOriginalUniqueIDs.CheckedChanged += new System.EventHandler(this.ckbKeepOriginalUniqueIDs_CheckedChanged);
            // 
            // btnMove
            // 
            this.btnMove.Image = global::Lannoza.Properties.Resources.Move_16p;
            this.btnMove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMove.Location = new System.Drawing.Point(838, 44);
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(66, 23);
            this.btnMove.TabIndex = 22;
            this.btnMove.Text = "Move";
            this.btnMove.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMove.UseVisualStyleBackColor = true;
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // cbDatasheetNew
            // 
            this.cbDatasheetNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDatasheetNew.Enabled = false;
            this.cbDatasheetNew.FormattingEnabled = true;
            this.cbDatasheetNew.Location = new System.Drawing.Point(340, 62);
            this.cbDatasheetNew.Name = "cbDatasheetNew";
            this.cbDatasheetNew.Size = new System.Drawing.Size(279, 21);
            this.cbDatasheetNew.TabIndex = 13;
            // 
            // lblDatasheetNew
            // 
            this.lblDatasheetNew.AutoSize = true;
            this.lblDatasheetNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatasheetNew.Location = new System.Drawing.Point(272, 65);
            this.lblDatasheetNew.Name = "lblDatasheetNew";
            this.lblDatasheetNew.Size = new System.Drawing.Size(65, 13);
            this.lblDatasheetNew.TabIndex = 12;
            this.lblDatasheetNew.Text = "Datasheet";
            // 
            // btnCopy
            // 
            this.btnCopy.Image = global::Lannoza.Properties.Resources.copy_16p;
            this.btnCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopy.Location = new System.Drawing.Point(838, 73);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(66, 23);
            this.btnCopy.TabIndex = 21;
            this.btnCopy.Text = "Copy";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // textCopyRiskTo
            // 
            this.textCopyRiskTo.AutoSize = true;
            this.textCopyRiskTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textCopyRiskTo.Location = new System.Drawing.Point(3, 3);
            this.textCopyRiskTo.Name = "textCopyRiskTo";
            this.textCopyRiskTo.Size = new System.Drawing.Size(114, 18);
            this.textCopyRiskTo.TabIndex = 20;
            this.textCopyRiskTo.Text = "Copy / Move To";
            // 
            // cbModelNew
            // 
            this.cbModelNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelNew.Enabled = false;
            this.cbModelNew.FormattingEnabled = true;
            this.cbModelNew.Location = new System.Drawing.Point(97, 62);
            this.cbModelNew.Name = "cbModelNew";
            this.cbModelNew.Size = new System.Drawing.Size(166, 21);
            this.cbModelNew.TabIndex = 19;
            // 
            // cbMajorNew
            // 
            this.cbMajorNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMajorNew.FormattingEnabled = true;
            this.cbMajorNew.Location = new System.Drawing.Point(681, 31);
            this.cbMajorNew.Name = "cbMajorNew";
            this.cbMajorNew.Size = new System.Drawing.Size(124, 21);
            this.cbMajorNew.TabIndex = 18;
            this.cbMajorNew.SelectedIndexChanged += new System.EventHandler(this.cbMajorNew_SelectedIndexChanged);
            // 
            // cbMinorNew
            // 
            this.cbMinorNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMinorNew.FormattingEnabled = true;
            this.cbMinorNew.Location = new System.Drawing.Point(681, 62);
            this.cbMinorNew.Name = "cbMinorNew";
            this.cbMinorNew.Size = new System.Drawing.Size(124, 21);
            this.cbMinorNew.TabIndex = 17;
            this.cbMinorNew.SelectedIndexChanged += new System.EventHandler(this.cbMinorNew_SelectedIndexChanged);
            // 
            // cbSegmentNew
            // 
            this.cbSegmentNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSegmentNew.FormattingEnabled = true;
            this.cbSegmentNew.Location = new System.Drawing.Point(340, 31);
            this.cbSegmentNew.Name = "cbSegmentNew";
            this.cbSegmentNew.Size = new System.Drawing.Size(279, 21);
            this.cbSegmentNew.TabIndex = 16;
            this.cbSegmentNew.SelectedIndexChanged += new System.EventHandler(this.cbSegmentNew_SelectedIndexChanged);
            // 
            // cbModelGroupNew
            // 
            this.cbModelGroupNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroupNew.Enabled = false;
            this.cbModelGroupNew.FormattingEnabled = true;
            this.cbModelGroupNew.Location = new System.Drawing.Point(97, 31);
            this.cbModelGroupNew.Name = "cbModelGroupNew";
            this.cbModelGroupNew.Size = new System.Drawing.Size(166, 21);
            this.cbModelGroupNew.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(280, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 14;
            this.label1.Text = "Segment";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(50, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 13;
            this.label2.Text = "Model";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(639, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Major";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(639, 65);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Minor";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(12, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Model Group";
            // 
            // gdRiskFactor
            // 
            this.gdRiskFactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gdRiskFactor.Location = new System.Drawing.Point(0, 73);
            this.gdRiskFactor.MainView = this.gridView1;
            this.gdRiskFactor.Name = "gdRiskFactor";
            this.gdRiskFactor.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gdRiskFactor.Size = new System.Drawing.Size(925, 383);
            this.gdRiskFactor.TabIndex = 2;
            this.gdRiskFactor.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gdItemName,
            this.gdUniqueId});
            this.gridView1.GridControl = this.gdRiskFactor;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gdItemName
            // 
            this.gdItemName.Caption = "Item Name";
            this.gdItemName.FieldName = "ItemName";
            this.gdItemName.Name = "gdItemName";
            this.gdItemName.Visible = true;
            this.gdItemName.VisibleIndex = 2;
            this.gdItemName.Width = 289;
            // 
            // gdUniqueId
            // 
            this.gdUniqueId.Caption = "UniqueId";
            this.gdUniqueId.FieldName = "UniqueId";
            this.gdUniqueId.Name = "gdUniqueId";
            this.gdUniqueId.Visible = true;
            this.gdUniqueId.VisibleIndex = 1;
            this.gdUniqueId.Width = 159;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // frmRiskFactor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(925, 587);
            this.Controls.Add(this.gdRiskFactor);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panelTop);
            this.Name = "frmRiskFactor";
            this.Text = "Copy Data";
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gdRiskFactor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.GridControl gdRiskFactor;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private System.Windows.Forms.Label labSegment;
        private System.Windows.Forms.Label labModel;
        private System.Windows.Forms.Label labMajor;
        private System.Windows.Forms.Label labMinor;
        private System.Windows.Forms.Label labModelGroup;
        private System.Windows.Forms.ComboBox cbModelOld;
        private System.Windows.Forms.ComboBox cbMajorOld;
        private System.Windows.Forms.ComboBox cbMinorOld;
        private System.Windows.Forms.ComboBox cbSegmentOld;
        private System.Windows.Forms.ComboBox cbModelGroupOld;
        private DevExpress.XtraGrid.Columns.GridColumn gdItemName;
        private System.Windows.Forms.Label textCopyRiskTo;
        private System.Windows.Forms.ComboBox cbModelNew;
        private System.Windows.Forms.ComboBox cbMajorNew;
        private System.Windows.Forms.ComboBox cbMinorNew;
        private System.Windows.Forms.ComboBox cbSegmentNew;
        private System.Windows.Forms.ComboBox cbModelGroupNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCopy;
        private DevExpress.XtraGrid.Columns.GridColumn gdUniqueId;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private System.Windows.Forms.ComboBox cbDatasheetOld;
        private System.Windows.Forms.Label lblDatasheetOld;
        private System.Windows.Forms.ComboBox cbDatasheetNew;
        private System.Windows.Forms.Label lblDatasheetNew;
        private System.Windows.Forms.Button btnMove;
        private System.Windows.Forms.CheckBox ckbKeepOriginalUniqueIDs;
        private System.Windows.Forms.Label lblERM;
        private System.Windows.Forms.CheckBox ckbERM;
        private System.Windows.Forms.ComboBox cbParentAsset;
        private System.Windows.Forms.Label lblParentAsset;
    }
}
