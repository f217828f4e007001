-- Creation of table [dmslaprof] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JuMlPNDlHJTGingsXSbV3S7kOdw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmslaprof]') IS NULL
    CREATE TABLE [dmslaprof] (
        [id] int NOT NULL,
        [code] nvarchar(max) NULL DEFAULT '',
        [descript] nvarchar(max) NULL DEFAULT '',
        [allocated] decimal(18,2) NOT NULL DEFAULT 0,
        [planned] decimal(18,2) NOT NULL DEFAULT 0,
        [travelling] decimal(18,2) NOT NULL DEFAULT 0,
        [working] decimal(18,2) NOT NULL DEFAULT 0,
        [complete] decimal(18,2) NOT NULL DEFAULT 0,
        [amberalloc] decimal(18,2) NOT NULL DEFAULT 0,
        [amberplan] decimal(18,2) NOT NULL DEFAULT 0,
        [ambertrav] decimal(18,2) NOT NULL DEFAULT 0,
        [amberwork] decimal(18,2) NOT NULL DEFAULT 0,
        [ambercomp] decimal(18,2) NOT NULL DEFAULT 0,
        [emchgs] nvarchar(max) NULL DEFAULT '',
        [pmmaintvis] decimal(18,2) NOT NULL DEFAULT 0,
        [knowaccess] nvarchar(max) NULL DEFAULT '',
        [preftrain] nvarchar(max) NULL DEFAULT '',
        [repparts] nvarchar(max) NULL DEFAULT '',
        [disastrec] nvarchar(max) NULL DEFAULT '',
        [partsloan] nvarchar(max) NULL DEFAULT '',
        [techsupp] nvarchar(max) NULL DEFAULT '',
        [premiums] nvarchar(max) NULL DEFAULT '',
        [remotediag] nvarchar(max) NULL DEFAULT '',
        [suppaccess] nvarchar(max) NULL DEFAULT '',
        [wtimefoc] bit NOT NULL DEFAULT 0,
        [wpartfoc] bit NOT NULL DEFAULT 0,
        [wexpfoc] bit NOT NULL DEFAULT 0,
        [wconsfoc] bit NOT NULL DEFAULT 0,
        [minhours] decimal(18,2) NOT NULL DEFAULT 0,
        [starttime] decimal(18,2) NOT NULL DEFAULT 0,
        [finishtime] decimal(18,2) NOT NULL DEFAULT 0,
        [lweekends] bit NOT NULL DEFAULT 0,
        [lbankhols] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmslaprof] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmslaprof'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmslaprof', @version, GETDATE())
END
SELECT 'Created table dmslaprof'
