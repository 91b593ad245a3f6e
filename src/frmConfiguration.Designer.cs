namespace Lannoza
{
    partial class frmConfiguration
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
            this.lblServer = new System.Windows.Forms.Label();
            this.tbServer = new System.Windows.Forms.TextBox();
            this.lblDB = new System.Windows.Forms.Label();
            this.tbDB = new System.Windows.Forms.TextBox();
            this.ckbAD = new System.Windows.Forms.CheckBox();
            this.lblDBUserName = new System.Windows.Forms.Label();
            this.tbDBUserName = new System.Windows.Forms.TextBox();
            this.lblDBPassword = new System.Windows.Forms.Label();
            this.tbDBPassword = new System.Windows.Forms.TextBox();
            this.lblLicenseKey = new System.Windows.Forms.Label();
            this.tbLicenseKey = new System.Windows.Forms.TextBox();
            this.lblLogFile = new System.Windows.Forms.Label();
            this.tbLogFile = new System.Windows.Forms.TextBox();
            this.ckbUseLogFile = new System.Windows.Forms.CheckBox();
            this.btnTest = new DevExpress.XtraEditors.SimpleButton();
            this.btnSave = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(20, 23);
            this.lblServer.Name = "lblServer";
            this.lblServer.Text = "Server";
            // 
            // tbServer
            // 
            this.tbServer.Location = new System.Drawing.Point(140, 20);
            this.tbServer.Name = "tbServer";
            this.tbServer.Size = new System.Drawing.Size(300, 20);
            this.tbServer.TabIndex = 0;
            // 
            // lblDB
            // 
            this.lblDB.AutoSize = true;
            this.lblDB.Location = new System.Drawing.Point(20, 53);
            this.lblDB.Name = "lblDB";
            this.lblDB.Text = "Catalog";
            // 
            // tbDB
            // 
            this.tbDB.Location = new System.Drawing.Point(140, 50);
            this.tbDB.Name = "tbDB";
            this.tbDB.Size = new System.Drawing.Size(300, 20);
            this.tbDB.TabIndex = 1;
            // 
            // ckbAD
            // 
            this.ckbAD.AutoSize = true;
            this.ckbAD.Location = new System.Drawing.Point(140, 80);
            this.ckbAD.Name = "ckbAD";
            this.ckbAD.TabIndex = 2;
            this.ckbAD.Text = "Windows sign-in";
            // 
            // lblDBUserName
            // 
            this.lblDBUserName.AutoSize = true;
            this.lblDBUserName.Location = new System.Drawing.Point(20, 113);
            this.lblDBUserName.Name = "lblDBUserName";
            this.lblDBUserName.Text = "User name";
            // 
            // tbDBUserName
            // 
            this.tbDBUserName.Location = new System.Drawing.Point(140, 110);
            this.tbDBUserName.Name = "tbDBUserName";
            this.tbDBUserName.Size = new System.Drawing.Size(300, 20);
            this.tbDBUserName.TabIndex = 3;
            // 
            // lblDBPassword
            // 
            this.lblDBPassword.AutoSize = true;
            this.lblDBPassword.Location = new System.Drawing.Point(20, 143);
            this.lblDBPassword.Name = "lblDBPassword";
            this.lblDBPassword.Text = "Password";
            // 
            // tbDBPassword
            // 
            this.tbDBPassword.Location = new System.Drawing.Point(140, 140);
            this.tbDBPassword.Name = "tbDBPassword";
            this.tbDBPassword.Size = new System.Drawing.Size(300, 20);
            this.tbDBPassword.TabIndex = 4;
            this.tbDBPassword.UseSystemPasswordChar = true;
            // 
            // lblLicenseKey
            // 
            this.lblLicenseKey.AutoSize = true;
            this.lblLicenseKey.Location = new System.Drawing.Point(20, 173);
            this.lblLicenseKey.Name = "lblLicenseKey";
            this.lblLicenseKey.Text = "Licence key";
            // 
            // tbLicenseKey
            // 
            this.tbLicenseKey.Location = new System.Drawing.Point(140, 170);
            this.tbLicenseKey.Name = "tbLicenseKey";
            this.tbLicenseKey.Size = new System.Drawing.Size(300, 20);
            this.tbLicenseKey.TabIndex = 5;
            // 
            // lblLogFile
            // 
            this.lblLogFile.AutoSize = true;
            this.lblLogFile.Location = new System.Drawing.Point(20, 203);
            this.lblLogFile.Name = "lblLogFile";
            this.lblLogFile.Text = "Log folder";
            // 
            // tbLogFile
            // 
            this.tbLogFile.Location = new System.Drawing.Point(140, 200);
            this.tbLogFile.Name = "tbLogFile";
            this.tbLogFile.Size = new System.Drawing.Size(300, 20);
            this.tbLogFile.TabIndex = 6;
            // 
            // ckbUseLogFile
            // 
            this.ckbUseLogFile.AutoSize = true;
            this.ckbUseLogFile.Location = new System.Drawing.Point(140, 230);
            this.ckbUseLogFile.Name = "ckbUseLogFile";
            this.ckbUseLogFile.TabIndex = 7;
            this.ckbUseLogFile.Text = "Use log file";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(140, 270);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(110, 25);
            this.btnTest.TabIndex = 8;
            this.btnTest.Text = "Test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(260, 270);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(110, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // frmConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.tbServer);
            this.Controls.Add(this.lblDB);
            this.Controls.Add(this.tbDB);
            this.Controls.Add(this.ckbAD);
            this.Controls.Add(this.lblDBUserName);
            this.Controls.Add(this.tbDBUserName);
            this.Controls.Add(this.lblDBPassword);
            this.Controls.Add(this.tbDBPassword);
            this.Controls.Add(this.lblLicenseKey);
            this.Controls.Add(this.tbLicenseKey);
            this.Controls.Add(this.lblLogFile);
            this.Controls.Add(this.tbLogFile);
            this.Controls.Add(this.ckbUseLogFile);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnSave);
            this.Name = "frmConfiguration";
            this.Text = "Configuration";
            this.Load += new System.EventHandler(this.frmConfiguration_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox tbServer;
        private System.Windows.Forms.Label lblDB;
        private System.Windows.Forms.TextBox tbDB;
        private System.Windows.Forms.CheckBox ckbAD;
        private System.Windows.Forms.Label lblDBUserName;
        private System.Windows.Forms.TextBox tbDBUserName;
        private System.Windows.Forms.Label lblDBPassword;
        private System.Windows.Forms.TextBox tbDBPassword;
        private System.Windows.Forms.Label lblLicenseKey;
        private System.Windows.Forms.TextBox tbLicenseKey;
        private System.Windows.Forms.Label lblLogFile;
        private System.Windows.Forms.TextBox tbLogFile;
        private System.Windows.Forms.CheckBox ckbUseLogFile;
        private DevExpress.XtraEditors.SimpleButton btnTest;
        private DevExpress.XtraEditors.SimpleButton btnSave;
    }
}
