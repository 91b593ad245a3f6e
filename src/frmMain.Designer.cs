namespace Lannoza
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
            splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Lannoza.MainSplashScreen), true, true);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.barConnection = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.btnShowMessage = new DevExpress.XtraBars.BarButtonItem();
            this.LannozaRibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnConfiguration = new DevExpress.XtraBars.BarButtonItem();
            this.btnUsers = new DevExpress.XtraBars.BarButtonItem();
            this.btnSegments = new DevExpress.XtraBars.BarButtonItem();
            this.btnSegmentStatus = new DevExpress.XtraBars.BarButtonItem();
            this.btnMajorVersions = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonGalleryBarItem1 = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.btnLogs = new DevExpress.XtraBars.BarButtonItem();
            this.btnModels = new DevExpress.XtraBars.BarButtonItem();
            this.btnRiskFactor = new DevExpress.XtraBars.BarButtonItem();
            this.btnCheck = new DevExpress.XtraBars.BarButtonItem();
            this.btnUserActivities = new DevExpress.XtraBars.BarButtonItem();
            this.btnAvailableTemplates = new DevExpress.XtraBars.BarButtonItem();
            this.btnGenerateTemplate = new DevExpress.XtraBars.BarButtonItem();
            this.btnAbout = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LannozaRibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.AccessibleName = "";
            this.ribbonStatusBar1.ItemLinks.Add(this.barConnection);
            this.ribbonStatusBar1.ItemLinks.Add(this.btnShowMessage);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 729);
            this.ribbonStatusBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.LannozaRibbonControl;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(968, 30);
            // 
            // barConnection
            // 
            this.barConnection.Caption = "Connected";
            this.barConnection.Edit = this.repositoryItemPictureEdit4;
            this.barConnection.EditHeight = 0;
            this.barConnection.EditValue = "";
            this.barConnection.EditWidth = 1;
            this.barConnection.Id = 12;
            this.barConnection.ImageOptions.Image = global::Lannoza.Properties.Resources.Db_ERROR;
            this.barConnection.Name = "barConnection";
            this.barConnection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barConnection_ItemClick);
            // 
            // repositoryItemPictureEdit4
            // 
            this.repositoryItemPictureEdit4.Name = "repositoryItemPictureEdit4";
            // 
            // btnShowMessage
            // 
            this.btnShowMessage.Caption = "Show Error Message";
            this.btnShowMessage.Id = 13;
            this.btnShowMessage.Name = "btnShowMessage";
            this.btnShowMessage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnShowMessage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowMessage_ItemClick);
            // 
            // LannozaRibbonControl
            // 
            this.LannozaRibbonControl.ApplicationButtonImageOptions.Image = global::Lannoza.Properties.Resources.logo_png_500_v2;
            this.LannozaRibbonControl.ExpandCollapseItem.Id = 0;
            this.LannozaRibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.LannozaRibbonControl.ExpandCollapseItem,
            this.LannozaRibbonControl.SearchEditItem,
            this.btnConfiguration,
            this.btnUsers,
            this.btnSegments,
            this.btnSegmentStatus,
            this.btnMajorVersions,
            this.ribbonGalleryBarItem1,
            this.barConnection,
            this.btnShowMessage,
            this.btnLogs,
            this.btnModels,
            this.btnRiskFactor,
            this.btnCheck,
            this.btnUserActivities,
            this.btnAvailableTemplates,
            this.btnGenerateTemplate,
            this.btnAbout});
            this.LannozaRibbonControl.Location = new System.Drawing.Point(0, 0);
            this.LannozaRibbonControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LannozaRibbonControl.MaxItemId = 28;
            this.LannozaRibbonControl.Name = "LannozaRibbonControl";
            this.LannozaRibbonControl.OptionsMenuMinWidth = 385;
            this.LannozaRibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2});
            this.LannozaRibbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemImageEdit1,
            this.repositoryItemPictureEdit4});
            this.LannozaRibbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.LannozaRibbonControl.ShowToolbarCustomizeItem = false;
            this.LannozaRibbonControl.Size = new System.Drawing.Size(968, 193);
            this.LannozaRibbonControl.StatusBar = this.ribbonStatusBar1;
            this.LannozaRibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // btnConfiguration
            // 
            this.btnConfiguration.Caption = "Configuration";
            this.btnConfiguration.Id = 1;
            this.btnConfiguration.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnConfiguration.ImageOptions.Image")));
            this.btnConfiguration.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnConfiguration.ImageOptions.LargeImage")));
            this.btnConfiguration.Name = "btnConfiguration";
            this.btnConfiguration.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnConfiguration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnConfiguration_ItemClick);
            // 
            // btnUsers
            // 
            this.btnUsers.Caption = "Users";
            this.btnUsers.Id = 2;
            this.btnUsers.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnUsers.ImageOptions.Image")));
            this.btnUsers.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnUsers.ImageOptions.LargeImage")));
            this.btnUsers.Name = "btnUsers";
            this.btnUsers.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnUsers.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUsers_ItemClick);
            // 
            // btnSegments
            // 
            this.btnSegments.Caption = "Segments";
            this.btnSegments.Id = 3;
            this.btnSegments.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSegments.ImageOptions.Image")));
            this.btnSegments.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSegments.ImageOptions.LargeImage")));
            this.btnSegments.Name = "btnSegments";
            this.btnSegments.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnSegments.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSegments_ItemClick);
            // 
            // btnSegmentStatus
            // 
            this.btnSegmentStatus.Caption = "Segment Status";
            this.btnSegmentStatus.Id = 4;
            this.btnSegmentStatus.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnSegmentStatus.ImageOptions.Image")));
            this.btnSegmentStatus.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnSegmentStatus.ImageOptions.LargeImage")));
            this.btnSegmentStatus.Name = "btnSegmentStatus";
            this.btnSegmentStatus.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnSegmentStatus.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSegmentStatus_ItemClick);
            // 
            // btnMajorVersions
            // 
            this.btnMajorVersions.Caption = "Major Versions";
            this.btnMajorVersions.Id = 5;
            this.btnMajorVersions.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnMajorVersions.ImageOptions.Image")));
            this.btnMajorVersions.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnMajorVersions.ImageOptions.LargeImage")));
            this.btnMajorVersions.Name = "btnMajorVersions";
            this.btnMajorVersions.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnMajorVersions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnMajorVersions_ItemClick);
            // 
            // ribbonGalleryBarItem1
            // 
            this.ribbonGalleryBarItem1.Caption = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.Id = 6;
            this.ribbonGalleryBarItem1.Name = "ribbonGalleryBarItem1";
            // 
            // btnLogs
            // 
            this.btnLogs.Caption = "Logs";
            this.btnLogs.Id = 14;
            this.btnLogs.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLogs.ImageOptions.Image")));
            this.btnLogs.Name = "btnLogs";
            this.btnLogs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnLogs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnLogs_ItemClick);
            // 
            // btnModels
            // 
            this.btnModels.Caption = "Models and Groups";
            this.btnModels.Id = 15;
            this.btnModels.ImageOptions.LargeImage = global::Lannoza.Properties.Resources.graph_claw1;
            this.btnModels.Name = "btnModels";
            this.btnModels.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnModels_ItemClick);
            // 
            // btnRiskFactor
            // 
            this.btnRiskFactor.Caption = "Data";
            this.btnRiskFactor.Id = 16;
            this.btnRiskFactor.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnRiskFactor.ImageOptions.LargeImage")));
            this.btnRiskFactor.Name = "btnRiskFactor";
            this.btnRiskFactor.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnRiskFactor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRiskFactor_ItemClick);
            // 
            // btnCheck
            // 
            this.btnCheck.Caption = "Check";
            this.btnCheck.Id = 17;
            this.btnCheck.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnCheck.ImageOptions.LargeImage")));
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnCheck.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCheck_ItemClick);
            // 
            // btnUserActivities
            // 
            this.btnUserActivities.Caption = "User Activities";
            this.btnUserActivities.Id = 20;
            this.btnUserActivities.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("btnUserActivities.ImageOptions.LargeImage")));
            this.btnUserActivities.Name = "btnUserActivities";
            this.btnUserActivities.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnUserActivities.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUserActivities_ItemClick);
            // 
            // btnAvailableTemplates
            // 
            this.btnAvailableTemplates.Caption = "Template Editor";
            this.btnAvailableTemplates.Enabled = false;
            this.btnAvailableTemplates.Id = 22;
            this.btnAvailableTemplates.ImageOptions.Image = global::Lannoza.Properties.Resources.building_block;
            this.btnAvailableTemplates.Name = "btnAvailableTemplates";
            this.btnAvailableTemplates.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnAvailableTemplates.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAvailableTemplates_ItemClick);
            // 
            // btnGenerateTemplate
            // 
            this.btnGenerateTemplate.Caption = "Template Creator";
            this.btnGenerateTemplate.Enabled = false;
            this.btnGenerateTemplate.Id = 23;
            this.btnGenerateTemplate.ImageOptions.Image = global::Lannoza.Properties.Resources.data_table;
            this.btnGenerateTemplate.Name = "btnGenerateTemplate";
            this.btnGenerateTemplate.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnGenerateTemplate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGenerateTemplate_ItemClick);
            // 
            // btnAbout
            // 
            this.btnAbout.Caption = "About";
            this.btnAbout.Id = 27;
            this.btnAbout.ImageOptions.LargeImage = global::Lannoza.Properties.Resources.logo_png_32p;
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAbout_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Admin Console";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnConfiguration);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnUsers);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnUserActivities);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnLogs);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnCheck);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Admin Actions";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.btnModels);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnMajorVersions);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSegments);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSegmentStatus);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnRiskFactor);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Process Control";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.btnAbout);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "About";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup2});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Template Generator";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnAvailableTemplates);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnGenerateTemplate);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Template Management";
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            // 
            // repositoryItemPictureEdit3
            // 
            this.repositoryItemPictureEdit3.Name = "repositoryItemPictureEdit3";
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            this.repositoryItemImageEdit1.PictureAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.repositoryItemImageEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "Connected";
            this.barEditItem1.Edit = this.repositoryItemPictureEdit4;
            this.barEditItem1.EditWidth = 1;
            this.barEditItem1.Id = 12;
            this.barEditItem1.ImageOptions.Image = global::Lannoza.Properties.Resources.Db_ERROR;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Show Error Message";
            this.barButtonItem2.Id = 13;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(968, 759);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.LannozaRibbonControl);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("frmMain.IconOptions.Icon")));
            this.IsMdiContainer = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmMain";
            this.Ribbon = this.LannozaRibbonControl;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Xadd Admin";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LannozaRibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Ribbon.RibbonControl LannozaRibbonControl;
        private DevExpress.XtraBars.BarButtonItem btnConfiguration;
        private DevExpress.XtraBars.BarButtonItem btnUsers;
        private DevExpress.XtraBars.BarButtonItem btnSegments;
        private DevExpress.XtraBars.BarButtonItem btnSegmentStatus;
        private DevExpress.XtraBars.BarButtonItem btnMajorVersions;
        private DevExpress.XtraBars.RibbonGalleryBarItem ribbonGalleryBarItem1;
        private DevExpress.XtraBars.BarEditItem barConnection;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraBars.BarButtonItem btnShowMessage;
        private DevExpress.XtraBars.BarButtonItem btnLogs;
        private DevExpress.XtraBars.BarButtonItem btnModels;
        private DevExpress.XtraBars.BarButtonItem btnRiskFactor;
        private DevExpress.XtraBars.BarButtonItem btnCheck;
        private DevExpress.XtraBars.BarButtonItem btnUserActivities;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem btnAvailableTemplates;
        private DevExpress.XtraBars.BarButtonItem btnGenerateTemplate;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem btnAbout;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
    }
}
