-- Creation of table [sladlett] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Q3pz2YKb8nWaybgb40otHgXlsdU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sladlett]') IS NULL
    CREATE TABLE [sladlett] (
        [sb_account] varchar(max) NULL DEFAULT '',
        [sb_level] numeric(20,6) NOT NULL DEFAULT 0,
        [sb_type] varchar(max) NULL DEFAULT '',
        [sb_letter] varchar(max) NULL DEFAULT '',
        [sb_emlcov] varchar(max) NULL DEFAULT '',
        [sb_lastused] datetime NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sb_emlsub] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_sladlett] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sladlett'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sladlett', @version, GETDATE())
END
SELECT 'Created table sladlett'
