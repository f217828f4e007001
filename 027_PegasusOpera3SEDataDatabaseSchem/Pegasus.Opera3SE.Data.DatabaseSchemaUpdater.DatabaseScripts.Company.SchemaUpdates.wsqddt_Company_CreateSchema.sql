-- Creation of table [wsqddt] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'L70spci4sq/w/Mtbi3xmnMx3Mco' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wsqddt]') IS NULL
    CREATE TABLE [wsqddt] (
        [wo_code] varchar(max) NULL DEFAULT '',
        [wo_sspqdsu] bit NOT NULL DEFAULT 0,
        [wo_sspqdmo] bit NOT NULL DEFAULT 0,
        [wo_sspqdtu] bit NOT NULL DEFAULT 0,
        [wo_sspqdwe] bit NOT NULL DEFAULT 0,
        [wo_sspqdth] bit NOT NULL DEFAULT 0,
        [wo_sspqdfr] bit NOT NULL DEFAULT 0,
        [wo_sspqdsa] bit NOT NULL DEFAULT 0,
        [wo_qdays] numeric(20,6) NOT NULL DEFAULT 0,
        [wo_weekno] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wsqddt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wsqddt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wsqddt', @version, GETDATE())
END
SELECT 'Created table wsqddt'
