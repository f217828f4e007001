// Stand-in for SQL Server (not the product's code): the databases, one SQLite file each
// (<data folder>/<name>.db), and what every SQLite connection gets on opening: the T-SQL
// functions the translated SQL calls and the catalogue views (sys.*, INFORMATION_SCHEMA.*).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal sealed class Databases
    {
        public static readonly string[] SystemDatabases = { "master", "tempdb", "model", "msdb" };
        public readonly string Folder;
        private readonly object _lock = new object();

        public Databases(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Directory.CreateDirectory(Folder);
            for (int i = 0; i < SystemDatabases.Length; i++)
            {
                if (Find(SystemDatabases[i]) == null) Create(SystemDatabases[i], null, i + 1);
            }
        }

        /// <summary>Name of an existing database as stored (names match without regard to case); null if none.</summary>
        public string Find(string name)
        {
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) return null;
            foreach (var file in Directory.GetFiles(Folder, "*.db"))
            {
                string n = Path.GetFileNameWithoutExtension(file);
                if (n.Equals(name, StringComparison.OrdinalIgnoreCase)) return n;
            }
            return null;
        }

        public List<string> All() => Directory.GetFiles(Folder, "*.db").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToList();

        private string PathOf(string name) => Path.Combine(Folder, name + ".db");

        /// <summary>CREATE DATABASE: a new file; its id and whether it is case sensitive go in its header.</summary>
        public void Create(string name, string collation, int id = 0)
        {
            lock (_lock)
            {
                if (Find(name) != null) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                if (name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0) throw new SqlError(102, "Incorrect database name '" + name + "'.");
                if (id == 0) id = Math.Max(5, All().Select(DatabaseId).DefaultIfEmpty(4).Max() + 1);
                // Only case sensitivity is kept from the collation, stored as user_version 1 or 0.
                // Accent sensitivity and the rest of the collation name have no effect here,
                // unlike SQL Server.
                bool caseSensitive = collation != null && collation.IndexOf("_CS", StringComparison.OrdinalIgnoreCase) >= 0;
                using (var c = new SqliteConnection("Data Source=" + PathOf(name) + ";Pooling=False"))
                {
                    c.Open();
                    Exec(c, "PRAGMA journal_mode=WAL; PRAGMA application_id=" + id + "; PRAGMA user_version=" + (caseSensitive ? 1 : 0) + ";");
                }
            }
        }

        public void Drop(string name)
        {
            string found = Find(name) ?? throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.");
            if (SystemDatabases.Contains(found, StringComparer.OrdinalIgnoreCase)) throw new SqlError(3708, "Cannot drop the database '" + found + "' because it is a system database.");
            SqliteConnection.ClearAllPools();
            foreach (var suffix in new[] { "", "-wal", "-shm" })
            {
                if (File.Exists(PathOf(found) + suffix)) File.Delete(PathOf(found) + suffix);
            }
        }

        /// <summary>BACKUP DATABASE ... TO DISK: a consistent copy of the SQLite file (VACUUM INTO).</summary>
        public void Backup(string name, string file)
        {
            string found = Find(name) ?? throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            // An existing file is deleted first, so a second backup replaces the first one. SQL
            // Server by default (NOINIT) appends the new backup set to the existing media.
            if (File.Exists(file)) File.Delete(file);
            using (var c = new SqliteConnection("Data Source=" + PathOf(found) + ";Mode=ReadOnly;Pooling=False"))
            {
                c.Open();
                RegisterCollations(c);
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "VACUUM INTO $f";
                    cmd.Parameters.AddWithValue("$f", Path.GetFullPath(file));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>RESTORE DATABASE ... FROM DISK: the backup file's pages are copied into the database's file (SQLite's
        /// backup), so that sessions which have the database open keep it and read what was restored.</summary>
        public void Restore(string name, string file)
        {
            if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
            var header = new byte[16];
            using (var f = File.OpenRead(file)) f.Read(header, 0, 16);
            // Only SQLite files are accepted as backups here, not SQL Server backup media.
            if (Encoding.ASCII.GetString(header, 0, 15) != "SQLite format 3") throw new SqlError(3241, "The media family on device '" + file + "' is incorrectly formed. SQL Server cannot process this media family.");
            string found = Find(name);
            // Every system database is refused here with the master message. SQL Server refuses
            // only master this way and can restore msdb or model normally.
            if (found != null && SystemDatabases.Contains(found, StringComparer.OrdinalIgnoreCase)) throw new SqlError(3108, "To restore the master database, the server must be running in single-user mode.");
            int id = found != null ? DatabaseId(found) : 0;
            string target = found ?? name;
            if (id == 0) id = Math.Max(5, All().Where(n => !n.Equals(target, StringComparison.OrdinalIgnoreCase)).Select(DatabaseId).DefaultIfEmpty(4).Max() + 1);
            using (var backup = new SqliteConnection("Data Source=" + file + ";Mode=ReadOnly;Pooling=False"))
            using (var c = new SqliteConnection("Data Source=" + PathOf(target) + ";Pooling=False"))
            {
                backup.Open();
                c.Open();
                Exec(c, "PRAGMA busy_timeout=60000;");
                // The pages are copied over the database even while other sessions use it. SQL
                // Server refuses to restore over a database that is in use.
                backup.BackupDatabase(c);
                Exec(c, "PRAGMA journal_mode=WAL; PRAGMA application_id=" + id + ";");
            }
        }

        public int DatabaseId(string name)
        {
            string found = Find(name);
            if (found == null) return 0;
            int sys = Array.FindIndex(SystemDatabases, s => s.Equals(found, StringComparison.OrdinalIgnoreCase));
            if (sys >= 0) return sys + 1;
            using (var c = new SqliteConnection("Data Source=" + PathOf(found) + ";Mode=ReadOnly;Pooling=False"))
            {
                c.Open();
                using (var cmd = c.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA application_id";
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }

        public string NameOf(int id) => All().FirstOrDefault(n => DatabaseId(n) == id);

        public static void Exec(SqliteConnection c, string sql)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Opens a database for a session, with the T-SQL functions and catalogue views.</summary>
        public SqliteConnection Open(string name, Session session)
        {
            string found = Find(name) ?? throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            var c = new SqliteConnection("Data Source=" + PathOf(found) + ";Mode=ReadWrite;Pooling=False;Default Timeout=60");
            c.Open();
            Exec(c, "PRAGMA busy_timeout=60000; PRAGMA journal_mode=WAL; PRAGMA foreign_keys=ON; PRAGMA recursive_triggers=ON; " +
                    "CREATE TABLE IF NOT EXISTS main.__standin_procedures (name TEXT PRIMARY KEY COLLATE NOCASE, definition TEXT NOT NULL);");
            RegisterCollations(c);
            RegisterFunctions(c, found, session);
            Exec(c, CatalogueSql(found));
            return c;
        }

        public bool IsCaseSensitive(SqliteConnection c)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "PRAGMA main.user_version";
                return Convert.ToInt32(cmd.ExecuteScalar()) == 1;
            }
        }

        public void Attach(SqliteConnection c, string name)
        {
            string found = Find(name) ?? throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "SELECT count(*) FROM pragma_database_list WHERE name = $n COLLATE NOCASE";
                cmd.Parameters.AddWithValue("$n", name);
                if (Convert.ToInt32(cmd.ExecuteScalar()) > 0) return;
                cmd.CommandText = "ATTACH DATABASE $f AS " + Translator.Quote(name);
                cmd.Parameters.AddWithValue("$f", PathOf(found));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Fills temp."sys.databases" from the data folder.</summary>
        public void RefreshDatabaseList(SqliteConnection c)
        {
            using (var cmd = c.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM temp.\"sys.databases\"";
                cmd.ExecuteNonQuery();
                // collation_name is always Latin1_General_CI_AS here, even for a database created
                // case sensitive, and compatibility_level is always 150. SQL Server shows each
                // database's own values.
                cmd.CommandText = "INSERT INTO temp.\"sys.databases\" (name, database_id, collation_name, state, state_desc, create_date, compatibility_level) " +
                                  "VALUES ($n, $i, 'Latin1_General_CI_AS', 0, 'ONLINE', $d, 150)";
                var n = cmd.Parameters.Add("$n", SqliteType.Text);
                var i = cmd.Parameters.Add("$i", SqliteType.Integer);
                var d = cmd.Parameters.Add("$d", SqliteType.Text);
                foreach (var db in All())
                {
                    n.Value = db;
                    i.Value = DatabaseId(db);
                    d.Value = Values.FormatDate(File.GetCreationTime(PathOf(db)));
                    cmd.ExecuteNonQuery();
                }
                cmd.Parameters.Clear();
                cmd.CommandText = "DELETE FROM temp.\"sys.master_files\"; " +
                                  "INSERT INTO temp.\"sys.master_files\" SELECT database_id, 1, name, $folder || name || '.db', 0, 'ROWS', 'ONLINE' FROM temp.\"sys.databases\"; " +
                                  "INSERT INTO temp.\"sys.master_files\" SELECT database_id, 2, name || '_log', $folder || name || '.db-wal', 1, 'LOG', 'ONLINE' FROM temp.\"sys.databases\";";
                cmd.Parameters.AddWithValue("$folder", Folder + Path.DirectorySeparatorChar);
                cmd.ExecuteNonQuery();
            }
        }

        private static string CatalogueSql(string db)
        {
            string dbLiteral = "'" + db.Replace("'", "''") + "'";
            const string userTables = "main.sqlite_master m WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_standin!_%' ESCAPE '!'";
            const string userObjects = "m.type IN ('table','view') AND m.name NOT LIKE 'sqlite!_%' ESCAPE '!' AND m.name NOT LIKE '!_!_standin!_%' ESCAPE '!'";
            // sys.default_constraints, sys.foreign_keys, sys.check_constraints,
            // sys.extended_properties and sys.triggers are always empty here, and every index
            // shows as NONCLUSTERED. SQL Server lists the real objects and index types.
            return
                "CREATE TEMP TABLE \"sys.databases\" (name TEXT COLLATE NOCASE, database_id INTEGER, collation_name TEXT, state INTEGER, state_desc TEXT, create_date TEXT, compatibility_level INTEGER);" +
                "CREATE TEMP TABLE \"sys.master_files\" (database_id INTEGER, file_id INTEGER, name TEXT COLLATE NOCASE, physical_name TEXT, type INTEGER, type_desc TEXT, state_desc TEXT);" +
                "CREATE TEMP VIEW \"sys.schemas\" AS SELECT 'dbo' AS name, 1 AS schema_id, 1 AS principal_id UNION ALL SELECT 'sys', 4, 4 UNION ALL SELECT 'INFORMATION_SCHEMA', 3, 3;" +
                "CREATE TEMP VIEW \"sys.tables\" AS SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, 1 AS schema_id, 'U' AS type, 'USER_TABLE' AS type_desc, 0 AS is_ms_shipped, NULL AS create_date, NULL AS modify_date FROM " + userTables + ";" +
                "CREATE TEMP VIEW \"sys.views\" AS SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, 1 AS schema_id, 'V' AS type, 'VIEW' AS type_desc FROM main.sqlite_master m WHERE m.type = 'view';" +
                "CREATE TEMP VIEW \"sys.objects\" AS SELECT m.name COLLATE NOCASE AS name, m.rowid AS object_id, 1 AS schema_id, 0 AS parent_object_id, " +
                "CASE m.type WHEN 'table' THEN 'U' ELSE 'V' END AS type, CASE m.type WHEN 'table' THEN 'USER_TABLE' ELSE 'VIEW' END AS type_desc, 0 AS is_ms_shipped " +
                "FROM main.sqlite_master m WHERE " + userObjects + " UNION ALL SELECT p.name, -p.rowid, 1, 0, 'P', 'SQL_STORED_PROCEDURE', 0 FROM main.__standin_procedures p;" +
                "CREATE TEMP VIEW \"sys.all_objects\" AS SELECT * FROM \"sys.objects\";" +
                "CREATE TEMP VIEW \"sys.columns\" AS SELECT m.rowid AS object_id, p.name COLLATE NOCASE AS name, p.cid + 1 AS column_id, " +
                "CASE WHEN p.\"notnull\" = 0 AND p.pk = 0 THEN 1 ELSE 0 END AS is_nullable, CASE WHEN upper(p.type) = 'INTEGER' AND p.pk = 1 THEN 1 ELSE 0 END AS is_identity, " +
                "0 AS is_computed, 0 AS default_object_id, p.type AS type_name FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type IN ('table','view');" +
                "CREATE TEMP VIEW \"sys.indexes\" AS SELECT m.rowid AS object_id, substr(i.name, length(m.name) + 2) COLLATE NOCASE AS name, i.seq + 1 AS index_id, i.\"unique\" AS is_unique, " +
                "CASE i.origin WHEN 'pk' THEN 1 ELSE 0 END AS is_primary_key, 2 AS type, 'NONCLUSTERED' AS type_desc FROM main.sqlite_master m JOIN pragma_index_list(m.name) i WHERE m.type = 'table';" +
                "CREATE TEMP VIEW \"sys.default_constraints\" AS SELECT NULL AS name, NULL AS object_id, NULL AS parent_object_id, NULL AS parent_column_id, NULL AS definition WHERE 0;" +
                "CREATE TEMP VIEW \"sys.foreign_keys\" AS SELECT NULL AS name, NULL AS object_id, NULL AS parent_object_id, NULL AS referenced_object_id WHERE 0;" +
                "CREATE TEMP VIEW \"sys.check_constraints\" AS SELECT NULL AS name, NULL AS object_id, NULL AS parent_object_id WHERE 0;" +
                "CREATE TEMP VIEW \"sys.procedures\" AS SELECT p.name COLLATE NOCASE AS name, -p.rowid AS object_id, 1 AS schema_id, 'P' AS type, 'SQL_STORED_PROCEDURE' AS type_desc FROM main.__standin_procedures p;" +
                "CREATE TEMP VIEW \"sys.extended_properties\" AS SELECT NULL AS major_id, NULL AS minor_id, NULL AS class, NULL AS name, NULL AS value WHERE 0;" +
                "CREATE TEMP VIEW \"sys.triggers\" AS SELECT NULL AS name, NULL AS object_id, NULL AS parent_id WHERE 0;" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.TABLES\" AS SELECT " + dbLiteral + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, " +
                "CASE m.type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE FROM main.sqlite_master m WHERE " + userObjects + ";" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.COLUMNS\" AS SELECT " + dbLiteral + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, " +
                "p.cid + 1 AS ORDINAL_POSITION, p.dflt_value AS COLUMN_DEFAULT, CASE WHEN p.\"notnull\" = 0 AND p.pk = 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, " +
                "tsql_typename(p.type) AS DATA_TYPE, tsql_typelength(p.type) AS CHARACTER_MAXIMUM_LENGTH, tsql_typeprecision(p.type) AS NUMERIC_PRECISION, tsql_typescale(p.type) AS NUMERIC_SCALE " +
                "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE " + userObjects + ";" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.VIEWS\" AS SELECT " + dbLiteral + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, m.name COLLATE NOCASE AS TABLE_NAME, m.sql AS VIEW_DEFINITION FROM main.sqlite_master m WHERE m.type = 'view';" +
                "CREATE TEMP VIEW \"INFORMATION_SCHEMA.ROUTINES\" AS SELECT p.name COLLATE NOCASE AS ROUTINE_NAME, 'dbo' AS ROUTINE_SCHEMA, 'PROCEDURE' AS ROUTINE_TYPE, p.definition AS ROUTINE_DEFINITION FROM main.__standin_procedures p;";
        }

        // ---------------------------------------------------------------- T-SQL functions

        private static bool IsNull(object v) => v == null || v is DBNull;

        private static DateTime? Date(object v)
        {
            if (IsNull(v)) return null;
            // A value that cannot be read as a date becomes null here, so YEAR, DATEADD and the
            // rest give null. SQL Server raises a conversion error instead.
            try { return Values.ToDateTime(v); } catch { return null; }
        }

        private static object DateResult(DateTime? d) => d.HasValue ? Values.FormatDate(d.Value) : null;

        /// <summary>SQL Server compares strings ignoring trailing spaces; tsql_ci also ignores case.
        /// Text columns get one of the two, after the database's (or the column's) collation.</summary>
        public static void RegisterCollations(SqliteConnection c)
        {
            // Comparison is ordinal after trimming, not SQL Server's linguistic collation order.
            // For example, 'é' sorts after 'z' here.
            c.CreateCollation("tsql_ci", (x, y) => string.Compare(x.TrimEnd(' '), y.TrimEnd(' '), StringComparison.OrdinalIgnoreCase));
            c.CreateCollation("tsql_cs", (x, y) => string.CompareOrdinal(x.TrimEnd(' '), y.TrimEnd(' ')));
        }

        private void RegisterFunctions(SqliteConnection c, string db, Session session)
        {
            c.CreateFunction("getdate", () => Values.FormatDate(DateTime.Now));
            c.CreateFunction("sysdatetime", () => Values.FormatDate(DateTime.Now));
            // SYSDATETIMEOFFSET gives local time with no time-zone offset here. SQL Server returns
            // a datetimeoffset that carries the offset.
            c.CreateFunction("sysdatetimeoffset", () => Values.FormatDate(DateTime.Now));
            c.CreateFunction("getutcdate", () => Values.FormatDate(DateTime.UtcNow));
            c.CreateFunction("sysutcdatetime", () => Values.FormatDate(DateTime.UtcNow));
            c.CreateFunction("newid", () => Guid.NewGuid().ToString("D").ToUpperInvariant());
            // NEWSEQUENTIALID gives a random GUID here, just like NEWID. In SQL Server it gives
            // one greater than those it generated before.
            c.CreateFunction("newsequentialid", () => Guid.NewGuid().ToString("D").ToUpperInvariant());
            c.CreateFunction("db_name", () => db);
            c.CreateFunction("db_name", (object id) => IsNull(id) ? db : NameOf(Convert.ToInt32(id)));
            c.CreateFunction("db_id", () => (object)DatabaseId(db));
            c.CreateFunction("db_id", (object n) => IsNull(n) ? null : DatabaseId(Convert.ToString(n)) is int i && i > 0 ? i : (object)null);
            c.CreateFunction("serverproperty", (object p) => ServerProperty(Convert.ToString(p)));
            c.CreateFunction("suser_sname", () => session.User);
            c.CreateFunction("suser_name", () => session.User);
            c.CreateFunction("user_name", () => "dbo");
            c.CreateFunction("host_name", () => session.HostName);
            c.CreateFunction("app_name", () => session.AppName);
            c.CreateFunction("applock_mode", (object principal, object resource, object owner) => AppLockMode(db, Values.ToText(resource), session));
            c.CreateFunction("applock_test", (object principal, object resource, object mode, object owner) => TestAppLock(db, Values.ToText(resource), session, Values.ToText(mode)) ? 1L : 0L);
            // IS_MEMBER, IS_SRVROLEMEMBER and HAS_DBACCESS always answer 1 here. SQL Server checks
            // actual membership or access.
            c.CreateFunction("is_member", (object r) => 1L);
            // COL_NAME always gives null here. SQL Server returns the column's name.
            c.CreateFunction("col_name", (object table, object column) => (string)null);
            c.CreateFunction("is_srvrolemember", (object r) => 1L);
            c.CreateFunction("has_dbaccess", (object r) => 1L);
            c.CreateFunction("tsql_objname", (object n) =>
            {
                if (IsNull(n)) return null;
                var parts = Convert.ToString(n).Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToList();
                string name = parts.Last();
                if (parts.Count >= 2 && !parts[parts.Count - 2].Equals("dbo", StringComparison.OrdinalIgnoreCase) && parts[parts.Count - 2].Length > 0)
                    name = parts[parts.Count - 2] + "." + name;
                return name;
            });
            c.CreateFunction("len", (object s) => IsNull(s) ? null : (object)(long)Values.ToText(s).TrimEnd(' ').Length);
            // Every string counts 2 bytes per character and every other non-binary value 8 bytes.
            // SQL Server counts by type, for example 1 byte per character for varchar and 4 for
            // int.
            c.CreateFunction("datalength", (object s) => IsNull(s) ? null : (object)(long)(s is byte[] b ? b.Length : s is string str ? str.Length * 2 : 8));
            c.CreateFunction("charindex", (object a, object b) => CharIndex(a, b, 1L));
            c.CreateFunction("str", (object v) => Str(v, 10L, 0L));
            c.CreateFunction("str", (object v, object length) => Str(v, length, 0L));
            c.CreateFunction("str", (object v, object length, object decimals) => Str(v, length, decimals));
            c.CreateFunction("charindex", (object a, object b, object start) => CharIndex(a, b, start));
            // A negative count gives an empty string here, for LEFT and for RIGHT below. SQL
            // Server raises an invalid length error instead.
            c.CreateFunction("tsql_left", (object s, object n) => IsNull(s) || IsNull(n) ? null : Values.ToText(s).Substring(0, Math.Max(0, Math.Min(Values.ToText(s).Length, Convert.ToInt32(n)))));
            c.CreateFunction("tsql_right", (object s, object n) =>
            {
                if (IsNull(s) || IsNull(n)) return null;
                string str = Values.ToText(s);
                int k = Math.Max(0, Math.Min(str.Length, Convert.ToInt32(n)));
                return str.Substring(str.Length - k);
            });
            c.CreateFunction("tsql_text", (object v) => IsNull(v) ? null : (object)Values.ToText(v));
            c.CreateFunction("tsql_datetime", (object v) => DateResult(Date(v)));
            c.CreateFunction("tsql_datestyle", (object v, object style) => DateStyle(v, style));
            c.CreateFunction("tsql_date", (object v) => DateResult(Date(v)?.Date));
            c.CreateFunction("tsql_time", (object v) => Date(v)?.TimeOfDay.ToString("c", CultureInfo.InvariantCulture));
            c.CreateFunction("year", (object v) => (object)Date(v)?.Year);
            c.CreateFunction("month", (object v) => (object)Date(v)?.Month);
            c.CreateFunction("day", (object v) => (object)Date(v)?.Day);
            c.CreateFunction("dateadd", (object part, object n, object d) => IsNull(n) ? null : DateResult(DateAdd(Convert.ToString(part), Convert.ToDouble(n), Date(d))));
            c.CreateFunction("datediff", (object part, object a, object b) => DateDiff(Convert.ToString(part), Date(a), Date(b)));
            c.CreateFunction("datepart", (object part, object d) => DatePart(Convert.ToString(part), Date(d)));
            // DATENAME gives the number as text for every part here, for example 3 for March. SQL
            // Server gives month and weekday names.
            c.CreateFunction("datename", (object part, object d) => Values.ToText(DatePart(Convert.ToString(part), Date(d))));
            // CEILING and FLOOR always give a double here. SQL Server returns the argument's own
            // type, so an int stays an int.
            c.CreateFunction("ceiling", (object v) => IsNull(v) ? null : (object)Math.Ceiling(Convert.ToDouble(v)));
            c.CreateFunction("floor", (object v) => IsNull(v) ? null : (object)Math.Floor(Convert.ToDouble(v)));
            c.CreateFunction("power", (object a, object b) => IsNull(a) || IsNull(b) ? null : (object)Math.Pow(Convert.ToDouble(a), Convert.ToDouble(b)));
            c.CreateFunction("sqrt", (object a) => IsNull(a) ? null : (object)Math.Sqrt(Convert.ToDouble(a)));
            // A negative count gives an empty string here, for REPLICATE and for SPACE below. SQL
            // Server returns NULL.
            c.CreateFunction("replicate", (object s, object n) => IsNull(s) || IsNull(n) ? null : string.Concat(Enumerable.Repeat(Values.ToText(s), Math.Max(0, Convert.ToInt32(n)))));
            c.CreateFunction("space", (object n) => IsNull(n) ? null : new string(' ', Math.Max(0, Convert.ToInt32(n))));
            c.CreateFunction("reverse", (object s) => IsNull(s) ? null : new string(Values.ToText(s).Reverse().ToArray()));
            c.CreateFunction("stuff", (object s, object start, object length, object with) =>
            {
                if (IsNull(s) || IsNull(start) || IsNull(length)) return null;
                string str = Values.ToText(s);
                int st = Convert.ToInt32(start) - 1, len = Convert.ToInt32(length);
                if (st < 0 || st > str.Length) return null;
                return str.Substring(0, st) + (IsNull(with) ? "" : Values.ToText(with)) + str.Substring(Math.Min(str.Length, st + len));
            });
            c.CreateFunction("isnumeric", (object v) => IsNull(v) ? 0L : double.TryParse(Values.ToText(v), NumberStyles.Any, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
            c.CreateFunction("concat", (object[] args) => string.Concat(args.Select(a => IsNull(a) ? "" : Values.ToText(a))));
            // A name of any length is quoted here. SQL Server's QUOTENAME returns NULL for input
            // longer than 128 characters.
            c.CreateFunction("quotename", (object s) => IsNull(s) ? null : "[" + Values.ToText(s).Replace("]", "]]") + "]");
            c.CreateFunction("tsql_typename", (object t) => SqlType.Parse(Values.ToText(t))?.Name ?? Values.ToText(t)?.ToLowerInvariant());
            c.CreateFunction("tsql_typelength", (object t) =>
            {
                var st = SqlType.Parse(Values.ToText(t));
                return st != null && (st.IsStringType || SqlType.IsBinary(st.Name)) ? (object)(long)st.Length : null;
            });
            c.CreateFunction<object, object>("tsql_typeprecision", (object t) =>
            {
                var st = SqlType.Parse(Values.ToText(t));
                if (st == null) return null;
                switch (st.Name)
                {
                    case "decimal": case "numeric": return (long)st.Precision;
                    case "int": return 10L; case "bigint": return 19L; case "smallint": return 5L; case "tinyint": return 3L;
                    case "float": return 53L; case "real": return 24L; case "money": return 19L;
                    default: return null;
                }
            });
            c.CreateFunction("tsql_typescale", (object t) =>
            {
                var st = SqlType.Parse(Values.ToText(t));
                return st != null && (st.Name == "decimal" || st.Name == "numeric") ? (object)(long)st.Scale : st != null && st.IsIntegerType ? (object)0L : null;
            });
        }

        private static object DateStyle(object v, object style)
        {
            if (IsNull(v)) return null;
            if (!(v is string s) || !System.Text.RegularExpressions.Regex.IsMatch(s, @"^\d{4}-\d{2}-\d{2}")) return Values.ToText(v);
            var d = Values.ToDateTime(s);
            string format;
            switch (IsNull(style) ? 0 : Convert.ToInt32(style))
            {
                case 1: format = "MM/dd/yy"; break;
                case 101: format = "MM/dd/yyyy"; break;
                case 2: format = "yy.MM.dd"; break;
                case 102: format = "yyyy.MM.dd"; break;
                case 3: format = "dd/MM/yy"; break;
                case 103: format = "dd/MM/yyyy"; break;
                case 4: format = "dd.MM.yy"; break;
                case 104: format = "dd.MM.yyyy"; break;
                case 5: format = "dd-MM-yy"; break;
                case 105: format = "dd-MM-yyyy"; break;
                case 8: case 108: format = "HH:mm:ss"; break;
                case 10: format = "MM-dd-yy"; break;
                case 110: format = "MM-dd-yyyy"; break;
                case 11: format = "yy/MM/dd"; break;
                case 111: format = "yyyy/MM/dd"; break;
                case 12: format = "yyMMdd"; break;
                case 112: format = "yyyyMMdd"; break;
                case 23: format = "yyyy-MM-dd"; break;
                case 20: case 120: format = "yyyy-MM-dd HH:mm:ss"; break;
                case 21: case 25: case 121: format = "yyyy-MM-dd HH:mm:ss.fff"; break;
                case 126: case 127: format = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                // Style 0 and unlisted styles give the stored text unchanged here. SQL Server's
                // default style 0 gives the 'mon dd yyyy hh:miAM' form.
                default: return s;
            }
            return d.ToString(format, CultureInfo.InvariantCulture);
        }

        private static object ServerProperty(string p)
        {
            switch ((p ?? "").ToLowerInvariant())
            {
                case "engineedition": return 3L;
                case "edition": return "Developer Edition (64-bit)";
                case "productversion": return Session.ProductVersion;
                case "productlevel": return "RTM";
                case "servername": case "machinename": return "localhost";
                case "collation": return "Latin1_General_CI_AS";
                case "isintegratedsecurityonly": return 0L;
                default: return null;
            }
        }

        private static object CharIndex(object find, object within, object start)
        {
            if (IsNull(find) || IsNull(within)) return null;
            int st = Math.Max(1, IsNull(start) ? 1 : Convert.ToInt32(start));
            string w = Values.ToText(within), f = Values.ToText(find);
            if (st > w.Length + 1) return 0L;
            // The search is always case-insensitive here. SQL Server follows the collation, so
            // under a case-sensitive one it matches case exactly.
            return (long)(w.IndexOf(f, st - 1, StringComparison.OrdinalIgnoreCase) + 1);
        }

        /// <summary>STR(number [, length [, decimals]]): the number rounded to the decimals (fewer when it would not fit),
        /// right-aligned in length characters; stars when even the whole number does not fit.</summary>
        private static object Str(object v, object length, object decimals)
        {
            if (IsNull(v) || IsNull(length) || IsNull(decimals)) return null;
            int len = Convert.ToInt32(length);
            for (int dec = Math.Min(16, Convert.ToInt32(decimals)); dec >= 0; dec--)
            {
                string s = Math.Round(Convert.ToDouble(v), dec, MidpointRounding.AwayFromZero).ToString("F" + dec, CultureInfo.InvariantCulture);
                if (s.Length <= len) return s.PadLeft(len);
            }
            return new string('*', len);
        }

        private static string Part(string part)
        {
            switch ((part ?? "").ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                // Parts such as microsecond, nanosecond, iso_week and tzoffset raise error 155
                // here, though SQL Server supports them.
                default: throw new SqlError(155, "'" + part + "' is not a recognized datepart option.");
            }
        }

        private static DateTime? DateAdd(string part, double n, DateTime? d)
        {
            if (!d.HasValue) return null;
            var v = d.Value;
            int i = (int)n;
            switch (Part(part))
            {
                case "year": return v.AddYears(i);
                case "quarter": return v.AddMonths(3 * i);
                case "month": return v.AddMonths(i);
                case "dayofyear": case "day": case "weekday": return v.AddDays(i);
                case "week": return v.AddDays(7 * i);
                case "hour": return v.AddHours(i);
                case "minute": return v.AddMinutes(i);
                case "second": return v.AddSeconds(i);
                default: return v.AddMilliseconds(n);
            }
        }

        /// <summary>
        /// Results are long and never overflow here. SQL Server's DATEDIFF returns int and raises
        /// an overflow error, for example for milliseconds across more than about 24.8 days.
        /// </summary>
        private static object DateDiff(string part, DateTime? a, DateTime? b)
        {
            if (!a.HasValue || !b.HasValue) return null;
            DateTime x = a.Value, y = b.Value;
            switch (Part(part))
            {
                case "year": return (long)(y.Year - x.Year);
                case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
                case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
                case "dayofyear": case "day": case "weekday": return (long)(y.Date - x.Date).TotalDays;
                case "week": return (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7);
                case "hour": return (long)((y.Ticks / TimeSpan.TicksPerHour) - (x.Ticks / TimeSpan.TicksPerHour));
                case "minute": return (long)((y.Ticks / TimeSpan.TicksPerMinute) - (x.Ticks / TimeSpan.TicksPerMinute));
                case "second": return (long)((y.Ticks / TimeSpan.TicksPerSecond) - (x.Ticks / TimeSpan.TicksPerSecond));
                default: return (long)((y.Ticks / TimeSpan.TicksPerMillisecond) - (x.Ticks / TimeSpan.TicksPerMillisecond));
            }
        }

        private static object DatePart(string part, DateTime? d)
        {
            if (!d.HasValue) return null;
            var v = d.Value;
            switch (Part(part))
            {
                case "year": return (long)v.Year;
                case "quarter": return (long)((v.Month - 1) / 3 + 1);
                case "month": return (long)v.Month;
                case "dayofyear": return (long)v.DayOfYear;
                case "day": return (long)v.Day;
                case "week": return (long)CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(v, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                // Sunday always counts as 1 here. SQL Server follows SET DATEFIRST, so this
                // matches only its default setting of 7.
                case "weekday": return (long)v.DayOfWeek + 1;
                case "hour": return (long)v.Hour;
                case "minute": return (long)v.Minute;
                case "second": return (long)v.Second;
                default: return (long)v.Millisecond;
            }
        }

        /// <summary>Application locks (sp_getapplock), by database and resource: the mode and count each session holds.
        /// They are the session's whatever @LockOwner says, and let go when it ends or is reset.</summary>
        private readonly Dictionary<string, Dictionary<Session, (string Mode, int Count)>> _appLocks = new Dictionary<string, Dictionary<Session, (string, int)>>();

        /// <summary>sp_getapplock: 0 granted, 1 granted after waiting, -1 not granted within the timeout (ms; -1 waits on).
        /// Shared goes with other sessions' shared locks, any other mode with no other session's lock; a session never
        /// blocks itself, and keeps the stronger mode.</summary>
        public int GetAppLock(string db, string resource, Session session, string mode, int timeout)
        {
            var started = DateTime.UtcNow;
            for (int tries = 0; ; tries++)
            {
                lock (_appLocks)
                {
                    // Only Shared is compatible with another lock here, and only with Shared. SQL
                    // Server's matrix also lets some other modes coexist, for example Update with
                    // Shared, or IntentShared with IntentExclusive.
                    if (TestAppLock(db, resource, session, mode))
                    {
                        if (!_appLocks.TryGetValue(db + "|" + resource, out var holders)) _appLocks[db + "|" + resource] = holders = new Dictionary<Session, (string, int)>();
                        bool shared = mode.Equals("Shared", StringComparison.OrdinalIgnoreCase);
                        holders.TryGetValue(session, out var held);
                        holders[session] = (held.Count > 0 && shared ? held.Mode : shared ? "Shared" : mode, held.Count + 1);
                        return tries == 0 ? 0 : 1;
                    }
                }
                // Failure always returns -1 here. SQL Server's sp_getapplock can also return -2
                // (cancelled) or -3 (deadlock victim).
                if (timeout >= 0 && (DateTime.UtcNow - started).TotalMilliseconds >= timeout) return -1;
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>APPLOCK_TEST: whether the session could have the resource in this mode now.</summary>
        public bool TestAppLock(string db, string resource, Session session, string mode)
        {
            bool shared = mode.Equals("Shared", StringComparison.OrdinalIgnoreCase);
            lock (_appLocks) return !_appLocks.TryGetValue(db + "|" + resource, out var holders) || holders.All(h => h.Key == session || shared && h.Value.Mode == "Shared");
        }

        /// <summary>sp_releaseapplock: one of the session's holds on the resource; false if it holds none.</summary>
        public bool ReleaseAppLock(string db, string resource, Session session)
        {
            lock (_appLocks)
            {
                if (!_appLocks.TryGetValue(db + "|" + resource, out var holders) || !holders.TryGetValue(session, out var held)) return false;
                if (held.Count > 1) holders[session] = (held.Mode, held.Count - 1);
                else holders.Remove(session);
                return true;
            }
        }

        /// <summary>APPLOCK_MODE: the mode the session holds the resource in, or NoLock.</summary>
        public string AppLockMode(string db, string resource, Session session)
        {
            lock (_appLocks) return _appLocks.TryGetValue(db + "|" + resource, out var holders) && holders.TryGetValue(session, out var held) ? held.Mode : "NoLock";
        }

        /// <summary>Lets go of every application lock of a session that ends or is reset.</summary>
        public void ReleaseAppLocks(Session session)
        {
            lock (_appLocks) foreach (var holders in _appLocks.Values) holders.Remove(session);
        }
    }

    /// <summary>An error reported to the client as a SQL Server error number and message.</summary>
    internal sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Severity;
        public SqlError(int number, string message, byte severity = 16) : base(message) { Number = number; Severity = severity; }
    }
}
