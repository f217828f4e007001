-- Creation of table [dmsproj] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vU+FJ3PDBn94OL8P13y1bxiBuWw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsproj]') IS NULL
    CREATE TABLE [dmsproj] (
        [sprojid] int NOT NULL DEFAULT 0,
        [projcode] varchar(max) NULL DEFAULT '',
        [contid] int NOT NULL DEFAULT 0,
        [groupid] int NOT NULL DEFAULT 0,
        [projdesc] varchar(max) NULL DEFAULT '',
        [percentage] numeric(20,6) NOT NULL DEFAULT 0,
        [projnotes] varchar(max) NULL DEFAULT '',
        [ownerid] int NOT NULL DEFAULT 0,
        [createdid] int NOT NULL DEFAULT 0,
        [createdon] datetime NULL,
        [changedon] datetime NULL,
        [saletype] varchar(max) NULL DEFAULT '',
        [salestage] varchar(max) NULL DEFAULT '',
        [fclosedate] datetime NULL,
        [aclosedate] datetime NULL,
        [competitor] varchar(max) NULL DEFAULT '',
        [result] varchar(max) NULL DEFAULT '',
        [reason] varchar(max) NULL DEFAULT '',
        [eshipdate] datetime NULL,
        [addvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [referred] varchar(max) NULL DEFAULT '',
        [resellerid] int NOT NULL DEFAULT 0,
        [histtext] varchar(max) NULL DEFAULT '',
        [lsearch1] bit NOT NULL DEFAULT 0,
        [lsearch2] bit NOT NULL DEFAULT 0,
        [lsearch3] bit NOT NULL DEFAULT 0,
        [lsearch4] bit NOT NULL DEFAULT 0,
        [lsearch5] bit NOT NULL DEFAULT 0,
        [lsearch6] bit NOT NULL DEFAULT 0,
        [lsearch7] bit NOT NULL DEFAULT 0,
        [lsearch8] bit NOT NULL DEFAULT 0,
        [lsearch9] bit NOT NULL DEFAULT 0,
        [lsearch10] bit NOT NULL DEFAULT 0,
        [lsearch11] bit NOT NULL DEFAULT 0,
        [lsearch12] bit NOT NULL DEFAULT 0,
        [lsearch13] bit NOT NULL DEFAULT 0,
        [lsearch14] bit NOT NULL DEFAULT 0,
        [lsearch15] bit NOT NULL DEFAULT 0,
        [lsearch16] bit NOT NULL DEFAULT 0,
        [lsearch17] bit NOT NULL DEFAULT 0,
        [lsearch18] bit NOT NULL DEFAULT 0,
        [lsearch19] bit NOT NULL DEFAULT 0,
        [lsearch20] bit NOT NULL DEFAULT 0,
        [cudf1] varchar(max) NULL DEFAULT '',
        [cudf2] varchar(max) NULL DEFAULT '',
        [cudf3] varchar(max) NULL DEFAULT '',
        [cudf4] varchar(max) NULL DEFAULT '',
        [cudf5] varchar(max) NULL DEFAULT '',
        [cudf6] varchar(max) NULL DEFAULT '',
        [cudf7] varchar(max) NULL DEFAULT '',
        [cudf8] varchar(max) NULL DEFAULT '',
        [lproject] bit NOT NULL DEFAULT 0,
        [nextchase] datetime NULL,
        [lastchase] datetime NULL,
        [pipeexcl] bit NOT NULL DEFAULT 0,
        [addvalue2] numeric(20,6) NOT NULL DEFAULT 0,
        [addvalue3] numeric(20,6) NOT NULL DEFAULT 0,
        [exclquotes] bit NOT NULL DEFAULT 0,
        [jjob] varchar(max) NULL DEFAULT '',
        [jphase] varchar(max) NULL DEFAULT '',
        [jccode] varchar(max) NULL DEFAULT '',
        [jline] varchar(max) NULL DEFAULT '',
        [jid] numeric(20,6) NOT NULL DEFAULT 0,
        [servarea] varchar(max) NULL DEFAULT '',
        [n_msgid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmsproj] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsproj'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsproj', @version, GETDATE())
END
SELECT 'Created table dmsproj'
