-- Creation of table [wclndr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dn9CWLmI/ew+G6/6Jo6qP4vCpg8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wclndr]') IS NULL
    CREATE TABLE [wclndr] (
        [wd_group] varchar(max) NULL DEFAULT '',
        [wd_payfrq] varchar(max) NULL DEFAULT '',
        [wd_taxyear] varchar(max) NULL DEFAULT '',
        [wd_period] numeric(20,6) NOT NULL DEFAULT 0,
        [wd_startdt] datetime NULL,
        [wd_enddt] datetime NULL,
        [wd_paydt] datetime NULL,
        [wd_updated] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wd_memo] varchar(max) NULL DEFAULT '',
        [wd_actpydt] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wclndr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wclndr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wclndr', @version, GETDATE())
END
SELECT 'Created table wclndr'
