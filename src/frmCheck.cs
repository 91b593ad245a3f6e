/*
 * Lists, in a read-only grid, the published rows that each configured data table yields together
 * with their user, version and segment, or the SQL error raised while reading that table. The
 * constructor only builds the controls, so the grid stays empty until a caller runs Check. Check
 * sends one batch to the server, copies its single result set into a DataTable of text columns and
 * binds it to the grid. A failure of the whole batch leaves the grid as it was and is written to
 * the event log.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Lannoza
{
    public partial class frmCheck : Form
    {
        public frmCheck()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks the whole database the way the User History batch goes through the data tables,
        /// with no date range: every enabled table in Conf.DataTables that has a non-empty
        /// MainDescriptionColumn is queried for its published rows with their user, major, minor
        /// and segment. A table whose query fails does not stop the loop; it adds a row holding
        /// the error number, severity, state, message and the failed SQL in the error columns.
        /// </summary>
        public void Check()
        {
            // The wait cursor is reset both after binding and in the catch block, so every path
            // through the method restores it.
            Cursor.Current = Cursors.WaitCursor;
            // The cursor splits each TableName at its first dot: "Data.Risk" gives schema "Data",
            // and "Risk" goes into the DataTable column. The temp table lives for the whole
            // session, so the inserts run by sp_executesql can fill it.
            string checkDataTables = "create table #tempCheckData (DataTable nvarchar(64),UserName nvarchar(60),Modified datetime,Major nvarchar(60),Minor int,Segment nvarchar(60)," +
                "RiskCategory nvarchar(max),ErrorNumber int,ErrorSeverity int,ErrorState int,ErrorMessage nvarchar(4000),ErrorSQL nvarchar(max)); declare @SQLstring nvarchar(max),@SchemaAndTable nvarchar(64),@MainDescCol nvarchar(60),@Table nvarchar(64)," +
                    "@Schema nvarchar(64); declare ModelTables_cursor cursor for " +
                    "SELECT [TableName],[MainDescriptionColumn] FROM [Conf].[DataTables] where [Enabled] = 1 and [MainDescriptionColumn] is not null and [MainDescriptionColumn] <> '' order by [TableId] asc; " +
                    "open ModelTables_cursor; fetch next from ModelTables_cursor into @SchemaAndTable,@MainDescCol; while @@FETCH_STATUS = 0 begin set @Schema = null; set @Table = null; set @SQLstring = null; " +
                    "select @Schema = left(@SchemaAndTable, charindex('.', @SchemaAndTable) - 1); select @Table = substring(@SchemaAndTable, charindex('.', @SchemaAndTable) + 1, len(@SchemaAndTable) - charindex('.', @SchemaAndTable)); " +
                    "select @SQLstring = 'insert into #tempCheckData(DataTable,UserName,Modified,Major,Minor,Segment,RiskCategory) SELECT distinct ''' + @Table + ''' AS DataTable, u.UserName AS UserName,m.PublishDate AS Modified, ma.MajorVersionName AS Major, m.MinorId AS Minor, dv.SegmentName AS Segment, r.' + @MainDescCol + ' AS RiskCategory FROM ' + @SchemaAndTable + ' r,Conf.VersionMinor m,Conf.VersionMajor ma,Security.Users u,Conf.Segments dv WHERE r.MinorId = m.MinorId and m.MajorId = ma.MajorId and m.PublishedByUserId = u.UserId'" +
                    " + ' and m.SegmentId = dv.SegmentId'; begin try exec sp_executesql @SQLstring; end try begin catch insert into #tempCheckData(DataTable,ErrorNumber,ErrorSeverity,ErrorState,ErrorMessage,ErrorSQL) " +
            "values(@Table,ERROR_NUMBER(),ERROR_SEVERITY(),ERROR_STATE(),ERROR_MESSAGE(),@SQLstring); end catch fetch next from ModelTables_cursor into @SchemaAndTable,@MainDescCol; end close ModelTables_cursor; deallocate ModelTables_cursor; select* from #tempCheckData; drop table #tempCheckData;";
            try
            {
                // DBConnection supplies the connection string, so the check runs against the
                // database set in the configuration window.
                using (SqlConnection connection = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand(checkDataTables, connection))
                    {
                        connection.Open();
                        // The final select is the only statement in the batch that returns rows,
                        // so the reader sees just one result set.
                        using (SqlDataReader dr = command.ExecuteReader())
                        {
                            // These column names must match the grid columns' FieldName values,
                            // because the grid binds by name.
                            DataTable dtNewData = new DataTable("newTable");
                            dtNewData.Columns.Add("DataTable", typeof(string));
                            dtNewData.Columns.Add("Name", typeof(string));
                            dtNewData.Columns.Add("Modified", typeof(string));
                            dtNewData.Columns.Add("Major", typeof(string));
                            dtNewData.Columns.Add("Minor", typeof(string));
                            dtNewData.Columns.Add("Segment", typeof(string));
                            dtNewData.Columns.Add("RiskCategory", typeof(string));
                            dtNewData.Columns.Add("ErrorNumber", typeof(string));
                            dtNewData.Columns.Add("ErrorSeverity", typeof(string));
                            dtNewData.Columns.Add("ErrorState", typeof(string));
                            dtNewData.Columns.Add("ErrorMessage", typeof(string));
                            dtNewData.Columns.Add("ErrorSQL", typeof(string));

                            while (dr.Read())
                            {
                                // Values go in by position, which is how the reader's UserName
                                // lands in the Name column. Data rows carry DBNull in the error
                                // columns, and error rows carry DBNull in the data columns.
                                dtNewData.Rows.Add(new object[] { dr["DataTable"], dr["UserName"], dr["Modified"], dr["Major"], dr["Minor"], dr["Segment"], dr["RiskCategory"],
                                    dr["ErrorNumber"], dr["ErrorSeverity"], dr["ErrorState"], dr["ErrorMessage"], dr["ErrorSQL"] });
                            }

                            // Each call replaces the grid's whole data source, so earlier results
                            // disappear.
                            gridControl1.DataSource = dtNewData;
                            gridControl1.RefreshDataSource();
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                // Only the exception message is logged, with the level "Error"; the user sees no
                // dialog.
                EventLogs.WriteEvent("Check : Could not check the data tables -> " + ex.Message, "Error");
            }
        }
    }
}
