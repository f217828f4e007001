-- Creation of table [wview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6VnNrHSc1x++Y1DESEijuRllPUU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wview]') IS NULL
    CREATE TABLE [wview] (
        [id] int NOT NULL,
        [wv_code] nvarchar(max) NULL DEFAULT '',
        [wv_name] nvarchar(max) NULL DEFAULT '',
        [wv_sysview] bit NOT NULL DEFAULT 0,
        [wv_lvl1] nvarchar(max) NULL DEFAULT '',
        [wv_lvl2] nvarchar(max) NULL DEFAULT '',
        [wv_lvl3] nvarchar(max) NULL DEFAULT '',
        [wv_lvl4] nvarchar(max) NULL DEFAULT '',
        [wv_lvl5] nvarchar(max) NULL DEFAULT '',
        [wv_lvl6] nvarchar(max) NULL DEFAULT '',
        [wv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wview', @version, GETDATE())
END
SELECT 'Created table wview'
