-- Creation of table [dmslaprof] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1nmdz7kplyvwMSPgekz9ioE5sZo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmslaprof]') IS NULL
    CREATE TABLE [dmslaprof] (
        [code] varchar(max) NULL DEFAULT '',
        [descript] varchar(max) NULL DEFAULT '',
        [allocated] numeric(20,6) NOT NULL DEFAULT 0,
        [planned] numeric(20,6) NOT NULL DEFAULT 0,
        [travelling] numeric(20,6) NOT NULL DEFAULT 0,
        [working] numeric(20,6) NOT NULL DEFAULT 0,
        [complete] numeric(20,6) NOT NULL DEFAULT 0,
        [amberalloc] numeric(20,6) NOT NULL DEFAULT 0,
        [amberplan] numeric(20,6) NOT NULL DEFAULT 0,
        [ambertrav] numeric(20,6) NOT NULL DEFAULT 0,
        [amberwork] numeric(20,6) NOT NULL DEFAULT 0,
        [ambercomp] numeric(20,6) NOT NULL DEFAULT 0,
        [emchgs] varchar(max) NULL DEFAULT '',
        [pmmaintvis] numeric(20,6) NOT NULL DEFAULT 0,
        [knowaccess] varchar(max) NULL DEFAULT '',
        [preftrain] varchar(max) NULL DEFAULT '',
        [repparts] varchar(max) NULL DEFAULT '',
        [disastrec] varchar(max) NULL DEFAULT '',
        [partsloan] varchar(max) NULL DEFAULT '',
        [techsupp] varchar(max) NULL DEFAULT '',
        [premiums] varchar(max) NULL DEFAULT '',
        [remotediag] varchar(max) NULL DEFAULT '',
        [suppaccess] varchar(max) NULL DEFAULT '',
        [wtimefoc] bit NOT NULL DEFAULT 0,
        [wpartfoc] bit NOT NULL DEFAULT 0,
        [wexpfoc] bit NOT NULL DEFAULT 0,
        [wconsfoc] bit NOT NULL DEFAULT 0,
        [minhours] numeric(20,6) NOT NULL DEFAULT 0,
        [starttime] numeric(20,6) NOT NULL DEFAULT 0,
        [finishtime] numeric(20,6) NOT NULL DEFAULT 0,
        [lweekends] bit NOT NULL DEFAULT 0,
        [lbankhols] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmslaprof] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmslaprof'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmslaprof', @version, GETDATE())
END
SELECT 'Created table dmslaprof'
