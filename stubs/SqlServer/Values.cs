// Stand-in for SQL Server's client (System.Data.SqlClient), written for the Lannoza project:
// T-SQL is parsed with ScriptDom and run on SQLite. This file: T-SQL types, value conversions,
// errors and the scalar functions registered in SQLite.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlClient
{
    // A T-SQL error: number, severity, state and message, as ERROR_*() report them.
    internal class TErr : Exception
    {
        public int Num, Sev, State, Line;
        public bool StmtLevel;  // statement-terminating: outside TRY the batch goes on
        public TErr(int num, string msg, bool stmt = false, int sev = 16, int state = 1) : base(msg)
        { Num = num; Sev = sev; State = state; StmtLevel = stmt; }
    }

    // A T-SQL data type: lower-case name, length (-1 = max) and scale.
    internal class TT
    {
        public string N; public int Len, Scale;
        public TT(string n, int len = 0, int scale = 0) { N = n; Len = len; Scale = scale; }
        public static readonly TT Int = new TT("int"), Bit = new TT("bit"), DateTime = new TT("datetime"),
            NVar = new TT("nvarchar", 4000), Float = new TT("float"), Guid = new TT("uniqueidentifier"), BigInt = new TT("bigint");

        public bool IsStr { get { return N.Contains("char") || N == "text" || N == "ntext" || N == "sysname" || N == "xml"; } }
        public bool IsDate { get { return N == "datetime" || N == "date" || N == "datetime2" || N == "smalldatetime" || N == "datetimeoffset"; } }
        public bool IsInt { get { return N == "int" || N == "bigint" || N == "smallint" || N == "tinyint"; } }
        public bool IsNum { get { return IsInt || N == "bit" || N == "decimal" || N == "numeric" || N == "money" || N == "smallmoney" || N == "float" || N == "real"; } }

        // Parses "nvarchar(60)", "nvarchar(max)", "decimal(18,2)", "INTEGER" (an identity column here).
        public static TT Parse(string s, bool inConvert = false)
        {
            if (string.IsNullOrEmpty(s)) return null;
            var m = Regex.Match(s.Trim(), @"^\[?(\w+)\]?\s*(?:\(\s*(\w+|-1)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase);
            if (!m.Success) return null;
            var n = m.Groups[1].Value.ToLowerInvariant();
            if (n == "integer") n = "int";
            if (n == "sysname") return new TT("nvarchar", 128);
            int len = 0, sc = 0;
            if (m.Groups[2].Success) len = m.Groups[2].Value.ToLowerInvariant() == "max" ? -1 : int.Parse(m.Groups[2].Value);
            else if (n.Contains("char") || n.Contains("binary")) len = inConvert ? 30 : 1;
            if (m.Groups[3].Success) sc = int.Parse(m.Groups[3].Value);
            if ((n == "decimal" || n == "numeric") && !m.Groups[2].Success) len = 18;
            return new TT(n, len, sc);
        }
        public override string ToString() { return N + (Len != 0 ? "(" + Len + (Scale != 0 ? "," + Scale : "") + ")" : ""); }
    }

    internal static class Conv
    {
        public const string DtFmt = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // A CLR value as SQLite stores it.
        public static object ToDb(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString(DtFmt, Inv);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            // Decimals are stored as double, so digits beyond double precision are lost, unlike
            // SQL Server, which keeps decimal values exact.
            if (v is decimal) return (double)(decimal)v;
            if (v is int || v is short || v is byte) return Convert.ToInt64(v);
            return v;
        }

        static readonly Regex DtRx = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$");
        public static bool LooksDate(object v) { return v is string && DtRx.IsMatch((string)v); }

        public static string Str(object v, int style = 0)
        {
            if (v is string) return (string)v;
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is DateTime) return DateStr((DateTime)v, style);
            if (v is Guid) return v.ToString().ToUpperInvariant();
            if (v is double) return ((double)v).ToString("R", Inv);
            if (v is IFormattable) return ((IFormattable)v).ToString(null, Inv);
            return v.ToString();
        }

        public static string DateStr(DateTime d, int style)
        {
            switch (style)
            {
                case 1: return d.ToString("MM/dd/yy", Inv);
                case 101: return d.ToString("MM/dd/yyyy", Inv);
                case 3: return d.ToString("dd/MM/yy", Inv);
                case 103: return d.ToString("dd/MM/yyyy", Inv);
                case 4: return d.ToString("dd.MM.yy", Inv);
                case 104: return d.ToString("dd.MM.yyyy", Inv);
                case 105: return d.ToString("dd-MM-yyyy", Inv);
                case 12: return d.ToString("yyMMdd", Inv);
                case 112: return d.ToString("yyyyMMdd", Inv);
                case 8: case 108: case 24: return d.ToString("HH:mm:ss", Inv);
                case 20: case 120: return d.ToString("yyyy-MM-dd HH:mm:ss", Inv);
                case 21: case 121: case 25: return d.ToString(DtFmt, Inv);
                case 23: return d.ToString("yyyy-MM-dd", Inv);
                case 126: return d.ToString("yyyy-MM-ddTHH:mm:ss.fff", Inv);
                case 127: return d.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", Inv);
                default:  // 0 / 100: "Dec 13 2026  9:05AM"
                    return d.ToString("MMM", Inv) + " " + d.Day.ToString().PadLeft(2) + " " + d.Year + " " +
                        (d.Hour % 12 == 0 ? 12 : d.Hour % 12).ToString().PadLeft(2) + ":" + d.ToString("mm", Inv) + (d.Hour < 12 ? "AM" : "PM");
            }
        }

        public static DateTime ParseDate(string s, int style = 0)
        {
            s = s.Trim();
            DateTime d;
            string[] f = style == 104 ? new[] { "dd.MM.yyyy", "d.M.yyyy" } : style == 103 ? new[] { "dd/MM/yyyy" } : style == 101 ? new[] { "MM/dd/yyyy" } :
                new[] { DtFmt, "yyyy-MM-dd HH:mm:ss.ff", "yyyy-MM-dd HH:mm:ss.f", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd", "yyyyMMdd HH:mm:ss",
                    "yyyy-MM-ddTHH:mm:ss", "yyyy-MM-ddTHH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss.fffffff", "yyyy-MM-ddTHH:mm:ss.fffffff", "yyyy-MM-ddTHH:mm:ss.fffZ" };
            if (DateTime.TryParseExact(s, f, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            if (style == 0 && DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
            throw new TErr(241, "Conversion failed when converting date and/or time from character string.");
        }

        static string TName(object v)
        {
            return v is string ? "nvarchar" : v is double ? "float" : v is DateTime ? "datetime" : "int";
        }

        // Converts a value to a T-SQL type as CONVERT / assignment do; strings are cut to the length.
        public static object To(object v, TT t, int style = 0)
        {
            if (v == null || v is DBNull) return null;
            if (t == null) return v;
            if (t.IsStr)
            {
                var s = Str(v, style);
                return t.Len > 0 && s.Length > t.Len ? s.Substring(0, t.Len) : s;
            }
            try
            {
                switch (t.N)
                {
                    case "int": case "bigint": case "smallint": case "tinyint":
                        {
                            long l;
                            if (v is string)
                            {
                                var s = ((string)v).Trim();
                                if (!long.TryParse(s, NumberStyles.AllowLeadingSign, Inv, out l))
                                    throw new TErr(245, "Conversion failed when converting the nvarchar value '" + v + "' to data type " + t.N + ".");
                            }
                            else if (v is bool) l = (bool)v ? 1 : 0;
                            else if (v is DateTime) throw new TErr(529, "Explicit conversion from data type datetime to " + t.N + " is not allowed.");
                            else l = (long)Math.Truncate(Convert.ToDouble(v, Inv));
                            if (t.N == "int") { if (l < int.MinValue || l > int.MaxValue) throw new TErr(8115, "Arithmetic overflow error converting expression to data type int."); return (int)l; }
                            // An out-of-range smallint or tinyint throws an OverflowException that
                            // the catch below turns into error 245 ("Conversion failed"), where
                            // SQL Server reports arithmetic overflow error 8115 as it does for
                            // int.
                            if (t.N == "smallint") return Convert.ToInt16(l);
                            if (t.N == "tinyint") return Convert.ToByte(l);
                            return l;
                        }
                    case "bit":
                        if (v is string)
                        {
                            var s = ((string)v).Trim().ToLowerInvariant();
                            if (s == "true") return true; if (s == "false") return false;
                            double dd;
                            if (!double.TryParse(s, NumberStyles.Float, Inv, out dd)) throw new TErr(245, "Conversion failed when converting the nvarchar value '" + v + "' to data type bit.");
                            return dd != 0;
                        }
                        return Convert.ToDouble(v, Inv) != 0;
                    case "decimal": case "numeric": case "money": case "smallmoney":
                        {
                            decimal d = v is string ? decimal.Parse(((string)v).Trim(), NumberStyles.Float, Inv) : Convert.ToDecimal(v, Inv);
                            return Math.Round(d, t.N.Contains("money") ? 4 : t.Scale, MidpointRounding.AwayFromZero);
                        }
                    case "float": case "real":
                        return v is string ? double.Parse(((string)v).Trim(), NumberStyles.Float, Inv) : Convert.ToDouble(v, Inv);
                    case "datetime": case "datetime2": case "smalldatetime": case "date": case "datetimeoffset":
                        {
                            DateTime d = v is DateTime ? (DateTime)v : v is string ? ParseDate((string)v, style)
                                : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, Inv));
                            return t.N == "date" ? d.Date : d;
                        }
                    case "uniqueidentifier":
                        {
                            if (v is Guid) return v;
                            Guid g;
                            if (!Guid.TryParse(Str(v), out g)) throw new TErr(8169, "Conversion failed when converting from a character string to uniqueidentifier.");
                            return g;
                        }
                }
            }
            catch (TErr) { throw; }
            catch (Exception) { throw new TErr(245, "Conversion failed when converting the " + TName(v) + " value '" + Str(v) + "' to data type " + t.N + "."); }
            return v;
        }

        // A value read from SQLite (or a CLR value) as the client sees it for the given type.
        public static object Clr(object v, TT t)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (t == null)
            {
                if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
                return v;
            }
            if (t.IsStr) return Str(v);
            if (t.IsDate && v is string && !LooksDate(v)) return v;
            // A value that fails to convert is handed back unconverted instead of raising an
            // error, unlike SqlClient, which never returns a column value of another type.
            try { return To(v, t) ?? (object)DBNull.Value; } catch (TErr) { return v; }
        }

        public static bool IsNumber(object v) { return v is long || v is int || v is double || v is decimal || v is bool || v is short || v is byte; }

        // T-SQL '+': numbers add, strings concatenate, NULL wins.
        public static object Plus(object a, object b)
        {
            if (a == null || a is DBNull || b == null || b is DBNull) return DBNull.Value;
            bool na = IsNumber(a), nb = IsNumber(b);
            if (!na && !nb) return Str(a) + Str(b);
            if (LooksDate(a) && nb) return ((DateTime)To(a, TT.DateTime)).AddDays(Convert.ToDouble(b)).ToString(DtFmt, Inv);
            if (!na) a = Num(a); if (!nb) b = Num(b);
            if (a is long && b is long) return (long)a + (long)b;
            return Convert.ToDouble(a, Inv) + Convert.ToDouble(b, Inv);
        }

        static object Num(object v)
        {
            var s = Str(v).Trim(); long l; double d;
            if (long.TryParse(s, NumberStyles.AllowLeadingSign, Inv, out l)) return l;
            if (double.TryParse(s, NumberStyles.Float, Inv, out d)) return d;
            throw new TErr(245, "Conversion failed when converting the varchar value '" + v + "' to data type int.");
        }

        public static int IndexCI(string s, string f, int from)
        {
            return CultureInfo.InvariantCulture.CompareInfo.IndexOf(s, f, from, CompareOptions.IgnoreCase);
        }

        public static string ReplaceCI(string s, string a, string b)
        {
            if (a.Length == 0) return s;
            var sb = new StringBuilder(); int i = 0, j;
            while ((j = IndexCI(s, a, i)) >= 0) { sb.Append(s, i, j - i).Append(b); i = j + a.Length; }
            return sb.Append(s, i, s.Length - i).ToString();
        }

        static string DPart(string p)
        {
            foreach (var n in new[] { "year yy yyyy", "quarter qq q", "month mm m", "dayofyear dy y", "day dd d", "week wk ww", "weekday dw", "hour hh", "minute mi n", "second ss s", "millisecond ms" })
                if ((" " + n + " ").Contains(" " + p.ToLowerInvariant() + " ")) return n.Split(' ')[0];
            throw new TErr(155, "'" + p + "' is not a recognized datepart option.");
        }

        public static DateTime AddPart(string p, long n, DateTime d)
        {
            switch (DPart(p))
            {
                case "year": return d.AddYears((int)n);
                case "quarter": return d.AddMonths((int)n * 3);
                case "month": return d.AddMonths((int)n);
                case "week": return d.AddDays(7 * n);
                case "hour": return d.AddHours(n);
                case "minute": return d.AddMinutes(n);
                case "second": return d.AddSeconds(n);
                case "millisecond": return d.AddMilliseconds(n);
                default: return d.AddDays(n);
            }
        }

        public static long Part(string p, DateTime d)
        {
            switch (DPart(p))
            {
                case "year": return d.Year;
                case "quarter": return (d.Month - 1) / 3 + 1;
                case "month": return d.Month;
                case "dayofyear": return d.DayOfYear;
                case "week": return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                case "weekday": return (int)d.DayOfWeek + 1;
                case "hour": return d.Hour;
                case "minute": return d.Minute;
                case "second": return d.Second;
                case "millisecond": return d.Millisecond;
                default: return d.Day;
            }
        }
    }

    // All T-SQL scalar functions that SQLite lacks, as tf('name', args...).
    [SqliteFunction(Name = "tf", Arguments = -1, FuncType = FunctionType.Scalar)]
    internal class TFunc : SqliteFunction
    {
        static bool Nul(object o) { return o == null || o is DBNull; }
        static string S(object o) { return Conv.Str(o); }
        static long L(object o) { return Convert.ToInt64(o is string ? Convert.ToDouble(o, CultureInfo.InvariantCulture) : o, CultureInfo.InvariantCulture); }
        static DateTime D(object o) { return (DateTime)Conv.To(o, TT.DateTime); }
        static readonly Random Rnd = new Random();

        public override object Invoke(object[] a)
        {
            var n = (string)a[0];
            switch (n)
            {
                case "+": return Conv.Plus(a[1], a[2]);
                case "/": case "%":
                    {
                        if (Nul(a[1]) || Nul(a[2])) return DBNull.Value;
                        object x = a[1] is string ? Conv.To(a[1], TT.Float) : a[1], y = a[2] is string ? Conv.To(a[2], TT.Float) : a[2];
                        if (Convert.ToDouble(y) == 0) throw new TErr(8134, "Divide by zero error encountered.", true);
                        if (x is long && y is long) return n == "/" ? (long)x / (long)y : (long)x % (long)y;
                        return n == "/" ? Convert.ToDouble(x) / Convert.ToDouble(y) : Convert.ToDouble(x) % Convert.ToDouble(y);
                    }
                case "cv":  // cv(type, value, style, srctype, try)
                    {
                        var t = TT.Parse((string)a[1], true);
                        var v = a[2];
                        int style = Nul(a[3]) ? 0 : (int)L(a[3]);
                        var src = Nul(a[4]) ? null : TT.Parse((string)a[4]);
                        try
                        {
                            if (v is string && ((src != null && src.IsDate) || (src == null && Conv.LooksDate(v))) && (t.IsStr || t.IsDate))
                                v = Conv.ParseDate((string)v);
                            if (v is string && src != null && src.N == "uniqueidentifier") v = Guid.Parse((string)v);
                            return Conv.ToDb(Conv.To(v, t, style));
                        }
                        catch (TErr) { if (a.Length > 5 && L(a[5]) == 1) return DBNull.Value; throw; }
                    }
                case "newid": lock (Rnd) { var b = new byte[16]; Rnd.NextBytes(b); b[7] = (byte)(b[7] & 0x0f | 0x40); b[8] = (byte)(b[8] & 0x3f | 0x80); return new Guid(b).ToString().ToUpperInvariant(); }
                case "concat": { var sb = new StringBuilder(); for (int i = 1; i < a.Length; i++) if (!Nul(a[i])) sb.Append(S(a[i])); return sb.ToString(); }
            }
            // A NULL argument gives NULL for every function past this point, except that quotename
            // with a NULL quote character still brackets the name.
            for (int i = 1; i < a.Length; i++) if (Nul(a[i])) return n == "quotename" && i > 1 ? (object)("[" + S(a[1]).Replace("]", "]]") + "]") : DBNull.Value;
            switch (n)
            {
                case "charindex":
                    {
                        // The search always ignores case, whatever the column or database
                        // collation, where SQL Server follows the collation.
                        string f = S(a[1]), s = S(a[2]); int st = a.Length > 3 ? Math.Max((int)L(a[3]) - 1, 0) : 0;
                        if (f.Length == 0 || st > s.Length) return 0L;
                        return (long)(Conv.IndexCI(s, f, st) + 1);
                    }
                case "upper": return S(a[1]).ToUpperInvariant();
                case "lower": return S(a[1]).ToLowerInvariant();
                case "len": return (long)S(a[1]).TrimEnd(' ').Length;
                // Every non-binary value counts two bytes per character, as nvarchar would, so a
                // varchar value reports twice the byte count SQL Server gives.
                case "datalength": return a[1] is byte[] ? (long)((byte[])a[1]).Length : (long)S(a[1]).Length * 2;
                case "left": case "right":
                    {
                        var s = S(a[1]); var k = L(a[2]);
                        if (k < 0) throw new TErr(536, "Invalid length parameter passed to the " + n + " function.");
                        if (k >= s.Length) return s;
                        return n == "left" ? s.Substring(0, (int)k) : s.Substring(s.Length - (int)k);
                    }
                case "substring":
                    {
                        var s = S(a[1]); long st = L(a[2]), k = L(a[3]);
                        if (k < 0) throw new TErr(537, "Invalid length parameter passed to the substring function.");
                        long e = st + k; if (st < 1) st = 1; if (e > s.Length + 1) e = s.Length + 1;
                        return e <= st ? "" : s.Substring((int)st - 1, (int)(e - st));
                    }
                // Matching always ignores case here; SQL Server's REPLACE follows the collation.
                case "replace": return Conv.ReplaceCI(S(a[1]), S(a[2]), S(a[3]));
                case "quotename":
                    {
                        var s = S(a[1]); var q = a.Length > 2 ? S(a[2]) : "[";
                        if (s.Length > 128) return DBNull.Value;
                        if (q == "[" || q == "]") return "[" + s.Replace("]", "]]") + "]";
                        if (q == "\"") return "\"" + s.Replace("\"", "\"\"") + "\"";
                        if (q == "'") return "'" + s.Replace("'", "''") + "'";
                        return DBNull.Value;
                    }
                // A zero or negative count gives an empty string, whereas SQL Server's REPLICATE
                // returns NULL for a negative count.
                case "replicate": { var sb = new StringBuilder(); for (long i = 0; i < L(a[2]); i++) sb.Append(S(a[1])); return sb.ToString(); }
                case "dateadd": return Conv.AddPart(S(a[1]), L(a[2]), D(a[3])).ToString(Conv.DtFmt, CultureInfo.InvariantCulture);
                // Weeks start on Sunday and weekday is 1 for Sunday, fixed as under SQL Server's
                // default DATEFIRST of 7; SET DATEFIRST has no effect here.
                case "datepart": return Conv.Part(S(a[1]), D(a[2]));
                case "objname": return Engine.ObjName(S(a[1]));
            }
            throw new TErr(195, "'" + n + "' is not a recognized built-in function name.");
        }
    }
}
