/*
 * Main ribbon window of the admin tool, acting as a tabbed MDI host for all other screens. On load
 * it reads the database connection string from the registry and tries to connect. It then sets the
 * status-bar connection item and enables or disables ribbon buttons based on the connection
 * result, the administrator flag and a license check. When anything fails it opens the
 * Configuration child instead. Every ribbon handler calls IsChildOpen with a window title, so an
 * already open child is brought forward rather than duplicated.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;
using System;
using System.Configuration;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// Text shown by the Show Error Message button: cleared on a successful connection and set
        /// to the connection failure text otherwise, which is also the only case where that button
        /// is made visible.
        /// </summary>
        public string _xAddMessage;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            xtraTabbedMdiManager1.MdiParent = this;

            string connStatus;

            // A registry read failure is only logged, so ConnectionString keeps whatever value it
            // already had and the blank check below decides which branch runs.
            try
            {
                DBConnection.ConnectionString = Registry.ReadKey("Database");
            }
            catch (Exception errorMessage)
            {
                EventLogs.WriteEvent("Could not read Database from Registry -> " + errorMessage.Message, "Error");
            }

            // With no connection string, every data button is disabled (only Configuration and
            // About stay usable) and the Configuration child is opened so a database can be
            // entered.
            if (string.IsNullOrWhiteSpace(DBConnection.ConnectionString))
            {
                btnAvailableTemplates.Enabled = false;
                btnGenerateTemplate.Enabled = false;
                btnUsers.Enabled = false;
                btnUserActivities.Enabled = false;
                btnLogs.Enabled = false;
                btnCheck.Enabled = false;
                btnModels.Enabled = false;
                btnMajorVersions.Enabled = false;
                btnSegments.Enabled = false;
                btnSegmentStatus.Enabled = false;
                btnRiskFactor.Enabled = false;

                // IsChildOpen activates an existing Configuration tab, so repeated loads never
                // stack a second copy.
                if (IsChildOpen("Configuration") == false)
                {
                    var frm_Config = new frmConfiguration();
                    frm_Config.MdiParent = this;
                    frm_Config.Show();
                }
            }
            else
            {
                // Connect receives four empty strings and reports its failure text through
                // connStatus, which is read only in the failure branch below.
                if (DBConnection.Connect("", "", "", "", out connStatus))
                {
                    barConnection.Glyph = Properties.Resources.Db_OK;

                    // Strips the domain part of the Windows account: for "DOMAIN\name" IndexOf
                    // gives 6 and Substring(7) leaves "name"; with no backslash IndexOf gives -1
                    // and Substring(0) keeps the whole name.
                    string user = WindowsIdentity.GetCurrent().Name;
                    user = user.Substring(user.IndexOf("\\") + 1);

                    barConnection.Caption = "Connected " + DBConnection.UserId.ToString() + " - " + user;
                    btnShowMessage.Visibility = BarItemVisibility.Never;
                    _xAddMessage = "";

                    EventLogs.WriteEvent("Successfull connection", "Information");

                    // An IsAdministrator value of 0 ends the session; Application.Exit does not
                    // return from this method, so the license check below still runs before the
                    // window closes.
                    if (DBConnection.IsAdministrator == 0)
                    {
                        MessageBox.Show("You are not authorized to use this application, unless you are a Xadd System Administrator. Lannoza will now close. Please contact your system administrator for assistance.", "Not Authorized", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                    }

                    // Always check the models and disable the check, models and available templates if need be.

                    try
                    {
                        // The database value is read from the registry again here; any exception
                        // from either registry read or from CheckLicenseKey lands in the catch,
                        // which disables buttons just like a failed connection.
                        bool valid = DBConnection.CheckLicenseKey(Registry.ReadKey("LicenseKey"), Registry.ReadKey("Database"));

                        // All three buttons start disabled; a valid key only re-enables Models and
                        // Groups, while both template buttons stay disabled in every branch.
                        btnModels.Enabled = false;
                        btnAvailableTemplates.Enabled = false;
                        btnGenerateTemplate.Enabled = false;

                        if (valid == true)
                        {
                            btnModels.Enabled = true;
                            btnAvailableTemplates.Enabled = false;
                            btnGenerateTemplate.Enabled = false;
                        }
                        else
                        {
                            btnModels.Enabled = false;
                            btnAvailableTemplates.Enabled = false;
                            btnGenerateTemplate.Enabled = false;
                        }
                    }
                    catch (Exception errorMessage)
                    {
                        // Logged at Information level even though the outcome disables every data
                        // button and opens Configuration.
                        EventLogs.WriteEvent("Could not read LicenseKey from Registry, standard set as default -> " + errorMessage.Message, "Information");

                        btnAvailableTemplates.Enabled = false;
                        btnGenerateTemplate.Enabled = false;
                        btnUsers.Enabled = false;
                        btnUserActivities.Enabled = false;
                        btnLogs.Enabled = false;
                        btnCheck.Enabled = false;
                        btnModels.Enabled = false;
                        btnMajorVersions.Enabled = false;
                        btnSegments.Enabled = false;
                        btnSegmentStatus.Enabled = false;
                        btnRiskFactor.Enabled = false;

                        if (IsChildOpen("Configuration") == false)
                        {
                            var frm_Config = new frmConfiguration();
                            frm_Config.MdiParent = this;
                            frm_Config.Show();
                            
                        }
                    }
                }
                else
                {
                    // Failure path: error glyph, "Not Connected" caption, the error button made
                    // visible, and connStatus kept in _xAddMessage so that button can display it.
                    barConnection.Glyph = Properties.Resources.Db_ERROR;

                    string user = WindowsIdentity.GetCurrent().Name;
                    user = user.Substring(user.IndexOf("\\") + 1);

                    barConnection.Caption = "Not Connected " + DBConnection.UserId.ToString() + " - " + user;
                    btnShowMessage.Visibility = BarItemVisibility.Always;
                    _xAddMessage = connStatus;

                    EventLogs.WriteEvent("Unsuccessfull connection -> " + connStatus, "Error");

                    btnAvailableTemplates.Enabled = false;
                    btnGenerateTemplate.Enabled = false;
                    btnUsers.Enabled = false;
                    btnUserActivities.Enabled = false;
                    btnLogs.Enabled = false;
                    btnCheck.Enabled = false;
                    btnModels.Enabled = false;
                    btnMajorVersions.Enabled = false;
                    btnSegments.Enabled = false;
                    btnSegmentStatus.Enabled = false;
                    btnRiskFactor.Enabled = false;

                    if (IsChildOpen("Configuration") == false)
                    {
                        var frm_Config = new frmConfiguration();
                        frm_Config.MdiParent = this;
                        frm_Config.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Scans MdiChildren in order and compares each child's Text with ChildName using exact,
        /// case-sensitive string equality; the first match is activated and true is returned,
        /// otherwise false. Callers must pass exactly the title the child form shows, or a
        /// duplicate window opens on each click.
        /// </summary>
        bool IsChildOpen(string ChildName)
        {
            int count = 0;

            bool open = false;

            for (count = 0; count < this.MdiChildren.Count(); count++)
            {
                if (this.MdiChildren[count].Text == ChildName)
                {
                    open = true;

                    this.MdiChildren[count].Activate();
                    break;
                }
            }

            return open;
        }

        /// <summary>
        /// Each ribbon handler below follows one pattern: look the child up by title and, if none
        /// is found, create it, parent it to this form so the tabbed MDI manager shows it as a tab,
        /// then Show it.
        /// </summary>
        private void btnConfiguration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Configuration") == false)
            {
                var frm_Config = new frmConfiguration();
                frm_Config.MdiParent = this;
                frm_Config.Show();
            }
        }
        private void btnUsers_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Users") == false)
            {
                var childForm = new frmUsers();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        private void btnSegments_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Segments") == false)
            {
                var childForm = new frmSegments();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        private void btnSegmentStatus_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Segment Status") == false)
            {
                var childForm = new frmSegmentStatus();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        private void btnMajorVersions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Major Versions") == false)
            {
                var childForm = new frmMajorVersions();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// Shows whatever failure text the load step stored; it is empty after a successful
        /// connection.
        /// </summary>
        private void btnShowMessage_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            MessageBox.Show(_xAddMessage, "Error Message");
        }
        private void btnLogs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Logs") == false)
            {
                var childForm = new frmLogs();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        private void btnModels_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Models and Groups") == false)
            {
                var childForm = new frmModelsGroups();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// The lookup title here is "Copy Data", not the button caption "Data", so reuse depends on
        /// frmRiskFactor showing that exact text.
        /// </summary>
        private void btnRiskFactor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Copy Data") == false)
            {
                var childForm = new frmRiskFactor();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// A new Check child is shown first and then Check runs on it; when one is already open,
        /// IsChildOpen has activated it and the loop runs Check on every child titled "Check".
        /// </summary>
        private void btnCheck_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Check") == false)
            {
                var childForm = new frmCheck();
                childForm.MdiParent = this;
                childForm.Show();
                childForm.Check();
            }
            else
            {
                for (int count = 0; count < this.MdiChildren.Count(); count++)
                {
                    if (this.MdiChildren[count].Text == "Check")
                    {
                        (this.MdiChildren[count] as frmCheck).Check();
                    }
                }
            }
        }
        private void barConnection_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

        }
        private void btnUserActivities_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("User Activities") == false)
            {
                var childForm = new frmUserActivities();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// Reuse works only if frmAvailableTemplates shows the title "Template Editor"; the button
        /// is disabled on every load path above.
        /// </summary>
        private void btnAvailableTemplates_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Template Editor") == false)
            {
                var childForm = new frmAvailableTemplates();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// The lookup title is "Generate New Template", not the button caption "Template Creator",
        /// so reuse depends on the child using that exact text.
        /// </summary>
        private void btnGenerateTemplate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (IsChildOpen("Generate New Template") == false)
            {
                var childForm = new frmGenerateTemplate();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
        /// <summary>
        /// About needs no database, so this button stays enabled on every load path.
        /// </summary>
        private void btnAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (IsChildOpen("About") == false)
            {
                var childForm = new frmAbout();
                childForm.MdiParent = this;
                childForm.Show();
            }
        }
    }
}
