-- Creation of table [zwxaudit] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mMHrCXWqabzAthISIDLwSV8xdtg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwxaudit]') IS NULL
    CREATE TABLE [zwxaudit] (
        [au_key] varchar(max) NULL DEFAULT '',
        [au_table] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [au_action] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_zwxaudit] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwxaudit'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwxaudit', @version, GETDATE())
END
SELECT 'Created table zwxaudit'
