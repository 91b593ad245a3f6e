/*
 * Reads and changes template settings through stored procedures on a shared SQL connection for the
 * template editor. TemplateEditorModel is an immutable row describing a template together with its
 * model group and model; TemplateEditorSQL holds static calls that either return results or fill
 * the shared SheetsConfigs list on frmAvailableTemplates. Each call shows a wait cursor, builds
 * the procedure name from DBConnection.DB, reads rows or output parameters, and restores the
 * default cursor. Database errors are caught and logged, and the single-value and move calls also
 * show a message box, so callers get an empty or default result. Sheets must be loaded before
 * their columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq;

namespace Lannoza.TemplateGenerator
{
    /// <summary>
    /// Read-only view of one editable template plus the names and descriptions of its model group
    /// and model.
    /// </summary>
    public class TemplateEditorModel
    {
        public int GeneratedTemplateId { get; private set; }
        public string TemplateName { get; private set; }
        public string TemplateDesc { get; private set; }
        public int ModelGroupId { get; private set; }
        public string ModelGroupName { get; private set; }
        public string ModelGroupDesc { get; private set; }
        public int ModelId { get; private set; }
        public string ModelName { get; private set; }
        public string ModelDesc { get; private set; }
        public string ModelWatermark { get; private set; }

        /// <summary>
        /// Uses -1 for every id and empty strings for all text.
        /// </summary>
        public TemplateEditorModel()
        {
            this.GeneratedTemplateId = -1;
            this.TemplateName = "";
            this.TemplateDesc = "";
            this.ModelGroupId = -1;
            this.ModelGroupName = "";
            this.ModelGroupDesc = "";
            this.ModelId = -1;
            this.ModelName = "";
            this.ModelDesc = "";
            this.ModelWatermark = "";
        }

        public TemplateEditorModel(int templateId, 
            string templateName,
            string templateDesc,
            int modelGroupId,
            string modelGroupName,
            string modelGroupDesc,
            int modelId,
            string modelName,
            string modelDesc,
            string modelWatermark)
        {
            this.GeneratedTemplateId = templateId;
            this.TemplateName = templateName;
            this.TemplateDesc = templateDesc;
            this.ModelGroupId = modelGroupId;
            this.ModelGroupName = modelGroupName;
            this.ModelGroupDesc = modelGroupDesc;
            this.ModelId = modelId;
            this.ModelName = modelName;
            this.ModelDesc = modelDesc;
            this.ModelWatermark = modelWatermark;
        }

        /// <summary>
        /// Carries only ids and template text; the group and model names, descriptions and
        /// watermark stay blank, so showing those fields needs the ten-argument constructor.
        /// </summary>
        public TemplateEditorModel(int templateId,
            string templateName,
            string templateDesc,
            int modelGroupId,
            int modelId)
        {
            this.GeneratedTemplateId = templateId;
            this.TemplateName = templateName;
            this.TemplateDesc = templateDesc;
            this.ModelGroupId = modelGroupId;
            this.ModelGroupName = "";
            this.ModelGroupDesc = "";
            this.ModelId = modelId;
            this.ModelName = "";
            this.ModelDesc = "";
            this.ModelWatermark = "";
        }

        /// <summary>
        /// Lists show templates by TemplateName.
        /// </summary>
        public override string ToString()
        {
            return this.TemplateName;
        }
    }

    /// <summary>
    /// Static wrappers around the template stored procedures. Each method builds its own command on
    /// DBConnection.sqlConnection and never opens it, so that connection must already be open when
    /// these are called.
    /// </summary>
    class TemplateEditorSQL
    {
        /// <summary>
        /// Returns one TemplateEditorModel per row of Conf.getEditableTemplates. On any error it
        /// logs and returns what it has read so far, which may be an empty list or only the rows
        /// before a failing one.
        /// </summary>
        public static List<TemplateEditorModel> GetEditableTemplates()
        {
            var templates = new List<TemplateEditorModel>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getEditableTemplates", DBConnection.sqlConnection);
                cmd.CommandType = CommandType.StoredProcedure;

                var reader = cmd.ExecuteReader();

                // Text columns holding NULL become empty strings through ToString, but a NULL in
                // any id column makes Convert.ToInt32 throw, which ends the loop in the catch.
                while (reader.Read())
                {
                    templates.Add(
                        new TemplateEditorModel(
                            Convert.ToInt32(reader["GeneratedTemplateId"]),
                            reader["TemplateName"].ToString(),
                            reader["TemplateDescription"].ToString(),
                            Convert.ToInt32(reader["ModelGroupId"]),
                            reader["ModelGroupName"].ToString(),
                            reader["ModelGroupDescription"].ToString(),
                            Convert.ToInt32(reader["ModelId"]),
                            reader["ModelName"].ToString(),
                            reader["ModelDescription"].ToString(),
                            reader["ModelWatermark"].ToString()
                            ));
                }
                // Closing the reader frees the shared connection for the next command, since an
                // open reader blocks other commands on it unless multiple active result sets are
                // enabled.
                reader.Dispose();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get editable templates: " + e.Message, "Error");
            }
            return templates;
        }

        /// <summary>
        /// Appends one Sheet per row of Conf.getTemplateSheets for the given template to
        /// frmAvailableTemplates.SheetsConfigs. The list is not cleared here, so a second call for
        /// the same template adds each sheet again, and a failure part way through leaves the
        /// sheets already read in the list.
        /// </summary>
        public static void LoadTemplateSheetsInList(int templateId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getTemplateSheets", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TemplateId", SqlDbType.Int).Value = templateId;
                cmd.CommandType = CommandType.StoredProcedure;

                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Each Sheet starts with an empty Columns list;
                    // LoadTemplateColumnsInListProperty fills it later, matched by SheetTableId.
                    frmAvailableTemplates.SheetsConfigs.Add(
                        new Sheet(
                            reader["SheetName"].ToString(),
                            Convert.ToInt32(reader["SheetTableId"]),
                            reader["SheetDescription"].ToString(),
                            Convert.ToBoolean(reader["IsProtectedBit"]),
                            Convert.ToInt32(reader["InputAreaTypeId"]),
                            Convert.ToInt32(reader["SheetPositionIndex"])
                            ));
                }
                reader.Dispose();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get template's sheet settings: " + e.Message, "Error");
            }
        }

        /// <summary>
        /// Reads the columns of one sheet table and replaces that sheet's Columns list in
        /// SheetsConfigs. It requires that LoadTemplateSheetsInList has already added a sheet with
        /// this SheetTableId.
        /// </summary>
        public static void LoadTemplateColumnsInListProperty(int sheetTableId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getTemplateSheetColumns", DBConnection.sqlConnection);
                cmd.Parameters.Add("@SheetTableId", SqlDbType.Int).Value = sheetTableId;
                cmd.CommandType = CommandType.StoredProcedure;

                var reader = cmd.ExecuteReader();

                List<Sheet.Column> columns = new List<Sheet.Column>();

                while (reader.Read())
                {
                    // Uses the five-argument Column constructor, so ColumnValues stays empty; list
                    // values are fetched separately through GetColumnListOfValues.
                    columns.Add(new Sheet.Column(
                        Convert.ToInt32(reader["ColumnPosition"]),
                        Convert.ToInt32(reader["DataColumnId"]),
                        reader["ColumnName"].ToString(),
                        Convert.ToInt32(reader["ColumnTypeId"]),
                        Convert.ToBoolean(reader["IsCalculatedBit"])
                        ));
                }
                reader.Dispose();

                // The whole list is built first and assigned only at the end, so an error while
                // reading leaves the sheet's old Columns untouched. If several sheets share the
                // id, only the first gets the list; if none matches, FirstOrDefault returns null,
                // the assignment throws and the catch logs it.
                frmAvailableTemplates.SheetsConfigs.Where(s => s.SheetTableId == sheetTableId).FirstOrDefault().Columns = columns;

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get template sheet's column settings: " + e.Message, "Error");
            }
        }

        /// <summary>
        /// Returns the allowed values of one data column from Conf.getTemplateColumnListOfValues,
        /// in the order the procedure returns them; ValuePosition is stored but not used for
        /// sorting here. On error it returns the values read so far, possibly none.
        /// </summary>
        public static List<Sheet.Column.ListValue> GetColumnListOfValues(int dataColumnId)
        {
            var values = new List<Sheet.Column.ListValue>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getTemplateColumnListOfValues", DBConnection.sqlConnection);
                cmd.Parameters.Add("@DataColumnId", SqlDbType.Int).Value = dataColumnId;
                cmd.CommandType = CommandType.StoredProcedure;

                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    values.Add(
                        new Sheet.Column.ListValue(Convert.ToInt32(reader["ValueId"]), reader["Value"].ToString(), Convert.ToInt32(reader["ValuePosition"])));
                }
                reader.Dispose();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get list of values for template column: " + e.Message, "Error");
            }
            return values;
        }

        public static bool DataTableIsRenamed(int tableId, string newSheetName)
        {
            bool isRenamed = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.TemplateDataTableIsRenamed", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                cmd.Parameters.Add("@UIsheetName", SqlDbType.NVarChar, 64).Value = newSheetName;
                // The output value is read only after ExecuteNonQuery has finished; a NULL output
                // makes Convert.ToBoolean throw, which lands in the catch.
                cmd.Parameters.Add("@IsRenamed", SqlDbType.Bit).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                isRenamed = Convert.ToBoolean(cmd.Parameters["@IsRenamed"].Value);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                // Every failure reports false, so callers can tell an error apart from a false
                // answer only through the message box and the log.
                isRenamed = false;
                MessageBox.Show("Could not check if DataTable is renamed. See logs.");
                EventLogs.WriteEvent("Could not check if DataTable is renamed: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }

            return isRenamed;
        }

        public static string GetDataTableName(int tableId)
        {
            string name = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.getDataTableName", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                // Declared as NVarChar of size 64, the same size used for the sheet name passed to
                // the rename check.
                cmd.Parameters.Add("@TableName", SqlDbType.NVarChar, 64).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                name = cmd.Parameters["@TableName"].Value.ToString();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                name = "";
                MessageBox.Show("Could not get DataTable name. See logs.");
                EventLogs.WriteEvent("Could not get DataTable name: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }

            return name;
        }

        public static bool DataColumnIsRenamed(int columnId, string newColumnName)
        {
            bool isRenamed = false;

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.templateDataColumnIsRenamed", DBConnection.sqlConnection);
                cmd.Parameters.Add("@ColumnId", SqlDbType.Int).Value = columnId;
                cmd.Parameters.Add("@UIcolumnName", SqlDbType.NVarChar, 64).Value = newColumnName;
                cmd.Parameters.Add("@IsRenamed", SqlDbType.Bit).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                isRenamed = Convert.ToBoolean(cmd.Parameters["@IsRenamed"].Value);

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                isRenamed = false;
                MessageBox.Show("Could not check if DataColumn is renamed. See logs.");
                EventLogs.WriteEvent("Could not check if DataColumn is renamed: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }

            return isRenamed;
        }

        /// <summary>
        /// Returns the column's stored name from Data.getDataColumnName, or "" when the call fails
        /// or the output is NULL.
        /// </summary>
        public static string GetDataColumnName(int columnId)
        {
            string name = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.getDataColumnName", DBConnection.sqlConnection);
                cmd.Parameters.Add("@ColumnId", SqlDbType.Int).Value = columnId;
                cmd.Parameters.Add("@ColumnName", SqlDbType.NVarChar, 64).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                name = cmd.Parameters["@ColumnName"].Value.ToString();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                name = "";
                MessageBox.Show("Could not get DataColumn name. See logs.");
                EventLogs.WriteEvent("Could not get DataColumn name: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }

            return name;
        }

        public static string GetDataColumnParentTableName(int columnId)
        {
            string name = "";
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.getDataColumnParentTableName", DBConnection.sqlConnection);
                cmd.Parameters.Add("@ColumnId", SqlDbType.Int).Value = columnId;
                cmd.Parameters.Add("@TableName", SqlDbType.NVarChar, 64).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.ExecuteNonQuery();

                name = cmd.Parameters["@TableName"].Value.ToString();

                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                name = "";
                MessageBox.Show("Could not get DataColumn parent table name. See logs.");
                EventLogs.WriteEvent("Could not get DataColumn parent table name: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }

            return name;
        }

        /// <summary>
        /// Calls Conf.moveDataTablesBetweenModels with the template id and the source and target
        /// model ids. Nothing is returned, so the only sign of failure is the message box and log
        /// entry, and the caller cannot check success in code.
        /// </summary>
        public static void MoveTemplateToAnotherModel(int templateToMoveId, int fromModelId, int toModelId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.moveDataTablesBetweenModels", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TemplateToMoveId", SqlDbType.Int).Value = templateToMoveId;
                cmd.Parameters.Add("@FromModelId", SqlDbType.Int).Value = fromModelId;
                cmd.Parameters.Add("@ToModelId", SqlDbType.Int).Value = toModelId;
                cmd.CommandType = CommandType.StoredProcedure;

                // The affected-row count from ExecuteNonQuery is not used.
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception e)
            {
                MessageBox.Show("Could not move Template to another model. See logs.");
                EventLogs.WriteEvent("Could not move Template to another model: " + e.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
