// Stand-in for Office's shared interop types (Microsoft.Office.Core), written for this project on
// ClosedXML: the custom document properties and the enumerations that Lannoza uses.
using ClosedXML.Excel;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties
    {
        msoPropertyTypeString = 4
    }

    public enum MsoAutoShapeType
    {
        msoShapeRoundedRectangle = 5
    }

    public enum MsoShapeStyleIndex
    {
        msoShapeStylePreset37 = 37
    }

    public enum MsoTriState
    {
        msoTrue = -1
    }

    /// <summary>
    /// A workbook's custom document properties, saved in docProps/custom.xml. Lannoza calls Add
    /// through reflection with exactly four arguments.
    /// </summary>
    public class DocumentProperties
    {
        private readonly XLWorkbook workbook;

        internal DocumentProperties(XLWorkbook workbook)
        {
            this.workbook = workbook;
        }

        public void Add(string Name, bool LinkToContent, MsoDocProperties Type, object Value)
        {
            workbook.CustomProperties.Add(Name, System.Convert.ToString(Value));
        }
    }
}
