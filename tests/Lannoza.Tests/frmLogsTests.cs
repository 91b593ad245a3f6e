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
        public void ShowsTheDaysLinesSplitIntoTimeEventAndType_AndSaysWhenADayHasNoFile()
        {
            TestDatabase.ClearSettings();
            Registry.WriteKey("LogFile", TestDatabase.TempFolder("logs-" + Guid.NewGuid().ToString("N")));
            Registry.WriteKey("UseLogFile", "Yes");
            EventLogs.WriteEvent("User : Could not read - the table -> gone", "Error");
            EventLogs.WriteEvent("Connected", "Information");

            var f = new frmLogs();
            f.Show();
            var view = (GridView)((GridControl)f.Controls.Find("gridControl1", true)[0]).MainView;
            Assert.Equal(2, view.RowCount);
            Assert.Equal(DateTime.Now.ToString("dd.MM.yyyy"), view.GetRowCellValue(0, "Time").ToString().Substring(0, 10));
            Assert.Equal("User : Could not read - the table -> gone", view.GetRowCellValue(0, "Event"));
            Assert.Equal("Error", view.GetRowCellValue(0, "Type"));
            Assert.Equal("Connected", view.GetRowCellValue(1, "Event"));
            Assert.Equal("Information", view.GetRowCellValue(1, "Type"));

            ((DateTimePicker)f.Controls.Find("pickerDay", true)[0]).Value = DateTime.Now.AddDays(-1);
            ((SimpleButton)f.Controls.Find("btnShow", true)[0]).PerformClick();
            Assert.Equal(0, view.RowCount);
            Assert.Equal("No log file for " + DateTime.Now.AddDays(-1).ToString("dd.MM.yyyy"), f.Controls.Find("lblMessage", true)[0].Text);
            f.Close();
        }
    }
}
