/*
 * Lets the user pick a date range and one of two history views, then loads that history from SQL
 * Server into one of two grids that fill the same area below the top panel. The Retrieve click
 * picks the query from the radio buttons, shows only the matching grid, and calls one refresh
 * method. Each refresh method reads the picker dates as date-only parameters, copies the reader
 * rows into a new DataTable of string columns, and binds it to its grid. On failure it writes an
 * event-log entry and restores the cursor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Lannoza {
    public partial class frmUserActivities : Form {
        public frmUserActivities() {
            InitializeComponent();
        }
        #region UserActivities
       
        /// <summary>
        /// Runs one T-SQL batch that walks the enabled rows of Conf.DataTables that have a
        /// non-empty MainDescriptionColumn, in TableId order. For each row it splits the table name
        /// at the first dot into schema and table, then builds and runs an insert into a temp
        /// table. The configured description column is returned as RiskCategory.
        /// </summary>
        private void RefreshDataUserHistory()
        {
            Cursor.Current = Cursors.WaitCursor;
            // If one table's dynamic insert fails, the catch adds an error row instead of stopping
            // the loop. That row holds the error number under UserName, the severity under Major,
            // the state under Minor, the message under Segment and the failing SQL text under
            // RiskCategory. Error rows therefore appear in the grid next to real data.
            string createTempTable = "create table #tempCheckData (DataTable nvarchar(64),UserName nvarchar(60),Modified datetime,Major nvarchar(60),Minor int,Segment nvarchar(max)," +
                "RiskCategory nvarchar(max)); declare @SQLstring nvarchar(max),@SchemaAndTable nvarchar(64),@MainDescCol nvarchar(60),@Table nvarchar(64)," +
                    "@Schema nvarchar(64),@ParamDef nvarchar(512); set @ParamDef = '@SQLparamDateFrom datetime,@SQLparamDateTo datetime'; declare ModelTables_cursor cursor for " +
                    "SELECT [TableName],[MainDescriptionColumn] FROM [Conf].[DataTables] where [Enabled] = 1 and [MainDescriptionColumn] is not null and [MainDescriptionColumn] <> '' order by [TableId] asc; " +
                    "open ModelTables_cursor; fetch next from ModelTables_cursor into @SchemaAndTable,@MainDescCol; while @@FETCH_STATUS = 0 begin set @Schema = null; set @Table = null; set @SQLstring = null; " +
                    "select @Schema = left(@SchemaAndTable, charindex('.', @SchemaAndTable) - 1); select @Table = substring(@SchemaAndTable, charindex('.', @SchemaAndTable) + 1, len(@SchemaAndTable) - charindex('.', @SchemaAndTable)); " +
                    "select @SQLstring = 'insert into #tempCheckData SELECT distinct ''' + @Table + ''' AS DataTable, u.UserName AS UserName,m.PublishDate AS Modified, ma.MajorVersionName AS Major, m.MinorId AS Minor, dv.SegmentName AS Segment, r.' + @MainDescCol + ' AS RiskCategory FROM ' + @SchemaAndTable + ' r,Conf.VersionMinor m,Conf.VersionMajor ma,Security.Users u,Conf.Segments dv WHERE r.MinorId = m.MinorId and m.MajorId = ma.MajorId and m.PublishedByUserId = u.UserId'" + 
                    " + ' and m.SegmentId = dv.SegmentId and m.PublishDate >= @SQLparamDateFrom and m.PublishDate < dateadd(d,1,@SQLparamDateTo)'; begin try exec sp_executesql @SQLstring, @ParamDef, @SQLparamDateFrom = @dateFrom, @SQLparamDateTo = @DateTo; end try begin catch insert into #tempCheckData(DataTable,UserName,Modified,Major,Minor,Segment,RiskCategory) " +
            "values(@Table,ERROR_NUMBER(),GETUTCDATE(),ERROR_SEVERITY(),ERROR_STATE(),ERROR_MESSAGE(),@SQLstring); end catch fetch next from ModelTables_cursor into @SchemaAndTable,@MainDescCol; end close ModelTables_cursor; deallocate ModelTables_cursor; select* from #tempCheckData; drop table #tempCheckData;";
            try
            {
                using (SqlConnection connection = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand(createTempTable, connection))
                    {
                        // SqlDbType.Date drops the time of day from the pickers. The batch keeps
                        // PublishDate from @DateFrom up to the start of the day after @DateTo. For
                        // example, 1 Jan to 1 Jan covers from 1 Jan 00:00 up to, but not
                        // including, 2 Jan 00:00.
                        command.Parameters.Add("@DateFrom", SqlDbType.Date).Value
                         = pickerDateFrom.Value;
                        command.Parameters.Add("@DateTo", SqlDbType.Date).Value
                         = pickerDateTo.Value;
                        connection.Open();
                        using (SqlDataReader dr = command.ExecuteReader())
                        {
                            // The column names match the grid columns' FieldName values. The
                            // reader's UserName goes into Name, because the grid column is bound
                            // to "Name". Every value is stored as a string, so dates and minor
                            // numbers sort as text in the grid.
                            DataTable dtNewData = new DataTable("newTable");
                            dtNewData.Columns.Add("DataTable", typeof(string));
                            dtNewData.Columns.Add("Name", typeof(string));
                            dtNewData.Columns.Add("Modified", typeof(string));
                            dtNewData.Columns.Add("Major", typeof(string));
                            dtNewData.Columns.Add("Minor", typeof(string));
                            dtNewData.Columns.Add("Segment", typeof(string));
                            dtNewData.Columns.Add("RiskCategory", typeof(string));

                            if (dr.HasRows && dr != null)
                            {
                                while (dr.Read())
                                {
                                    dtNewData.Rows.Add(new object[] { dr["DataTable"], dr["UserName"], dr["Modified"], dr["Major"], dr["Minor"], dr["Segment"], dr["RiskCategory"] });
                                }
                            }

                            // A new table is bound even when the reader has no rows, so an empty
                            // result clears the previous results.
                            gridUserHistory.DataSource = dtNewData;
                            gridUserHistory.RefreshDataSource();
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // An exception before the binding step leaves the grid showing whatever it showed
                // before. The error is only written to the event log.
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("User : Could not read User History -> " + ex.Message, "Error");
            }
        }
       
        private void RefreshDataLogin()
        {
            Cursor.Current = Cursors.WaitCursor;
            // This query uses the same date window as the user history: it includes every login up
            // to the end of the @DateTo day. The results are ordered oldest first.
            string loginHistoryQuery = "SELECT u.UserName AS Name, l.TimeStamp FROM Security.Users u, Security.LoginHistory l WHERE l.UserId = u.UserId and l.TimeStamp >= @DateFrom and l.TimeStamp < dateadd(d, 1, @DateTo) order by l.TimeStamp;";
            try
            {
                using (SqlConnection connection = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand command = new SqlCommand(loginHistoryQuery, connection))
                    {
                        command.Parameters.Add("@DateFrom", SqlDbType.Date).Value
                        = pickerDateFrom.Value;
                        command.Parameters.Add("@DateTo", SqlDbType.Date).Value
                         = pickerDateTo.Value;
                        connection.Open();
                        using (SqlDataReader dr = command.ExecuteReader())
                        {
                            DataTable dtNewData = new DataTable("newTable");
                            dtNewData.Columns.Add("Timestamp", typeof(string));
                            dtNewData.Columns.Add("Name", typeof(string));

                            if (dr.HasRows && dr != null)
                            {
                                while (dr.Read())
                                {
                                    // The query returns TimeStamp, and SqlDataReader's name lookup
                                    // falls back to a case-insensitive match, so "Timestamp" still
                                    // finds it.
                                    dtNewData.Rows.Add(new object[] { dr["Timestamp"], dr["Name"] });
                                }
                            }

                            gridLoginHistory.DataSource = dtNewData;
                            gridLoginHistory.RefreshDataSource();
                        }
                    }
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                EventLogs.WriteEvent("User : Could not read User Logins -> " + ex.Message, "Error");
            }
        }
 

        /// <summary>
        /// Both grids are docked to fill the same area, so toggling their Visible flags decides
        /// which one shows. User History is checked by default in the designer, so Retrieve loads
        /// user history unless Login History is selected.
        /// </summary>
        private void btnRetrieve_Click(object sender, EventArgs e)
        {
            if (btnLoginHistory.Checked)
            {
                gridLoginHistory.Visible = true;
                gridUserHistory.Visible = false;
                RefreshDataLogin();
            }
            else
            {
                gridLoginHistory.Visible = false;
                gridUserHistory.Visible = true;
                RefreshDataUserHistory();
            }
        }
        #endregion
    }
}
