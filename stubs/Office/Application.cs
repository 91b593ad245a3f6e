// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written for this project on
// ClosedXML: the application, its workbooks, sheets, tables and window, with only the members
// that Lannoza uses. There is no Excel process: a workbook is a ClosedXML workbook in memory,
// SaveAs writes it as .xlsx, and a workbook made visible is a plain window showing the cells of
// its active sheet (WorkbookWindow.cs). ClosedXML has no setting for hiding the sheet tabs, so
// SaveAs sets that one in the saved file with DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ClosedXML.Excel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public delegate void WorkbookEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    public delegate void WorkbookEvents_BeforeCloseEventHandler(ref bool Cancel);

    public class Application
    {
        private readonly Workbooks workbooks;
        private bool visible;

        public Application()
        {
            workbooks = new Workbooks();
        }

        public Workbooks Workbooks
        {
            get { return workbooks; }
        }

        /// <summary>Range[Cell1, Cell2]: the rectangle spanned by two ranges of one sheet.</summary>
        public RangeIndexer Range
        {
            get { return new RangeIndexer(); }
        }

        public Window ActiveWindow
        {
            get { return new Window(workbooks.Active); }
        }

        public bool DisplayAlerts { get; set; }

        /// <summary>Setting it to true opens a window for each open workbook.</summary>
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (value)
                {
                    foreach (Workbook workbook in workbooks.All)
                    {
                        workbook.Show();
                    }
                }
            }
        }

        public void Quit()
        {
            workbooks.Close();
        }

        public class RangeIndexer
        {
            public Range this[object Cell1, object Cell2 = null]
            {
                get
                {
                    Range first = (Range)Cell1;
                    Range last = (Range)(Cell2 ?? Cell1);
                    return new Range(first.sheet, Math.Min(first.row1, last.row1), Math.Min(first.col1, last.col1), Math.Max(first.row2, last.row2), Math.Max(first.col2, last.col2));
                }
            }
        }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> All = new List<Workbook>();

        internal Workbook Active
        {
            get { return All.Last(); }
        }

        /// <summary>A new workbook with one sheet, "Sheet1", whatever Template is.</summary>
        public Workbook Add(object Template = null)
        {
            XLWorkbook workbook = new XLWorkbook();
            workbook.AddWorksheet("Sheet1").SetTabActive();
            All.Add(new Workbook(this, workbook, "Book" + (All.Count + 1)));
            return Active;
        }

        public Workbook Open(string Filename)
        {
            string path = Workbook.LocalPath(Filename);
            All.Add(new Workbook(this, new XLWorkbook(path), Path.GetFileName(path)));
            return Active;
        }

        public void Close()
        {
            foreach (Workbook workbook in All.ToList())
            {
                workbook.Close();
            }
        }
    }

    public class Workbook
    {
        internal readonly XLWorkbook workbook;
        internal bool showSheetTabs = true;
        private readonly Workbooks owner;
        private string name;

        internal Workbook(Workbooks owner, XLWorkbook workbook, string name)
        {
            this.owner = owner;
            this.workbook = workbook;
            this.name = name;
        }

        public event WorkbookEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        public event WorkbookEvents_BeforeCloseEventHandler BeforeClose;

        public dynamic CustomDocumentProperties
        {
            get { return new DocumentProperties(workbook); }
        }

        public Sheets Worksheets
        {
            get { return new Sheets(workbook); }
        }

        public Sheets Sheets
        {
            get { return new Sheets(workbook); }
        }

        public TableStyles TableStyles
        {
            get { return new TableStyles(); }
        }

        internal IXLWorksheet ActiveSheet
        {
            get { return workbook.Worksheets.FirstOrDefault(s => s.TabActive) ?? workbook.Worksheet(1); }
        }

        /// <summary>Saves as .xlsx, silently replacing an existing file.</summary>
        public void SaveAs(object Filename)
        {
            string path = LocalPath(Convert.ToString(Filename));
            workbook.SaveAs(path);
            name = Path.GetFileName(path);
            if (!showSheetTabs)
            {
                using (DocumentFormat.OpenXml.Packaging.SpreadsheetDocument document = DocumentFormat.OpenXml.Packaging.SpreadsheetDocument.Open(path, true))
                {
                    document.WorkbookPart.Workbook.BookViews.GetFirstChild<DocumentFormat.OpenXml.Spreadsheet.WorkbookView>().ShowSheetTabs = false;
                }
            }
        }

        public void Close(object SaveChanges = null)
        {
            owner.All.Remove(this);
        }

        /// <summary>Excel on Windows takes '\' as a path separator; so does the stand-in.</summary>
        internal static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>Runs a window for this workbook on a thread of its own, as Excel would.</summary>
        internal void Show()
        {
            Thread thread = new Thread(() => System.Windows.Forms.Application.Run(new WorkbookWindow(this, ActiveSheet, name)));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        internal void OnSheetSelectionChange(IXLWorksheet sheet, Range target)
        {
            if (SheetSelectionChange != null)
            {
                SheetSelectionChange(new Worksheet(sheet), target);
            }
        }

        /// <summary>Raises BeforeClose; true when a handler cancels the closing.</summary>
        internal bool OnBeforeClose()
        {
            bool cancel = false;
            if (BeforeClose != null)
            {
                BeforeClose(ref cancel);
            }
            return cancel;
        }
    }

    public class Sheets
    {
        private readonly XLWorkbook workbook;

        internal Sheets(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public int Count
        {
            get { return workbook.Worksheets.Count; }
        }

        /// <summary>Sheets[n] by position (1 = first) or Sheets["name"].</summary>
        public dynamic this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    return new Worksheet(workbook.Worksheet((string)Index));
                }
                return new Worksheet(workbook.Worksheet(Convert.ToInt32(Index)));
            }
        }

        /// <summary>
        /// Adds a sheet named "SheetN" before Before, after After, or else before the active sheet,
        /// and makes it the active sheet.
        /// </summary>
        public dynamic Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            int position;
            if (After != null)
            {
                position = ((Worksheet)After).sheet.Position + 1;
            }
            else if (Before != null)
            {
                position = ((Worksheet)Before).sheet.Position;
            }
            else
            {
                position = workbook.Worksheets.First(s => s.TabActive).Position;
            }
            int number = workbook.Worksheets.Count + 1;
            IXLWorksheet existing;
            while (workbook.TryGetWorksheet("Sheet" + number, out existing))
            {
                number++;
            }
            Worksheet added = new Worksheet(workbook.Worksheets.Add("Sheet" + number, position));
            added.Activate();
            return added;
        }
    }

    public class Worksheet
    {
        internal readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public string Name
        {
            get { return sheet.Name; }
            set { sheet.Name = value; }
        }

        public Range Cells
        {
            get { return new Range(sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber); }
        }

        /// <summary>Columns[n] is the n-th whole column.</summary>
        public Range Columns
        {
            get { return new Range(sheet, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, true); }
        }

        public XlSheetVisibility Visible
        {
            set { sheet.Visibility = value == XlSheetVisibility.xlSheetHidden ? XLWorksheetVisibility.Hidden : XLWorksheetVisibility.Visible; }
        }

        public ListObjects ListObjects
        {
            get { return new ListObjects(sheet); }
        }

        public Shapes Shapes
        {
            get { return new Shapes(sheet); }
        }

        public Hyperlinks Hyperlinks
        {
            get { return new Hyperlinks(sheet); }
        }

        /// <summary>Excel's defaults: no password, all cells locked, cells still selectable.</summary>
        public void Protect()
        {
            sheet.Protect(XLSheetProtectionElements.SelectEverything);
        }

        public void Delete()
        {
            sheet.Delete();
        }

        public void Activate()
        {
            foreach (IXLWorksheet other in sheet.Workbook.Worksheets)
            {
                other.TabActive = false;
                other.TabSelected = false;
            }
            sheet.TabActive = true;
            sheet.TabSelected = true;
        }
    }

    /// <summary>The window of the active workbook; its settings are kept in the saved file.</summary>
    public class Window
    {
        private readonly Workbook workbook;

        internal Window(Workbook workbook)
        {
            this.workbook = workbook;
        }

        public bool DisplayWorkbookTabs
        {
            set { workbook.showSheetTabs = value; }
        }

        /// <summary>Row and column headings of the active sheet.</summary>
        public bool DisplayHeadings
        {
            set { workbook.ActiveSheet.ShowRowColHeaders = value; }
        }

        public void Activate()
        {
        }
    }

    public class TableStyles
    {
        public TableStyle this[object Index]
        {
            get { return new TableStyle(Convert.ToString(Index)); }
        }
    }

    public class TableStyle
    {
        internal readonly string Name;

        internal TableStyle(string name)
        {
            Name = name;
        }
    }

    public class ListObjects
    {
        private readonly IXLWorksheet sheet;

        internal ListObjects(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// A table over Source, whose first row holds the headers. A source of the header row
        /// alone gets one empty data row, as in Excel.
        /// </summary>
        public ListObject Add(XlListObjectSourceType SourceType, object Source, object LinkSource, XlYesNoGuess XlListObjectHasHeaders, object Destination = null, object TableStyleName = null)
        {
            Range source = (Range)Source;
            int lastRow = source.row2 == source.row1 ? source.row1 + 1 : source.row2;
            return new ListObject(sheet.Range(source.row1, source.col1, lastRow, source.col2).CreateTable());
        }

        public ListObject this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    return new ListObject(sheet.Table((string)Index));
                }
                return new ListObject(sheet.Table(Convert.ToInt32(Index) - 1));
            }
        }
    }

    public class ListObject
    {
        private readonly IXLTable table;

        internal ListObject(IXLTable table)
        {
            this.table = table;
        }

        public string Name
        {
            set { table.Name = Range.CheckName(value); }
        }

        public object TableStyle
        {
            set { table.Theme = XLTableTheme.FromName(((TableStyle)value).Name); }
        }
    }
}
