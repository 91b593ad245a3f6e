// Stand-in for SQL Server's sqlcmd tool, written for the Lannoza project: runs a T-SQL script
// through the SqlClient stand-in (ScriptDom + SQLite), creating the catalog when it is absent.
// Usage: sqlcmd -S localhost -d <catalog> -i <script.sql> [-v name=value ...] [-Q "query"] [-E] [-U u] [-P p]
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlCmd
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string server = null, db = "master", query = null;
            var inputs = new List<string>();
            var vars = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < args.Length; i++)
            {
                var a = args[i];
                Func<string> next = () => { if (i + 1 >= args.Length) throw new ArgumentException("Missing value for " + a); return args[++i]; };
                switch (a)
                {
                    case "-S": server = next(); break;
                    case "-d": db = next(); break;
                    case "-i": inputs.Add(next()); break;
                    case "-Q": case "-q": query = next(); break;
                    // -U and -P take their values but ignore them, whereas sqlcmd uses them as the
                    // SQL Server login and password.
                    case "-U": case "-P": next(); break;
                    // -b is accepted and ignored, so later batches still run after a failing one,
                    // whereas sqlcmd with -b stops at the first error.
                    case "-E": case "-b": case "-I": break;
                    case "-v":
                        while (i + 1 < args.Length && !args[i + 1].StartsWith("-") && args[i + 1].Contains("="))
                        {
                            var kv = args[++i]; int eq = kv.IndexOf('=');
                            vars[kv.Substring(0, eq)] = kv.Substring(eq + 1).Trim('"');
                        }
                        break;
                    default: Console.Error.WriteLine("Sqlcmd: '" + a + "': Unknown Option."); return 1;
                }
            }
            if (!SqlConnection.Local(server ?? "localhost"))
            {
                Console.Error.WriteLine("Sqlcmd: Error: Microsoft ODBC Driver for SQL Server : A network-related or instance-specific error has occurred while establishing a connection to " + server + ". Server is not found or not accessible.");
                return 1;
            }
            var text = new StringBuilder();
            foreach (var f in inputs)
            {
                if (!File.Exists(f)) { Console.Error.WriteLine("Sqlcmd: '" + f + "': Invalid filename."); return 1; }
                text.AppendLine(File.ReadAllText(f));
            }
            if (query != null) text.AppendLine(query);
            bool failed = false;
            try
            {
                Engine.Create(db);
                using (var e = new Engine(db, Environment.UserName))
                {
                    var batch = new StringBuilder();
                    var lines = text.ToString().Replace("\r\n", "\n").Split('\n').ToList();
                    lines.Add("GO");
                    foreach (var raw in lines)
                    {
                        var line = Regex.Replace(raw, @"\$\((\w+)\)", m =>
                        {
                            string v;
                            if (vars.TryGetValue(m.Groups[1].Value, out v)) return v;
                            var env = Environment.GetEnvironmentVariable(m.Groups[1].Value);
                            if (env != null) return env;
                            throw new ArgumentException("'" + m.Groups[1].Value + "' scripting variable not defined.");
                        });
                        var sv = Regex.Match(line, @"^\s*:setvar\s+(\w+)\s+""?([^""]*)""?\s*$", RegexOptions.IgnoreCase);
                        if (sv.Success) { vars[sv.Groups[1].Value] = sv.Groups[2].Value; continue; }
                        // Every :on error line is skipped, so :on error exit does not stop the
                        // script as it does in sqlcmd.
                        if (Regex.IsMatch(line, @"^\s*:on\s+error", RegexOptions.IgnoreCase)) continue;
                        var go = Regex.Match(line, @"^\s*GO\s*(\d*)\s*(--.*)?$", RegexOptions.IgnoreCase);
                        if (!go.Success) { batch.Append(line).Append('\n'); continue; }
                        var sql = batch.ToString(); batch.Clear();
                        if (sql.Trim() == "") continue;
                        int times = go.Groups[1].Value == "" ? 1 : int.Parse(go.Groups[1].Value);
                        for (int k = 0; k < times; k++)
                            if (!Run(e, sql)) failed = true;
                    }
                }
            }
            catch (ArgumentException ex) { Console.Error.WriteLine("Sqlcmd: Error: " + ex.Message); return 1; }
            catch (Exception ex) { Console.Error.WriteLine("Sqlcmd: Error: " + ex.Message); return 1; }
            return failed ? 1 : 0;
        }

        static bool Run(Engine e, string sql)
        {
            try
            {
                e.RunBatch(sql, new List<Arg>());
                Print(e);
                return true;
            }
            catch (BatchFail f)
            {
                Print(e);
                foreach (var x in f.Errs) Console.Error.WriteLine("Msg " + x.Num + ", Level " + x.Sev + ", State " + x.State + ", Server " + Environment.MachineName + ", Line " + x.Line + "\n" + x.Message);
                return false;
            }
        }

        static void Print(Engine e)
        {
            foreach (var m in e.Messages) Console.WriteLine(m);
            foreach (var rs in e.LastResults ?? new List<ResultSet>())
            {
                // Columns are tab-separated with no padding or dashed underline row, unlike
                // sqlcmd's aligned default output.
                Console.WriteLine(string.Join("\t", rs.Names));
                foreach (var row in rs.Rows) Console.WriteLine(string.Join("\t", row.Select(v => v is DBNull ? "NULL" : v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(v))));
                Console.WriteLine();
                Console.WriteLine("(" + rs.Rows.Count + " row" + (rs.Rows.Count == 1 ? "" : "s") + " affected)");
            }
        }
    }
}
