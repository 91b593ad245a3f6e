/*
 * Drives the main window and configuration form against settings and a test database prepared by
 * TestDatabase, reading the forms' private controls by reflection. The tests cover startup with no
 * settings, a working local connection, an unreachable server, a login missing from the Users
 * table, and saving the configuration form to Registry.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Xunit;

namespace Lannoza.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// GetField gives null for a name that is not a private instance field, so a misspelt
        /// control name fails with NullReferenceException rather than an assertion.
        /// </summary>
        static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static frmMain Start()
        {
            // The connection string is static on DBConnection, so it is blanked before each window
            // to keep one test's connection from carrying into the next.
            DBConnection.ConnectionString = "";
            frmMain main = new frmMain();
            main.Show();
            Dialogs.Settle();
            return main;
        }

        [Fact]
        public void WithNoDatabaseSetting_ConfigurationOpensAndDatabaseButtonsAreDisabled()
        {
            TestDatabase.ClearSettings();
            frmMain main = Start();

            Assert.Equal(new[] { "Configuration" }, main.MdiChildren.Select(f => f.Text));
            // The button name doubles as the assertion message, so a failure says which one was
            // enabled.
            foreach (string button in new[] { "btnUsers", "btnSegments", "btnSegmentStatus", "btnMajorVersions", "btnLogs", "btnCheck", "btnModels", "btnRiskFactor", "btnUserActivities", "btnAvailableTemplates", "btnGenerateTemplate" })
            {
                Assert.False(Field<BarButtonItem>(main, button).Enabled, button);
            }
            Assert.True(Field<BarButtonItem>(main, "btnConfiguration").Enabled);
            Assert.True(Field<BarButtonItem>(main, "btnAbout").Enabled);
            main.Close();
        }

        [Fact]
        public void ConnectedStart_ReadsTheAdministratorAndOpensTheSharedConnection()
        {
            TestDatabase.Install();
            // This is reset first, so the 1 asserted below can only come from startup reading the
            // administrator flag.
            DBConnection.IsAdministrator = 0;
            frmMain main = Start();

            Assert.StartsWith("Connected " + DBConnection.UserId + " - ", Field<BarEditItem>(main, "barConnection").Caption);
            Assert.Equal(1, DBConnection.IsAdministrator);
            // SqlCommand is looked up from DBConnection's own assembly and called dynamically;
            // select 1 returning 1 shows the shared connection is open.
            dynamic command = System.Activator.CreateInstance(typeof(DBConnection).Assembly.GetType("System.Data.SqlClient.SqlCommand"), "select 1", DBConnection.sqlConnection);
            Assert.Equal(1, (int)command.ExecuteScalar());
            Assert.Equal(BarItemVisibility.Never, Field<BarButtonItem>(main, "btnShowMessage").Visibility);
            Assert.True(Field<BarButtonItem>(main, "btnUsers").Enabled);
            Assert.Empty(main.MdiChildren);
            main.Close();
        }

        [Fact]
        public void LoginThatIsNotInTheUsersTable_GetsUserIdMinusOne()
        {
            TestDatabase.Install("someone.else");
            string message;

            // Connect still succeeds for an unknown login; only the user id and administrator flag
            // show that the login is unknown.
            Assert.True(DBConnection.Connect("", "", "", "", out message));
            Assert.Equal(-1, DBConnection.UserId);
            Assert.Equal(0, DBConnection.IsAdministrator);
        }

        [Fact]
        public void ServerThatIsNotThisMachine_ShowsNotConnectedAndOpensConfiguration()
        {
            TestDatabase.ClearSettings();
            // A server name that is not this machine makes connecting fail at startup.
            Registry.WriteKey("Database", "sqlserver.example.invalid");
            Registry.WriteKey("DB", "Lannoza");
            Registry.WriteKey("AD", "Yes");
            frmMain main = Start();

            Assert.StartsWith("Not Connected", Field<BarEditItem>(main, "barConnection").Caption);
            Assert.Equal(BarItemVisibility.Always, Field<BarButtonItem>(main, "btnShowMessage").Visibility);
            Assert.NotEmpty(main._xAddMessage);
            Assert.Equal(new[] { "Configuration" }, main.MdiChildren.Select(f => f.Text));
            main.Close();
        }

        [Fact]
        public void ConfigurationSave_WritesWhatWasEntered()
        {
            TestDatabase.ClearSettings();
            frmConfiguration configuration = new frmConfiguration();
            configuration.Show();
            // The two arrays are parallel: entered[i] is typed into boxes[i], and the registry
            // keys checked below follow the same order.
            string[] entered = { "localhost", "Lannoza", "sa", "secret", "some key", "/tmp/logs" };
            string[] boxes = { "tbServer", "tbDB", "tbDBUserName", "tbDBPassword", "tbLicenseKey", "tbLogFile" };
            for (int i = 0; i < boxes.Length; i++)
            {
                configuration.Controls.Find(boxes[i], true)[0].Text = entered[i];
            }
            ((CheckBox)configuration.Controls.Find("ckbUseLogFile", true)[0]).Checked = true;

            var messages = Dialogs.Answer(() => ((Button)configuration.Controls.Find("btnSave", true)[0]).PerformClick());

            Assert.Equal(entered, new[] { "Database", "DB", "DBUserName", "DBPassword", "LicenseKey", "LogFile" }.Select(Registry.ReadKey));
            // Nothing in the test sets AD, and it is saved as No.
            Assert.Equal("No", Registry.ReadKey("AD"));
            Assert.Equal("Yes", Registry.ReadKey("UseLogFile"));
            // Save shows exactly one message.
            Assert.Contains("next time", Assert.Single(messages));
            configuration.Close();
        }
    }
}
