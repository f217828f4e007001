-- Creation of table [dmcallxs] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'A1pShiKJGuQZw0XQCb0QdwO4mVw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcallxs]') IS NULL
    CREATE TABLE [dmcallxs] (
        [id] int NOT NULL,
        [callxsid] int NOT NULL DEFAULT 0,
        [helpid] int NOT NULL DEFAULT 0,
        [xscode] nvarchar(max) NULL DEFAULT '',
        [serialno] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmcallxs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcallxs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcallxs', @version, GETDATE())
END
SELECT 'Created table dmcallxs'
