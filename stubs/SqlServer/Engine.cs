// Stand-in for SQL Server's client (System.Data.SqlClient), written for the Lannoza project:
// T-SQL is parsed with ScriptDom and run on SQLite. This file: the session that runs batches
// (variables, control flow, cursors, transactions, procedures, DDL) over one SQLite catalog file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    internal class Var { public TT Type; public object Value; }
    internal class ColMeta { public string Name; public TT Type; public bool Ident, Pk; }
    internal class ResultSet { public List<string> Names = new List<string>(); public List<object[]> Rows = new List<object[]>(); }
    internal class Arg { public string Name; public TT Type; public object Value; public bool Output; }
    internal class Cur { public SelectStatement Sel; public List<object[]> Rows; public int Pos; }

    // Errors that end a batch: the client turns them into one SqlException.
    internal class BatchFail : Exception
    {
        public List<TErr> Errs;
        public BatchFail(List<TErr> e) : base(string.Join(Environment.NewLine, e.Select(x => x.Message + (x.StmtLevel ? Environment.NewLine + "The statement has been terminated." : "")))) { Errs = e; }
    }

    internal class Engine : IDisposable
    {
        public static string DataDir
        {
            get
            {
                var d = Environment.GetEnvironmentVariable("LANNOZA_SQL_DATA");
                if (string.IsNullOrEmpty(d)) d = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lannoza", "sqldata");
                return d;
            }
        }

        public static string FileFor(string catalog)
        {
            if (!Directory.Exists(DataDir)) return null;
            return Directory.GetFiles(DataDir, "*.db").FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), catalog, StringComparison.OrdinalIgnoreCase));
        }

        public static void Create(string catalog)
        {
            if (FileFor(catalog) != null) return;
            if (catalog.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || catalog.Trim() == "") throw new TErr(15151, "Invalid database name '" + catalog + "'.");
            Directory.CreateDirectory(DataDir);
            using (var c = new SqliteConnection("Data Source=" + Path.Combine(DataDir, catalog + ".db")))
            {
                c.Open();
                using (var k = c.CreateCommand())
                {
                    k.CommandText = "CREATE TABLE \"__procs\" (name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT);" +
                        "CREATE TABLE \"__schemas\" (schema_id INTEGER PRIMARY KEY, name TEXT UNIQUE COLLATE NOCASE);" +
                        "INSERT INTO \"__schemas\" VALUES (1, 'dbo'), (2, 'guest'), (3, 'INFORMATION_SCHEMA'), (4, 'sys');";
                    k.ExecuteNonQuery();
                }
            }
        }

        static Engine() { SqliteFunction.RegisterFunction(typeof(TFunc)); }

        public SqliteConnection Db;
        public string Catalog, Login;
        readonly List<Dictionary<string, Var>> frames = new List<Dictionary<string, Var>>();
        Dictionary<string, Var> F { get { return frames[frames.Count - 1]; } }
        readonly Dictionary<string, Cur> cursors = new Dictionary<string, Cur>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, List<ColMeta>> meta = new Dictionary<string, List<ColMeta>>(StringComparer.OrdinalIgnoreCase);
        int tran, fetch = -1, rowcount, lastErr, tryDepth, retVal, depth;
        object identity;
        TErr err;
        List<ResultSet> results;
        List<TErr> pending;
        public readonly List<string> Messages = new List<string>();
        public int Affected;
        public List<ResultSet> LastResults;
        readonly object Lock = new object();

        public Engine(string catalog, string login)
        {
            Login = login;
            Open(catalog);
        }

        void Open(string catalog)
        {
            var f = FileFor(catalog);
            if (f == null) throw new TErr(4060, "Cannot open database \"" + catalog + "\" requested by the login. The login failed.");
            if (Db != null) Db.Dispose();
            Catalog = Path.GetFileNameWithoutExtension(f);
            Db = new SqliteConnection("Data Source=" + f);
            Db.Open();
            meta.Clear();
            var cat = Tr.Lit(Catalog);
            Raw("PRAGMA busy_timeout = 15000; PRAGMA foreign_keys = ON;" +
                "CREATE TEMP VIEW \"__objects\" AS SELECT rowid AS oid, name, CASE type WHEN 'table' THEN 'U' ELSE 'V' END AS type FROM main.sqlite_master WHERE type IN ('table', 'view') AND instr(name, '.') > 0" +
                " UNION ALL SELECT 1000000 + rowid, name, 'P' FROM main.\"__procs\" UNION ALL SELECT 2000000 + rowid, name, 'U' FROM temp.sqlite_master WHERE type = 'table' AND name LIKE '#%';" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.COLUMNS\" AS SELECT " + cat + " AS TABLE_CATALOG, substr(m.name, 1, instr(m.name, '.') - 1) AS TABLE_SCHEMA," +
                " substr(m.name, instr(m.name, '.') + 1) AS TABLE_NAME, p.name AS COLUMN_NAME, p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT," +
                " CASE WHEN p.\"notnull\" OR p.pk THEN 'NO' ELSE 'YES' END AS IS_NULLABLE," +
                " lower(CASE WHEN upper(p.type) = 'INTEGER' THEN 'int' WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END) AS DATA_TYPE," +
                " CASE WHEN p.type LIKE '%char(%' THEN CAST(substr(p.type, instr(p.type, '(') + 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH" +
                " FROM main.sqlite_master m JOIN pragma_table_info(m.name, 'main') p WHERE m.type IN ('table', 'view') AND instr(m.name, '.') > 0;" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.TABLES\" AS SELECT " + cat + " AS TABLE_CATALOG, substr(name, 1, instr(name, '.') - 1) AS TABLE_SCHEMA," +
                " substr(name, instr(name, '.') + 1) AS TABLE_NAME, CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master WHERE type IN ('table', 'view') AND instr(name, '.') > 0;" +
                "CREATE TEMP VIEW \"sys.schemas\" AS SELECT name, schema_id, 1 AS principal_id FROM main.\"__schemas\";" +
                "CREATE TEMP VIEW \"sys.objects\" AS SELECT substr(o.name, instr(o.name, '.') + 1) AS name, o.oid AS object_id, s.schema_id, o.type," +
                " CASE o.type WHEN 'U' THEN 'USER_TABLE' WHEN 'V' THEN 'VIEW' ELSE 'SQL_STORED_PROCEDURE' END AS type_desc FROM \"__objects\" o" +
                " LEFT JOIN main.\"__schemas\" s ON s.name = substr(o.name, 1, instr(o.name, '.') - 1) WHERE o.name NOT LIKE '#%';" +
                "CREATE TEMP VIEW \"sys.tables\" AS SELECT * FROM \"sys.objects\" WHERE type = 'U';");
        }

        public void Dispose()
        {
            if (Db == null) return;
            if (tran > 0) try { Raw("ROLLBACK"); } catch (Exception) { }
            Db.Dispose(); Db = null;
        }

        void Raw(string sql)
        {
            using (var k = Db.CreateCommand()) { k.CommandText = sql; k.ExecuteNonQuery(); }
        }

        // ---- names and types ----
        public static string TName(SchemaObjectName o)
        {
            var b = o.BaseIdentifier.Value;
            if (b.StartsWith("#")) return b;
            return (o.SchemaIdentifier != null && o.SchemaIdentifier.Value != "" ? o.SchemaIdentifier.Value : "dbo") + "." + b;
        }

        // 'Conf.X', '[Conf].[X]', 'X', 'db.Conf.X', 'tempdb..#t' -> the stored name.
        public static string ObjName(string s)
        {
            var ps = SplitName(s);
            if (ps.Count == 0) return s;
            var b = ps[ps.Count - 1];
            if (b.StartsWith("#")) return b;
            var sc = ps.Count > 1 && ps[ps.Count - 2] != "" ? ps[ps.Count - 2] : "dbo";
            return sc + "." + b;
        }

        public static List<string> SplitName(string s)
        {
            var r = new List<string>(); var sb = new StringBuilder(); int i = 0;
            s = s.Trim();
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '[') { int j = s.IndexOf(']', i + 1); while (j >= 0 && j + 1 < s.Length && s[j + 1] == ']') j = s.IndexOf(']', j + 2); if (j < 0) j = s.Length; sb.Append(s.Substring(i + 1, j - i - 1).Replace("]]", "]")); i = j + 1; }
                else if (c == '"') { int j = s.IndexOf('"', i + 1); if (j < 0) j = s.Length; sb.Append(s.Substring(i + 1, j - i - 1)); i = j + 1; }
                else if (c == '.') { r.Add(sb.ToString()); sb.Clear(); i++; }
                else { sb.Append(c); i++; }
            }
            r.Add(sb.ToString().Trim());
            return r;
        }

        public static TT TypeOf(DataTypeReference d, bool inConvert = false)
        {
            if (d is SqlDataTypeReference)
            {
                var s = (SqlDataTypeReference)d;
                var n = s.SqlDataTypeOption.ToString().ToLowerInvariant();
                if (s.Parameters.Count == 0) return TT.Parse(n, inConvert);
                return TT.Parse(n + "(" + string.Join(",", s.Parameters.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")", inConvert);
            }
            if (d is UserDataTypeReference) return TT.Parse(((UserDataTypeReference)d).Name.BaseIdentifier.Value, inConvert) ?? TT.NVar;
            return new TT("nvarchar", -1);
        }

        public List<ColMeta> Meta(string name)
        {
            List<ColMeta> m;
            if (meta.TryGetValue(name, out m)) return m;
            m = new List<ColMeta>();
            using (var k = Db.CreateCommand())
            {
                k.CommandText = "PRAGMA " + (name.StartsWith("#") ? "temp." : "main.") + "table_info(" + Tr.Qi(name) + ")";
                using (var r = k.ExecuteReader())
                    while (r.Read())
                    {
                        var ty = r.GetString(2);
                        bool pk = Convert.ToInt64(r.GetValue(5)) > 0;
                        m.Add(new ColMeta { Name = r.GetString(1), Type = TT.Parse(ty) ?? TT.NVar, Pk = pk, Ident = pk && ty.ToUpperInvariant() == "INTEGER" });
                    }
            }
            if (m.Count == 0) m = null;
            meta[name] = m;
            return m;
        }

        List<ColMeta> MetaOrFail(string name)
        {
            var m = Meta(name);
            if (m == null) throw new TErr(208, "Invalid object name '" + name + "'.");
            return m;
        }

        // ---- variables ----
        public Var Var(string name, bool must = true)
        {
            Var v;
            if (frames.Count > 0 && F.TryGetValue(name, out v)) return v;
            if (must) throw new TErr(137, "Must declare the scalar variable \"" + name + "\".");
            return null;
        }

        void Declare(string name, TT t, object v)
        {
            F[name] = new Var { Type = t, Value = Conv.To(v, t) };
        }

        void Assign(string name, object v)
        {
            var x = Var(name);
            x.Value = Conv.To(v is DBNull ? null : v, x.Type);
        }

        object Resolve(string key)
        {
            switch (key)
            {
                case "@@identity": return identity;
                case "@@fetch_status": return fetch;
                case "@@trancount": return tran;
                case "@@rowcount": return rowcount;
                case "@@error": return lastErr;
                // @@SPID is the fixed value 51 here for every session, unlike SQL Server, which
                // returns the id of the session that asks.
                case "@@spid": return 51;
                case "@@servername": case "host_name()": return Environment.MachineName;
                // @@VERSION is a fixed text here instead of SQL Server's description of its build,
                // edition and operating system.
                case "@@version": return "Microsoft SQL Server stand-in on SQLite";
                case "getdate()": return DateTime.Now;
                case "getutcdate()": return DateTime.UtcNow;
                case "db_name()": return Catalog;
                case "suser_sname()": return Login;
                case "error_message()": return err == null ? null : err.Message;
                case "error_number()": return err == null ? (object)null : err.Num;
                case "error_severity()": return err == null ? (object)null : err.Sev;
                case "error_state()": return err == null ? (object)null : err.State;
                case "error_line()": return err == null ? (object)null : err.Line;
                // ERROR_PROCEDURE() always gives null here, unlike SQL Server, which inside a
                // CATCH block gives the name of the procedure the caught error came from.
                case "error_procedure()": return null;
            }
            if (key.StartsWith("#c")) return curRow[int.Parse(key.Substring(2))];
            if (key.StartsWith("@@")) throw new TErr(137, "Must declare the scalar variable \"" + key + "\".");
            return Var(key).Value;
        }

        // ---- running SQL on SQLite ----
        SqliteCommand Cmd(string sql, Tr tr)
        {
            var k = Db.CreateCommand();
            k.CommandText = sql;
            if (tr != null) foreach (var p in tr.Ps) k.Parameters.Add(new SqliteParameter(p.Value, Conv.ToDb(Resolve(p.Key))));
            return k;
        }

        int NonQuery(string sql, Tr tr, string kind = "INSERT")
        {
            using (var k = Cmd(sql, tr))
                try { return k.ExecuteNonQuery(); }
                catch (SqliteException e) { throw Map(e, kind); }
        }

        static object Get(SqliteDataReader r, int i)
        {
            try { return r.GetValue(i); }
            catch (Exception) { try { return r.GetString(i); } catch (Exception) { return null; } }
        }

        // Runs a query; values typed by cols (when known) else by the columns' declared types.
        List<object[]> Rows(string sql, Tr tr, List<OutCol> cols, ResultSet rs = null)
        {
            var rows = new List<object[]>();
            using (var k = Cmd(sql, tr))
                try
                {
                    using (var r = k.ExecuteReader())
                    {
                        bool star = cols == null || cols.Any(c => c == null);
                        var types = new TT[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++)
                        {
                            types[i] = star ? TT.Parse(r.GetDataTypeName(i)) : cols[i].Type ?? TT.Parse(r.GetDataTypeName(i));
                            if (rs != null) rs.Names.Add(star ? (r.GetName(i).StartsWith("$c") ? "" : r.GetName(i)) : cols[i].Name);
                        }
                        while (r.Read())
                        {
                            var row = new object[r.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = Conv.Clr(Get(r, i), types[i]);
                            rows.Add(row);
                        }
                    }
                }
                catch (SqliteException e) { throw Map(e, "SELECT"); }
            if (rs != null) rs.Rows = rows;
            return rows;
        }

        TErr Map(SqliteException e, string kind)
        {
            var m = e.Message; var nl = m.LastIndexOf('\n'); if (nl >= 0) m = m.Substring(nl + 1);
            Match x;
            if ((x = Regex.Match(m, "^no such table: (?:main\\.|temp\\.)?(.*)$")).Success) return new TErr(208, "Invalid object name '" + Regex.Replace(x.Groups[1].Value, "^dbo\\.", "") + "'.");
            if ((x = Regex.Match(m, "^no such column: (.*)$")).Success)
                return x.Groups[1].Value.Contains(".") ? new TErr(4104, "The multi-part identifier \"" + x.Groups[1].Value + "\" could not be bound.")
                    : new TErr(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, "^ambiguous column name: (.*)$")).Success) return new TErr(209, "Ambiguous column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, "^NOT NULL constraint failed: (.*)\\.([^.]*)$")).Success)
                return new TErr(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + Catalog + "." + x.Groups[1].Value + "'; column does not allow nulls. " + kind + " fails.", true);
            if (m.StartsWith("CHECK constraint failed: $trunc")) return new TErr(8152, "String or binary data would be truncated.", true);
            if ((x = Regex.Match(m, "^CHECK constraint failed: (.*)$")).Success)
                return new TErr(547, "The " + kind + " statement conflicted with the CHECK constraint \"" + x.Groups[1].Value + "\". The conflict occurred in database \"" + Catalog + "\".", true);
            if ((x = Regex.Match(m, "^UNIQUE constraint failed: (.*)\\.[^.]*$")).Success || (x = Regex.Match(m, "^UNIQUE constraint failed: index '(.*)'$")).Success)
            {
                var t = x.Groups[1].Value.Split(',')[0].Trim();
                var cols = Regex.Matches(m.Substring(26), @"\.([^.,]+)(?:,|$)").Cast<Match>().Select(c => c.Groups[1].Value).ToList();
                var mt = Meta(t);
                bool pk = mt != null && cols.Count > 0 && cols.All(c => mt.Any(q => q.Pk && string.Equals(q.Name, c, StringComparison.OrdinalIgnoreCase)));
                var b = t.Substring(t.IndexOf('.') + 1);
                return new TErr(2627, "Violation of " + (pk ? "PRIMARY KEY constraint 'PK_" : "UNIQUE KEY constraint 'UQ_") + b + "'. Cannot insert duplicate key in object '" + t + "'.", true);
            }
            if (m.StartsWith("FOREIGN KEY constraint failed"))
            {
                var fks = Fks(); var t = curTable ?? "";
                var f = kind == "DELETE" ? fks.FirstOrDefault(k => string.Equals(k[3], t, StringComparison.OrdinalIgnoreCase)) : fks.FirstOrDefault(k => string.Equals(k[0], t, StringComparison.OrdinalIgnoreCase));
                if (f == null) return new TErr(547, "The " + kind + " statement conflicted with a FOREIGN KEY constraint. The conflict occurred in database \"" + Catalog + "\".", true);
                return kind == "DELETE" ? new TErr(547, "The DELETE statement conflicted with the REFERENCE constraint \"" + f[1] + "\". The conflict occurred in database \"" + Catalog + "\", table \"" + f[0] + "\", column '" + f[2] + "'.", true)
                    : new TErr(547, "The " + kind + " statement conflicted with the FOREIGN KEY constraint \"" + f[1] + "\". The conflict occurred in database \"" + Catalog + "\", table \"" + f[3] + "\", column '" + f[4] + "'.", true);
            }
            if ((x = Regex.Match(m, "^(?:table|view|index) \"?(.*?)\"? already exists$")).Success) return new TErr(2714, "There is already an object named '" + x.Groups[1].Value + "' in the database.");
            if ((x = Regex.Match(m, "^duplicate column name: (.*)$")).Success) return new TErr(2705, "Column names in each table must be unique. Column name '" + x.Groups[1].Value + "' is specified more than once.");
            if ((x = Regex.Match(m, "^near \"(.*)\": syntax error$")).Success) return new TErr(102, "Incorrect syntax near '" + x.Groups[1].Value + "'.");
            if (m.Contains("database is locked")) return new TErr(1222, "Lock request time out period exceeded.");
            if (m.Contains("integer overflow")) return new TErr(8115, "Arithmetic overflow error converting expression to data type int.", true);
            return new TErr(50000, m);
        }

        // Foreign keys as {child table, name, column, parent table, parent column}.
        List<string[]> Fks()
        {
            var r = new List<string[]>();
            using (var k = Db.CreateCommand())
            {
                k.CommandText = "SELECT name, sql FROM sqlite_master WHERE type = 'table'";
                using (var rd = k.ExecuteReader())
                    while (rd.Read())
                        foreach (Match m in Regex.Matches(rd.GetString(1), "CONSTRAINT \"([^\"]+)\" FOREIGN KEY \\(\"([^\"]+)\"[^)]*\\) REFERENCES \"([^\"]+)\" \\(\"([^\"]+)\""))
                            r.Add(new[] { rd.GetString(0), m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, m.Groups[4].Value });
            }
            return r;
        }

        string curTable;
        readonly HashSet<string> identIns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        object[] curRow;

        // Variables and column references of an expression.
        class Refs : TSqlFragmentVisitor
        {
            public List<string> Vars = new List<string>();
            public List<ColumnReferenceExpression> Cols = new List<ColumnReferenceExpression>();
            public override void ExplicitVisit(VariableReference v) { Vars.Add(v.Name); }
            public override void ExplicitVisit(ColumnReferenceExpression c) { Cols.Add(c); }
            public bool Agg;
            public override void ExplicitVisit(FunctionCall f)
            {
                Agg |= new[] { "count", "count_big", "sum", "min", "max", "avg" }.Contains(f.FunctionName.Value.ToLowerInvariant());
                base.ExplicitVisit(f);
            }
        }

        // ---- evaluation ----
        object Eval(ScalarExpression e, TT want = null)
        {
            object v;
            if (e is VariableReference) v = Var(((VariableReference)e).Name).Value;
            else if (e is NullLiteral) v = null;
            else if (e is IntegerLiteral) v = int.Parse(((IntegerLiteral)e).Value);
            else if (e is StringLiteral) v = ((StringLiteral)e).Value;
            else
            {
                var tr = new Tr(this);
                var sql = "SELECT " + tr.Ex(e);
                var ty = tr.Ty(e);
                var rows = Rows(sql, tr, new List<OutCol> { new OutCol("", ty) });
                v = rows.Count == 0 ? null : rows[0][0];
            }
            if (v is DBNull) v = null;
            return want == null ? v : Conv.To(v, want);
        }

        bool Test(BooleanExpression b)
        {
            var tr = new Tr(this);
            var rows = Rows("SELECT CASE WHEN " + tr.Bo(b) + " THEN 1 ELSE 0 END", tr, new List<OutCol> { new OutCol("", TT.Int) });
            return Convert.ToInt32(rows[0][0]) == 1;
        }

        // ---- entry points ----
        static TSqlScript Parse(string sql)
        {
            IList<ParseError> errs;
            var f = new TSql160Parser(true).Parse(new StringReader(sql), out errs);
            if (errs.Count > 0)
            {
                var m = errs[0].Message;
                if (!m.StartsWith("Incorrect syntax")) m = "Incorrect syntax near '" + Regex.Match(sql.Substring(0, Math.Min(sql.Length, errs[0].Offset + 1)), @"([\w@#$.]+|[^\s\w])\s*$").Groups[1].Value + "'.";
                throw new TErr(102, m) { Line = errs[0].Line };
            }
            return (TSqlScript)f;
        }

        // Runs a client batch (text command) with its parameters; output values land in args.
        public List<ResultSet> RunBatch(string sql, List<Arg> args)
        {
            return Top(() =>
            {
                var script = Parse(sql);
                frames.Add(new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase));
                try
                {
                    foreach (var a in args) Declare(a.Name, a.Type, a.Value);
                    foreach (var b in script.Batches) RunStatements(b.Statements, sql);
                    foreach (var a in args) if (a.Output) a.Value = F[a.Name].Value;
                }
                finally { frames.RemoveAt(frames.Count - 1); }
            });
        }

        public List<ResultSet> RunProc(string name, List<Arg> args)
        {
            return Top(() => CallProc(ObjName(name), args));
        }

        List<ResultSet> Top(Action run)
        {
            lock (Lock)
            {
                results = new List<ResultSet>(); pending = new List<TErr>(); Messages.Clear(); Affected = 0; meta.Clear();
                try { run(); }
                catch (TErr e) { pending.Add(e); }
                catch (SqliteException e) { pending.Add(Map(e, "INSERT")); }
                catch (BatchFail) { throw; }
                catch (Exception e) { pending.Add(Foreign(e)); }
                LastResults = results;
                if (pending.Count > 0) throw new BatchFail(pending);
                return results;
            }
        }

        string batchText;
        void RunStatements(IList<TSqlStatement> st, string text)
        {
            var save = batchText; batchText = text;
            try { ExecList(st); } finally { batchText = save; }
        }

        int ExecList(IList<TSqlStatement> list)
        {
            foreach (var s in list)
            {
                var r = ExecOne(s);
                if (r != 0) return r;
            }
            return 0;
        }

        int ExecOne(TSqlStatement s)
        {
            try
            {
                var r = Exec(s);
                if (!(s is TryCatchStatement || s is IfStatement || s is WhileStatement || s is BeginEndBlockStatement)) lastErr = 0;
                return r;
            }
            catch (TErr e)
            {
                if (e.Line == 0) e.Line = s.StartLine;
                lastErr = e.Num;
                if (tryDepth > 0 || !e.StmtLevel) throw;
                pending.Add(e);
                return 0;
            }
            catch (SqliteException e) { var t = Map(e, "INSERT"); lastErr = t.Num; if (tryDepth > 0 || !t.StmtLevel) throw t; pending.Add(t); return 0; }
            catch (BatchFail) { throw; }
            catch (Exception e) when (!(e is TErr)) { var t = Foreign(e); lastErr = t.Num; if (tryDepth > 0 || !t.StmtLevel) throw t; pending.Add(t); return 0; }
        }

        // An error from another copy of this code (the SQLite function of another assembly) or from .NET.
        static TErr Foreign(Exception e)
        {
            var t = e.GetType();
            if (t.Name != "TErr") return new TErr(50000, e.Message);
            Func<string, object> f = n => t.GetField(n).GetValue(e);
            return new TErr((int)f("Num"), e.Message, (bool)f("StmtLevel"), (int)f("Sev"), (int)f("State"));
        }

        // Runs one statement: 0 = go on, 1 = BREAK, 2 = CONTINUE, 3 = RETURN.
        int Exec(TSqlStatement s)
        {
            switch (s)
            {
                case DeclareVariableStatement d:
                    // Declaring a variable that already exists in the current frame keeps the
                    // existing variable, with its first type and its value, and only applies a new
                    // initializer. SQL Server refuses a second DECLARE of the same name in one
                    // batch or procedure with error 134.
                    foreach (var x in d.Declarations)
                    {
                        var t = TypeOf(x.DataType);
                        var have = Var(x.VariableName.Value, false);
                        if (have == null) Declare(x.VariableName.Value, t, null);
                        if (x.Value != null) Assign(x.VariableName.Value, Eval(x.Value));
                    }
                    return 0;
                case SetVariableStatement sv:
                    {
                        if (sv.CursorDefinition != null) throw new TErr(40000, "Cursor variables are not supported by the SQL stand-in.");
                        var e = sv.AssignmentKind == AssignmentKind.Equals ? sv.Expression
                            : new BinaryExpression { FirstExpression = sv.Variable, SecondExpression = sv.Expression, BinaryExpressionType = Tr.AKind(sv.AssignmentKind) };
                        Assign(sv.Variable.Name, Eval(e));
                        return 0;
                    }
                case SelectStatement sel: Select(sel); return 0;
                case IfStatement i:
                    if (Test(i.Predicate)) return ExecOne(i.ThenStatement);
                    return i.ElseStatement != null ? ExecOne(i.ElseStatement) : 0;
                case WhileStatement w:
                    while (Test(w.Predicate))
                    {
                        var r = ExecOne(w.Statement);
                        if (r == 1) break;
                        if (r == 3) return 3;
                    }
                    return 0;
                case BeginEndBlockStatement be: return ExecList(be.StatementList.Statements);
                case BreakStatement _: return 1;
                case ContinueStatement _: return 2;
                case ReturnStatement rt: retVal = rt.Expression == null ? 0 : Convert.ToInt32(Eval(rt.Expression) ?? 0); return 3;
                case TryCatchStatement tc:
                    {
                        var save = err; var depth0 = tryDepth;
                        tryDepth++;
                        try { var r = ExecList(tc.TryStatements.Statements); tryDepth = depth0; return r; }
                        catch (TErr e)
                        {
                            tryDepth = depth0; err = e;
                            try { return ExecList(tc.CatchStatements.Statements); } finally { err = save; }
                        }
                    }
                case BeginTransactionStatement _: if (tran == 0) Raw("BEGIN"); tran++; return 0;
                case CommitTransactionStatement _:
                    if (tran == 0) throw new TErr(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.", true);
                    if (--tran == 0) Raw("COMMIT");
                    return 0;
                case RollbackTransactionStatement _:
                    if (tran == 0) throw new TErr(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.", true);
                    tran = 0; try { Raw("ROLLBACK"); } catch (SqliteException) { }
                    meta.Clear();
                    return 0;
                // SAVE TRANSACTION does nothing here. A later ROLLBACK TRANSACTION that names the
                // savepoint therefore undoes the whole transaction and sets @@TRANCOUNT to 0. SQL
                // Server rolls back only to the savepoint and leaves the transaction open.
                case SaveTransactionStatement _: return 0;
                case DeclareCursorStatement dc:
                    if (cursors.ContainsKey(dc.Name.Value)) throw new TErr(16915, "A cursor with the name '" + dc.Name.Value + "' already exists.");
                    cursors[dc.Name.Value] = new Cur { Sel = dc.CursorDefinition.Select };
                    return 0;
                case OpenCursorStatement oc:
                    {
                        var c = Cursor(oc.Cursor);
                        if (c.Rows != null) throw new TErr(16905, "The cursor is already open.");
                        var tr = new Tr(this); var cols = new List<OutCol>();
                        // All rows are read once at OPEN, whatever options the cursor was declared
                        // with, so changes to the tables made after OPEN are never seen by FETCH.
                        // In SQL Server, a cursor declared without STATIC or INSENSITIVE can
                        // reflect such changes.
                        c.Rows = Rows(tr.Query(c.Sel.QueryExpression, cols), tr, cols); c.Pos = 0;
                        return 0;
                    }
                case FetchCursorStatement fc:
                    {
                        var c = Cursor(fc.Cursor);
                        if (c.Rows == null) throw new TErr(16917, "Cursor is not open.");
                        if (fc.FetchType != null && fc.FetchType.Orientation != FetchOrientation.Next && fc.FetchType.Orientation != FetchOrientation.None)
                            throw new TErr(40000, "Only FETCH NEXT is supported by the SQL stand-in.");
                        if (c.Pos >= c.Rows.Count) { fetch = -1; return 0; }
                        var row = c.Rows[c.Pos++];
                        if (fc.IntoVariables.Count != row.Length) throw new TErr(16924, "Cursorfetch: The number of variables declared in the INTO list must match that of selected columns.");
                        for (int i = 0; i < row.Length; i++) Assign(fc.IntoVariables[i].Name, row[i]);
                        fetch = 0;
                        return 0;
                    }
                case CloseCursorStatement cc:
                    {
                        var c = Cursor(cc.Cursor);
                        if (c.Rows == null) throw new TErr(16917, "Cursor is not open.");
                        c.Rows = null; return 0;
                    }
                case DeallocateCursorStatement dc2: Cursor(dc2.Cursor); cursors.Remove(dc2.Cursor.Name.Value); return 0;
                case DataModificationStatement dm:
                    {
                        var sp = dm is InsertStatement ? ((InsertStatement)dm).InsertSpecification : dm is UpdateStatement ? ((UpdateStatement)dm).UpdateSpecification
                            : dm is DeleteStatement ? ((DeleteStatement)dm).DeleteSpecification : (DataModificationSpecification)null;
                        if (sp == null || sp.OutputClause != null || sp.OutputIntoClause != null || dm.WithCtesAndXmlNamespaces != null || sp.TopRowFilter != null)
                            throw new TErr(40000, "The SQL stand-in does not support this form of " + dm.GetType().Name + ".");
                        if (sp is InsertSpecification) Insert((InsertSpecification)sp);
                        else if (sp is UpdateSpecification) Update((UpdateSpecification)sp);
                        else Delete((DeleteSpecification)sp);
                        return 0;
                    }
                // TRUNCATE TABLE is a plain DELETE of every row here. An AUTOINCREMENT counter is
                // not reset, so the next identity value continues from the old highest one. SQL
                // Server resets the identity to its seed and refuses to truncate any table that a
                // foreign key references.
                case TruncateTableStatement tt: NonQuery("DELETE FROM " + Tr.Qi(TName(tt.TableName)), null); return 0;
                case ExecuteStatement ex: Execute(ex.ExecuteSpecification); return 0;
                case UseStatement u:
                    if (!string.Equals(u.DatabaseName.Value, Catalog, StringComparison.OrdinalIgnoreCase))
                    {
                        if (FileFor(u.DatabaseName.Value) == null) throw new TErr(911, "Database '" + u.DatabaseName.Value + "' does not exist. Make sure that the name is entered correctly.");
                        Open(u.DatabaseName.Value);
                    }
                    return 0;
                case PrintStatement p: Messages.Add(Conv.Str(Eval(p.Expression) ?? "")); return 0;
                case RaiseErrorStatement re:
                    {
                        var msg = Eval(re.FirstParameter);
                        // A message number as the first argument yields the text "Error " plus the
                        // number, e.g. RAISERROR(50001, 16, 1) gives "Error 50001". SQL Server
                        // instead looks the number up in sys.messages and fails if the number is
                        // not there.
                        var fmt = msg is int ? "Error " + msg : Conv.Str(msg ?? "");
                        var args = re.OptionalParameters.Select(o => Eval(o)).ToList();
                        int ai = 0;
                        fmt = Regex.Replace(fmt, @"%[-+ 0#]*\d*(?:\.\d+)?[sdiuxXo]", mm => ai < args.Count ? Conv.Str(args[ai++] ?? "(null)") : "(null)");
                        int sev = Convert.ToInt32(Eval(re.SecondParameter) ?? 16), st = Convert.ToInt32(Eval(re.ThirdParameter) ?? 1);
                        if (sev <= 10) { Messages.Add(fmt); return 0; }
                        throw new TErr(msg is int ? (int)msg : 50000, fmt, true, sev, st);
                    }
                case ThrowStatement th:
                    if (th.ErrorNumber == null)
                    {
                        if (err == null) throw new TErr(10704, "To rethrow an error, a THROW statement must be used inside a CATCH block.");
                        throw new TErr(err.Num, err.Message, false, err.Sev, err.State);
                    }
                    throw new TErr(Convert.ToInt32(Eval(th.ErrorNumber)), Conv.Str(Eval(th.Message) ?? ""), false, 16, Convert.ToInt32(Eval(th.State) ?? 1));
                case CreateTableStatement ct: CreateTable(ct); return 0;
                case DropTableStatement dt:
                    foreach (var o in dt.Objects)
                    {
                        var n = TName(o);
                        if (Meta(n) == null) { if (dt.IsIfExists) continue; throw new TErr(3701, "Cannot drop the table '" + n + "', because it does not exist or you do not have permission."); }
                        Ddl("DROP TABLE " + Tr.Qi(n));
                    }
                    return 0;
                case AlterTableAddTableElementStatement at: AlterAdd(at); return 0;
                case AlterTableDropTableElementStatement ad:
                    {
                        var n = TName(ad.SchemaObjectName); MetaOrFail(n);
                        foreach (var el in ad.AlterTableDropTableElements)
                        {
                            if (el.TableElementType == TableElementType.Column)
                                Ddl("ALTER TABLE " + Tr.Qi(n) + " DROP COLUMN " + Tr.Qi(el.Name.Value));
                            else if (Scalar("SELECT 1 FROM sqlite_master WHERE type = 'index' AND name = " + Tr.Lit(n + "." + el.Name.Value)) != null)
                                Ddl("DROP INDEX " + Tr.Qi(n + "." + el.Name.Value));
                        }
                        return 0;
                    }
                // ALTER TABLE ... CHECK / NOCHECK CONSTRAINT is accepted and ignored, so
                // constraints stay enforced. In SQL Server, NOCHECK disables foreign key and check
                // constraints until they are checked again.
                case AlterTableConstraintModificationStatement _: return 0;
                case CreateIndexStatement ci:
                    {
                        var n = TName(ci.OnName); MetaOrFail(n);
                        Ddl("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + Tr.Qi(n + "." + ci.Name.Value) + " ON " + Tr.Qi(n) + " (" +
                            string.Join(", ", ci.Columns.Select(c => Tr.Qi(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                        return 0;
                    }
                case DropIndexStatement di:
                    foreach (var c in di.DropIndexClauses.OfType<DropIndexClause>())
                        Ddl("DROP INDEX " + (di.IsIfExists ? "IF EXISTS " : "") + Tr.Qi(TName(c.Object) + "." + c.Index.Value));
                    return 0;
                case CreateSchemaStatement cs:
                    if (Scalar("SELECT 1 FROM \"__schemas\" WHERE name = " + Tr.Lit(cs.Name.Value)) != null) throw new TErr(2714, "There is already an object named '" + cs.Name.Value + "' in the database.");
                    Raw("INSERT INTO \"__schemas\" (name) VALUES (" + Tr.Lit(cs.Name.Value) + ")");
                    return 0;
                // DROP SCHEMA here only deletes the name. It raises no error when the schema does
                // not exist and does not check for tables or procedures in it. SQL Server raises
                // an error in both cases.
                case DropSchemaStatement ds: Raw("DELETE FROM \"__schemas\" WHERE name = " + Tr.Lit(ds.Schema.BaseIdentifier.Value)); return 0;
                case ProcedureStatementBody pb:
                    {
                        var n = TName(pb.ProcedureReference.Name);
                        bool exists = Scalar("SELECT 1 FROM \"__procs\" WHERE name = " + Tr.Lit(n)) != null;
                        if (pb is CreateProcedureStatement && exists) throw new TErr(2714, "There is already an object named '" + n.Substring(n.IndexOf('.') + 1) + "' in the database.");
                        if (pb is AlterProcedureStatement && !exists) throw new TErr(208, "Invalid object name '" + n + "'.");
                        CheckSchema(n);
                        var text = batchText.Substring(pb.StartOffset, pb.FragmentLength);
                        using (var k = Db.CreateCommand())
                        {
                            k.CommandText = "INSERT OR REPLACE INTO \"__procs\" (name, body) VALUES (@n, @b)";
                            k.Parameters.Add(new SqliteParameter("@n", n)); k.Parameters.Add(new SqliteParameter("@b", text));
                            k.ExecuteNonQuery();
                        }
                        return 0;
                    }
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects)
                    {
                        var n = TName(o);
                        if (Scalar("SELECT 1 FROM \"__procs\" WHERE name = " + Tr.Lit(n)) == null)
                        { if (dp.IsIfExists) continue; throw new TErr(3701, "Cannot drop the procedure '" + n + "', because it does not exist or you do not have permission."); }
                        Raw("DELETE FROM \"__procs\" WHERE name = " + Tr.Lit(n));
                    }
                    return 0;
                case SetIdentityInsertStatement si:
                    if (si.IsOn) identIns.Add(TName(si.Table)); else identIns.Remove(TName(si.Table));
                    return 0;
                // These statements are accepted and do nothing here. SET ROWCOUNT does not limit
                // rows, SET options such as NOCOUNT or XACT_ABORT have no effect, GOTO does not
                // jump and WAITFOR does not wait, unlike in SQL Server.
                case PredicateSetStatement _: case SetTransactionIsolationLevelStatement _: case SetRowCountStatement _:
                case SetCommandStatement _: case SetOnOffStatement _: case GoToStatement _: case LabelStatement _: case WaitForStatement _:
                    return 0;
            }
            throw new TErr(40000, "The SQL stand-in does not support the statement " + s.GetType().Name + ".");
        }

        object Scalar(string sql)
        {
            using (var k = Db.CreateCommand()) { k.CommandText = sql; var v = k.ExecuteScalar(); return v is DBNull ? null : v; }
        }

        void Ddl(string sql) { NonQuery(sql, null, "CREATE"); meta.Clear(); }

        Cur Cursor(CursorId id)
        {
            Cur c;
            if (!cursors.TryGetValue(id.Name.Value, out c)) throw new TErr(16916, "A cursor with the name '" + id.Name.Value + "' does not exist.");
            return c;
        }

        void CheckSchema(string n)
        {
            if (n.StartsWith("#")) return;
            var sc = n.Substring(0, n.IndexOf('.'));
            if (Scalar("SELECT 1 FROM \"__schemas\" WHERE name = " + Tr.Lit(sc)) == null)
                throw new TErr(2760, "The specified schema name \"" + sc + "\" either does not exist or you do not have permission to use it.");
        }

        // ---- SELECT ----
        void Select(SelectStatement sel)
        {
            var tr = new Tr(this);
            var qs = sel.QueryExpression as QuerySpecification;
            var cols = new List<OutCol>();
            var q = tr.Query(sel.QueryExpression, cols);
            if (qs != null && qs.SelectElements.Count > 0 && qs.SelectElements[0] is SelectSetVariable)
            {
                var sets = qs.SelectElements.Cast<SelectSetVariable>().ToList();
                var refs = new Refs();
                foreach (var x in sets) x.Expression.Accept(refs);
                if (qs.GroupByClause == null && !refs.Agg && refs.Vars.Any(v => sets.Any(x => string.Equals(x.Variable.Name, v, StringComparison.OrdinalIgnoreCase))))
                {
                    // "SELECT @s = @s + col FROM ...": each row sees the values the previous rows assigned.
                    var cq = new QuerySpecification { FromClause = qs.FromClause, WhereClause = qs.WhereClause, OrderByClause = qs.OrderByClause, TopRowFilter = qs.TopRowFilter };
                    foreach (var c in refs.Cols) cq.SelectElements.Add(new SelectScalarExpression { Expression = c });
                    if (refs.Cols.Count == 0) cq.SelectElements.Add(new SelectScalarExpression { Expression = new IntegerLiteral { Value = "1" } });
                    var tq = new Tr(this); var qc = new List<OutCol>();
                    var rows0 = Rows(tq.Query(cq, qc), tq, qc);
                    foreach (var row in rows0)
                        foreach (var x in sets)
                        {
                            var t1 = new Tr(this);
                            for (int i = 0; i < refs.Cols.Count; i++) t1.Sub[refs.Cols[i]] = "#c" + i;
                            curRow = row;
                            var e = x.AssignmentKind == AssignmentKind.Equals ? x.Expression
                                : new BinaryExpression { FirstExpression = x.Variable, SecondExpression = x.Expression, BinaryExpressionType = Tr.AKind(x.AssignmentKind) };
                            var r = Rows("SELECT " + t1.Ex(e), t1, new List<OutCol> { new OutCol("", t1.Ty(e)) });
                            Assign(x.Variable.Name, r[0][0]);
                        }
                    rowcount = rows0.Count;
                    return;
                }
                var rows = Rows(q, tr, cols.Select(c => new OutCol(c.Name, null)).ToList());
                foreach (var row in rows)
                    for (int i = 0; i < row.Length; i++) Assign(((SelectSetVariable)qs.SelectElements[i]).Variable.Name, row[i]);
                rowcount = rows.Count;
                return;
            }
            var rs = new ResultSet();
            Rows(q, tr, cols, rs);
            rowcount = rs.Rows.Count;
            results.Add(rs);
        }

        // ---- DML ----
        static string Wrap(string sql, TT t, TT src)
        {
            if (t.IsDate || t.IsNum || t.N == "uniqueidentifier")
                return "tf('cv', " + Tr.Lit(t.ToString()) + ", " + sql + ", NULL, " + (src != null ? Tr.Lit(src.ToString()) : "NULL") + ")";
            return sql;
        }

        void Insert(InsertSpecification spec)
        {
            var target = spec.Target as NamedTableReference;
            if (target == null) throw new TErr(40000, "INSERT target must be a table.");
            var n = curTable = TName(target.SchemaObject);
            var m = MetaOrFail(n);
            var tr = new Tr(this);
            var names = spec.Columns.Count > 0 ? spec.Columns.Select(c => c.MultiPartIdentifier.Identifiers.Last().Value).ToList()
                : m.Where(c => !c.Ident).Select(c => c.Name).ToList();
            var types = names.Select(c =>
            {
                var mc = m.Find(x => string.Equals(x.Name, c, StringComparison.OrdinalIgnoreCase));
                if (mc == null) throw new TErr(207, "Invalid column name '" + c + "'.");
                if (mc.Ident && !identIns.Contains(n))
                    throw new TErr(544, "Cannot insert explicit value for identity column in table '" + n.Substring(n.IndexOf('.') + 1) + "' when IDENTITY_INSERT is set to OFF.", true);
                return mc.Type;
            }).ToList();
            string src;
            if (spec.InsertSource is ValuesInsertSource)
            {
                var v = (ValuesInsertSource)spec.InsertSource;
                if (v.IsDefaultValues) src = " DEFAULT VALUES";
                else src = " VALUES " + string.Join(", ", v.RowValues.Select(r =>
                {
                    // Any mismatch between a VALUES row and the column list raises error 110 (more
                    // values than columns), even when the row has fewer values. SQL Server reports
                    // that case as error 109.
                    if (r.ColumnValues.Count != names.Count)
                        throw new TErr(110, "There are fewer columns in the INSERT statement than values specified in the VALUES clause. The number of values in the VALUES clause must match the number of columns specified in the INSERT statement.");
                    return "(" + string.Join(", ", r.ColumnValues.Select((e, i) => Wrap(tr.Ex(e), types[i], tr.Ty(e)))) + ")";
                }));
            }
            else if (spec.InsertSource is SelectInsertSource)
            {
                var cols = new List<OutCol>();
                var q = tr.Query(((SelectInsertSource)spec.InsertSource).Select, cols, true);
                if (cols.Any(c => c == null)) src = " " + q;
                else
                {
                    if (cols.Count != names.Count) throw new TErr(121, "The select list for the INSERT statement contains " + (cols.Count < names.Count ? "fewer" : "more") + " items than the insert list. The number of SELECT values must match the number of INSERT columns.");
                    src = " SELECT " + string.Join(", ", cols.Select((c, i) => Wrap(Tr.Qi("c" + i), types[i], c.Type))) + " FROM (" + q + ")";
                }
            }
            else throw new TErr(40000, "INSERT ... EXEC is not supported by the SQL stand-in.");
            var sql = "INSERT INTO " + Tr.Qi(n) + (names.Count > 0 || src.StartsWith(" DEFAULT") ? (names.Count > 0 ? " (" + string.Join(", ", names.Select(Tr.Qi)) + ")" : "") : "") + src;
            rowcount = NonQuery(sql, tr, "INSERT");
            Affected += rowcount;
            if (rowcount > 0 && m.Any(c => c.Ident)) identity = Convert.ToDecimal(Scalar("SELECT last_insert_rowid()"));
        }

        // The target of UPDATE/DELETE ... FROM: the FROM item whose alias or name matches.
        static NamedTableReference FindTarget(IEnumerable<TableReference> refs, string name)
        {
            foreach (var r in refs)
            {
                if (r is NamedTableReference)
                {
                    var n = (NamedTableReference)r;
                    if (n.Alias != null ? string.Equals(n.Alias.Value, name, StringComparison.OrdinalIgnoreCase) : string.Equals(TName(n.SchemaObject), name, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(n.SchemaObject.BaseIdentifier.Value, name, StringComparison.OrdinalIgnoreCase)) return n;
                }
                else if (r is JoinTableReference)
                {
                    var j = (JoinTableReference)r;
                    var x = FindTarget(new[] { j.FirstTableReference, j.SecondTableReference }, name);
                    if (x != null) return x;
                }
                else if (r is JoinParenthesisTableReference)
                {
                    var x = FindTarget(new[] { ((JoinParenthesisTableReference)r).Join }, name);
                    if (x != null) return x;
                }
            }
            return null;
        }

        void Update(UpdateSpecification spec)
        {
            var target = spec.Target as NamedTableReference;
            if (target == null) throw new TErr(40000, "UPDATE target must be a table.");
            var tr = new Tr(this);
            string n, alias, sql;
            if (spec.FromClause == null)
            {
                n = TName(target.SchemaObject); alias = target.SchemaObject.BaseIdentifier.Value;
                var m = MetaOrFail(n);
                tr.PushScope(); tr.Scope(alias, n);
                sql = "UPDATE " + Tr.Qi(n) + " AS " + Tr.Qi(alias) + " SET " + Sets(spec, tr, m, null, null) +
                    (spec.WhereClause != null ? " WHERE " + tr.Bo(spec.WhereClause.SearchCondition) : "");
            }
            else
            {
                var tname = target.SchemaObject.SchemaIdentifier == null ? target.SchemaObject.BaseIdentifier.Value : TName(target.SchemaObject);
                var t = FindTarget(spec.FromClause.TableReferences, tname);
                if (t == null) { n = TName(target.SchemaObject); t = target; alias = null; }
                else { n = TName(t.SchemaObject); alias = t.Alias != null ? t.Alias.Value : t.SchemaObject.BaseIdentifier.Value; }
                var m = MetaOrFail(n);
                tr.PushScope();
                var from = string.Join(", ", spec.FromClause.TableReferences.Select(tr.From));
                if (alias == null) { alias = t.SchemaObject.BaseIdentifier.Value; from = Tr.Qi(n) + " AS " + Tr.Qi(alias) + ", " + from; tr.Scope(alias, n); }
                var where = spec.WhereClause != null ? tr.Bo(spec.WhereClause.SearchCondition) : "1";
                var link = " FROM " + from + " WHERE (" + where + ")";
                sql = "UPDATE " + Tr.Qi(n) + " AS \"__u\" SET " + Sets(spec, tr, m, link + " AND " + Tr.Qi(alias) + ".rowid = \"__u\".rowid", alias) +
                    " WHERE \"__u\".rowid IN (SELECT " + Tr.Qi(alias) + ".rowid" + link + ")";
            }
            curTable = n;
            rowcount = NonQuery(sql, tr, "UPDATE");
            Affected += rowcount;
        }

        string Sets(UpdateSpecification spec, Tr tr, List<ColMeta> m, string link, string alias)
        {
            return string.Join(", ", spec.SetClauses.Select(sc =>
            {
                var a = sc as AssignmentSetClause;
                if (a == null || a.Column == null) throw new TErr(40000, "Only column assignments are supported in UPDATE by the SQL stand-in.");
                var c = a.Column.MultiPartIdentifier.Identifiers.Last().Value;
                var mc = m.Find(x => string.Equals(x.Name, c, StringComparison.OrdinalIgnoreCase));
                if (mc == null) throw new TErr(207, "Invalid column name '" + c + "'.");
                if (mc.Ident) throw new TErr(8102, "Cannot update identity column '" + mc.Name + "'.", true);
                var e = a.AssignmentKind == AssignmentKind.Equals ? a.NewValue
                    : new BinaryExpression { FirstExpression = a.Column, SecondExpression = a.NewValue, BinaryExpressionType = Tr.AKind(a.AssignmentKind) };
                var v = Wrap(tr.Ex(e), mc.Type, tr.Ty(e));
                return Tr.Qi(mc.Name) + " = " + (link == null ? v : "(SELECT " + v + link + " LIMIT 1)");
            }));
        }

        void Delete(DeleteSpecification spec)
        {
            var target = spec.Target as NamedTableReference;
            if (target == null) throw new TErr(40000, "DELETE target must be a table.");
            var tr = new Tr(this);
            string sql, n;
            if (spec.FromClause == null)
            {
                n = TName(target.SchemaObject); var alias = target.SchemaObject.BaseIdentifier.Value;
                MetaOrFail(n);
                tr.PushScope(); tr.Scope(alias, n);
                sql = "DELETE FROM " + Tr.Qi(n) + " AS " + Tr.Qi(alias) + (spec.WhereClause != null ? " WHERE " + tr.Bo(spec.WhereClause.SearchCondition) : "");
            }
            else
            {
                var tname = target.SchemaObject.SchemaIdentifier == null ? target.SchemaObject.BaseIdentifier.Value : TName(target.SchemaObject);
                var t = FindTarget(spec.FromClause.TableReferences, tname) ?? target;
                n = TName(t.SchemaObject);
                var alias = t.Alias != null ? t.Alias.Value : t.SchemaObject.BaseIdentifier.Value;
                MetaOrFail(n);
                tr.PushScope();
                var from = string.Join(", ", spec.FromClause.TableReferences.Select(tr.From));
                if (t == target && FindTarget(spec.FromClause.TableReferences, tname) == null) { from = Tr.Qi(n) + " AS " + Tr.Qi(alias) + ", " + from; }
                sql = "DELETE FROM " + Tr.Qi(n) + " WHERE rowid IN (SELECT " + Tr.Qi(alias) + ".rowid FROM " + from +
                    (spec.WhereClause != null ? " WHERE " + tr.Bo(spec.WhereClause.SearchCondition) : "") + ")";
            }
            curTable = n;
            rowcount = NonQuery(sql, tr, "DELETE");
            Affected += rowcount;
        }

        // ---- DDL ----
        string DefaultSql(ScalarExpression e)
        {
            if (e is ParenthesisExpression) return DefaultSql(((ParenthesisExpression)e).Expression);
            if (e is FunctionCall)
            {
                var f = ((FunctionCall)e).FunctionName.Value.ToLowerInvariant();
                if (f == "getdate" || f == "sysdatetime") return "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
                if (f == "getutcdate" || f == "sysutcdatetime") return "strftime('%Y-%m-%d %H:%M:%f', 'now')";
                if (f == "newid") return "tf('newid')";
            }
            if (e is ParameterlessCall && ((ParameterlessCall)e).ParameterlessCallType == ParameterlessCallType.CurrentTimestamp) return "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
            var tr = new Tr(this);
            var s = tr.Ex(e);
            if (tr.Ps.Count > 0) throw new TErr(128, "Variables are not allowed in a DEFAULT.");
            return s;
        }

        string Fk(ForeignKeyConstraintDefinition f, string col, string n)
        {
            var p = TName(f.ReferenceTableName);
            Func<DeleteUpdateAction, string> act = a => a == DeleteUpdateAction.Cascade ? "CASCADE" : a == DeleteUpdateAction.SetNull ? "SET NULL" : a == DeleteUpdateAction.SetDefault ? "SET DEFAULT" : "NO ACTION";
            // Without a CONSTRAINT name, the foreign key is named "FK_" + table + "_" + referenced
            // table, both with their schema, e.g. "FK_dbo.Orders_dbo.Customers". SQL Server
            // generates its own system name instead.
            return "CONSTRAINT " + Tr.Qi(f.ConstraintIdentifier != null ? f.ConstraintIdentifier.Value : "FK_" + n + "_" + p) + " FOREIGN KEY (" +
                string.Join(", ", (f.Columns.Count > 0 ? f.Columns.Select(c => c.Value) : new[] { col }).Select(Tr.Qi)) + ") REFERENCES " + Tr.Qi(p) + " (" +
                string.Join(", ", f.ReferencedTableColumns.Select(c => Tr.Qi(c.Value))) + ") ON DELETE " + act(f.DeleteAction) + " ON UPDATE " + act(f.UpdateAction);
        }

        // Edits a table's stored definition in place (defaults, checks, foreign keys: no change to the stored rows).
        void AlterSql(string n, Func<string, string> edit)
        {
            // The constraint is written into the stored table definition without checking the rows
            // already in the table. SQL Server validates existing rows when a CHECK or FOREIGN KEY
            // constraint is added, unless WITH NOCHECK is given.
            var sql = (string)Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = " + Tr.Lit(n));
            var ver = Convert.ToInt64(Scalar("PRAGMA schema_version"));
            Raw("PRAGMA writable_schema = ON; UPDATE sqlite_master SET sql = " + Tr.Lit(edit(sql)) + " WHERE type = 'table' AND name = " + Tr.Lit(n) +
                "; PRAGMA schema_version = " + (ver + 1) + "; PRAGMA writable_schema = OFF;");
            meta.Clear();
        }

        string ColSql(ColumnDefinition c, Tr tr, bool pkAsUnique, List<string> pkCols, List<string> tail, string table)
        {
            var name = c.ColumnIdentifier.Value;
            if (c.ComputedColumnExpression != null) throw new TErr(40000, "Computed columns are not supported by the SQL stand-in.");
            // Every identity column becomes a SQLite INTEGER PRIMARY KEY AUTOINCREMENT, whatever
            // its declared type and IDENTITY(seed, increment). Values therefore start at 1 and
            // step by 1. SQL Server honours the seed and increment, e.g. IDENTITY(100, 10) gives
            // 100, 110, 120.
            if (c.IdentityOptions != null) return Tr.Qi(name) + " INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL";
            var t = TypeOf(c.DataType);
            var sb = new StringBuilder(Tr.Qi(name) + " " + t);
            if (t.IsStr) sb.Append(" COLLATE NOCASE");
            foreach (var k in c.Constraints)
            {
                if (k is NullableConstraintDefinition) { if (!((NullableConstraintDefinition)k).Nullable) sb.Append(" NOT NULL"); }
                else if (k is UniqueConstraintDefinition)
                {
                    if (((UniqueConstraintDefinition)k).IsPrimaryKey) { sb.Append(" NOT NULL"); if (pkAsUnique) sb.Append(" UNIQUE"); else pkCols.Add(name); }
                    else sb.Append(" UNIQUE");
                }
                else if (k is CheckConstraintDefinition)
                {
                    var ck = (CheckConstraintDefinition)k;
                    // Without a CONSTRAINT name, the check is named "CK_" + column, so two tables
                    // with a checked column of the same name get the same constraint name. SQL
                    // Server generates a distinct system name instead.
                    sb.Append(" CONSTRAINT " + Tr.Qi(ck.ConstraintIdentifier != null ? ck.ConstraintIdentifier.Value : "CK_" + name) + " CHECK (" + tr.Bo(ck.CheckCondition) + ")");
                }
                else if (k is ForeignKeyConstraintDefinition) tail.Add(Fk((ForeignKeyConstraintDefinition)k, name, table));
            }
            if (c.DefaultConstraint != null) sb.Append(" DEFAULT (" + DefaultSql(c.DefaultConstraint.Expression) + ")");
            if (t.IsStr && t.Len > 0) sb.Append(" CONSTRAINT \"$trunc\" CHECK (length(rtrim(" + Tr.Qi(name) + ")) <= " + t.Len + ")");
            return sb.ToString();
        }

        void CreateTable(CreateTableStatement ct)
        {
            var n = TName(ct.SchemaObjectName);
            CheckSchema(n);
            if (Meta(n) != null) throw new TErr(2714, "There is already an object named '" + ct.SchemaObjectName.BaseIdentifier.Value + "' in the database.");
            var def = ct.Definition;
            var tr = new Tr(this);
            tr.PushScope(); tr.Scope(ct.SchemaObjectName.BaseIdentifier.Value, n);
            var ident = def.ColumnDefinitions.FirstOrDefault(c => c.IdentityOptions != null);
            var pkCols = new List<string>();
            var tail = new List<string>();
            var parts = def.ColumnDefinitions.Select(c => ColSql(c, tr, ident != null, pkCols, tail, n)).ToList();
            foreach (var k in def.TableConstraints)
            {
                if (k is UniqueConstraintDefinition)
                {
                    var u = (UniqueConstraintDefinition)k;
                    var cols = u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
                    if (u.IsPrimaryKey && ident != null && cols.Count == 1 && string.Equals(cols[0], ident.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)) continue;
                    bool asPk = u.IsPrimaryKey && ident == null;
                    parts.Add((u.ConstraintIdentifier != null ? "CONSTRAINT " + Tr.Qi(u.ConstraintIdentifier.Value) + " " : "") + (asPk ? "PRIMARY KEY (" : "UNIQUE (") + string.Join(", ", cols.Select(Tr.Qi)) + ")");
                    if (u.IsPrimaryKey)
                        for (int i = 0; i < parts.Count; i++)
                            foreach (var c in cols)
                                if (parts[i].StartsWith(Tr.Qi(c) + " ", StringComparison.OrdinalIgnoreCase) && !parts[i].Contains(" NOT NULL")) parts[i] += " NOT NULL";
                }
                else if (k is CheckConstraintDefinition)
                {
                    var ck = (CheckConstraintDefinition)k;
                    parts.Add("CONSTRAINT " + Tr.Qi(ck.ConstraintIdentifier != null ? ck.ConstraintIdentifier.Value : "CK_" + parts.Count) + " CHECK (" + tr.Bo(ck.CheckCondition) + ")");
                }
                else if (k is DefaultConstraintDefinition)
                {
                    var dc = (DefaultConstraintDefinition)k;
                    for (int i = 0; i < parts.Count; i++)
                        if (parts[i].StartsWith(Tr.Qi(dc.Column.Value) + " ", StringComparison.OrdinalIgnoreCase)) parts[i] += " DEFAULT (" + DefaultSql(dc.Expression) + ")";
                }
                else if (k is ForeignKeyConstraintDefinition) parts.Add(Fk((ForeignKeyConstraintDefinition)k, null, n));
            }
            if (pkCols.Count > 0) parts.Add("PRIMARY KEY (" + string.Join(", ", pkCols.Select(Tr.Qi)) + ")");
            parts.AddRange(tail);
            if (tr.Ps.Count > 0) throw new TErr(128, "Variables are not allowed in a table definition.");
            Ddl("CREATE " + (n.StartsWith("#") ? "TEMP " : "") + "TABLE " + Tr.Qi(n) + " (" + string.Join(", ", parts) + ")");
        }

        void AlterAdd(AlterTableAddTableElementStatement at)
        {
            var n = TName(at.SchemaObjectName);
            MetaOrFail(n);
            var tr = new Tr(this);
            tr.PushScope(); tr.Scope(at.SchemaObjectName.BaseIdentifier.Value, n);
            foreach (var c in at.Definition.ColumnDefinitions)
            {
                if (c.IdentityOptions != null) throw new TErr(40000, "Adding an identity column is not supported by the SQL stand-in.");
                var tail = new List<string>();
                Ddl("ALTER TABLE " + Tr.Qi(n) + " ADD COLUMN " + ColSql(c, tr, true, new List<string>(), tail, n));
                foreach (var f in tail) AlterSql(n, q => q.Substring(0, q.LastIndexOf(')')) + ", " + f + ")");
            }
            foreach (var k in at.Definition.TableConstraints)
                if (k is UniqueConstraintDefinition)
                {
                    var u = (UniqueConstraintDefinition)k;
                    // An unnamed UNIQUE constraint gets a random name of "UQ_" plus a GUID in hex
                    // here, unlike SQL Server's generated name, which is built from the table
                    // name.
                    var nm = u.ConstraintIdentifier != null ? u.ConstraintIdentifier.Value : "UQ_" + Guid.NewGuid().ToString("N");
                    Ddl("CREATE UNIQUE INDEX " + Tr.Qi(n + "." + nm) + " ON " + Tr.Qi(n) + " (" + string.Join(", ", u.Columns.Select(c => Tr.Qi(c.Column.MultiPartIdentifier.Identifiers.Last().Value))) + ")");
                }
                else if (k is ForeignKeyConstraintDefinition) { var f = Fk((ForeignKeyConstraintDefinition)k, null, n); AlterSql(n, q => q.Substring(0, q.LastIndexOf(')')) + ", " + f + ")"); }
                else if (k is CheckConstraintDefinition)
                {
                    var ck = (CheckConstraintDefinition)k;
                    var f = "CONSTRAINT " + Tr.Qi(ck.ConstraintIdentifier != null ? ck.ConstraintIdentifier.Value : "CK_" + n) + " CHECK (" + tr.Bo(ck.CheckCondition) + ")";
                    AlterSql(n, q => q.Substring(0, q.LastIndexOf(')')) + ", " + f + ")");
                }
                else if (k is DefaultConstraintDefinition)
                {
                    var dc = (DefaultConstraintDefinition)k;
                    var d = " DEFAULT (" + DefaultSql(dc.Expression) + ")";
                    AlterSql(n, q => Regex.Replace(q, "([(,]\\s*\"" + Regex.Escape(dc.Column.Value) + "\" [A-Za-z0-9_]+(?:\\(-?\\d+(?:,\\d+)?\\))?)", m => m.Groups[1].Value + d, RegexOptions.IgnoreCase));
                }
        }

        // ---- EXEC ----
        void Execute(ExecuteSpecification spec)
        {
            if (spec.ExecutableEntity is ExecutableStringList)
            {
                var sl = (ExecutableStringList)spec.ExecutableEntity;
                var sql = string.Concat(sl.Strings.Select(x => Conv.Str(Eval(x) ?? "")));
                Dynamic(sql, new List<Arg>());
                return;
            }
            var pr = spec.ExecutableEntity as ExecutableProcedureReference;
            if (pr == null) throw new TErr(40000, "Unsupported EXEC form.");
            string name;
            if (pr.ProcedureReference.ProcedureVariable != null) name = ObjName(Conv.Str(Var(pr.ProcedureReference.ProcedureVariable.Name).Value ?? ""));
            else
            {
                var o = pr.ProcedureReference.ProcedureReference.Name;
                var b = o.BaseIdentifier.Value.ToLowerInvariant();
                if (b == "sp_executesql") { SpExecuteSql(pr.Parameters); return; }
                if (b == "sp_rename") { SpRename(pr.Parameters.Select(p => Conv.Str(Eval(p.ParameterValue) ?? "")).ToList()); return; }
                // sp_addextendedproperty and the other extended-property procedures, as well as
                // sp_set_session_context, are accepted and do nothing. No property or session
                // value is stored, and later reads will not find it, unlike in SQL Server.
                if (b.StartsWith("sp_") && b.Contains("extendedproperty") || b == "sp_set_session_context") return;
                name = TName(o);
            }
            var args = pr.Parameters.Select(p => new Arg { Name = p.Variable != null ? p.Variable.Name : null, Value = Eval(p.ParameterValue), Output = p.IsOutput }).ToList();
            var rv = CallProc(name, args);
            for (int i = 0; i < args.Count; i++)
                if (args[i].Output && pr.Parameters[i].ParameterValue is VariableReference)
                    Assign(((VariableReference)pr.Parameters[i].ParameterValue).Name, args[i].Value);
            if (spec.Variable != null) Assign(spec.Variable.Name, rv);
        }

        static readonly Dictionary<string, ProcedureStatementBody> procCache = new Dictionary<string, ProcedureStatementBody>();

        int CallProc(string name, List<Arg> args)
        {
            var text = (string)Scalar("SELECT body FROM \"__procs\" WHERE name = " + Tr.Lit(name));
            if (text == null) throw new TErr(2812, "Could not find stored procedure '" + Regex.Replace(name, "^dbo\\.", "") + "'.");
            ProcedureStatementBody body;
            lock (procCache)
                if (!procCache.TryGetValue(text, out body))
                    procCache[text] = body = Parse(text).Batches[0].Statements.OfType<ProcedureStatementBody>().First();
            var short_ = name.Substring(name.IndexOf('.') + 1);
            if (++depth > 32) { depth--; throw new TErr(217, "Maximum stored procedure, function, trigger, or view nesting level exceeded (limit 32)."); }
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            frames.Add(frame);
            try
            {
                var given = new bool[body.Parameters.Count];
                for (int i = 0; i < args.Count; i++)
                {
                    int k = args[i].Name == null ? i : body.Parameters.ToList().FindIndex(p => string.Equals(p.VariableName.Value, args[i].Name, StringComparison.OrdinalIgnoreCase));
                    if (k < 0 || k >= body.Parameters.Count)
                        throw new TErr(8145, (args[i].Name ?? "Parameter " + (i + 1)) + " is not a parameter for procedure " + short_ + ".");
                    given[k] = true;
                }
                for (int k = 0; k < body.Parameters.Count; k++)
                {
                    var p = body.Parameters[k];
                    var t = TypeOf(p.DataType);
                    int i = args.FindIndex(a => a.Name != null ? string.Equals(a.Name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase) : args.IndexOf(a) == k);
                    if (i < 0 && p.Value == null && p.Modifier != ParameterModifier.Output)
                        throw new TErr(201, "Procedure or function '" + short_ + "' expects parameter '" + p.VariableName.Value + "', which was not supplied.");
                    Declare(p.VariableName.Value, t, i >= 0 ? args[i].Value : p.Value != null ? Eval(p.Value) : null);
                }
                retVal = 0;
                var save = batchText; batchText = text;
                try { ExecList(body.StatementList == null ? new List<TSqlStatement>() : body.StatementList.Statements); } finally { batchText = save; }
                for (int k = 0; k < body.Parameters.Count; k++)
                {
                    var p = body.Parameters[k];
                    if (p.Modifier != ParameterModifier.Output) continue;
                    var a = args.Find(x => x.Name != null ? string.Equals(x.Name, p.VariableName.Value, StringComparison.OrdinalIgnoreCase) : args.IndexOf(x) == k);
                    if (a != null && a.Output) a.Value = frame[p.VariableName.Value].Value;
                }
                return retVal;
            }
            finally { frames.RemoveAt(frames.Count - 1); depth--; }
        }

        void SpExecuteSql(IList<ExecuteParameter> ps)
        {
            if (ps.Count == 0) throw new TErr(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            var sql = Eval(ps[0].ParameterValue);
            var defs = ps.Count > 1 ? Conv.Str(Eval(ps[1].ParameterValue) ?? "") : "";
            var decl = new List<Arg>();
            foreach (var d in SplitTop(defs))
            {
                var m = Regex.Match(d, @"^\s*(@[\w@#$]+)\s+(.+?)(?:\s+(OUTPUT|OUT))?\s*(?:=\s*(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (!m.Success) throw new TErr(102, "Incorrect syntax near '" + d.Trim() + "'.");
                decl.Add(new Arg { Name = m.Groups[1].Value, Type = TT.Parse(m.Groups[2].Value.Trim()) ?? TT.NVar, Output = m.Groups[3].Success });
            }
            var map = new List<Tuple<Arg, ExecuteParameter>>();
            for (int i = 2; i < ps.Count; i++)
            {
                var p = ps[i];
                var a = p.Variable != null ? decl.Find(x => string.Equals(x.Name, p.Variable.Name, StringComparison.OrdinalIgnoreCase)) : i - 2 < decl.Count ? decl[i - 2] : null;
                if (a == null) throw new TErr(8145, (p.Variable != null ? p.Variable.Name : "Parameter") + " is not a parameter for procedure sp_executesql.");
                a.Value = Eval(p.ParameterValue);
                map.Add(Tuple.Create(a, p));
            }
            if (sql == null) return;
            Dynamic(Conv.Str(sql), decl);
            foreach (var t in map)
                if (t.Item1.Output && t.Item2.IsOutput && t.Item2.ParameterValue is VariableReference)
                    Assign(((VariableReference)t.Item2.ParameterValue).Name, t.Item1.Value);
        }

        static List<string> SplitTop(string s)
        {
            var r = new List<string>(); int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(') depth++; else if (s[i] == ')') depth--;
                else if (s[i] == ',' && depth == 0) { r.Add(s.Substring(start, i - start)); start = i + 1; }
            }
            if (s.Substring(start).Trim() != "") r.Add(s.Substring(start));
            return r;
        }

        void Dynamic(string sql, List<Arg> decl)
        {
            var script = Parse(sql);
            var frame = new Dictionary<string, Var>(StringComparer.OrdinalIgnoreCase);
            frames.Add(frame);
            try
            {
                foreach (var a in decl) Declare(a.Name, a.Type, a.Value);
                foreach (var b in script.Batches) RunStatements(b.Statements, sql);
                foreach (var a in decl) if (a.Output) a.Value = frame[a.Name].Value;
            }
            finally { frames.RemoveAt(frames.Count - 1); }
        }

        void SpRename(List<string> a)
        {
            if (a.Count < 2) throw new TErr(201, "Procedure or function 'sp_rename' expects parameter '@newname', which was not supplied.");
            var parts = SplitName(a[0]);
            var newName = SplitName(a[1]).Last();
            var kind = a.Count > 2 ? a[2].ToUpperInvariant() : "";
            if (parts.Count >= 3 || kind == "COLUMN" || kind == "INDEX")
            {
                var tbl = parts.Count >= 3 ? parts[parts.Count - 3] + "." + parts[parts.Count - 2] : "dbo." + parts[parts.Count - 2];
                var item = parts.Last();
                var m = MetaOrFail(tbl);
                var col = m.Find(c => string.Equals(c.Name, item, StringComparison.OrdinalIgnoreCase));
                if (col != null && kind != "INDEX")
                    Ddl("ALTER TABLE " + Tr.Qi(tbl) + " RENAME COLUMN " + Tr.Qi(col.Name) + " TO " + Tr.Qi(newName));
                else
                {
                    var idx = (string)Scalar("SELECT sql FROM sqlite_master WHERE type = 'index' AND name = " + Tr.Lit(tbl + "." + item) + " COLLATE NOCASE");
                    if (idx != null)
                    {
                        Ddl("DROP INDEX " + Tr.Qi(tbl + "." + item));
                        Ddl(Regex.Replace(idx, "INDEX\\s+\"[^\"]*\"", "INDEX " + Tr.Qi(tbl + "." + newName).Replace("$", "$$"), RegexOptions.IgnoreCase));
                    }
                    else if (kind == "COLUMN") throw new TErr(15248, "Either the parameter @objname is ambiguous or the claimed @objtype (COLUMN) is wrong.");
                }
            }
            else
            {
                var old = ObjName(a[0]);
                MetaOrFail(old);
                var nn = old.StartsWith("#") ? newName : old.Substring(0, old.IndexOf('.')) + "." + newName;
                Ddl("ALTER TABLE " + Tr.Qi(old) + " RENAME TO " + Tr.Qi(nn));
            }
            Messages.Add("Caution: Changing any part of an object name could break scripts and stored procedures.");
        }
    }
}
