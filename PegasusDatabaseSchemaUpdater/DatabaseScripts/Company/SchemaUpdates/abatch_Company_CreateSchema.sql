-- Creation of table [abatch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ewPTuvJFpyCLeLFgOZadcPnOQVw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[abatch]') IS NULL
    CREATE TABLE [abatch] (
        [id] int NOT NULL,
        [ab_account] nvarchar(max) NULL DEFAULT '',
        [ab_centre] nvarchar(max) NULL DEFAULT '',
        [ab_type] nvarchar(max) NULL DEFAULT '',
        [ab_entry] nvarchar(max) NULL DEFAULT '',
        [ab_complet] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_abatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'abatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('abatch', @version, GETDATE())
END
SELECT 'Created table abatch'
