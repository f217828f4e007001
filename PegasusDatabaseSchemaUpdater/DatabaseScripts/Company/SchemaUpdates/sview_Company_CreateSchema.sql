-- Creation of table [sview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JqK43O0L0XowG8SlX8DeQXrdZi4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sview]') IS NULL
    CREATE TABLE [sview] (
        [id] int NOT NULL,
        [sv_code] nvarchar(max) NULL DEFAULT '',
        [sv_name] nvarchar(max) NULL DEFAULT '',
        [sv_sysview] bit NOT NULL DEFAULT 0,
        [sv_lvl1] nvarchar(max) NULL DEFAULT '',
        [sv_lvl2] nvarchar(max) NULL DEFAULT '',
        [sv_lvl3] nvarchar(max) NULL DEFAULT '',
        [sv_lvl4] nvarchar(max) NULL DEFAULT '',
        [sv_lvl5] nvarchar(max) NULL DEFAULT '',
        [sv_lvl6] nvarchar(max) NULL DEFAULT '',
        [sv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_sview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sview', @version, GETDATE())
END
SELECT 'Created table sview'
