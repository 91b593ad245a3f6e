namespace Lannoza
{
    partial class frmAvailableTemplates
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ToolTip ttMouseHover { get; set; }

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
            this.components = new System.ComponentModel.Container();
            this.tcEditTemplateSteps = new System.Windows.Forms.TabControl();
            this.tpStep1 = new System.Windows.Forms.TabPage();
            this.cbModel = new System.Windows.Forms.ComboBox();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.btnStep1Cancel = new System.Windows.Forms.Button();
            this.btnStep1Back = new System.Windows.Forms.Button();
            this.lblStep1Line = new System.Windows.Forms.Label();
            this.lblStep1LineText = new System.Windows.Forms.Label();
            this.tbStep1ModelGroupDesc = new System.Windows.Forms.TextBox();
            this.lblStep1ModelGroupDesc = new System.Windows.Forms.Label();
            this.lblStep1ModelGroupName = new System.Windows.Forms.Label();
            this.tbStep1TemplateName = new System.Windows.Forms.TextBox();
            this.lblStep1TemplateName = new System.Windows.Forms.Label();
            this.progressPanel1 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.tbStep1ModelDesc = new System.Windows.Forms.TextBox();
            this.tbStep1TemplateDesc = new System.Windows.Forms.TextBox();
            this.lblStep1ModelDescription = new System.Windows.Forms.Label();
            this.lblStep1ModelName = new System.Windows.Forms.Label();
            this.lblStep1TemplateDesc = new System.Windows.Forms.Label();
            this.cbStep1TemplateName = new System.Windows.Forms.ComboBox();
            this.lblStep1TemplatesDropdown = new System.Windows.Forms.Label();
            this.lblStep1Instructions = new System.Windows.Forms.Label();
            this.btnStep1next = new System.Windows.Forms.Button();
            this.tpStep2 = new System.Windows.Forms.TabPage();
            this.btnStep2SheetsDecrease = new System.Windows.Forms.Button();
            this.tbStep2NumberOfSheets = new System.Windows.Forms.TextBox();
            this.lblStep2Line = new System.Windows.Forms.Label();
            this.lblStep2LineText = new System.Windows.Forms.Label();
            this.btnStep2Cancel = new System.Windows.Forms.Button();
            this.flpStep2Sheets = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStep2NrOfSheets = new System.Windows.Forms.Label();
            this.lblStep2Instructions = new System.Windows.Forms.Label();
            this.btnStep2back = new System.Windows.Forms.Button();
            this.btnStep2next = new System.Windows.Forms.Button();
            this.btnStep2SheetsIncrease = new System.Windows.Forms.Button();
            this.tpStep3 = new System.Windows.Forms.TabPage();
            this.btnStep3ColumnDecrease = new System.Windows.Forms.Button();
            this.tbStep3NumberOfColumns = new System.Windows.Forms.TextBox();
            this.btnStep3Cancel = new System.Windows.Forms.Button();
            this.lblStep3Line = new System.Windows.Forms.Label();
            this.lblStep3LineText = new System.Windows.Forms.Label();
            this.lblNrOfCols = new System.Windows.Forms.Label();
            this.cbStep3SheetToDefine = new System.Windows.Forms.ComboBox();
            this.lblSheetToDefine = new System.Windows.Forms.Label();
            this.btnStep3back = new System.Windows.Forms.Button();
            this.btnStep3next = new System.Windows.Forms.Button();
            this.lblStep3Instructions = new System.Windows.Forms.Label();
            this.btnStep3ColumnIncrease = new System.Windows.Forms.Button();
            this.dtcStep3ColConfig = new Lannoza.TemplateGenerator.DraggableTabControl();
            this.tpStep4 = new System.Windows.Forms.TabPage();
            this.btnStep4ChooseStartingCell = new System.Windows.Forms.Button();
            this.pbStep4XaddLayoutInfo = new System.Windows.Forms.PictureBox();
            this.lblStep4AlternativeExcelLayout = new System.Windows.Forms.Label();
            this.ckbUseAlternativeExcelLayout = new System.Windows.Forms.CheckBox();
            this.lblStep4ExcelInputRange = new System.Windows.Forms.Label();
            this.tbStep4ExcelInputRange = new System.Windows.Forms.TextBox();
            this.btnStep4Cancel = new System.Windows.Forms.Button();
            this.lblStep4Line = new System.Windows.Forms.Label();
            this.lblStep4LineText = new System.Windows.Forms.Label();
            this.lblExcelFileLocation = new System.Windows.Forms.Label();
            this.lblStep4SheetSettings = new System.Windows.Forms.Label();
            this.tbExcelLocation = new System.Windows.Forms.TextBox();
            this.progressPanel2 = new DevExpress.XtraWaitForm.ProgressPanel();
            this.btnStep4back = new System.Windows.Forms.Button();
            this.btnStep4Execute = new System.Windows.Forms.Button();
            this.btnStep4BrowseExcel = new System.Windows.Forms.Button();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.ttEverything = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.bgwExcelSelector = new System.ComponentModel.BackgroundWorker();
            this.tcEditTemplateSteps.SuspendLayout();
            this.tpStep1.SuspendLayout();
            this.tpStep2.SuspendLayout();
            this.tpStep3.SuspendLayout();
            this.tpStep4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep4XaddLayoutInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // tcEditTemplateSteps
            // 
            this.tcEditTemplateSteps.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tcEditTemplateSteps.Controls.Add(this.tpStep1);
            this.tcEditTemplateSteps.Controls.Add(this.tpStep2);
            this.tcEditTemplateSteps.Controls.Add(this.tpStep3);
            this.tcEditTemplateSteps.Controls.Add(this.tpStep4);
            this.tcEditTemplateSteps.ItemSize = new System.Drawing.Size(0, 1);
            this.tcEditTemplateSteps.Location = new System.Drawing.Point(1, 1);
            this.tcEditTemplateSteps.Multiline = true;
            this.tcEditTemplateSteps.Name = "tcEditTemplateSteps";
            this.tcEditTemplateSteps.SelectedIndex = 0;
            this.tcEditTemplateSteps.Size = new System.Drawing.Size(818, 442);
            this.tcEditTemplateSteps.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tcEditTemplateSteps.TabIndex = 0;
            // 
            // tpStep1
            // 
            this.tpStep1.Controls.Add(this.cbModel);
            this.tpStep1.Controls.Add(this.cbModelGroup);
            this.tpStep1.Controls.Add(this.btnStep1Cancel);
            this.tpStep1.Controls.Add(this.btnStep1Back);
            this.tpStep1.Controls.Add(this.lblStep1Line);
            this.tpStep1.Controls.Add(this.lblStep1LineText);
            this.tpStep1.Controls.Add(this.tbStep1ModelGroupDesc);
            this.tpStep1.Controls.Add(this.lblStep1ModelGroupDesc);
            this.tpStep1.Controls.Add(this.lblStep1ModelGroupName);
            this.tpStep1.Controls.Add(this.tbStep1TemplateName);
            this.tpStep1.Controls.Add(this.lblStep1TemplateName);
            this.tpStep1.Controls.Add(this.progressPanel1);
            this.tpStep1.Controls.Add(this.tbStep1ModelDesc);
            this.tpStep1.Controls.Add(this.tbStep1TemplateDesc);
            this.tpStep1.Controls.Add(this.lblStep1ModelDescription);
            this.tpStep1.Controls.Add(this.lblStep1ModelName);
            this.tpStep1.Controls.Add(this.lblStep1TemplateDesc);
            this.tpStep1.Controls.Add(this.cbStep1TemplateName);
            this.tpStep1.Controls.Add(this.lblStep1TemplatesDropdown);
            this.tpStep1.Controls.Add(this.lblStep1Instructions);
            this.tpStep1.Controls.Add(this.btnStep1next);
            this.tpStep1.Location = new System.Drawing.Point(4, 5);
            this.tpStep1.Margin = new System.Windows.Forms.Padding(2);
            this.tpStep1.Name = "tpStep1";
            this.tpStep1.Padding = new System.Windows.Forms.Padding(2);
            this.tpStep1.Size = new System.Drawing.Size(810, 433);
            this.tpStep1.TabIndex = 0;
            this.tpStep1.Text = "Step 1";
            this.tpStep1.UseVisualStyleBackColor = true;
            this.tpStep1.Enter += new System.EventHandler(this.tpStep1_Enter);
            // 
            // cbModel
            // 
            this.cbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModel.FormattingEnabled = true;
            this.cbModel.Location = new System.Drawing.Point(193, 171);
            this.cbModel.Margin = new System.Windows.Forms.Padding(2);
            this.cbModel.Name = "cbModel";
            this.cbModel.Size = new System.Drawing.Size(294, 21);
            this.cbModel.TabIndex = 114;
            this.cbModel.SelectedIndexChanged += new System.EventHandler(this.cbModel_SelectedIndexChanged);
            // 
            // cbModelGroup
            // 
            this.cbModelGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroup.FormattingEnabled = true;
            this.cbModelGroup.Location = new System.Drawing.Point(193, 118);
            this.cbModelGroup.Margin = new System.Windows.Forms.Padding(2);
            this.cbModelGroup.Name = "cbModelGroup";
            this.cbModelGroup.Size = new System.Drawing.Size(294, 21);
            this.cbModelGroup.TabIndex = 113;
            this.cbModelGroup.SelectedIndexChanged += new System.EventHandler(this.cbModelGroup_SelectedIndexChanged);
            // 
            // btnStep1Cancel
            // 
            this.btnStep1Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep1Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1Cancel.Name = "btnStep1Cancel";
            this.btnStep1Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep1Cancel.TabIndex = 112;
            this.btnStep1Cancel.Text = "Cancel";
            this.btnStep1Cancel.UseVisualStyleBackColor = true;
            this.btnStep1Cancel.Click += new System.EventHandler(this.btnStep1Cancel_Click);
            // 
            // btnStep1Back
            // 
            this.btnStep1Back.Enabled = false;
            this.btnStep1Back.Location = new System.Drawing.Point(282, 315);
            this.btnStep1Back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1Back.Name = "btnStep1Back";
            this.btnStep1Back.Size = new System.Drawing.Size(62, 24);
            this.btnStep1Back.TabIndex = 111;
            this.btnStep1Back.Text = "< Back";
            this.btnStep1Back.UseVisualStyleBackColor = true;
            // 
            // lblStep1Line
            // 
            this.lblStep1Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep1Line.Location = new System.Drawing.Point(139, 310);
            this.lblStep1Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1Line.Name = "lblStep1Line";
            this.lblStep1Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep1Line.TabIndex = 110;
            // 
            // lblStep1LineText
            // 
            this.lblStep1LineText.AutoSize = true;
            this.lblStep1LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep1LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1LineText.Name = "lblStep1LineText";
            this.lblStep1LineText.Size = new System.Drawing.Size(125, 13);
            this.lblStep1LineText.TabIndex = 109;
            this.lblStep1LineText.Text = "Lannoza Template Editor";
            // 
            // tbStep1ModelGroupDesc
            // 
            this.tbStep1ModelGroupDesc.Enabled = false;
            this.tbStep1ModelGroupDesc.Location = new System.Drawing.Point(193, 144);
            this.tbStep1ModelGroupDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1ModelGroupDesc.Name = "tbStep1ModelGroupDesc";
            this.tbStep1ModelGroupDesc.Size = new System.Drawing.Size(294, 20);
            this.tbStep1ModelGroupDesc.TabIndex = 105;
            // 
            // lblStep1ModelGroupDesc
            // 
            this.lblStep1ModelGroupDesc.AutoSize = true;
            this.lblStep1ModelGroupDesc.Location = new System.Drawing.Point(6, 144);
            this.lblStep1ModelGroupDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelGroupDesc.Name = "lblStep1ModelGroupDesc";
            this.lblStep1ModelGroupDesc.Size = new System.Drawing.Size(176, 13);
            this.lblStep1ModelGroupDesc.TabIndex = 103;
            this.lblStep1ModelGroupDesc.Text = "Attached Model Group Description: ";
            // 
            // lblStep1ModelGroupName
            // 
            this.lblStep1ModelGroupName.AutoSize = true;
            this.lblStep1ModelGroupName.Location = new System.Drawing.Point(6, 118);
            this.lblStep1ModelGroupName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelGroupName.Name = "lblStep1ModelGroupName";
            this.lblStep1ModelGroupName.Size = new System.Drawing.Size(151, 13);
            this.lblStep1ModelGroupName.TabIndex = 102;
            this.lblStep1ModelGroupName.Text = "Attached Model Group Name: ";
            // 
            // tbStep1TemplateName
            // 
            this.tbStep1TemplateName.Location = new System.Drawing.Point(193, 66);
            this.tbStep1TemplateName.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1TemplateName.Name = "tbStep1TemplateName";
            this.tbStep1TemplateName.Size = new System.Drawing.Size(294, 20);
            this.tbStep1TemplateName.TabIndex = 1;
            // 
            // lblStep1TemplateName
            // 
            this.lblStep1TemplateName.AutoSize = true;
            this.lblStep1TemplateName.Location = new System.Drawing.Point(6, 66);
            this.lblStep1TemplateName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1TemplateName.Name = "lblStep1TemplateName";
            this.lblStep1TemplateName.Size = new System.Drawing.Size(88, 13);
            this.lblStep1TemplateName.TabIndex = 93;
            this.lblStep1TemplateName.Text = "Template Name: ";
            // 
            // progressPanel1
            // 
            this.progressPanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel1.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.progressPanel1.Appearance.Options.UseBackColor = true;
            this.progressPanel1.Appearance.Options.UseForeColor = true;
            this.progressPanel1.BarAnimationElementThickness = 2;
            this.progressPanel1.Location = new System.Drawing.Point(8, 230);
            this.progressPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.progressPanel1.Name = "progressPanel1";
            this.progressPanel1.Size = new System.Drawing.Size(478, 57);
            this.progressPanel1.TabIndex = 97;
            this.progressPanel1.Text = "progressPanel1";
            this.progressPanel1.Visible = false;
            this.progressPanel1.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // tbStep1ModelDesc
            // 
            this.tbStep1ModelDesc.Enabled = false;
            this.tbStep1ModelDesc.Location = new System.Drawing.Point(193, 196);
            this.tbStep1ModelDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1ModelDesc.Name = "tbStep1ModelDesc";
            this.tbStep1ModelDesc.Size = new System.Drawing.Size(294, 20);
            this.tbStep1ModelDesc.TabIndex = 100;
            // 
            // tbStep1TemplateDesc
            // 
            this.tbStep1TemplateDesc.Location = new System.Drawing.Point(193, 92);
            this.tbStep1TemplateDesc.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep1TemplateDesc.Name = "tbStep1TemplateDesc";
            this.tbStep1TemplateDesc.Size = new System.Drawing.Size(294, 20);
            this.tbStep1TemplateDesc.TabIndex = 2;
            // 
            // lblStep1ModelDescription
            // 
            this.lblStep1ModelDescription.AutoSize = true;
            this.lblStep1ModelDescription.Location = new System.Drawing.Point(6, 196);
            this.lblStep1ModelDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelDescription.Name = "lblStep1ModelDescription";
            this.lblStep1ModelDescription.Size = new System.Drawing.Size(144, 13);
            this.lblStep1ModelDescription.TabIndex = 96;
            this.lblStep1ModelDescription.Text = "Attached Model Description: ";
            // 
            // lblStep1ModelName
            // 
            this.lblStep1ModelName.AutoSize = true;
            this.lblStep1ModelName.Location = new System.Drawing.Point(6, 170);
            this.lblStep1ModelName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1ModelName.Name = "lblStep1ModelName";
            this.lblStep1ModelName.Size = new System.Drawing.Size(119, 13);
            this.lblStep1ModelName.TabIndex = 95;
            this.lblStep1ModelName.Text = "Attached Model Name: ";
            // 
            // lblStep1TemplateDesc
            // 
            this.lblStep1TemplateDesc.AutoSize = true;
            this.lblStep1TemplateDesc.Location = new System.Drawing.Point(6, 92);
            this.lblStep1TemplateDesc.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1TemplateDesc.Name = "lblStep1TemplateDesc";
            this.lblStep1TemplateDesc.Size = new System.Drawing.Size(113, 13);
            this.lblStep1TemplateDesc.TabIndex = 94;
            this.lblStep1TemplateDesc.Text = "Template Description: ";
            // 
            // cbStep1TemplateName
            // 
            this.cbStep1TemplateName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStep1TemplateName.FormattingEnabled = true;
            this.cbStep1TemplateName.Location = new System.Drawing.Point(193, 38);
            this.cbStep1TemplateName.Margin = new System.Windows.Forms.Padding(2);
            this.cbStep1TemplateName.Name = "cbStep1TemplateName";
            this.cbStep1TemplateName.Size = new System.Drawing.Size(294, 21);
            this.cbStep1TemplateName.TabIndex = 101;
            this.cbStep1TemplateName.SelectedIndexChanged += new System.EventHandler(this.cbStep1TemplateName_SelectedIndexChanged);
            // 
            // lblStep1TemplatesDropdown
            // 
            this.lblStep1TemplatesDropdown.AutoSize = true;
            this.lblStep1TemplatesDropdown.Location = new System.Drawing.Point(6, 41);
            this.lblStep1TemplatesDropdown.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1TemplatesDropdown.Name = "lblStep1TemplatesDropdown";
            this.lblStep1TemplatesDropdown.Size = new System.Drawing.Size(90, 13);
            this.lblStep1TemplatesDropdown.TabIndex = 92;
            this.lblStep1TemplatesDropdown.Text = "Template to Edit: ";
            // 
            // lblStep1Instructions
            // 
            this.lblStep1Instructions.AutoSize = true;
            this.lblStep1Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep1Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep1Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep1Instructions.Name = "lblStep1Instructions";
            this.lblStep1Instructions.Size = new System.Drawing.Size(326, 13);
            this.lblStep1Instructions.TabIndex = 91;
            this.lblStep1Instructions.Text = "Please choose an existing Template from the list below: ";
            // 
            // btnStep1next
            // 
            this.btnStep1next.Location = new System.Drawing.Point(349, 315);
            this.btnStep1next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep1next.Name = "btnStep1next";
            this.btnStep1next.Size = new System.Drawing.Size(62, 24);
            this.btnStep1next.TabIndex = 3;
            this.btnStep1next.Text = "Next >";
            this.btnStep1next.UseVisualStyleBackColor = true;
            this.btnStep1next.Click += new System.EventHandler(this.btnStep1next_Click);
            // 
            // tpStep2
            // 
            this.tpStep2.Controls.Add(this.btnStep2SheetsDecrease);
            this.tpStep2.Controls.Add(this.tbStep2NumberOfSheets);
            this.tpStep2.Controls.Add(this.lblStep2Line);
            this.tpStep2.Controls.Add(this.lblStep2LineText);
            this.tpStep2.Controls.Add(this.btnStep2Cancel);
            this.tpStep2.Controls.Add(this.flpStep2Sheets);
            this.tpStep2.Controls.Add(this.lblStep2NrOfSheets);
            this.tpStep2.Controls.Add(this.lblStep2Instructions);
            this.tpStep2.Controls.Add(this.btnStep2back);
            this.tpStep2.Controls.Add(this.btnStep2next);
            this.tpStep2.Controls.Add(this.btnStep2SheetsIncrease);
            this.tpStep2.Location = new System.Drawing.Point(4, 5);
            this.tpStep2.Margin = new System.Windows.Forms.Padding(2);
            this.tpStep2.Name = "tpStep2";
            this.tpStep2.Padding = new System.Windows.Forms.Padding(2);
            this.tpStep2.Size = new System.Drawing.Size(810, 433);
            this.tpStep2.TabIndex = 1;
            this.tpStep2.Text = "Step 2";
            this.tpStep2.UseVisualStyleBackColor = true;
            this.tpStep2.Enter += new System.EventHandler(this.tpStep2_Enter);
            this.tpStep2.Leave += new System.EventHandler(this.tpStep2_Leave);
            // 
            // btnStep2SheetsDecrease
            // 
            this.btnStep2SheetsDecrease.Image = global::Lannoza.Properties.Resources.navigate_minus_16p;
            this.btnStep2SheetsDecrease.Location = new System.Drawing.Point(715, 12);
            this.btnStep2SheetsDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2SheetsDecrease.Name = "btnStep2SheetsDecrease";
            this.btnStep2SheetsDecrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep2SheetsDecrease.TabIndex = 123;
            this.btnStep2SheetsDecrease.UseVisualStyleBackColor = true;
            this.btnStep2SheetsDecrease.Click += new System.EventHandler(this.btnStep2SheetsDecrease_Click);
            // 
            // tbStep2NumberOfSheets
            // 
            this.tbStep2NumberOfSheets.Enabled = false;
            this.tbStep2NumberOfSheets.Location = new System.Drawing.Point(738, 12);
            this.tbStep2NumberOfSheets.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep2NumberOfSheets.Name = "tbStep2NumberOfSheets";
            this.tbStep2NumberOfSheets.Size = new System.Drawing.Size(35, 20);
            this.tbStep2NumberOfSheets.TabIndex = 122;
            this.tbStep2NumberOfSheets.Text = "0";
            this.tbStep2NumberOfSheets.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbStep2NumberOfSheets.TextChanged += new System.EventHandler(this.tbStep2NumberOfSheets_TextChanged);
            // 
            // lblStep2Line
            // 
            this.lblStep2Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep2Line.Location = new System.Drawing.Point(139, 310);
            this.lblStep2Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2Line.Name = "lblStep2Line";
            this.lblStep2Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep2Line.TabIndex = 113;
            // 
            // lblStep2LineText
            // 
            this.lblStep2LineText.AutoSize = true;
            this.lblStep2LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep2LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2LineText.Name = "lblStep2LineText";
            this.lblStep2LineText.Size = new System.Drawing.Size(125, 13);
            this.lblStep2LineText.TabIndex = 112;
            this.lblStep2LineText.Text = "Lannoza Template Editor";
            // 
            // btnStep2Cancel
            // 
            this.btnStep2Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep2Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2Cancel.Name = "btnStep2Cancel";
            this.btnStep2Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep2Cancel.TabIndex = 111;
            this.btnStep2Cancel.Text = "Cancel";
            this.btnStep2Cancel.UseVisualStyleBackColor = true;
            this.btnStep2Cancel.Click += new System.EventHandler(this.btnStep2Cancel_Click);
            // 
            // flpStep2Sheets
            // 
            this.flpStep2Sheets.AutoScroll = true;
            this.flpStep2Sheets.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flpStep2Sheets.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flpStep2Sheets.Location = new System.Drawing.Point(8, 43);
            this.flpStep2Sheets.Margin = new System.Windows.Forms.Padding(2);
            this.flpStep2Sheets.Name = "flpStep2Sheets";
            this.flpStep2Sheets.Size = new System.Drawing.Size(788, 232);
            this.flpStep2Sheets.TabIndex = 102;
            this.flpStep2Sheets.WrapContents = false;
            // 
            // lblStep2NrOfSheets
            // 
            this.lblStep2NrOfSheets.AutoSize = true;
            this.lblStep2NrOfSheets.Location = new System.Drawing.Point(616, 16);
            this.lblStep2NrOfSheets.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2NrOfSheets.Name = "lblStep2NrOfSheets";
            this.lblStep2NrOfSheets.Size = new System.Drawing.Size(95, 13);
            this.lblStep2NrOfSheets.TabIndex = 101;
            this.lblStep2NrOfSheets.Text = "Number of Sheets:";
            // 
            // lblStep2Instructions
            // 
            this.lblStep2Instructions.AutoSize = true;
            this.lblStep2Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep2Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep2Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep2Instructions.Name = "lblStep2Instructions";
            this.lblStep2Instructions.Size = new System.Drawing.Size(374, 13);
            this.lblStep2Instructions.TabIndex = 100;
            this.lblStep2Instructions.Text = "Provide a name and description for the sheet(s) in your template.";
            // 
            // btnStep2back
            // 
            this.btnStep2back.Location = new System.Drawing.Point(282, 315);
            this.btnStep2back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2back.Name = "btnStep2back";
            this.btnStep2back.Size = new System.Drawing.Size(62, 24);
            this.btnStep2back.TabIndex = 1;
            this.btnStep2back.Text = "< Back";
            this.btnStep2back.UseVisualStyleBackColor = true;
            this.btnStep2back.Click += new System.EventHandler(this.btnStep2back_Click);
            // 
            // btnStep2next
            // 
            this.btnStep2next.Location = new System.Drawing.Point(349, 315);
            this.btnStep2next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2next.Name = "btnStep2next";
            this.btnStep2next.Size = new System.Drawing.Size(62, 24);
            this.btnStep2next.TabIndex = 2;
            this.btnStep2next.Text = "Next >";
            this.btnStep2next.UseVisualStyleBackColor = true;
            this.btnStep2next.Click += new System.EventHandler(this.btnStep2next_Click);
            // 
            // btnStep2SheetsIncrease
            // 
            this.btnStep2SheetsIncrease.Image = global::Lannoza.Properties.Resources.navigate_plus_16p;
            this.btnStep2SheetsIncrease.Location = new System.Drawing.Point(777, 12);
            this.btnStep2SheetsIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep2SheetsIncrease.Name = "btnStep2SheetsIncrease";
            this.btnStep2SheetsIncrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep2SheetsIncrease.TabIndex = 121;
            this.btnStep2SheetsIncrease.UseVisualStyleBackColor = true;
            this.btnStep2SheetsIncrease.Click += new System.EventHandler(this.btnStep2SheetsIncrease_Click);
            // 
            // tpStep3
            // 
            this.tpStep3.Controls.Add(this.btnStep3ColumnDecrease);
            this.tpStep3.Controls.Add(this.tbStep3NumberOfColumns);
            this.tpStep3.Controls.Add(this.btnStep3Cancel);
            this.tpStep3.Controls.Add(this.lblStep3Line);
            this.tpStep3.Controls.Add(this.lblStep3LineText);
            this.tpStep3.Controls.Add(this.lblNrOfCols);
            this.tpStep3.Controls.Add(this.cbStep3SheetToDefine);
            this.tpStep3.Controls.Add(this.lblSheetToDefine);
            this.tpStep3.Controls.Add(this.btnStep3back);
            this.tpStep3.Controls.Add(this.btnStep3next);
            this.tpStep3.Controls.Add(this.lblStep3Instructions);
            this.tpStep3.Controls.Add(this.btnStep3ColumnIncrease);
            this.tpStep3.Controls.Add(this.dtcStep3ColConfig);
            this.tpStep3.Location = new System.Drawing.Point(4, 5);
            this.tpStep3.Margin = new System.Windows.Forms.Padding(2);
            this.tpStep3.Name = "tpStep3";
            this.tpStep3.Size = new System.Drawing.Size(810, 433);
            this.tpStep3.TabIndex = 2;
            this.tpStep3.Text = "Step 3";
            this.tpStep3.UseVisualStyleBackColor = true;
            this.tpStep3.Enter += new System.EventHandler(this.tpStep3_Enter);
            this.tpStep3.Leave += new System.EventHandler(this.tpStep3_Leave);
            // 
            // btnStep3ColumnDecrease
            // 
            this.btnStep3ColumnDecrease.Image = global::Lannoza.Properties.Resources.navigate_minus_16p;
            this.btnStep3ColumnDecrease.Location = new System.Drawing.Point(121, 73);
            this.btnStep3ColumnDecrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3ColumnDecrease.Name = "btnStep3ColumnDecrease";
            this.btnStep3ColumnDecrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep3ColumnDecrease.TabIndex = 120;
            this.btnStep3ColumnDecrease.UseVisualStyleBackColor = true;
            this.btnStep3ColumnDecrease.Click += new System.EventHandler(this.btnStep3ColumnDecrease_Click);
            // 
            // tbStep3NumberOfColumns
            // 
            this.tbStep3NumberOfColumns.Enabled = false;
            this.tbStep3NumberOfColumns.Location = new System.Drawing.Point(144, 73);
            this.tbStep3NumberOfColumns.Margin = new System.Windows.Forms.Padding(2);
            this.tbStep3NumberOfColumns.Name = "tbStep3NumberOfColumns";
            this.tbStep3NumberOfColumns.Size = new System.Drawing.Size(35, 20);
            this.tbStep3NumberOfColumns.TabIndex = 119;
            this.tbStep3NumberOfColumns.Text = "0";
            this.tbStep3NumberOfColumns.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tbStep3NumberOfColumns.TextChanged += new System.EventHandler(this.tbStep3NumberOfColumns_TextChanged);
            // 
            // btnStep3Cancel
            // 
            this.btnStep3Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep3Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3Cancel.Name = "btnStep3Cancel";
            this.btnStep3Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep3Cancel.TabIndex = 116;
            this.btnStep3Cancel.Text = "Cancel";
            this.btnStep3Cancel.UseVisualStyleBackColor = true;
            this.btnStep3Cancel.Click += new System.EventHandler(this.btnStep3Cancel_Click);
            // 
            // lblStep3Line
            // 
            this.lblStep3Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep3Line.Location = new System.Drawing.Point(139, 310);
            this.lblStep3Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3Line.Name = "lblStep3Line";
            this.lblStep3Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep3Line.TabIndex = 115;
            // 
            // lblStep3LineText
            // 
            this.lblStep3LineText.AutoSize = true;
            this.lblStep3LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep3LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3LineText.Name = "lblStep3LineText";
            this.lblStep3LineText.Size = new System.Drawing.Size(125, 13);
            this.lblStep3LineText.TabIndex = 114;
            this.lblStep3LineText.Text = "Lannoza Template Editor";
            // 
            // lblNrOfCols
            // 
            this.lblNrOfCols.AutoSize = true;
            this.lblNrOfCols.Location = new System.Drawing.Point(6, 76);
            this.lblNrOfCols.Name = "lblNrOfCols";
            this.lblNrOfCols.Size = new System.Drawing.Size(109, 13);
            this.lblNrOfCols.TabIndex = 102;
            this.lblNrOfCols.Text = "Columns in this sheet:";
            // 
            // cbStep3SheetToDefine
            // 
            this.cbStep3SheetToDefine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStep3SheetToDefine.FormattingEnabled = true;
            this.cbStep3SheetToDefine.Location = new System.Drawing.Point(121, 37);
            this.cbStep3SheetToDefine.Name = "cbStep3SheetToDefine";
            this.cbStep3SheetToDefine.Size = new System.Drawing.Size(121, 21);
            this.cbStep3SheetToDefine.TabIndex = 0;
            this.cbStep3SheetToDefine.SelectedIndexChanged += new System.EventHandler(this.cbStep3SheetToDefine_SelectedIndexChanged);
            // 
            // lblSheetToDefine
            // 
            this.lblSheetToDefine.AutoSize = true;
            this.lblSheetToDefine.Location = new System.Drawing.Point(6, 40);
            this.lblSheetToDefine.Name = "lblSheetToDefine";
            this.lblSheetToDefine.Size = new System.Drawing.Size(38, 13);
            this.lblSheetToDefine.TabIndex = 101;
            this.lblSheetToDefine.Text = "Sheet:";
            // 
            // btnStep3back
            // 
            this.btnStep3back.Location = new System.Drawing.Point(282, 315);
            this.btnStep3back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3back.Name = "btnStep3back";
            this.btnStep3back.Size = new System.Drawing.Size(62, 24);
            this.btnStep3back.TabIndex = 2;
            this.btnStep3back.Text = "< Back";
            this.btnStep3back.UseVisualStyleBackColor = true;
            this.btnStep3back.Click += new System.EventHandler(this.btnStep3back_Click);
            // 
            // btnStep3next
            // 
            this.btnStep3next.Location = new System.Drawing.Point(349, 315);
            this.btnStep3next.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3next.Name = "btnStep3next";
            this.btnStep3next.Size = new System.Drawing.Size(62, 24);
            this.btnStep3next.TabIndex = 3;
            this.btnStep3next.Text = "Next >";
            this.btnStep3next.UseVisualStyleBackColor = true;
            this.btnStep3next.Click += new System.EventHandler(this.btnStep3next_Click);
            // 
            // lblStep3Instructions
            // 
            this.lblStep3Instructions.AutoSize = true;
            this.lblStep3Instructions.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep3Instructions.Location = new System.Drawing.Point(6, 12);
            this.lblStep3Instructions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep3Instructions.Name = "lblStep3Instructions";
            this.lblStep3Instructions.Size = new System.Drawing.Size(184, 13);
            this.lblStep3Instructions.TabIndex = 100;
            this.lblStep3Instructions.Text = "Define columns for each sheet.";
            // 
            // btnStep3ColumnIncrease
            // 
            this.btnStep3ColumnIncrease.Image = global::Lannoza.Properties.Resources.navigate_plus_16p;
            this.btnStep3ColumnIncrease.Location = new System.Drawing.Point(183, 73);
            this.btnStep3ColumnIncrease.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep3ColumnIncrease.Name = "btnStep3ColumnIncrease";
            this.btnStep3ColumnIncrease.Size = new System.Drawing.Size(19, 20);
            this.btnStep3ColumnIncrease.TabIndex = 118;
            this.btnStep3ColumnIncrease.UseVisualStyleBackColor = true;
            this.btnStep3ColumnIncrease.Click += new System.EventHandler(this.btnStep3ColumnIncrease_Click);
            // 
            // dtcStep3ColConfig
            // 
            this.dtcStep3ColConfig.Location = new System.Drawing.Point(8, 103);
            this.dtcStep3ColConfig.Margin = new System.Windows.Forms.Padding(2);
            this.dtcStep3ColConfig.Name = "dtcStep3ColConfig";
            this.dtcStep3ColConfig.SelectedIndex = 0;
            this.dtcStep3ColConfig.Size = new System.Drawing.Size(697, 187);
            this.dtcStep3ColConfig.TabIndex = 103;
            // 
            // tpStep4
            // 
            this.tpStep4.Controls.Add(this.btnStep4ChooseStartingCell);
            this.tpStep4.Controls.Add(this.pbStep4XaddLayoutInfo);
            this.tpStep4.Controls.Add(this.lblStep4AlternativeExcelLayout);
            this.tpStep4.Controls.Add(this.ckbUseAlternativeExcelLayout);
            this.tpStep4.Controls.Add(this.lblStep4ExcelInputRange);
            this.tpStep4.Controls.Add(this.tbStep4ExcelInputRange);
            this.tpStep4.Controls.Add(this.btnStep4Cancel);
            this.tpStep4.Controls.Add(this.lblStep4Line);
            this.tpStep4.Controls.Add(this.lblStep4LineText);
            this.tpStep4.Controls.Add(this.lblExcelFileLocation);
            this.tpStep4.Controls.Add(this.lblStep4SheetSettings);
            this.tpStep4.Controls.Add(this.tbExcelLocation);
            this.tpStep4.Controls.Add(this.progressPanel2);
            this.tpStep4.Controls.Add(this.btnStep4back);
            this.tpStep4.Controls.Add(this.btnStep4Execute);
            this.tpStep4.Controls.Add(this.btnStep4BrowseExcel);
            this.tpStep4.Location = new System.Drawing.Point(4, 5);
            this.tpStep4.Margin = new System.Windows.Forms.Padding(2);
            this.tpStep4.Name = "tpStep4";
            this.tpStep4.Size = new System.Drawing.Size(810, 433);
            this.tpStep4.TabIndex = 3;
            this.tpStep4.Text = "Step 4";
            this.tpStep4.UseVisualStyleBackColor = true;
            this.tpStep4.Enter += new System.EventHandler(this.tpStep4_Enter);
            // 
            // btnStep4ChooseStartingCell
            // 
            this.btnStep4ChooseStartingCell.Image = global::Lannoza.Properties.Resources.EXCEL_16p;
            this.btnStep4ChooseStartingCell.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStep4ChooseStartingCell.Location = new System.Drawing.Point(349, 122);
            this.btnStep4ChooseStartingCell.Name = "btnStep4ChooseStartingCell";
            this.btnStep4ChooseStartingCell.Size = new System.Drawing.Size(318, 23);
            this.btnStep4ChooseStartingCell.TabIndex = 127;
            this.btnStep4ChooseStartingCell.Text = "Choose Input Table / Range starting cell...";
            this.btnStep4ChooseStartingCell.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStep4ChooseStartingCell.UseVisualStyleBackColor = true;
            this.btnStep4ChooseStartingCell.Click += new System.EventHandler(this.btnStep4ChooseStartingCell_Click);
            // 
            // pbStep4XaddLayoutInfo
            // 
            this.pbStep4XaddLayoutInfo.Image = global::Lannoza.Properties.Resources.StatusInformationOutline_16x;
            this.pbStep4XaddLayoutInfo.Location = new System.Drawing.Point(188, 161);
            this.pbStep4XaddLayoutInfo.Name = "pbStep4XaddLayoutInfo";
            this.pbStep4XaddLayoutInfo.Size = new System.Drawing.Size(16, 16);
            this.pbStep4XaddLayoutInfo.TabIndex = 126;
            this.pbStep4XaddLayoutInfo.TabStop = false;
            this.pbStep4XaddLayoutInfo.MouseHover += new System.EventHandler(this.pbStep4XaddLayoutInfo_MouseHover);
            // 
            // lblStep4AlternativeExcelLayout
            // 
            this.lblStep4AlternativeExcelLayout.AutoSize = true;
            this.lblStep4AlternativeExcelLayout.Location = new System.Drawing.Point(6, 164);
            this.lblStep4AlternativeExcelLayout.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4AlternativeExcelLayout.Name = "lblStep4AlternativeExcelLayout";
            this.lblStep4AlternativeExcelLayout.Size = new System.Drawing.Size(177, 13);
            this.lblStep4AlternativeExcelLayout.TabIndex = 125;
            this.lblStep4AlternativeExcelLayout.Text = "Use Xadd™ Excel Template Layout:";
            // 
            // ckbUseAlternativeExcelLayout
            // 
            this.ckbUseAlternativeExcelLayout.AutoSize = true;
            this.ckbUseAlternativeExcelLayout.Location = new System.Drawing.Point(261, 163);
            this.ckbUseAlternativeExcelLayout.Name = "ckbUseAlternativeExcelLayout";
            this.ckbUseAlternativeExcelLayout.Size = new System.Drawing.Size(15, 14);
            this.ckbUseAlternativeExcelLayout.TabIndex = 124;
            this.ckbUseAlternativeExcelLayout.UseVisualStyleBackColor = true;
            this.ckbUseAlternativeExcelLayout.CheckedChanged += new System.EventHandler(this.ckbUseAlternativeExcelLayout_CheckedChanged);
            // 
            // lblStep4ExcelInputRange
            // 
            this.lblStep4ExcelInputRange.AutoSize = true;
            this.lblStep4ExcelInputRange.Location = new System.Drawing.Point(6, 127);
            this.lblStep4ExcelInputRange.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4ExcelInputRange.Name = "lblStep4ExcelInputRange";
            this.lblStep4ExcelInputRange.Size = new System.Drawing.Size(250, 13);
            this.lblStep4ExcelInputRange.TabIndex = 123;
            this.lblStep4ExcelInputRange.Text = "The User Input Table / Range\'s top-left cell will be: ";
            // 
            // tbStep4ExcelInputRange
            // 
            this.tbStep4ExcelInputRange.Enabled = false;
            this.tbStep4ExcelInputRange.Location = new System.Drawing.Point(261, 124);
            this.tbStep4ExcelInputRange.Name = "tbStep4ExcelInputRange";
            this.tbStep4ExcelInputRange.Size = new System.Drawing.Size(66, 20);
            this.tbStep4ExcelInputRange.TabIndex = 122;
            // 
            // btnStep4Cancel
            // 
            this.btnStep4Cancel.Location = new System.Drawing.Point(424, 315);
            this.btnStep4Cancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4Cancel.Name = "btnStep4Cancel";
            this.btnStep4Cancel.Size = new System.Drawing.Size(62, 24);
            this.btnStep4Cancel.TabIndex = 118;
            this.btnStep4Cancel.Text = "Cancel";
            this.btnStep4Cancel.UseVisualStyleBackColor = true;
            this.btnStep4Cancel.Click += new System.EventHandler(this.btnStep4Cancel_Click);
            // 
            // lblStep4Line
            // 
            this.lblStep4Line.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblStep4Line.Location = new System.Drawing.Point(139, 310);
            this.lblStep4Line.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4Line.Name = "lblStep4Line";
            this.lblStep4Line.Size = new System.Drawing.Size(750, 1);
            this.lblStep4Line.TabIndex = 117;
            // 
            // lblStep4LineText
            // 
            this.lblStep4LineText.AutoSize = true;
            this.lblStep4LineText.Location = new System.Drawing.Point(6, 301);
            this.lblStep4LineText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4LineText.Name = "lblStep4LineText";
            this.lblStep4LineText.Size = new System.Drawing.Size(125, 13);
            this.lblStep4LineText.TabIndex = 116;
            this.lblStep4LineText.Text = "Lannoza Template Editor";
            // 
            // lblExcelFileLocation
            // 
            this.lblExcelFileLocation.AutoSize = true;
            this.lblExcelFileLocation.Location = new System.Drawing.Point(6, 44);
            this.lblExcelFileLocation.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblExcelFileLocation.Name = "lblExcelFileLocation";
            this.lblExcelFileLocation.Size = new System.Drawing.Size(261, 13);
            this.lblExcelFileLocation.TabIndex = 101;
            this.lblExcelFileLocation.Text = "The Excel file will be created in the following location: ";
            // 
            // lblStep4SheetSettings
            // 
            this.lblStep4SheetSettings.AutoSize = true;
            this.lblStep4SheetSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblStep4SheetSettings.Location = new System.Drawing.Point(6, 12);
            this.lblStep4SheetSettings.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStep4SheetSettings.Name = "lblStep4SheetSettings";
            this.lblStep4SheetSettings.Size = new System.Drawing.Size(215, 13);
            this.lblStep4SheetSettings.TabIndex = 100;
            this.lblStep4SheetSettings.Text = "Adjust Your Excel Template settings.";
            // 
            // tbExcelLocation
            // 
            this.tbExcelLocation.Enabled = false;
            this.tbExcelLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.tbExcelLocation.Location = new System.Drawing.Point(9, 59);
            this.tbExcelLocation.Margin = new System.Windows.Forms.Padding(2);
            this.tbExcelLocation.Name = "tbExcelLocation";
            this.tbExcelLocation.Size = new System.Drawing.Size(658, 21);
            this.tbExcelLocation.TabIndex = 102;
            // 
            // progressPanel2
            // 
            this.progressPanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel2.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.progressPanel2.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.progressPanel2.Appearance.Options.UseBackColor = true;
            this.progressPanel2.Appearance.Options.UseBorderColor = true;
            this.progressPanel2.Appearance.Options.UseForeColor = true;
            this.progressPanel2.BarAnimationElementThickness = 2;
            this.progressPanel2.Location = new System.Drawing.Point(9, 221);
            this.progressPanel2.Margin = new System.Windows.Forms.Padding(2);
            this.progressPanel2.Name = "progressPanel2";
            this.progressPanel2.Size = new System.Drawing.Size(334, 61);
            this.progressPanel2.TabIndex = 103;
            this.progressPanel2.Text = "progressPanel2";
            this.progressPanel2.WaitAnimationType = DevExpress.Utils.Animation.WaitingAnimatorType.Bar;
            // 
            // btnStep4back
            // 
            this.btnStep4back.Location = new System.Drawing.Point(282, 315);
            this.btnStep4back.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4back.Name = "btnStep4back";
            this.btnStep4back.Size = new System.Drawing.Size(62, 24);
            this.btnStep4back.TabIndex = 1;
            this.btnStep4back.Text = "< Back";
            this.btnStep4back.UseVisualStyleBackColor = true;
            this.btnStep4back.Click += new System.EventHandler(this.btnStep4back_Click);
            // 
            // btnStep4Execute
            // 
            this.btnStep4Execute.Location = new System.Drawing.Point(349, 315);
            this.btnStep4Execute.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4Execute.Name = "btnStep4Execute";
            this.btnStep4Execute.Size = new System.Drawing.Size(62, 24);
            this.btnStep4Execute.TabIndex = 2;
            this.btnStep4Execute.Text = "Generate";
            this.btnStep4Execute.UseVisualStyleBackColor = true;
            this.btnStep4Execute.Click += new System.EventHandler(this.btnStep4Execute_Click);
            // 
            // btnStep4BrowseExcel
            // 
            this.btnStep4BrowseExcel.Image = global::Lannoza.Properties.Resources.Folder_16x;
            this.btnStep4BrowseExcel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStep4BrowseExcel.Location = new System.Drawing.Point(9, 84);
            this.btnStep4BrowseExcel.Margin = new System.Windows.Forms.Padding(2);
            this.btnStep4BrowseExcel.Name = "btnStep4BrowseExcel";
            this.btnStep4BrowseExcel.Size = new System.Drawing.Size(658, 23);
            this.btnStep4BrowseExcel.TabIndex = 0;
            this.btnStep4BrowseExcel.Text = "Change Excel file location...";
            this.btnStep4BrowseExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStep4BrowseExcel.UseVisualStyleBackColor = true;
            this.btnStep4BrowseExcel.Click += new System.EventHandler(this.btnStep4BrowseExcel_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // bgwExcelSelector
            // 
            this.bgwExcelSelector.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwExcelSelector_DoWork);
            this.bgwExcelSelector.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwExcelSelector_RunWorkerCompleted);
            // 
            // frmAvailableTemplates
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(812, 443);
            this.Controls.Add(this.tcEditTemplateSteps);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmAvailableTemplates";
            this.Text = "Template Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAvailableTemplates_FormClosed);
            this.tcEditTemplateSteps.ResumeLayout(false);
            this.tpStep1.ResumeLayout(false);
            this.tpStep1.PerformLayout();
            this.tpStep2.ResumeLayout(false);
            this.tpStep2.PerformLayout();
            this.tpStep3.ResumeLayout(false);
            this.tpStep3.PerformLayout();
            this.tpStep4.ResumeLayout(false);
            this.tpStep4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStep4XaddLayoutInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        public static string ADsamUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

        public static string ADuserOnly = ADsamUserName.Substring(ADsamUserName.IndexOf(@"\") + 1, (ADsamUserName.Length - (ADsamUserName.IndexOf(@"\") + 1)));

        private System.Collections.Generic.List<Lannoza.TemplateGenerator.TemplateEditorModel> ExistingTemplatesSettings = new System.Collections.Generic.List<Lannoza.TemplateGenerator.TemplateEditorModel>();
        private Lannoza.TemplateGenerator.TemplateEditorModel LastModifiedTemplateSettings = new TemplateGenerator.TemplateEditorModel();

        public static int selectedStep1TemplateId = -1;
        public int step1LastLoadedSQLsettingsForTemplateId = -2;
        public static System.Collections.Generic.List<TemplateGenerator.Sheet> SheetsConfigs = new System.Collections.Generic.List<TemplateGenerator.Sheet>();
        public static System.Collections.Generic.List<int> DeletedSheetTableIDs = new System.Collections.Generic.List<int>();
        public static System.Collections.Generic.List<int> DeletedDataColumnIDs = new System.Collections.Generic.List<int>();
        public static System.Collections.Generic.List<int> DeletedListValueIDs = new System.Collections.Generic.List<int>();
        public static bool step2NumberOfSheetsChangedInUI = true;
        public static int step3SelectedSheetDictionaryNumber = -1;
        public static bool step3SheetToDefineChangedInUI = true;
        public static int step3PreviouslySelectedSheetDictionaryNumber = 1;
        public static bool step3RealEnterEvent = false;
        public static string excelTemplateLocation = "";
        public static string step4ExcelDataRangeStartingCell = "";
        public static int step4ExcelDataRangeStartingRow = -1;
        public static int step4ExcelDataRangeStartingColumn = -1;
        public static bool step4UseAlternativeExcelLayout = false;
        private System.Windows.Forms.TabControl tcEditTemplateSteps;
        private System.Windows.Forms.TabPage tpStep1;
        private System.Windows.Forms.TabPage tpStep2;
        private System.Windows.Forms.Label lblExcelFileLocation;
        private System.Windows.Forms.Label lblStep4SheetSettings;
        private System.Windows.Forms.Label lblNrOfCols;
        private System.Windows.Forms.ComboBox cbStep3SheetToDefine;
        private System.Windows.Forms.Label lblSheetToDefine;
        private System.Windows.Forms.Button btnStep2next;
        private System.Windows.Forms.Button btnStep2back;
        private System.Windows.Forms.Label lblStep2Instructions;
        private System.Windows.Forms.Label lblStep1Instructions;
        private System.Windows.Forms.Button btnStep1next;
        private System.Windows.Forms.Label lblStep1TemplatesDropdown;
        private System.Windows.Forms.ComboBox cbStep1TemplateName;
        private System.Windows.Forms.Label lblStep1TemplateDesc;
        private System.Windows.Forms.Label lblStep1ModelName;
        private System.Windows.Forms.Label lblStep1ModelDescription;
        private System.Windows.Forms.TextBox tbStep1TemplateDesc;
        private System.Windows.Forms.TextBox tbExcelLocation;
        private System.Windows.Forms.TextBox tbStep1ModelDesc;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel2;
        private System.Windows.Forms.TabPage tpStep3;
        private System.Windows.Forms.FlowLayoutPanel flpStep2Sheets;
        private System.Windows.Forms.Label lblStep2NrOfSheets;
        private System.Windows.Forms.ToolTip ttEverything;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.TabPage tpStep4;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.TextBox tbStep2NumberOfSheets;
        private Lannoza.TemplateGenerator.DraggableTabControl dtcStep3ColConfig;
        private System.Windows.Forms.Label lblStep3Instructions;
        private System.Windows.Forms.Label lblStep2LineText;
        private System.Windows.Forms.Label lblStep1LineText;
        private System.Windows.Forms.Label lblStep2Line;
        private System.Windows.Forms.Label lblStep1Line;
        private System.Windows.Forms.Label lblStep3Line;
        private System.Windows.Forms.Label lblStep3LineText;
        private System.Windows.Forms.Label lblStep4Line;
        private System.Windows.Forms.Label lblStep4LineText;
        private System.Windows.Forms.Button btnStep1Cancel;
        private System.Windows.Forms.Button btnStep1Back;
        private System.Windows.Forms.Button btnStep2Cancel;
        private System.Windows.Forms.Button btnStep3Cancel;
        private System.Windows.Forms.Button btnStep4Cancel;
        private System.Windows.Forms.Button btnStep3next;
        private System.Windows.Forms.Button btnStep3back;
        private System.Windows.Forms.Button btnStep4back;
        private System.Windows.Forms.Button btnStep4Execute;
        private System.Windows.Forms.Button btnStep4BrowseExcel;
        private System.Windows.Forms.Button btnStep2SheetsDecrease;
        private System.Windows.Forms.Button btnStep2SheetsIncrease;
        private System.Windows.Forms.Button btnStep3ColumnDecrease;
        private System.Windows.Forms.Button btnStep3ColumnIncrease;
        private System.Windows.Forms.TextBox tbStep3NumberOfColumns;
        private System.Windows.Forms.Button btnStep4ChooseStartingCell;
        private System.Windows.Forms.PictureBox pbStep4XaddLayoutInfo;
        private System.Windows.Forms.Label lblStep4AlternativeExcelLayout;
        private System.Windows.Forms.CheckBox ckbUseAlternativeExcelLayout;
        private System.Windows.Forms.Label lblStep4ExcelInputRange;
        private System.Windows.Forms.TextBox tbStep4ExcelInputRange;
        private System.ComponentModel.BackgroundWorker bgwExcelSelector;
        private System.Windows.Forms.ComboBox cbModel;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.TextBox tbStep1TemplateName;
        private System.Windows.Forms.Label lblStep1TemplateName;
        private System.Windows.Forms.TextBox tbStep1ModelGroupDesc;
        private System.Windows.Forms.Label lblStep1ModelGroupDesc;
        private System.Windows.Forms.Label lblStep1ModelGroupName;
    }
}
