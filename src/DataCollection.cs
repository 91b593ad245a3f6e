/*
 * Static data access for a versioned model configuration held in SQL Server. It reads and writes
 * model groups, models, segments, major and minor versions, users and segment access, and it
 * copies or moves data rows from one minor version to another. Each method opens its own
 * SqlConnection from DBConnection.ConnectionString, runs one parameterized batch and disposes the
 * connection; the class has no fields of its own. Most write batches wrap their statements in a
 * T-SQL TRY/CATCH with a transaction and return any failure in an @Message output parameter, which
 * the C# side shows in a MessageBox and usually hands back through errorMessage. Data rows are
 * tied to a version by their MinorId, and the copy and move batches build INSERT or UPDATE
 * statements at run time from INFORMATION_SCHEMA column lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using Lannoza.CoreModels;

namespace Lannoza
{
    /// <summary>
    /// All members are static and every call works on its own connection, so nothing here needs to
    /// be created or disposed by a caller and no call depends on an earlier one. The only shared
    /// inputs are the static DBConnection members read at call time. Readers return lists and log
    /// failures; writers either report through an out errorMessage or only show a MessageBox,
    /// depending on the method.
    /// </summary>
    class DataCollection
    {
#region "Fetchers"

        /// <summary>
        /// Reads every model group, ordered by name, into ModelGroup objects. No failure reaches
        /// the caller: any exception is logged and whatever rows were added before it are returned,
        /// so an empty list can mean either no groups or a failed read.
        /// </summary>
        public static List<ModelGroup> GetModelGroups()
        {
            var modelGroup = new List<ModelGroup>();
            // Description is read with ToString, and DBNull.ToString() returns an empty string, so
            // a NULL description arrives as "". ModelGroupId goes through Convert.ToInt32, which
            // throws on DBNull and would end the read early.
            const string sQueryString = @"select ModelGroupId, ModelGroupName, Description from Conf.ModelGroups order by ModelGroupName";

            try
            {
                // A new connection is opened for each call and disposed when the using block ends,
                // even when an exception leaves the block; the connection string is the same one
                // every method in this class uses.
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            // With no matching rows the loop is skipped and the empty list is
                            // returned, with nothing logged.
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // Columns are looked up by name, so the order of columns in
                                    // the select does not matter; the constructor receives id,
                                    // name and description in that order.
                                    modelGroup.Add(new ModelGroup(
                                                        Convert.ToInt32(rdr["ModelGroupId"]),
                                                        rdr["ModelGroupName"].ToString(),
                                                        rdr["Description"].ToString()));
                                }
                            }
                         }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, under the "Error" category; the stack
                // trace is not written.
                EventLogs.WriteEvent("User : Could not get model group list -> " + ex.Message, "Error");
            }
            // The list is created before the try, so the method never returns null and the caller
            // can iterate the result even after a logged failure.
            return modelGroup;
        }

        /// <summary>
        /// Lists the models of one group, sorted by name. An unknown group id gives an empty list
        /// rather than an error. The long id is bound to an Int parameter, so it must fit in 32
        /// bits; a larger value fails when the command runs and is logged like any other error.
        /// </summary>
        public static List<Model> GetModelsInGroup(long modelGroupId)
        {
            var models = new List<Model>();
            // ModelWatermark comes back as text. CreateModel fills it with newid(), so for models
            // created through this class it holds a GUID string.
            const string sQueryString = @"select ModelId, ModelName, ModelDescription, ModelWatermark from Conf.Models where ModelGroupId = @ModelGroupId order by ModelName";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // The group id travels as a typed parameter, so the SQL text stays
                        // constant and the value is never part of the statement text.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // Four values map by position to the Model constructor: id,
                                    // name, description and watermark. NULL text columns become
                                    // empty strings through ToString.
                                    models.Add(new Model(
                                                        Convert.ToInt32(rdr["ModelId"]),
                                                        rdr["ModelName"].ToString(),
                                                        rdr["ModelDescription"].ToString(),
                                                        rdr["ModelWatermark"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed read is logged and the partly filled list is still returned below; the
                // caller gets no other signal.
                EventLogs.WriteEvent("User : Could not get model list -> " + ex.Message, "Error");
            }
            return models;
        }


        /// <summary>
        /// Returns the segments that have at least one minor version row for the given model,
        /// sorted by name. Segments are not tied to a model by any column of their own; the link
        /// exists only through Conf.VersionMinor, so a segment appears here once CreateSegment has
        /// written its first minor and drops out after DeleteSegment removes its minors.
        /// </summary>
        public static List<Segment> GetSegmentsInModel(long modelId)
        {
            var segments = new List<Segment>();
            // IsEnabled is turned into the text "Yes" or "No" inside SQL, and NULL counts as "No".
            // The IN subquery keeps one row per segment even when the segment has many minors for
            // this model.
            const string sQueryString = @"select SegmentId, SegmentName,
                                                 SegmentDescription,
                                                 case when isnull(IsEnabled,0) = 0 then 'No' else 'Yes' end IsEnabled
                                                    from Conf.Segments
                                                    where SegmentId in (select SegmentId from Conf.VersionMinor where ModelId = @ModelId)
                                                    order by SegmentName";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // The model id is a long in C# but an Int parameter on the wire; the same
                        // pattern holds for every id parameter in this class.
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // This four-argument Segment constructor takes the IsEnabled
                                    // text as its last value; GetSegmentsInMajor uses a
                                    // six-argument overload of the same type with different
                                    // meanings per position.
                                    segments.Add(new Segment(
                                                        Convert.ToInt32(rdr["SegmentId"]),
                                                        rdr["SegmentName"].ToString(),
                                                        rdr["SegmentDescription"].ToString(),
                                                        rdr["IsEnabled"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a caller showing this list cannot tell a
                // failed read from a model without segments.
                EventLogs.WriteEvent("User : Could not get segment list -> " + ex.Message, "Error");
            }
            // Whatever was read before any failure is returned; the list itself is never null.
            return segments;
        }


        /// <summary>
        /// Lists all major versions of a model group, with the Open flag as "Yes" or "No".
        /// CreateMajor closes the open major when it adds a new one, and DeleteMajor reopens the
        /// version numbered one below the one it removes, so the flag shown here reflects those two
        /// methods.
        /// </summary>
        public static List<MajorVersion> GetMajorsInGroup(long modelGroupId)
        {
            var mv = new List<MajorVersion>();
            // Ordering is by MajorId descending, so the most recently inserted major comes first.
            // NULL in the Open column reads as "No", the same way the other flags are mapped.
            const string sQueryString = @"select MajorId, MajorVersionNumber,
                                                    MajorVersionName,
                                                    Description,
                                                    CreateDate,
                                                    case when isnull([Open],0) = 0 then 'No' else 'Yes' end [Open]
                                                    from Conf.VersionMajor
                                                    where ModelGroupId = @ModelGroupId
                                                    order by MajorId desc;";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // An unknown group id simply returns no rows and an empty list.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // Six values map by position; CreateDate goes through
                                    // Convert.ToDateTime, so a NULL there would throw, end the
                                    // loop and leave only the rows read so far in the list.
                                    mv.Add(new MajorVersion(
                                                Convert.ToInt32(rdr["MajorId"]),
                                                Convert.ToInt32(rdr["MajorVersionNumber"]),
                                                rdr["MajorVersionName"].ToString(),
                                                rdr["Description"].ToString(),
                                                Convert.ToDateTime(rdr["CreateDate"]),
                                                rdr["Open"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Like the other readers, the failure is only logged; the caller still receives a
                // list.
                EventLogs.WriteEvent("User : Could not get major versions list -> " + ex.Message, "Error");
            }
            return mv;
        }

#endregion

#region "Security and Access Functions"

        /// <summary>
        /// Returns the users by name, without their password hashes. Soft-deleted users are left
        /// out unless includeDeleted is true. The flags come back as the text "Yes" or "No", and a
        /// null flag reads as "No". On error the list may be empty or partly filled; the error is
        /// logged, not thrown.
        /// </summary>
        public static List<User> GetUsers(bool includeDeleted)
        {
            var users = new List<User>();
            // The WHERE clause keeps a row when it is not deleted or when the caller asked for
            // deleted rows too. With includeDeleted false, @IncludeDeleted is 0 and only rows with
            // isnull(IsDeleted,0) = 0 pass; with true, the second test is true for every row, so
            // all users are returned, deleted ones with IsDeleted "Yes".
            const string sQueryString = @"select UserId, UserName, UserEmail, UserADLogin, UserLogin,
                                                 case when isnull(IsEnabled,0) = 0 then 'No' else 'Yes' end IsEnabled,
                                                 case when isnull(IsAdministrator,0) = 0 then 'No' else 'Yes' end IsAdministrator,
                                                 case when isnull(IsDeleted,0) = 0 then 'No' else 'Yes' end IsDeleted
                                                    from Security.Users
                                                    where isnull(IsDeleted,0) = 0 or @IncludeDeleted = 1
                                                    order by UserName";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // The bool is sent as a Bit, so true arrives as 1 and matches the
                        // "@IncludeDeleted = 1" test.
                        cmd.Parameters.Add("@IncludeDeleted", System.Data.SqlDbType.Bit).Value = includeDeleted;
                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // Eight values map by position: id, name, email, AD login,
                                    // login, then the three Yes/No texts in the order enabled,
                                    // administrator, deleted.
                                    users.Add(new User(
                                                        Convert.ToInt32(rdr["UserId"]),
                                                        rdr["UserName"].ToString(),
                                                        rdr["UserEmail"].ToString(),
                                                        rdr["UserADLogin"].ToString(),
                                                        rdr["UserLogin"].ToString(),
                                                        rdr["IsEnabled"].ToString(),
                                                        rdr["IsAdministrator"].ToString(),
                                                        rdr["IsDeleted"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log text carries the "User :" prefix used by all readers here.
                EventLogs.WriteEvent("User : Could not get user list -> " + ex.Message, "Error");
            }
            return users;
        }

        /// <summary>
        /// Answers whether a Security.UserAccess row links the user to the segment. Any database
        /// error also yields false, so a failure cannot be told apart from a denial by the return
        /// value. The user's IsEnabled and IsDeleted flags are not read here; DeleteUser, and
        /// ModifyUser when it disables a user, remove that user's access rows instead.
        /// </summary>
        public static bool UserCanAccessSegment(int userId, long segmentId)
        {
            var bReturn = false;
            // The join to Security.Users also requires the user row to exist, so an access row
            // whose UserId has no user gives false.
            const string sQueryString = @"select 1 from Security.Users u, Security.UserAccess ua where u.UserId = ua.UserId and ua.SegmentId = @SegmentId and u.UserId = @UserId";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // The segment id is a long bound to an Int parameter, the same as
                        // elsewhere in this class.
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;

                        conn.Open();
                        // ExecuteScalar returns the first column of the first row, or null when
                        // the query yields no row; only the presence of a row matters, the
                        // constant 1 itself is never read.
                        object oRes = cmd.ExecuteScalar();
                        // A non-null result means at least one access row matched; duplicates, if
                        // any, still give true.
                        if (oRes != null)
                        {
                            bReturn = true;
                        }
                        else
                        {
                            bReturn = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                bReturn = false;
                // The error is logged but not shown, unlike the writer methods, which also display
                // a MessageBox.
                EventLogs.WriteEvent("User : Could not check segment access -> " + ex.Message, "Error");
            }
            // Returns false unless the scalar query returned a row without an exception.
            return bReturn;

        }

        /// <summary>
        /// Overwrites a user's profile fields and flags and stamps Modified with server time, all
        /// in one transaction. The password hash changes only when hashPass is non-empty, so
        /// passing "" keeps the stored hash. Disabling the user also deletes every segment access
        /// row of that user, so enabling the user again does not restore access; AddSegmentAccess
        /// has to be called again.
        /// </summary>
        public static void ModifyUser(int userId, string userName, string userEmail, string userAdLogin, string userLogin, bool isEnabled, bool isAdmin, string hashPass, out string errorMessage)
        {
            // @Message is set to '' first so that an untouched value means success. The CATCH
            // block rolls back only while a transaction is still open (@@TRANCOUNT > 0) and stores
            // 'DB Error -> ' followed by the server text. Because the batch catches its own
            // errors, ExecuteNonQuery does not throw for them and the C# catch below is not
            // reached.
            const string sStoredProcedureCall = @"set @Message = '';

                                                BEGIN TRY
                                                    BEGIN TRANSACTION
                                                        update Security.Users set
                                                        UserName = @UserName,
                                                        UserEmail = @UserEmail,
                                                        UserADLogin = @UserADLogin,
                                                        UserLogin = @UserLogin,
                                                        IsEnabled = @IsEnabled,
                                                        Modified = getdate(),
                                                        IsAdministrator = @IsAdministrator
                                                        where UserId = @UserId;

                                                        if @HashedPassword <> ''
                                                        begin
                                                            update Security.Users set
                                                            HashedPassword = @HashedPassword
                                                            where UserId = @UserId;
                                                        end
                                                        if @IsEnabled = 0
                                                        begin
                                                            delete from Security.UserAccess
                                                            where UserId = @UserId;
                                                        end


                                                    COMMIT TRAN;
                                                END TRY
                                                BEGIN CATCH
                                                    IF @@TRANCOUNT > 0
                                                    begin
                                                        ROLLBACK TRAN;
                                                    end

                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        // The sizes cap the strings sent: 60 characters for name and email, 20 for
                        // each login and 50 for the hash. SqlParameter sends at most Size
                        // characters of a string value, so longer input is shortened rather than
                        // rejected.
                        cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar, 60).Value = userName;
                        cmd.Parameters.Add("@UserEmail", System.Data.SqlDbType.NVarChar, 60).Value = userEmail;
                        cmd.Parameters.Add("@UserADLogin", System.Data.SqlDbType.NVarChar, 20).Value = userAdLogin;
                        cmd.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar, 20).Value = userLogin;
                        // The two flags are sent as Bit; the batch compares @IsEnabled with 0 to
                        // decide whether to delete access rows.
                        cmd.Parameters.Add("@IsEnabled", System.Data.SqlDbType.Bit).Value = isEnabled;
                        cmd.Parameters.Add("@IsAdministrator", System.Data.SqlDbType.Bit).Value = isAdmin;
                        // An empty hash is sent as-is and is what the batch tests with
                        // "@HashedPassword <> ''".
                        cmd.Parameters.Add("@HashedPassword", System.Data.SqlDbType.NVarChar, 50).Value = hashPass;
                        // Output only; its 1024-character size bounds how much of the server error
                        // text can come back.
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        // One round trip runs the whole batch, including the transaction and its
                        // CATCH block.
                        cmd.ExecuteNonQuery();
                        // The batch always assigns @Message, so after a completed run this reads
                        // "" on success and the error text otherwise.
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        if (sResult != "")
                        {
                            // The database error is shown to the user and returned, but it is not
                            // written to the event log on this path; only .NET exceptions below
                            // are logged.
                            MessageBox.Show("Error : " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Reached for failures that escape the T-SQL CATCH, such as an unreachable server
                // or a failed Open; the out parameter then carries the exception message.
                MessageBox.Show("Could not modify user.  See logs.");
                EventLogs.WriteEvent("Could not modify user : " + ex.Message, "Error");
                // Every path assigns errorMessage, as an out parameter must: "" on success, the
                // batch text, or this exception message.
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Inserts a new user in one transaction, with IsDeleted 0 and Created set to server time.
        /// The hash is stored as given, even "", unlike ModifyUser, which keeps the old hash when
        /// given an empty one. Nothing here checks for an existing user with the same name or
        /// login; any table constraint that rejects the row comes back as the 'DB Error -&gt; '
        /// text.
        /// </summary>
        public static void CreateUser(string userName, string userEmail, string userAdLogin, string userLogin, bool isEnabled, bool isAdmin, string hashPass, out string errorMessage)
        {
            // The insert supplies IsDeleted and Created itself; every other listed column comes
            // from the parameters, and columns not listed take their table defaults.
            const string sStoredProcedureCall = @"set @Message = '';

                                                BEGIN TRY
                                                    BEGIN TRANSACTION
                                                        insert into Security.Users(UserName, UserEmail, UserADLogin, UserLogin, HashedPassword, IsEnabled, IsDeleted, Created, IsAdministrator)
                                                        values (@UserName, @UserEmail, @UserADLogin, @UserLogin, @HashedPassword, @IsEnabled, 0, getDate(), @IsAdministrator);
                                                    COMMIT TRAN;
                                                END TRY
                                                BEGIN CATCH
                                                    IF @@TRANCOUNT > 0
                                                        ROLLBACK TRAN;

                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // Limits match ModifyUser: 60 characters for name and email and 20 for
                        // each login, applied by the parameter sizes.
                        cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar, 60).Value = userName;
                        cmd.Parameters.Add("@UserEmail", System.Data.SqlDbType.NVarChar, 60).Value = userEmail;
                        cmd.Parameters.Add("@UserADLogin", System.Data.SqlDbType.NVarChar, 20).Value = userAdLogin;
                        cmd.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar, 20).Value = userLogin;
                        cmd.Parameters.Add("@IsEnabled", System.Data.SqlDbType.Bit).Value = isEnabled;
                        cmd.Parameters.Add("@IsAdministrator", System.Data.SqlDbType.Bit).Value = isAdmin;
                        // The hash is limited to 50 characters by the parameter size, the same as
                        // in ModifyUser.
                        cmd.Parameters.Add("@HashedPassword", System.Data.SqlDbType.NVarChar, 50).Value = hashPass;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // A non-empty @Message means the insert was rolled back and no user row
                        // exists.
                        if (sResult != "")
                        {
                            MessageBox.Show("Error : " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Reached only for .NET-level failures; the message points the user to the event
                // log written on the next line.
                MessageBox.Show("Could not create user.  See logs.");
                EventLogs.WriteEvent("Could not create user : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Soft-deletes a user: the row stays in Security.Users with IsEnabled 0 and IsDeleted 1,
        /// so GetUsers(false) hides it and GetUsers(true) shows it with IsDeleted "Yes". All of
        /// that user's segment access rows are removed in the same transaction, so either both
        /// changes happen or neither does. An unknown userId changes nothing and still reports
        /// success.
        /// </summary>
        public static void DeleteUser(int userId, out string errorMessage)
        {
            // AddADUser can later bring such a user back, since it sets IsEnabled 1 and IsDeleted
            // 0 when it finds the login again; the deleted access rows are not restored by that.
            const string sStoredProcedureCall = @"set @Message = '';
                                                BEGIN TRY
                                                BEGIN TRANSACTION

                                                    update Security.Users set IsEnabled = 0, IsDeleted = 1 where UserId = @UserId;
                                                    delete from Security.UserAccess where UserId = @UserId;

                                                    COMMIT TRAN;
                                                END TRY
                                                BEGIN CATCH
                                                    IF @@TRANCOUNT > 0
                                                        ROLLBACK TRAN;

                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The user id is the only input; the batch touches Security.Users and
                        // Security.UserAccess only.
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        // Both statements run inside the single transaction of the batch.
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // On a non-empty message neither the flag update nor the access delete is
                        // kept, because the CATCH block rolled back.
                        if (sResult != "")
                        {
                            MessageBox.Show("Error : " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception message also becomes errorMessage, so the caller gets the same
                // text that is logged.
                MessageBox.Show("Could not delete user.  See logs.");
                EventLogs.WriteEvent("Could not delete user : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Records a directory login and makes sure a matching enabled user exists. A found user
        /// has name, email and both logins overwritten and is re-enabled and undeleted; when none
        /// is found, a new user row is inserted with IsEnabled 1 and IsDeleted 0. There is no C#
        /// try/catch here, so connection and execution exceptions propagate to the caller, while
        /// database errors caught in the batch only show a MessageBox.
        /// </summary>
        public static void AddADUser(string userName, string userEmail, string userAdLogin, string userLogin)
        {
            // Every call adds a row to Security.ADUsers, even for a known user, and that insert is
            // rolled back with the rest on error. SELECT @var = ... leaves the variable as it was
            // when no row matches, so @UserId stays null after a failed AD-login lookup and the
            // UserLogin lookup then runs. Example: no row with that AD login but one with that
            // UserLogin, the second SELECT sets @UserId and the row is updated, including its
            // UserADLogin. When several rows match, the variable ends up holding one of them.
            const string sQueryString = @"set @Message = '';

                                            BEGIN TRY
                                                BEGIN TRANSACTION
                                                    insert into Security.ADUsers(LogDate, UserADlogin)
                                                    values(getdate(), @UserAdLogin);

                                                    declare @UserId int;
                                                    set @UserId = null;
                                                    select @UserId = UserId from Security.Users where UserADlogin = @UserADLogin;

                                                    if @UserId is null
                                                    begin
                                                        select @UserId = UserId from Security.Users where UserLogin = @UserLogin;
                                                    end

                                                    if @UserId is not null
                                                    begin
                                                        update Security.Users set
                                                        UserName = @UserName,
                                                        UserEmail = @UserEmail,
                                                        UserADLogin = @UserADLogin,
                                                        UserLogin = @UserLogin,
                                                        IsEnabled = 1, IsDeleted = 0,
                                                        Modified = getdate()
                                                        where UserId = @UserId;
                                                    end
                                                    else
                                                    begin
                                                        insert into Security.Users(UserName, UserEmail, UserADLogin, UserLogin,  IsEnabled, IsDeleted, Created)
                                                        values(@UserName, @UserEmail, @UserADLogin, @UserLogin, 1, 0, getdate());
                                                    end

                                                COMMIT TRAN
                                            END TRY
                                            BEGIN CATCH
                                                IF @@TRANCOUNT > 0
                                                    ROLLBACK TRAN;

                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                            END CATCH";

            // Unlike the other writers, this using block is not wrapped in try/catch.
            using (var conn = new SqlConnection(DBConnection.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                {
                    // Same 60 and 20 character caps as CreateUser; longer values are shortened by
                    // the parameter sizes.
                    cmd.Parameters.Add("@UserName", System.Data.SqlDbType.NVarChar, 60).Value = userName;
                    cmd.Parameters.Add("@UserEmail", System.Data.SqlDbType.NVarChar, 60).Value = userEmail;
                    cmd.Parameters.Add("@UserADLogin", System.Data.SqlDbType.NVarChar, 20).Value = userAdLogin;
                    cmd.Parameters.Add("@UserLogin", System.Data.SqlDbType.NVarChar, 20).Value = userLogin;
                    cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                    // An Open failure throws straight to the caller, since nothing here catches
                    // it.
                    conn.Open();
                    // The batch does not list HashedPassword or IsAdministrator in its insert, so
                    // a newly created user gets the table defaults for both.
                    cmd.ExecuteNonQuery();
                    string sResult = cmd.Parameters["@Message"].Value.ToString();
                    // Nothing is returned to the caller, so this check and the MessageBox are the
                    // only signal of a database-side failure.
                    if (sResult != "")
                    {
                        // The display name is put into the message so the user can tell which
                        // login failed.
                        MessageBox.Show("Error processing AD user '" + userName + "': " + sResult);
                    }
                }

            }
        }

        /// <summary>
        /// Deletes the single access row for a user and segment in one transaction. Removing a row
        /// that does not exist affects nothing and shows no message. There is no errorMessage
        /// output: database errors are only shown, and .NET exceptions are shown and logged under
        /// the "Information" category.
        /// </summary>
        public static void RemoveSegmentAccess(int userId, long segmentId)
        {
            // The delete is keyed on both ids, so other segments of the same user and other users
            // of the same segment are left alone.
            const string sStoredProcedureCall = @"set @Message = '';

                                                BEGIN TRY
                                                    BEGIN TRANSACTION
                                                        delete from Security.UserAccess where UserId = @UserId and SegmentId = @SegmentId;
                                                    COMMIT TRAN;
                                                END TRY
                                                BEGIN CATCH
                                                    IF @@TRANCOUNT > 0
                                                        ROLLBACK TRAN;
                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        // The long segment id is sent as Int, the same as in AddSegmentAccess, so
                        // both methods address the same rows.
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Only failures produce a message; success is silent and leaves no trace
                        // for the caller.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not modify access. -> " + sResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log line uses the "Segment Item check" prefix and the "Information" category
                // for this failure.
                MessageBox.Show("Could not modify access.  See logs.");
                // No value leaves this method, so the caller cannot tell from it whether the
                // access row is gone.
                EventLogs.WriteEvent("Segment Item check : " + ex.Message, "Information");
            }
        }

       /// <summary>
       /// Grants a user access to a segment without creating duplicates: the batch counts existing
       /// rows for the pair and inserts only when the count is 0, so calling it twice leaves one
       /// row. The count and the insert run in one transaction. UserCanAccessSegment reads the rows
       /// written here, and failures are reported only by MessageBox and log, with nothing
       /// returned.
       /// </summary>
       public static void AddSegmentAccess(int userId, long segmentId)
        {
            // @UserCount is declared before @Message is reset; the count is taken inside the
            // transaction, right before the conditional insert.
            const string sStoredProcedureCall = @"declare @UserCount int;
                                                set @Message = '';

                                                BEGIN TRY
                                                    BEGIN TRANSACTION
                                                        
                                                        select @UserCount = count(*) from Security.UserAccess where UserId = @UserId and SegmentId = @SegmentId;

                                                        if @UserCount = 0
                                                        begin
                                                            insert into Security.UserAccess(UserId, SegmentId) values(@UserId, @SegmentId);
                                                        end

                                                    COMMIT TRAN;
                                                END TRY
                                                BEGIN CATCH
                                                    IF @@TRANCOUNT > 0
                                                        ROLLBACK TRAN;
                                                    set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The user id and segment id are the only inputs; the batch does not check
                        // that either exists, so an unknown id either inserts a dangling row or
                        // fails on a table constraint, depending on the schema.
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // A non-empty message means the transaction was rolled back and no access
                        // row was added.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not modify access. -> " + sResult);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the same prefix and category as RemoveSegmentAccess, so the two
                // methods share one log line shape.
                MessageBox.Show("Could not modify access. See logs.");
                EventLogs.WriteEvent("Segment Item check : " + ex.Message, "Information");
            }
        }

#endregion

        /// <summary>
        /// Inserts a model group and stamps CreatedByUserId and LastModifiedByUserId with
        /// DBConnection.UserId, read from that static member at call time rather than passed in,
        /// and both dates with server time. The name is capped at 60 characters and the description
        /// at 300.
        /// </summary>
        public static void CreateModelGroup(string modelGroupName, string modelGroupDescription, out string errorMessage)
        {
            // This CATCH assigns @Message with SELECT instead of SET, which sets the variable the
            // same way, and uses the prefix 'Error inserting new Model Group -> ' instead of 'DB
            // Error -> '.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    BEGIN TRY
                                                        BEGIN TRANSACTION
                                                            insert into Conf.ModelGroups(ModelGroupName, Description, CreatedByUserId, CreatedDate, LastModifiedByUserId, LastModifiedDate)
                                                                                values(@ModelGroupName, @ModelGroupDescription, @UserId, getdate(), @UserId, getdate());
                                                        COMMIT TRAN;
                                                    END TRY
                                                    BEGIN CATCH       
                                                        IF @@TRANCOUNT > 0
                                                            ROLLBACK TRAN;

                                                        select @Message = 'Error inserting new Model Group -> ' + ERROR_MESSAGE();
                                                    END CATCH";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // Whatever value DBConnection.UserId holds at this moment is written as
                        // both the creating and the last modifying user.
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = DBConnection.UserId;
                        cmd.Parameters.Add("@ModelGroupName", System.Data.SqlDbType.NVarChar, 60).Value = modelGroupName;
                        // 300 characters for the group description, matching ModifyModelGroup.
                        cmd.Parameters.Add("@ModelGroupDescription", System.Data.SqlDbType.NVarChar, 300).Value = modelGroupDescription;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // A non-empty message means the insert was rolled back; the text is shown
                        // and returned but not logged.
                        if (sResult != "")
                        {
                            MessageBox.Show("Error : " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // The out parameter receives the exception message in this case as well.
                MessageBox.Show("Could not insert new model group.  See logs.");
                EventLogs.WriteEvent("Could not insert new model group : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Inserts a model under the given group. The batch fills the columns the caller does not
        /// supply: ModelWatermark gets a new GUID from newid(), and IsProtected and IsERM are both
        /// 0, so every model made here counts as non-ERM and is returned by GetModelsOfType with
        /// type "N". The model name is capped at 60 characters and the description at 120.
        /// </summary>
        public static void CreateModel(long parentModelGroupId, string modelName, string modelDescription, out string errorMessage)
        {
            // The group id is not checked here; a model pointing at a missing group is stored or
            // rejected according to the table's constraints, which would surface as the 'DB Error
            // -> ' text.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    BEGIN TRY
                                                        BEGIN TRANSACTION
                                                            insert into Conf.Models (ModelGroupId, ModelName, ModelDescription, ModelWatermark, IsProtected, IsERM)
                                                                            values(@ModelGroupId, @ModelName, @ModelDescription, newid(), 0, 0);
                                                            
                                                        COMMIT TRAN;
                                                    END TRY
                                                    BEGIN CATCH
                                                        IF @@TRANCOUNT > 0
                                                            ROLLBACK TRAN;

                                                        set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                    END CATCH";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The parent group id is a long passed as Int, like the other ids.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = parentModelGroupId;
                        cmd.Parameters.Add("@ModelName", System.Data.SqlDbType.NVarChar, 60).Value = modelName;
                        // 120 characters for the model description, the same limit ModifyModel
                        // uses.
                        cmd.Parameters.Add("@ModelDescription", System.Data.SqlDbType.NVarChar, 120).Value = modelDescription;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Success leaves errorMessage as ""; the caller gets the new model only by
                        // reading the group again, since no id is returned.
                        if (sResult != "")
                        {
                            MessageBox.Show("Error : " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only .NET-level failures reach this catch; the database text from the batch was
                // handled above.
                MessageBox.Show("Could not insert new model.  See logs.");
                EventLogs.WriteEvent("Could not insert new model : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        public static void DeleteModelGroup(long modelGroupId, out string errorMessage)
        {
            // The count of majors is taken before the TRY block opens its transaction. Models are
            // deleted before their group inside that transaction, so a failure on either delete
            // leaves both tables as they were.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @iCount int;
                                                    select @iCount = count(*) from Conf.VersionMajor where ModelGroupId = @ModelGroupId;

                                                    if @iCount = 0
                                                    begin
                                                        begin try
                                                            BEGIN TRANSACTION
                                                                delete from Conf.Models where ModelGroupId = @ModelGroupId;
                                                                delete from Conf.ModelGroups where ModelGroupId = @ModelGroupId;
                                                            COMMIT TRAN;
                                                        end try
                                                        begin catch      
                                                            IF @@TRANCOUNT > 0
                                                                ROLLBACK TRAN;

                                                            set @Message = 'Error deleting Model Group -> ' + ERROR_MESSAGE();
                                                        end catch
                                                    end
                                                    else
                                                    begin
                                                        set @Message = 'There are available Major(s) for this ModelGroup';
                                                    end";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // Only the group id is needed; the models to delete are found through
                        // their ModelGroupId.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // The refusal message and database errors both arrive through @Message, so
                        // both take this branch.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not delete model group. -> " + sResult);
                            // Unlike ModifyUser and CreateModelGroup, this method writes the batch
                            // text to the event log as well.
                            EventLogs.WriteEvent("Could not delete model gorup : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown only as "See logs", logged on the next line and
                // returned.
                MessageBox.Show("Could not delete model group. See logs.");
                EventLogs.WriteEvent("Could not delete model group : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Renames a group and replaces its description, stamping LastModifiedByUserId with the
        /// userId argument and LastModifiedDate with server time. Unlike CreateModelGroup, the user
        /// id comes from the caller, not from DBConnection. An id that matches no row updates
        /// nothing and still reports success.
        /// </summary>
        public static void ModifyModelGroup(int userId, long modelGroupId, string modelGroupName, string modelGroupDescription, out string errorMessage)
        {
            // The update runs inside a transaction even though it is one statement, so the shared
            // CATCH pattern can report the error text.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    begin try
                                                        BEGIN TRANSACTION
                                                            update Conf.ModelGroups
                                                            set ModelGroupName = @ModelGroupName, Description = @ModelGroupDescription, LastModifiedByUserId = @UserId, LastModifiedDate = getdate()
                                                            where ModelGroupId = @ModelGroupId;
                                                        COMMIT TRAN;
                                                    end try
                                                    begin catch       
                                                        IF @@TRANCOUNT > 0
                                                            ROLLBACK TRAN;

                                                        set @Message = 'Error updating Model Group -> '+ ERROR_MESSAGE();
                                                    end catch";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The modifying user is written from this argument, not from
                        // DBConnection.UserId.
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@ModelGroupName", System.Data.SqlDbType.NVarChar, 60).Value = modelGroupName;
                        cmd.Parameters.Add("@ModelGroupDescription", System.Data.SqlDbType.NVarChar, 300).Value = modelGroupDescription;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Only failures take this branch; success stays silent and leaves
                        // errorMessage "".
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not update model group. -> " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not update model group. See logs.");
                EventLogs.WriteEvent("Could not update model group : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Updates a model's name and description. The WHERE clause needs both the group id and the
        /// model id to match, so a model id paired with the wrong group updates zero rows and still
        /// returns errorMessage "". Watermark and the IsProtected and IsERM flags are not touched.
        /// </summary>
        public static void ModifyModel(long modelGroupId, int modelId, string modelName, string modelDescription, out string errorMessage)
        {
            // No row count is checked after the update, which is why a missed match cannot be seen
            // from the result.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    BEGIN TRY
                                                        BEGIN TRANSACTION
                                                            update Conf.Models
                                                            set ModelName = @ModelName, ModelDescription = @ModelDescription 
                                                            where ModelGroupId = @ModelGroupId and ModelId = @ModelId;
                                                        COMMIT TRAN;
                                                    END TRY
                                                    BEGIN CATCH 
                                                        IF @@TRANCOUNT > 0
                                                            ROLLBACK TRAN;

                                                        set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                    END CATCH";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The group id is part of the match, not something that changes; this
                        // method cannot move a model to another group.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        cmd.Parameters.Add("@ModelName", System.Data.SqlDbType.NVarChar, 60).Value = modelName;
                        cmd.Parameters.Add("@ModelDescription", System.Data.SqlDbType.NVarChar, 120).Value = modelDescription;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // A non-empty text here comes from the CATCH block, which rolled the
                        // update back.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not update model. -> " + sResult);
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not update model. See logs.");
                EventLogs.WriteEvent("Could not update model : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Deletes a model and its table links in Conf.ModelDataTables, but only when no minor
        /// version refers to the model; otherwise it is refused with 'There are minors and/or data
        /// for this Model'. The link delete uses the model id alone, while the model delete also
        /// needs the group id to match.
        /// </summary>
        public static void DeleteModel(long modelGroupId, int modelId, out string errorMessage)
        {
            // The minor count runs before the transaction. Links are deleted before the model row
            // within one transaction, so both deletes are kept or both are rolled back.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @iCount int;
                                                    select @iCount = count(*) from Conf.VersionMinor where ModelId = @ModelId;

                                                    if @iCount = 0
                                                    begin
                                                        BEGIN TRY
                                                            BEGIN TRANSACTION
                                                                delete from Conf.ModelDataTables where ModelId = @ModelId;
                                                                delete from Conf.Models where ModelGroupId = @ModelGroupId and ModelId = @ModelId;
                                                            COMMIT TRAN;
                                                        END TRY
                                                        BEGIN CATCH   
                                                            IF @@TRANCOUNT > 0
                                                                ROLLBACK TRAN;

                                                            set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                        END CATCH
                                                    end
                                                    else
                                                    begin
                                                        set @Message = 'There are minors and/or data for this Model';
                                                    end";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The group id narrows only the delete of the Conf.Models row, not the
                        // delete of the links.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Refusal and database errors both come through here and are shown, logged
                        // and returned.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not delete model. -> " + sResult);
                            EventLogs.WriteEvent("Could not delete model : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not delete model. See logs.");
                EventLogs.WriteEvent("Could not delete model : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Starts a new major version for a model group and carries the latest submitted data of
        /// the previously open major into it. With submit true, every unsubmitted minor in the
        /// group's models is first marked submitted by userId; otherwise, when an open major
        /// exists, any unsubmitted minor in the group blocks the call with 'Model has unsubmitted
        /// segments'. The whole batch, including the data copies, is one transaction, so a failure
        /// in any copy also removes the new major.
        /// </summary>
        public static void CreateMajor(long modelGroupId, int userId, bool submit, out string errorMessage)
        {
            // Numbering: the open major's number plus one, so an open Major 3 gives
            // MajorVersionNumber 4, named 'Major 4', with Open set to 1, after which Major 3 is
            // closed. With no open major, isnull turns the missing number into 0 and the result is
            // 'Major 1'; the closing step is skipped, and the copy cursor finds nothing because
            // MajorId = NULL never matches. The new MajorId is read with @@IDENTITY right after
            // the insert and is used for every minor created below.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @MajorId int, @NewMajorId int, @SegmentId int, @ModelId int, @MajorVersionNumber int, @SubSegmentId int, @SubMinorId int, @SubMajorId int, @SubReturn int, @TableAndSchema nvarchar(50),@Schema nvarchar(50), @Table nvarchar(50),@SQLstring nvarchar(max),@ParamDef nvarchar(512),@SQLnewMinorIdVariable int, @SQLlastMinorIdVariable int,  @SsMajorVersionNumber int, @SsLastMajorId int, @SsLastMajorModelId int, @SsLastMajorMinorId int, @SsModelConnectionId int, @SsFromMinorId int, @tblIdColColumnName nvarchar(128), @tblIdColOutputString nvarchar(max);
                                                    set @ParamDef = '@NewMinorId int, @LastMinorId int';
                                                    BEGIN TRY
                                                    BEGIN TRANSACTION
                                                        -- First submit all segments in all models for this model group
                                                        -- This is to protect all minors in a SegmentID from being lost due to them not being in the new major version
                                                        if @Submit = 1
                                                        begin
                                                            DECLARE data_cursor CURSOR
                                                            FOR select  SegmentId, max(MinorId) MaxMinor, MajorId
                                                                from Conf.VersionMinor
                                                                where ModelId in (select ModelId from Conf.Models where ModelGroupId = @ModelGroupId)
                                                                and Submitted is null
                                                                group by MajorId, SegmentId
                                                                order by SegmentId;
                                                            OPEN data_cursor;
                                                            FETCH NEXT FROM data_cursor INTO @SubSegmentId, @SubMinorId, @SubMajorId;
                                                            WHILE @@FETCH_STATUS = 0  
                                                            BEGIN
                                                              if exists(select 1 from Conf.VersionMinor where MajorId <= @SubMajorId and MinorId <= @SubMinorId and SegmentId = @SubSegmentId and Submitted is null)
                                                              begin
                                                                  update Conf.VersionMinor
                                                                  set Submitted = getdate(), SubmittedByUserId = @UserId
                                                                  where MajorId <= @SubMajorId and MinorId <= @SubMinorId and SegmentId = @SubSegmentId and Submitted is null;
                                                              end
                                                              FETCH NEXT FROM data_cursor INTO @SubSegmentId, @SubMinorId, @SubMajorId;
                                                            END
                                                            CLOSE data_cursor;
                                                            DEALLOCATE data_cursor;
                                                        end

                                                        -- Get latest major
                                                        select @MajorId = MajorId, @MajorVersionNumber = MajorVersionNumber from Conf.VersionMajor where [Open] = 1 and ModelGroupId = @ModelGroupId;

                                                        -- Make sure model has not unsubmitted segments
                                                        if @MajorId is not null and exists (select 1 from Conf.VersionMinor where ModelId in (select ModelId from Conf.Models where ModelGroupId = @ModelGroupId) and Submitted is null) and @Message = ''
                                                        begin
                                                            set @Message = 'Model has unsubmitted segments';
                                                        end

                                                        -- If no unsubmitted segments in model, proceed
                                                        if @Message = ''
                                                        begin
	                                                        insert into Conf.VersionMajor(ModelGroupId, MajorVersionNumber, MajorVersionName, Description, CreatedByUserId, CreateDate, LastModifiedByUserId, LastModified, [Open])
	                                                        values(@ModelGroupId, isnull(@MajorVersionNumber,0) + 1, 'Major ' + convert(varchar, isnull(@MajorVersionNumber,0) + 1), 'Generated major', @UserId, getdate(), @UserId, getdate(), 1);

	                                                        select @NewMajorId = @@IDENTITY;

	                                                        if @MajorId is not null
	                                                        begin
		                                                        update Conf.VersionMajor set [Open] = 0 where MajorId = @MajorId;
	                                                        end

		                                                        declare Dimension_cursor CURSOR FOR
		                                                        select SegmentId, ModelId, max(MinorId) as LastMinorId
			                                                        from Conf.VersionMinor
			                                                        where ModelId in (select ModelId from Conf.Models where ModelGroupId = @ModelGroupId)
			                                                        and MajorId = @MajorId
			                                                        and Submitted is not null
			                                                        group by SegmentId, ModelId;
		                                                        open Dimension_cursor;
		                                                        fetch next from Dimension_cursor into @SegmentId, @ModelId, @SQLlastMinorIdVariable;
		                                                        while @@FETCH_STATUS = 0 
		                                                        begin
			                                                        insert into Conf.VersionMinor(ModelId, MajorId, MinorVersionNumber, PublishDate, PublishedByUserId, SegmentId, BasedOnMinorId, Comment)
			                                                        values(@ModelId, @NewMajorId, 1, getdate(), @UserId, @SegmentId, @SQLlastMinorIdVariable, 'From previous Major');

			                                                        select @SQLnewMinorIdVariable = @@IDENTITY;										

			                                                        declare ModelTables_cursor CURSOR FOR
			                                                        SELECT dt.TableName
			                                                        FROM [Conf].[ModelDataTables] mdt			
			                                                        join [Conf].[DataTables] dt on mdt.TableId = dt.TableId and isnull(dt.InsertCommand, '') <> ''
			                                                        where mdt.ModelId = @ModelId;
			                                                        open ModelTables_cursor;
			                                                        fetch next from ModelTables_cursor into @TableAndSchema;
			                                                        while @@FETCH_STATUS = 0 
			                                                        BEGIN

				                                                        set @Schema = null;
				                                                        set @Table = null;
				                                                        set @SQLstring = null;
				                                                        select @Schema = left(@TableAndSchema, charindex('.', @TableAndSchema) - 1);
				                                                        select @Table = substring(@TableAndSchema, charindex('.', @TableAndSchema) + 1, len(@TableAndSchema) - charindex('.', @TableAndSchema));

				                                                        set @tblIdColOutputString = '';
				                                                        declare Columns_cursor CURSOR FOR
				                                                        select COLUMN_NAME 
					                                                        FROM INFORMATION_SCHEMA.COLUMNS 
					                                                        WHERE TABLE_NAME = @Table 
					                                                        AND TABLE_SCHEMA = @Schema
					                                                        and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @Schema and TABLE_NAME = @Table and COLUMNPROPERTY(object_id(TABLE_SCHEMA+'.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
					                                                        order by ORDINAL_POSITION;
				                                                        open Columns_cursor;
				                                                        fetch next from Columns_cursor into @tblIdColColumnName;
				                                                        while @@FETCH_STATUS = 0 
				                                                        begin
					                                                        set @tblIdColOutputString = @tblIdColOutputString + @tblIdColColumnName + ',';
					                                                        fetch next from Columns_cursor into @tblIdColColumnName;
				                                                        end
				                                                        close Columns_cursor;
				                                                        deallocate Columns_cursor;
				                                                        set @tblIdColOutputString = left(@tblIdColOutputString, len(@tblIdColOutputString) - 1);

				                                                        select @SQLstring = 'insert into ' + @TableAndSchema + ' (' + @tblIdColOutputString + ') select ' + replace(@tblIdColOutputString, 'MinorId', '@NewMinorId') + ' from ' + @TableAndSchema + ' where MinorId=@LastMinorId';
				                                                        exec sp_executesql @SQLstring, @ParamDef, @NewMinorId=@SQLnewMinorIdVariable, @LastMinorId=@SQLlastMinorIdVariable;

				                                                        fetch next from ModelTables_cursor into @TableAndSchema;
			                                                        end
			                                                        close ModelTables_cursor;
			                                                        deallocate ModelTables_cursor;

			                                                        fetch next from Dimension_cursor into @SegmentId, @ModelId, @SQLlastMinorIdVariable;
		                                                        end

		                                                        close Dimension_cursor;
		                                                        deallocate Dimension_cursor;
                                                        end

                                                        COMMIT TRAN;
                                                        END TRY
                                                        BEGIN CATCH
                                                            IF @@TRANCOUNT > 0
                                                            begin
                                                                ROLLBACK TRAN;
                                                            end
                
                                                            set @Message = 'DB Error -> ' + ERROR_MESSAGE();
                                                        END CATCH";
            // When @Submit is 1, the first cursor walks each pair of major and segment that has
            // unsubmitted minors in the group and stamps Submitted and SubmittedByUserId on every
            // unsubmitted minor of that segment whose MajorId and MinorId are at or below the
            // pair's values. Example: unsubmitted minors 50 and 52 of one segment in one major
            // give a single cursor row with maximum 52, and both minors are stamped. After the
            // sweep the unsubmitted check that follows finds nothing.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The group id selects the models, the open major and the minors the whole
                        // batch works on.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        // Sent as Bit; only a value of 1 runs the submit sweep.
                        cmd.Parameters.Add("@Submit", System.Data.SqlDbType.Bit).Value = submit;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        // One call runs the whole batch. For every segment and model with
                        // submitted minors in the old major, a minor numbered 1 is added to the
                        // new major with BasedOnMinorId set to the highest submitted MinorId.
                        // Then, for each of that model's tables with a non-empty InsertCommand,
                        // the batch lists the non-identity columns, replaces the text MinorId with
                        // @NewMinorId in the select list and runs INSERT ... SELECT ... WHERE
                        // MinorId = @LastMinorId, so every row of the last submitted minor is
                        // duplicated under the new one.
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // The text is either 'Model has unsubmitted segments' or 'DB Error ->
                        // ...'. The latter covers any failure inside the copy, such as a TableName
                        // without a dot: charindex then returns 0 and LEFT is given a length of
                        // -1, which raises an error and rolls everything back.
                        if (sResult != "")
                        {
                            MessageBox.Show("Error : " + sResult);
                            EventLogs.WriteEvent("Error creating new major : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only .NET-level failures arrive here; errors raised inside the batch were turned
                // into @Message above.
                MessageBox.Show("Could not create new major.  See logs.");
                EventLogs.WriteEvent("Could not create new major : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Removes a major version together with its minors and their data, but only when no major
        /// of the same group has a higher version number; otherwise the message is 'Major has
        /// higher version'. Example: with majors 1, 2 and 3, deleting 3 removes it and sets Open =
        /// 1 on major 2, while deleting 2 is refused while 3 exists. Deleting major 1 reopens
        /// nothing, because the reopen step requires a version number above 1.
        /// </summary>
        public static void DeleteMajor(int majorId, out string errorMessage)
        {
            // Data rows are removed only from tables whose schema part, before the first dot, is
            // DATA in any letter case; other tables linked to the group's models keep their rows.
            // The data deletes run before Conf.VersionMinor is emptied because they find rows
            // through a subquery on VersionMinor, and the version number is read before the major
            // row is deleted. An unknown majorId makes both count subqueries NULL, so the count is
            // 0 and the batch runs but deletes nothing.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @SchemaAndTable nvarchar(64), @Schema nvarchar(50), @SQLstring nvarchar(1024), @ParamDef nvarchar(512), @Count int, @ModelGroupId int, @MaxVersionNumber int;
                                                    set @ParamDef = '@SQLparamMajorId int';

                                                    select @Count = count(*) from Conf.VersionMajor
                                                    where ModelGroupId = (select ModelGroupId from Conf.VersionMajor where MajorId = @MajorId)
                                                    and MajorVersionNumber > (select MajorVersionNumber from Conf.VersionMajor where MajorId = @MajorId);

                                                    if @Count = 0
                                                    begin
                                                        begin try
                                                            BEGIN TRANSACTION;
			                                                    declare ModelTables_cursor CURSOR FOR
			                                                    SELECT distinct dt.TableName
			                                                    FROM [Conf].[VersionMajor] maj 
                                                                left outer join Conf.ModelGroups mg on maj.ModelGroupId = mg.ModelGroupId
                                                                left outer join Conf.Models m on mg.ModelGroupId = m.ModelGroupId
                                                                left outer join Conf.ModelDataTables mdt on mdt.ModelId = m.ModelId 
                                                                left outer join Conf.DataTables dt on mdt.TableId = dt.TableId
			                                                    where MajorId = @MajorId;
			                                                    open ModelTables_cursor;
			                                                    fetch next from ModelTables_cursor into @SchemaAndTable;
			                                                    while @@FETCH_STATUS = 0 
			                                                    begin
				                                                    set @SQLstring = null;
				                                                    set @Schema = null
				                                                    select @Schema = left(@SchemaAndTable, charindex('.', @SchemaAndTable) - 1);

				                                                    if UPPER(@Schema) = 'DATA'
				                                                    begin
					                                                    select @SQLstring = 'delete from ' + @SchemaAndTable + ' where MinorId in (select MinorId from Conf.VersionMinor where MajorId = @SQLparamMajorId)';
					                                                    exec sp_executesql @SQLstring, @ParamDef, @SQLparamMajorId = @MajorId;
				                                                    end

				                                                    fetch next from ModelTables_cursor into @SchemaAndTable;
			                                                    end
			                                                    close ModelTables_cursor;
			                                                    deallocate ModelTables_cursor;

			                                                    delete from Conf.VersionMinor where MajorId = @MajorId;

                                                                select @MaxVersionNumber = MajorVersionNumber, @ModelGroupId = ModelGroupId from Conf.VersionMajor where MajorId = @MajorId;

                                                                if @MaxVersionNumber > 1
                                                                begin
                                                                    update Conf.VersionMajor set[Open] = 1 where ModelGroupId = @ModelGroupId and MajorVersionNumber = @MaxVersionNumber - 1;
                                                                end

			                                                    delete from Conf.VersionMajor where MajorId = @MajorId;

                                                            COMMIT TRAN;
                                                        end try
                                                        begin catch
                                                            IF @@TRANCOUNT > 0
                                                            begin
                                                                ROLLBACK TRAN;
                                                            end

                                                            set @Message = 'Error updating major -> ' + ERROR_MESSAGE();
                                                        end catch
                                                    end
                                                    else
                                                    begin
                                                        set @Message = 'Major has higher version';
                                                    end";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The major id alone identifies the group, the version number and the
                        // minors; everything else is looked up inside the batch.
                        cmd.Parameters.Add("@MajorId", System.Data.SqlDbType.Int).Value = majorId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // The refusal text and database errors both take this branch and are
                        // shown, logged and returned.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not delete major. -> " + sResult);
                            EventLogs.WriteEvent("Could not delete major : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not delete major. See logs.");
                EventLogs.WriteEvent("Could not delete major : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Changes only a major's description, capped at 128 characters; name, number and Open flag
        /// stay as they are. An unknown majorId updates nothing and still reports success. Database
        /// error text is both shown and logged.
        /// </summary>
        public static void ModifyMajor(int majorId, string majorDescription, out string errorMessage)
        {
            // The CATCH prefix 'Error updating major -> ' is the same one DeleteMajor uses.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    begin try
                                                        BEGIN TRANSACTION;
                                                            update conf.VersionMajor set Description = @Description where MajorId = @MajorId;
                                                        COMMIT TRAN;
                                                    end try
                                                    begin catch
                                                        IF @@TRANCOUNT > 0
                                                        begin
                                                            ROLLBACK TRAN;
                                                        end

                                                        set @Message = 'Error updating major -> ' + ERROR_MESSAGE();
                                                    end catch";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@MajorId", System.Data.SqlDbType.Int).Value = majorId;
                        // The 128-character size shortens a longer description before it is sent.
                        cmd.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar, 128).Value = majorDescription;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not modify major. -> " + sResult);
                            EventLogs.WriteEvent("Could not modify major : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not modify major. See logs.");
                EventLogs.WriteEvent("Could not modify major : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Deletes a segment everywhere: its data rows in the tables linked to any model that has a
        /// minor for the segment, its access rows, its minors and the segment row itself, in one
        /// transaction. Only tables with a non-empty InsertCommand are visited. The data deletes
        /// come first because they find rows through MinorId values still listed in
        /// Conf.VersionMinor; once the minors are gone that subquery would match nothing.
        /// </summary>
        public static void DeleteSegment(int segmentId, out string errorMessage)
        {
            // The table to clear is picked per DataTables row: TableName when AfterInsertCommand
            // is empty, otherwise the target named in AfterInsertCommand, taken as the text
            // between 'insert into' (11 characters) or else 'insert' (6) and the first '(', with
            // brackets and outer spaces removed. Example: 'insert into [S].[T] (a, b) ...' has
            // 'insert into' at 1 and '(' at 21, so SUBSTRING takes 9 characters from 12, ' [S].[T]
            // ', which becomes 'S.T'. DISTINCT keeps each table once.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @SchemaAndTable nvarchar(64), @SQLstring nvarchar(1024), @ParamDef nvarchar(512);
                                                    set @ParamDef = '@SQLparamSegmentId int';
                                                    begin try
                                                        BEGIN TRANSACTION;
			                                                declare ModelTables_cursor CURSOR FOR
			                                                SELECT DISTINCT CASE
		                                                WHEN
			                                                ISNULL(dt.AfterInsertCommand, '') = ''
			                                                THEN dt.TableName
			                                                ELSE
                                                             CASE
                                                                 when CHARINDEX('insert into', AfterInsertCommand) > 0
				                                                    THEN
				                                                    RTRIM(LTRIM(REPLACE(REPLACE(SUBSTRING(AfterInsertCommand, CHARINDEX('insert into', AfterInsertCommand) + 11, CHARINDEX('(', AfterInsertCommand) - CHARINDEX('insert into', AfterInsertCommand) - 11), '[', ''), ']', '')))
                                                                    ELSE
				                                                    RTRIM(LTRIM(REPLACE(REPLACE(SUBSTRING(AfterInsertCommand, CHARINDEX('insert', AfterInsertCommand) + 6, CHARINDEX('(', AfterInsertCommand) - CHARINDEX('insert', AfterInsertCommand) - 6), '[', ''), ']', '')))
				                                                END
		                                                END TableToWipe
			                                                FROM [Conf].[VersionMinor] vmin
			                                                left outer join Conf.ModelDataTables mdt on vmin.ModelId = mdt.ModelId
			                                                left OUTER join Conf.DataTables dt on mdt.TableId = dt.TableId
			                                                where vmin.SegmentId = @SegmentId
			                                                AND ISNULL(dt.InsertCommand, '') <> '';
			                                                open ModelTables_cursor;
			                                                fetch next from ModelTables_cursor into @SchemaAndTable;
			                                                while @@fetch_status=0 
			                                                begin
				                                                set @SQLstring = null;
				                                                select @SQLstring = 'delete from ' + @SchemaAndTable + ' where MinorId in (select MinorId from Conf.VersionMinor where SegmentId = @SQLparamSegmentId)';
				                                                exec sp_executesql @SQLstring, @ParamDef, @SQLparamSegmentId = @SegmentId;
				                                                fetch next from ModelTables_cursor into @SchemaAndTable;
			                                                end
			                                                close ModelTables_cursor;
			                                                DEALLOCATE ModelTables_cursor;

			                                                delete from Security.UserAccess where SegmentId = @SegmentId;
			                                                delete from Conf.VersionMinor where SegmentId = @SegmentId;
			                                                delete from Conf.Segments where SegmentId = @SegmentId;
                                                        COMMIT TRAN;
                                                    end try
                                                    begin catch
                                                        IF @@TRANCOUNT > 0
                                                        begin
                                                            ROLLBACK TRAN;
                                                        end

                                                        select @Message = 'Error deleting segment -> ' + ERROR_MESSAGE();
                                                    end catch;";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The segment id is used both for the table lookup and as the parameter of
                        // every generated delete.
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Any failure rolled back the whole batch, so on this branch the segment
                        // and all its rows are still present.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not delete segment. -> " + sResult);
                            EventLogs.WriteEvent("Could not delete segment : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not delete segment. See logs.");
                EventLogs.WriteEvent("Could not delete segment : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Creates a segment and its first minor, numbered 1 with the comment 'Empty minor
        /// version', in the group's open major for the given model, within one transaction. Without
        /// an open major nothing is written and the message asks for a major to be created first.
        /// Because segments reach models only through Conf.VersionMinor, this minor is what lets
        /// GetSegmentsInModel list the new segment.
        /// </summary>
        public static void CreateSegment(long modelGroupId, long modelId, int userId, string segmentName, string segmentDescription, bool isEnabled, out string errorMessage)
        {
            // "top 1 ... order by MajorId desc" keeps the highest MajorId when more than one major
            // is open. The new segment's id is taken with @@IDENTITY straight after its insert and
            // is used as the minor's SegmentId.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @MajorId int, @NewSegmentId int;
                                                    select top 1 @MajorId = MajorId from Conf.VersionMajor where ModelGroupId=@ModelGroupId and [Open]=1 order by MajorId desc;

                                                    if @MajorId is null
                                                    begin
                                                        select @Message = 'You have to create Major for this Model Group';
                                                    end
                                                    else
                                                    begin
                                                        begin try
                                                            BEGIN TRANSACTION;
                                                                insert into Conf.Segments(SegmentName, SegmentDescription, IsEnabled) values(@SegmentName, @SegmentDescription, @IsEnabled);
                                                                select @NewSegmentId = @@IDENTITY;

                                                                insert into Conf.VersionMinor(ModelId, MajorId, MinorVersionNumber, PublishDate, PublishedByUserId, SegmentId, Comment)
                                                                    values(@ModelId, @MajorId, 1, GETDATE(), @UserId, @NewSegmentId, 'Empty minor version');

                                                            COMMIT TRAN;
                                                        end try
                                                        begin catch
                                                            IF @@TRANCOUNT > 0
                                                            begin
                                                                ROLLBACK TRAN;
                                                            end
                                                            select @Message = 'Error inserting new segment -> ' + ERROR_MESSAGE();
                                                        end catch
                                                    end";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The group id is used only to find the open major; the model id and user
                        // id go into the new minor row.
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        // Segment names are capped at 60 characters and descriptions, on the next
                        // line, at 120.
                        cmd.Parameters.Add("@SegmentName", System.Data.SqlDbType.NVarChar, 60).Value = segmentName;
                        cmd.Parameters.Add("@SegmentDescription", System.Data.SqlDbType.NVarChar, 120).Value = segmentDescription;
                        cmd.Parameters.Add("@IsEnabled", System.Data.SqlDbType.Bit).Value = isEnabled;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // Both the missing-major message and database errors take this branch and
                        // are shown and logged.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not create segment. -> " + sResult);
                            EventLogs.WriteEvent("Could not create segment : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not create segment. See logs.");
                EventLogs.WriteEvent("Could not create segment : " + ex.Message, "Error");
                errorMessage = ex.Message;

            }

        }

        /// <summary>
        /// Updates a segment's name, description and enabled flag in one transaction. Its minors
        /// and access rows are not touched, and the flag is stored as given. An unknown segment id
        /// updates nothing and still reports success.
        /// </summary>
        public static void ModifySegment(long segmentId, string segmentName, string segmentDescription, bool isEnabled, out string errorMessage)
        {
            // The same 60 and 120 character limits as CreateSegment apply through the parameter
            // sizes below.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    begin try
	                                                    BEGIN TRANSACTION;
	                                                        update Conf.Segments set SegmentName = @SegmentName, SegmentDescription = @SegmentDescription, IsEnabled = @IsEnabled where SegmentId = @SegmentId;
	                                                    COMMIT TRAN;
                                                    end try
                                                    begin catch
                                                        IF @@TRANCOUNT > 0
                                                        begin
                                                            ROLLBACK TRAN;
                                                        end

                                                        select @Message = 'Error updating segment -> ' + ERROR_MESSAGE();
                                                    end catch";
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        cmd.Parameters.Add("@SegmentName", System.Data.SqlDbType.NVarChar, 60).Value = segmentName;
                        cmd.Parameters.Add("@SegmentDescription", System.Data.SqlDbType.NVarChar, 120).Value = segmentDescription;
                        // The bool is stored as a Bit; GetSegmentsInModel later shows it as "Yes"
                        // or "No".
                        cmd.Parameters.Add("@IsEnabled", System.Data.SqlDbType.Bit).Value = isEnabled;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not update segment. -> " + sResult);
                            EventLogs.WriteEvent("Could not update segment : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not update segment. See logs.");
                EventLogs.WriteEvent("Could not update segment : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }

        /// <summary>
        /// Returns, for one model and major, each segment's latest minor with its submission state
        /// ('Submitted' or 'Unsubmitted'), publish date, publisher login and MinorId, ordered by
        /// SegmentId. SubmitUnsubmitSegment changes the state shown here.
        /// </summary>
        public static List<Segment> GetSegmentsInMajor(long modelId, long majorId)
        {
            var segments = new List<Segment>();
            // The derived table maxmi holds the highest MinorId per segment for the model and
            // major, and the join keeps only the minor with that MinorId. Example: minors 40, 41
            // and 45 of one segment produce a single row for 45. Security.Users is joined with an
            // inner condition, so a minor whose PublishedByUserId has no user row drops its
            // segment from the list.
            const string sQueryString = @"select  s.SegmentId,
                                                s.SegmentName,
                                                case when mi.Submitted is null then 'Unsubmitted' else 'Submitted' end IsSubmitted,
                                                mi.PublishDate,
                                                u.UserLogin,
                                                mi.MinorId                                
                                                from Conf.Segments s, Conf.VersionMinor mi, Security.Users u, (select SegmentId, max(MinorId) as MaxMinorId from Conf.VersionMinor where ModelId = @ModelId and MajorId = @MajorId group by SegmentId) maxmi
                                                where s.SegmentId = mi.SegmentId
                                                and mi.ModelId = @ModelId
                                                and mi.MajorId = @MajorId
                                                and mi.SegmentId = maxmi.SegmentId
                                                and mi.MinorId = maxmi.MaxMinorId
                                                and mi.PublishedByUserId = u.UserId 
                                                order by s.SegmentId;";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // Both ids are needed: the same segment can have minors in several majors
                        // and models.
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        cmd.Parameters.Add("@MajorId", System.Data.SqlDbType.Int).Value = majorId;

                        conn.Open();
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            // An empty result returns an empty list with nothing logged.
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // This six-argument overload takes the submission text in
                                    // third place, where the four-argument overload takes a
                                    // description; PublishDate and MinorId go through Convert,
                                    // which throws on DBNull.
                                    segments.Add(new Segment(Convert.ToInt32(rdr["SegmentId"]),
                                              rdr["SegmentName"].ToString(),
                                              rdr["IsSubmitted"].ToString(),
                                              Convert.ToDateTime(rdr["PublishDate"]),
                                              rdr["UserLogin"].ToString(),
                                              Convert.ToInt32(rdr["MinorId"])));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As with the other readers, the list read so far is returned after the log entry.
                EventLogs.WriteEvent("User : Could not get segments list for major version -> " + ex.Message, "Error");
            }

            return segments;
        }


        /// <summary>
        /// Marks minors of one segment in one major as submitted when submitSegment is 1, or clears
        /// that mark for any other value. It acts on every minor of the segment in that major with
        /// MinorId up to minorId, not only on the one given. Submitting is refused when nothing is
        /// left to submit, unsubmitting when nothing is submitted, and both when a lower-numbered
        /// major of the group still has an unsubmitted minor. The batch has no explicit
        /// transaction; each UPDATE is a single statement.
        /// </summary>
        public static void SubmitUnsubmitSegment(int userId, long modelGroupId, long majorId, int minorId, int segmentId, int submitSegment, out string errorMessage)
        {

            // Example: minors 10, 12 and 15 of a segment in major 5, none submitted. Submitting
            // with minorId 12 stamps 10 and 12 with the current time and userId, and 15 stays
            // unsubmitted. Unsubmitting with minorId 15 afterwards clears 10 and 12, because the
            // filter is MinorId <= 15 and Submitted is not null. The lower-major check counts
            // unsubmitted minors in every major of the group whose MajorVersionNumber is below
            // this one's, across all models.
            const string sStoredProcedureCall = @"SET @Message = '';
                                                    declare @Count int;

                                                    if @isSubmitted = 1
                                                    begin
                                                        select @Count = count(*) from Conf.VersionMinor where MajorId = @MajorId and MinorId <= @MinorId and SegmentId = @SegmentId and Submitted is null;

                                                        if @Count = 0
                                                        begin
                                                            select @Message = 'Already submitted';
                                                        end
                                                    end
                                                    else
                                                    begin
                                                        select @Count = count(*) from Conf.VersionMinor where MajorId = @MajorId and MinorId <= @MinorId and SegmentId = @SegmentId and Submitted is not null;

                                                        if @Count = 0
                                                        begin
                                                            select @Message = 'Already unsubmitted';
                                                        end
                                                    end

                                                    if @Message = ''
                                                    begin

                                                        select @Count = count(*) from Conf.VersionMinor where MajorId in (select MajorId from Conf.VersionMajor where ModelGroupId = @ModelGroupId and MajorVersionNumber < (select MajorVersionNumber from Conf.VersionMajor where ModelGroupId = @ModelGroupId and MajorId = @MajorId)) and Submitted is null;

                                                        if @Count > 0
                                                        begin
                                                            select @Message = 'Previous minor has not been submitted';
                                                        end
                                                        else
                                                        begin
                                                            -- Update Minor Version to Submitt or Unsubmit
                                                            if @isSubmitted = 1
                                                            begin
                                                                update Conf.VersionMinor
                                                                set Submitted = getdate(), SubmittedByUserId = @UserId
                                                                where MajorId = @MajorId
                                                                and MinorId <= @MinorId
                                                                and SegmentId = @SegmentId
                                                                and Submitted is null;
                                                            end
                                                            else
                                                            begin
                                                                update Conf.VersionMinor
                                                                set Submitted = null, SubmittedByUserId = null
                                                                where MajorId = @MajorId
                                                                and MinorId <= @MinorId
                                                                and SegmentId = @SegmentId
                                                                and Submitted is not null;
                                                            end
                                                        end
                                                    end";

            string sAction;
            // sAction only shapes the message text; the batch reads submitSegment through
            // @isSubmitted, where only 1 means submit, so any other value, 2 as well as 0,
            // unsubmits.
            if (submitSegment == 1)
            {
                sAction = "submit";
            }
            else
            {
                sAction = "unsubmit";
            }
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@UserId", System.Data.SqlDbType.Int).Value = userId;
                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        cmd.Parameters.Add("@MajorId", System.Data.SqlDbType.Int).Value = majorId;
                        cmd.Parameters.Add("@MinorId", System.Data.SqlDbType.Int).Value = minorId;
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;
                        // Sent as Int, not Bit, so values other than 0 and 1 reach the batch
                        // unchanged and fall into its unsubmit branch.
                        cmd.Parameters.Add("@isSubmitted", System.Data.SqlDbType.Int).Value = submitSegment;
                        cmd.Parameters.Add("@Message", System.Data.SqlDbType.NVarChar, 1024).Direction = System.Data.ParameterDirection.Output;

                        conn.Open();
                        cmd.ExecuteNonQuery();
                        string sResult = cmd.Parameters["@Message"].Value.ToString();
                        // The state messages 'Already submitted' and 'Already unsubmitted' also
                        // arrive here, so a repeated click is shown and logged as an error.
                        if (sResult != "")
                        {
                            MessageBox.Show("Could not " + sAction + " segment. -> " + sResult);
                            EventLogs.WriteEvent("Could not " + sAction + " segment : " + sResult, "Error");
                            errorMessage = sResult;
                        }
                        else
                        {
                            errorMessage = "";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The action word is reused in the exception message and the log line.
                MessageBox.Show("Could not " + sAction + " segment. See logs.");
                EventLogs.WriteEvent("Could not " + sAction + " segment : " + ex.Message, "Error");
                errorMessage = ex.Message;
            }
        }
        
        // CopyMove forms functions

        public static List<ModelGroup> GetModelGroupsOfType(string type)
        {
            // Lists model groups filtered by model kind: "N" keeps groups with at least one model
            // whose IsERM is 0, "E" groups with at least one model whose IsERM is 1, and any other
            // value returns every group. A group holding both kinds appears for both letters. No
            // branch has an ORDER BY, so row order is whatever the server returns.
            var modelGroup = new List<ModelGroup>();

            // The LEFT OUTER JOIN is followed by a WHERE on m.IsERM, which drops groups without
            // models, whose IsERM is NULL, from the "N" and "E" lists; only the last branch lists
            // empty groups. DISTINCT collapses the one row per model into one row per group.
            const string sQueryString = @"if @SelectionType = 'N'
                                                            begin
                                                                select distinct mg.ModelGroupId, mg.ModelGroupName, mg.Description
                                                                from Conf.ModelGroups mg
                                                                left outer join Conf.Models m
                                                                on mg.ModelGroupId = m.ModelGroupId
                                                                where m.IsERM = 0;
                                                            end
                                                            else if @SelectionType = 'E'
                                                            begin
                                                                select distinct mg.ModelGroupId, mg.ModelGroupName, mg.Description
                                                                from Conf.ModelGroups mg
                                                                left outer join Conf.Models m
                                                                on mg.ModelGroupId = m.ModelGroupId
                                                                where m.IsERM = 1;
                                                            end
                                                            else
                                                            begin
                                                                select ModelGroupId, ModelGroupName, Description from Conf.ModelGroups;
                                                            end";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                                // The parameter is NVarChar of size 1, so only the first character
                                // of type is sent; "Ex" is treated as "E".
                                cmd.Parameters.Add("@SelectionType", System.Data.SqlDbType.NVarChar, 1).Value = type;
                                conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    modelGroup.Add(new ModelGroup(
                                                        Convert.ToInt32(rdr["ModelGroupId"]),
                                                        rdr["ModelGroupName"].ToString(),
                                                        rdr["Description"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The requested type is included in the log text, so failures for different
                // filters can be told apart.
                EventLogs.WriteEvent("User : Could not get model groups of type '" + type + "' -> " + ex.Message, "Error");
            }

            // The list is never null, even after a logged failure.
            return modelGroup;
        }
        /// <summary>
        /// Same model list as GetModelsInGroup, optionally narrowed by IsERM: "E" for 1, "N" for 0
        /// and anything else for all models of the group. Every branch sorts by name. A model with
        /// NULL IsERM is listed only by the last branch, since both equality tests are unknown for
        /// NULL.
        /// </summary>
        public static List<Model> GetModelsOfType(long modelGroupId, string type)
        {
            var models = new List<Model>();

            // CreateModel always writes IsERM 0, so models made by this class are returned for "N"
            // and for any other letter, never for "E".
            const string sQueryString = @"if @SelectionType = 'E'
                                            begin
                                                select ModelId, ModelName, ModelDescription, ModelWatermark from Conf.Models where ModelGroupId = @ModelGroupId and IsERM = 1 order by ModelName;
                                            end
                                            else if @SelectionType = 'N'
                                            begin
                                                select ModelId, ModelName, ModelDescription, ModelWatermark from Conf.Models where ModelGroupId = @ModelGroupId and isERM = 0 order by ModelName;
                                            end
                                            else
                                            begin
                                                select ModelId, ModelName, ModelDescription, ModelWatermark from Conf.Models where ModelGroupId = @ModelGroupId order by ModelName;
                                            end";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {

                        cmd.Parameters.Add("@ModelGroupId", System.Data.SqlDbType.Int).Value = modelGroupId;
                        // As in GetModelGroupsOfType, only the first character of type reaches the
                        // batch.
                        cmd.Parameters.Add("@SelectionType", System.Data.SqlDbType.NVarChar, 1).Value = type;
                        conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    models.Add(new Model(
                                                            Convert.ToInt32(rdr["ModelId"]),
                                                            rdr["ModelName"].ToString(),
                                                            rdr["ModelDescription"].ToString(),
                                                            rdr["ModelWatermark"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogs.WriteEvent("User : Could not get model list of type '" + type + "' -> " + ex.Message, "Error");
            }
            return models;
        }
 
        /// <summary>
        /// Lists the data tables linked to a model that may take part in copy or move: only tables
        /// with a non-empty InsertCommand and CanCopy 1 are returned, so the CanCopy value read
        /// back is always 1. With noActions true the sheet named 'ACTIONS' is left out as well.
        /// Rows are sorted by SheetName.
        /// </summary>
        public static List<CopyMoveDatasheet> GetCopyMoveDatasheets(long modelId, bool noActions)
        {
            var CMdatasheets = new List<CopyMoveDatasheet>();

            // The LEFT OUTER JOIN acts as an inner join here, because the WHERE conditions on dt
            // columns fail for link rows without a DataTables match. In the noActions branch,
            // SheetName <> 'ACTIONS' also excludes rows whose SheetName is NULL.
            const string sQueryString = @"if @NoActions = 1
                                            begin
	                                            SELECT mdt.[TableId], dt.TableName, dt.SheetName, dt.TableDescription, isnull(dt.CanCopy, 0) CanCopy 
	                                            FROM [Conf].[ModelDataTables] mdt
	                                            left outer join [Conf].[DataTables] dt on mdt.TableId=dt.TableId
	                                            where mdt.ModelId=@ModelId
                                                and dt.SheetName<>'ACTIONS'
                                                and ISNULL(dt.InsertCommand, '') <> ''
                                                and ISNULL(dt.CanCopy, 0) = 1
	                                            order by dt.SheetName;
                                            end
                                            else
                                            begin
	                                            SELECT mdt.[TableId], dt.TableName, dt.SheetName, dt.TableDescription, isnull(dt.CanCopy, 0) CanCopy 
	                                            FROM [Conf].[ModelDataTables] mdt
	                                            left outer join [Conf].[DataTables] dt on mdt.TableId=dt.TableId
	                                            where mdt.ModelId=@ModelId
                                                and ISNULL(dt.InsertCommand, '') <> ''
                                                and ISNULL(dt.CanCopy, 0) = 1
	                                            order by dt.SheetName;
                                            end";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {

                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        // The bool is sent as a Bit and selects the branch; the two branches
                        // differ only in the ACTIONS filter.
                        cmd.Parameters.Add("@NoActions", System.Data.SqlDbType.Bit).Value = noActions;
                        conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // TableName holds the schema-qualified name in the
                                    // "schema.table" form that the batches in this class split at
                                    // the first dot.
                                    CMdatasheets.Add(new CopyMoveDatasheet(Convert.ToInt32(rdr["TableId"]),
                                                                            rdr["TableName"].ToString(),
                                                                            rdr["SheetName"].ToString(),
                                                                            rdr["TableDescription"].ToString(),
                                                                            Convert.ToInt32(rdr["CanCopy"])
                                                                          ));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogs.WriteEvent("User : Could not get copy/move datasheets list -> " + ex.Message, "Error");
            }
            return CMdatasheets;
        }

        /// <summary>
        /// Lists the minors of one segment within a model and major, newest MinorId first, with the
        /// publisher's UserName. Minors whose PublishedByUserId matches no user are left out by the
        /// join.
        /// </summary>
        public static List<MinorVersion> GetMinorVersions(long modelId, long majorId, long segmentId)
        {
            var minorVersions = new List<MinorVersion>();

            // Unlike GetSegmentsInMajor, this query returns every minor of the segment, not only
            // the latest one.
            const string sQueryString = @"select m.MinorId, m.MinorVersionNumber, m.PublishDate, u.UserName
                                            from Conf.VersionMinor m, Security.Users u
                                            where m.ModelId = @ModelId
                                            and m.MajorId = @MajorId
                                            and m.SegmentId = @SegmentId
                                            and m.PublishedByUserId = u.UserId
                                            order by m.MinorId desc;";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        cmd.Parameters.Add("@ModelId", System.Data.SqlDbType.Int).Value = modelId;
                        cmd.Parameters.Add("@MajorId", System.Data.SqlDbType.Int).Value = majorId;
                        cmd.Parameters.Add("@SegmentId", System.Data.SqlDbType.Int).Value = segmentId;

                        conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // MinorVersionNumber comes from the row itself; CreateMajor
                                    // and CreateSegment write 1 for the minors they create.
                                    minorVersions.Add(new MinorVersion(Convert.ToInt32(rdr["MinorId"]),
                                                                      Convert.ToInt32(rdr["MinorVersionNumber"]),
                                                                      Convert.ToDateTime(rdr["PublishDate"]),
                                                                      rdr["UserName"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogs.WriteEvent("User : Could not get minor versions list -> " + ex.Message, "Error");
            }

            return minorVersions;
        }

        /// <summary>
        /// Returns the assets stored under one minor, for ERM models only. The batch first finds
        /// the minor's linked table whose SheetName is 'ASSETS' in a model with IsERM 1, then reads
        /// UniqueId and AssetName from that table for the minor, adding a Description of the form
        /// "UniqueId : AssetName". Example: UniqueId 'A1' and name 'Pump' give 'A1 : Pump'.
        /// </summary>
        public static List<CopyMoveParentAsset> GetParentAssets(long minorId)
        {
            var parentAssets = new List<CopyMoveParentAsset>();

            // If several linked tables match, @SchemaAndTable keeps the value from one of them.
            // The doubled quotes in '' : '' become single quotes inside the generated statement,
            // so the separator is the literal ' : '. The minor id reaches the generated query as
            // the parameter @SQLparMinorId rather than as text.
            const string sQueryString = @"declare @SchemaAndTable nvarchar(60), @SQLstring nvarchar(max),@ParamDef nvarchar(512);
                                            set @ParamDef = '@SQLparMinorId int';
                                            SELECT @SchemaAndTable = dt.TableName
                                            FROM [Conf].[VersionMinor] vmin
                                            left outer join Conf.ModelDataTables mdt on vmin.ModelId = mdt.ModelId
                                            left outer join Conf.DataTables dt on mdt.TableId = dt.TableId
                                            join Conf.Models m on vmin.ModelId = m.ModelId
                                            where vmin.MinorId = @MinorId
                                            and dt.SheetName = 'ASSETS'
                                            and isnull(m.IsERM,0) = 1;

                                            select @SQLstring = 'select UniqueId, AssetName, UniqueId + '' : '' + AssetName Description from ' + @SchemaAndTable + ' where MinorId=@SQLparMinorId order by UniqueId, AssetName';
                                            exec sp_executesql @SQLstring, @ParamDef, @SQLparMinorId = @MinorId";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {
                        // The minor id decides both which table is read and which rows of it are
                        // returned.
                        cmd.Parameters.Add("@MinorId", System.Data.SqlDbType.Int).Value = minorId;
                        conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    // UniqueId is kept as a string; the copy and move methods
                                    // compare prefixes of it.
                                    parentAssets.Add(new CopyMoveParentAsset(rdr["UniqueId"].ToString(),
                                                                             rdr["AssetName"].ToString(),
                                                                             rdr["Description"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogs.WriteEvent("User : Could not get parent asset list -> " + ex.Message, "Error");
            }
            return parentAssets;
        }

        /// <summary>
        /// Reads the risks of one minor directly from Data.Risk, a fixed table, unlike
        /// GetParentAssets, ordered by UniqueId and then Title, with a Description of the form
        /// "UniqueId : Title".
        /// </summary>
        public static List<CopyMoveParentRisk> GetParentRisks(long minorId)
        {
            var parentRisks = new List<CopyMoveParentRisk>();
            // No model or sheet check is made here; any minor id is accepted and rows are matched
            // on MinorId alone.
            const string sQueryString = @"select UniqueId, Title, UniqueId + ' : ' + Title [Description]
                                            from [Data].[Risk]
                                            where MinorId=@MinorId
                                            order by UniqueId, Title;";

            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sQueryString, conn))
                    {

                        // The long minor id is bound as Int, like the other ids in this class.
                        cmd.Parameters.Add("@MinorId", System.Data.SqlDbType.Int).Value = minorId;
                        conn.Open();

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            if (rdr.HasRows && rdr != null)
                                {
                                while (rdr.Read())
                                {
                                    parentRisks.Add(new CopyMoveParentRisk(rdr["UniqueId"].ToString(),
                                                                           rdr["Title"].ToString(),
                                                                           rdr["Description"].ToString()));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EventLogs.WriteEvent("User : Could not get parent risk list -> " + ex.Message, "Error");
            }
            return parentRisks;
        }

        /// <summary>
        /// Duplicates one row of a non-ERM table from oldMinorId into newMinorId. Tables with a
        /// UniqueId column are matched on it, and the copy gets either the same id or a newly
        /// generated one. Tables without it are matched on their identity column, whose value the
        /// caller passes as the uniqueId text. Nothing is returned; failures only show a message
        /// and write a log entry.
        /// </summary>
        public static void CopyNonERMData(string tableAndSchema, string uniqueId, long oldMinorId, long newMinorId, bool keepOriginalUniqueId)
        {
            // Generated ids have the form yyyymmdd-hhmmss-nnnn-xxxxxx. The date comes from getdate
            // in style 112, and the hour, minute and second from getutcdate, each padded to two
            // digits ('0' + '9' gives '09', while '0' + '13' is cut back to '13'). nnnn is the
            // current row count of the new minor plus one, padded to four digits, so 7 existing
            // rows give '0008'. The tail is the last six characters of a new GUID.
            const string sStoredProcedureCall = @"declare @NewUniqueId nvarchar(60),
                                                        @Table nvarchar(64),
                                                        @Schema nvarchar(64),
                                                        @SQLstring nvarchar(max),
                                                        @ParamDefUniqueId nvarchar(512),
                                                        @IdentityColumn nvarchar(128),
                                                        @ParamDefIdentity nvarchar(512),
                                                        @IdentityId int,
                                                        @NewUniqueIdSQLstring nvarchar(max),
                                                        @NewUniqueIdParamDef nvarchar(512),
                                                        @NewUniqueIdNrRowsInTable int,
                                                        @NonIdentityColumns nvarchar(max),
                                                        @ColumnName nvarchar(50),
                                                        @QuotedTable nvarchar(300);
                                                    set @ParamDefUniqueId = '@SQLparamNewUniqueId nvarchar(60), @SQLparamNewMinorId int, @SQLparamOldMinorId int, @SQLparamUniqueId nvarchar(60)';
                                                    set @ParamDefIdentity = '@SQLparamNewMinorId int, @SQLparamOldMinorId int, @SQLparamIdentityId int';
                                                    select @Schema = left(@TableAndSchema, charindex('.', @TableAndSchema) - 1);
                                                    select @Table = substring(@TableAndSchema, charindex('.', @TableAndSchema) + 1, len(@TableAndSchema) - charindex('.', @TableAndSchema));
                                                    set @QuotedTable = quotename(@Schema) + '.' + quotename(@Table);

                                                    -- Get all non-identity columns
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = @Table 
	                                                    AND TABLE_SCHEMA = @Schema
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @Schema and TABLE_NAME = @Table and COLUMNPROPERTY(object_id(TABLE_SCHEMA+'.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);


                                                    -- Identify if table has non-indentity UniqueId column
                                                    if exists(select 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND TABLE_SCHEMA = @Schema and COLUMN_NAME = 'UniqueId')
                                                    begin
                                                        -- Create new UniqueId if necessary
                                                        if (@KeepOriginalUniqueID = 0)
                                                        begin
	                                                        set @NewUniqueIdParamDef = '@SQLparMinorId int, @SQLparOUT int OUTPUT';
	                                                        select @NewUniqueIdSQLstring = 'select @SQLparOUT = count(*) from ' + @QuotedTable + ' where MinorId=@SQLparMinorId';

	                                                        exec sp_executesql @NewUniqueIdSQLstring, @NewUniqueIdParamDef, @SQLparMinorId = @NewMinorId, @SQLparOUT = @NewUniqueIdNrRowsInTable OUTPUT;

	                                                        select @NewUniqueId = convert(nvarchar, getdate(), 112) + '-' + right('0' + convert(nvarchar(2), datepart(hour, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(minute, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(second, getutcdate())), 2) + '-' + right('000' + convert(nvarchar(4), @NewUniqueIdNrRowsInTable + 1), 4) + '-' + right(convert(nvarchar(36), NEWID()), 6);
			                                                end
			                                                else
			                                                begin
				                                                set @NewUniqueId = @UniqueId;
			                                                end

			                                                -- Insert record
			                                                select @SQLstring = 'insert into ' + @QuotedTable + ' (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparamNewUniqueId'),'MinorId', '@SQLparamNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)')  + ' from ' + @QuotedTable + ' where MinorId=@SQLparamOldMinorId and UniqueId=@SQLparamUniqueId';
			                                                exec sp_executesql @SQLstring, @ParamDefUniqueId, @SQLparamNewUniqueId = @NewUniqueId, @SQLparamNewMinorId = @NewMinorId, @SQLparamOldMinorId = @OldMinorId, @SQLparamUniqueId = @UniqueId;
                                                    end
                                                    else
                                                    begin
                                                        -- Find identity name
                                                        select @IdentityColumn = COLUMN_NAME 
	                                                        FROM INFORMATION_SCHEMA.COLUMNS 
	                                                        WHERE TABLE_NAME = @Table 
	                                                        AND TABLE_SCHEMA = @Schema
	                                                        and COLUMN_NAME in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @Schema and TABLE_NAME = @Table and COLUMNPROPERTY(object_id(TABLE_SCHEMA+'.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                        order by ORDINAL_POSITION;

		                                                select @IdentityId = cast(@UniqueId as int);

		                                                select @SQLstring = 'insert into ' + @QuotedTable + ' (' + @NonIdentityColumns + ') select ' + replace(replace(@NonIdentityColumns,'MinorId', '@SQLparamNewMinorId'), 'LastModifiedDate', 'convert(varchar(10),getdate(),104)')  + ' from ' + @QuotedTable + ' where MinorId=@SQLparamOldMinorId and ' + quotename(@IdentityColumn) + '=@SQLparamIdentityId';
		                                                exec sp_executesql @SQLstring, @ParamDefIdentity, @SQLparamNewMinorId = @NewMinorId, @SQLparamOldMinorId = @OldMinorId, @SQLparamIdentityId = @IdentityId;
                                                    end";
            // The batch builds the INSERT column list from INFORMATION_SCHEMA, skipping identity
            // columns so the server assigns them, and copies with INSERT ... SELECT, where the
            // select list has UniqueId, MinorId and LastModifiedDate replaced by the new id, the
            // new minor and today's date as dd.mm.yyyy text (style 104). The replace works on
            // substrings of the joined list, so a column whose name contains one of those words is
            // rewritten the same way.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // tableAndSchema must be "schema.table"; the batch splits it at the first
                        // dot and quotes each part with quotename before using it in generated
                        // SQL.
                        cmd.Parameters.Add("@TableAndSchema", System.Data.SqlDbType.NVarChar, 64).Value = tableAndSchema;
                        cmd.Parameters.Add("@UniqueId", System.Data.SqlDbType.NVarChar, 60).Value = uniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // Ignored for tables without a UniqueId column, where the identity path is
                        // taken.
                        cmd.Parameters.Add("@KeepOriginalUniqueID", System.Data.SqlDbType.Bit).Value = keepOriginalUniqueId;

                        conn.Open();
                        // With a non-numeric uniqueId on a table without UniqueId, the cast to int
                        // fails inside the batch; there is no T-SQL CATCH or transaction here, so
                        // the error reaches the C# catch below.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // No error text is returned, so the caller can only rely on the message box and
                // the log.
                MessageBox.Show("Could not copy non-ERM record. See logs.");
                EventLogs.WriteEvent("Could not copy non-ERM record : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Copies one ERM asset, with its risks and actions, from oldMinorId to newMinorId. With
        /// keepOriginalUniqueId false, the asset gets a new 20-character id and every related row a
        /// new id derived from it. With true, all rows whose UniqueId starts with the asset id are
        /// copied unchanged from each data table of the old minor's model.
        /// </summary>
        public static void CopyERMAssetData(string oldAssetUniqueId, long oldMinorId, long newMinorId, bool keepOriginalUniqueId)
        {
            // Ids nest by prefix length. A new asset id here is yyyymmdd-hhmmss-nnnn, 8 + 1 + 6 +
            // 1 + 4 = 20 characters, without a random tail. A risk id is the asset id plus '-' and
            // six GUID characters, 27 characters, so left(UniqueId, 20) finds an asset's risks. An
            // action id adds another '-' and six characters, 34 in all, so left(UniqueId, 27)
            // finds a risk's actions.
            const string sStoredProcedureCall = @"declare @NewAssetUniqueId nvarchar(60),
                                                        @NewUIDNrRowsInTable int,
                                                        @OldRiskUID nvarchar(60),
                                                        @NewRiskUID nvarchar(60),
                                                        @SQLstrNewUIDAsset nvarchar(max),
                                                        @ParamDefNewUIDAsset nvarchar(512),
                                                        @SQLstrNewUIDRisk nvarchar(max),
                                                        @ParamDefNewUIDRisk nvarchar(512),
                                                        @ChildTable nvarchar(64),
                                                        @ChildSchema nvarchar(64),
                                                        @ChildSchemaAndTable nvarchar(64),
                                                        @SQLstrKeepUID nvarchar(max),
                                                        @ParamDefKeepUID nvarchar(512),
                                                        @NonIdentityColumns nvarchar(max),
                                                        @ColumnName nvarchar(50);

                                                    set @ParamDefKeepUID = '@SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldAssetUniqueId nvarchar(60)';
                                                    set @ParamDefNewUIDAsset = '@SQLparNewAssetUniqueId nvarchar(60), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldAssetUniqueId nvarchar(60)';
                                                    set @ParamDefNewUIDRisk = '@SQLparNewRiskUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldRiskUniqueId nvarchar(60)';

                                                    if @KeepOriginalUniqueID = 0
                                                    begin
	                                                    select @NewUIDNrRowsInTable = count(*) from [Data].[AssetList] where MinorId = @NewMinorId;
	                                                    select @NewAssetUniqueId = convert(nvarchar, getdate(), 112) + '-' + right('0' + convert(nvarchar(2), datepart(hour, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(minute, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(second, getutcdate())), 2) + '-' + right('000' + convert(nvarchar(4), @NewUIDNrRowsInTable + 1), 4);

                                                        -- Prepare NonIdentity columns of Asset table
                                                        set @NonIdentityColumns = '';
                                                        declare Columns_cursor CURSOR FOR
                                                        select COLUMN_NAME 
	                                                        FROM INFORMATION_SCHEMA.COLUMNS 
	                                                        WHERE TABLE_NAME = 'AssetList' 
	                                                        AND TABLE_SCHEMA = 'Data'
	                                                        and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'AssetList' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                        order by ORDINAL_POSITION;
                                                        open Columns_cursor;
                                                        fetch next from Columns_cursor into @ColumnName;
                                                        while @@FETCH_STATUS = 0 
                                                        begin
	                                                        set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                        fetch next from Columns_cursor into @ColumnName;
                                                        end
                                                        close Columns_cursor;
                                                        deallocate Columns_cursor;
                                                        select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

	                                                    select @SQLstrNewUIDAsset = 'insert into Data.AssetList (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewAssetUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.AssetList where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldAssetUniqueId';
	                                                    exec sp_executesql @SQLstrNewUIDAsset, @ParamDefNewUIDAsset, @SQLparNewAssetUniqueId = @NewAssetUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldAssetUniqueId = @OldAssetUniqueId;

	                                                    -- Find Risk under that asset in that minor and copy it in new minor
	                                                    declare Risk_Cursor CURSOR FOR
	                                                    select UniqueId from [Data].[Risk] where MinorId = @OldMinorId and left(UniqueId, 20) = @OldAssetUniqueId;
	                                                    open Risk_Cursor;
	                                                    fetch next from Risk_Cursor into @OldRiskUID;
	                                                    while @@FETCH_STATUS = 0 
	                                                    begin
		                                                    set @NewRiskUID = null;
		                                                    select @NewRiskUID = @NewAssetUniqueId + '-' + right(convert(nvarchar(36), NEWID()), 6);

                                                            -- Prepare NonIdentity columns of Risk table
                                                            set @NonIdentityColumns = '';
                                                            declare Columns_cursor CURSOR FOR
                                                            select COLUMN_NAME 
	                                                            FROM INFORMATION_SCHEMA.COLUMNS 
	                                                            WHERE TABLE_NAME = 'Risk' 
	                                                            AND TABLE_SCHEMA = 'Data'
	                                                            and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'Risk' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                            order by ORDINAL_POSITION;
                                                            open Columns_cursor;
                                                            fetch next from Columns_cursor into @ColumnName;
                                                            while @@FETCH_STATUS = 0 
                                                            begin
	                                                            set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                            fetch next from Columns_cursor into @ColumnName;
                                                            end
                                                            close Columns_cursor;
                                                            deallocate Columns_cursor;
                                                            select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

		                                                    select @SQLstrNewUIDRisk = 'insert into Data.Risk (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.Risk where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
                                                            -- Prepare NonIdentity columns of ResidualRisk table
                                                            set @NonIdentityColumns = '';
                                                            declare Columns_cursor CURSOR FOR
                                                            select COLUMN_NAME 
	                                                            FROM INFORMATION_SCHEMA.COLUMNS 
	                                                            WHERE TABLE_NAME = 'ResidualRisk' 
	                                                            AND TABLE_SCHEMA = 'Data'
	                                                            and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'ResidualRisk' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                            order by ORDINAL_POSITION;
                                                            open Columns_cursor;
                                                            fetch next from Columns_cursor into @ColumnName;
                                                            while @@FETCH_STATUS = 0 
                                                            begin
	                                                            set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                            fetch next from Columns_cursor into @ColumnName;
                                                            end
                                                            close Columns_cursor;
                                                            deallocate Columns_cursor;
                                                            select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

		                                                    select @SQLstrNewUIDRisk = 'insert into Data.ResidualRisk (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.ResidualRisk where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
                                                            -- Prepare NonIdentity columns of RiskManagement table
                                                            set @NonIdentityColumns = '';
                                                            declare Columns_cursor CURSOR FOR
                                                            select COLUMN_NAME 
	                                                            FROM INFORMATION_SCHEMA.COLUMNS 
	                                                            WHERE TABLE_NAME = 'RiskManagement' 
	                                                            AND TABLE_SCHEMA = 'Data'
	                                                            and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'RiskManagement' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                            order by ORDINAL_POSITION;
                                                            open Columns_cursor;
                                                            fetch next from Columns_cursor into @ColumnName;
                                                            while @@FETCH_STATUS = 0 
                                                            begin
	                                                            set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                            fetch next from Columns_cursor into @ColumnName;
                                                            end
                                                            close Columns_cursor;
                                                            deallocate Columns_cursor;
                                                            select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);


		                                                    select @SQLstrNewUIDRisk = 'insert into Data.RiskManagement (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.RiskManagement where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
                                                            -- Prepare NonIdentity columns of RiskAction table
                                                            set @NonIdentityColumns = '';
                                                            declare Columns_cursor CURSOR FOR
                                                            select COLUMN_NAME 
	                                                            FROM INFORMATION_SCHEMA.COLUMNS 
	                                                            WHERE TABLE_NAME = 'RiskAction' 
	                                                            AND TABLE_SCHEMA = 'Data'
	                                                            and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'RiskAction' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                            order by ORDINAL_POSITION;
                                                            open Columns_cursor;
                                                            fetch next from Columns_cursor into @ColumnName;
                                                            while @@FETCH_STATUS = 0 
                                                            begin
	                                                            set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                            fetch next from Columns_cursor into @ColumnName;
                                                            end
                                                            close Columns_cursor;
                                                            deallocate Columns_cursor;
                                                            select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

                                                            -- Action Unique ID construct is RiskUIDNew - random 6 characters
		                                                    select @SQLstrNewUIDRisk = 'insert into Data.RiskAction (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId + ''-'' + right(convert(nvarchar(36),NEWID()), 6)'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.RiskAction where MinorId = @SQLparOldMinorId and Left(UniqueId, 27) = @SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;


		                                                    fetch next from Risk_Cursor into @OldRiskUID;
	                                                    end
	                                                    close Risk_Cursor;
	                                                    deallocate Risk_Cursor;
                                                    end
                                                    else
                                                    begin
	                                                    set @NewAssetUniqueId = @OldAssetUniqueId;

	                                                    declare DataTable_Cursor CURSOR FOR
	                                                    select dt.TableName from Conf.VersionMinor vmin left outer join Conf.ModelDataTables mdt on vmin.ModelId = mdt.ModelId left outer join Conf.DataTables dt on mdt.TableId = dt.TableId where MinorId = @OldMinorId and ISNULL(dt.InsertCommand, '') <> '';
	                                                    OPEN DataTable_Cursor;
	                                                    fetch next from DataTable_Cursor into @ChildSchemaAndTable;
	                                                    while @@FETCH_STATUS = 0 
	                                                    begin
		                                                    set @ChildSchema = null;
		                                                    set @ChildTable = null;
		                                                    select @ChildSchema = left(@ChildSchemaAndTable, charindex('.', @ChildSchemaAndTable) - 1);
		                                                    select @ChildTable = substring(@ChildSchemaAndTable, charindex('.', @ChildSchemaAndTable) + 1, len(@ChildSchemaAndTable) - charindex('.', @ChildSchemaAndTable));

                                                            -- get all columns for a child table
                                                            set @NonIdentityColumns = '';
                                                            declare Columns_cursor CURSOR FOR
                                                            select COLUMN_NAME 
	                                                            FROM INFORMATION_SCHEMA.COLUMNS 
	                                                            WHERE TABLE_NAME = @ChildTable 
	                                                            AND TABLE_SCHEMA = @ChildSchema
	                                                            and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @ChildSchema and TABLE_NAME = @ChildTable and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                            order by ORDINAL_POSITION;
                                                            open Columns_cursor;
                                                            fetch next from Columns_cursor into @ColumnName;
                                                            while @@FETCH_STATUS = 0 
                                                            begin
	                                                            set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                            fetch next from Columns_cursor into @ColumnName;
                                                            end
                                                            close Columns_cursor;
                                                            deallocate Columns_cursor;
                                                            select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

                                                            -- Copy data tables 
		                                                    set @SQLstrKeepUID = null;
		                                                    select @SQLstrKeepUID = 'insert into ' + @ChildSchemaAndTable + ' (' + @NonIdentityColumns + ') select ' + replace(replace(@NonIdentityColumns,'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from ' + @ChildSchemaAndTable + ' where MinorId=@SQLparOldMinorId and LEFT(UniqueId,20) = @SQLparOldAssetUniqueId';
		                                                    exec sp_executesql @SQLstrKeepUID, @ParamDefKeepUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldAssetUniqueId = @NewAssetUniqueId;

		                                                    fetch next from DataTable_Cursor into @ChildSchemaAndTable;
	                                                    end
	                                                    close DataTable_Cursor;
	                                                    deallocate DataTable_Cursor;
                                                    end";
            // New-id path: the AssetList row is copied first, then a cursor walks the Data.Risk
            // rows of the old asset in the old minor. Each risk gets one new id shared by its
            // Risk, ResidualRisk and RiskManagement rows, and each of its RiskAction rows gets the
            // new risk id plus its own random six-character tail. Columns_cursor is closed and
            // deallocated after each use so the same cursor name can be declared again for the
            // next table.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The asset id is matched exactly in the new-id path and as a 20-character
                        // prefix in the keep-id path.
                        cmd.Parameters.Add("@OldAssetUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldAssetUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // Chooses between the two paths of the batch; see the notes above on how
                        // ids are built.
                        cmd.Parameters.Add("@KeepOriginalUniqueID", System.Data.SqlDbType.Bit).Value = keepOriginalUniqueId;

                        conn.Open();
                        // Keep-id path: for each linked table with a non-empty InsertCommand, rows
                        // of the old minor whose UniqueId begins with the asset id are inserted
                        // under the new minor with UniqueId unchanged, which covers the asset row
                        // and all risks and actions below it. The batch has no transaction, so a
                        // failure part way leaves the rows already copied in place.
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                // Only exceptions are reported; the batch itself returns no message.
                MessageBox.Show("Could not copy ERM Asset and related data. See logs.");
                EventLogs.WriteEvent("Could not copy ERM Asset and related data : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Copies one risk and its actions into newMinorId under a different parent asset. The new
        /// risk id is the new parent asset id, '-', and the last six characters of the old risk id.
        /// Example: a 20-character parent id P and an old risk id ending in 'abc123' give P +
        /// '-abc123', 27 characters. Risk, ResidualRisk and RiskManagement rows are copied under
        /// that id.
        /// </summary>
        public static void CopyERMRiskData(string oldRiskUniqueId, long oldMinorId, long newMinorId, string newParentAssetUniqueId)
        {
            // Each RiskAction row whose first 27 characters equal the old risk id is copied with
            // the new risk id, '-' and the row's own last six characters, so an action keeps its
            // tail under the new parent. The column lists are rebuilt from INFORMATION_SCHEMA for
            // each of the four tables.
            const string sStoredProcedureCall = @"declare @SQLstrRisk nvarchar(max),
                                                        @ParamDefRisk nvarchar(512),
                                                        @NewRiskUniqueId nvarchar(60),
                                                        @NonIdentityColumns nvarchar(max),
                                                        @ColumnName nvarchar(50);

                                                    set @ParamDefRisk = '@SQLparNewRiskUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldRiskUniqueId nvarchar(60)';

                                                    -- uniqueid of new risk
                                                    set @NewRiskUniqueId = @NewParentAssetUniqueId + '-' + right(@OldRiskUniqueId, 6);

                                                    -- Prepare NonIdentity columns of Risk table
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = 'Risk' 
	                                                    AND TABLE_SCHEMA = 'Data'
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'Risk' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

		                                            set @SQLstrRisk = 'insert into Data.Risk (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.Risk where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                            exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;


                                                    -- Prepare NonIdentity columns of ResidualRisk table
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = 'ResidualRisk' 
	                                                    AND TABLE_SCHEMA = 'Data'
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'ResidualRisk' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

		                                            select @SQLstrRisk = 'insert into Data.ResidualRisk (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.ResidualRisk where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                            exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;
		
                                                    -- Prepare NonIdentity columns of RiskManagement table
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = 'RiskManagement' 
	                                                    AND TABLE_SCHEMA = 'Data'
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'RiskManagement' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);


		                                            select @SQLstrRisk = 'insert into Data.RiskManagement (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.RiskManagement where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
		                                            exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;
		
                                                    -- Prepare NonIdentity columns of RiskAction table
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = 'RiskAction' 
	                                                    AND TABLE_SCHEMA = 'Data'
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'RiskAction' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

                                                    -- Action Unique ID construct is RiskUIDNew - last 6 of unid
				                                    set @SQLstrRisk = 'insert into Data.RiskAction (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewRiskUniqueId + ''-'' + right(UniqueId, 6)'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.RiskAction where MinorId = @SQLparOldMinorId and Left(UniqueId, 27) = @SQLparOldRiskUniqueId';
				                                    exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;";
            // The four inserts run as separate statements without a transaction; an error after
            // the first leaves the rows already copied.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@OldRiskUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldRiskUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // The parent asset id is used only as the prefix of the new risk id; the
                        // batch does not check that such an asset exists in the new minor.
                        cmd.Parameters.Add("@NewParentAssetUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = newParentAssetUniqueId;

                        conn.Open();
                        // The batch returns no message; only exceptions signal failure, and those
                        // are shown and logged rather than returned.
                        cmd.ExecuteNonQuery();
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy ERM Risk and related actions. See logs.");
                EventLogs.WriteEvent("Could not copy ERM Risk and related actions : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Copies one action row into newMinorId under another risk. The new id is the new parent
        /// risk id, '-', and the last six characters of the old action id, so a 27-character risk
        /// id yields a 34-character action id. Only Data.RiskAction is touched.
        /// </summary>
        public static void CopyERMAction(string oldActionUniqueId, long oldMinorId, long newMinorId, string newParentRiskUniqueId)
        {
            // The select list has UniqueId, MinorId and LastModifiedDate rewritten, the same way
            // as in the other copy batches; the source row is found by exact MinorId and UniqueId.
            const string sStoredProcedureCall = @"declare @SQLstr nvarchar(max),
                                                        @ParamDef nvarchar(512),
                                                        @NewActionUniqueId nvarchar(60),
                                                        @NonIdentityColumns nvarchar(max),
                                                        @ColumnName nvarchar(50);

                                                    set @ParamDef = '@SQLparNewActionUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldActionUniqueId nvarchar(60)';

                                                    -- uniqueid of new action
                                                    set @NewActionUniqueId = @NewParentRiskUniqueId + '-' + right(@OldActionUniqueId, 6);

                                                    -- Prepare NonIdentity columns of RiskAction table
                                                    set @NonIdentityColumns = '';
                                                    declare Columns_cursor CURSOR FOR
                                                    select COLUMN_NAME 
	                                                    FROM INFORMATION_SCHEMA.COLUMNS 
	                                                    WHERE TABLE_NAME = 'RiskAction' 
	                                                    AND TABLE_SCHEMA = 'Data'
	                                                    and COLUMN_NAME not in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = 'Data' and TABLE_NAME = 'RiskAction' and COLUMNPROPERTY(object_id(TABLE_SCHEMA + '.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                    order by ORDINAL_POSITION;
                                                    open Columns_cursor;
                                                    fetch next from Columns_cursor into @ColumnName;
                                                    while @@FETCH_STATUS = 0 
                                                    begin
	                                                    set @NonIdentityColumns = @NonIdentityColumns + @ColumnName + ',';
	                                                    fetch next from Columns_cursor into @ColumnName;
                                                    end
                                                    close Columns_cursor;
                                                    deallocate Columns_cursor;
                                                    select @NonIdentityColumns = left(@NonIdentityColumns, len(@NonIdentityColumns) - 1);

		                                            set @SQLstr = 'insert into Data.RiskAction (' + @NonIdentityColumns + ') select ' + replace(replace(replace(@NonIdentityColumns,'UniqueId', '@SQLparNewActionUniqueId'),'MinorId', '@SQLparNewMinorId'),'LastModifiedDate', 'convert(varchar(10),getdate(),104)') + ' from Data.RiskAction where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldActionUniqueId';
		                                            exec sp_executesql @SQLstr, @ParamDef, @SQLparNewActionUniqueId = @NewActionUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldActionUniqueId = @OldActionUniqueId;";
            // No transaction or T-SQL CATCH surrounds the single insert, so a failure surfaces as
            // an exception in the catch below.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@OldActionUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldActionUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // This prefix becomes the start of the new action id, so it decides which
                        // risk the copied action belongs to by id.
                        cmd.Parameters.Add("@NewParentRiskUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = newParentRiskUniqueId;

                        conn.Open();
                        // No rows-affected check is made; an old id that matches nothing copies
                        // nothing and reports nothing.
                        cmd.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not copy ERM Action. See logs.");
                EventLogs.WriteEvent("Could not copy ERM Action : " + ex.Message, "Error");
            }
        }
        
        /// <summary>
        /// Moves one row of a non-ERM table to another minor by updating it in place instead of
        /// copying. For tables with a UniqueId column, MinorId and UniqueId are both set, the id
        /// being kept or generated in the same yyyymmdd-hhmmss-nnnn-xxxxxx form as CopyNonERMData.
        /// For tables without one, the identity value given in uniqueId locates the row and only
        /// MinorId changes. LastModifiedDate is left as it was on both paths.
        /// </summary>
        public static void MoveNonERMData(string tableAndSchema, string uniqueId, long oldMinorId, long newMinorId, bool keepOriginalUniqueId)
        {
            // The sequence number counts rows already in the target minor before the move, so the
            // moved row gets that count plus one. The table name is wrapped with quotename for
            // both the count and the update.
            const string sStoredProcedureCall = @"declare @NewUniqueId nvarchar(60), @Table nvarchar(64), @Schema nvarchar(64), @SQLstring nvarchar(max), @ParamDefUniqueId nvarchar(512), @IdentityColumn nvarchar(128), @ParamDefIdentity nvarchar(512), @IdentityId int, @NewUniqueIdSQLstring nvarchar(max), @NewUniqueIdParamDef nvarchar(512), @NewUniqueIdNrRowsInTable int, @QuotedTable nvarchar(300);
                                                    set @ParamDefUniqueId = '@SQLparamNewUniqueId nvarchar(60), @SQLparamNewMinorId int, @SQLparamOldMinorId int, @SQLparamUniqueId nvarchar(60)';
                                                    set @ParamDefIdentity = '@SQLparamNewMinorId int, @SQLparamOldMinorId int, @SQLparamIdentityId int';
                                                    select @Schema = left(@TableAndSchema, charindex('.', @TableAndSchema) - 1);
                                                    select @Table = substring(@TableAndSchema, charindex('.', @TableAndSchema) + 1, len(@TableAndSchema) - charindex('.', @TableAndSchema));
                                                    set @QuotedTable = quotename(@Schema) + '.' + quotename(@Table);
                                                    -- Identify if table has non-indentity UniqueId column
                                                    if exists(select 1 FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @Table AND TABLE_SCHEMA = @Schema and COLUMN_NAME = 'UniqueId')
                                                    begin
                                                        -- Create new UniqueId if necessary
                                                        if (@KeepOriginalUniqueID = 0)
                                                        begin
	                                                        set @NewUniqueIdParamDef = '@SQLparMinorId int, @SQLparOUT int OUTPUT';
	                                                        select @NewUniqueIdSQLstring = 'select @SQLparOUT = count(*) from ' + @QuotedTable + ' where MinorId=@SQLparMinorId';

	                                                        exec sp_executesql @NewUniqueIdSQLstring, @NewUniqueIdParamDef, @SQLparMinorId = @NewMinorId, @SQLparOUT = @NewUniqueIdNrRowsInTable OUTPUT;

	                                                        select @NewUniqueId = convert(nvarchar, getdate(), 112) + '-' + right('0' + convert(nvarchar(2), datepart(hour, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(minute, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(second, getutcdate())), 2) + '-' + right('000' + convert(nvarchar(4), @NewUniqueIdNrRowsInTable + 1), 4) + '-' + right(convert(nvarchar(36), NEWID()), 6);
			                                                end
			                                                else
			                                                begin
				                                                set @NewUniqueId = @UniqueId;
			                                                end


			                                                -- Update record
			                                                select @SQLstring = 'update ' + @QuotedTable + ' set MinorId = @SQLparamNewMinorId, UniqueId = @SQLparamNewUniqueId where MinorId = @SQLparamOldMinorId and UniqueId = @SQLparamUniqueId'
			                                                exec sp_executesql @SQLstring, @ParamDefUniqueId, @SQLparamNewUniqueId = @NewUniqueId, @SQLparamNewMinorId = @NewMinorId, @SQLparamOldMinorId = @OldMinorId, @SQLparamUniqueId = @UniqueId;
                                                    end
                                                    else
                                                    begin
                                                        -- Find identity name
                                                        select @IdentityColumn = COLUMN_NAME 
	                                                        FROM INFORMATION_SCHEMA.COLUMNS 
	                                                        WHERE TABLE_NAME = @Table 
	                                                        AND TABLE_SCHEMA = @Schema
	                                                        and COLUMN_NAME in (select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_SCHEMA = @Schema and TABLE_NAME = @Table and COLUMNPROPERTY(object_id(TABLE_SCHEMA+'.' + TABLE_NAME), COLUMN_NAME, 'IsIdentity') = 1)
	                                                        order by ORDINAL_POSITION;

		                                                select @IdentityId = cast(@UniqueId as int);

                                                        -- Update record in place
		                                                select @SQLstring = 'update ' + @QuotedTable + ' set MinorId = @SQLparamNewMinorId where MinorId = @SQLparamOldMinorId and ' + quotename(@IdentityColumn) + ' = @SQLparamIdentityId'
		                                                exec sp_executesql @SQLstring, @ParamDefIdentity, @SQLparamNewMinorId = @NewMinorId, @SQLparamOldMinorId = @OldMinorId, @SQLparamIdentityId = @IdentityId;
                                                    end";
            // Like the copy methods, the batch has no transaction or T-SQL CATCH; any error comes
            // back as an exception.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        // The value must be "schema.table"; the batch splits it at the first dot.
                        cmd.Parameters.Add("@TableAndSchema", System.Data.SqlDbType.NVarChar, 64).Value = tableAndSchema;
                        cmd.Parameters.Add("@UniqueId", System.Data.SqlDbType.NVarChar, 60).Value = uniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        cmd.Parameters.Add("@KeepOriginalUniqueID", System.Data.SqlDbType.Bit).Value = keepOriginalUniqueId;

                        conn.Open();
                        // A non-numeric uniqueId on an identity table makes the cast fail here and
                        // lands in the catch below.
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not move non-ERM record. See logs.");
                EventLogs.WriteEvent("Could not move non-ERM record : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Moves an asset and everything under it to newMinorId by updating rows in place. With a
        /// new id, the AssetList row and each risk's Risk, ResidualRisk and RiskManagement rows get
        /// new ids, the new minor and today's dd.mm.yyyy date, while RiskAction rows get the new
        /// risk id plus a fresh random tail and the new minor, without a date change. With
        /// keepOriginalUniqueId true, only MinorId changes, in every linked data table of the old
        /// minor's model.
        /// </summary>
        public static void MoveERMAssetData(string oldAssetUniqueId, long oldMinorId, long newMinorId, bool keepOriginalUniqueId)
        {
            // The risk cursor reads Data.Risk after the AssetList update, which does not touch
            // Data.Risk, so the old asset's risks are still found under the old minor and the old
            // id prefix. In the RiskAction update NEWID() is evaluated for each row, so every
            // action gets its own tail. The keep-id path uses TableName as stored, without
            // quotename.
            const string sStoredProcedureCall = @"declare @NewAssetUniqueId nvarchar(60),@NewUIDNrRowsInTable int,@OldRiskUID nvarchar(60),@NewRiskUID nvarchar(60),@SQLstrNewUIDAsset nvarchar(max),@ParamDefNewUIDAsset nvarchar(512),@SQLstrNewUIDRisk nvarchar(max),@ParamDefNewUIDRisk nvarchar(512),@ChildSchemaAndTable nvarchar(64),@SQLstrKeepUID nvarchar(max),@ParamDefKeepUID nvarchar(512);
                                                    set @ParamDefKeepUID = '@SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldAssetUniqueId nvarchar(60)';
                                                    set @ParamDefNewUIDAsset = '@SQLparNewAssetUniqueId nvarchar(60), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldAssetUniqueId nvarchar(60)';
                                                    set @ParamDefNewUIDRisk = '@SQLparNewRiskUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldRiskUniqueId nvarchar(60)';
                                                    if @KeepOriginalUniqueID = 0
                                                    begin
	                                                    select @NewUIDNrRowsInTable = count(*) from [Data].[AssetList] where MinorId = @NewMinorId;
	                                                    select @NewAssetUniqueId = convert(nvarchar, getdate(), 112) + '-' + right('0' + convert(nvarchar(2), datepart(hour, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(minute, getutcdate())), 2) + right('0' + convert(nvarchar(2), datepart(second, getutcdate())), 2) + '-' + right('000' + convert(nvarchar(4), @NewUIDNrRowsInTable + 1), 4);

	                                                    select @SQLstrNewUIDAsset = 'update Data.AssetList set UniqueId = @SQLparNewAssetUniqueId, MinorId = @SQLparNewMinorId, LastModifiedDate = convert(varchar(10),getdate(),104) where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldAssetUniqueId';
	                                                    exec sp_executesql @SQLstrNewUIDAsset, @ParamDefNewUIDAsset, @SQLparNewAssetUniqueId = @NewAssetUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldAssetUniqueId = @OldAssetUniqueId;

	                                                    -- Find Risk under that asset in that minor and move it to new minor
	                                                    declare Risk_Cursor CURSOR FOR
	                                                    select UniqueId from [Data].[Risk] where MinorId = @OldMinorId and left(UniqueId, 20) = @OldAssetUniqueId;
	                                                    open Risk_Cursor;
	                                                    fetch next from Risk_Cursor into @OldRiskUID;
	                                                    while @@FETCH_STATUS = 0 
	                                                    begin
		                                                    set @NewRiskUID = null;
		                                                    select @NewRiskUID = @NewAssetUniqueId + '-' + right(convert(nvarchar(36), NEWID()), 6);

		                                                    select @SQLstrNewUIDRisk = 'update Data.Risk set UniqueId = @SQLparNewRiskUniqueId, MinorId = @SQLparNewMinorId, LastModifiedDate = convert(varchar(10),getdate(),104) where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
		                                                    select @SQLstrNewUIDRisk = 'update Data.ResidualRisk set UniqueId = @SQLparNewRiskUniqueId, MinorId = @SQLparNewMinorId, LastModifiedDate = convert(varchar(10),getdate(),104) where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
		                                                    select @SQLstrNewUIDRisk = 'update Data.RiskManagement set UniqueId = @SQLparNewRiskUniqueId, MinorId = @SQLparNewMinorId, LastModifiedDate = convert(varchar(10),getdate(),104) where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;
		
		                                                    select @SQLstrNewUIDRisk = 'update Data.RiskAction set UniqueId = @SQLparNewRiskUniqueId + ''-'' + right(convert(nvarchar(36),NEWID()), 6), MinorId = @SQLparNewMinorId where MinorId = @SQLparOldMinorId and Left(UniqueId, 27) = @SQLparOldRiskUniqueId';
		                                                    exec sp_executesql @SQLstrNewUIDRisk, @ParamDefNewUIDRisk, @SQLparNewRiskUniqueId = @NewRiskUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUID;


		                                                    fetch next from Risk_Cursor into @OldRiskUID;
	                                                    end
	                                                    close Risk_Cursor;
	                                                    deallocate Risk_Cursor;
                                                    end
                                                    else
                                                    begin
	                                                    set @NewAssetUniqueId = @OldAssetUniqueId;
	                                                    declare DataTable_Cursor CURSOR FOR
	                                                    select dt.TableName from Conf.VersionMinor vmin left outer join Conf.ModelDataTables mdt on vmin.ModelId = mdt.ModelId left outer join Conf.DataTables dt on mdt.TableId = dt.TableId where MinorId = @OldMinorId and ISNULL(dt.InsertCommand, '') <> '';
	                                                    OPEN DataTable_Cursor;
	                                                    fetch next from DataTable_Cursor into @ChildSchemaAndTable;
	                                                    while @@FETCH_STATUS = 0 
	                                                    begin
		                                                    set @SQLstrKeepUID = null;
		                                                    select @SQLstrKeepUID = 'update ' + @ChildSchemaAndTable + ' set MinorId = @SQLparNewMinorId where MinorId = @SQLparOldMinorId and LEFT(UniqueId,20)=@SQLparOldAssetUniqueId';
		                                                    exec sp_executesql @SQLstrKeepUID, @ParamDefKeepUID, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldAssetUniqueId = @NewAssetUniqueId;

		                                                    fetch next from DataTable_Cursor into @ChildSchemaAndTable;
	                                                    end
	                                                    close DataTable_Cursor;
	                                                    deallocate DataTable_Cursor;
                                                    end";
            // Failures after the first update leave earlier updates in place, because the batch
            // has no transaction.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@OldAssetUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldAssetUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // Chooses between renaming the whole family of ids and keeping them as
                        // they are.
                        cmd.Parameters.Add("@KeepOriginalUniqueID", System.Data.SqlDbType.Bit).Value = keepOriginalUniqueId;

                        conn.Open();
                        // Nothing is returned; the caller sees failures only through the message
                        // box and the log.
                        cmd.ExecuteNonQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not move ERM Asset and related data. See logs.");
                EventLogs.WriteEvent("Could not move ERM Asset and related data : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Moves one risk to newMinorId under another parent asset, updating its Risk,
        /// ResidualRisk, RiskManagement and RiskAction rows in place. The new risk id is built as
        /// in CopyERMRiskData. Actions keep their last six characters: right(UniqueId, 6) reads the
        /// row's old id within the same UPDATE, before the new value is written.
        /// </summary>
        public static void MoveERMRiskData(string oldRiskUniqueId, long oldMinorId, long newMinorId, string newParentAssetUniqueId)
        {
            // The first three updates also set LastModifiedDate to today's dd.mm.yyyy text; the
            // RiskAction update sets only UniqueId and MinorId.
            const string sStoredProcedureCall = @"declare @SQLstrRisk nvarchar(max),@ParamDefRisk nvarchar(512),@NewRiskUniqueId nvarchar(60);
                                                    set @ParamDefRisk = '@SQLparNewRiskUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldRiskUniqueId nvarchar(60)';
                                                    set @NewRiskUniqueId = @NewParentAssetUniqueId + '-' + right(@OldRiskUniqueId, 6);
                                                    set @SQLstrRisk = 'update Data.Risk set UniqueId = @SQLparNewRiskUniqueId, LastModifiedDate = convert(varchar(10),getdate(),104), MinorId = @SQLparNewMinorId where MinorId=@SQLparOldMinorId and UniqueId = @SQLparOldRiskUniqueId';
                                                    exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;
                                                    select @SQLstrRisk = 'update Data.ResidualRisk set UniqueId = @SQLparNewRiskUniqueId, LastModifiedDate = convert(varchar(10),getdate(),104), MinorId = @SQLparNewMinorId where MinorId = @SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
                                                    exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;		
                                                    select @SQLstrRisk = 'update Data.RiskManagement set UniqueId = @SQLparNewRiskUniqueId, LastModifiedDate = convert(varchar(10),getdate(),104), MinorId = @SQLparNewMinorId where MinorId=@SQLparOldMinorId and UniqueId=@SQLparOldRiskUniqueId';
                                                    exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;		
                                                    set @SQLstrRisk = 'update Data.RiskAction set UniqueId = @SQLparNewRiskUniqueId + ''-'' + right(UniqueId, 6), MinorId = @SQLparNewMinorId where MinorId=@SQLparOldMinorId and Left(UniqueId, 27) = @SQLparOldRiskUniqueId';
                                                    exec sp_executesql @SQLstrRisk, @ParamDefRisk, @SQLparNewRiskUniqueId = @NewRiskUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldRiskUniqueId = @OldRiskUniqueId;				";
            // Each of the four updates is its own statement with no transaction around them.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@OldRiskUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldRiskUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        // Only the prefix of the new ids comes from this value; the parent asset
                        // row itself is not changed.
                        cmd.Parameters.Add("@NewParentAssetUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = newParentAssetUniqueId;

                        conn.Open();
                        cmd.ExecuteNonQuery();

                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not move ERM Risk and related actions. See logs.");
                EventLogs.WriteEvent("Could not move ERM Risk and related actions : " + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Moves one action to newMinorId under another risk, giving it the new parent risk id,
        /// '-', and the last six characters of its old id. Only the row with the old minor and the
        /// exact old id is updated, and LastModifiedDate stays as it was.
        /// </summary>
        public static void MoveERMAction(string oldActionUniqueId, long oldMinorId, long newMinorId, string newParentRiskUniqueId)
        {
            // A single UPDATE does the move, so unlike the asset and risk moves there is no partly
            // finished state on failure.
            const string sStoredProcedureCall = @"declare @SQLstr nvarchar(max),@ParamDef nvarchar(512),@NewActionUniqueId nvarchar(60);
                                                    set @ParamDef = '@SQLparNewActionUniqueId nvarchar(120), @SQLparNewMinorId int, @SQLparOldMinorId int, @SQLparOldActionUniqueId nvarchar(60)';
                                                    set @NewActionUniqueId = @NewParentRiskUniqueId + '-' + right(@OldActionUniqueId, 6);
		                                            set @SQLstr = 'update Data.RiskAction set UniqueId = @SQLparNewActionUniqueId, MinorId = @SQLparNewMinorId where MinorId = @SQLparOldMinorId and UniqueId = @SQLparOldActionUniqueId';
		                                            exec sp_executesql @SQLstr, @ParamDef, @SQLparNewActionUniqueId = @NewActionUniqueId, @SQLparNewMinorId = @NewMinorId, @SQLparOldMinorId = @OldMinorId, @SQLparOldActionUniqueId = @OldActionUniqueId;		";
            // Errors from the update arrive as exceptions, since the batch has no T-SQL CATCH.
            try
            {
                using (var conn = new SqlConnection(DBConnection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand(sStoredProcedureCall, conn))
                    {
                        cmd.Parameters.Add("@OldActionUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = oldActionUniqueId;
                        cmd.Parameters.Add("@OldMinorId", System.Data.SqlDbType.Int).Value = oldMinorId;
                        cmd.Parameters.Add("@NewMinorId", System.Data.SqlDbType.Int).Value = newMinorId;
                        cmd.Parameters.Add("@NewParentRiskUniqueId", System.Data.SqlDbType.NVarChar, 60).Value = newParentRiskUniqueId;

                        conn.Open();
                        // An old id that matches no row updates nothing, and no message tells the
                        // caller.
                        cmd.ExecuteNonQuery();

                    }

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Could not move ERM Action. See logs.");
                EventLogs.WriteEvent("Could not move ERM Action : " + ex.Message, "Error");
            }
        }
    }
}
