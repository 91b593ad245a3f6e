namespace Lannoza
{
    partial class frmUsers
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
            this.lblUserName = new System.Windows.Forms.Label();
            this.tbUserName = new System.Windows.Forms.TextBox();
            this.lblUserEmail = new System.Windows.Forms.Label();
            this.tbUserEmail = new System.Windows.Forms.TextBox();
            this.lblUserADLogin = new System.Windows.Forms.Label();
            this.tbUserADLogin = new System.Windows.Forms.TextBox();
            this.lblUserLogin = new System.Windows.Forms.Label();
            this.tbUserLogin = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.ckbEnabled = new System.Windows.Forms.CheckBox();
            this.ckbAdministrator = new System.Windows.Forms.CheckBox();
            this.btnAddUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnModifyUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteUser = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddADUser = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblModelGroup = new System.Windows.Forms.Label();
            this.cbModelGroup = new System.Windows.Forms.ComboBox();
            this.lblModel = new System.Windows.Forms.Label();
            this.cbModel = new System.Windows.Forms.ComboBox();
            this.lblSegments = new System.Windows.Forms.Label();
            this.clbSegments = new System.Windows.Forms.CheckedListBox();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcUserId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUserName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUserEmail = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUserADLogin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcUserLogin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIsEnabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcIsAdministrator = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAddADUser);
            this.panel1.Controls.Add(this.btnDeleteUser);
            this.panel1.Controls.Add(this.btnModifyUser);
            this.panel1.Controls.Add(this.btnAddUser);
            this.panel1.Controls.Add(this.ckbAdministrator);
            this.panel1.Controls.Add(this.ckbEnabled);
            this.panel1.Controls.Add(this.tbPassword);
            this.panel1.Controls.Add(this.lblPassword);
            this.panel1.Controls.Add(this.tbUserLogin);
            this.panel1.Controls.Add(this.lblUserLogin);
            this.panel1.Controls.Add(this.tbUserADLogin);
            this.panel1.Controls.Add(this.lblUserADLogin);
            this.panel1.Controls.Add(this.tbUserEmail);
            this.panel1.Controls.Add(this.lblUserEmail);
            this.panel1.Controls.Add(this.tbUserName);
            this.panel1.Controls.Add(this.lblUserName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 345);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(640, 135);
            this.panel1.TabIndex = 1;
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.Location = new System.Drawing.Point(12, 18);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(47, 13);
            this.lblUserName.TabIndex = 0;
            this.lblUserName.Text = "Name :";
            // 
            // tbUserName
            // 
            this.tbUserName.Location = new System.Drawing.Point(95, 15);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.Size = new System.Drawing.Size(200, 20);
            this.tbUserName.TabIndex = 1;
            // 
            // lblUserEmail
            // 
            this.lblUserEmail.AutoSize = true;
            this.lblUserEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserEmail.Location = new System.Drawing.Point(315, 18);
            this.lblUserEmail.Name = "lblUserEmail";
            this.lblUserEmail.Size = new System.Drawing.Size(56, 13);
            this.lblUserEmail.TabIndex = 2;
            this.lblUserEmail.Text = "E-mail :";
            // 
            // tbUserEmail
            // 
            this.tbUserEmail.Location = new System.Drawing.Point(400, 15);
            this.tbUserEmail.Name = "tbUserEmail";
            this.tbUserEmail.Size = new System.Drawing.Size(200, 20);
            this.tbUserEmail.TabIndex = 3;
            // 
            // lblUserADLogin
            // 
            this.lblUserADLogin.AutoSize = true;
            this.lblUserADLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserADLogin.Location = new System.Drawing.Point(12, 44);
            this.lblUserADLogin.Name = "lblUserADLogin";
            this.lblUserADLogin.Size = new System.Drawing.Size(69, 13);
            this.lblUserADLogin.TabIndex = 4;
            this.lblUserADLogin.Text = "AD Login :";
            // 
            // tbUserADLogin
            // 
            this.tbUserADLogin.Location = new System.Drawing.Point(95, 41);
            this.tbUserADLogin.Name = "tbUserADLogin";
            this.tbUserADLogin.Size = new System.Drawing.Size(200, 20);
            this.tbUserADLogin.TabIndex = 5;
            // 
            // lblUserLogin
            // 
            this.lblUserLogin.AutoSize = true;
            this.lblUserLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserLogin.Location = new System.Drawing.Point(315, 44);
            this.lblUserLogin.Name = "lblUserLogin";
            this.lblUserLogin.Size = new System.Drawing.Size(47, 13);
            this.lblUserLogin.TabIndex = 6;
            this.lblUserLogin.Text = "Login :";
            // 
            // tbUserLogin
            // 
            this.tbUserLogin.Location = new System.Drawing.Point(400, 41);
            this.tbUserLogin.Name = "tbUserLogin";
            this.tbUserLogin.Size = new System.Drawing.Size(200, 20);
            this.tbUserLogin.TabIndex = 7;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.Location = new System.Drawing.Point(12, 70);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(73, 13);
            this.lblPassword.TabIndex = 8;
            this.lblPassword.Text = "Password :";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(95, 67);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Size = new System.Drawing.Size(200, 20);
            this.tbPassword.TabIndex = 9;
            this.tbPassword.UseSystemPasswordChar = true;
            // 
            // ckbEnabled
            // 
            this.ckbEnabled.AutoSize = true;
            this.ckbEnabled.Location = new System.Drawing.Point(318, 69);
            this.ckbEnabled.Name = "ckbEnabled";
            this.ckbEnabled.Size = new System.Drawing.Size(65, 17);
            this.ckbEnabled.TabIndex = 10;
            this.ckbEnabled.Text = "Enabled";
            this.ckbEnabled.UseVisualStyleBackColor = true;
            // 
            // ckbAdministrator
            // 
            this.ckbAdministrator.AutoSize = true;
            this.ckbAdministrator.Location = new System.Drawing.Point(400, 69);
            this.ckbAdministrator.Name = "ckbAdministrator";
            this.ckbAdministrator.Size = new System.Drawing.Size(86, 17);
            this.ckbAdministrator.TabIndex = 11;
            this.ckbAdministrator.Text = "Administrator";
            this.ckbAdministrator.UseVisualStyleBackColor = true;
            // 
            // btnAddUser
            // 
            this.btnAddUser.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnAddUser.Location = new System.Drawing.Point(15, 98);
            this.btnAddUser.Name = "btnAddUser";
            this.btnAddUser.Size = new System.Drawing.Size(103, 23);
            this.btnAddUser.TabIndex = 12;
            this.btnAddUser.Text = "New User";
            this.btnAddUser.Click += new System.EventHandler(this.btnAddUser_Click);
            // 
            // btnModifyUser
            // 
            this.btnModifyUser.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnModifyUser.Location = new System.Drawing.Point(124, 98);
            this.btnModifyUser.Name = "btnModifyUser";
            this.btnModifyUser.Size = new System.Drawing.Size(103, 23);
            this.btnModifyUser.TabIndex = 13;
            this.btnModifyUser.Text = "Modify User";
            this.btnModifyUser.Click += new System.EventHandler(this.btnModifyUser_Click);
            // 
            // btnDeleteUser
            // 
            this.btnDeleteUser.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnDeleteUser.Location = new System.Drawing.Point(233, 98);
            this.btnDeleteUser.Name = "btnDeleteUser";
            this.btnDeleteUser.Size = new System.Drawing.Size(103, 23);
            this.btnDeleteUser.TabIndex = 14;
            this.btnDeleteUser.Text = "Delete User";
            this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
            // 
            // btnAddADUser
            // 
            this.btnAddADUser.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.btnAddADUser.Location = new System.Drawing.Point(342, 98);
            this.btnAddADUser.Name = "btnAddADUser";
            this.btnAddADUser.Size = new System.Drawing.Size(103, 23);
            this.btnAddADUser.TabIndex = 15;
            this.btnAddADUser.Text = "Add AD User";
            this.btnAddADUser.Click += new System.EventHandler(this.btnAddADUser_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.clbSegments);
            this.panel2.Controls.Add(this.lblSegments);
            this.panel2.Controls.Add(this.cbModel);
            this.panel2.Controls.Add(this.lblModel);
            this.panel2.Controls.Add(this.cbModelGroup);
            this.panel2.Controls.Add(this.lblModelGroup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(640, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(260, 480);
            this.panel2.TabIndex = 2;
            // 
            // lblModelGroup
            // 
            this.lblModelGroup.AutoSize = true;
            this.lblModelGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModelGroup.Location = new System.Drawing.Point(12, 15);
            this.lblModelGroup.Name = "lblModelGroup";
            this.lblModelGroup.Size = new System.Drawing.Size(87, 13);
            this.lblModelGroup.TabIndex = 0;
            this.lblModelGroup.Text = "Model Group :";
            // 
            // cbModelGroup
            // 
            this.cbModelGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModelGroup.FormattingEnabled = true;
            this.cbModelGroup.Location = new System.Drawing.Point(12, 31);
            this.cbModelGroup.Name = "cbModelGroup";
            this.cbModelGroup.Size = new System.Drawing.Size(235, 21);
            this.cbModelGroup.TabIndex = 1;
            this.cbModelGroup.SelectedIndexChanged += new System.EventHandler(this.cbModelGroup_SelectedIndexChanged);
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModel.Location = new System.Drawing.Point(12, 62);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new System.Drawing.Size(50, 13);
            this.lblModel.TabIndex = 2;
            this.lblModel.Text = "Model :";
            // 
            // cbModel
            // 
            this.cbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbModel.FormattingEnabled = true;
            this.cbModel.Location = new System.Drawing.Point(12, 78);
            this.cbModel.Name = "cbModel";
            this.cbModel.Size = new System.Drawing.Size(235, 21);
            this.cbModel.TabIndex = 3;
            this.cbModel.SelectedIndexChanged += new System.EventHandler(this.cbModel_SelectedIndexChanged);
            // 
            // lblSegments
            // 
            this.lblSegments.AutoSize = true;
            this.lblSegments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSegments.Location = new System.Drawing.Point(12, 109);
            this.lblSegments.Name = "lblSegments";
            this.lblSegments.Size = new System.Drawing.Size(109, 13);
            this.lblSegments.TabIndex = 4;
            this.lblSegments.Text = "Segment Access :";
            // 
            // clbSegments
            // 
            this.clbSegments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbSegments.CheckOnClick = true;
            this.clbSegments.FormattingEnabled = true;
            this.clbSegments.Location = new System.Drawing.Point(12, 125);
            this.clbSegments.Name = "clbSegments";
            this.clbSegments.Size = new System.Drawing.Size(235, 334);
            this.clbSegments.TabIndex = 5;
            this.clbSegments.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbSegments_ItemCheck);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(640, 345);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyUp);
            this.gridControl1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl1_MouseClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcUserId,
            this.gcUserName,
            this.gcUserEmail,
            this.gcUserADLogin,
            this.gcUserLogin,
            this.gcIsEnabled,
            this.gcIsAdministrator});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcUserId
            // 
            this.gcUserId.Caption = "User Id";
            this.gcUserId.FieldName = "UserId";
            this.gcUserId.Name = "gcUserId";
            // 
            // gcUserName
            // 
            this.gcUserName.Caption = "Name";
            this.gcUserName.FieldName = "UserName";
            this.gcUserName.Name = "gcUserName";
            this.gcUserName.Visible = true;
            this.gcUserName.VisibleIndex = 0;
            // 
            // gcUserEmail
            // 
            this.gcUserEmail.Caption = "E-mail";
            this.gcUserEmail.FieldName = "UserEmail";
            this.gcUserEmail.Name = "gcUserEmail";
            this.gcUserEmail.Visible = true;
            this.gcUserEmail.VisibleIndex = 1;
            // 
            // gcUserADLogin
            // 
            this.gcUserADLogin.Caption = "AD Login";
            this.gcUserADLogin.FieldName = "UserADLogin";
            this.gcUserADLogin.Name = "gcUserADLogin";
            this.gcUserADLogin.Visible = true;
            this.gcUserADLogin.VisibleIndex = 2;
            // 
            // gcUserLogin
            // 
            this.gcUserLogin.Caption = "Login";
            this.gcUserLogin.FieldName = "UserLogin";
            this.gcUserLogin.Name = "gcUserLogin";
            this.gcUserLogin.Visible = true;
            this.gcUserLogin.VisibleIndex = 3;
            // 
            // gcIsEnabled
            // 
            this.gcIsEnabled.Caption = "Enabled";
            this.gcIsEnabled.FieldName = "IsEnabled";
            this.gcIsEnabled.Name = "gcIsEnabled";
            this.gcIsEnabled.Visible = true;
            this.gcIsEnabled.VisibleIndex = 4;
            // 
            // gcIsAdministrator
            // 
            this.gcIsAdministrator.Caption = "Administrator";
            this.gcIsAdministrator.FieldName = "IsAdministrator";
            this.gcIsAdministrator.Name = "gcIsAdministrator";
            this.gcIsAdministrator.Visible = true;
            this.gcIsAdministrator.VisibleIndex = 5;
            // 
            // frmUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 480);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Name = "frmUsers";
            this.Text = "Users";
            this.Load += new System.EventHandler(this.frmUsers_Load);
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
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.TextBox tbUserName;
        private System.Windows.Forms.Label lblUserEmail;
        private System.Windows.Forms.TextBox tbUserEmail;
        private System.Windows.Forms.Label lblUserADLogin;
        private System.Windows.Forms.TextBox tbUserADLogin;
        private System.Windows.Forms.Label lblUserLogin;
        private System.Windows.Forms.TextBox tbUserLogin;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.CheckBox ckbEnabled;
        private System.Windows.Forms.CheckBox ckbAdministrator;
        private DevExpress.XtraEditors.SimpleButton btnAddUser;
        private DevExpress.XtraEditors.SimpleButton btnModifyUser;
        private DevExpress.XtraEditors.SimpleButton btnDeleteUser;
        private DevExpress.XtraEditors.SimpleButton btnAddADUser;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblModelGroup;
        private System.Windows.Forms.ComboBox cbModelGroup;
        private System.Windows.Forms.Label lblModel;
        private System.Windows.Forms.ComboBox cbModel;
        private System.Windows.Forms.Label lblSegments;
        private System.Windows.Forms.CheckedListBox clbSegments;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserId;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserName;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserEmail;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserADLogin;
        private DevExpress.XtraGrid.Columns.GridColumn gcUserLogin;
        private DevExpress.XtraGrid.Columns.GridColumn gcIsEnabled;
        private DevExpress.XtraGrid.Columns.GridColumn gcIsAdministrator;
    }
}
