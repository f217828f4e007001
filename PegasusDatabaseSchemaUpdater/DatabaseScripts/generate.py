#!/usr/bin/env python3
# Writes the SQL scripts the schema managers read as embedded resources (no file of the project held
# them), in their plainest working form, from what the project says about each table: the columns,
# store types and nullability of the ORM's EF6 models in 028 (every table the managers name has one).
# Also writes src/CompanyDatabaseSchemaManager.Tables.cs (the company table list UpdateAllTables walks).
# Run from anywhere: python3 PegasusDatabaseSchemaUpdater/DatabaseScripts/generate.py [folder with the built PegasusOperaORM.dll]
import base64, glob, hashlib, os, re, shutil, subprocess, sys

HERE = os.path.dirname(os.path.abspath(__file__))
PART = os.path.dirname(HERE)
ROOT = os.path.dirname(PART)
# A folder holding the built PegasusOperaORM.dll with EntityFramework.dll beside it (any net48 output that uses it).
BIN = sys.argv[1] if len(sys.argv) > 1 else os.path.join(ROOT, 'tests', 'ServerHelpers.Tests', 'bin', 'Debug', 'net48')
DEFAULTS = {'nvarchar(max)': "''", 'decimal': '0', 'float': '0', 'real': '0', 'bit': '0', 'smallint': '0', 'int': '0',
            'bigint': '0', 'tinyint': '0', 'char': "''"}
# Columns whose stored form the code relies on, as the real table holds them (the ORM leaves them at EF's
# defaults): sequser's user id and company list are fixed width (Opera_ValidateLogon hashes them as read,
# which PopulateAdditionalSystem, DeleteCompany and the migrator form as user.PadRight(8) and cos.PadRight(36)),
# and its counters are numeric(10,0) (026's table notes; the logon compares count1's text with the password).
STORE_TYPES = {('sequser', 'user'): 'char(8)', ('sequser', 'cos'): 'char(36)',
               ('sequser', 'count1'): 'decimal(10,0)', ('sequser', 'count2'): 'decimal(10,0)'}

def orm_tables():
    """{database: {table: {column: (store type, nullable)}}}, from the EF6 models of 028 as EF builds them
    (OrmColumns.cs, compiled with mcs and run with mono beside the built ORM and EF assemblies)."""
    exe = os.path.join('/tmp', 'OrmColumns.exe')
    refs = ['PegasusOperaORM.dll', 'EntityFramework.dll', 'EntityFramework.SqlServer.dll', 'Pegasus.Opera3SE.Commands.dll']
    subprocess.check_call(['mcs', '-nowarn:618', os.path.join(HERE, 'OrmColumns.cs'), '-r:System.Data', '-out:' + exe] + ['-r:' + os.path.join(BIN, r) for r in refs])
    out = subprocess.check_output(['mono', exe], cwd=BIN, env=dict(os.environ, MONO_PATH=BIN)).decode()
    tables = {}
    for line in out.splitlines():
        db, table, column, t, nullable = line.split('\t')
        tables.setdefault(db, {}).setdefault(table, {})[column] = (t, nullable == '1')
    return tables


def column_sql(name, t, nullable):
    if name == 'id':
        return '[id] int NOT NULL'
    d = DEFAULTS.get(t.split('(')[0] if t.startswith(('decimal', 'char')) else t)
    # Text and dates may be left out by a plain INSERT; other value columns default to 0.
    if nullable or t in ('nvarchar(max)', 'datetime') or d is None:
        return f'[{name}] {t} NULL' + (f' DEFAULT {d}' if d else '')
    return f'[{name}] {t} NOT NULL DEFAULT {d}'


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

HEAD = """-- {what} of table [{t}] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '{v}' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END"""


def table_scripts(folder, db, t, cols, v):
    body = ',\n'.join('        ' + column_sql(k, STORE_TYPES.get((t, k), cols[k][0]), cols[k][1]) for k in cols)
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
# OperaLockingApi (ORM) and CIS.WriteData (024): 0 = granted, 2 = record is busy, 3 = table is busy. A table is the
# resource of its name, a record that of "name|~id = N" (the ORM's pgspLock 'name*0', 'id = N' and pgspUnlock '|name',
# '|~id = N'; CIS's pgspLockRecord 'name', N and pgspUnlockRecords 'name', '#N#M'); pgspRelease takes keys '|name' or
# '#name' and frees each table of whatever locks the session took on it. The owner of a lock is the program that
# connects (its host and Application Name, which tells the server's sessions apart): its sessions never block each
# other, as the server's commands run on contexts of their own. [pglocks] lists who has asked for what (a row is kept
# for the next time); a session holds its part as a shared application lock on "pglock<id>", so a closed connection
# lets go of it.
LOCK_TABLE = """IF OBJECT_ID('pglocks') IS NULL
    CREATE TABLE [pglocks] ([id] int IDENTITY(1, 1) NOT NULL PRIMARY KEY, [resource] nvarchar(255) NOT NULL, [owner] nvarchar(256) NOT NULL, [mode] char(1) NOT NULL)
GO
"""
LOCKS = {
    'pgspUse': ('@tcTable varchar(128)', 'S', "@tcTable", 3),
    'pgspUseExclusive': ('@tcTable varchar(128)', 'X', "@tcTable", 3),
    'pgspLock': ('@tcTable varchar(128), @tcRecord varchar(max)', 'X', "LEFT(@tcTable, CHARINDEX('*', @tcTable + '*') - 1) + '|~' + @tcRecord", 2),
    'pgspLockRecord': ('@tcTable varchar(128), @tnRecordID int', 'X', "@tcTable + '|~id = ' + CAST(@tnRecordID AS varchar(12))", 2),
}
for name, (args, mode, resource, busy) in LOCKS.items():
    PROCS[name] = f"""-- {'A shared' if mode == 'S' else 'An exclusive'} lock on {'a table' if busy == 3 else 'a record'} for this program: 0 granted, {busy} held by another.
{LOCK_TABLE}IF OBJECT_ID('{name}') IS NOT NULL
    DROP PROCEDURE {name}
GO
CREATE PROCEDURE {name} @tnResult int OUTPUT, {args}
AS
BEGIN
    DECLARE @resource nvarchar(255)
    DECLARE @owner nvarchar(256)
    DECLARE @id int
    DECLARE @lock nvarchar(255)
    SET @resource = {resource}
    SET @owner = HOST_NAME() + '|' + APP_NAME()
    SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner AND [mode] = '{mode}'
    IF @id IS NULL
    BEGIN
        INSERT INTO [pglocks] ([resource], [owner], [mode]) VALUES (@resource, @owner, '{mode}')
        SET @id = SCOPE_IDENTITY()
    END
    SET @lock = 'pglock' + CAST(@id AS varchar(12))
    EXEC sp_getapplock @Resource = @lock, @LockMode = 'Shared', @LockOwner = 'Session', @LockTimeout = 0
    SET @tnResult = 0
    -- Taken first, then checked: of two programs asking at once, neither gets what the other holds.
    IF EXISTS (SELECT 1 FROM [pglocks] WHERE [resource] = @resource AND [owner] <> @owner AND ([mode] = 'X' OR '{mode}' = 'X')
               AND APPLOCK_TEST('public', 'pglock' + CAST([id] AS varchar(12)), 'Exclusive', 'Session') = 0)
    BEGIN
        EXEC sp_releaseapplock @Resource = @lock, @LockOwner = 'Session'
        SET @tnResult = {busy}
    END
END
GO"""
RELEASES = {
    'pgspRelease': ('@tcTables varchar(max)', "", "@tcTables"),
    'pgspUnlock': ('@tcTable varchar(128), @tcRecord varchar(max)', "SUBSTRING(@tcTable, 2, 128) + '|'", "@tcRecord"),
    'pgspUnlockRecords': ('@tcTable varchar(128), @tcRecords varchar(max)', "@tcTable + '|~id = '", "@tcRecords"),
}
for name, (args, prefix, keys) in RELEASES.items():
    PROCS[name] = f"""-- Frees each key of a list ('|' or '#' before each) of whatever locks this session holds on it; 0 when done.
{LOCK_TABLE}IF OBJECT_ID('{name}') IS NOT NULL
    DROP PROCEDURE {name}
GO
CREATE PROCEDURE {name} @tnResult int OUTPUT, {args}
AS
BEGIN
    DECLARE @rest varchar(max)
    DECLARE @resource nvarchar(255)
    DECLARE @owner nvarchar(256)
    DECLARE @at int
    DECLARE @id int
    DECLARE @lock nvarchar(255)
    SET @owner = HOST_NAME() + '|' + APP_NAME()
    SET @rest = SUBSTRING(REPLACE({keys}, '#', '|'), 2, LEN({keys})) + '|'
    WHILE LEN(@rest) > 1
    BEGIN
        SET @at = CHARINDEX('|', @rest)
        SET @resource = {prefix + ' + ' if prefix else ''}LEFT(@rest, @at - 1)
        SET @rest = SUBSTRING(@rest, @at + 1, LEN(@rest))
        SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner
        WHILE @id IS NOT NULL
        BEGIN
            SET @lock = 'pglock' + CAST(@id AS varchar(12))
            WHILE APPLOCK_MODE('public', @lock, 'Session') <> 'NoLock'
                EXEC sp_releaseapplock @Resource = @lock, @LockOwner = 'Session'
            SELECT @id = MIN([id]) FROM [pglocks] WHERE [resource] = @resource AND [owner] = @owner AND [id] > @id
        END
    END
    SET @tnResult = 0
END
GO"""


# ZalreZa's company and system contexts (002) map OperaServiceHelper.PgfnFormatVal and PgfnFormatQty to these: they
# compute what those do.
PROCS['pgfnFormatVal'] = """-- A raw value as money: scaled by its first decimal places when a check code is given, else by its second
-- (a count other than 0, 1 or 3 to 6 scales as 2).
IF OBJECT_ID('pgfnFormatVal') IS NOT NULL
    DROP FUNCTION pgfnFormatVal
GO
CREATE FUNCTION pgfnFormatVal (@tnRawVal decimal(28, 6), @tcCheck varchar(10), @tnFirstDps decimal(28, 6), @tnSecondDps decimal(28, 6))
RETURNS decimal(28, 6)
AS
BEGIN
    DECLARE @dps decimal(28, 6)
    SET @dps = CASE WHEN ISNULL(@tcCheck, '') = '' THEN @tnSecondDps ELSE @tnFirstDps END
    RETURN @tnRawVal * CASE @dps WHEN 0 THEN 1.000000 WHEN 1 THEN 0.100000 WHEN 3 THEN 0.001000 WHEN 4 THEN 0.000100
        WHEN 5 THEN 0.000010 WHEN 6 THEN 0.000001 ELSE 0.010000 END
END
GO"""
PROCS['pgfnFormatQty'] = """-- A raw quantity as text: factored ('F') as whole units, a slash and the remainder padded to the factor's digits
-- (raw 25, factor 12: '2/01'); otherwise with @tnDps decimal places (raw 12345, 3 places: '12.345').
IF OBJECT_ID('pgfnFormatQty') IS NOT NULL
    DROP FUNCTION pgfnFormatQty
GO
CREATE FUNCTION pgfnFormatQty (@tnRawQty decimal(28, 6), @tcFactDp varchar(10), @tnFactor decimal(28, 6), @tnDps decimal(28, 6))
RETURNS varchar(50)
AS
BEGIN
    DECLARE @qty decimal(28, 6)
    DECLARE @scale decimal(28, 6)
    DECLARE @digits int
    SET @qty = ABS(@tnRawQty)
    IF @tcFactDp = 'F'
    BEGIN
        SET @scale = @tnFactor
        SET @digits = CEILING(LOG10(@tnFactor))
    END
    ELSE
    BEGIN
        SET @qty = ROUND(@qty, 0)
        SET @scale = POWER(10, @tnDps)
        SET @digits = @tnDps
    END
    RETURN CASE WHEN @tnRawQty < 0 THEN '-' ELSE '' END + CAST(CAST(FLOOR(@qty / @scale) AS bigint) AS varchar(20))
        + CASE WHEN @tcFactDp = 'F' THEN '/' WHEN @digits >= 1 THEN '.' ELSE '' END
        + RIGHT(CAST(CAST(@qty % @scale AS bigint) + 1000000 AS varchar(20)), @digits)
END
GO"""

def main():
    orm = orm_tables()
    for d in ('System', 'Company'):
        shutil.rmtree(os.path.join(HERE, d), ignore_errors=True)

    # System: the tables and versions SystemDatabaseSchemaManager.UpdateAllTables names.
    sysmgr = open(os.path.join(PART, 'src', 'SystemDatabaseSchemaManager.cs')).read()
    base = os.path.join(HERE, 'System')
    for t, v in re.findall(r'UpdateTable\("(\w+)", \d+, "([^"]+)"', sysmgr):
        table_scripts(os.path.join(base, 'SchemaUpdates'), 'System', t, orm['System'][t], v)
    version_script(os.path.join(base, 'SchemaUpdates'), 'System', re.search(r'DatabaseVersionId \{ get; set; \} = "(\w+)"', sysmgr).group(1))
    common_scripts(base, 'System')
    for name, text in PROCS.items():
        write(os.path.join(base, 'SqlScripts', f'{name}_System.sql'), text)
    seeds = re.findall(r'DatabaseScripts\.System\.Seeding\.(\w+)_System_Seeding\.sql', sysmgr)
    for t in seeds:
        write(os.path.join(base, 'Seeding', f'{t}_System_Seeding.sql'), SEEDING.get(t, f"-- Table [{t}] needs no rows to start with.\nSET NOCOUNT ON"))

    # Company: the tables demodata seeding walks, plus nextid (374, the count UpdateDatabaseSchema reports).
    mgr = open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.cs')).read()
    seeded = re.findall(r'DatabaseScripts\.Company\.Seeding\.(\w+)_Company_Demodata\.sql', open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.SeedDemodataData.cs')).read())
    company = sorted(set(seeded) | {'nextid'})
    assert company == sorted(orm['Company']), set(company) ^ set(orm['Company'])
    base = os.path.join(HERE, 'Company')
    rows = []
    for t in company:
        cols = orm['Company'][t]
        v = version_of(cols)
        rows.append((t, v))
        table_scripts(os.path.join(base, 'SchemaUpdates'), 'Company', t, cols, v)
    version_script(os.path.join(base, 'SchemaUpdates'), 'Company', re.search(r'DatabaseVersionId \{ get; set; \} = "(\w+)"', open(os.path.join(PART, 'src', 'CompanyDatabaseSchemaManager.SqlScriptsFilesAndProgress.cs')).read()).group(1))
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

# The standard users of system " 0", which Opera.PopulateAdditionalSystem copies for every further system:
# (user, manager, count2). Each starts as the ORM's SetDefaultValues makes a new user, with no password
# (count1 0: the password typed is "0"), the system's own company "Z" and an access list that denies nothing.
# count2 is the logon checksum, FoxSys.Sys2007(user.PadRight(8) + count1.ToString().PadLeft(10) +
# cos.PadRight(36) + access), worked out with the built OperaServiceHelpers.dll.
STANDARD_USERS = (('ADMIN', 1, 38589), ('MANAGER', 1, 60408), ('USER', 0, 7935))
SEEDING['sequser'] = '-- The standard users ADMIN, MANAGER and USER of system " 0" (no password: count1 0; company list "Z";\n' + \
    '-- count2 = Sys2007(user.PadRight(8) + count1.ToString().PadLeft(10) + cos.PadRight(36) + access)).\n' + '\n'.join(
    f"""IF NOT EXISTS (SELECT 1 FROM [sequser] WHERE [sysid] = ' 0' AND [user] = '{u}')
    INSERT INTO [sequser] ([id], [sysid], [user], [username], [count1], [cos], [count2], [access], [manager],
        [igncase], [navstyle], [navexpanded], [toolbarsize], [vercheck], [spmaccess], [pdmuser], [pwexpdate], [cruisepdm],
        [highdefprn], [warnbslf], [menutheme], [sopprice], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [sequser]), 0) + 1, ' 0', '{u.ljust(8)}', '{u}', 0, '{'Z'.ljust(36)}', {count2}, '', {manager},
        1, 'R', 8, 1, 3, 1, 1, '2099-12-31', 1, 1, 1, 'Colourful', 1, GETDATE(), GETDATE(), 1)""" for u, manager, count2 in STANDARD_USERS) + """
-- pgspTableIDGet hands out the ids after them.
UPDATE [nextid] SET [nextid] = (SELECT MAX([id]) FROM [sequser]) + 1 WHERE [tablename] = 'sequser'
IF @@ROWCOUNT = 0
    INSERT INTO [nextid] ([id], [tablename], [nextid], [datecreated], [datemodified], [state])
    VALUES (ISNULL((SELECT MAX([id]) FROM [nextid]), 0) + 1, 'sequser', (SELECT MAX([id]) FROM [sequser]) + 1, GETDATE(), GETDATE(), 1)"""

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
