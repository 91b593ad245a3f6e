// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written for this project on
// ClosedXML: the enumerations and values that Lannoza uses, with Excel's numbers.

namespace Microsoft.Office.Interop.Excel
{
    public enum XlListObjectSourceType
    {
        xlSrcRange = 1
    }

    public enum XlYesNoGuess
    {
        xlYes = 1
    }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    public enum XlLineStyle
    {
        xlContinuous = 1
    }

    public enum XlSheetVisibility
    {
        xlSheetHidden = 0
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1
    }

    public enum XlDVType
    {
        xlValidateList = 3
    }

    public enum XlDVAlertStyle
    {
        xlValidAlertStop = 1
    }

    public enum XlFormatConditionOperator
    {
        xlBetween = 1
    }

    public enum XlThemeColor
    {
        xlThemeColorDark1 = 1
    }

    public enum XlPattern
    {
        xlPatternSolid = 1
    }

    public enum XlColorIndex
    {
        xlColorIndexAutomatic = -4105
    }

    public enum XlHAlign
    {
        xlHAlignCenter = -4108
    }

    public enum XlVAlign
    {
        xlVAlignCenter = -4108
    }
}
