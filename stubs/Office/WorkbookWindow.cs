// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written for this project on
// ClosedXML: the window of a visible workbook. It shows the cell values of the workbook's active
// sheet in a grid with column letters and row numbers (at least A-Z and rows 1-100); clicking a
// cell raises the workbook's SheetSelectionChange with that cell, and closing the window raises
// BeforeClose. Formatting, editing and the other sheets are not shown.
using System;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal class WorkbookWindow : Form
    {
        internal WorkbookWindow(Workbook workbook, IXLWorksheet sheet, string name)
        {
            Text = name + " - " + sheet.Name;
            Width = 900;
            Height = 600;
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            grid.RowHeadersWidth = 60;

            IXLCell lastCell = sheet.LastCellUsed();
            int rows = Math.Max(100, lastCell == null ? 0 : lastCell.Address.RowNumber);
            int columns = Math.Max(26, lastCell == null ? 0 : lastCell.Address.ColumnNumber);
            for (int column = 1; column <= columns; column++)
            {
                string letter = XLHelper.GetColumnLetterFromNumber(column);
                grid.Columns.Add(letter, letter);
                grid.Columns[column - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                grid.Columns[column - 1].Width = 64;
            }
            grid.Rows.Add(rows);
            for (int row = 1; row <= rows; row++)
            {
                grid.Rows[row - 1].HeaderCell.Value = row.ToString();
            }
            foreach (IXLCell cell in sheet.CellsUsed())
            {
                grid[cell.Address.ColumnNumber - 1, cell.Address.RowNumber - 1].Value = cell.GetFormattedString();
            }

            grid.CellClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    workbook.OnSheetSelectionChange(sheet, new Range(sheet, e.RowIndex + 1, e.ColumnIndex + 1, e.RowIndex + 1, e.ColumnIndex + 1));
                }
            };
            FormClosing += (sender, e) => e.Cancel = workbook.OnBeforeClose();
            Controls.Add(grid);
        }
    }
}
