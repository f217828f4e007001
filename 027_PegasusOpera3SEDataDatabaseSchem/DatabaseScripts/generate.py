#!/usr/bin/env python3
# Writes the SQL scripts the schema managers read as embedded resources (no file of the project held
# them), in their plainest working form, from what the project says about each table: the ORM models
# in 028 ([Table]/[Column]/property types) and, for tables with no model, the data dictionary in 007.
# Also writes src/CompanyDatabaseSchemaManager.Tables.cs (the company table list UpdateAllTables walks).
# Run from anywhere: python3 027_*/DatabaseScripts/generate.py
import base64, glob, hashlib, os, re, shutil

HERE = os.path.dirname(os.path.abspath(__file__))
PART = os.path.dirname(HERE)
ROOT = os.path.dirname(PART)
ORM = glob.glob(os.path.join(ROOT, '028_*', 'src'))[0]
DD = glob.glob(os.path.join(ROOT, '007_*', 'src', 'Opera3SE', 'Data', 'DataDictionaryAssistant', 'Databases'))[0]

CS_TYPES = {
    'string': 'varchar(max)', 'char': 'char(1)', 'decimal': 'numeric(20,6)', 'double': 'float', 'float': 'real',
    'bool': 'bit', 'boolean': 'bit', 'datetime': 'datetime', 'short': 'smallint', 'int16': 'smallint',
    'int': 'int', 'int32': 'int', 'long': 'bigint', 'int64': 'bigint', 'byte': 'tinyint', 'guid': 'uniqueidentifier',
    'byte[]': 'varbinary(max)', 'timespan': 'time',
}
DEFAULTS = {'varchar(max)': "''", 'char(1)': "''", 'numeric(20,6)': '0', 'float': '0', 'real': '0', 'bit': '0',
            'smallint': '0', 'int': '0', 'bigint': '0', 'tinyint': '0'}


def sql_type(cs):
    cs = cs.strip()
    nullable = cs.endswith('?') or cs.startswith('Nullable<')
    cs = re.sub(r'^Nullable<(.*)>$', r'\1', cs.replace('global::', '').replace('System.', '')).rstrip('?')
    t = CS_TYPES.get(cs.lower())
    if t is None:
        # Enums and other value types stored as their number.
        t = 'int'
    return t, nullable


COLUMN = r'(?:^|[\s,.])Column\(\(?\s*@?"(\w+)"'


def orm_tables():
    """table -> ordered {column: sql type, nullable}"""
    by_class = {}   # class name -> table name
    columns = {}    # class name -> list of (column, type, nullable)
    for f in sorted(glob.glob(os.path.join(ORM, '**', '*.cs'), recursive=True)):
        text = open(f, encoding='utf-8-sig', errors='ignore').read()
        cls = None
        attrs = []
        for line in text.splitlines():
            s = line.strip()
            m = re.match(r'(?:public |internal )?(?:abstract |sealed )?(?:partial )?class (\w+)', s)
            if m:
                # Nested helper classes (copy requests and the like) do not take the columns that follow.
                t = [re.match(r'Table\(\s*@?"(\w+)"', a) for a in attrs if a.startswith('Table(')]
                if cls is None or (t and t[0]):
                    cls = m.group(1)
                t = [re.match(r'Table\(\s*@?"(\w+)"', a) for a in attrs if a.startswith('Table(')]
                if t and t[0]:
                    by_class[cls] = t[0].group(1)
                attrs = []
                continue
            if s.startswith('['):
                attrs += [a.strip() for a in re.findall(r'\[([^\]]*)\]', s)]
                continue
            m = re.match(r'(?:virtual\s+)?public\s+(?:(?:virtual|override|new)\s+)*([\w.:<>\[\]?,]+)\s+(\w+)\s*(\{|$)', s)
            if m and cls:
                col = [a for a in attrs if re.search(COLUMN, a)]
                if col and not any(a.startswith('NotMapped') for a in attrs):
                    name = re.search(COLUMN, col[0]).group(1)
                    columns.setdefault(cls, []).append((name,) + sql_type(m.group(1)))
                attrs = []
                continue
            if s and not s.startswith('//'):
                attrs = []
    tables = {}
    for cls, table in by_class.items():
        cols = tables.setdefault(table, {})
        for name, t, n in columns.get(cls, []):
            cols.setdefault(name, (t, n))
    return tables


DD_KINDS = [('guid', 'uniqueidentifier'), ('uuid', 'uniqueidentifier'), ('memo', 'varchar(max)'), ('blob', 'varbinary(max)'),
            ('binary', 'varbinary(max)'), ('datetime', 'datetime'), ('date', 'datetime'), ('time', 'varchar(max)'),
            ('bool', 'bit'), ('logic', 'bit'), ('bit', 'bit'), ('yesno', 'bit'), ('truefalse', 'bit'),
            ('smallint', 'smallint'), ('int', 'int'), ('long', 'int'), ('auto', 'int'), ('identity', 'int'),
            ('numeric', 'numeric(20,6)'), ('decimal', 'numeric(20,6)'), ('double', 'float'), ('float', 'float'),
            ('real', 'float'), ('currency', 'numeric(20,6)'), ('money', 'numeric(20,6)'), ('amount', 'numeric(20,6)'),
            ('number', 'numeric(20,6)')]


def dd_tables(kind):
    tables = {}
    for f in glob.glob(os.path.join(DD, kind, 'Tables', '*.cs')):
        text = open(f, encoding='utf-8-sig', errors='ignore').read()
        m = re.search(r'TableName\s*(?:=>\s*|\{\s*get\s*\{\s*return\s*)"(\w+)"', text)
        if not m:
            continue
        cols = {}
        for fm in re.finditer(r'DataDictionaryAssistantField\("(\w+)",[^;]*?FieldDataTypes\.(\w+)', text):
            t = next((v for k, v in DD_KINDS if k in fm.group(2).lower()), 'varchar(max)')
            cols.setdefault(fm.group(1), (t, t == 'datetime'))
        tables[m.group(1)] = cols
    return tables


FIXED = {'id': ('int', False), 'datecreated': ('datetime', True), 'datemodified': ('datetime', True), 'state': ('smallint', False)}


def columns_for(table, orm, dd):
    cols = dict(orm.get(table) or {})
    if len(cols) <= 1 and len(dd.get(table) or {}) > len(cols):
        cols = dict(dd.get(table) or {})
        for k in FIXED:
            if k in cols:
                cols[k] = FIXED[k]
    cols['id'] = ('int', False)
    return cols


def column_sql(name, t, nullable):
    if name == 'id':
        return '[id] int NOT NULL'
    if nullable or t in ('varchar(max)', 'char(1)', 'datetime', 'uniqueidentifier', 'varbinary(max)', 'time'):
        d = DEFAULTS.get(t)
        return f'[{name}] {t} NULL' + (f' DEFAULT {d}' if d else '')
    return f'[{name}] {t} NOT NULL DEFAULT {DEFAULTS.get(t, 0)}'


def version_of(cols):
    h = hashlib.sha1(';'.join(f'{k} {v[0]} {v[1]}' for k, v in sorted(cols.items())).encode()).digest()
    return base64.b64encode(h).decode()[:27]


def crlf(s):
    return s.strip('\n').replace('\n', '\r\n') + '\r\n'


def write(path, text):
    os.makedirs(os.path.dirname(path), exist_ok=True)
    with open(path, 'w', newline='') as f:
        f.write(crlf(text))


VERSION_ROW = """IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = '{t}'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('{t}', @version, GETDATE())
END"""

HEAD = """-- {what} of table [{t}] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '{v}' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END"""


def table_scripts(folder, db, t, cols, v):
    body = ',\n'.join('        ' + column_sql(k, *cols[k]) for k in cols)
    create = HEAD.format(what='Creation', t=t, v=v) + f"""
IF @previewChangesOnly = 0 AND OBJECT_ID('[{t}]') IS NULL
    CREATE TABLE [{t}] (
{body},
        CONSTRAINT [PK_{t}] PRIMARY KEY ([id])
    )
""" + VERSION_ROW.format(t=t) + f"\nSELECT 'Created table {t}'"
    update = HEAD.format(what='Update', t=t, v=v) + '\n' + VERSION_ROW.format(t=t) + f"\nSELECT 'Table {t} is at version ' + @version"
    index = HEAD.format(what='Indexes', t=t, v=v).replace("+ CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END", '') + \
        '\n' + VERSION_ROW.format(t=t) + f"\nSELECT 'Indexes of {t}: primary key [id]'"
    perms = f"-- Permissions of table [{t}]: the roles get no grants beyond their membership.\nSELECT ''"
    for kind, text in (('CreateSchema', create), ('UpdateSchema', update), ('UpdateIndexes', index), ('UpdatePermissions', perms)):
        write(os.path.join(folder, f'{t}_{db}_{kind}.sql'), text)


def version_script(folder, db, version_id):
    write(os.path.join(folder, f'__DatabaseVersion_{db}_Update.sql'), f"""-- Records the {db.lower()} database version: 'Updating' while an update runs, the schema version when it ends.
DECLARE @isStartingUpdate bit
DECLARE @isPartialUpdate bit
DECLARE @version varchar(40)
SET @isStartingUpdate = 1
SET @isPartialUpdate = 0
IF OBJECT_ID('[__DatabaseVersion]') IS NULL
    CREATE TABLE [__DatabaseVersion] (
        [item] varchar(128) NOT NULL,
        [version_id] varchar(40) NOT NULL,
        [update_time] datetime NOT NULL,
        CONSTRAINT [PK___DatabaseVersion] PRIMARY KEY ([item])
    )
SET @version = CASE WHEN @isStartingUpdate = 1 THEN 'Updating' WHEN @isPartialUpdate = 1 THEN '{version_id}(P)' ELSE '{version_id}' END
UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'Database'
IF @@ROWCOUNT = 0
    INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('Database', @version, GETDATE())""")
    write(os.path.join(folder, f'TidyTables_{db}.sql'),
          "-- Tables not in the data dictionary: every table these scripts create is in it, so none is removed.\nSELECT ''")


def common_scripts(base, db):
    write(os.path.join(base, 'Views', 'RemoveAllViews.sql'),
          "-- Views: the plain schema creates none, so there is none to remove.\nSELECT ''")
    write(os.path.join(base, 'Security', 'UpdateUserRoles.sql'),
          "-- User roles: the plain schema keeps the database's own roles.\nSET NOCOUNT ON")


PROCS = {
    # GetNewRecordIdBatch / GetNewJXRecordIdBatch (ORM): hands out ids from the nextid table.
    'pgspTableIDGet': """-- Hands out @tnNumberToGet new record ids for a table from [nextid], starting at 1 for a table it has no row for.
IF OBJECT_ID('pgspTableIDGet') IS NOT NULL
    DROP PROCEDURE pgspTableIDGet
GO
CREATE PROCEDURE pgspTableIDGet @tnReturn int OUTPUT, @tnTablename char(30), @tnNumberToGet int, @tnRecordID int OUTPUT
AS
BEGIN
    DECLARE @table varchar(30)
    SET @table = RTRIM(@tnTablename)
    SET @tnRecordID = NULL
    SELECT @tnRecordID = [nextid] FROM [nextid] WHERE [tablename] = @table
    IF @tnRecordID IS NULL
    BEGIN
        SET @tnRecordID = 1
        INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
            VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, @table, @tnRecordID + @tnNumberToGet, GETDATE(), GETDATE(), 1)
    END
    ELSE
        UPDATE [nextid] SET [nextid] = [nextid] + @tnNumberToGet, [datemodified] = GETDATE() WHERE [tablename] = @table
    SET @tnReturn = 0
END
GO""",
}
PROCS['pgspJXTableIDGet'] = PROCS['pgspTableIDGet'].replace('pgspTableIDGet', 'pgspJXTableIDGet')
# OperaLockingApi (ORM): 0 answers "granted". The plain schema keeps no lock bookkeeping, so every request is granted.
for name, args in (('pgspLock', '@tcTable varchar(128), @tcRecord varchar(max)'), ('pgspUnlock', '@tcTable varchar(128), @tcRecord varchar(max)'),
                   ('pgspUse', '@tcTable varchar(128)'), ('pgspUseExclusive', '@tcTable varchar(128)'), ('pgspRelease', '@tcTables varchar(max)')):
    PROCS[name] = f"""-- Table and record locks: every request is granted (result 0); the plain schema keeps no lock bookkeeping.
IF OBJECT_ID('{name}') IS NOT NULL
    DROP PROCEDURE {name}
GO
CREATE PROCEDURE {name} @tnResult int OUTPUT, {args}
AS
BEGIN
    SET @tnResult = 0
END
GO"""


def main():
    orm = orm_tables()
    for d in ('System', 'Company'):
        shutil.rmtree(os.path.join(HERE, d), ignore_errors=True)

    # System: the tables and versions SystemDatabaseSchemaManager.UpdateAllTables names.
    sysmgr = open(os.path.join(PART, 'src', 'SystemDatabaseSchemaManager.cs')).read()
    base = os.path.join(HERE, 'System')
    dd = dd_tables('System')
    for t, v in re.findall(r'UpdateTable\("(\w+)", \d+, "([^"]+)"', sysmgr):
        table_scripts(os.path.join(base, 'SchemaUpdates'), 'System', t, columns_for(t, orm, dd), v)
    version_script(os.path.join(base, 'SchemaUpdates'), 'System', re.search(r'DatabaseVersionId \{ get; set; \} = "(\w+)"', sysmgr).group(1))
    common_scripts(base, 'System')
    for name, text in PROCS.items():
        write(os.path.join(base, 'SqlScripts', f'{name}_System.sql'), text)
    seeds = re.findall(r'DatabaseScripts\.System\.Seeding\.(\w+)_System_Seeding\.sql', sysmgr)
    for t in seeds:
        write(os.path.join(base, 'Seeding', f'{t}_System_Seeding.sql'), SEEDING.get(t, f"-- Table [{t}] needs no rows to start with.\nSET NOCOUNT ON"))

    # Company: the tables demodata seeding walks, plus nextid (374, the count UpdateDatabaseSchema reports).
    mgr = open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.cs')).read()
    seeded = re.findall(r'DatabaseScripts\.Company\.Seeding\.(\w+)_Company_Demodata\.sql', open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.3.cs')).read())
    company = sorted(set(seeded) | {'nextid'})
    base = os.path.join(HERE, 'Company')
    dd = dd_tables('Company')
    rows = []
    for t in company:
        cols = columns_for(t, orm, dd)
        v = version_of(cols)
        rows.append((t, v))
        table_scripts(os.path.join(base, 'SchemaUpdates'), 'Company', t, cols, v)
    version_script(os.path.join(base, 'SchemaUpdates'), 'Company', re.search(r'DatabaseVersionId \{ get; set; \} = "(\w+)"', open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.4.cs')).read()).group(1))
    common_scripts(base, 'Company')
    for name, text in PROCS.items():
        write(os.path.join(base, 'SqlScripts', f'{name}_Company.sql'), text)

    lines = ',\n'.join(f'            {{ "{t}", "{v}" }}' for t, v in rows)
    with open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.Tables.cs'), 'w') as f:
        f.write(CS.replace('@ROWS@', lines).replace('@COUNT@', str(len(rows))))
    print(len(rows), 'company tables,', len(seeds), 'system seeding scripts')


SEEDING = {
    # Opera.MakeDatabase (System) completes the system by updating this row's seed company server and database.
    'seqco': """-- The system's own company control row (system " 0", company "Z"), which Opera.MakeDatabase completes.
IF NOT EXISTS (SELECT 1 FROM [seqco] WHERE [sysid] = ' 0' AND [co_code] = 'Z')
    INSERT INTO [seqco] ([id], [sysid], [co_code], [co_name], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [seqco]), 0) + 1, ' 0', 'Z', 'System', GETDATE(), GETDATE(), 1)
-- pgspTableIDGet hands out the ids after it.
UPDATE [nextid] SET [nextid] = (SELECT MAX([id]) FROM [seqco]) + 1 WHERE [tablename] = 'seqco'
IF @@ROWCOUNT = 0
    INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, 'seqco', (SELECT MAX([id]) FROM [seqco]) + 1, GETDATE(), GETDATE(), 1)""",
}

CS = """using System.Collections.Generic;
using System.Data.SqlClient;
using Pegasus.Opera3SE.CodeGeneratorInterfaces;

namespace Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseSchemaModels
{
    public partial class CompanyDatabaseSchemaManager : ICompanyDatabaseSchemaManager, ICoreDatabaseSchemaManager
    {
        /// <summary>
        /// The @COUNT@ company tables and the version of each one's schema scripts, in update order
        /// (written with the scripts by DatabaseScripts/generate.py).
        /// </summary>
        private static readonly string[,] _companyTables = new string[,]
        {
@ROWS@
        };

        /// <summary>
        /// Creates or updates every company table from its embedded scripts, as the system schema
        /// manager does for the system tables. The first failure or cancellation stops the rest.
        /// </summary>
        private bool UpdateAllTables(SqlCommand command, bool partialUpdate, bool forceUpdates, KeyValuePair<string, string>[] scriptReplacements, SortedDictionary<string, string> allTableVersions, UpdateSchemaResult result)
        {
            bool executed = true;
            string scripts = "Pegasus.Opera3SE.Data.DatabaseSchemaUpdater.DatabaseScripts.Company.SchemaUpdates.";

            for (int i = 0; i < _companyTables.GetLength(0); i++)
            {
                string tableName = _companyTables[i, 0];
                executed = executed && UpdateTable(tableName, i, _companyTables[i, 1], partialUpdate, forceUpdates,
                                                   scripts + tableName + "_Company_CreateSchema.sql",
                                                   scripts + tableName + "_Company_UpdateSchema.sql",
                                                   scripts + tableName + "_Company_UpdateIndexes.sql",
                                                   scripts + tableName + "_Company_UpdatePermissions.sql",
                                                   command, scriptReplacements, allTableVersions, result);
            }

            return executed;
        }
    }
}
"""

if __name__ == '__main__':
    main()
