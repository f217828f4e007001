-- Creation of table [wggact] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'SEKq7ijY9r/bwlLmSccWMrfz4C0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggact]') IS NULL
    CREATE TABLE [wggact] (
        [wgc_ref] varchar(max) NULL DEFAULT '',
        [wgc_group] varchar(max) NULL DEFAULT '',
        [wgc_srvice] varchar(max) NULL DEFAULT '',
        [wgc_year] varchar(max) NULL DEFAULT '',
        [wgc_effdt] datetime NULL,
        [wgc_action] varchar(max) NULL DEFAULT '',
        [wgc_state] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wggact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggact', @version, GETDATE())
END
SELECT 'Created table wggact'
