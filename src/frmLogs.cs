using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmLogs : Form
    {
        public frmLogs()
        {
            InitializeComponent();
        }

        private void frmLogs_Load(object sender, EventArgs e)
        {
            RefreshLog();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            RefreshLog();
        }

        /// <summary>
        /// Shows the log file of the picked day as EventLogs.WriteEvent wrote it: the name is built
        /// the same way from the LogFile folder, so it is the same file on every platform. Each line
        /// "dd.MM.yyyy HH:mm:ss - event - type" is split at its first and its last " - ", because
        /// the event text may contain " - " itself. A day without a file gives an empty grid.
        /// </summary>
        private void RefreshLog()
        {
            Cursor.Current = Cursors.WaitCursor;
            DataTable dt = new DataTable("newTable");
            dt.Columns.Add("Time", typeof(string));
            dt.Columns.Add("Event", typeof(string));
            dt.Columns.Add("Type", typeof(string));

            try
            {
                string logFileName;
                if (Registry.ReadKey("LogFile").EndsWith("\\"))
                {
                    logFileName = Registry.ReadKey("LogFile") + "Lannoza_Log_" + pickerDay.Value.ToString("yyyyMMdd") + ".txt";
                }
                else
                {
                    logFileName = Registry.ReadKey("LogFile") + "\\Lannoza_Log_" + pickerDay.Value.ToString("yyyyMMdd") + ".txt";
                }

                if (File.Exists(logFileName))
                {
                    lblMessage.Text = "";
                    foreach (string line in File.ReadAllLines(logFileName))
                    {
                        int first = line.IndexOf(" - ");
                        int last = line.LastIndexOf(" - ");
                        // A line without both separators (the rest of a multi-line message) is
                        // shown whole as an event.
                        if (first < 0 || first == last)
                        {
                            dt.Rows.Add("", line, "");
                        }
                        else
                        {
                            dt.Rows.Add(line.Substring(0, first), line.Substring(first + 3, last - first - 3), line.Substring(last + 3));
                        }
                    }
                }
                else
                {
                    lblMessage.Text = "No log file for " + pickerDay.Value.ToString("dd.MM.yyyy");
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "";
                MessageBox.Show("Could not read the log file -> " + ex.Message);
            }

            gridControl1.DataSource = dt;
            gridControl1.RefreshDataSource();
            Cursor.Current = Cursors.Default;
        }
    }
}
