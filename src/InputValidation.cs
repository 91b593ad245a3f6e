/*
 * Validates a template editor's input before it is saved: the template name and description, the
 * list of sheets, each sheet's columns and the spreadsheet output settings. The sheet checks read
 * text straight from the child controls of each GroupBox in a FlowLayoutPanel. The column checks
 * work on a list of Sheet objects and touch the tab control only to show the result. Most checks
 * come as a Find method that returns 1-based sheet or column numbers and a Mark method that sets
 * ErrorProvider messages, with SheetSettingsAreValid and AllSheetsColumnsAreValid running them in
 * a fixed order. One sheet check asks the database whether a table name is already in use.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Lannoza.TemplateGenerator;

namespace Lannoza
{
    /// <summary>
    /// All members are static and there is no instance state; the only shared data is the read-only
    /// character set below.
    /// </summary>
    class InputValidation
    {
        /// <summary>
        /// Characters that make a name unusable as a SQL identifier here. Space and underscore are
        /// not in the set, so "Sales Data" and "Sales_Data" both pass this part of the check.
        /// </summary>
        private static readonly char[] UnacceptedChars = "%^&(){}+-*/.,[]'\"".ToCharArray();

        /// <summary>
        /// IndexOfAny returns -1 when none of the characters occur, so any index of 0 or more means
        /// at least one rejected character was found.
        /// </summary>
        public static bool ContainsBadChar(string text)
        {
            return text.IndexOfAny(UnacceptedChars) >= 0;
        }

        /// <summary>
        /// A name passes only if it is not blank, its very first character is a letter and it has
        /// no rejected character. Digits, underscores and inner spaces are allowed. For example,
        /// "Sales_2" is valid, "2Sales" fails on the first letter, "Net-Sales" fails on '-' and "
        /// Sales" fails because the untrimmed first character is a space. A null input throws.
        /// </summary>
        public static bool IsValidSQLName(string inputText)
        {
            bool Valid = false;

            // The blank test must come first: the && short-circuit keeps Substring(0, 1) from
            // running on an empty string, where it would throw.
            if((inputText.Trim() != "") && (Char.IsLetter(inputText.Substring(0, 1).ToCharArray().First())) && !ContainsBadChar(inputText))
            {
                Valid = true;
            }

            return Valid;
        }

        /// <summary>
        /// Both fields are checked on every call, so both errors can be shown at once. Setting an
        /// empty message clears an error left over from an earlier call.
        /// </summary>
        public static bool EditorTemplateInfoIsValid(TextBox tbTemplateName, TextBox tbTemplateDescription, ErrorProvider errorProvider)
        {
            bool Valid = true;

            if (tbTemplateName.Text.Trim() == "")
            {
                Valid = false;
                errorProvider.SetError(tbTemplateName, "Please enter a Template Name.");
            }
            else
            {
                errorProvider.SetError(tbTemplateName, "");
            }

            if (tbTemplateDescription.Text.Trim() == "")
            {
                Valid = false;
                errorProvider.SetError(tbTemplateDescription, "Please enter a Template Description");
            }
            else
            {
                errorProvider.SetError(tbTemplateDescription, "");
            }

            return Valid;
        }

        /// <summary>
        /// Resets the errors on every sheet, using child index 1 for the name box and index 3 for
        /// the description box, the same positions the Find methods read. The foreach casts each
        /// child to GroupBox, so any other kind of control in the panel would throw an
        /// InvalidCastException.
        /// </summary>
        public static void ClearErrorsOnAllSheets(FlowLayoutPanel parentPanel, ErrorProvider errorProvider)
        {
            foreach (GroupBox sheet in parentPanel.Controls)
            {
                errorProvider.SetError(sheet.Controls[1], "");
                errorProvider.SetError(sheet.Controls[3], "");
            }
        }

        /// <summary>
        /// Returns 1-based sheet numbers (panel index + 1); the Mark methods turn them back into
        /// panel indexes with sheet - 1.
        /// </summary>
        public static List<int> FindSheetsWithBadNames(FlowLayoutPanel parentPanel)
        {
            List<int> BadSheets = new List<int>();

            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                if (!InputValidation.IsValidSQLName(parentPanel.Controls[i].Controls[1].Text))
                {
                    BadSheets.Add(i + 1);
                }
            }

            return BadSheets;
        }

        /// <summary>
        /// The message covers only the first-letter rule, although a name can also fail on a
        /// rejected character.
        /// </summary>
        public static void MarkSheetsWithBadNames(FlowLayoutPanel parentPanel, List<int> badSheetsList, ErrorProvider errorProvider)
        {
            foreach (var sheet in badSheetsList)
            {
                errorProvider.SetError(parentPanel.Controls[sheet - 1].Controls[1], "Sheet Name must begin with a letter.");
            }
        }

        /// <summary>
        /// sheetNumber is 1-based. For example, "Sales Data" and " sales_data" both normalize to
        /// "SALES_DATA", so each of the two sheets is reported as a duplicate of the other.
        /// </summary>
        public static bool SheetNameIsDuplicated(FlowLayoutPanel parentPanel, int sheetNumber)
        {
            string nameToCheck = parentPanel.Controls[sheetNumber - 1].Controls[1].Text.Trim().Replace(" ", "_").ToUpper();

            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                // The comparison trims, ignores case and takes a space as the underscore that the
                // SQL table name gets, and skips the sheet being checked by its position. Both
                // sheets of a matching pair are reported.
                if ((parentPanel.Controls[i].Controls[1].Text.Trim().Replace(" ", "_").ToUpper() == nameToCheck) && (sheetNumber != (i + 1)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Calls SheetNameIsDuplicated once per sheet, and each call scans the whole panel again,
        /// so the cost grows with the square of the sheet count. Both sheets of a clashing pair end
        /// up in the list, for example [2, 5].
        /// </summary>
        public static List<int> FindSheetsWithDuplicateNames(FlowLayoutPanel parentPanel)
        {
            List<int> DuplicatedSheets = new List<int>();

            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                if(SheetNameIsDuplicated(parentPanel, i + 1))
                {
                    DuplicatedSheets.Add(i + 1);
                }
            }

            return DuplicatedSheets;
        }

        /// <summary>
        /// Sheets that already have a bad-name error are skipped. An ErrorProvider holds one
        /// message per control, so marking them here would overwrite the bad-name message with this
        /// one.
        /// </summary>
        public static void MarkSheetsWithDuplicateNames(FlowLayoutPanel parentPanel, List<int> badSheetsList, List<int> duplicateSheetsList, ErrorProvider errorProvider)
        {
            foreach (var sheet in duplicateSheetsList)
            {
                if (!badSheetsList.Contains(sheet))
                {
                    errorProvider.SetError(parentPanel.Controls[sheet - 1].Controls[1], "You cannot have multiple Sheets with the same name.");
                }
            }
        }

        /// <summary>
        /// Calls a stored procedure in the database named by DBConnection.DB, passing the name as
        /// NVarChar(32) and reading the bit output parameter. Any exception, including a failed
        /// conversion of the output value, is logged and the name is treated as taken. A failed
        /// check therefore blocks saving instead of letting the name through.
        /// </summary>
        public static bool SheetSQLTableNameIsTaken(string sheetName)
        {
            bool result;

            try
            {
                // The wait cursor is reset on both the success path and the catch path, so it does
                // not stay after an error.
                Cursor.Current = Cursors.WaitCursor;

                SqlCommand command = new SqlCommand(DBConnection.DB + ".Conf.doesSheetTableExist", DBConnection.sqlConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                };

                command.Parameters.Add("@SheetName", System.Data.SqlDbType.NVarChar, 32).Value = sheetName;
                command.Parameters.Add("@TableExists", System.Data.SqlDbType.Bit).Direction = System.Data.ParameterDirection.Output;

                command.ExecuteNonQuery();

                result = Convert.ToBoolean(command.Parameters["@TableExists"].Value);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                result = true;
                EventLogs.WriteEvent("Could not check if Sheet name is valid: " + ex.Message, "Error");
            }

            return result;
        }

        /// <summary>
        /// Only sheets that are new, or whose stored table is reported as renamed, are checked
        /// against the database. An unchanged sheet is not checked, so its own existing table
        /// cannot count against it. Each checked sheet makes one database call.
        /// </summary>
        public static List<int> FindSheetsWithTakenSQLNames(FlowLayoutPanel parentPanel, int modelId)
        {
            List<int> takenSQLNameSheets = new List<int>();

            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                // A sheet table id of 0 marks a sheet that has no stored table yet, so it always
                // counts as new.
                int sheetTableId = Convert.ToInt32(HelperClass.ResolveSheetOrColNr(2, parentPanel.Controls[i].Name));

                bool isRenamedOrNew = false;

                if (sheetTableId == 0)
                {
                    isRenamedOrNew = true;
                }
                else
                {
                    // For the name "Sales Data" and model 7 this builds "Data.Sales_Data__7",
                    // which is upper-cased to "DATA.SALES_DATA__7" for the rename test.
                    string newSheetTableName = "Data." + parentPanel.Controls[i].Controls[1].Text.Trim().Replace(" ", "_") + "__" + modelId.ToString();

                    if (TemplateEditorSQL.DataTableIsRenamed(sheetTableId, newSheetTableName.ToUpper()))
                    {
                        isRenamedOrNew = true;
                    }
                }

                // The name sent to the existence check has no "Data." prefix. With the same input
                // it is "SALES_DATA__7".
                if (isRenamedOrNew && SheetSQLTableNameIsTaken(parentPanel.Controls[i].Controls[1].Text.Trim().Replace(" ", "_").ToUpper() + "__" + modelId.ToString()))
                {
                    takenSQLNameSheets.Add(i + 1);
                }
            }

            return takenSQLNameSheets;
        }

        /// <summary>
        /// The precedence is bad name, then duplicate, then taken. A sheet already marked for an
        /// earlier problem keeps that message, because SetError on the same name box would replace
        /// it.
        /// </summary>
        public static void MarkSheetsWithTakenSQLNames(FlowLayoutPanel parentPanel, List<int> badSheetsList, List<int> duplicateSheetsList, List<int> takenSQLNameSheetsList, ErrorProvider errorProvider)
        {
            foreach (var sheet in takenSQLNameSheetsList)
            {
                if(!badSheetsList.Contains(sheet) && !duplicateSheetsList.Contains(sheet))
                {
                    errorProvider.SetError(parentPanel.Controls[sheet - 1].Controls[1], "This name is already used by an existing SQL table. Please choose a different name.");
                }
            }
        }

        /// <summary>
        /// Checks the description box at child index 3. That control is separate from the name box,
        /// so a missing description is marked even when the same sheet also has a name error.
        /// </summary>
        public static List<int> FindSheetsWithMissingDescription(FlowLayoutPanel parentPanel)
        {
            List<int> missingDescriptionSheets = new List<int>();

            for (int i = 0; i < parentPanel.Controls.Count; i++)
            {
                if (parentPanel.Controls[i].Controls[3].Text.Trim() == "")
                {
                    missingDescriptionSheets.Add(i + 1);
                }
            }

            return missingDescriptionSheets;
        }

        public static void MarkSheetsWithMissingDescription(FlowLayoutPanel parentPanel, List<int> missingDescriptionSheetsList, ErrorProvider errorProvider)
        {
            foreach (var sheet in missingDescriptionSheetsList)
            {
                errorProvider.SetError(parentPanel.Controls[sheet - 1].Controls[3], "Please enter a Sheet Description.");
            }
        }

        /// <summary>
        /// Clears old errors, then runs all four Find methods, including the database check, even
        /// when an earlier one already found problems. Every failing sheet is marked, and the panel
        /// scrolls to the lowest-numbered sheet with any problem. It returns false if any list is
        /// non-empty.
        /// </summary>
        public static bool SheetSettingsAreValid(FlowLayoutPanel parentPanel, int modelId, ErrorProvider errorProvider)
        {
            // Clearing must come first. The Mark methods only set messages, so a sheet fixed since
            // the last run would otherwise keep its old error.
            ClearErrorsOnAllSheets(parentPanel, errorProvider);

            bool Valid = true;

            List<int> badSheets = FindSheetsWithBadNames(parentPanel);
            List<int> duplicateSheets = FindSheetsWithDuplicateNames(parentPanel);
            List<int> takenSQLNameSheets = FindSheetsWithTakenSQLNames(parentPanel, modelId);
            List<int> missingDescriptionSheets = FindSheetsWithMissingDescription(parentPanel);

            if ((badSheets.Count + duplicateSheets.Count + takenSQLNameSheets.Count + missingDescriptionSheets.Count) > 0)
            {
                Valid = false;

                // Layout is suspended while many error icons are set and is resumed after the
                // scroll, so the panel lays out once instead of after every change.
                parentPanel.SuspendLayout();

                if(badSheets.Count > 0)
                {
                    MarkSheetsWithBadNames(parentPanel, badSheets, errorProvider);
                }

                if(duplicateSheets.Count > 0)
                {
                    MarkSheetsWithDuplicateNames(parentPanel, badSheets, duplicateSheets, errorProvider);
                }

                if(takenSQLNameSheets.Count > 0)
                {
                    MarkSheetsWithTakenSQLNames(parentPanel, badSheets, duplicateSheets, takenSQLNameSheets, errorProvider);
                }

                if(missingDescriptionSheets.Count > 0)
                {
                    MarkSheetsWithMissingDescription(parentPanel, missingDescriptionSheets, errorProvider);
                }

                // -1 means "no sheet in this list". It can never match a real sheet, because sheet
                // numbers start at 1.
                int lowestBadSheetIndex = -1;
                int lowestDuplicateSheetIndex = -1;
                int lowestTakenSQLNameSheetIndex = -1;
                int lowestMissingDescriptionSheetIndex = -1;

                if (badSheets.Count > 0)
                {
                    lowestBadSheetIndex = badSheets.Min();
                }

                if (duplicateSheets.Count > 0)
                {
                    lowestDuplicateSheetIndex = duplicateSheets.Min();
                }

                if (takenSQLNameSheets.Count > 0)
                {
                    lowestTakenSQLNameSheetIndex = takenSQLNameSheets.Min();
                }

                if (missingDescriptionSheets.Count > 0)
                {
                    lowestMissingDescriptionSheetIndex = missingDescriptionSheets.Min();
                }

                List<int> selectedSheetIndex = new List<int>();

                if (lowestBadSheetIndex != -1)
                {
                    selectedSheetIndex.Add(lowestBadSheetIndex);
                }

                if (lowestDuplicateSheetIndex != -1)
                {
                    selectedSheetIndex.Add(lowestDuplicateSheetIndex);
                }

                if (lowestTakenSQLNameSheetIndex != -1)
                {
                    selectedSheetIndex.Add(lowestTakenSQLNameSheetIndex);
                }

                if (lowestMissingDescriptionSheetIndex != -1)
                {
                    selectedSheetIndex.Add(lowestMissingDescriptionSheetIndex);
                }

                // The list cannot be empty here, because the total count was above zero, so at
                // least one lowest value was added and Min does not throw. For example, bad [3],
                // duplicates [2, 4] and missing description [5] give lowests 3, 2 and 5, so sheet
                // 2 (panel index 1) is scrolled into view.
                int overallLowestIndex = selectedSheetIndex.Min();

                if (parentPanel.Controls[overallLowestIndex - 1] is GroupBox gb)
                {
                    parentPanel.ScrollControlIntoView(gb);
                }

                parentPanel.ResumeLayout();
            }

            return Valid;
        }

        /// <summary>
        /// Compares the text of the TextBox at child index 1 on each tab, ignoring case but not
        /// trimming. The column's own tab matches itself, so only a count above 1 means another tab
        /// has the same name.
        /// </summary>
        public static bool ColumnNameInSelectedSheetIsDuplicated(string columnName, DraggableTabControl parentDTC)
        {
            bool Result = false;
            int count = 0;

            for (int i = 0; i < parentDTC.TabPages.Count; i++)
            {
                if ((parentDTC.TabPages[i] != null) && (((TextBox)parentDTC.TabPages[i].Controls[1]).Text.ToUpper() == columnName.ToUpper()))
                {
                    count++;
                }
            }

            if(count > 1)
            {
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Sorting by SheetPositionIndex makes the caller's message list the sheets in their
        /// on-screen order.
        /// </summary>
        public static List<string> SheetsWithoutColumnSettings(List<Sheet> sheetsConfigs)
        {
            List<string> sheetNames = new List<string>();

            foreach (Sheet sheet in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                if (sheet.Columns.Count == 0)
                {
                    sheetNames.Add(sheet.SheetName);
                }
            }

            return sheetNames;
        }

        /// <summary>
        /// Expects a sheet with SheetPositionIndex equal to sheetNr to exist. If there is none,
        /// FirstOrDefault yields null and reading Columns throws. It returns ColumnPositionIndex
        /// values in ascending order, so the first entry is the leftmost failing column.
        /// </summary>
        public static List<int> ColumnsWithInvalidNamesInSheet(int sheetNr, List<Sheet> sheetsConfigs)
        {
            List<int> InvalidColumns = new List<int>();

            foreach (Sheet.Column column in sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault().Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                if ((column.ColumnName.Trim() == "") || (!InputValidation.IsValidSQLName(column.ColumnName)))
                {
                    InvalidColumns.Add(column.ColumnPositionIndex);
                }
            }

            return InvalidColumns;
        }

        /// <summary>
        /// Keys are sheet position indexes, and only sheets with at least one failing column get an
        /// entry. An empty dictionary means every column name passed.
        /// </summary>
        public static Dictionary<int, List<int>> ColumnsWithInvalidNamesInAllSheets(List<Sheet> sheetsConfigs)
        {
            Dictionary<int, List<int>> InvalidColumnsInAllSheets = new Dictionary<int, List<int>>();

            foreach (var sheet in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                List<int> columnsWithErrors = ColumnsWithInvalidNamesInSheet(sheet.SheetPositionIndex, sheetsConfigs);

                if (columnsWithErrors.Count > 0)
                {
                    InvalidColumnsInAllSheets.Add(sheet.SheetPositionIndex, columnsWithErrors);
                }
            }

            return InvalidColumnsInAllSheets;
        }

        /// <summary>
        /// colNameToCheck must already be trimmed and upper-cased, as
        /// DuplicatedColumnIndexesInSheet passes it, because only the stored names are normalized
        /// here. The checked column counts itself, so only a count above 1 is a duplicate.
        /// </summary>
        public static bool ColumnNameInSheetIsDuplicated(int sheetNr, string colNameToCheck, List<Sheet> sheetsConfigs)
        {
            bool Result = false;
            int count = 0;

            foreach (Sheet.Column column in sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault().Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                if (column.ColumnName.Trim().ToUpper() == colNameToCheck)
                {
                    count++;
                }
            }

            if (count > 1)
            {
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Both columns of a clashing pair are listed. For example, "Qty" at position 2 and " QTY"
        /// at position 4 give [2, 4].
        /// </summary>
        public static List<int> DuplicatedColumnIndexesInSheet(int sheetNr, List<Sheet> sheetsConfigs)
        {
            List<int> columnsWithDuplicateNames = new List<int>();

            foreach (Sheet.Column column in sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault().Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                if (InputValidation.ColumnNameInSheetIsDuplicated(sheetNr, column.ColumnName.Trim().ToUpper(), sheetsConfigs))
                {
                    columnsWithDuplicateNames.Add(column.ColumnPositionIndex);
                }
            }

            return columnsWithDuplicateNames;
        }

        public static Dictionary<int, List<int>> ColumnsWithDuplicateNamesInAllSheets(List<Sheet> sheetsConfigs)
        {
            Dictionary<int, List<int>> DuplicateColumnsInAllSheets = new Dictionary<int, List<int>>();

            foreach (var sheet in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                List<int> columnsWithErrors = DuplicatedColumnIndexesInSheet(sheet.SheetPositionIndex, sheetsConfigs);

                if (columnsWithErrors.Count > 0)
                {
                    DuplicateColumnsInAllSheets.Add(sheet.SheetPositionIndex, columnsWithErrors);
                }
            }

            return DuplicateColumnsInAllSheets;
        }

        /// <summary>
        /// A column fails only when its ColumnTypeId is 3 and its ColumnValues list is empty.
        /// Columns of every other type always pass. Both the sheet and the column position must
        /// exist, or the FirstOrDefault results are null and the property access throws.
        /// </summary>
        public static bool ColumnInSheetHasMissingListOfVals(int sheetNr, int columnPositionIndex, List<Sheet> sheetsConfigs)
        {
            bool result = false;

            Sheet.Column columnToCheck = sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault().Columns.Where(c => c.ColumnPositionIndex == columnPositionIndex).FirstOrDefault();

            if((columnToCheck.ColumnTypeId == 3) && (columnToCheck.ColumnValues.Count == 0))
            {
                result = true;
            }

            return result;
        }

        public static List<int> ColumnsWithMissingListOfValsInSheet(int sheetNr, List<Sheet> sheetsConfigs)
        {
            List<int> columnsWithMissingListOfValsInSheet = new List<int>();

            foreach (Sheet.Column column in sheetsConfigs.Where(s => s.SheetPositionIndex == sheetNr).FirstOrDefault().Columns.OrderBy(c => c.ColumnPositionIndex))
            {
                if (InputValidation.ColumnInSheetHasMissingListOfVals(sheetNr, column.ColumnPositionIndex, sheetsConfigs))
                {
                    columnsWithMissingListOfValsInSheet.Add(column.ColumnPositionIndex);
                }
            }

            return columnsWithMissingListOfValsInSheet;
        }

        public static Dictionary<int, List<int>> ColumnsWithMissingListOfValsInAllSheets(List<Sheet> sheetsConfigs)
        {
            Dictionary<int, List<int>> columnsWithMissingListOfValsInAllSheets = new Dictionary<int, List<int>>();

            foreach (var sheet in sheetsConfigs.OrderBy(s => s.SheetPositionIndex))
            {
                List<int> columnsWithMissListOfVals = ColumnsWithMissingListOfValsInSheet(sheet.SheetPositionIndex, sheetsConfigs);

                if (columnsWithMissListOfVals.Count > 0)
                {
                    columnsWithMissingListOfValsInAllSheets.Add(sheet.SheetPositionIndex, columnsWithMissListOfVals);
                }
            }

            return columnsWithMissingListOfValsInAllSheets;
        }

        /// <summary>
        /// The name box error is always cleared. The error on the nested control at
        /// Controls[7].Controls[3] is cleared only when the ComboBox at child index 3 has
        /// SelectedIndex 3, so an error left on that control while another index is selected stays.
        /// </summary>
        public static void ClearErrorsOnAllColumns(DraggableTabControl parentDTC, ErrorProvider errorProvider)
        {
            foreach (TabPage column in parentDTC.TabPages)
            {
                errorProvider.SetError(column.Controls[1], "");

                if(((ComboBox)column.Controls[3]).SelectedIndex == 3)
                {
                    errorProvider.SetError(column.Controls[7].Controls[3], "");
                }
            }
        }

        /// <summary>
        /// Reports only the first kind of problem found, in this order: sheets with no columns,
        /// invalid column names, duplicate column names, then missing value lists. It returns true
        /// only when none apply. For each kind, the sheet chosen in the editor is preferred.
        /// Otherwise the combo box moves to the lowest-numbered failing sheet, and a single column
        /// control receives the error.
        /// </summary>
        public static bool AllSheetsColumnsAreValid(DraggableTabControl parentDTC, int selectedSheetDictionaryNumber, List<Sheet> sheetsConfigs, ErrorProvider errorProvider, ComboBox cbSheetToDefine)
        {
            bool valid = false;

            List<string> sheetsWithoutColumns = InputValidation.SheetsWithoutColumnSettings(sheetsConfigs);

            // This case only shows a message box and returns false. It does not clear the column
            // errors or mark any control.
            if(sheetsWithoutColumns.Count > 0)
            {
                if(sheetsWithoutColumns.Count == 1)
                {
                    MessageBox.Show("You have not defined columns for '" + sheetsWithoutColumns[0] + "' sheet.", "Unconfigured Sheets", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    string missingSheetsString = "";

                    for (int i = 0; i < sheetsWithoutColumns.Count; i++)
                    {
                        // Each name goes on its own numbered line, so "Orders" and "Prices" give
                        // "\r\n1) Orders\r\n2) Prices".
                        missingSheetsString += ("\r\n" + (i + 1) + ") " + sheetsWithoutColumns[i]);
                    }

                    MessageBox.Show("You have not defined columns for the following sheets:" + missingSheetsString, "Unconfigured Sheets", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else
            {
                // Cleared only in this branch, so errors from an earlier call are reset before any
                // new one is set.
                ClearErrorsOnAllColumns(parentDTC, errorProvider);

                Dictionary<int, List<int>> InvalidColumnsInAllSheets = InputValidation.ColumnsWithInvalidNamesInAllSheets(sheetsConfigs);

                if(InvalidColumnsInAllSheets.Count > 0)
                {
                    List<int> columnsWithErrors;

                    // selectedSheetDictionaryNumber is compared with the dictionary keys, which
                    // are SheetPositionIndex values.
                    if (InvalidColumnsInAllSheets.ContainsKey(selectedSheetDictionaryNumber))
                    {
                        columnsWithErrors = InvalidColumnsInAllSheets[selectedSheetDictionaryNumber];

                        // Tab indexes are 0-based and column positions are 1-based, hence the + 1
                        // here and the - 1 when selecting a tab. If the tab already shown has the
                        // error, it is marked without moving the user.
                        if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                        {
                            errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "Column Names must begin with a letter and cannot contain whitespaces.");
                        }
                        else
                        {
                            // The lists are sorted by position, so this jumps to the leftmost
                            // failing column of the sheet.
                            parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                            errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "Column Names must begin with a letter and cannot contain whitespaces.");
                        }
                    }
                    else
                    {
                        // The combo box index is the sheet number minus one. After this change the
                        // tab control's selected index is read as it now stands.
                        int minSheetNr = InvalidColumnsInAllSheets.Keys.Min();
                        cbSheetToDefine.SelectedIndex = minSheetNr - 1;

                        columnsWithErrors = InvalidColumnsInAllSheets[minSheetNr];

                        if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                        {
                            errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "Column Names must begin with a letter and cannot contain whitespaces.");
                        }
                        else
                        {
                            parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                            errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "Column Names must begin with a letter and cannot contain whitespaces.");
                        }
                    }
                }
                else
                {
                    Dictionary<int, List<int>> DuplicateColumnsInAllSheets = InputValidation.ColumnsWithDuplicateNamesInAllSheets(sheetsConfigs);

                    if(DuplicateColumnsInAllSheets.Count > 0)
                    {
                        List<int> columnsWithErrors;

                        if (DuplicateColumnsInAllSheets.ContainsKey(selectedSheetDictionaryNumber))
                        {
                            columnsWithErrors = DuplicateColumnsInAllSheets[selectedSheetDictionaryNumber];

                            if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                            {
                                errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "This name is used for more than one column in the same sheet.");
                            }
                            else
                            {
                                parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                                errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "This name is used for more than one column in the same sheet.");
                            }
                        }
                        else
                        {
                            int minSheetNr = DuplicateColumnsInAllSheets.Keys.Min();
                            cbSheetToDefine.SelectedIndex = minSheetNr - 1;

                            columnsWithErrors = DuplicateColumnsInAllSheets[minSheetNr];

                            if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                            {
                                errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "This name is used for more than one column in the same sheet.");
                            }
                            else
                            {
                                parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                                errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[1], "This name is used for more than one column in the same sheet.");
                            }
                        }
                    }
                    else
                    {
                        // This check only runs once all names are valid and unique. Its error goes
                        // on the nested control at Controls[7].Controls[3] instead of the name
                        // box.
                        Dictionary<int, List<int>> MissingListOfValsInAllSheets = InputValidation.ColumnsWithMissingListOfValsInAllSheets(sheetsConfigs);

                        if (MissingListOfValsInAllSheets.Count > 0)
                        {
                            List<int> columnsWithErrors;

                            if (MissingListOfValsInAllSheets.ContainsKey(selectedSheetDictionaryNumber))
                            {
                                columnsWithErrors = MissingListOfValsInAllSheets[selectedSheetDictionaryNumber];

                                if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                                {
                                    errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[7].Controls[3], "You must provide at least one value for this column.");
                                }
                                else
                                {
                                    parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                                    errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[7].Controls[3], "You must provide at least one value for this column.");
                                }
                            }
                            else
                            {
                                int minSheetNr = MissingListOfValsInAllSheets.Keys.Min();
                                cbSheetToDefine.SelectedIndex = minSheetNr - 1;

                                columnsWithErrors = MissingListOfValsInAllSheets[minSheetNr];

                                if (columnsWithErrors.Contains(parentDTC.SelectedIndex + 1))
                                {
                                    errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[7].Controls[3], "You must provide at least one value for this column.");
                                }
                                else
                                {
                                    parentDTC.SelectedTab = parentDTC.TabPages[columnsWithErrors[0] - 1];
                                    errorProvider.SetError(parentDTC.TabPages[parentDTC.SelectedIndex].Controls[7].Controls[3], "You must provide at least one value for this column.");
                                }
                            }
                        }
                        else
                        {
                            valid = true;
                        }
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// The location and starting-cell fields are checked independently, so both errors can show
        /// together. The alternative-layout rule is checked only when a starting cell is entered.
        /// </summary>
        public static bool ExcelTemplateSettingsAreValid(ErrorProvider errorProvider, TextBox tbExcelLocation, TextBox tbStartingCell, CheckBox ckbAlternativeLayout, int dataRangeStartingRow)
        {
            bool Valid = true;

            if (String.IsNullOrWhiteSpace(tbExcelLocation.Text))
            {
                errorProvider.SetError(tbExcelLocation, "You must pick a location where the Lannoza Excel Template will be created.");
                Valid = false;
            }
            else
            {
                errorProvider.SetError(tbExcelLocation, "");
            }

            if (String.IsNullOrWhiteSpace(tbStartingCell.Text))
            {
                errorProvider.SetError(tbStartingCell, "You must pick a starting cell for the user input range.");
                Valid = false;
            }
            else
            {
                errorProvider.SetError(tbStartingCell, "");

                // Only do the following control if alternative layout is active:
                if (ckbAlternativeLayout.Checked)
                {
                    // dataRangeStartingRow is passed in and not parsed from the text box. With the
                    // box ticked, row 4 fails and row 5 passes.
                    if (dataRangeStartingRow < 5)
                    {
                        errorProvider.SetError(ckbAlternativeLayout, "If You are going to use 'Xadd Layout', you will need to pick a starting cell on row 5 or lower.");
                        Valid = false;
                    }
                    else
                    {
                        errorProvider.SetError(ckbAlternativeLayout, "");
                    }
                }
                else
                {
                    // When the layout box is unticked, any earlier row error on it is removed so
                    // it does not stay on screen.
                    errorProvider.SetError(ckbAlternativeLayout, "");
                }
            }

            return Valid;
        }

    }
}
