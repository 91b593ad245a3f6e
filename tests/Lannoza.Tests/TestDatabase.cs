using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lannoza.Tests
{
    /// <summary>
    /// Gives the tests their own catalogs: the SQL Server stand-in's catalog folder is moved under a
    /// temporary folder. Their settings are kept apart by the HOME that test.runsettings gives.
    /// </summary>
    static class TestDatabase
    {
        static readonly string Root = Path.Combine(Path.GetTempPath(), "lannoza-tests-" + Guid.NewGuid().ToString("N"));
        static int catalogs;

        static TestDatabase()
        {
            Environment.SetEnvironmentVariable("LANNOZA_SQL_DATA", Path.Combine(Root, "sqldata"));
            Directory.CreateDirectory(Path.Combine(Root, "sqldata"));
            // Mono's WindowsFormsSynchronizationContext sends every BackgroundWorker completion to the
            // thread that first used it. In the program that is the UI thread, so here it is the tests'
            // thread, and not the thread of a selector window that the first test to show one opens.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        }

        /// <summary>The login that the program looks up, as frmMain and DBConnection cut it.</summary>
        public static string Login
        {
            get
            {
                string name = WindowsIdentity.GetCurrent().Name;
                return name.Substring(name.IndexOf("\\") + 1);
            }
        }

        /// <summary>Removes every setting, as on a machine where the program never ran.</summary>
        public static void ClearSettings()
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Lannoza", false);
        }

        /// <summary>
        /// Installs db/Lannoza.sql into a new catalog with the given administrator login, and
        /// writes the settings that point the program at it.
        /// </summary>
        public static string Install(string adminLogin = null)
        {
            string catalog = "LannozaTest" + (++catalogs);
            int exitCode = SqlCmd.Program.Main(new[] { "-S", "localhost", "-d", catalog, "-i", Path.Combine(RepositoryRoot(), "db", "Lannoza.sql"), "-v", "AdminLogin=" + (adminLogin ?? Login) });
            Assert.Equal(0, exitCode);
            ClearSettings();
            Registry.WriteKey("Database", "localhost");
            Registry.WriteKey("DB", catalog);
            Registry.WriteKey("AD", "Yes");
            return catalog;
        }

        /// <summary>Installs a catalog and connects to it as the program's start does.</summary>
        public static void Connect()
        {
            Install();
            string message;
            Assert.True(DBConnection.Connect("", "", "", "", out message), message);
        }

        /// <summary>
        /// Connects to a new catalog and makes, through DataCollection, one model group with one
        /// model and, with withMajor, an open major holding the given segments. Gives the model's id.
        /// </summary>
        public static long ConnectWithModel(out long groupId, bool withMajor = false, params string[] segments)
        {
            Connect();
            string message;
            DataCollection.CreateModelGroup("Group", "", out message);
            groupId = DataCollection.GetModelGroups()[0].Id;
            DataCollection.CreateModel(groupId, "Model", "", out message);
            long modelId = DataCollection.GetModelsInGroup(groupId)[0].Id;
            if (withMajor)
            {
                DataCollection.CreateMajor(groupId, DBConnection.UserId, false, out message);
            }
            foreach (string segment in segments)
            {
                DataCollection.CreateSegment(groupId, modelId, DBConnection.UserId, segment, "", true, out message);
            }
            return modelId;
        }

        public static string RepositoryRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "db")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        public static string TempFolder(string name)
        {
            string dir = Path.Combine(Root, name);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    /// <summary>
    /// Reaches a window's controls as the user does.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        /// <summary>The selector window, which runs on a thread of its own as Excel would; that thread changes OpenForms while this one reads it.</summary>
        public static Form SelectorWindow()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().FirstOrDefault(w => w.GetType().Name == "WorkbookWindow");
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>Focuses a grid row and clicks it, as the user does before Modify or Delete.</summary>
        public static void ClickRow(GridControl grid, int row)
        {
            ((GridView)grid.MainView).FocusedRowHandle = row;
            var bounds = grid.GetRowDisplayRectangle(row, false);
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 5, bounds.Y + bounds.Height / 2, 0) });
        }
    }

    /// <summary>
    /// Runs an action that may show message boxes, answers each one, and gives back their texts.
    /// </summary>
    static class Dialogs
    {
        static readonly FieldInfo MessageText = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in new List<Form>(GetOpenForms()))
                    {
                        if (form.GetType().DeclaringType == typeof(MessageBox))
                        {
                            texts.Add(form.Text + ": " + MessageText.GetValue(form));
                            form.DialogResult = answer;
                            form.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }

        static IEnumerable<Form> GetOpenForms()
        {
            foreach (Form form in Application.OpenForms)
            {
                yield return form;
            }
        }

        /// <summary>Lets the windows handle what is waiting in the message queue.</summary>
        public static void Settle()
        {
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }
    }
}
