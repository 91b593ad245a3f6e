// Stand-in for SQL Server's client (System.Data.SqlClient), written for the Lannoza project:
// T-SQL is parsed with ScriptDom and run on SQLite. This file: translation of T-SQL queries and
// expressions (ScriptDom trees) into SQLite SQL, with T-SQL's case-insensitive comparisons.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace System.Data.SqlClient
{
    // A result column: its name and T-SQL type (null when unknown).
    internal class OutCol { public string Name; public TT Type; public OutCol(string n, TT t) { Name = n; Type = t; } }

    internal class Tr
    {
        readonly Engine E;
        public readonly Dictionary<string, string> Ps = new Dictionary<string, string>();  // key (variable / global) -> SQLite parameter
        public readonly Dictionary<TSqlFragment, string> Sub = new Dictionary<TSqlFragment, string>();  // column -> key of a value given per row
        readonly List<Dictionary<string, object>> scopes = new List<Dictionary<string, object>>();  // alias -> table name or List<OutCol>
        public Tr(Engine e) { E = e; }

        public static string Qi(string s) { return "\"" + s.Replace("\"", "\"\"") + "\""; }
        public static string Lit(string s) { return "'" + s.Replace("'", "''") + "'"; }
        /// <summary>
        /// Constructs this translator cannot map raise error 40000, even where SQL Server itself
        /// would run them.
        /// </summary>
        static Exception NotSup(TSqlFragment f) { return new TErr(40000, "The SQL stand-in does not support " + f.GetType().Name + " here."); }

        public string P(string key)
        {
            key = key.ToLowerInvariant();
            string p;
            if (!Ps.TryGetValue(key, out p)) Ps[key] = p = "@p" + Ps.Count;
            return p;
        }

        public string Tab(SchemaObjectName o) { return Qi(Engine.TName(o)); }

        // ---- queries ----
        public string Query(QueryExpression q, List<OutCol> cols, bool forceNames = false)
        {
            if (q is QueryParenthesisExpression) return Query(((QueryParenthesisExpression)q).QueryExpression, cols, forceNames);
            if (q is BinaryQueryExpression)
            {
                var b = (BinaryQueryExpression)q;
                var s = Query(b.FirstQueryExpression, cols, forceNames) + (b.BinaryQueryExpressionType == BinaryQueryExpressionType.Union ? " UNION " :
                    b.BinaryQueryExpressionType == BinaryQueryExpressionType.Except ? " EXCEPT " : " INTERSECT ") + (b.All ? "ALL " : "") + Query(b.SecondQueryExpression, null);
                return s + Order(b.OrderByClause) + Limit(null, b.OffsetClause);
            }
            var qs = q as QuerySpecification;
            if (qs == null) throw NotSup(q);
            scopes.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            try
            {
                var from = qs.FromClause == null ? "" : " FROM " + string.Join(", ", qs.FromClause.TableReferences.Select(From));
                var sb = new StringBuilder("SELECT ");
                if (qs.UniqueRowFilter == UniqueRowFilter.Distinct) sb.Append("DISTINCT ");
                int i = 0;
                foreach (var el in qs.SelectElements)
                {
                    if (i > 0) sb.Append(", ");
                    if (el is SelectStarExpression)
                    {
                        var st = (SelectStarExpression)el;
                        sb.Append(st.Qualifier == null ? "*" : Qi(st.Qualifier.Identifiers.Last().Value) + ".*");
                        if (cols != null) cols.Add(null);
                    }
                    else if (el is SelectScalarExpression)
                    {
                        var se = (SelectScalarExpression)el;
                        string name = se.ColumnName != null ? se.ColumnName.Value : se.Expression is ColumnReferenceExpression ?
                            ((ColumnReferenceExpression)se.Expression).MultiPartIdentifier.Identifiers.Last().Value : "";
                        sb.Append(Ex(se.Expression)).Append(" AS ").Append(Qi(forceNames ? "c" + i : name == "" ? "$c" + i : name));
                        if (cols != null) cols.Add(new OutCol(name, Ty(se.Expression)));
                    }
                    else if (el is SelectSetVariable)
                    {
                        var sv = (SelectSetVariable)el;
                        var e = sv.AssignmentKind == AssignmentKind.Equals ? sv.Expression
                            : new BinaryExpression { FirstExpression = sv.Variable, SecondExpression = sv.Expression, BinaryExpressionType = AKind(sv.AssignmentKind) };
                        sb.Append(Ex(e)).Append(" AS ").Append(Qi("c" + i));
                        if (cols != null) cols.Add(new OutCol(sv.Variable.Name, Ty(e)));
                    }
                    else throw NotSup(el);
                    i++;
                }
                sb.Append(from);
                if (qs.WhereClause != null) sb.Append(" WHERE ").Append(Bo(qs.WhereClause.SearchCondition));
                if (qs.GroupByClause != null)
                    sb.Append(" GROUP BY ").Append(string.Join(", ", qs.GroupByClause.GroupingSpecifications.Select(g =>
                    {
                        // GROUP BY ROLLUP, CUBE and GROUPING SETS are rejected here, though SQL
                        // Server accepts them.
                        if (!(g is ExpressionGroupingSpecification)) throw NotSup(g);
                        return Ex(((ExpressionGroupingSpecification)g).Expression);
                    })));
                if (qs.HavingClause != null) sb.Append(" HAVING ").Append(Bo(qs.HavingClause.SearchCondition));
                sb.Append(Order(qs.OrderByClause)).Append(Limit(qs.TopRowFilter, qs.OffsetClause));
                return sb.ToString();
            }
            finally { scopes.RemoveAt(scopes.Count - 1); }
        }

        public static BinaryExpressionType AKind(AssignmentKind k)
        {
            switch (k)
            {
                case AssignmentKind.AddEquals: return BinaryExpressionType.Add;
                case AssignmentKind.SubtractEquals: return BinaryExpressionType.Subtract;
                case AssignmentKind.MultiplyEquals: return BinaryExpressionType.Multiply;
                case AssignmentKind.DivideEquals: return BinaryExpressionType.Divide;
                case AssignmentKind.ModEquals: return BinaryExpressionType.Modulo;
                case AssignmentKind.BitwiseAndEquals: return BinaryExpressionType.BitwiseAnd;
                case AssignmentKind.BitwiseOrEquals: return BinaryExpressionType.BitwiseOr;
                default: return BinaryExpressionType.BitwiseXor;
            }
        }

        string Order(OrderByClause o)
        {
            if (o == null) return "";
            return " ORDER BY " + string.Join(", ", o.OrderByElements.Select(x => Ex(x.Expression) + (x.SortOrder == Microsoft.SqlServer.TransactSql.ScriptDom.SortOrder.Descending ? " DESC" : "")));
        }

        string Limit(TopRowFilter t, OffsetClause o)
        {
            if (t != null)
            {
                // TOP ... PERCENT is rejected and WITH TIES is ignored, so rows tied with the last
                // one past the limit are dropped; SQL Server returns the given percentage of rows
                // and keeps the ties.
                if (t.Percent) throw NotSup(t);
                return " LIMIT " + Ex(t.Expression);
            }
            if (o != null) return " LIMIT " + (o.FetchExpression != null ? Ex(o.FetchExpression) : "-1") + " OFFSET " + Ex(o.OffsetExpression);
            return "";
        }

        public void Scope(string alias, object what)
        {
            if (scopes.Count == 0) scopes.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
            scopes[scopes.Count - 1][alias] = what;
        }
        public void PushScope() { scopes.Add(new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)); }

        public string From(TableReference t)
        {
            if (t is NamedTableReference)
            {
                var n = (NamedTableReference)t;
                var name = Engine.TName(n.SchemaObject);
                var alias = n.Alias != null ? n.Alias.Value : n.SchemaObject.BaseIdentifier.Value;
                Scope(alias, name);
                return Qi(name) + " AS " + Qi(alias);
            }
            if (t is QualifiedJoin)
            {
                var j = (QualifiedJoin)t;
                var a = From(j.FirstTableReference); var b = From(j.SecondTableReference);
                var k = j.QualifiedJoinType == QualifiedJoinType.LeftOuter ? " LEFT JOIN " : j.QualifiedJoinType == QualifiedJoinType.RightOuter ? " RIGHT JOIN "
                    : j.QualifiedJoinType == QualifiedJoinType.FullOuter ? " FULL JOIN " : " JOIN ";
                return a + k + b + " ON " + Bo(j.SearchCondition);
            }
            if (t is UnqualifiedJoin)
            {
                var j = (UnqualifiedJoin)t;
                // CROSS APPLY and OUTER APPLY are rejected; only CROSS JOIN passes.
                if (j.UnqualifiedJoinType != UnqualifiedJoinType.CrossJoin) throw NotSup(t);
                return From(j.FirstTableReference) + " CROSS JOIN " + From(j.SecondTableReference);
            }
            if (t is JoinParenthesisTableReference) return "(" + From(((JoinParenthesisTableReference)t).Join) + ")";
            if (t is QueryDerivedTable)
            {
                var d = (QueryDerivedTable)t;
                var cols = new List<OutCol>();
                var s = "(" + Query(d.QueryExpression, cols) + ") AS " + Qi(d.Alias.Value);
                // A derived table with a column list, as in (SELECT ...) AS d(a, b), is rejected
                // here, though SQL Server accepts it.
                if (d.Columns.Count > 0) throw NotSup(t);
                Scope(d.Alias.Value, cols);
                return s;
            }
            throw NotSup(t);
        }

        // ---- boolean expressions ----
        public string Bo(BooleanExpression b)
        {
            if (b is BooleanComparisonExpression)
            {
                var c = (BooleanComparisonExpression)b;
                string op;
                switch (c.ComparisonType)
                {
                    case BooleanComparisonType.Equals: op = "="; break;
                    case BooleanComparisonType.GreaterThan: op = ">"; break;
                    case BooleanComparisonType.LessThan: op = "<"; break;
                    case BooleanComparisonType.GreaterThanOrEqualTo: case BooleanComparisonType.NotLessThan: op = ">="; break;
                    case BooleanComparisonType.LessThanOrEqualTo: case BooleanComparisonType.NotGreaterThan: op = "<="; break;
                    default: op = "<>"; break;
                }
                // SQLite's NOCASE folds only ASCII letters and does not ignore trailing spaces, so
                // 'É' = 'é' and 'a' = 'a ' are both false here, while SQL Server with a
                // case-insensitive collation treats both as equal.
                return "(" + Cmp(c.FirstExpression, c.SecondExpression) + " " + op + " " + Cmp(c.SecondExpression, c.FirstExpression) + " COLLATE NOCASE)";
            }
            if (b is BooleanBinaryExpression)
            {
                var x = (BooleanBinaryExpression)b;
                return "(" + Bo(x.FirstExpression) + (x.BinaryExpressionType == BooleanBinaryExpressionType.And ? " AND " : " OR ") + Bo(x.SecondExpression) + ")";
            }
            if (b is BooleanNotExpression) return "(NOT " + Bo(((BooleanNotExpression)b).Expression) + ")";
            if (b is BooleanParenthesisExpression) return "(" + Bo(((BooleanParenthesisExpression)b).Expression) + ")";
            if (b is BooleanIsNullExpression)
            {
                var x = (BooleanIsNullExpression)b;
                return "(" + Ex(x.Expression) + (x.IsNot ? " IS NOT NULL)" : " IS NULL)");
            }
            if (b is InPredicate)
            {
                var x = (InPredicate)b;
                var rhs = x.Subquery != null ? Query(x.Subquery.QueryExpression, null) : string.Join(", ", x.Values.Select(Ex));
                return "(" + Ex(x.Expression) + " COLLATE NOCASE" + (x.NotDefined ? " NOT IN (" : " IN (") + rhs + "))";
            }
            if (b is ExistsPredicate) return "(EXISTS (" + Query(((ExistsPredicate)b).Subquery.QueryExpression, null) + "))";
            if (b is LikePredicate)
            {
                var x = (LikePredicate)b;
                // SQLite's LIKE has no T-SQL [a-z] character ranges, so such a pattern only
                // matches the literal brackets, and its case-insensitivity covers ASCII letters
                // only.
                return "(" + Ex(x.FirstExpression) + (x.NotDefined ? " NOT LIKE " : " LIKE ") + Ex(x.SecondExpression) +
                    (x.EscapeExpression != null ? " ESCAPE " + Ex(x.EscapeExpression) : "") + ")";
            }
            if (b is BooleanTernaryExpression)
            {
                var x = (BooleanTernaryExpression)b;
                return "(" + Ex(x.FirstExpression) + " COLLATE NOCASE" + (x.TernaryExpressionType == BooleanTernaryExpressionType.NotBetween ? " NOT BETWEEN " : " BETWEEN ")
                    + Cmp(x.SecondExpression, x.FirstExpression) + " AND " + Cmp(x.ThirdExpression, x.FirstExpression) + ")";
            }
            throw NotSup(b);
        }

        // A date/time string literal compared with a datetime value is compared in the stored form.
        string Cmp(ScalarExpression e, ScalarExpression other)
        {
            var t = e is StringLiteral ? Ty(other) : null;
            return t != null && t.IsDate ? "tf('cv', 'datetime', " + Ex(e) + ", NULL, NULL)" : Ex(e);
        }

        // ---- scalar expressions ----
        public string Ex(ScalarExpression e)
        {
            if (e is ColumnReferenceExpression)
            {
                var c = (ColumnReferenceExpression)e;
                string k;
                if (Sub.TryGetValue(c, out k)) return P(k);
                if (c.ColumnType == ColumnType.Wildcard) return "*";
                if (c.MultiPartIdentifier == null) throw NotSup(e);
                var ids = c.MultiPartIdentifier.Identifiers;
                if (ids.Count == 1) return Qi(ids[0].Value);
                return Qi(ids[ids.Count - 2].Value) + "." + Qi(ids[ids.Count - 1].Value);
            }
            if (e is VariableReference) return P(((VariableReference)e).Name);
            if (e is GlobalVariableExpression) return P(((GlobalVariableExpression)e).Name);
            if (e is StringLiteral) return Lit(((StringLiteral)e).Value);
            if (e is NullLiteral) return "NULL";
            if (e is IntegerLiteral || e is NumericLiteral || e is RealLiteral || e is MoneyLiteral) return ((Literal)e).Value;
            if (e is BinaryLiteral) { var v = ((BinaryLiteral)e).Value; return "X'" + v.Substring(2) + "'"; }
            if (e is ParenthesisExpression) return "(" + Ex(((ParenthesisExpression)e).Expression) + ")";
            if (e is UnaryExpression)
            {
                var u = (UnaryExpression)e;
                return u.UnaryExpressionType == UnaryExpressionType.Negative ? "(-" + Ex(u.Expression) + ")" :
                    u.UnaryExpressionType == UnaryExpressionType.BitwiseNot ? "(~" + Ex(u.Expression) + ")" : Ex(u.Expression);
            }
            if (e is BinaryExpression)
            {
                var b = (BinaryExpression)e;
                string a = Ex(b.FirstExpression), c = Ex(b.SecondExpression);
                switch (b.BinaryExpressionType)
                {
                    case BinaryExpressionType.Add:
                        {
                            TT ta = Ty(b.FirstExpression), tb = Ty(b.SecondExpression);
                            if (ta != null && tb != null && ta.IsStr && tb.IsStr) return "(" + a + " || " + c + ")";
                            if (ta != null && tb != null && ta.IsNum && tb.IsNum) return "(" + a + " + " + c + ")";
                            return "tf('+', " + a + ", " + c + ")";
                        }
                    case BinaryExpressionType.Subtract: return "(" + a + " - " + c + ")";
                    case BinaryExpressionType.Multiply: return "(" + a + " * " + c + ")";
                    case BinaryExpressionType.Divide: return "tf('/', " + a + ", " + c + ")";
                    case BinaryExpressionType.Modulo: return "tf('%', " + a + ", " + c + ")";
                    case BinaryExpressionType.BitwiseAnd: return "(" + a + " & " + c + ")";
                    case BinaryExpressionType.BitwiseOr: return "(" + a + " | " + c + ")";
                    default: return "((" + a + " | " + c + ") - (" + a + " & " + c + "))";
                }
            }
            if (e is CastCall) { var c = (CastCall)e; return Cv(c.DataType, c.Parameter, null, false); }
            if (e is ConvertCall) { var c = (ConvertCall)e; return Cv(c.DataType, c.Parameter, c.Style, false); }
            if (e is TryCastCall) { var c = (TryCastCall)e; return Cv(c.DataType, c.Parameter, null, true); }
            if (e is TryConvertCall) { var c = (TryConvertCall)e; return Cv(c.DataType, c.Parameter, c.Style, true); }
            if (e is SearchedCaseExpression)
            {
                var c = (SearchedCaseExpression)e;
                return "CASE" + string.Concat(c.WhenClauses.Select(w => " WHEN " + Bo(w.WhenExpression) + " THEN " + Ex(w.ThenExpression))) +
                    (c.ElseExpression != null ? " ELSE " + Ex(c.ElseExpression) : "") + " END";
            }
            if (e is SimpleCaseExpression)
            {
                var c = (SimpleCaseExpression)e;
                return "CASE (" + Ex(c.InputExpression) + ") COLLATE NOCASE" + string.Concat(c.WhenClauses.Select(w => " WHEN " + Ex(w.WhenExpression) + " THEN " + Ex(w.ThenExpression))) +
                    (c.ElseExpression != null ? " ELSE " + Ex(c.ElseExpression) : "") + " END";
            }
            if (e is CoalesceExpression) return "coalesce(" + string.Join(", ", ((CoalesceExpression)e).Expressions.Select(Ex)) + ")";
            if (e is NullIfExpression) { var n = (NullIfExpression)e; return "nullif(" + Ex(n.FirstExpression) + ", " + Ex(n.SecondExpression) + ")"; }
            if (e is IIfCall) { var n = (IIfCall)e; return "CASE WHEN " + Bo(n.Predicate) + " THEN " + Ex(n.ThenExpression) + " ELSE " + Ex(n.ElseExpression) + " END"; }
            if (e is ScalarSubquery) return "(" + Query(((ScalarSubquery)e).QueryExpression, null) + ")";
            if (e is LeftFunctionCall) return "tf('left', " + string.Join(", ", ((LeftFunctionCall)e).Parameters.Select(Ex)) + ")";
            if (e is RightFunctionCall) return "tf('right', " + string.Join(", ", ((RightFunctionCall)e).Parameters.Select(Ex)) + ")";
            if (e is ParameterlessCall)
                return ((ParameterlessCall)e).ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? P("getdate()") : P("suser_sname()");
            if (e is FunctionCall) return Fn((FunctionCall)e);
            throw NotSup(e);
        }

        string Cv(DataTypeReference dt, ScalarExpression v, ScalarExpression style, bool isTry)
        {
            var src = Ty(v);
            return "tf('cv', " + Lit(Engine.TypeOf(dt, true).ToString()) + ", " + Ex(v) + ", " + (style != null ? Ex(style) : "NULL") + ", " +
                (src != null ? Lit(src.ToString()) : "NULL") + (isTry ? ", 1)" : ")");
        }

        static string Part(ScalarExpression e)
        {
            if (e is ColumnReferenceExpression) return Lit(((ColumnReferenceExpression)e).MultiPartIdentifier.Identifiers[0].Value);
            if (e is Literal) return Lit(((Literal)e).Value);
            throw NotSup(e);
        }

        string Fn(FunctionCall f)
        {
            var n = f.FunctionName.Value.ToLowerInvariant();
            var a = f.Parameters;
            Func<string> args = () => string.Join(", ", a.Select(Ex));
            // Window functions with OVER are rejected, while SQL Server supports them.
            if (f.OverClause != null) throw NotSup(f);
            switch (n)
            {
                case "isnull": return "ifnull(" + args() + ")";
                case "getdate": case "sysdatetime": case "current_timestamp": return P("getdate()");
                case "getutcdate": case "sysutcdatetime": return P("getutcdate()");
                case "newid": return "tf('newid')";
                case "count": case "count_big":
                    return "count(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + args() + ")";
                case "sum": case "min": case "max": case "avg":
                    return n + "(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + args() + ")";
                case "ltrim": case "rtrim": case "abs": case "round": case "floor": case "sign": case "power": case "sqrt": case "trim":
                    // ROUND's third argument is dropped, so ROUND(x, 1, 1) rounds here where SQL
                    // Server would truncate.
                    if (n == "round" && a.Count > 2) return "round(" + Ex(a[0]) + ", " + Ex(a[1]) + ")";
                    return n + "(" + args() + ")";
                case "ceiling": return "ceil(" + args() + ")";
                case "upper": case "lower": case "len": case "charindex": case "substring": case "replace": case "quotename": case "replicate": case "datalength": case "concat":
                    return "tf('" + n + "', " + args() + ")";
                case "dateadd": case "datepart":
                    return "tf('" + n + "', " + Part(a[0]) + ", " + string.Join(", ", a.Skip(1).Select(Ex)) + ")";
                case "year": case "month": case "day": return "tf('datepart', '" + n + "', " + Ex(a[0]) + ")";
                case "object_id":
                    return "(SELECT oid FROM \"__objects\" WHERE name = tf('objname', " + Ex(a[0]) + ") COLLATE NOCASE" +
                        (a.Count > 1 ? " AND type = " + Ex(a[1]) + " COLLATE NOCASE" : "") + ")";
                case "columnproperty":
                    return "(SELECT CASE lower(" + Ex(a[2]) + ") WHEN 'isidentity' THEN (p.pk > 0 AND upper(p.type) = 'INTEGER') WHEN 'allowsnull' THEN (p.\"notnull\" = 0 AND p.pk = 0) END" +
                        " FROM \"__objects\" o, pragma_table_info(o.name) p WHERE o.oid = " + Ex(a[0]) + " AND p.name = " + Ex(a[1]) + " COLLATE NOCASE)";
                // DB_NAME with an id gives NULL here; SQL Server returns the name of that
                // database.
                case "db_name": return a.Count == 0 ? P("db_name()") : "NULL";
                case "error_message": case "error_number": case "error_severity": case "error_state": case "error_line": case "error_procedure":
                case "scope_identity": case "suser_sname": case "suser_name": case "user_name": case "system_user": case "original_login": case "host_name":
                    // SCOPE_IDENTITY gives the same value as @@IDENTITY, and USER_NAME,
                    // SYSTEM_USER and ORIGINAL_LOGIN all give the login name; in SQL Server,
                    // SCOPE_IDENTITY leaves out identities made in other scopes such as triggers,
                    // and USER_NAME gives the database user.
                    return P(n == "scope_identity" ? "@@identity" : n.StartsWith("error") || n == "host_name" ? n + "()" : "suser_sname()");
                // IDENT_CURRENT ignores its table name and gives the @@IDENTITY value, unlike SQL
                // Server, which gives the last identity made for that table.
                case "ident_current": return P("@@identity");
            }
            throw new TErr(195, "'" + f.FunctionName.Value + "' is not a recognized built-in function name.");
        }

        // ---- type inference (null = unknown) ----
        public TT Ty(ScalarExpression e)
        {
            if (e is ParenthesisExpression) return Ty(((ParenthesisExpression)e).Expression);
            if (e is UnaryExpression) return Ty(((UnaryExpression)e).Expression);
            if (e is ColumnReferenceExpression) return ColTy((ColumnReferenceExpression)e);
            if (e is VariableReference) { var v = E.Var(((VariableReference)e).Name, false); return v == null ? null : v.Type; }
            if (e is GlobalVariableExpression) return ((GlobalVariableExpression)e).Name.ToLowerInvariant() == "@@identity" ? new TT("numeric", 38) : TT.Int;
            // String literals are typed varchar even with an N prefix; SQL Server types N'...' as
            // nvarchar.
            if (e is StringLiteral) return new TT("varchar", Math.Max(1, ((StringLiteral)e).Value.Length));
            if (e is IntegerLiteral) return TT.Int;
            if (e is NumericLiteral) return new TT("decimal", 38, 10);
            if (e is RealLiteral) return TT.Float;
            if (e is CastCall) return Engine.TypeOf(((CastCall)e).DataType, true);
            if (e is ConvertCall) return Engine.TypeOf(((ConvertCall)e).DataType, true);
            if (e is TryCastCall) return Engine.TypeOf(((TryCastCall)e).DataType, true);
            if (e is TryConvertCall) return Engine.TypeOf(((TryConvertCall)e).DataType, true);
            if (e is SearchedCaseExpression)
            {
                var c = (SearchedCaseExpression)e;
                return c.WhenClauses.Select(w => Ty(w.ThenExpression)).Concat(new[] { c.ElseExpression == null ? null : Ty(c.ElseExpression) }).FirstOrDefault(t => t != null);
            }
            if (e is SimpleCaseExpression)
            {
                var c = (SimpleCaseExpression)e;
                return c.WhenClauses.Select(w => Ty(w.ThenExpression)).Concat(new[] { c.ElseExpression == null ? null : Ty(c.ElseExpression) }).FirstOrDefault(t => t != null);
            }
            if (e is CoalesceExpression) return ((CoalesceExpression)e).Expressions.Select(Ty).FirstOrDefault(t => t != null);
            if (e is NullIfExpression) return Ty(((NullIfExpression)e).FirstExpression);
            if (e is IIfCall) return Ty(((IIfCall)e).ThenExpression) ?? Ty(((IIfCall)e).ElseExpression);
            if (e is LeftFunctionCall || e is RightFunctionCall) return TT.NVar;
            if (e is ParameterlessCall) return ((ParameterlessCall)e).ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? TT.DateTime : TT.NVar;
            if (e is BinaryExpression)
            {
                var b = (BinaryExpression)e;
                TT ta = Ty(b.FirstExpression), tb = Ty(b.SecondExpression);
                if (ta == null || tb == null) return null;
                if (ta.IsStr && tb.IsStr) return new TT("nvarchar", -1);
                if (ta.IsDate) return ta;
                if (ta.IsStr) return tb; if (tb.IsStr) return ta;
                return Rank(ta) >= Rank(tb) ? ta : tb;
            }
            if (e is FunctionCall)
            {
                var f = (FunctionCall)e;
                var a = f.Parameters;
                switch (f.FunctionName.Value.ToLowerInvariant())
                {
                    case "isnull": return Ty(a[0]) ?? Ty(a[1]);
                    case "count": case "len": case "charindex": case "datepart": case "object_id": case "columnproperty": case "error_number":
                    case "error_severity": case "error_state": case "error_line": case "year": case "month": case "day": case "datalength":
                        return TT.Int;
                    case "count_big": return TT.BigInt;
                    // A sum over a bit column is typed int here; SQL Server rejects SUM over bit.
                    case "sum": { var t = Ty(a[0]); return t != null && (t.N == "int" || t.N == "smallint" || t.N == "tinyint" || t.N == "bit") ? TT.Int : t; }
                    case "min": case "max": case "abs": case "round": case "floor": case "ceiling": case "avg": return Ty(a[0]);
                    case "getdate": case "getutcdate": case "sysdatetime": case "sysutcdatetime": return TT.DateTime;
                    case "dateadd": { var t = Ty(a[2]); return t != null && t.IsDate ? t : TT.DateTime; }
                    case "newid": return TT.Guid;
                    case "scope_identity": case "ident_current": return new TT("numeric", 38);
                    default: return TT.NVar;
                }
            }
            return null;
        }

        static int Rank(TT t)
        {
            switch (t.N) { case "float": case "real": return 6; case "money": return 5; case "decimal": case "numeric": return 4; case "bigint": return 3; case "int": return 2; default: return 1; }
        }

        TT ColTy(ColumnReferenceExpression c)
        {
            if (c.MultiPartIdentifier == null) return null;
            var ids = c.MultiPartIdentifier.Identifiers;
            var col = ids[ids.Count - 1].Value;
            string alias = ids.Count > 1 ? ids[ids.Count - 2].Value : null;
            for (int i = scopes.Count - 1; i >= 0; i--)
                foreach (var kv in scopes[i])
                {
                    if (alias != null && !string.Equals(kv.Key, alias, StringComparison.OrdinalIgnoreCase)) continue;
                    if (kv.Value is string)
                    {
                        var m = E.Meta((string)kv.Value);
                        var mc = m == null ? null : m.Find(x => string.Equals(x.Name, col, StringComparison.OrdinalIgnoreCase));
                        if (mc != null) return mc.Type;
                    }
                    else
                    {
                        var oc = ((List<OutCol>)kv.Value).Find(x => x != null && string.Equals(x.Name, col, StringComparison.OrdinalIgnoreCase));
                        if (oc != null) return oc.Type;
                    }
                }
            return null;
        }
    }
}
