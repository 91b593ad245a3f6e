#pragma warning disable
using System.Collections.Generic;
using System.Windows.Forms;
using Lannoza.TemplateGenerator;

namespace Lannoza
{
    /// <summary>
    /// Inherits System.Windows.Forms.Form 
    /// </summary>
    public partial class frmGenerateTemplate : Form
    {
        /* Step 1 */
        // The template name and description are static. This enables them to continue to be available
        // after the form has done its job and been closed. This is helpful
        // when writing to the log table because if the frmGenerateTemplate form has been closed the appropriate
        // template names need to be passed to the log writing methods as strings

        #region Static Fields

        /// <summary>
        /// Will return a Win7 formatted UserName,  irrespective of whether the computer is part of a domain or not
        /// </summary>
        /// The Name of the Logged in user from the AD
        public static string ADsamUserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

        /// <summary>
        /// The ad user only
        /// </summary>
        public static string ADuserOnly = ADsamUserName.Substring(ADsamUserName.IndexOf(@"\") + 1, ADsamUserName.Length - ADsamUserName.IndexOf(@"\") - 1);

        /// <summary>
        /// The new template name
        /// </summary>
        public static string newTemplateName = "";

        /// <summary>
        /// The new template description
        /// </summary>
        public static string newTemplateDesc = "";

        /// <summary>
        /// The selected step1 model group identifier
        /// </summary>
        public static long selectedStep1ModelGroupId = -1;

        /// <summary>
        /// The selected step1 model identifier
        /// </summary>
        public static long selectedStep1ModelId = -1;

        /// <summary>
        /// The step3 real enter event
        /// </summary>
        /* Step 3 */
        /// These step 3 variables are static because they need to survive the sheet-tab-switching event. This needs to be done because
        /// that event triggers the Enter event of the tab page, which will then wipe out any information that was recorded from the
        /// previous tab.
        public static bool step3RealEnterEvent = false;

        /// <summary>
        /// The step3 selected sheet dictionary number
        /// </summary>
        public static int step3SelectedSheetDictionaryNumber = -1;

        /// <summary>
        /// The step3 previously selected sheet dictionary number
        /// </summary>
        public static int step3PreviouslySelectedSheetDictionaryNumber = 1;

        /// <summary>
        /// The step3 sheet to define changed in ui
        /// </summary>
        public static bool step3SheetToDefineChangedInUI = true;

        /// <summary>
        /// The sheets configs
        /// </summary>
        /* Step 2 */
        public static List<Sheet> SheetsConfigs = new List<Sheet>();

        /// <summary>
        /// The deleted sheet table i ds
        /// </summary>
        public static List<int> DeletedSheetTableIDs = new List<int>();

        /// <summary>
        /// The deleted data column i ds
        /// </summary>
        public static List<int> DeletedDataColumnIDs = new List<int>();

        /// <summary>
        /// The deleted list value i ds
        /// </summary>
        public static List<int> DeletedListValueIDs = new List<int>();

        /// <summary>
        /// The excel template location
        /// </summary>
        /* Step 4 */
        public static string excelTemplateLocation = "";

        /// <summary>
        /// The step4 excel data range starting cell
        /// </summary>
        public static string step4ExcelDataRangeStartingCell = "";

        /// <summary>
        /// The step4 excel data range starting row
        /// </summary>
        public static int step4ExcelDataRangeStartingRow = -1;

        /// <summary>
        /// The step4 excel data range starting column
        /// </summary>
        public static int step4ExcelDataRangeStartingColumn = -1;

        /// <summary>
        /// The step4 use alternative excel layout
        /// </summary>
        public static bool step4UseAlternativeExcelLayout = false;

        #endregion Static Fields
    }
}
