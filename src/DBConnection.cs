/*
 * Builds a SQL Server connection string from explicit arguments or from registry settings, then
 * looks up the current Windows user in [Security].[Users] and keeps the result in static fields
 * for the rest of the program. Connect sets UserId and IsAdministrator and opens the shared
 * sqlConnection. TestConnect checks settings and the user without opening that connection, but it
 * still overwrites ConnectionString and UserId. Only SqlException is caught: it is logged through
 * EventLogs and turned into a false result, while other exceptions reach the caller.
 * CheckLicenseKey compares a string against a key derived from a server name.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Security.Principal;

namespace Lannoza
{
    class DBConnection
    {
        public static string ConnectionString = "";
        /// <summary>
        /// -1 means no user has been identified; Connect's query and both failure paths set this
        /// value.
        /// </summary>
        public static int UserId = -1;
        /// <summary>
        /// Holds 0 or 1 read from a BIT column; Connect's query defaults it to 0 when no user
        /// matches.
        /// </summary>
        public static int IsAdministrator = 0;
        public static string DB;
        public static SqlConnection sqlConnection;

        public static bool Connect(string Database, string UserName, string Password, string AD, out string ErrorMessage)
        {
            string Server;
            string DBUserName;
            string DBPassword;
            string ADSetting;

            // An empty Database takes every setting from the registry; in both branches the
            // catalog name DB comes from the registry.
            if (Database == "")
            {
                Server = Registry.ReadKey("Database");
                DBUserName = Registry.ReadKey("DBUserName");
                DBPassword = Registry.ReadKey("DBPassword");
                ADSetting = Registry.ReadKey("AD");
                DB = Registry.ReadKey("DB");
            }
            else
            {
                Server = Database;
                DBUserName = UserName;
                DBPassword = Password;
                ADSetting = AD;
                DB = Registry.ReadKey("DB");
            }

            // Only the exact string "Yes" selects Windows integrated security; any other value
            // uses the SQL login. Pooling=False makes every Open create a new physical connection.
            if (ADSetting == "Yes")
            {
                ConnectionString = string.Format("Data Source={0};Network Library=DBMSSOCN;Initial Catalog={1};Persist Security Info=True;Integrated Security=true;Pooling=False;MultipleActiveResultSets=True",
                Server, DB);
            }
            else
            {
                ConnectionString = string.Format("Data Source={0};Network Library=DBMSSOCN;Initial Catalog={1};Persist Security Info=True;Integrated Security=false;User ID={2};Password={3};Pooling=False;MultipleActiveResultSets=True",
                    Server, DB, DBUserName, DBPassword);
            }

            bool ReturnValue;

            // The ISNULL defaults make the batch return exactly one row even when no user matches,
            // so Connect then returns true with UserId -1 and IsAdministrator 0.
            string SQLString = "DECLARE @UserId INT, @IsAdministrator BIT; " +
                "SELECT @UserId = UserId, @IsAdministrator = IsAdministrator " +
                "from [Security].[Users] where UPPER(UserLogin) = UPPER(@UserName) or UPPER(UserADLogin) = UPPER(@UserName); " +
                "SELECT ISNULL(@UserId, -1) UserId, ISNULL(@IsAdministrator, 0) IsAdministrator;";

            try
            {
                ErrorMessage = "";
                string UserName1 = WindowsIdentity.GetCurrent().Name;
                // Strips the domain: in "CORP\jdoe" the backslash is at index 4, so Substring(5)
                // gives "jdoe"; with no backslash IndexOf returns -1 and the whole name is kept.
                UserName1 = UserName1.Substring(UserName1.IndexOf("\\") + 1);

                using (SqlConnection cn = new SqlConnection(ConnectionString))
                using (SqlCommand cmd = new SqlCommand(SQLString, cn))
                {
                    // The value is matched case-insensitively against either the login or the AD
                    // login column through UPPER.
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar, 20).Value = UserName1;

                    cn.Open();

                    using (SqlDataReader result = cmd.ExecuteReader())
                    {
                        // The return value of Read is not checked because the batch always yields
                        // one row.
                        result.Read();

                        UserId = Convert.ToInt32(result["UserId"]);
                        IsAdministrator = Convert.ToInt32(result["IsAdministrator"]);
                        ReturnValue = true;

                        // The shared connection that the stored procedures and the template DDL use.
                        sqlConnection = new SqlConnection(ConnectionString);
                        sqlConnection.Open();
                    }
                    
                }
            }
            catch (SqlException ex)
            {
                ErrorMessage = ex.Message;
                // Resets the identity so callers see -1 after a failed connect.
                UserId = -1;

                EventLogs.WriteEvent("Error in connection : " + ex.Message, "Error");
                ReturnValue = false;
            }

            return ReturnValue;
        }

        /// <summary>
        /// Validates the given settings against the current Windows user without opening
        /// sqlConnection or setting IsAdministrator; because it replaces the shared
        /// ConnectionString, a later Connect has to rebuild it.
        /// </summary>
        public static bool TestConnect(string _Server, string _DB, string _UserName, string _Password, string _AD, out string ErrorMessage)
        {

            if (_AD == "Yes")
            {
                ConnectionString = string.Format("Data Source={0};Network Library=DBMSSOCN;Initial Catalog={1};Persist Security Info=True;Integrated Security=true;Pooling=False;MultipleActiveResultSets=True",
                _Server, _DB);
            }
            else
            {
                ConnectionString = string.Format("Data Source={0};Network Library=DBMSSOCN;Initial Catalog={1};Persist Security Info=True;Integrated Security=false;User ID={2};Password={3};Pooling=False;MultipleActiveResultSets=True",
                    _Server, _DB, _UserName, _Password);
            }

            bool ReturnValue;

            string SQLString = "select UserId from [Security].[Users] where UPPER(UserLogin) = UPPER(@UserName) or UPPER(UserADLogin) = UPPER(@UserName)";

            try
            {
                ErrorMessage = "";
                string UserName = WindowsIdentity.GetCurrent().Name;

                UserName = UserName.Substring(UserName.IndexOf("\\") + 1);

                using (SqlConnection cn = new SqlConnection(ConnectionString))
                using (SqlCommand cmd = new SqlCommand(SQLString, cn))
                {
                    cmd.Parameters.Add("@UserName", SqlDbType.NVarChar, 20).Value = UserName;

                    cn.Open();
                    // ExecuteScalar returns null when no row matches; that case returns false with
                    // an empty ErrorMessage and leaves UserId unchanged.
                    object result = cmd.ExecuteScalar();
                    if (result != null)
                    {
                        ReturnValue = true;
                        UserId = Convert.ToInt32(result);
                    }
                    else
                    {
                        ReturnValue = false;
                        EventLogs.WriteEvent("Could not find user " + UserName + " in database.", "Error");
                    }
                }
            }
            catch (SqlException ex)
            {
                ErrorMessage = ex.Message;
                UserId = -1;

                EventLogs.WriteEvent("Error in testing connection : " + ex.Message, "Error");
                ReturnValue = false;
            }

            return ReturnValue;
        }

        public static bool CheckLicenseKey(string Key, string ServerName)
        {
            // The expected key is "CP", the second and third characters of ServerName, a fixed
            // digit run, its last two characters and a fixed suffix. ServerName needs at least
            // three characters, or Substring throws ArgumentOutOfRangeException. The comparison is
            // case-sensitive.
            string CompareKey = "CP" + ServerName.Substring(1, 2) + "019623" + ServerName.Substring(ServerName.Length - 2, 2) + "EP6123";

            if (Key == CompareKey)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
