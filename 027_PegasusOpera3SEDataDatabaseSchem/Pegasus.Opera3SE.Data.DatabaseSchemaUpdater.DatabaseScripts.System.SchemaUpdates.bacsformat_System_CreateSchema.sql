-- Creation of table [bacsformat] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'AZ3OC7voky7UIqgnJPlO+JY9IDw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[bacsformat]') IS NULL
    CREATE TABLE [bacsformat] (
        [formattype] varchar(max) NULL DEFAULT '',
        [formatid] numeric(20,6) NOT NULL DEFAULT 0,
        [sequence] numeric(20,6) NOT NULL DEFAULT 0,
        [formula] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_bacsformat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'bacsformat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('bacsformat', @version, GETDATE())
END
SELECT 'Created table bacsformat'
