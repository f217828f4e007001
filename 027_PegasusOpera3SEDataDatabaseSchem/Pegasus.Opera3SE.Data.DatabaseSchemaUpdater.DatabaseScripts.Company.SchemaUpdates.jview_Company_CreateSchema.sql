-- Creation of table [jview] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '76Dav/DClc8S9TzfUlQ/VUHwDnM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jview]') IS NULL
    CREATE TABLE [jview] (
        [jv_code] varchar(max) NULL DEFAULT '',
        [jv_name] varchar(max) NULL DEFAULT '',
        [jv_sysview] bit NOT NULL DEFAULT 0,
        [jv_lvl1] varchar(max) NULL DEFAULT '',
        [jv_lvl2] varchar(max) NULL DEFAULT '',
        [jv_lvl3] varchar(max) NULL DEFAULT '',
        [jv_lvl4] varchar(max) NULL DEFAULT '',
        [jv_lvl5] varchar(max) NULL DEFAULT '',
        [jv_lvl6] varchar(max) NULL DEFAULT '',
        [jv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jview', @version, GETDATE())
END
SELECT 'Created table jview'
