// Stand-in for SQL Server's client (System.Data.SqlClient), written for the Lannoza project:
// T-SQL is parsed with ScriptDom and run on SQLite. This file: the public ADO.NET classes the
// program calls (connection, command, parameters, reader, exception) and nothing more.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net;

namespace System.Data.SqlClient
{
    public sealed class SqlException : DbException
    {
        internal SqlException(string message) : base(message) { HResult = -2146232060; }
    }

    public sealed class SqlConnection : IDisposable
    {
        readonly string server, catalog, login;
        internal Engine Engine;

        public SqlConnection(string connectionString)
        {
            foreach (var part in (connectionString ?? "").Split(';'))
            {
                if (part.Trim() == "") continue;
                int eq = part.IndexOf('=');
                if (eq <= 0) throw new ArgumentException("Format of the initialization string does not conform to specification starting at index " + connectionString.IndexOf(part) + ".");
                var k = part.Substring(0, eq).Trim().ToLowerInvariant(); var v = part.Substring(eq + 1).Trim();
                switch (k)
                {
                    case "data source": case "server": case "address": case "addr": case "network address": server = v; break;
                    case "initial catalog": case "database": catalog = v; break;
                    case "user id": case "uid": case "user": login = v; break;
                    // Password and security keywords are accepted and then ignored, so no
                    // credentials are checked here, while SQL Server authenticates the login.
                    case "network library": case "net": case "persist security info": case "integrated security": case "trusted_connection": case "pooling":
                    case "multipleactiveresultsets": case "password": case "pwd": case "connect timeout": case "connection timeout": case "timeout":
                    case "application name": case "encrypt": case "trustservercertificate": case "workstation id": case "packet size": case "min pool size": case "max pool size":
                        break;
                    default: throw new ArgumentException("Keyword not supported: '" + part.Substring(0, eq).Trim() + "'.");
                }
            }
        }

        internal static bool Local(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            s = s.Trim();
            foreach (var p in new[] { "tcp:", "np:", "lpc:" }) if (s.StartsWith(p, StringComparison.OrdinalIgnoreCase)) s = s.Substring(p.Length);
            var host = s.Split('\\', ',')[0].Trim();
            if (host == "." || host.Equals("localhost", StringComparison.OrdinalIgnoreCase) || host.Equals("(local)", StringComparison.OrdinalIgnoreCase)) return true;
            if (host.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase)) return true;
            try { return host.Equals(Dns.GetHostName(), StringComparison.OrdinalIgnoreCase); } catch (Exception) { return false; }
        }

        public void Open()
        {
            if (Engine != null) throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            // Only a local server name gets through; any other host fails with this network error,
            // while the real client tries to connect to it.
            if (!Local(server))
                throw new SqlException("A network-related or instance-specific error occurred while establishing a connection to SQL Server. The server was not found or was not accessible. " +
                    "Verify that the instance name is correct and that SQL Server is configured to allow remote connections. (provider: TCP Provider, error: 0 - No such host is known.)");
            var cat = string.IsNullOrEmpty(catalog) ? "master" : catalog;
            var user = string.IsNullOrEmpty(login) ? Environment.UserName : login;
            try
            {
                if (cat.Equals("master", StringComparison.OrdinalIgnoreCase)) Engine.Create("master");
                Engine = new Engine(cat, user);
            }
            catch (TErr e) { throw new SqlException(e.Num == 4060 ? e.Message + Environment.NewLine + "Login failed for user '" + user + "'." : e.Message); }
            catch (Exception e) when (!(e is SqlException)) { throw new SqlException("Cannot open database \"" + cat + "\": " + e.Message); }
        }

        public void Dispose() { if (Engine != null) { Engine.Dispose(); Engine = null; } }
    }

    public sealed class SqlParameter
    {
        internal string Name; internal SqlDbType Type; internal int Size;
        public object Value { get; set; }
        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        internal TT TType
        {
            get
            {
                switch (Type)
                {
                    case SqlDbType.NVarChar: case SqlDbType.VarChar: case SqlDbType.NChar: case SqlDbType.Char:
                        return new TT(Type.ToString().ToLowerInvariant(), Size > 0 ? Size : -1);
                    case SqlDbType.NText: case SqlDbType.Text: case SqlDbType.Xml: return new TT("nvarchar", -1);
                    // Decimal parameters always take precision 38 and scale 10 here, while the
                    // real client uses the Precision and Scale set on the parameter.
                    case SqlDbType.Decimal: return new TT("decimal", 38, 10);
                    default: return TT.Parse(Type.ToString()) ?? TT.NVar;
                }
            }
        }
    }

    public sealed class SqlParameterCollection
    {
        internal readonly List<SqlParameter> List = new List<SqlParameter>();
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType) { return Add(parameterName, sqlDbType, 0); }
        public SqlParameter Add(string parameterName, SqlDbType sqlDbType, int size)
        {
            var p = new SqlParameter { Name = parameterName.StartsWith("@") ? parameterName : "@" + parameterName, Type = sqlDbType, Size = size };
            List.Add(p);
            return p;
        }
        public SqlParameter this[string parameterName]
        {
            get
            {
                var n = parameterName.StartsWith("@") ? parameterName : "@" + parameterName;
                var p = List.Find(x => x.Name == n) ?? List.Find(x => string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase));
                if (p == null) throw new IndexOutOfRangeException("An SqlParameter with ParameterName '" + parameterName + "' is not contained by this SqlParameterCollection.");
                return p;
            }
        }
    }

    public sealed class SqlCommand : IDisposable
    {
        readonly string text;
        readonly SqlConnection conn;
        public CommandType CommandType { get; set; } = CommandType.Text;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlCommand(string cmdText, SqlConnection connection) { text = cmdText; conn = connection; }

        List<ResultSet> Run(string method)
        {
            if (conn == null) throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            if (conn.Engine == null) throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            if (string.IsNullOrEmpty(text)) throw new InvalidOperationException(method + ": CommandText property has not been initialized");
            var args = new List<Arg>();
            var used = new List<SqlParameter>();
            foreach (var p in Parameters.List)
            {
                var t = p.TType;
                if (p.Direction == ParameterDirection.Input && p.Value == null)
                {
                    if (CommandType == CommandType.StoredProcedure) continue;  // a null Value means "use the default"
                    throw new SqlException("The parameterized query '(" + string.Join(",", Parameters.List.Select(x => x.Name + " " + x.TType.ToString().Replace("(-1)", "(max)"))) + ")" + text +
                        "' expects the parameter '" + p.Name + "', which was not supplied.");
                }
                object v = p.Direction == ParameterDirection.Output || p.Value == null || p.Value is DBNull ? null : p.Value;
                if (v != null)
                    try { v = Conv.To(v, t); }
                    catch (TErr) { throw new InvalidCastException("Failed to convert parameter value from a " + p.Value.GetType().Name + " to a " + (t.IsStr ? "String" : t.N == "int" ? "Int32" : t.N == "bit" ? "Boolean" : t.IsDate ? "DateTime" : t.N) + "."); }
                args.Add(new Arg { Name = p.Name, Type = t, Value = v, Output = p.Direction != ParameterDirection.Input });
                used.Add(p);
            }
            var e = conn.Engine;
            List<ResultSet> r;
            try { r = CommandType == CommandType.StoredProcedure ? e.RunProc(text, args) : e.RunBatch(text, args); }
            catch (BatchFail f) { throw new SqlException(f.Message); }
            catch (TErr f) { throw new SqlException(f.Message); }
            // Output values are written back as soon as the command runs, even for ExecuteReader;
            // the real client fills them only once the reader is closed.
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output)
                {
                    var p = used[i];
                    var v = Conv.To(args[i].Value, p.TType);
                    p.Value = v ?? DBNull.Value;
                }
            return r;
        }

        public int ExecuteNonQuery() { Run("ExecuteNonQuery"); return conn.Engine.Affected; }
        public SqlDataReader ExecuteReader() { return new SqlDataReader(Run("ExecuteReader")); }
        public object ExecuteScalar()
        {
            var r = Run("ExecuteScalar");
            return r.Count == 0 || r[0].Rows.Count == 0 ? null : r[0].Rows[0][0];
        }
        public void Dispose() { }
    }

    // Results are read in full when the command runs, so several readers may be open at once.
    public sealed class SqlDataReader : IDisposable
    {
        readonly List<ResultSet> sets;
        int pos = -1;
        bool closed;
        internal SqlDataReader(List<ResultSet> r) { sets = r; }
        /// <summary>
        /// Only the first result set is ever read; later sets from a batch are never reached, while
        /// the real reader moves on to them with NextResult.
        /// </summary>
        ResultSet Cur { get { return sets.Count > 0 ? sets[0] : null; } }

        public bool HasRows { get { return Cur != null && Cur.Rows.Count > 0; } }
        public bool Read()
        {
            if (closed) throw new InvalidOperationException("Invalid attempt to call Read when reader is closed.");
            if (Cur == null || pos + 1 >= Cur.Rows.Count) { pos = Cur == null ? -1 : Cur.Rows.Count; return false; }
            pos++;
            return true;
        }
        public object this[string name]
        {
            get
            {
                if (Cur == null || pos < 0 || pos >= Cur.Rows.Count) throw new InvalidOperationException("Invalid attempt to read when no data is present.");
                int i = Cur.Names.IndexOf(name);
                if (i < 0) i = Cur.Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
                if (i < 0) throw new IndexOutOfRangeException(name);
                return Cur.Rows[pos][i];
            }
        }
        public void Dispose() { closed = true; }
    }
}
