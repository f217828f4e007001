-- Creation of table [pview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/ngYwFlxxu2mcuFUIUEsZNOnsoA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pview]') IS NULL
    CREATE TABLE [pview] (
        [id] int NOT NULL,
        [pv_code] nvarchar(max) NULL DEFAULT '',
        [pv_name] nvarchar(max) NULL DEFAULT '',
        [pv_sysview] bit NOT NULL DEFAULT 0,
        [pv_lvl1] nvarchar(max) NULL DEFAULT '',
        [pv_lvl2] nvarchar(max) NULL DEFAULT '',
        [pv_lvl3] nvarchar(max) NULL DEFAULT '',
        [pv_lvl4] nvarchar(max) NULL DEFAULT '',
        [pv_lvl5] nvarchar(max) NULL DEFAULT '',
        [pv_lvl6] nvarchar(max) NULL DEFAULT '',
        [pv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_pview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pview', @version, GETDATE())
END
SELECT 'Created table pview'
