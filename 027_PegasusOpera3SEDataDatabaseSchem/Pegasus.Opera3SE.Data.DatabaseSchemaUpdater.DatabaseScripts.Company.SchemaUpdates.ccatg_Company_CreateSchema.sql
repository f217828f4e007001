-- Creation of table [ccatg] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'P3rXkCurChCEZpl/KXY0PphrPwI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ccatg]') IS NULL
    CREATE TABLE [ccatg] (
        [cg_code] varchar(max) NULL DEFAULT '',
        [cg_desc] varchar(max) NULL DEFAULT '',
        [cg_estore] varchar(max) NULL DEFAULT '',
        [cg_stgdia] varchar(max) NULL DEFAULT '',
        [cg_stgdoa] varchar(max) NULL DEFAULT '',
        [cg_stocka] varchar(max) NULL DEFAULT '',
        [cg_bomwima] varchar(max) NULL DEFAULT '',
        [cg_bomwia] varchar(max) NULL DEFAULT '',
        [cg_sttrin] varchar(max) NULL DEFAULT '',
        [cg_sttrout] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ccatg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ccatg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ccatg', @version, GETDATE())
END
SELECT 'Created table ccatg'
