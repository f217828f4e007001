-- Creation of table [bacsformat] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'AZ3OC7voky7UIqgnJPlO+JY9IDw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[bacsformat]') IS NULL
    CREATE TABLE [bacsformat] (
        [id] int NOT NULL,
        [formattype] nvarchar(max) NULL DEFAULT '',
        [formatid] decimal(18,2) NOT NULL DEFAULT 0,
        [sequence] decimal(18,2) NOT NULL DEFAULT 0,
        [formula] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_bacsformat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'bacsformat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('bacsformat', @version, GETDATE())
END
SELECT 'Created table bacsformat'
