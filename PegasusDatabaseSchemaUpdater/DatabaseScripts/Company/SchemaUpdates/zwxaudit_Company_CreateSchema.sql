-- Creation of table [zwxaudit] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'L6B9pwIi3b3/TNuZ+KFLdEm5TYE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwxaudit]') IS NULL
    CREATE TABLE [zwxaudit] (
        [id] int NOT NULL,
        [au_table] nvarchar(max) NULL DEFAULT '',
        [au_key] nvarchar(max) NULL DEFAULT '',
        [au_action] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwxaudit] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwxaudit'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwxaudit', @version, GETDATE())
END
SELECT 'Created table zwxaudit'
