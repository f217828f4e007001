-- Creation of table [zwximt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QPOms1ft70m6NvS/vJ/ZkV0RJgs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximt]') IS NULL
    CREATE TABLE [zwximt] (
        [id] int NOT NULL,
        [zt_pwxcrid] nvarchar(max) NULL DEFAULT '',
        [zt_o3table] nvarchar(max) NULL DEFAULT '',
        [zt_keyfld] nvarchar(max) NULL DEFAULT '',
        [zt_keyval] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwximt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximt', @version, GETDATE())
END
SELECT 'Created table zwximt'
