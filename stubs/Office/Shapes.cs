// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written for this project on
// ClosedXML: shapes and hyperlinks, with only the members that Lannoza uses. ClosedXML cannot
// write shapes, so a shape is kept as the cell under its top-left corner (or the next free one
// to the right): the shape's text becomes that cell's value, its bold, size and alignment the
// cell's, and a hyperlink anchored on the shape is set on that cell. The shape's outline, size
// and style are lost.
using System;
using ClosedXML.Excel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Shapes
    {
        private readonly IXLWorksheet sheet;

        internal Shapes(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>Left, Top, Width and Height are in points. Fails on a protected sheet, as in Excel.</summary>
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
        {
            if (sheet.IsProtected)
            {
                throw new InvalidOperationException("The sheet " + sheet.Name + " is protected: no shape can be added.");
            }
            int column = 1;
            for (double left = 0; left + Range.ColumnWidthInPoints(sheet, column) <= Left; column++)
            {
                left += Range.ColumnWidthInPoints(sheet, column);
            }
            int row = 1;
            for (double top = 0; top + sheet.Row(row).Height <= Top; row++)
            {
                top += sheet.Row(row).Height;
            }
            while (!sheet.Cell(row, column).Value.IsBlank)
            {
                column++;
            }
            return new Shape(sheet.Cell(row, column));
        }
    }

    public class Shape
    {
        internal readonly IXLCell cell;

        internal Shape(IXLCell cell)
        {
            this.cell = cell;
        }

        public MsoShapeStyleIndex ShapeStyle
        {
            set { }
        }

        public TextFrame TextFrame
        {
            get { return new TextFrame(cell); }
        }

        public TextEffectFormat TextEffect
        {
            get { return new TextEffectFormat(cell); }
        }
    }

    public class TextFrame
    {
        private readonly IXLCell cell;

        internal TextFrame(IXLCell cell)
        {
            this.cell = cell;
        }

        public XlHAlign HorizontalAlignment
        {
            set { cell.Style.Alignment.Horizontal = XLAlignmentHorizontalValues.Center; }
        }

        public XlVAlign VerticalAlignment
        {
            set { cell.Style.Alignment.Vertical = XLAlignmentVerticalValues.Center; }
        }

        public Characters Characters(object Start = null, object Length = null)
        {
            return new Characters(cell);
        }
    }

    public class Characters
    {
        private readonly IXLCell cell;

        internal Characters(IXLCell cell)
        {
            this.cell = cell;
        }

        public string Text
        {
            set { cell.SetValue(value); }
        }
    }

    public class TextEffectFormat
    {
        private readonly IXLCell cell;

        internal TextEffectFormat(IXLCell cell)
        {
            this.cell = cell;
        }

        public MsoTriState FontBold
        {
            set { cell.Style.Font.Bold = value == MsoTriState.msoTrue; }
        }

        public float FontSize
        {
            set { cell.Style.Font.FontSize = value; }
        }
    }

    public class Hyperlinks
    {
        private readonly IXLWorksheet sheet;

        internal Hyperlinks(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// Links the shape's cell, or the range's first cell, to Address: "#Sheet!A1" is a place in
        /// the workbook, anything else a web or file address. ScreenTip becomes the tooltip.
        /// </summary>
        public void Add(object Anchor, string Address, object SubAddress = null, object ScreenTip = null, object TextToDisplay = null)
        {
            IXLCell cell = Anchor is Shape ? ((Shape)Anchor).cell : ((Range)Anchor).XL.FirstCell();
            string tooltip = ScreenTip as string;
            if (Address.StartsWith("#"))
            {
                cell.SetHyperlink(new XLHyperlink(Address.Substring(1), tooltip));
            }
            else
            {
                cell.SetHyperlink(new XLHyperlink(new Uri(Address), tooltip));
            }
            if (TextToDisplay is string)
            {
                cell.SetValue((string)TextToDisplay);
            }
        }
    }
}
