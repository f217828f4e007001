// Stand-in for SQL Server (not the product's code): runs T-SQL statements. Queries and DML go to
// SQLite through the Translator; DDL, variables, control flow, transactions and database
// switching are carried out here, with SQLite doing the storage work.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServerStandIn
{
    internal sealed partial class Session
    {
        private sealed class ReturnSignal : Exception { public object Result; }

        private sealed class ProcArg
        {
            public string Name;      // parameter name when passed by name
            public object Value;     // as kept in SQLite
            public bool Output;
            public string BoundTo;   // the procedure parameter it was bound to
        }

        private const string ProcedureTable = "main.__standin_procedures";
        private sealed class BreakSignal : Exception { }
        private sealed class ContinueSignal : Exception { }

        private static readonly Regex VariablePattern = new Regex(@"@[A-Za-z0-9_][A-Za-z0-9_$#@]*", RegexOptions.Compiled);
        private Dictionary<string, IDictionary<string, string>> _schemaCache = new Dictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
        private int _nesting;
        private bool _fmtOnly;
        private BulkTarget _bulk;

        private sealed class BulkTarget
        {
            public string Table;
            public bool KeepIdentity;
        }
        private string _errorMessage;

        // ---------------------------------------------------------------- batches

        private Translator Parse(string sql, out List<TSqlStatement> statements)
        {
            var parser = new TSql160Parser(true);
            var script = parser.Parse(new StringReader(sql), out IList<ParseError> errors);
            if (errors.Count > 0)
            {
                var e = errors[0];
                throw new SqlError(102, "Incorrect syntax near line " + e.Line + ", column " + e.Column + ": " + e.Message);
            }
            // Batches split by GO run here as one list of statements. SQL Server itself does not
            // accept GO; only client tools treat it as a separator, and the server reports a
            // syntax error for it.
            statements = ((TSqlScript)script).Batches.SelectMany(b => b.Statements).ToList();
            var t = new Translator(script)
            {
                CurrentDatabase = Database,
                CaseSensitive = CaseSensitive,
                TableColumns = TableColumns,
                VariableType = n => _variables.TryGetValue(n, out var v) ? v.Type : null
            };
            return t;
        }

        /// <summary>Runs a batch; an error ends it and goes to the client as an ERROR token.</summary>
        private void ExecuteBatch(string sql, TdsWriter w, bool inProc)
        {
            _schemaCache = new Dictionary<string, IDictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            try
            {
                ExecuteNested(sql, w, inProc);
            }
            catch (ReturnSignal) { }
            catch (Exception ex)
            {
                // Any error here ends the whole batch. In SQL Server most statement-level errors,
                // such as a constraint violation, end only that statement, and the batch goes on
                // with the next one.
                WriteError(w, ex);
                Done(w, inProc, TdsWriter.DoneError, 0, false);
            }
        }

        private void ExecuteNested(string sql, TdsWriter w, bool inProc)
        {
            var t = Parse(sql, out var statements);
            try
            {
                foreach (var s in statements) Exec(s, t, w, inProc);
            }
            catch (ReturnSignal) { }
        }

        private void Done(TdsWriter w, bool inProc, ushort status, long count, bool counted)
        {
            if (counted && !_noCount) status |= TdsWriter.DoneCount;
            if (_transaction != 0) status |= TdsWriter.DoneInXact;
            w.Done(inProc ? (byte)0xFF : (byte)0xFD, (ushort)(status | TdsWriter.DoneMore), 0, counted ? count : 0);
        }

        private IDictionary<string, string> TableColumns(string table)
        {
            if (_schemaCache.TryGetValue(table, out var cols)) return cols;
            cols = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            using (var cmd = Connection.CreateCommand())
            {
                // The rowid column made from an IDENTITY column reads as "int identity".
                cmd.CommandText = "SELECT name, CASE WHEN upper(type) = 'INTEGER' AND pk = 1 AND (SELECT count(*) FROM pragma_table_info($t) WHERE pk > 0) = 1 " +
                                  "THEN 'int identity' ELSE type END FROM pragma_table_info($t)";
                cmd.Parameters.AddWithValue("$t", table);
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read()) cols[r.GetString(0)] = r.GetString(1);
                }
            }
            if (cols.Count == 0) cols = null;
            _schemaCache[table] = cols;
            return cols;
        }

        private void SchemaChanged() => _schemaCache.Clear();

        // ---------------------------------------------------------------- SQLite commands

        private SqliteCommand Command(string sql, Translator t = null)
        {
            if (t != null)
            {
                foreach (var db in t.OtherDatabases) _databases.Attach(Connection, db);
            }
            if (sql.IndexOf("sys.databases", StringComparison.OrdinalIgnoreCase) >= 0 || sql.IndexOf("sys.master_files", StringComparison.OrdinalIgnoreCase) >= 0)
                _databases.RefreshDatabaseList(Connection);
            var cmd = Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.CommandTimeout = 600;
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in VariablePattern.Matches(sql))
            {
                if (!seen.Add(m.Value)) continue;
                object value;
                if (m.Value.StartsWith("@__"))
                {
                    value = Global(m.Value.Substring(3));
                }
                else if (_variables.TryGetValue(m.Value, out var v))
                {
                    value = v.Value;
                }
                else continue;
                cmd.Parameters.AddWithValue(m.Value, value ?? DBNull.Value);
            }
            return cmd;
        }

        private object Global(string name)
        {
            switch (name)
            {
                case "rowcount": return _rowCount;
                case "trancount": return _transaction != 0 ? Math.Max(1, _nesting) : 0;
                case "version": return "Microsoft SQL Server 2022 (RTM) - " + ProductVersion + " (X64) (SQL Server stand-in on SQLite " + SqliteVersion() + ")";
                case "spid": return Spid;
                case "error": return _lastError;
                // @@SERVERNAME is always localhost here, unlike SQL Server, which gives the
                // instance's own name.
                case "servername": return "localhost";
                case "servicename": return "MSSQLSERVER";
                case "language": return "us_english";
                case "max_precision": return 38;
                // @@DATEFIRST, @@OPTIONS and @@LOCK_TIMEOUT are fixed values, so SET DATEFIRST,
                // SET LOCK_TIMEOUT and other SET options never show in them. SQL Server reports
                // the session's current settings.
                case "datefirst": return 7;
                case "langid": return 0;
                case "options": return 0;
                case "lock_timeout": return -1;
                default: return null;
            }
        }

        private string SqliteVersion()
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT sqlite_version()";
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        private object Scalar(string sql, Translator t)
        {
            using (var cmd = Command(sql, t))
            {
                var v = cmd.ExecuteScalar();
                return v is DBNull ? null : v;
            }
        }

        private void Run(string sql, Translator t = null)
        {
            Trace("sqlite", sql);
            using (var cmd = Command(sql, t)) cmd.ExecuteNonQuery();
        }

        private object Eval(ScalarExpression e, Translator t) => Scalar("SELECT " + t.Render(e), t);

        private bool EvalBool(BooleanExpression e, Translator t)
            => Convert.ToInt64(Scalar("SELECT CASE WHEN " + t.Render(e) + " THEN 1 ELSE 0 END", t)) == 1;

        /// <summary>Runs one translated query or DML statement; sends its rows, if any, as a result set.</summary>
        private long RunQuery(string sql, Translator t, List<SqlType> hints, List<string> names, TdsWriter w, bool dml)
        {
            // Under SET FMTONLY ON only queries are cut to zero rows; data changes still run here.
            // SQL Server runs no statement and returns metadata only.
            if (_fmtOnly && !dml) sql = "SELECT * FROM (" + sql + ") LIMIT 0";
            Trace("sqlite", sql);
            using (var cmd = Command(sql, t))
            using (var reader = cmd.ExecuteReader())
            {
                long count = 0;
                if (reader.FieldCount > 0)
                {
                    int n = reader.FieldCount;
                    var declared = new string[n];
                    var columnNames = new string[n];
                    for (int i = 0; i < n; i++)
                    {
                        columnNames[i] = names != null && names.Count == n ? names[i] : reader.GetName(i);
                        try { declared[i] = reader.GetDataTypeName(i); } catch { declared[i] = null; }
                    }
                    var rows = new List<object[]>();
                    while (reader.Read())
                    {
                        var values = new object[n];
                        reader.GetValues(values);
                        rows.Add(values);
                    }
                    WriteResultSet(w, columnNames, declared, hints != null && hints.Count == n ? hints : null, rows);
                    count = rows.Count;
                }
                if (dml) count = Math.Max(0, reader.RecordsAffected);
                _rowCount = count;
                return count;
            }
        }

        private static SqlType FromDeclared(string d)
        {
            if (d == null || d == "INTEGER" || d == "REAL" || d == "TEXT" || d == "BLOB") return null; // no declared type: a storage class
            return SqlType.Parse(d);
        }

        private static SqlType Infer(List<object[]> rows, int i)
        {
            bool anyText = false, anyBlob = false, anyReal = false, anyInt = false, big = false;
            foreach (var r in rows)
            {
                switch (r[i])
                {
                    case string _: anyText = true; break;
                    case byte[] _: anyBlob = true; break;
                    case double _: anyReal = true; break;
                    case long l: anyInt = true; if (l > int.MaxValue || l < int.MinValue) big = true; break;
                }
            }
            if (anyText) return new SqlType { Name = "nvarchar" };
            if (anyBlob) return new SqlType { Name = "varbinary" };
            if (anyReal) return new SqlType { Name = "float" };
            if (anyInt) return big ? SqlType.BigInt : SqlType.Int;
            return SqlType.Int;
        }

        private void WriteResultSet(TdsWriter w, string[] names, string[] declared, List<SqlType> hints, List<object[]> rows)
        {
            int n = names.Length;
            var types = new SqlType[n];
            var converted = rows.Select(r => new object[n]).ToList();
            for (int i = 0; i < n; i++)
            {
                var t = hints?[i] ?? FromDeclared(declared[i]) ?? Infer(rows, i);
                t = new SqlType { Name = t.Name, Length = t.Length, Precision = t.Precision, Scale = t.Scale };
                if ((t.Name == "decimal" || t.Name == "numeric") && hints?[i] == null)
                {
                    int scale = 0;
                    foreach (var r in rows)
                        if (r[i] is double d) scale = Math.Max(scale, Math.Min(10, FractionDigits(d)));
                    t.Precision = 38; t.Scale = (byte)scale;
                }
                if (t.Name == "int" && rows.Any(r => r[i] is long l && (l > int.MaxValue || l < int.MinValue))) t = SqlType.BigInt;
                bool ok = true;
                for (int k = 0; k < rows.Count && ok; k++)
                {
                    try { converted[k][i] = t.Convert(rows[k][i]); }
                    catch { ok = false; }
                }
                if (!ok)
                {
                    t = new SqlType { Name = "nvarchar", Length = -1 };
                    for (int k = 0; k < rows.Count; k++) converted[k][i] = Values.ToText(rows[k][i]);
                }
                if (t.IsStringType || SqlType.IsBinary(t.Name))
                {
                    int max = 0;
                    foreach (var r in converted)
                        max = Math.Max(max, r[i] is string s ? s.Length : r[i] is byte[] b ? b.Length : 0);
                    int limit = t.IsStringType ? 4000 : 8000;
                    if (t.Length >= 0 && (t.Length < max || t.Length == 0)) t.Length = max <= limit ? limit : -1;
                    if (t.Length > limit) t.Length = -1;
                }
                types[i] = t;
            }
            w.Byte(0x81);
            w.UShort(n);
            for (int i = 0; i < n; i++)
            {
                w.Int(0);
                // Nullable, updatability unknown.
                w.UShort(0x0009);
                types[i].WriteTypeInfo(w);
                w.BVarchar(names[i]);
            }
            foreach (var r in converted)
            {
                w.Byte(0xD1);
                for (int i = 0; i < n; i++) types[i].WriteValue(w, r[i]);
            }
        }

        private static int FractionDigits(double d)
        {
            string s = d.ToString("R", CultureInfo.InvariantCulture);
            int dot = s.IndexOf('.');
            return dot < 0 || s.Contains("E") ? 0 : s.Length - dot - 1;
        }

        // ---------------------------------------------------------------- statements

        private void Exec(TSqlStatement s, Translator t, TdsWriter w, bool inProc)
        {
            // SET IMPLICIT_TRANSACTIONS ON: a data change outside a transaction begins one, kept until COMMIT or ROLLBACK.
            if (_implicitTransactions && _transaction == 0 && (s is InsertStatement || s is UpdateStatement || s is DeleteStatement || s is MergeStatement))
            {
                BeginTransaction(w);
                _nesting = 1;
            }
            switch (s)
            {
                case SelectStatement sel: ExecSelect(sel, t, w, inProc); break;
                case InsertStatement ins:
                    ExecDml(ins, ins.InsertSpecification.OutputClause, ins.InsertSpecification.OutputIntoClause, ins.InsertSpecification.Target, t, w, inProc);
                    break;
                case UpdateStatement upd:
                    ExecDml(upd, upd.UpdateSpecification.OutputClause, upd.UpdateSpecification.OutputIntoClause, upd.UpdateSpecification.Target, t, w, inProc);
                    break;
                case DeleteStatement del:
                    ExecDml(del, del.DeleteSpecification.OutputClause, del.DeleteSpecification.OutputIntoClause, del.DeleteSpecification.Target, t, w, inProc);
                    break;
                case CreateTableStatement ct:
                    {
                        string table = Translator.PlainTableName(ct.SchemaObjectName);
                        CreateTable(table, ct.Definition, table.StartsWith("#"), t);
                        Done(w, inProc, 0, 0, false);
                        break;
                    }
                case DeclareTableVariableStatement tv:
                    // A table variable is a SQLite temp table here, so a ROLLBACK undoes changes
                    // made to it. In SQL Server a rollback does not undo changes to a table
                    // variable.
                    Run("DROP TABLE IF EXISTS temp." + Translator.Quote(tv.Body.VariableName.Value));
                    CreateTable(tv.Body.VariableName.Value, tv.Body.Definition, true, t);
                    break;
                case AlterTableAddTableElementStatement at: AlterTableAdd(at, t); Done(w, inProc, 0, 0, false); break;
                case AlterTableDropTableElementStatement ad: AlterTableDrop(ad, t); Done(w, inProc, 0, 0, false); break;
                // ALTER COLUMN leaves the column's declared type as it was, unlike SQL Server,
                // which changes the type and converts the stored data.
                case AlterTableStatement _: Done(w, inProc, 0, 0, false); break; // ALTER COLUMN, CHECK/NOCHECK: nothing to do in SQLite
                case CreateIndexStatement ci: CreateIndex(ci, t); Done(w, inProc, 0, 0, false); break;
                case DropIndexStatement di: DropIndex(di); Done(w, inProc, 0, 0, false); break;
                case DropTableStatement dt:
                    foreach (var o in dt.Objects) Run("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + t.TableName(o), t);
                    SchemaChanged();
                    Done(w, inProc, 0, 0, false);
                    break;
                case CreateViewStatement cv:
                    Run("CREATE VIEW " + Translator.Quote(Translator.PlainTableName(cv.SchemaObjectName)) +
                        (cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(c => Translator.Quote(c.Value))) + ")" : "") +
                        " AS " + t.Render(cv.SelectStatement), t);
                    SchemaChanged();
                    Done(w, inProc, 0, 0, false);
                    break;
                case AlterViewStatement av:
                    Run("DROP VIEW IF EXISTS " + Translator.Quote(Translator.PlainTableName(av.SchemaObjectName)));
                    // Any column list given to ALTER VIEW is dropped here, while SQL Server
                    // applies it as CREATE VIEW does.
                    Run("CREATE VIEW " + Translator.Quote(Translator.PlainTableName(av.SchemaObjectName)) + " AS " + t.Render(av.SelectStatement), t);
                    SchemaChanged();
                    Done(w, inProc, 0, 0, false);
                    break;
                case DropViewStatement dv:
                    foreach (var o in dv.Objects) Run("DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + Translator.Quote(Translator.PlainTableName(o)));
                    SchemaChanged();
                    Done(w, inProc, 0, 0, false);
                    break;
                case CreateDatabaseStatement cd:
                    _databases.Create(cd.DatabaseName.Value, cd.Collation?.Value);
                    Done(w, inProc, 0, 0, false);
                    break;
                case DropDatabaseStatement dd:
                    foreach (var d in dd.Databases)
                    {
                        if (d.Value.Equals(Database, StringComparison.OrdinalIgnoreCase))
                            throw new SqlError(3702, "Cannot drop database \"" + d.Value + "\" because it is currently in use.");
                        if (dd.IsIfExists && _databases.Find(d.Value) == null) continue;
                        _databases.Drop(d.Value);
                    }
                    Done(w, inProc, 0, 0, false);
                    break;
                // ALTER DATABASE is accepted and changes nothing here; SQL Server applies the
                // options it sets.
                case AlterDatabaseStatement _: Done(w, inProc, 0, 0, false); break;
                case UseStatement use: Use(use.DatabaseName.Value, w); Done(w, inProc, 0, 0, false); break;
                case PredicateSetStatement ps:
                    if ((ps.Options & SetOptions.NoCount) != 0) _noCount = ps.IsOn;
                    if ((ps.Options & SetOptions.FmtOnly) != 0) _fmtOnly = ps.IsOn;
                    if ((ps.Options & SetOptions.ImplicitTransactions) != 0) _implicitTransactions = ps.IsOn;
                    Done(w, inProc, 0, 0, false);
                    break;
                case SetVariableStatement sv: SetVariable(sv, t); Done(w, inProc, 0, 0, false); break;
                case BeginTransactionStatement _:
                    if (_transaction != 0) _nesting++;
                    else { BeginTransaction(w); _nesting = 1; }
                    Done(w, inProc, 0, 0, false);
                    break;
                case CommitTransactionStatement _:
                    if (_nesting > 1) _nesting--;
                    else { CommitTransaction(w); _nesting = 0; }
                    Done(w, inProc, 0, 0, false);
                    break;
                case RollbackTransactionStatement rb:
                    {
                        string name = rb.Name?.Identifier?.Value ?? (rb.Name?.ValueExpression != null ? Convert.ToString(Eval(rb.Name.ValueExpression, t)) : null);
                        bool toSavepoint = name != null && _savepoints.Contains(name, StringComparer.OrdinalIgnoreCase);
                        RollbackTransaction(name, w);
                        if (!toSavepoint) _nesting = 0;
                        Done(w, inProc, 0, 0, false);
                        break;
                    }
                case SaveTransactionStatement sp:
                    SaveTransaction(sp.Name?.Identifier?.Value ?? Convert.ToString(Eval(sp.Name.ValueExpression, t)));
                    Done(w, inProc, 0, 0, false);
                    break;
                case DeclareVariableStatement dv:
                    foreach (var d in dv.Declarations)
                    {
                        string name = d.VariableName.Value.StartsWith("@") ? d.VariableName.Value : "@" + d.VariableName.Value;
                        var type = Translator.FromDataType(d.DataType);
                        // The initial value is kept as evaluated and not converted to the declared
                        // type, unlike SQL Server, where DECLARE @i int = 2.7 gives 2.
                        _variables[name] = new Variable { Type = type, Value = d.Value != null ? Eval(d.Value, t) : null };
                    }
                    break;
                case IfStatement ifs:
                    if (EvalBool(ifs.Predicate, t)) Exec(ifs.ThenStatement, t, w, inProc);
                    else if (ifs.ElseStatement != null) Exec(ifs.ElseStatement, t, w, inProc);
                    break;
                case BeginEndBlockStatement block:
                    foreach (var inner in block.StatementList.Statements) Exec(inner, t, w, inProc);
                    break;
                case WhileStatement loop:
                    for (int guard = 0; EvalBool(loop.Predicate, t); guard++)
                    {
                        // SQL Server puts no limit on WHILE iterations; here a loop going past a
                        // million rounds fails with error 50000.
                        if (guard > 1000000) throw new SqlError(50000, "WHILE loop ran more than a million times.");
                        try { Exec(loop.Statement, t, w, inProc); }
                        catch (BreakSignal) { break; }
                        catch (ContinueSignal) { }
                    }
                    break;
                case BreakStatement _: throw new BreakSignal();
                case ContinueStatement _: throw new ContinueSignal();
                case ReturnStatement rt:
                    throw new ReturnSignal { Result = rt.Expression != null ? Eval(rt.Expression, t) : null };
                case ProcedureStatementBody proc:
                    {
                        // CREATE / ALTER / CREATE OR ALTER PROCEDURE: the text is kept and parsed again when called.
                        string name = Translator.PlainTableName(proc.ProcedureReference.Name);
                        bool exists = Convert.ToInt64(Scalar("SELECT count(*) FROM " + ProcedureTable + " WHERE name = '" + name.Replace("'", "''") + "'", null)) > 0;
                        if (exists && proc is CreateProcedureStatement && !(proc is CreateOrAlterProcedureStatement))
                            throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
                        if (!exists && proc is AlterProcedureStatement)
                            throw new SqlError(208, "Invalid object name '" + name + "'.");
                        using (var cmd = Connection.CreateCommand())
                        {
                            cmd.CommandText = "INSERT OR REPLACE INTO " + ProcedureTable + " (name, definition) VALUES ($n, $d)";
                            cmd.Parameters.AddWithValue("$n", name);
                            cmd.Parameters.AddWithValue("$d", t.Text(proc));
                            cmd.ExecuteNonQuery();
                        }
                        Done(w, inProc, 0, 0, false);
                        break;
                    }
                case FunctionStatementBody fn:
                    {
                        // CREATE / ALTER FUNCTION (scalar): kept with the procedures, and made a SQLite function
                        // whose body this interpreter runs.
                        if (!(fn.ReturnType is ScalarFunctionReturnType))
                            throw new SqlError(40000, "The SQL Server stand-in supports scalar functions only.");
                        // CREATE FUNCTION silently replaces a function of the same name, and ALTER
                        // FUNCTION creates a missing one. SQL Server raises errors 2714 and 208 in
                        // those cases, as the procedure branch above does.
                        string name = Translator.PlainTableName(fn.Name);
                        using (var cmd = Connection.CreateCommand())
                        {
                            cmd.CommandText = "INSERT OR REPLACE INTO " + ProcedureTable + " (name, definition) VALUES ($n, $d)";
                            cmd.Parameters.AddWithValue("$n", name);
                            cmd.Parameters.AddWithValue("$d", t.Text(fn));
                            cmd.ExecuteNonQuery();
                        }
                        RegisterFunction(name, t.Text(fn));
                        Done(w, inProc, 0, 0, false);
                        break;
                    }
                case DropFunctionStatement df:
                    foreach (var o in df.Objects)
                    {
                        using (var cmd = Connection.CreateCommand())
                        {
                            cmd.CommandText = "DELETE FROM " + ProcedureTable + " WHERE name = $n";
                            cmd.Parameters.AddWithValue("$n", Translator.PlainTableName(o));
                            if (cmd.ExecuteNonQuery() == 0 && !df.IsIfExists)
                                throw new SqlError(3701, "Cannot drop the function '" + Translator.PlainTableName(o) + "', because it does not exist or you do not have permission.");
                        }
                    }
                    Done(w, inProc, 0, 0, false);
                    break;
                case DropProcedureStatement dp:
                    foreach (var o in dp.Objects)
                    {
                        using (var cmd = Connection.CreateCommand())
                        {
                            cmd.CommandText = "DELETE FROM " + ProcedureTable + " WHERE name = $n";
                            cmd.Parameters.AddWithValue("$n", Translator.PlainTableName(o));
                            if (cmd.ExecuteNonQuery() == 0 && !dp.IsIfExists)
                                throw new SqlError(3701, "Cannot drop the procedure '" + Translator.PlainTableName(o) + "', because it does not exist or you do not have permission.");
                        }
                    }
                    Done(w, inProc, 0, 0, false);
                    break;
                case PrintStatement pr: w.Message(false, 0, 1, 0, Values.ToText(Eval(pr.Expression, t)) ?? ""); break;
                case RaiseErrorStatement re:
                    {
                        string text = Values.ToText(Eval(re.FirstParameter, t)) ?? "";
                        var args = re.OptionalParameters.Select(p => Values.ToText(Eval(p, t))).ToList();
                        int k = 0;
                        // Only %d, %i, %u and %s are filled, each as plain text with flags and
                        // width dropped. SQL Server also honours width and precision, so '%5d'
                        // with 42 gives three spaces and 42 there.
                        text = Regex.Replace(text, "%[-+ 0#]*[0-9]*[dius]", m => k < args.Count ? args[k++] : m.Value);
                        int severity = Convert.ToInt32(Eval(re.SecondParameter, t));
                        // Severities above 18 are lowered to 18, and the state argument is never
                        // used: the message always goes out with state 1. In SQL Server,
                        // severities from 19 need WITH LOG and from 20 end the connection, and the
                        // given state is sent.
                        if (severity > 10) throw new SqlError(50000, text, (byte)Math.Min(18, severity));
                        w.Message(false, 50000, 1, (byte)severity, text);
                        break;
                    }
                case ThrowStatement th:
                    if (th.ErrorNumber == null) throw new SqlError(_lastError, _errorMessage ?? "");
                    throw new SqlError(Convert.ToInt32(Eval(th.ErrorNumber, t)), Values.ToText(Eval(th.Message, t)));
                case TryCatchStatement tc:
                    try
                    {
                        foreach (var inner in tc.TryStatements.Statements) Exec(inner, t, w, inProc);
                    }
                    catch (Exception ex) when (!(ex is ReturnSignal || ex is BreakSignal || ex is ContinueSignal))
                    {
                        _errorMessage = ex.Message;
                        _lastError = ex is SqlError se ? se.Number : 50000;
                        foreach (var inner in tc.CatchStatements.Statements) Exec(inner, t, w, inProc);
                    }
                    break;
                case ExecuteStatement ex: Execute(ex, t, w, inProc); break;
                case MergeStatement me: ExecMerge(me, t, w, inProc); break;
                case InsertBulkStatement ib:
                    // SqlBulkCopy: the rows follow in a bulk load message.
                    _bulk = new BulkTarget
                    {
                        Table = Translator.PlainTableName(ib.To),
                        KeepIdentity = ib.Options.Any(o => o.OptionKind == BulkInsertOptionKind.KeepIdentity)
                    };
                    Done(w, inProc, 0, 0, false);
                    break;
                case BackupDatabaseStatement bk:
                    // Only the first backup device is used, while SQL Server writes the backup
                    // striped across all devices listed.
                    _databases.Backup(NameOf(bk.DatabaseName, t), Values.ToText(Eval(bk.Devices[0].PhysicalDevice, t)));
                    w.Message(false, 3014, 1, 0, "BACKUP DATABASE successfully processed.");
                    Done(w, inProc, 0, 0, false);
                    break;
                case RestoreStatement rs: Restore(rs, t, w, inProc); break;
                case CreateLoginStatement _: case AlterLoginStatement _: case DropLoginStatement _: case CreateUserStatement _:
                case AlterUserStatement _: case DropUserStatement _: case CreateRoleStatement _: case AlterRoleStatement _: case DropRoleStatement _:
                // CREATE SCHEMA is accepted and ignored as well, so no schema exists afterwards,
                // unlike SQL Server.
                case GrantStatement _: case DenyStatement _: case RevokeStatement _: case AlterAuthorizationStatement _: case CreateSchemaStatement _:
                    // Logins, users, roles and permissions are not kept: every login may do everything.
                    Done(w, inProc, 0, 0, false);
                    break;
                // Other SET statements, such as SET XACT_ABORT, SET LOCK_TIMEOUT or SET
                // TRANSACTION ISOLATION LEVEL, are accepted and change nothing here, unlike SQL
                // Server.
                case TSqlStatement other when other.GetType().Name.StartsWith("Set") || other is DeclareCursorStatement && false:
                    Done(w, inProc, 0, 0, false);
                    break;
                default:
                    throw new SqlError(40000, "The SQL Server stand-in does not support " + s.GetType().Name.Replace("Statement", "") + " statements.");
            }
        }

        private void ExecSelect(SelectStatement sel, Translator t, TdsWriter w, bool inProc)
        {
            var spec = Translator.FirstSpec(sel.QueryExpression);
            if (sel.Into != null)
            {
                string name = Translator.PlainTableName(sel.Into);
                Run("CREATE " + (name.StartsWith("#") ? "TEMP " : "") + "TABLE " + Translator.Quote(name) + " AS " + t.Render(sel.QueryExpression), t);
                SchemaChanged();
                _rowCount = Convert.ToInt64(Scalar("SELECT count(*) FROM " + Translator.Quote(name), null));
                Done(w, inProc, 0, _rowCount, true);
                return;
            }
            if (spec != null && spec.SelectElements.Count > 0 && spec.SelectElements.All(e => e is SelectSetVariable))
            {
                // SELECT @a = x, @b = y FROM ...: the last row sets the variables.
                var vars = spec.SelectElements.Cast<SelectSetVariable>().ToList();
                string sql = t.Render(sel);
                long rows = 0;
                Trace("sqlite", sql);
                using (var cmd = Command(sql, t))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read())
                    {
                        rows++;
                        for (int i = 0; i < vars.Count; i++)
                        {
                            string name = vars[i].Variable.Name;
                            if (!_variables.TryGetValue(name, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
                            v.Value = r.IsDBNull(i) ? null : r.GetValue(i);
                        }
                    }
                }
                _rowCount = rows;
                Done(w, inProc, 0, rows, true);
                return;
            }
            long count = RunQuery(t.Render(sel), t, t.ResultTypes(sel.QueryExpression), Translator.ResultNames(sel.QueryExpression), w, false);
            Done(w, inProc, 0, count, true);
        }

        private void ExecDml(TSqlStatement s, OutputClause output, OutputIntoClause outputInto, TableReference target, Translator t, TdsWriter w, bool inProc)
        {
            var targetName = (target as NamedTableReference)?.SchemaObject;
            if (outputInto != null)
            {
                // OUTPUT ... INTO @table / table: the RETURNING rows are inserted there.
                string sql = t.Render(s) + " RETURNING " + string.Join(", ", outputInto.SelectColumns.Select(e =>
                    e is SelectScalarExpression se && se.Expression is ColumnReferenceExpression c
                        ? Translator.Quote(c.MultiPartIdentifier.Identifiers.Last().Value) : t.Render(e)));
                var rows = new List<object[]>();
                long affected;
                Trace("sqlite", sql);
                using (var cmd = Command(sql, t))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); rows.Add(v); }
                    affected = Math.Max(0, r.RecordsAffected);
                }
                string into = outputInto.IntoTable is VariableTableReference vt ? vt.Variable.Name : Translator.PlainTableName(((NamedTableReference)outputInto.IntoTable).SchemaObject);
                foreach (var row in rows)
                {
                    using (var cmd = Connection.CreateCommand())
                    {
                        var cols = outputInto.IntoTableColumns.Count > 0 ? " (" + string.Join(", ", outputInto.IntoTableColumns.Select(c => Translator.Quote(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")" : "";
                        cmd.CommandText = "INSERT INTO " + Translator.Quote(into) + cols + " VALUES (" + string.Join(", ", row.Select((_, i) => "$v" + i)) + ")";
                        for (int i = 0; i < row.Length; i++) cmd.Parameters.AddWithValue("$v" + i, row[i] ?? DBNull.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
                _rowCount = affected;
                Done(w, inProc, 0, affected, true);
                return;
            }
            var hints = output != null ? t.OutputTypes(output, targetName) : null;
            long count = RunQuery(t.Render(s), t, hints, null, w, true);
            Done(w, inProc, 0, count, true);
        }

        /// <summary>MERGE t USING (VALUES ...) AS i (...) ON 1=0 WHEN NOT MATCHED THEN INSERT ... [OUTPUT ...]:
        /// the batched insert EF Core sends; each source row becomes one INSERT ... RETURNING.</summary>
        private void ExecMerge(MergeStatement me, Translator t, TdsWriter w, bool inProc)
        {
            var spec = me.MergeSpecification;
            var source = spec.TableReference as InlineDerivedTable;
            var insert = spec.ActionClauses.Count == 1 && spec.ActionClauses[0].Condition == MergeCondition.NotMatched
                ? spec.ActionClauses[0].Action as InsertMergeAction : null;
            var target = (spec.Target as NamedTableReference)?.SchemaObject;
            if (source == null || insert == null || target == null || !(insert.Source is ValuesInsertSource values) || values.RowValues.Count != 1)
                throw new SqlError(40000, "The SQL Server stand-in supports MERGE only as an insert of VALUES rows (ON 1=0 WHEN NOT MATCHED THEN INSERT).");
            string alias = source.Alias?.Value;
            var sourceColumns = source.Columns.Select(c => c.Value).ToList();
            string SourceValue(ScalarExpression e, RowValue row)
            {
                if (e is ColumnReferenceExpression c && c.MultiPartIdentifier != null)
                {
                    var ids = c.MultiPartIdentifier.Identifiers;
                    int index = sourceColumns.FindIndex(n => n.Equals(ids.Last().Value, StringComparison.OrdinalIgnoreCase));
                    if (index >= 0 && (ids.Count == 1 || ids[ids.Count - 2].Value.Equals(alias, StringComparison.OrdinalIgnoreCase)))
                        return t.Render(row.ColumnValues[index]);
                }
                return t.Render(e);
            }
            var output = spec.OutputClause;
            var outputColumns = output?.SelectColumns.Cast<SelectScalarExpression>().ToList();
            var rows = new List<object[]>();
            long affected = 0;
            foreach (var row in source.RowValues)
            {
                string sql = "INSERT INTO " + t.TableName(target) +
                             " (" + string.Join(", ", insert.Columns.Select(c => Translator.Quote(c.MultiPartIdentifier.Identifiers.Last().Value))) + ")" +
                             " VALUES (" + string.Join(", ", values.RowValues[0].ColumnValues.Select(v => SourceValue(v, row))) + ")";
                if (outputColumns != null)
                {
                    sql += " RETURNING " + string.Join(", ", outputColumns.Select(o =>
                        o.Expression is ColumnReferenceExpression c && c.MultiPartIdentifier != null && c.MultiPartIdentifier.Count == 2 &&
                        c.MultiPartIdentifier.Identifiers[0].Value.Equals("INSERTED", StringComparison.OrdinalIgnoreCase)
                            ? Translator.Quote(c.MultiPartIdentifier.Identifiers[1].Value)
                            : SourceValue(o.Expression, row)));
                }
                Trace("sqlite", sql);
                using (var cmd = Command(sql, t))
                using (var r = cmd.ExecuteReader())
                {
                    while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); rows.Add(v); }
                    affected += Math.Max(0, r.RecordsAffected);
                }
            }
            if (outputColumns != null)
            {
                var hints = t.OutputTypes(output, target);
                for (int i = 0; i < hints.Count; i++)
                {
                    if (hints[i] == null && rows.All(r => r[i] is long l && l >= int.MinValue && l <= int.MaxValue)) hints[i] = SqlType.Int;
                }
                var names = outputColumns.Select(o => o.ColumnName?.Value ?? (o.Expression as ColumnReferenceExpression)?.MultiPartIdentifier.Identifiers.Last().Value ?? "").ToArray();
                WriteResultSet(w, names, new string[names.Length], hints, rows);
            }
            _rowCount = affected;
            Done(w, inProc, 0, affected, true);
        }

        private string NameOf(IdentifierOrValueExpression n, Translator t)
            => n.Identifier?.Value ?? Values.ToText(Eval(n.ValueExpression, t));

        private void Restore(RestoreStatement rs, Translator t, TdsWriter w, bool inProc)
        {
            string file = Values.ToText(Eval(rs.Devices[0].PhysicalDevice, t));
            if (rs.Kind == RestoreStatementKind.FileListOnly)
            {
                if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
                string logical = Path.GetFileNameWithoutExtension(file);
                // RESTORE FILELISTONLY gives only these six columns. SQL Server returns many more,
                // such as MaxSize and BackupSizeInBytes.
                var rows = new List<object[]>
                {
                    new object[] { logical, file, "D", "PRIMARY", new FileInfo(file).Length, 1L },
                    new object[] { logical + "_log", file + "-wal", "L", null, 0L, 2L }
                };
                var nvarchar = new SqlType { Name = "nvarchar", Length = 260 };
                WriteResultSet(w, new[] { "LogicalName", "PhysicalName", "Type", "FileGroupName", "Size", "FileID" }, new string[6],
                    new List<SqlType> { nvarchar, nvarchar, new SqlType { Name = "nchar", Length = 1 }, nvarchar, SqlType.BigInt, SqlType.BigInt }, rows);
                Done(w, inProc, 0, 2, true);
                return;
            }
            if (rs.Kind != RestoreStatementKind.Database)
                throw new SqlError(40000, "The SQL Server stand-in supports RESTORE DATABASE and RESTORE FILELISTONLY only.");
            string name = NameOf(rs.DatabaseName, t);
            if (name.Equals(Database, StringComparison.OrdinalIgnoreCase))
                throw new SqlError(3102, "RESTORE cannot process database '" + name + "' because it is in use by this session.");
            _databases.Restore(name, file);
            w.Message(false, 3014, 1, 0, "RESTORE DATABASE successfully processed.");
            Done(w, inProc, 0, 0, false);
        }

        private void SetVariable(SetVariableStatement sv, Translator t)
        {
            string name = sv.Variable.Name;
            if (!_variables.TryGetValue(name, out var v)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            string expr = t.Render(sv.Expression);
            string op = sv.AssignmentKind switch
            {
                AssignmentKind.AddEquals => v.Type?.IsStringType == true ? "||" : "+",
                AssignmentKind.SubtractEquals => "-",
                AssignmentKind.MultiplyEquals => "*",
                AssignmentKind.DivideEquals => "/",
                _ => null
            };
            v.Value = Scalar(op == null ? "SELECT " + expr : "SELECT " + name + " " + op + " (" + expr + ")", t);
        }

        private void Use(string name, TdsWriter w)
        {
            string found = _databases.Find(name) ?? throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            // SQL Server allows USE inside an open transaction; here it fails with error 40000.
            if (_transaction != 0) throw new SqlError(40000, "The SQL Server stand-in cannot change database inside a transaction.");
            var connection = _databases.Open(found, this);
            Connection?.Dispose();
            Connection = connection;
            string old = Database;
            Database = found;
            RegisterFunctions();
            SchemaChanged();
            w.EnvChange(1, found, old);
            w.Message(false, 5701, 2, 0, "Changed database context to '" + found + "'.");
        }

        private void Execute(ExecuteStatement ex, Translator t, TdsWriter w, bool inProc)
        {
            var entity = ex.ExecuteSpecification.ExecutableEntity;
            if (entity is ExecutableStringList list)
            {
                string sql = string.Concat(list.Strings.Select(s => Values.ToText(Eval(s, t))));
                var saved = _variables;
                _variables = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                try { ExecuteNested(sql, w, inProc); }
                finally { _variables = saved; }
                return;
            }
            var proc = (ExecutableProcedureReference)entity;
            string procName = proc.ProcedureReference?.ProcedureReference?.Name?.BaseIdentifier?.Value ?? "";
            var args = proc.Parameters.Select(p => (name: p.Variable?.Name, value: p.ParameterValue)).ToList();
            object Arg(string name, int position)
            {
                var a = args.FirstOrDefault(x => x.name != null && x.name.Equals(name, StringComparison.OrdinalIgnoreCase));
                if (a.value == null && position < args.Count && args[position].name == null) a = args[position];
                return a.value == null ? null : Eval(a.value, t);
            }
            switch (procName.ToLowerInvariant())
            {
                case "sp_rename":
                    {
                        string objName = Values.ToText(Arg("@objname", 0));
                        string newName = Values.ToText(Arg("@newname", 1));
                        string objType = Values.ToText(Arg("@objtype", 2))?.ToUpperInvariant();
                        var parts = objName.Split('.').Select(p => p.Trim().Trim('[', ']')).ToList();
                        if (objType == "COLUMN")
                        {
                            string table = parts.Count >= 3 && !parts[parts.Count - 3].Equals("dbo", StringComparison.OrdinalIgnoreCase) ? parts[parts.Count - 3] + "." + parts[parts.Count - 2] : parts[parts.Count - 2];
                            Run("ALTER TABLE " + Translator.Quote(table) + " RENAME COLUMN " + Translator.Quote(parts.Last()) + " TO " + Translator.Quote(newName));
                        }
                        else if (objType == "INDEX")
                        {
                            // Index names do not matter to SQLite's work; renaming is left out.
                        }
                        else
                        {
                            string table = parts.Count >= 2 && !parts[parts.Count - 2].Equals("dbo", StringComparison.OrdinalIgnoreCase) ? parts[parts.Count - 2] + "." + parts.Last() : parts.Last();
                            string target = newName.Contains('.') ? newName.Substring(newName.LastIndexOf('.') + 1).Trim('[', ']') : newName;
                            Run("ALTER TABLE " + Translator.Quote(table) + " RENAME TO " + Translator.Quote(target));
                        }
                        SchemaChanged();
                        break;
                    }
                case "sp_addrolemember": case "sp_droprolemember": case "sp_addlogin": case "sp_droplogin": case "sp_adduser":
                case "sp_dropuser": case "sp_grantdbaccess": case "sp_revokedbaccess": case "sp_change_users_login": case "sp_defaultdb":
                case "sp_addsrvrolemember": case "sp_dropsrvrolemember": case "sp_password":
                case "sp_addextendedproperty": case "sp_updateextendedproperty": case "sp_dropextendedproperty":
                    // Logins, users, roles and permissions are not kept: every login may do everything.
                    break;
                case "sp_getapplock":
                case "sp_releaseapplock":
                    {
                        string resource = Values.ToText(Arg("@Resource", 0));
                        int rc = procName.Equals("sp_getapplock", StringComparison.OrdinalIgnoreCase)
                            ? _databases.GetAppLock(Database, resource, this, Values.ToText(Arg("@LockMode", 1)), Convert.ToInt32(Arg("@LockTimeout", 3) ?? -1L))
                            : _databases.ReleaseAppLock(Database, resource, this) ? 0
                            : throw new SqlError(1223, "Cannot release the application lock (Database Principal: 'public', Resource: '" + resource + "') because it is not currently held.");
                        if (ex.ExecuteSpecification.Variable != null && _variables.TryGetValue(ex.ExecuteSpecification.Variable.Name, out var lockRc)) lockRc.Value = (long)rc;
                        break;
                    }
                case "sp_executesql":
                    {
                        string sql = Values.ToText(Eval(args[0].value, t));
                        var scope = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
                        // The parameter definition string (the second argument) is skipped, so
                        // values keep their evaluated types, and values passed without a name are
                        // dropped. OUTPUT values are never copied back. SQL Server applies the
                        // declared types, accepts positional values and returns OUTPUT parameters
                        // to the caller.
                        foreach (var a in args.Skip(2)) if (a.name != null) scope[a.name] = new Variable { Value = Eval(a.value, t) };
                        var saved = _variables;
                        _variables = scope;
                        try { ExecuteNested(sql, w, inProc); }
                        finally { _variables = saved; }
                        break;
                    }
                case "sp_tablecollations_100": case "sp_tablecollations_90": case "sp_tablecollations":
                    {
                        // Asked by SqlBulkCopy: one row per column, with the collation of text columns.
                        string table = Values.ToText(Arg("@object", 0)) ?? "";
                        var parts = table.Split('.').Select(p => p.Trim().Trim('[', ']')).ToList();
                        string name = parts.Count >= 2 && !parts[parts.Count - 2].Equals("dbo", StringComparison.OrdinalIgnoreCase) && parts[parts.Count - 2].Length > 0
                            ? parts[parts.Count - 2] + "." + parts.Last() : parts.Last();
                        var cols = TableColumns(name) ?? throw new SqlError(208, "Invalid object name '" + table + "'.");
                        string collation = CaseSensitive() ? "Latin1_General_CS_AS" : "SQL_Latin1_General_CP1_CI_AS";
                        var rows = cols.Select((c, i) =>
                        {
                            bool text = SqlType.Parse(c.Value)?.IsStringType == true;
                            return new object[] { (long)(i + 1), c.Key, text ? TdsWriter.Collation : null, text ? collation : null };
                        }).ToList();
                        WriteResultSet(w, new[] { "colid", "name", "tds_collation", "collation_name" }, new string[4],
                            new List<SqlType> { SqlType.Int, new SqlType { Name = "nvarchar", Length = 128 }, new SqlType { Name = "varbinary", Length = 5 }, new SqlType { Name = "nvarchar", Length = 128 } }, rows);
                        w.Done(0xFE, TdsWriter.DoneMore | TdsWriter.DoneCount, 0, rows.Count);
                        break;
                    }
                default:
                    {
                        // A stored procedure of the database: arguments are worked out here, output
                        // parameters copied back to the caller's variables afterwards.
                        var procArgs = proc.Parameters.Select(p => new ProcArg
                        {
                            Name = p.Variable?.Name,
                            Value = p.ParameterValue is ColumnReferenceExpression c && c.MultiPartIdentifier?.Count == 1 && c.MultiPartIdentifier.Identifiers[0].Value.Equals("DEFAULT", StringComparison.OrdinalIgnoreCase)
                                ? null : Eval(p.ParameterValue, t),
                            Output = p.IsOutput
                        }).ToList();
                        int rc = CallProcedure(Translator.PlainTableName(proc.ProcedureReference.ProcedureReference.Name), procArgs, w, out var scope);
                        for (int i = 0; i < procArgs.Count; i++)
                        {
                            if (procArgs[i].Output && proc.Parameters[i].ParameterValue is VariableReference vr && _variables.TryGetValue(vr.Name, out var target) &&
                                procArgs[i].BoundTo != null && scope.TryGetValue(procArgs[i].BoundTo, out var result))
                                target.Value = result.Value;
                        }
                        if (ex.ExecuteSpecification.Variable != null && _variables.TryGetValue(ex.ExecuteSpecification.Variable.Name, out var rcVar)) rcVar.Value = (long)rc;
                        w.Done(0xFE, TdsWriter.DoneMore, 0, 0);
                        break;
                    }
            }
        }

        /// <summary>Makes the scalar functions kept in the database callable from SQLite (on opening it).</summary>
        public void RegisterFunctions()
        {
            var found = new List<(string, string)>();
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT name, definition FROM " + ProcedureTable;
                using (var r = cmd.ExecuteReader()) while (r.Read()) found.Add((r.GetString(0), r.GetString(1)));
            }
            foreach (var (name, definition) in found)
            {
                if (definition.TrimStart().StartsWith("CREATE", StringComparison.OrdinalIgnoreCase) &&
                    System.Text.RegularExpressions.Regex.IsMatch(definition, @"^\s*(CREATE|ALTER)(\s+OR\s+ALTER)?\s+FUNCTION", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    RegisterFunction(name, definition);
            }
        }

        private void RegisterFunction(string name, string definition)
        {
            var connection = Connection;
            connection.CreateFunction(name, (object[] args) => CallFunction(name, definition, args));
        }

        /// <summary>Runs a scalar function's body with its parameters set from the arguments.</summary>
        private object CallFunction(string name, string definition, object[] args)
        {
            var saved = _variables;
            var scope = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            _variables = scope;
            try
            {
                var t = Parse(definition, out var statements);
                var body = (FunctionStatementBody)statements[0];
                for (int i = 0; i < body.Parameters.Count; i++)
                {
                    var p = body.Parameters[i];
                    // A NULL argument, like a missing one, takes the parameter's default here. SQL
                    // Server passes NULL as NULL and needs every argument, with the DEFAULT
                    // keyword asking for a default.
                    object value = i < args.Length && !(args[i] is DBNull) ? args[i] : (p.Value != null ? Eval(p.Value, t) : null);
                    scope[p.VariableName.Value] = new Variable { Type = Translator.FromDataType(p.DataType), Value = value };
                }
                var sink = new TdsWriter();
                try
                {
                    foreach (var s in body.StatementList?.Statements ?? new List<TSqlStatement>()) Exec(s, t, sink, true);
                }
                catch (ReturnSignal r) { return r.Result; }
                return null;
            }
            finally
            {
                _variables = saved;
            }
        }

        /// <summary>Runs a stored procedure kept by CREATE PROCEDURE; returns its RETURN value.</summary>
        private int CallProcedure(string name, List<ProcArg> args, TdsWriter w, out Dictionary<string, Variable> scope)
        {
            string definition;
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT definition FROM " + ProcedureTable + " WHERE name = $n";
                cmd.Parameters.AddWithValue("$n", name);
                definition = cmd.ExecuteScalar() as string;
            }
            if (definition == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            var saved = _variables;
            scope = new Dictionary<string, Variable>(StringComparer.OrdinalIgnoreCase);
            _variables = scope;
            try
            {
                var t = Parse(definition, out var statements);
                var body = (ProcedureStatementBody)statements[0];
                int positional = 0;
                // Arguments that name no parameter of the procedure, and positional ones beyond
                // the last parameter, are ignored here. SQL Server fails with errors 8145 and
                // 8144.
                foreach (var p in body.Parameters)
                {
                    string pname = p.VariableName.Value;
                    var arg = args.FirstOrDefault(a => a.Name != null && a.Name.Equals(pname, StringComparison.OrdinalIgnoreCase));
                    if (arg == null)
                    {
                        while (positional < args.Count && args[positional].Name != null) positional++;
                        if (positional < args.Count) arg = args[positional++];
                    }
                    if (arg != null) arg.BoundTo = pname;
                    object value = arg?.Value;
                    // An explicit NULL that is not OUTPUT gets the parameter's default, just as
                    // DEFAULT does. In SQL Server only DEFAULT or a left-out argument takes the
                    // default, and NULL is passed on as NULL.
                    if (value == null && p.Value != null && (arg == null || arg.Value == null && !arg.Output)) value = Eval(p.Value, t);
                    else if (arg == null && p.Value == null)
                        throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + pname + "', which was not supplied.");
                    // The argument is stored as given, not converted to the parameter's declared
                    // type as SQL Server does.
                    scope[pname] = new Variable { Type = Translator.FromDataType(p.DataType), Value = value };
                }
                try
                {
                    foreach (var s in body.StatementList?.Statements ?? new List<TSqlStatement>()) Exec(s, t, w, true);
                }
                catch (ReturnSignal r) { return r.Result == null ? 0 : Convert.ToInt32(r.Result); }
                return 0;
            }
            finally
            {
                _variables = saved;
            }
        }

        /// <summary>A bulk load message (SqlBulkCopy): COLMETADATA, ROW tokens, DONE; the rows go
        /// into the table named by the INSERT BULK before it.</summary>
        public void BulkLoad(byte[] data, TdsWriter w)
        {
            var target = _bulk ?? throw new SqlError(4819, "Cannot bulk load. The bulk data stream was incorrectly specified as sorted or the data violates a uniqueness constraint.");
            _bulk = null;
            var r = new TdsReader(data);
            var types = new List<ParamReader.TypeInfo>();
            var names = new List<string>();
            var tableColumns = TableColumns(target.Table) ?? throw new SqlError(208, "Invalid object name '" + target.Table + "'.");
            SqliteCommand insert = null;
            var skip = new List<bool>();
            long count = 0;
            bool ownTransaction = _transaction == 0;
            if (ownTransaction) Databases.Exec(Connection, "BEGIN IMMEDIATE");
            try
            {
                while (!r.End)
                {
                    byte token = r.Byte();
                    if (token == 0x81)
                    {
                        int n = r.UShort();
                        for (int i = 0; i < n; i++)
                        {
                            r.Int(); r.UShort();
                            var type = ParamReader.ReadTypeInfo(r);
                            if (type.Type == 0x63 || type.Type == 0x23 || type.Type == 0x22)
                            {
                                int parts = r.Byte();
                                for (int k = 0; k < parts; k++) r.UsVarchar();
                            }
                            types.Add(type);
                            string name = r.BVarchar();
                            names.Add(name);
                            skip.Add(!target.KeepIdentity && tableColumns.TryGetValue(name, out var decl) && decl == "int identity");
                        }
                        var used = Enumerable.Range(0, n).Where(i => !skip[i]).ToList();
                        insert = Connection.CreateCommand();
                        insert.CommandText = "INSERT INTO " + Translator.Quote(target.Table) + " (" + string.Join(", ", used.Select(i => Translator.Quote(names[i]))) +
                                             ") VALUES (" + string.Join(", ", used.Select(i => "$p" + i)) + ")";
                        foreach (var i in used) insert.Parameters.Add(new SqliteParameter("$p" + i, DBNull.Value));
                        Trace("bulk", insert.CommandText);
                    }
                    else if (token == 0xD1)
                    {
                        for (int i = 0; i < types.Count; i++)
                        {
                            object value = ParamReader.ReadValue(r, types[i], true);
                            if (!skip[i]) insert.Parameters["$p" + i].Value = Values.ToStorage(value);
                        }
                        insert.ExecuteNonQuery();
                        count++;
                    }
                    else if (token == 0xFD) break;
                    else throw new SqlError(4804, "While reading current row from host, a premature end-of-message was encountered.");
                }
                if (ownTransaction) Databases.Exec(Connection, "COMMIT");
            }
            catch
            {
                if (ownTransaction) try { Databases.Exec(Connection, "ROLLBACK"); } catch (SqliteException) { }
                throw;
            }
            finally
            {
                insert?.Dispose();
            }
            _rowCount = count;
            w.Done(0xFD, TdsWriter.DoneCount, 0, count);
        }

        // ---------------------------------------------------------------- DDL

        private bool? _caseSensitive;

        private bool CaseSensitive()
        {
            if (_caseSensitive == null || _caseSensitiveDb != Database)
            {
                _caseSensitive = _databases.IsCaseSensitive(Connection);
                _caseSensitiveDb = Database;
            }
            return _caseSensitive.Value;
        }

        private string _caseSensitiveDb;

        private static string Cols(IEnumerable<ColumnWithSortOrder> cols)
            => string.Join(", ", cols.Select(c => Translator.Quote(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : "")));

        private static string Cols(IEnumerable<Identifier> cols) => string.Join(", ", cols.Select(c => Translator.Quote(c.Value)));

        private static string ForeignKeySql(ForeignKeyConstraintDefinition f, IEnumerable<Identifier> columns)
        {
            string sql = "FOREIGN KEY (" + Cols(columns) + ") REFERENCES " + Translator.Quote(Translator.PlainTableName(f.ReferenceTableName)) +
                         (f.ReferencedTableColumns.Count > 0 ? " (" + Cols(f.ReferencedTableColumns) + ")" : "");
            switch (f.DeleteAction)
            {
                case DeleteUpdateAction.Cascade: sql += " ON DELETE CASCADE"; break;
                case DeleteUpdateAction.SetNull: sql += " ON DELETE SET NULL"; break;
                case DeleteUpdateAction.SetDefault: sql += " ON DELETE SET DEFAULT"; break;
            }
            // ON UPDATE SET DEFAULT is not carried over, though SQL Server supports it.
            switch (f.UpdateAction)
            {
                case DeleteUpdateAction.Cascade: sql += " ON UPDATE CASCADE"; break;
                case DeleteUpdateAction.SetNull: sql += " ON UPDATE SET NULL"; break;
            }
            return sql;
        }

        private static bool IsLiteral(ScalarExpression e)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            if (e is UnaryExpression u) return IsLiteral(u.Expression);
            return e is Literal;
        }

        private static string LiteralText(ScalarExpression e, Translator t)
        {
            while (e is ParenthesisExpression p) e = p.Expression;
            return t.Render(e).Trim();
        }

        /// <summary>A column definition in SQLite terms; identity decides whether it becomes the rowid.</summary>
        private string ColumnSql(ColumnDefinition cd, Translator t, bool rowid, bool forAdd, out string postUpdate)
        {
            postUpdate = null;
            string name = Translator.Quote(cd.ColumnIdentifier.Value);
            if (cd.ComputedColumnExpression != null)
                return name + " AS (" + t.Render(cd.ComputedColumnExpression) + ")";
            var sqlType = Translator.FromDataType(cd.DataType);
            var sb = new StringBuilder(name).Append(' ');
            sb.Append(rowid ? "integer" : Translator.DeclaredType(cd.DataType));
            // The rowid always counts up from 1 by 1; an IDENTITY seed or increment is not used
            // here, unlike SQL Server's IDENTITY(seed, increment).
            if (rowid) sb.Append(" PRIMARY KEY AUTOINCREMENT");
            bool notNull = cd.Constraints.OfType<NullableConstraintDefinition>().Any(n => !n.Nullable) ||
                           cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
            var defaultExpr = cd.DefaultConstraint?.Expression;
            if (forAdd)
            {
                if (defaultExpr != null && !IsLiteral(defaultExpr))
                {
                    postUpdate = t.Render(defaultExpr);
                    defaultExpr = null;
                    notNull = false;
                }
                // A NOT NULL column without a default is added as nullable. SQL Server adds such a
                // column only to an empty table and otherwise fails.
                if (defaultExpr == null) notNull = false;
            }
            if (notNull && !rowid) sb.Append(" NOT NULL");
            if (defaultExpr != null)
                sb.Append(forAdd ? " DEFAULT " + LiteralText(defaultExpr, t) : " DEFAULT (" + t.Render(defaultExpr) + ")");
            if (sqlType != null && sqlType.IsStringType)
            {
                string collation = cd.Collation?.Value;
                // Only _CI in the collation name counts here. Accent, kana and width sensitivity
                // in the name are ignored, while SQL Server compares by all of them.
                bool ci = collation != null ? collation.IndexOf("_CI", StringComparison.OrdinalIgnoreCase) >= 0 : !CaseSensitive();
                sb.Append(ci ? " COLLATE tsql_ci" : " COLLATE tsql_cs");
            }
            // CHECK constraints on a column are dropped, and a column foreign key keeps only ON
            // DELETE CASCADE. For ALTER TABLE ADD, the column's foreign key is left out entirely.
            // SQL Server enforces CHECK and applies every ON DELETE and ON UPDATE action given on
            // a column.
            foreach (var c in cd.Constraints)
            {
                switch (c)
                {
                    case UniqueConstraintDefinition u when u.IsPrimaryKey && !rowid: sb.Append(" PRIMARY KEY"); break;
                    case UniqueConstraintDefinition u when !u.IsPrimaryKey: sb.Append(" UNIQUE"); break;
                    case ForeignKeyConstraintDefinition f when !forAdd:
                        sb.Append(" REFERENCES ").Append(Translator.Quote(Translator.PlainTableName(f.ReferenceTableName)));
                        if (f.ReferencedTableColumns.Count > 0) sb.Append(" (").Append(Cols(f.ReferencedTableColumns)).Append(')');
                        if (f.DeleteAction == DeleteUpdateAction.Cascade) sb.Append(" ON DELETE CASCADE");
                        break;
                }
            }
            return sb.ToString();
        }

        private void CreateTable(string table, TableDefinition def, bool temp, Translator t)
        {
            var pk = def.TableConstraints.OfType<UniqueConstraintDefinition>().FirstOrDefault(u => u.IsPrimaryKey);
            string pkColumn = pk != null && pk.Columns.Count == 1 ? pk.Columns[0].Column.MultiPartIdentifier.Identifiers.Last().Value : null;
            var parts = new List<string>();
            bool rowidUsed = false;
            foreach (var cd in def.ColumnDefinitions)
            {
                var type = Translator.FromDataType(cd.DataType);
                bool columnPk = cd.Constraints.OfType<UniqueConstraintDefinition>().Any(u => u.IsPrimaryKey);
                bool rowid = cd.IdentityOptions != null && type != null && type.IsIntegerType && type.Name != "bit" && !rowidUsed &&
                             (columnPk || (pkColumn != null && pkColumn.Equals(cd.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase)));
                if (rowid) rowidUsed = true;
                parts.Add(ColumnSql(cd, t, rowid, false, out _));
            }
            // Table-level CHECK constraints are left out here, while SQL Server enforces them.
            foreach (var c in def.TableConstraints)
            {
                switch (c)
                {
                    case UniqueConstraintDefinition u:
                        if (u.IsPrimaryKey && rowidUsed) break;
                        parts.Add((u.IsPrimaryKey ? "PRIMARY KEY (" : "UNIQUE (") + Cols(u.Columns) + ")");
                        break;
                    case ForeignKeyConstraintDefinition f:
                        parts.Add((f.ConstraintIdentifier != null ? "CONSTRAINT " + Translator.Quote(f.ConstraintIdentifier.Value) + " " : "") + ForeignKeySql(f, f.Columns));
                        break;
                }
            }
            Run("CREATE " + (temp ? "TEMP " : "") + "TABLE " + Translator.Quote(table) + " (" + string.Join(", ", parts) + ")");
            foreach (var ix in def.Indexes)
            {
                Run("CREATE " + (ix.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Quote(table + "." + ix.Name.Value) + " ON " + Translator.Quote(table) + " (" + Cols(ix.Columns) + ")");
            }
            SchemaChanged();
        }

        private void AlterTableAdd(AlterTableAddTableElementStatement at, Translator t)
        {
            string table = Translator.PlainTableName(at.SchemaObjectName);
            foreach (var cd in at.Definition.ColumnDefinitions)
            {
                string sql = ColumnSql(cd, t, false, true, out string postUpdate);
                Run("ALTER TABLE " + Translator.Quote(table) + " ADD COLUMN " + sql, t);
                if (postUpdate != null)
                {
                    // SQLite adds no column with a computed default: fill it, then put the default and
                    // NOT NULL into the table's definition.
                    Run("UPDATE " + Translator.Quote(table) + " SET " + Translator.Quote(cd.ColumnIdentifier.Value) + " = " + postUpdate, t);
                    string full = ColumnSql(cd, t, false, false, out _);
                    EditTableSql(table, old => { int at = old.LastIndexOf(sql, StringComparison.Ordinal); return at < 0 ? old : old.Substring(0, at) + full + old.Substring(at + sql.Length); });
                }
            }
            foreach (var c in at.Definition.TableConstraints)
            {
                switch (c)
                {
                    case UniqueConstraintDefinition u:
                        Run("CREATE UNIQUE INDEX " + Translator.Quote(table + "." + (u.ConstraintIdentifier?.Value ?? "UQ_" + Guid.NewGuid().ToString("N"))) +
                            " ON " + Translator.Quote(table) + " (" + Cols(u.Columns) + ")");
                        break;
                    case DefaultConstraintDefinition dc when dc.Column != null:
                        {
                            // ADD CONSTRAINT ... DEFAULT (x) FOR col: the default goes into the column's definition.
                            var cols = TableColumns(table);
                            if (cols == null || !cols.TryGetValue(dc.Column.Value, out var declared)) throw new SqlError(1752, "Column '" + dc.Column.Value + "' in table '" + table + "' is invalid for creating a default constraint.");
                            string head = Translator.Quote(dc.Column.Value) + " " + declared;
                            string defaultSql = " DEFAULT (" + t.Render(dc.Expression) + ")";
                            EditTableSql(table, old =>
                            {
                                int at = old.IndexOf(head, StringComparison.OrdinalIgnoreCase);
                                return at < 0 ? old : old.Substring(0, at + head.Length) + defaultSql + old.Substring(at + head.Length);
                            });
                            break;
                        }
                    case ForeignKeyConstraintDefinition f:
                        {
                            string constraint = (f.ConstraintIdentifier != null ? "CONSTRAINT " + Translator.Quote(f.ConstraintIdentifier.Value) + " " : "") + ForeignKeySql(f, f.Columns);
                            EditTableSql(table, old => { int close = old.LastIndexOf(')'); return old.Substring(0, close) + ", " + constraint + old.Substring(close); });
                        }
                        break;
                }
            }
            SchemaChanged();
        }

        /// <summary>Changes a table's definition where rows are stored the same way (a foreign key, a
        /// column default) by editing its CREATE statement in the schema, as SQLite's ALTER TABLE notes describe.</summary>
        private void EditTableSql(string table, Func<string, string> edit)
        {
            using (var cmd = Connection.CreateCommand())
            {
                cmd.CommandText = "SELECT sql FROM main.sqlite_master WHERE type = 'table' AND name = $t COLLATE NOCASE";
                cmd.Parameters.AddWithValue("$t", table);
                string sql = cmd.ExecuteScalar() as string ?? throw new SqlError(4902, "Cannot find the object \"" + table + "\" because it does not exist or you do not have permissions.");
                string newSql = edit(sql);
                cmd.CommandText = "PRAGMA schema_version";
                long version = Convert.ToInt64(cmd.ExecuteScalar());
                cmd.CommandText = "PRAGMA writable_schema = ON";
                cmd.ExecuteNonQuery();
                try
                {
                    cmd.CommandText = "UPDATE main.sqlite_master SET sql = $s WHERE type = 'table' AND name = $t COLLATE NOCASE";
                    cmd.Parameters.AddWithValue("$s", newSql);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    cmd.CommandText = "PRAGMA schema_version = " + (version + 1);
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd.CommandText = "PRAGMA writable_schema = OFF";
                    cmd.ExecuteNonQuery();
                }
            }
        }

        private void AlterTableDrop(AlterTableDropTableElementStatement ad, Translator t)
        {
            string table = Translator.PlainTableName(ad.SchemaObjectName);
            foreach (var e in ad.AlterTableDropTableElements)
            {
                string name = e.Name.Value;
                if (e.TableElementType == TableElementType.Column)
                {
                    // SQLite refuses to drop an indexed column: drop its indexes first.
                    var indexes = new List<string>();
                    using (var cmd = Connection.CreateCommand())
                    {
                        cmd.CommandText = "SELECT DISTINCT il.name FROM pragma_index_list($t) il JOIN pragma_index_info(il.name) ii WHERE ii.name = $c COLLATE NOCASE AND il.origin = 'c'";
                        cmd.Parameters.AddWithValue("$t", table);
                        cmd.Parameters.AddWithValue("$c", name);
                        using (var r = cmd.ExecuteReader()) while (r.Read()) indexes.Add(r.GetString(0));
                    }
                    // SQL Server refuses to drop a column that an index uses, with errors 5074 and
                    // 4922. Here those indexes are dropped along with the column.
                    foreach (var ix in indexes) Run("DROP INDEX " + Translator.Quote(ix));
                    Run("ALTER TABLE " + Translator.Quote(table) + " DROP COLUMN " + Translator.Quote(name));
                }
                else
                {
                    // Constraints: a unique constraint made as an index goes; keys and defaults stay in the table.
                    Run("DROP INDEX IF EXISTS " + Translator.Quote(table + "." + name));
                }
            }
            SchemaChanged();
        }

        private void CreateIndex(CreateIndexStatement ci, Translator t)
        {
            string table = Translator.PlainTableName(ci.OnName);
            // INCLUDE columns are not carried into the index; SQL Server also stores them in the
            // index's leaf level.
            Run("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + Translator.Quote(table + "." + ci.Name.Value) + " ON " + Translator.Quote(table) +
                " (" + Cols(ci.Columns) + ")" + (ci.FilterPredicate != null ? " WHERE " + t.Render(ci.FilterPredicate) : ""), t);
            SchemaChanged();
        }

        private void DropIndex(DropIndexStatement di)
        {
            foreach (var clause in di.DropIndexClauses)
            {
                switch (clause)
                {
                    case DropIndexClause d:
                        Run("DROP INDEX " + (di.IsIfExists ? "IF EXISTS " : "") + Translator.Quote(Translator.PlainTableName(d.Object) + "." + d.Index.Value));
                        break;
                    case BackwardsCompatibleDropIndexClause b:
                        Run("DROP INDEX " + Translator.Quote(Translator.PlainTableName(new SchemaObjectName { Identifiers = { b.Index.SchemaIdentifier ?? new Identifier { Value = "dbo" }, b.Index.BaseIdentifier } }) + "." + b.Index.ChildIdentifier.Value));
                        break;
                }
            }
            SchemaChanged();
        }
    }
}
