/*
 * Shows the connection and logging settings stored through Registry, lets the user test a
 * connection with the values as typed, and writes them back on save. Load and save use the same
 * key names. The two check boxes are stored as the strings "Yes" and "No". A saved LogFile value
 * is also read by frmLogs to find the daily log files.
 */
using System;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmConfiguration : Form
    {
        public frmConfiguration()
        {
            InitializeComponent();
        }

        private void frmConfiguration_Load(object sender, EventArgs e)
        {
            // The "Database" key fills the server box and the "DB" key fills the database box. The
            // key names must match those written in btnSave_Click.
            tbServer.Text = Registry.ReadKey("Database");
            tbDB.Text = Registry.ReadKey("DB");
            // The box is ticked only for exactly "Yes". Any other value, such as an empty string
            // or "yes", leaves it unticked.
            ckbAD.Checked = Registry.ReadKey("AD") == "Yes";
            tbDBUserName.Text = Registry.ReadKey("DBUserName");
            tbDBPassword.Text = Registry.ReadKey("DBPassword");
            tbLicenseKey.Text = Registry.ReadKey("LicenseKey");
            tbLogFile.Text = Registry.ReadKey("LogFile");
            ckbUseLogFile.Checked = Registry.ReadKey("UseLogFile") == "Yes";
        }

        /// <summary>
        /// Tries the connection with the values as entered, before they are saved.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            string errorMessage;

            Cursor.Current = Cursors.WaitCursor;
            // The AD flag is passed in the same "Yes"/"No" form that is saved. The result comes
            // back as a bool, with the reason in errorMessage.
            bool connected = DBConnection.TestConnect(tbServer.Text, tbDB.Text, tbDBUserName.Text, tbDBPassword.Text, ckbAD.Checked ? "Yes" : "No", out errorMessage);
            Cursor.Current = Cursors.Default;

            if (connected)
            {
                MessageBox.Show("Connection successful", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // An empty errorMessage on a failed test is shown as the login-not-found text
                // instead of a blank reason.
                MessageBox.Show("Connection failed. " + (errorMessage == "" ? "Your login was not found in the database." : errorMessage), "Test", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the settings. The main window reads them only when it starts.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Registry.WriteKey("Database", tbServer.Text);
            Registry.WriteKey("DB", tbDB.Text);
            Registry.WriteKey("AD", ckbAD.Checked ? "Yes" : "No");
            Registry.WriteKey("DBUserName", tbDBUserName.Text);
            Registry.WriteKey("DBPassword", tbDBPassword.Text);
            Registry.WriteKey("LicenseKey", tbLicenseKey.Text);
            // frmLogs adds a backslash to this folder when it lacks one, then appends the per-day
            // file name.
            Registry.WriteKey("LogFile", tbLogFile.Text);
            Registry.WriteKey("UseLogFile", ckbUseLogFile.Checked ? "Yes" : "No");

            MessageBox.Show("Settings saved. They apply the next time Lannoza starts.", "Configuration", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
