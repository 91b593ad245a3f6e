// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written for this project on
// ClosedXML: a range of cells and its formatting and validation, with only the members that
// Lannoza uses. Members that Excel returns as late-bound objects return dynamic here, as the
// code expects of Excel's embedded interop types.
using System;
using System.Drawing;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>A rectangle of cells on one sheet, from (row1, col1) to (row2, col2).</summary>
    public class Range
    {
        internal readonly IXLWorksheet sheet;
        internal readonly int row1, col1, row2, col2;
        private readonly bool columns;

        internal Range(IXLWorksheet sheet, int row1, int col1, int row2, int col2, bool columns = false)
        {
            if (row1 < 1 || col1 < 1 || row2 > XLHelper.MaxRowNumber || col2 > XLHelper.MaxColumnNumber)
            {
                throw new ArgumentOutOfRangeException("row1", "Cell reference outside the sheet.");
            }
            this.sheet = sheet;
            this.row1 = row1;
            this.col1 = col1;
            this.row2 = row2;
            this.col2 = col2;
            this.columns = columns;
        }

        internal IXLRange XL
        {
            get { return sheet.Range(row1, col1, row2, col2); }
        }

        /// <summary>
        /// [row, column] is a cell counted from this range's top-left cell; on Worksheet.Columns,
        /// [n] is the n-th column. Setting it writes the cell's value.
        /// </summary>
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                if (columns)
                {
                    int column = col1 + Convert.ToInt32(RowIndex) - 1;
                    return new Range(sheet, row1, column, row2, column);
                }
                int row = row1 + Convert.ToInt32(RowIndex) - 1;
                int col = col1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(sheet, row, col, row, col);
            }
            set
            {
                Range cell = this[RowIndex, ColumnIndex];
                cell.XL.FirstCell().SetValue(Convert.ToString(value));
            }
        }

        public Worksheet Worksheet
        {
            get { return new Worksheet(sheet); }
        }

        public int Row
        {
            get { return row1; }
        }

        public int Column
        {
            get { return col1; }
        }

        public Range EntireRow
        {
            get { return new Range(sheet, row1, 1, row2, XLHelper.MaxColumnNumber); }
        }

        public object RowHeight
        {
            set { sheet.Rows(row1, row2).Height = Convert.ToDouble(value); }
        }

        /// <summary>Distance in points from the sheet's left edge.</summary>
        public dynamic Left
        {
            get
            {
                double left = 0;
                for (int column = 1; column < col1; column++)
                {
                    left += ColumnWidthInPoints(sheet, column);
                }
                return left;
            }
        }

        public object NumberFormat
        {
            set { XL.Style.NumberFormat.Format = Convert.ToString(value); }
        }

        /// <summary>Setting it defines a workbook-level name for the range.</summary>
        public object Name
        {
            set { sheet.Workbook.DefinedNames.Add(CheckName(Convert.ToString(value)), XL); }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public Font Font
        {
            get { return new Font(this); }
        }

        public Borders Borders
        {
            get { return new Borders(this); }
        }

        public Validation Validation
        {
            get { return new Validation(this); }
        }

        /// <summary>Address[RowAbsolute, ColumnAbsolute, ReferenceStyle, External], as get_Address.</summary>
        public AddressIndexer Address
        {
            get { return new AddressIndexer(this); }
        }

        /// <summary>
        /// The A1 address, e.g. "$B$5", or "B5" with RowAbsolute and ColumnAbsolute 0/false. An
        /// argument left out (null or Type.Missing) means absolute, as in Excel.
        /// </summary>
        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null)
        {
            bool rowAbsolute = RowAbsolute == null || RowAbsolute is System.Reflection.Missing || Convert.ToBoolean(RowAbsolute);
            bool columnAbsolute = ColumnAbsolute == null || ColumnAbsolute is System.Reflection.Missing || Convert.ToBoolean(ColumnAbsolute);
            string address = CellAddress(row1, col1, rowAbsolute, columnAbsolute);
            if (row2 != row1 || col2 != col1)
            {
                address += ":" + CellAddress(row2, col2, rowAbsolute, columnAbsolute);
            }
            return address;
        }

        public void AutoFit()
        {
            sheet.Columns(col1, col2).AdjustToContents();
        }

        public void Select()
        {
            sheet.SelectedRanges.RemoveAll();
            XL.Select();
        }

        /// <summary>Excel refuses a table or range name that reads as a cell address, such as Q1 or R2C3.</summary>
        internal static string CheckName(string name)
        {
            if (XLHelper.IsValidA1Address(name) || XLHelper.IsValidRCAddress(name))
            {
                throw new ArgumentException("'" + name + "' is a cell reference, not a valid name.");
            }
            return name;
        }

        private static string CellAddress(int row, int column, bool rowAbsolute, bool columnAbsolute)
        {
            return (columnAbsolute ? "$" : "") + XLHelper.GetColumnLetterFromNumber(column) + (rowAbsolute ? "$" : "") + row;
        }

        /// <summary>Excel's rule for a width in characters of Calibri 11: 7 pixels each plus 5, at 0.75 pt a pixel.</summary>
        internal static double ColumnWidthInPoints(IXLWorksheet sheet, int column)
        {
            return Math.Truncate(sheet.Column(column).Width * 7 + 5) * 0.75;
        }

        public class AddressIndexer
        {
            private readonly Range range;

            internal AddressIndexer(Range range)
            {
                this.range = range;
            }

            public string this[object RowAbsolute = null, object ColumnAbsolute = null, XlReferenceStyle ReferenceStyle = XlReferenceStyle.xlA1, object External = null, object RelativeTo = null]
            {
                get { return range.get_Address(RowAbsolute, ColumnAbsolute, ReferenceStyle, External, RelativeTo); }
            }
        }
    }

    public class Interior
    {
        private readonly Range range;

        internal Interior(Range range)
        {
            this.range = range;
        }

        /// <summary>An OLE colour (0xBBGGRR), as ColorTranslator.ToOle gives.</summary>
        public object Color
        {
            set { range.XL.Style.Fill.BackgroundColor = XLColor.FromColor(ColorTranslator.FromOle(Convert.ToInt32(value))); }
        }

        public object Pattern
        {
            set { range.XL.Style.Fill.PatternType = XLFillPatternValues.Solid; }
        }

        /// <summary>Automatic, the only value Lannoza sets, is what the file has without it.</summary>
        public object PatternColorIndex
        {
            set { }
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public object Bold
        {
            set { range.XL.Style.Font.Bold = Convert.ToBoolean(value); }
        }

        /// <summary>Excel's theme colour numbers are the file's theme indexes plus one.</summary>
        public object ThemeColor
        {
            set { range.XL.Style.Font.FontColor = XLColor.FromTheme((XLThemeColor)(Convert.ToInt32(value) - 1)); }
        }

        public object TintAndShade
        {
            set
            {
                XLColor color = range.XL.FirstCell().Style.Font.FontColor;
                if (color.ColorType == XLColorType.Theme)
                {
                    range.XL.Style.Font.FontColor = XLColor.FromTheme(color.ThemeColor, Convert.ToDouble(value));
                }
            }
        }
    }

    public class Borders
    {
        private readonly Range range;

        internal Borders(Range range)
        {
            this.range = range;
        }

        public Border this[XlBordersIndex Index]
        {
            get { return new Border(range, Index); }
        }

        /// <summary>Colour of the range's outside borders.</summary>
        public object Color
        {
            set { range.XL.Style.Border.OutsideBorderColor = XLColor.FromColor(ColorTranslator.FromOle(Convert.ToInt32(value))); }
        }
    }

    /// <summary>One edge, or the inside lines, of a range; a continuous line is a thin one.</summary>
    public class Border
    {
        private readonly Range range;
        private readonly XlBordersIndex index;

        internal Border(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        public object LineStyle
        {
            set
            {
                IXLWorksheet sheet = range.sheet;
                XLBorderStyleValues line = XLBorderStyleValues.Thin;
                switch (index)
                {
                    case XlBordersIndex.xlEdgeLeft:
                        sheet.Range(range.row1, range.col1, range.row2, range.col1).Style.Border.LeftBorder = line;
                        break;
                    case XlBordersIndex.xlEdgeRight:
                        sheet.Range(range.row1, range.col2, range.row2, range.col2).Style.Border.RightBorder = line;
                        break;
                    case XlBordersIndex.xlEdgeTop:
                        sheet.Range(range.row1, range.col1, range.row1, range.col2).Style.Border.TopBorder = line;
                        break;
                    case XlBordersIndex.xlEdgeBottom:
                        sheet.Range(range.row2, range.col1, range.row2, range.col2).Style.Border.BottomBorder = line;
                        break;
                    case XlBordersIndex.xlInsideVertical:
                        if (range.col2 > range.col1)
                        {
                            sheet.Range(range.row1, range.col1, range.row2, range.col2 - 1).Style.Border.RightBorder = line;
                        }
                        break;
                    case XlBordersIndex.xlInsideHorizontal:
                        if (range.row2 > range.row1)
                        {
                            sheet.Range(range.row1, range.col1, range.row2 - 1, range.col2).Style.Border.BottomBorder = line;
                        }
                        break;
                }
            }
        }
    }

    /// <summary>The data validation of a range; only list validation is supported.</summary>
    public class Validation
    {
        private readonly Range range;

        internal Validation(Range range)
        {
            this.range = range;
        }

        public bool IgnoreBlank
        {
            set { range.XL.GetDataValidation().IgnoreBlanks = value; }
        }

        public bool InCellDropdown
        {
            set { range.XL.GetDataValidation().InCellDropdown = value; }
        }

        /// <summary>Removes the validation rules that touch the range.</summary>
        public void Delete()
        {
            IXLRange cells = range.XL;
            range.sheet.DataValidations.Delete(rule => rule.Ranges.Any(r => r.Intersects(cells)));
        }

        /// <summary>A list whose values are those of the range that Formula1 names, e.g. "=DATA!$A$1:$A$3".</summary>
        public void Add(XlDVType Type, object AlertStyle = null, object Operator = null, object Formula1 = null, object Formula2 = null)
        {
            IXLDataValidation rule = range.XL.CreateDataValidation();
            rule.List(Convert.ToString(Formula1).TrimStart('='), true);
            rule.ErrorStyle = XLErrorStyle.Stop;
            rule.ShowErrorMessage = true;
        }
    }
}
