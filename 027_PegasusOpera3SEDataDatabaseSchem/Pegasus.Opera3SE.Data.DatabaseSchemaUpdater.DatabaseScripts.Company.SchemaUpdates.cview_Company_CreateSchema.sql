-- Creation of table [cview] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8NzkEeij3ufex+yUom2Vih7Z7Nc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cview]') IS NULL
    CREATE TABLE [cview] (
        [cv_code] varchar(max) NULL DEFAULT '',
        [cv_name] varchar(max) NULL DEFAULT '',
        [cv_sysview] bit NOT NULL DEFAULT 0,
        [cv_lvl1] varchar(max) NULL DEFAULT '',
        [cv_lvl2] varchar(max) NULL DEFAULT '',
        [cv_lvl3] varchar(max) NULL DEFAULT '',
        [cv_lvl4] varchar(max) NULL DEFAULT '',
        [cv_lvl5] varchar(max) NULL DEFAULT '',
        [cv_lvl6] varchar(max) NULL DEFAULT '',
        [cv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cview', @version, GETDATE())
END
SELECT 'Created table cview'
