-- Creation of table [nview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3bNDHxjmZivu9l04XjyKNO33zHA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nview]') IS NULL
    CREATE TABLE [nview] (
        [id] int NOT NULL,
        [nv_code] nvarchar(max) NULL DEFAULT '',
        [nv_name] nvarchar(max) NULL DEFAULT '',
        [nv_sysview] bit NOT NULL DEFAULT 0,
        [nv_lvl1] nvarchar(max) NULL DEFAULT '',
        [nv_lvl2] nvarchar(max) NULL DEFAULT '',
        [nv_lvl3] nvarchar(max) NULL DEFAULT '',
        [nv_lvl4] nvarchar(max) NULL DEFAULT '',
        [nv_lvl5] nvarchar(max) NULL DEFAULT '',
        [nv_lvl6] nvarchar(max) NULL DEFAULT '',
        [nv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nview', @version, GETDATE())
END
SELECT 'Created table nview'
