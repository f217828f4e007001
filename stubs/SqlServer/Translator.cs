// Stand-in for SQL Server (not the product's code): rewrites T-SQL, as parsed by ScriptDom, into
// SQLite SQL. The text is rebuilt token by token; where T-SQL and SQLite differ (brackets, N'',
// 0x literals, TOP, OFFSET/FETCH, OUTPUT, ISNULL, CAST types, date functions, schema names,
// string '+', catalogue views) a node's tokens are replaced by rewritten text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed class Translator
    {
        private sealed class Edit
        {
            public int Last;
            public Func<string> Produce;
        }

        private readonly IList<TSqlParserToken> _tokens;
        private readonly Dictionary<int, List<Edit>> _edits = new Dictionary<int, List<Edit>>();

        /// <summary>Declared column types of a SQLite table (null if no such table).</summary>
        public Func<string, IDictionary<string, string>> TableColumns = _ => null;
        /// <summary>Type of a variable or parameter (null if unknown).</summary>
        public Func<string, SqlType> VariableType = _ => null;
        /// <summary>Databases named in three-part names, other than the current one.</summary>
        public readonly HashSet<string> OtherDatabases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public string CurrentDatabase = "master";
        /// <summary>Whether the current database compares text case sensitively.</summary>
        public Func<bool> CaseSensitive = () => false;

        public Translator(TSqlFragment script)
        {
            _tokens = script.ScriptTokenStream;
            script.Accept(new ApplyFinder(this));
            script.Accept(new EditCollector(this));
        }

        public static string Quote(string name) => "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";

        /// <summary>SQLite name of a table: dbo (or no schema) is dropped, other schemas prefix the name.</summary>
        public string TableName(SchemaObjectName n)
        {
            string schema = n.SchemaIdentifier?.Value;
            string name = n.BaseIdentifier.Value;
            string db = n.DatabaseIdentifier?.Value;
            string mapped;
            if (schema != null && schema.Equals("sys", StringComparison.OrdinalIgnoreCase)) mapped = "sys." + name.ToLowerInvariant();
            else if (schema != null && schema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase)) mapped = "INFORMATION_SCHEMA." + name.ToUpperInvariant();
            else if (schema == null && name.StartsWith("sys", StringComparison.OrdinalIgnoreCase) && name.Equals("sysdatabases", StringComparison.OrdinalIgnoreCase)) mapped = "sys.databases";
            else if (schema == null || schema.Length == 0 || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) || name.StartsWith("#")) mapped = name;
            else mapped = schema + "." + name;
            if (db != null && !mapped.StartsWith("sys.") && !mapped.StartsWith("INFORMATION_SCHEMA.") &&
                !db.Equals(CurrentDatabase, StringComparison.OrdinalIgnoreCase))
            {
                OtherDatabases.Add(db);
                return Quote(db) + "." + Quote(mapped);
            }
            return Quote(mapped);
        }

        public static string PlainTableName(SchemaObjectName n)
        {
            string schema = n.SchemaIdentifier?.Value;
            string name = n.BaseIdentifier.Value;
            if (schema == null || schema.Length == 0 || schema.Equals("dbo", StringComparison.OrdinalIgnoreCase) || name.StartsWith("#")) return name;
            return schema + "." + name;
        }

        private void Add(TSqlFragment f, Func<string> produce)
        {
            if (f == null || f.FirstTokenIndex < 0) return;
            if (!_edits.TryGetValue(f.FirstTokenIndex, out var list)) _edits[f.FirstTokenIndex] = list = new List<Edit>();
            list.Add(new Edit { Last = f.LastTokenIndex, Produce = produce });
        }

        /// <summary>The original T-SQL text of a fragment.</summary>
        public string Text(TSqlFragment f)
            => string.Concat(Enumerable.Range(f.FirstTokenIndex, f.LastTokenIndex - f.FirstTokenIndex + 1).Select(i => _tokens[i].Text));

        private void AddRange(int first, int last, Func<string> produce)
        {
            if (!_edits.TryGetValue(first, out var list)) _edits[first] = list = new List<Edit>();
            list.Add(new Edit { Last = last, Produce = produce });
        }

        public string Render(TSqlFragment f) => f == null ? "" : Render(f.FirstTokenIndex, f.LastTokenIndex);

        public string Render(int first, int last)
        {
            var sb = new StringBuilder();
            int i = first;
            while (i <= last)
            {
                Edit best = null;
                if (_edits.TryGetValue(i, out var list))
                {
                    foreach (var e in list)
                        if (e.Last <= last && (best == null || e.Last > best.Last)) best = e;
                }
                if (best != null && !(i == first && best.Last == last && _rendering.Contains(best)))
                {
                    _rendering.Add(best);
                    try { sb.Append(best.Produce()); }
                    finally { _rendering.Remove(best); }
                    sb.Append(' ');
                    i = best.Last + 1;
                    continue;
                }
                if (_tokens[i].TokenType == TSqlTokenType.Identifier && PreviousIsCollate(i))
                    sb.Append(_tokens[i].Text.IndexOf("_CI", StringComparison.OrdinalIgnoreCase) >= 0 ? "tsql_ci" : "tsql_cs");
                else
                    sb.Append(TokenText(_tokens[i]));
                i++;
            }
            return sb.ToString();
        }

        private readonly HashSet<Edit> _rendering = new HashSet<Edit>();

        private bool PreviousIsCollate(int i)
        {
            for (int k = i - 1; k >= 0; k--)
            {
                var type = _tokens[k].TokenType;
                if (type == TSqlTokenType.WhiteSpace || type == TSqlTokenType.MultilineComment || type == TSqlTokenType.SingleLineComment) continue;
                return type == TSqlTokenType.Collate;
            }
            return false;
        }

        private static string TokenText(TSqlParserToken t)
        {
            string s = t.Text;
            switch (t.TokenType)
            {
                case TSqlTokenType.QuotedIdentifier:
                    if (s.StartsWith("[")) return Quote(s.Substring(1, s.Length - 2).Replace("]]", "]"));
                    return s;
                case TSqlTokenType.UnicodeStringLiteral:
                    return s.Substring(1);
                case TSqlTokenType.HexLiteral:
                    // An odd number of hex digits gets a trailing zero here, so 0xABC becomes
                    // X'ABC0'; SQL Server pads at the front and reads it as 0x0ABC.
                    return "X'" + s.Substring(2) + (s.Length % 2 == 1 ? "0" : "") + "'";
                case TSqlTokenType.Variable:
                    if (s.StartsWith("@@")) return "@__" + s.Substring(2).ToLowerInvariant();
                    return s;
                case TSqlTokenType.Semicolon:
                    return " ";
                case TSqlTokenType.SingleLineComment:
                    return "\n";
                case TSqlTokenType.MultilineComment:
                    return " ";
                default:
                    return s;
            }
        }

        // ---------------------------------------------------------------- typing

        public static SqlType FromDataType(DataTypeReference d)
        {
            if (d is SqlDataTypeReference s)
            {
                var t = SqlType.Parse(s.SqlDataTypeOption.ToString());
                if (t == null) return null;
                if (s.Parameters.Count > 0)
                {
                    if (s.Parameters[0] is MaxLiteral) t.Length = -1;
                    else if (int.TryParse(s.Parameters[0].Value, out int a))
                    {
                        t.Length = a > 8000 ? -1 : a;
                        t.Precision = (byte)Math.Min(38, Math.Max(1, a));
                        if (s.Parameters.Count > 1 && int.TryParse(s.Parameters[1].Value, out int b)) t.Scale = (byte)b;
                    }
                }
                else if (t.IsStringType && t.Length == 1 && (t.Name == "nvarchar" || t.Name == "varchar")) t.Length = 30;
                return t;
            }
            if (d is UserDataTypeReference u)
            {
                string n = u.Name.BaseIdentifier.Value.ToLowerInvariant();
                if (n == "sysname") return new SqlType { Name = "nvarchar", Length = 128 };
                return SqlType.Parse(n);
            }
            if (d is XmlDataTypeReference) return new SqlType { Name = "nvarchar", Length = -1 };
            return null;
        }

        /// <summary>Declared type text kept in SQLite for a column: the SQL Server type, "max" as a number.</summary>
        public static string DeclaredType(DataTypeReference d)
        {
            var t = FromDataType(d);
            if (t == null) return "TEXT";
            switch (t.Name)
            {
                case "decimal": case "numeric": return t.Name + "(" + t.Precision + ", " + t.Scale + ")";
                case "datetime2": case "time": case "datetimeoffset": case "datetime": case "date": case "smalldatetime":
                    return t.Name;
            }
            if (t.IsStringType || SqlType.IsBinary(t.Name))
            {
                if (t.Name.Contains("text") || t.Name == "image" || t.Name == "xml") return t.Name;
                return t.Name + "(" + (t.Length < 0 ? 1073741823 : t.Length) + ")";
            }
            return t.Name;
        }

        public static QuerySpecification FirstSpec(QueryExpression q)
        {
            while (true)
            {
                switch (q)
                {
                    case QuerySpecification s: return s;
                    case BinaryQueryExpression b: q = b.FirstQueryExpression; break;
                    case QueryParenthesisExpression p: q = p.QueryExpression; break;
                    default: return null;
                }
            }
        }

        /// <summary>Types of the columns a query returns, worked out from its text (null where not known).</summary>
        public List<SqlType> ResultTypes(QueryExpression q)
        {
            var spec = FirstSpec(q);
            if (spec == null) return null;
            var types = new List<SqlType>();
            foreach (var e in spec.SelectElements)
            {
                if (e is SelectScalarExpression se) types.Add(Safe(() => TypeOf(se.Expression, spec, 0)));
                else if (e is SelectStarExpression star)
                {
                    // * and t.*: the columns of the tables in FROM, in order.
                    string qualifier = star.Qualifier?.Identifiers.Last().Value;
                    foreach (var tr in spec.FromClause?.TableReferences.SelectMany(Flatten) ?? Enumerable.Empty<TableReference>())
                    {
                        if (tr is NamedTableReference nt)
                        {
                            if (qualifier != null && !qualifier.Equals(nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase)) continue;
                            var cols = TableColumns(PlainTableName(nt.SchemaObject));
                            if (cols == null) return null;
                            types.AddRange(cols.Values.Select(SqlType.Parse));
                        }
                        else if (tr is QueryDerivedTable dt)
                        {
                            if (qualifier != null && !qualifier.Equals(dt.Alias?.Value, StringComparison.OrdinalIgnoreCase)) continue;
                            var inner = ResultTypes(dt.QueryExpression);
                            if (inner == null) return null;
                            types.AddRange(inner);
                        }
                        else return null;
                    }
                }
                else return null;
            }
            return types;
        }

        /// <summary>Column names as SQL Server gives them (empty for an unnamed expression).</summary>
        public static List<string> ResultNames(QueryExpression q)
        {
            var spec = FirstSpec(q);
            if (spec == null || spec.SelectElements.Any(e => !(e is SelectScalarExpression))) return null;
            return spec.SelectElements.Cast<SelectScalarExpression>().Select(OutputName).ToList();
        }

        public List<SqlType> OutputTypes(OutputClause o, SchemaObjectName target)
        {
            var cols = target == null ? null : TableColumns(PlainTableName(target));
            return o.SelectColumns.Select(e =>
            {
                if (e is SelectScalarExpression s && s.Expression is ColumnReferenceExpression c && cols != null &&
                    cols.TryGetValue(c.MultiPartIdentifier.Identifiers.Last().Value, out string decl)) return SqlType.Parse(decl);
                return e is SelectScalarExpression s2 ? Safe(() => TypeOf(s2.Expression, null, 0)) : null;
            }).ToList();
        }

        private static SqlType Safe(Func<SqlType> f) { try { return f(); } catch { return null; } }

        private static string OutputName(SelectScalarExpression s)
        {
            if (s.ColumnName != null) return s.ColumnName.Value;
            if (s.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null) return c.MultiPartIdentifier.Identifiers.Last().Value;
            return "";
        }

        private static IEnumerable<TableReference> Flatten(TableReference t)
        {
            switch (t)
            {
                case QualifiedJoin q: return Flatten(q.FirstTableReference).Concat(Flatten(q.SecondTableReference));
                case UnqualifiedJoin u: return Flatten(u.FirstTableReference).Concat(Flatten(u.SecondTableReference));
                case JoinParenthesisTableReference p: return Flatten(p.Join);
                default: return new[] { t };
            }
        }

        public SqlType TypeOf(ScalarExpression e, QuerySpecification scope, int depth)
        {
            if (depth > 30) return null;
            switch (e)
            {
                case ColumnReferenceExpression c:
                    return ColumnType(c, scope, depth);
                case CastCall cc: return FromDataType(cc.DataType);
                case ConvertCall cv: return FromDataType(cv.DataType);
                case TryCastCall tc: return FromDataType(tc.DataType);
                case TryConvertCall tv: return FromDataType(tv.DataType);
                case IntegerLiteral il:
                    // An integer literal outside the int range is typed bigint here. SQL Server
                    // types it numeric, so 3000000000 is numeric(10,0).
                    return long.TryParse(il.Value, out long lv) && (lv > int.MaxValue || lv < int.MinValue) ? SqlType.BigInt : SqlType.Int;
                case NumericLiteral nl:
                    {
                        int dot = nl.Value.IndexOf('.');
                        byte scale = (byte)(dot < 0 ? 0 : nl.Value.Length - dot - 1);
                        return new SqlType { Name = "numeric", Precision = (byte)Math.Max(scale + 1, Math.Min(38, nl.Value.Length - 1)), Scale = scale };
                    }
                case RealLiteral _: return new SqlType { Name = "float" };
                case MoneyLiteral _: return new SqlType { Name = "money" };
                case StringLiteral sl: return new SqlType { Name = sl.IsNational ? "nvarchar" : "varchar", Length = Math.Max(1, sl.Value.Length) };
                case BinaryLiteral _: return new SqlType { Name = "varbinary", Length = -1 };
                case NullLiteral _: return null;
                case VariableReference v: return VariableType(v.Name);
                case GlobalVariableExpression g:
                    switch (g.Name.ToUpperInvariant())
                    {
                        case "@@ROWCOUNT": case "@@TRANCOUNT": case "@@ERROR": case "@@MAX_PRECISION": return SqlType.Int;
                        case "@@SPID": return new SqlType { Name = "smallint" };
                        case "@@IDENTITY": return new SqlType { Name = "numeric", Precision = 38, Scale = 0 };
                        default: return new SqlType { Name = "nvarchar", Length = 4000 };
                    }
                case ParenthesisExpression p: return TypeOf(p.Expression, scope, depth + 1);
                case UnaryExpression u: return TypeOf(u.Expression, scope, depth + 1);
                case ScalarSubquery sq:
                    {
                        var inner = FirstSpec(sq.QueryExpression);
                        if (inner?.SelectElements.FirstOrDefault() is SelectScalarExpression se) return TypeOf(se.Expression, inner, depth + 1);
                        return null;
                    }
                case SearchedCaseExpression sc:
                    return CaseType(sc.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { sc.ElseExpression }), scope, depth);
                case SimpleCaseExpression sc2:
                    return CaseType(sc2.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { sc2.ElseExpression }), scope, depth);
                case IIfCall ii: return TypeOf(ii.ThenExpression, scope, depth + 1) ?? TypeOf(ii.ElseExpression, scope, depth + 1);
                case CoalesceExpression co: return co.Expressions.Select(x => TypeOf(x, scope, depth + 1)).FirstOrDefault(t => t != null);
                case NullIfExpression ni: return TypeOf(ni.FirstExpression, scope, depth + 1);
                case LeftFunctionCall _: case RightFunctionCall _: return SqlType.NVarChar;
                case ParameterlessCall pc:
                    return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? new SqlType { Name = "datetime" } : new SqlType { Name = "nvarchar", Length = 128 };
                case BinaryExpression b:
                    {
                        var l = TypeOf(b.FirstExpression, scope, depth + 1);
                        var r = TypeOf(b.SecondExpression, scope, depth + 1);
                        if (l == null) return r;
                        if (r == null) return l;
                        if (l.IsStringType) return l;
                        if (r.IsStringType) return r;
                        return Rank(l) >= Rank(r) ? l : r;
                    }
                case FunctionCall f:
                    {
                        string name = f.FunctionName.Value.ToUpperInvariant();
                        var first = f.Parameters.Count > 0 ? f.Parameters[0] : null;
                        switch (name)
                        {
                            case "COUNT": case "LEN": case "CHARINDEX": case "DATALENGTH": case "DATEDIFF": case "DATEPART":
                            case "YEAR": case "MONTH": case "DAY": case "DB_ID": case "OBJECT_ID": case "PATINDEX": case "ASCII":
                            case "UNICODE": case "SIGN": case "ISNUMERIC": case "@@ROWCOUNT": case "BINARY_CHECKSUM": case "CHECKSUM":
                                return SqlType.Int;
                            case "COUNT_BIG": case "DATEDIFF_BIG": return SqlType.BigInt;
                            case "GETDATE": case "GETUTCDATE": case "CURRENT_TIMESTAMP": return new SqlType { Name = "datetime" };
                            case "SYSDATETIME": case "SYSUTCDATETIME": return new SqlType { Name = "datetime2" };
                            case "SYSDATETIMEOFFSET": return new SqlType { Name = "datetimeoffset" };
                            case "DATEADD": return f.Parameters.Count > 2 ? TypeOf(f.Parameters[2], scope, depth + 1) ?? new SqlType { Name = "datetime" } : null;
                            case "EOMONTH": return new SqlType { Name = "date" };
                            case "NEWID": case "NEWSEQUENTIALID": return new SqlType { Name = "uniqueidentifier" };
                            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new SqlType { Name = "numeric", Precision = 38, Scale = 0 };
                            case "SUM":
                                {
                                    var t = first == null ? null : TypeOf(first, scope, depth + 1);
                                    if (t != null && (t.Name == "tinyint" || t.Name == "smallint" || t.Name == "bit")) return SqlType.Int;
                                    if (t != null && (t.Name == "decimal" || t.Name == "numeric")) return new SqlType { Name = "decimal", Precision = 38, Scale = t.Scale };
                                    if (t != null && t.Name == "real") return new SqlType { Name = "float" };
                                    return t;
                                }
                            case "AVG": case "MIN": case "MAX": case "ABS": case "ROUND": case "FLOOR": case "CEILING": case "ISNULL":
                                return first == null ? null : TypeOf(first, scope, depth + 1) ?? (f.Parameters.Count > 1 && name == "ISNULL" ? TypeOf(f.Parameters[1], scope, depth + 1) : null);
                            case "POWER": case "SQRT": case "EXP": case "LOG": case "LOG10": case "RAND": case "PI": case "SQUARE":
                                return new SqlType { Name = "float" };
                            case "SERVERPROPERTY": return new SqlType { Name = "nvarchar", Length = 128 };
                            default: return SqlType.NVarChar;
                        }
                    }
            }
            return null;
        }

        /// <summary>A CASE has the type of highest precedence among its results, as on SQL Server (e.g. 0 or a decimal
        /// column gives decimal).</summary>
        private SqlType CaseType(IEnumerable<ScalarExpression> results, QuerySpecification scope, int depth)
        {
            var types = results.Where(r => r != null).Select(r => TypeOf(r, scope, depth + 1)).Where(t => t != null).ToList();
            return types.Where(t => !t.IsStringType).OrderByDescending(Rank).FirstOrDefault() ?? types.FirstOrDefault();
        }

        private static int Rank(SqlType t)
        {
            switch (t.Name)
            {
                case "float": return 9; case "real": return 8; case "money": return 7;
                case "decimal": case "numeric": return 6;
                case "bigint": return 5; case "int": return 4; case "smallint": return 3; case "tinyint": return 2; case "bit": return 1;
                default: return 10;
            }
        }

        private SqlType ColumnType(ColumnReferenceExpression c, QuerySpecification scope, int depth)
        {
            if (c.MultiPartIdentifier == null || scope?.FromClause == null) return null;
            var ids = c.MultiPartIdentifier.Identifiers;
            string col = ids[ids.Count - 1].Value;
            string qualifier = ids.Count >= 2 ? ids[ids.Count - 2].Value : null;
            foreach (var tr in scope.FromClause.TableReferences.SelectMany(Flatten))
            {
                if (tr is NamedTableReference nt)
                {
                    string alias = nt.Alias?.Value ?? nt.SchemaObject.BaseIdentifier.Value;
                    if (qualifier != null && !qualifier.Equals(alias, StringComparison.OrdinalIgnoreCase)) continue;
                    var cols = TableColumns(PlainTableName(nt.SchemaObject));
                    if (cols != null && cols.TryGetValue(col, out string decl)) return SqlType.Parse(decl);
                }
                else if (tr is QueryDerivedTable dt)
                {
                    if (qualifier != null && !qualifier.Equals(dt.Alias?.Value, StringComparison.OrdinalIgnoreCase)) continue;
                    var inner = FirstSpec(dt.QueryExpression);
                    if (inner == null) continue;
                    int index = 0;
                    foreach (var se in inner.SelectElements)
                    {
                        if (se is SelectScalarExpression s)
                        {
                            string name = dt.Columns.Count > index ? dt.Columns[index].Value : OutputName(s);
                            if (name.Equals(col, StringComparison.OrdinalIgnoreCase)) return TypeOf(s.Expression, inner, depth + 1);
                        }
                        else if (se is SelectStarExpression)
                        {
                            var star = new ColumnReferenceExpression { MultiPartIdentifier = new MultiPartIdentifier() };
                            star.MultiPartIdentifier.Identifiers.Add(new Identifier { Value = col });
                            var t = ColumnType(star, inner, depth + 1);
                            if (t != null) return t;
                        }
                        index++;
                    }
                }
            }
            return null;
        }

        // ---------------------------------------------------------------- strings

        private bool IsStringy(ScalarExpression e)
        {
            switch (e)
            {
                case StringLiteral _: return true;
                case ParenthesisExpression p: return IsStringy(p.Expression);
                case BinaryExpression b: return b.BinaryExpressionType == BinaryExpressionType.Add && (IsStringy(b.FirstExpression) || IsStringy(b.SecondExpression));
                case CastCall c: return FromDataType(c.DataType)?.IsStringType == true;
                case ConvertCall c: return FromDataType(c.DataType)?.IsStringType == true;
                case LeftFunctionCall _: case RightFunctionCall _: return true;
                case VariableReference v: return VariableType(v.Name)?.IsStringType == true;
                case SearchedCaseExpression sc: return sc.WhenClauses.Any(w => IsStringy(w.ThenExpression)) || (sc.ElseExpression != null && IsStringy(sc.ElseExpression));
                case CoalesceExpression co: return co.Expressions.Any(IsStringy);
                case FunctionCall f:
                    switch (f.FunctionName.Value.ToUpperInvariant())
                    {
                        case "LTRIM": case "RTRIM": case "TRIM": case "UPPER": case "LOWER": case "SUBSTRING": case "REPLACE":
                        case "CONCAT": case "STR": case "CHAR": case "NCHAR": case "DB_NAME": case "REPLICATE": case "SPACE":
                        case "STUFF": case "REVERSE": case "QUOTENAME": case "FORMAT": case "USER_NAME": case "SUSER_SNAME": case "HOST_NAME":
                            return true;
                        case "ISNULL": case "COALESCE": return f.Parameters.Any(IsStringy);
                        default: return false;
                    }
                case ColumnReferenceExpression _:
                    return TypeOf(e, _currentSpec, 0)?.IsStringType == true;
                default: return false;
            }
        }

        private QuerySpecification _currentSpec;

        /// <summary>Renders an UPDATE or DELETE with the columns of its FROM tables known, as a SELECT's are.</summary>
        private string WithFrom(FromClause from, Func<string> render)
        {
            var saved = _currentSpec;
            if (from != null) _currentSpec = new QuerySpecification { FromClause = from };
            try { return render(); }
            finally { _currentSpec = saved; }
        }

        private bool IsDate(ScalarExpression e)
        {
            if (e is StringLiteral) return false;
            var t = Safe(() => TypeOf(e, _currentSpec, 0));
            return t != null && (t.Name == "datetime" || t.Name == "datetime2" || t.Name == "smalldatetime" || t.Name == "date");
        }

        private bool IsNumber(ScalarExpression e)
        {
            var t = Safe(() => TypeOf(e, _currentSpec, 0));
            return t != null && (t.IsIntegerType || t.Name == "decimal" || t.Name == "numeric" || t.Name == "float" || t.Name == "real" || t.Name == "money");
        }

        // ---------------------------------------------------------------- casts

        public string CastTo(DataTypeReference d, string x)
        {
            var t = FromDataType(d);
            if (t == null) return x;
            switch (t.Name)
            {
                // SQLite's CAST of text such as 'abc' to INTEGER gives 0, where SQL Server raises
                // a conversion error.
                case "int": case "bigint": case "smallint": case "tinyint": return "CAST(" + x + " AS INTEGER)";
                case "bit": return "(CAST(" + x + " AS INTEGER) <> 0)";
                case "float": case "real": case "decimal": case "numeric": case "money": case "smallmoney":
                    // decimal, numeric and money casts become REAL, so no rounding to the declared
                    // scale happens inside the query. CAST(1.235 AS decimal(5,2)) stays 1.235
                    // here, where SQL Server gives 1.24.
                    return "CAST(" + x + " AS REAL)";
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return "tsql_datetime(" + x + ")";
                case "date": return "tsql_date(" + x + ")";
                case "time": return "tsql_time(" + x + ")";
                case "uniqueidentifier": return "upper(CAST(" + x + " AS TEXT))";
            }
            if (SqlType.IsBinary(t.Name)) return "CAST(" + x + " AS BLOB)";
            if (t.Length > 0 && !t.Name.Contains("text")) return "substr(tsql_text(" + x + "), 1, " + t.Length + ")";
            return "tsql_text(" + x + ")";
        }

        /// <summary>CONVERT(string type, date, style): the date written in the style's format.</summary>
        private string Styled(DataTypeReference d, ScalarExpression value, ScalarExpression style)
        {
            if (style == null || FromDataType(d)?.IsStringType != true) return Render(value);
            return "tsql_datestyle(" + Render(value) + ", " + Render(style) + ")";
        }

        // ---------------------------------------------------------------- APPLY

        /// <summary>OUTER/CROSS APPLY of a one-row subquery (TOP (1)), keyed by alias. SQLite has no
        /// APPLY; each column taken from it becomes a correlated scalar subquery.</summary>
        private readonly Dictionary<string, QueryDerivedTable> _applies = new Dictionary<string, QueryDerivedTable>(StringComparer.OrdinalIgnoreCase);

        private static bool IsTopOne(QueryExpression q)
        {
            var e = FirstSpec(q)?.TopRowFilter?.Expression;
            while (e is ParenthesisExpression p) e = p.Expression;
            return e is IntegerLiteral i && i.Value == "1";
        }

        private sealed class ApplyFinder : TSqlFragmentVisitor
        {
            private readonly Translator _t;
            public ApplyFinder(Translator t) { _t = t; }

            public override void Visit(UnqualifiedJoin node)
            {
                if ((node.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply || node.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply) &&
                    node.SecondTableReference is QueryDerivedTable d && d.Alias != null && d.Columns.Count == 0 && IsTopOne(d.QueryExpression))
                {
                    _t._applies[d.Alias.Value] = d;
                    // Only an APPLY of an aliased TOP (1) subquery without a column list is
                    // rewritten; any other APPLY, which SQL Server accepts, is left as written.
                    _t.Add(node, () => node.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply
                        ? _t.Render(node.FirstTableReference)
                        : _t.Render(node.FirstTableReference) + " JOIN (SELECT 1) ON EXISTS (" + _t.Render(d.QueryExpression) + ")");
                }
            }
        }

        // ---------------------------------------------------------------- edits

        private sealed class EditCollector : TSqlFragmentVisitor
        {
            private readonly Translator _t;
            public EditCollector(Translator t) { _t = t; }

            public override void Visit(SchemaObjectName node)
            {
                _t.Add(node, () => _t.TableName(node));
            }

            /// <summary>Text compared where no column gives its collation, e.g. 'AB' = 'AB' + SPACE(2): as SQL Server
            /// compares it, trailing spaces ignored and case as the database has it.</summary>
            public override void Visit(BooleanComparisonExpression node)
            {
                if (node.FirstExpression is ColumnReferenceExpression || node.SecondExpression is ColumnReferenceExpression) return;
                _t.Add(node, () => "(" + _t.Render(node.FirstExpression) + ")"
                    + (_t.IsStringy(node.FirstExpression) || _t.IsStringy(node.SecondExpression) ? (_t.CaseSensitive() ? " COLLATE tsql_cs " : " COLLATE tsql_ci ") : " ")
                    + _t.Render(node.FirstExpression.LastTokenIndex + 1, node.SecondExpression.FirstTokenIndex - 1) + " (" + _t.Render(node.SecondExpression) + ")");
            }

            public override void Visit(ColumnReferenceExpression node)
            {
                if (node.MultiPartIdentifier == null || node.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard && node.MultiPartIdentifier.Count == 0) return;
                var ids = node.MultiPartIdentifier.Identifiers;
                if (ids.Count == 2 && _t._applies.TryGetValue(ids[0].Value, out var apply))
                {
                    _t.Add(node, () => "(SELECT " + Quote(ids[1].Value) + " FROM (" + _t.Render(apply.QueryExpression) + ") AS " + Quote(ids[0].Value) + ")");
                    return;
                }
                _t.Add(node, () =>
                {
                    var parts = ids.Skip(Math.Max(0, ids.Count - 2)).Select(i => Quote(i.Value)).ToList();
                    if (node.ColumnType == Microsoft.SqlServer.TransactSql.ScriptDom.ColumnType.Wildcard) parts = ids.Skip(Math.Max(0, ids.Count - 1)).Select(i => Quote(i.Value)).Concat(new[] { "*" }).ToList();
                    return string.Join(".", parts) + (node.Collation == null ? "" :
                        node.Collation.Value.IndexOf("_CI", StringComparison.OrdinalIgnoreCase) >= 0 ? " COLLATE tsql_ci" : " COLLATE tsql_cs");
                });
            }

            public override void Visit(NamedTableReference node)
            {
                _t.Add(node, () => _t.TableName(node.SchemaObject) + (node.Alias != null ? " AS " + Quote(node.Alias.Value) : ""));
            }

            public override void Visit(QueryDerivedTable node)
            {
                if (node.Columns.Count > 0) return;
                _t.Add(node, () => "(" + _t.Render(node.QueryExpression) + ") AS " + Quote(node.Alias?.Value ?? "t"));
            }

            public override void Visit(SelectScalarExpression node)
            {
                if (node.ColumnName == null) return;
                _t.Add(node, () => _t.Render(node.Expression) + " AS " + Quote(node.ColumnName.Value));
            }

            public override void Visit(SelectStatement node)
            {
                if (node.Into == null) return;
                // SELECT ... INTO t: the statement makes the table; the query is rendered without INTO.
                int k = node.Into.FirstTokenIndex - 1;
                while (k > 0 && _t._tokens[k].TokenType != TSqlTokenType.Into) k--;
                _t.AddRange(k, node.Into.LastTokenIndex, () => "");
            }

            public override void Visit(SelectSetVariable node)
            {
                _t.Add(node, () => _t.Render(node.Expression));
            }

            public override void Visit(VariableTableReference node)
            {
                _t.Add(node, () => Quote(node.Variable.Name) + (node.Alias != null ? " AS " + Quote(node.Alias.Value) : ""));
            }

            public override void Visit(QuerySpecification node)
            {
                var spec = node;
                _t.Add(node, () =>
                {
                    var saved = _t._currentSpec;
                    _t._currentSpec = spec;
                    try
                    {
                        var top = spec.TopRowFilter;
                        if (top == null) return _t.Render(spec.FirstTokenIndex, spec.LastTokenIndex);
                        // TOP becomes a LIMIT on its expression alone, so TOP (10) PERCENT gives
                        // 10 rows and WITH TIES adds no tied rows, unlike on SQL Server.
                        return _t.Render(spec.FirstTokenIndex, top.FirstTokenIndex - 1) + " " +
                               _t.Render(top.LastTokenIndex + 1, spec.LastTokenIndex) +
                               (spec.OffsetClause == null ? " LIMIT " + _t.Render(top.Expression) : "");
                    }
                    finally { _t._currentSpec = saved; }
                });
            }

            public override void Visit(BinaryQueryExpression node)
            {
                foreach (var side in new[] { node.FirstQueryExpression, node.SecondQueryExpression })
                {
                    if (side is QueryParenthesisExpression p)
                    {
                        _t.Add(p, () => "SELECT * FROM (" + _t.Render(p.QueryExpression) + ")");
                    }
                }
            }

            public override void Visit(OffsetClause node)
            {
                _t.Add(node, () => " LIMIT " + (node.FetchExpression != null ? _t.Render(node.FetchExpression) : "-1") +
                                   " OFFSET " + _t.Render(node.OffsetExpression));
            }

            public override void Visit(GlobalVariableExpression node)
            {
                // @@IDENTITY here, and SCOPE_IDENTITY() below, both become SQLite's
                // last_insert_rowid(). That counts inserts into any rowid table in any scope and
                // gives 0 before the first insert. On SQL Server, SCOPE_IDENTITY is limited to the
                // current scope, and both give NULL when there has been no identity insert.
                _t.Add(node, () => node.Name.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase)
                    ? "last_insert_rowid()"
                    : "@__" + node.Name.Substring(2).ToLowerInvariant());
            }

            public override void Visit(ParameterlessCall node)
            {
                // CURRENT_USER, SESSION_USER, SYSTEM_USER and USER all become 'dbo' here; SQL
                // Server returns the actual user name, or the login name for SYSTEM_USER.
                _t.Add(node, () => node.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? "getdate()" : "'dbo'");
            }

            public override void Visit(CastCall node) => _t.Add(node, () => _t.CastTo(node.DataType, _t.Render(node.Parameter)));
            public override void Visit(TryCastCall node) => _t.Add(node, () => _t.CastTo(node.DataType, _t.Render(node.Parameter)));
            public override void Visit(ConvertCall node) => _t.Add(node, () => _t.CastTo(node.DataType, _t.Styled(node.DataType, node.Parameter, node.Style)));
            public override void Visit(TryConvertCall node) => _t.Add(node, () => _t.CastTo(node.DataType, _t.Styled(node.DataType, node.Parameter, node.Style)));

            public override void Visit(LeftFunctionCall node)
                => _t.Add(node, () => "tsql_left(" + string.Join(", ", node.Parameters.Select(_t.Render)) + ")");

            public override void Visit(RightFunctionCall node)
                => _t.Add(node, () => "tsql_right(" + string.Join(", ", node.Parameters.Select(_t.Render)) + ")");

            public override void Visit(BinaryExpression node)
            {
                bool add = node.BinaryExpressionType == BinaryExpressionType.Add;
                if (!add && node.BinaryExpressionType != BinaryExpressionType.Subtract) return;
                _t.Add(node, () =>
                {
                    // datetime +/- number: days, as SQL Server counts them.
                    if (_t.IsDate(node.FirstExpression) && _t.IsNumber(node.SecondExpression))
                        return "dateadd('day', " + (add ? "" : "-") + "(" + _t.Render(node.SecondExpression) + "), " + _t.Render(node.FirstExpression) + ")";
                    if (add && _t.IsNumber(node.FirstExpression) && _t.IsDate(node.SecondExpression))
                        return "dateadd('day', " + _t.Render(node.FirstExpression) + ", " + _t.Render(node.SecondExpression) + ")";
                    string op = add ? " + " : " - ";
                    // If either side is known to be text, + becomes concatenation, so 1 + '2'
                    // gives '12' here, while SQL Server converts the text to int and gives 3. If
                    // neither side is known to be text, + stays numeric even when both sides are
                    // strings.
                    if (add && (_t.IsStringy(node.FirstExpression) || _t.IsStringy(node.SecondExpression)))
                        return "(" + _t.Render(node.FirstExpression) + " || " + _t.Render(node.SecondExpression) + ")";
                    return _t.Render(node.FirstExpression) + op + _t.Render(node.SecondExpression);
                });
            }

            public override void Visit(FunctionCall node)
            {
                string name = node.FunctionName.Value.ToUpperInvariant();
                string Args(int skip) => string.Join(", ", node.Parameters.Skip(skip).Select(_t.Render));
                string Rest() => _t.Render(node.FunctionName.LastTokenIndex + 1, node.LastTokenIndex);
                if (node.CallTarget != null)
                {
                    // dbo.fn(...): SQLite functions have no schema.
                    _t.Add(node, () => Quote(node.FunctionName.Value) + Rest());
                    return;
                }
                switch (name)
                {
                    // ifnull keeps the replacement as it is. SQL Server's ISNULL converts the
                    // replacement to the first argument's type, so a null varchar(2) with 'abcd'
                    // as replacement gives 'ab' there.
                    case "ISNULL": _t.Add(node, () => "ifnull" + Rest()); break;
                    case "COUNT_BIG": _t.Add(node, () => "count" + Rest()); break;
                    case "SCOPE_IDENTITY": _t.Add(node, () => "last_insert_rowid()"); break;
                    // unicode() gives the code point, so ASCII('€') is 8364 here. SQL Server gives
                    // the character's code in the code page, 128 under code page 1252.
                    case "ASCII": case "UNICODE": _t.Add(node, () => "unicode" + Rest()); break;
                    case "NCHAR": _t.Add(node, () => "char" + Rest()); break;
                    case "DATEADD": case "DATEDIFF": case "DATEDIFF_BIG": case "DATEPART": case "DATENAME":
                        _t.Add(node, () =>
                        {
                            string part = node.Parameters[0] is ColumnReferenceExpression c
                                ? c.MultiPartIdentifier.Identifiers.Last().Value
                                : _t.Render(node.Parameters[0]).Trim().Trim('\'', '"');
                            return name.ToLowerInvariant().Replace("_big", "") + "('" + part.ToLowerInvariant() + "'" +
                                   (node.Parameters.Count > 1 ? ", " + Args(1) : "") + ")";
                        });
                        break;
                    case "OBJECT_ID":
                        // The ids are SQLite rowids, negated for procedures and raised by
                        // 1000000000 for temp tables, so they are not the numbers SQL Server gives
                        // the same objects.
                        _t.Add(node, () => "(SELECT rowid FROM main.sqlite_master WHERE type IN ('table','view') AND name = tsql_objname(" +
                                           _t.Render(node.Parameters[0]) + ") COLLATE NOCASE UNION ALL SELECT -rowid FROM main.__standin_procedures WHERE name = tsql_objname(" +
                                           _t.Render(node.Parameters[0]) + ") UNION ALL SELECT 1000000000 + rowid FROM temp.sqlite_master WHERE type = 'table' AND name = tsql_objname(" +
                                           _t.Render(node.Parameters[0]) + ") COLLATE NOCASE LIMIT 1)");
                        break;
                }
            }

            public override void Visit(InsertSpecification node)
            {
                _t.Add(node, () =>
                {
                    var sb = new StringBuilder("INSERT INTO ");
                    sb.Append(_t.Render(node.Target));
                    if (node.Columns.Count > 0)
                        sb.Append(" (").Append(string.Join(", ", node.Columns.Select(c => Quote(c.MultiPartIdentifier.Identifiers.Last().Value)))).Append(")");
                    sb.Append(' ');
                    if (node.InsertSource == null) sb.Append("DEFAULT VALUES");
                    else sb.Append(_t.Render(node.InsertSource));
                    if (node.OutputClause != null) sb.Append(_t.Returning(node.OutputClause));
                    return sb.ToString();
                });
            }

            public override void Visit(UpdateSpecification node)
            {
                _t.Add(node, () => _t.WithFrom(node.FromClause, () =>
                {
                    var sb = new StringBuilder("UPDATE ");
                    string from = null;
                    var conditions = new List<string>();
                    NamedTableReference inFrom = null;
                    if (node.FromClause != null && node.Target is NamedTableReference target)
                    {
                        // UPDATE t SET ... FROM t AS a JOIN b ...: SQLite names the target once, with its
                        // alias, and takes the other tables in FROM; join conditions go to WHERE.
                        string targetName = target.SchemaObject.BaseIdentifier.Value;
                        var refs = new List<string>();
                        foreach (var tr in node.FromClause.TableReferences)
                        {
                            string text = _t.StripTarget(tr, targetName, conditions, ref inFrom);
                            if (text != null) refs.Add(text);
                        }
                        if (inFrom != null) from = refs.Count > 0 ? " FROM " + string.Join(", ", refs) : "";
                    }
                    if (inFrom != null)
                        sb.Append(_t.TableName(inFrom.SchemaObject)).Append(inFrom.Alias != null ? " AS " + Quote(inFrom.Alias.Value) : "").Append(" SET ");
                    else
                        sb.Append(_t.Render(node.Target)).Append(" SET ");
                    sb.Append(string.Join(", ", node.SetClauses.Select(s =>
                    {
                        if (s is AssignmentSetClause a && a.Column != null)
                        {
                            string col = Quote(a.Column.MultiPartIdentifier.Identifiers.Last().Value);
                            string value = _t.Render(a.NewValue);
                            switch (a.AssignmentKind)
                            {
                                case AssignmentKind.AddEquals: value = col + " + " + value; break;
                                case AssignmentKind.SubtractEquals: value = col + " - " + value; break;
                                case AssignmentKind.MultiplyEquals: value = col + " * " + value; break;
                                case AssignmentKind.DivideEquals: value = col + " / " + value; break;
                            }
                            return col + " = " + value;
                        }
                        return _t.Render(s);
                    })));
                    if (from != null)
                    {
                        sb.Append(from);
                        if (node.WhereClause != null) conditions.Add("(" + _t.Render(node.WhereClause.SearchCondition) + ")");
                        if (conditions.Count > 0) sb.Append(" WHERE ").Append(string.Join(" AND ", conditions));
                    }
                    else
                    {
                        if (node.FromClause != null) sb.Append(' ').Append(_t.Render(node.FromClause));
                        if (node.WhereClause != null) sb.Append(' ').Append(_t.Render(node.WhereClause));
                    }
                    if (node.OutputClause != null) sb.Append(_t.Returning(node.OutputClause));
                    return sb.ToString();
                }));
            }

            public override void Visit(DeleteSpecification node)
            {
                _t.Add(node, () => _t.WithFrom(node.FromClause, () =>
                {
                    var sb = new StringBuilder("DELETE FROM ");
                    if (node.FromClause != null && node.Target is NamedTableReference target)
                    {
                        // DELETE t FROM t AS a JOIN ...: delete the rows of t that the join selects.
                        string targetName = target.SchemaObject.BaseIdentifier.Value;
                        string alias = null;
                        foreach (var tr in node.FromClause.TableReferences.SelectMany(Flatten).OfType<NamedTableReference>())
                        {
                            if (tr.Alias != null && tr.Alias.Value.Equals(targetName, StringComparison.OrdinalIgnoreCase)) { alias = tr.Alias.Value; sb.Append(_t.TableName(tr.SchemaObject)); break; }
                            if (tr.SchemaObject.BaseIdentifier.Value.Equals(targetName, StringComparison.OrdinalIgnoreCase)) { alias = tr.Alias?.Value ?? targetName; sb.Append(_t.Render(node.Target)); break; }
                        }
                        if (alias == null) sb.Append(_t.Render(node.Target));
                        sb.Append(" WHERE rowid IN (SELECT ").Append(Quote(alias ?? targetName)).Append(".rowid ").Append(_t.Render(node.FromClause));
                        if (node.WhereClause != null) sb.Append(' ').Append(_t.Render(node.WhereClause));
                        sb.Append(')');
                    }
                    else
                    {
                        sb.Append(_t.Render(node.Target));
                        if (node.WhereClause != null) sb.Append(' ').Append(_t.Render(node.WhereClause));
                    }
                    if (node.OutputClause != null) sb.Append(_t.Returning(node.OutputClause));
                    return sb.ToString();
                }));
            }
        }

        /// <summary>Renders a FROM item without the UPDATE's target table (found by alias or name); the
        /// conditions of inner joins the target took part in are handed back for WHERE.</summary>
        private string StripTarget(TableReference tr, string targetName, List<string> conditions, ref NamedTableReference found)
        {
            switch (tr)
            {
                case NamedTableReference nt when found == null &&
                    ((nt.Alias != null && nt.Alias.Value.Equals(targetName, StringComparison.OrdinalIgnoreCase)) ||
                     nt.SchemaObject.BaseIdentifier.Value.Equals(targetName, StringComparison.OrdinalIgnoreCase)):
                    found = nt;
                    return null;
                case QualifiedJoin qj when found == null:
                    {
                        string first = StripTarget(qj.FirstTableReference, targetName, conditions, ref found);
                        if (found == null) return Render(tr);
                        if (qj.QualifiedJoinType != QualifiedJoinType.Inner)
                            throw new SqlError(40000, "The SQL Server stand-in updates through inner joins only.");
                        if (first == null)
                        {
                            conditions.Add("(" + Render(qj.SearchCondition) + ")");
                            return Render(qj.SecondTableReference);
                        }
                        return first + " INNER JOIN " + Render(qj.SecondTableReference) + " ON " + Render(qj.SearchCondition);
                    }
                default:
                    return Render(tr);
            }
        }

        private string Returning(OutputClause o)
        {
            return " RETURNING " + string.Join(", ", o.SelectColumns.Select(e =>
            {
                if (e is SelectScalarExpression s)
                {
                    // The inserted. or deleted. prefix is dropped, and RETURNING gives the row as
                    // it is after the change. So in an UPDATE, OUTPUT deleted.col returns the new
                    // value here, while SQL Server returns the old one.
                    string expr = s.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null
                        ? Quote(c.MultiPartIdentifier.Identifiers.Last().Value)
                        : Render(s.Expression);
                    return s.ColumnName != null ? expr + " AS " + Quote(s.ColumnName.Value) : expr;
                }
                if (e is SelectStarExpression) return "*";
                return Render(e);
            }));
        }
    }
}
