/*
 * Points the log settings at a new, empty folder, writes three events through EventLogs, and
 * checks that frmLogs shows today's file as one grid row per event, split into time, event and
 * type. It then picks yesterday, where no file can exist, and expects an empty grid and a message
 * that names that day.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Lannoza.Tests
{
    public class frmLogsTests
    {
        [Fact]
        public void ShowsTheDaysEntriesSplitIntoTimeEventAndType_AndSaysWhenADayHasNoFile()
        {
            TestDatabase.ClearSettings();
            // A fresh folder for each run means today's file holds only the three events written
            // below, in that order.
            Registry.WriteKey("LogFile", TestDatabase.TempFolder("logs-" + Guid.NewGuid().ToString("N")));
            Registry.WriteKey("UseLogFile", "Yes");
            EventLogs.WriteEvent("User : Could not read - the table -> gone", "Error");
            EventLogs.WriteEvent("Error in testing connection : Cannot open database." + Environment.NewLine + "Login failed for user 'root'.", "Error");
            EventLogs.WriteEvent("Connected", "Information");

            var f = new frmLogs();
            f.Show();
            var view = (GridView)((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView;
            Assert.Equal(3, view.RowCount);
            // The first ten characters of Time are the day in dd.MM.yyyy form.
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), view.GetRowCellValue(0, "Time").ToString().Substring(0, 10));
            Assert.Equal("User : Could not read - the table -> gone", view.GetRowCellValue(0, "Event"));
            Assert.Equal("Error", view.GetRowCellValue(0, "Type"));
            // An event text with a line break spans two lines of the file and is still one entry.
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), view.GetRowCellValue(1, "Time").ToString().Substring(0, 10));
            // The line break in the written text comes back as a single space.
            Assert.Equal("Error in testing connection : Cannot open database. Login failed for user 'root'.", view.GetRowCellValue(1, "Event"));
            Assert.Equal("Error", view.GetRowCellValue(1, "Type"));
            Assert.Equal("Connected", view.GetRowCellValue(2, "Event"));
            Assert.Equal("Information", view.GetRowCellValue(2, "Type"));

            ((DateTimePicker)f.Controls.Find("pickerDay", true)[0]).Value = DateTime.Now.AddDays(-1);
            ((SimpleButton)f.Controls.Find("btnShow", true)[0]).PerformClick();
            // The folder was created by this test, so it has no file for yesterday and the grid is
            // emptied.
            Assert.Equal(0, view.RowCount);
            Assert.Equal("No log file for " + DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy"), f.Controls.Find("lblMessage", true)[0].Text);
            f.Close();
        }
    }
}
