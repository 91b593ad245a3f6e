using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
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
        /// the same way from the LogFile folder, so it is the same file on every platform. Each entry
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
                    // An event text with line breaks spans several lines of the file: a line that
                    // does not begin with "dd.MM.yyyy HH:mm:ss - " is the rest of the entry before it,
                    // joined with a space so that the grid's one-line cell shows all of it.
                    List<string> entries = new List<string>();
                    foreach (string line in File.ReadAllLines(logFileName))
                    {
                        if (entries.Count > 0 && !Regex.IsMatch(line, @"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d - "))
                        {
                            entries[entries.Count - 1] += " " + line;
                        }
                        else
                        {
                            entries.Add(line);
                        }
                    }
                    foreach (string entry in entries)
                    {
                        int first = entry.IndexOf(" - ");
                        int last = entry.LastIndexOf(" - ");
                        // An entry without both separators is shown whole as an event.
                        if (first < 0 || first == last)
                        {
                            dt.Rows.Add("", entry, "");
                        }
                        else
                        {
                            dt.Rows.Add(entry.Substring(0, first), entry.Substring(first + 3, last - first - 3), entry.Substring(last + 3));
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
