/*
 * Runs stored procedures and ad hoc SQL in the database named by DBConnection.DB over the shared
 * DBConnection.sqlConnection. The work covers saving a generated template's basic info, data
 * tables, columns and list values, attaching templates and tables to models, looking up table and
 * column ids by name, and reading model watermarks and the model groups and models still
 * available. Every method builds a new SqlCommand on that one connection and never opens it, so
 * the connection must already be open; a closed one throws and lands in the method's catch. No
 * exception leaves these methods: writers show a message box and log, lookups also return -1 or an
 * empty string, and the list readers only log and return what they have read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Lannoza.CoreModels;

namespace Lannoza
{
    /// <summary>
    /// Holds no state of its own; the connection and database name come from the static
    /// DBConnection members and are read again on every call.
    /// </summary>
    class GeneratorAndEditorSQL
    {
        /// <summary>
        /// Sends one call to Data.saveTemplateBasicInfo, with action as a one-character code whose
        /// meaning lives in the procedure. Parameters with a fixed size cut longer strings before
        /// sending: a 70-character name arrives as its first 64 characters, and a longer action as
        /// its first character. The caller gets no result or error, since a failure only shows a
        /// box and writes the log.
        /// </summary>
        public static void ModifyTemplateBasicInfo(string action, int templateId, string name, string description, string user)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // A three-part name of database, schema Data and procedure, so the call works
                // whatever the connection's current database is.
                var cmd = new SqlCommand(DBConnection.DB + ".Data.saveTemplateBasicInfo", DBConnection.sqlConnection);
                cmd.Parameters.Add("@Action", SqlDbType.NVarChar, 1).Value = action;
                cmd.Parameters.Add("@TemplateId", SqlDbType.Int).Value = templateId;
                cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 64).Value = name;
                cmd.Parameters.Add("@Desc", SqlDbType.NVarChar, 120).Value = description;
                cmd.Parameters.Add("@User", SqlDbType.NVarChar, 20).Value = user;
                // A variable-length output parameter needs an explicit size, or ExecuteNonQuery
                // rejects the command before it reaches the server.
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                // Without StoredProcedure the text would run as a plain batch and the named
                // parameters would not bind to the procedure's arguments.
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                // Reset here and again in the catch, because an exception skips this line.
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not insert new Template basic info. See logs.");
                EventLogs.WriteEvent("Could not insert new Template basic info: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes the template by name (cut to 64 characters) and the model by id to
        /// Data.attachTemplateToModel; a failure reaches the user and the log but not the caller.
        /// </summary>
        public static void AttachTemplateToModel(string templateName, long modelId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.attachTemplateToModel", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TemplateName", SqlDbType.NVarChar, 64).Value = templateName;
                cmd.Parameters.Add("@ModelId", SqlDbType.Int).Value = modelId;
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not attach Template to Model. See logs.");
                EventLogs.WriteEvent("Could not attach Template to Model: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Saves one data table definition through Data.modDataTables: name, description, sheet
        /// name, the select, insert and delete SQL text, two int flags and the sheet's position
        /// index. The name, description and sheet name are cut to 64, 128 and 32 characters. The
        /// three command texts have no size, so their size is taken from each value and they go
        /// through whole.
        /// </summary>
        public static void ModifyTemplateDataTable(string action, int tableId, string tableName, string tableDesc, string sheetName, string selectCmd, string insertCmd, string deleteCmd, int isProtected, int isTable, int sheetPositionIndex)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.modDataTables", DBConnection.sqlConnection);
                cmd.Parameters.Add("@Action", SqlDbType.NVarChar, 1).Value = action;
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                cmd.Parameters.Add("@TableName", SqlDbType.NVarChar, 64).Value = tableName;
                cmd.Parameters.Add("@TableDesc", SqlDbType.NVarChar, 128).Value = tableDesc;
                cmd.Parameters.Add("@SheetName", SqlDbType.NVarChar, 32).Value = sheetName;
                cmd.Parameters.Add("@SelectCommand", SqlDbType.NVarChar).Value = selectCmd;
                cmd.Parameters.Add("@InsertCommand", SqlDbType.NVarChar).Value = insertCmd;
                cmd.Parameters.Add("@DeleteCommand", SqlDbType.NVarChar).Value = deleteCmd;
                cmd.Parameters.Add("@IsProtected", SqlDbType.Int).Value = isProtected;
                cmd.Parameters.Add("@IsTable", SqlDbType.Int).Value = isTable;
                cmd.Parameters.Add("@SheetPositionIndex", SqlDbType.Int).Value = sheetPositionIndex;              
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not insert new Template DataTable. See logs.");
                EventLogs.WriteEvent("Could not insert new Template DataTable: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Attaches by table id. GetTableId can supply the id from a table's name, and its -1
        /// failure value would be passed on here unchanged.
        /// </summary>
        public static void AttachDataTableToModel(int tableId, long modelId)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.attachDataTableToModel", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                cmd.Parameters.Add("@ModelId", SqlDbType.Int).Value = modelId;
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not attach DataTable to Model. See logs.");
                EventLogs.WriteEvent("Could not attach DataTable to Model: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the id through an output parameter of Data.getIdForDataTableName instead of a
        /// result set.
        /// </summary>
        public static int GetTableId(string tableName)
        {
            int returnValue;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.getIdForDataTableName", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TableName", SqlDbType.NVarChar, 64).Value = tableName;
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                // A NULL output arrives as DBNull, and Convert.ToInt32 throws InvalidCastException
                // on it, so a name the procedure does not resolve also ends in the catch and
                // returns -1 with a message box.
                returnValue = Convert.ToInt32(cmd.Parameters["@TableId"].Value);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                // -1 is the only failure signal the caller receives.
                returnValue = -1;
                MessageBox.Show("Could not get TableId from DataTable name. See logs.");
                EventLogs.WriteEvent("Could not get TableId from DataTable name: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
            return returnValue;
        }

        public static void ModifyTemplateColumn(string action, int dataColumnId, int tableId, string columnName, int columnType, int isCalculated, int columnPosition)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.modDataColumn", DBConnection.sqlConnection);
                cmd.Parameters.Add("@Action", SqlDbType.NVarChar, 1).Value = action;
                cmd.Parameters.Add("@DataColumnId", SqlDbType.Int).Value = dataColumnId;
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                cmd.Parameters.Add("@ColumnName", SqlDbType.NVarChar, 64).Value = columnName;
                cmd.Parameters.Add("@ColumnTypeId", SqlDbType.Int).Value = columnType;
                cmd.Parameters.Add("@IsCalculated", SqlDbType.Int, 32).Value = isCalculated;
                cmd.Parameters.Add("@ColumnPosition", SqlDbType.Int).Value = columnPosition;
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not insert new Template DataTable. See logs.");
                EventLogs.WriteEvent("Could not insert new Template DataTable: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        public static int GetDataColumnId(int tableId, string columnName)
        {
            int returnValue;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.getDataColumnId", DBConnection.sqlConnection);
                cmd.Parameters.Add("@TableId", SqlDbType.Int).Value = tableId;
                cmd.Parameters.Add("@ColumnName", SqlDbType.NVarChar, 64).Value = columnName;
                cmd.Parameters.Add("@DataColumnId", SqlDbType.Int).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                returnValue = Convert.ToInt32(cmd.Parameters["@DataColumnId"].Value);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                returnValue = -1;
                MessageBox.Show("Could not get DataColumnId. See logs.");
                EventLogs.WriteEvent("Could not get DataColumnId: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
            return returnValue;
        }

        public static void ModifyTemplateListValue(string action, int valueId, string value, int dataColumnId, int valuePositionIndex)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Data.modValueOfGeneratedList", DBConnection.sqlConnection);
                cmd.Parameters.Add("@Action", SqlDbType.NVarChar, 1).Value = action;
                cmd.Parameters.Add("@ValueId", SqlDbType.Int).Value = valueId;
                cmd.Parameters.Add("@Value", SqlDbType.NVarChar, 256).Value = value;
                cmd.Parameters.Add("@DataColumnId", SqlDbType.Int).Value = dataColumnId;
                cmd.Parameters.Add("@ValuePosition", SqlDbType.Int).Value = valuePositionIndex;
                cmd.Parameters.Add("@Message", SqlDbType.NVarChar, 1024).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not insert new Template Value for List. See logs.");
                EventLogs.WriteEvent("Could not insert new Template Value for List: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs caller-supplied SQL text as one batch with no parameters and no result; errors are
        /// shown and logged like the other writers.
        /// </summary>
        public static void ExecuteSQLCommand(string createSQLcmd)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The USE prefix makes unqualified names in the text resolve in the template
                // database: with DB set to Prod and the text CREATE TABLE T (A int), the batch
                // sent is USE Prod; CREATE TABLE T (A int). The switch persists on the shared
                // connection after the batch, which the other methods here ignore because they use
                // three-part names.
                var cmd = new SqlCommand("USE " + DBConnection.DB + "; "  + createSQLcmd, DBConnection.sqlConnection);
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                MessageBox.Show("Could not execute SQL command. See logs.");
                EventLogs.WriteEvent("Could not execute SQL command: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads a model's watermark from Conf.getModelWatermark through a 120-character output
        /// parameter.
        /// </summary>
        public static string GetModelWatermark(long modelId)
        {
            string returnValue;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getModelWatermark", DBConnection.sqlConnection);
                cmd.Parameters.Add("@ModelId", SqlDbType.Int).Value = modelId;
                cmd.Parameters.Add("@ModelWatermark", SqlDbType.NVarChar, 120).Direction = ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.ExecuteNonQuery();
                // Convert.ToString turns a NULL output (DBNull) into an empty string, so an
                // unknown model and a failed call both return an empty string, and only the
                // failure shows a message box.
                returnValue = Convert.ToString(cmd.Parameters["@ModelWatermark"].Value);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                returnValue = "";
                MessageBox.Show("Could not get ModelWatermark. See logs.");
                EventLogs.WriteEvent("Could not get ModelWatermark: " + exc.Message, "Error");
                Cursor.Current = Cursors.Default;
            }
            return returnValue;
        }

        /// <summary>
        /// Lists model groups from Conf.getModelGroupsWithoutGeneratedTemplate, passing the current
        /// template's group id to the procedure. Unlike the methods above, a failure is only
        /// logged, with no message box. The list comes back empty if the call failed, or holding
        /// only the rows read before an error.
        /// </summary>
        public static List<ModelGroup> GetAvailableModelGroups(int currentTemplateModelGroupId)
        {
            var list = new List<ModelGroup>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getModelGroupsWithoutGeneratedTemplate", DBConnection.sqlConnection);
                cmd.Parameters.Add("@CurrentTemplateModelGroupId", SqlDbType.Int).Value = currentTemplateModelGroupId;
                cmd.CommandType = CommandType.StoredProcedure;
                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // ModelGroupId goes through Convert.ToInt32, which throws on NULL and ends the
                    // read. The text columns use ToString, which turns NULL into an empty string.
                    list.Add(new ModelGroup(
                        Convert.ToInt32(reader["ModelGroupId"]),
                        reader["ModelGroupName"].ToString(),
                        reader["Description"].ToString()
                    ));
                }
                // Disposing the reader frees the shared connection for its next command, since a
                // SqlConnection allows one open reader at a time unless multiple active result
                // sets are enabled.
                reader.Dispose();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get available model groups: " + exc.Message, "Error");
            }
            return list;
        }

        /// <summary>
        /// Follows the same pattern as GetAvailableModelGroups for the models of the chosen group,
        /// via Conf.getModelsWithoutGeneratedTemplate, also passing the current template's model
        /// id. Each row also carries the model's watermark.
        /// </summary>
        public static List<Model> GetAvailableModels(long selectedModelGroupId, int currentTemplateModelId)
        {
            var list = new List<Model>();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                var cmd = new SqlCommand(DBConnection.DB + ".Conf.getModelsWithoutGeneratedTemplate", DBConnection.sqlConnection);
                cmd.Parameters.Add("@ModelGroupId", SqlDbType.Int).Value = selectedModelGroupId;
                cmd.Parameters.Add("@CurrentTemplateModelId", SqlDbType.Int).Value = currentTemplateModelId;
                cmd.CommandType = CommandType.StoredProcedure;
                var reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    list.Add(new Model(
                        Convert.ToInt32(reader["ModelId"]),
                        reader["ModelName"].ToString(),
                        reader["ModelDescription"].ToString(),
                        reader["ModelWatermark"].ToString()
                    ));
                }
                reader.Dispose();
                Cursor.Current = Cursors.Default;
            }
            catch (Exception exc)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("Could not get available models: " + exc.Message, "Error");
            }
            return list;
        }
    }
}
