-- Creation of table [dmcview] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Ze9L67S2M7deod+mdF26HywUHYw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcview]') IS NULL
    CREATE TABLE [dmcview] (
        [ct_code] varchar(max) NULL DEFAULT '',
        [ct_name] varchar(max) NULL DEFAULT '',
        [ct_sysview] bit NOT NULL DEFAULT 0,
        [ct_lvl1] varchar(max) NULL DEFAULT '',
        [ct_lvl2] varchar(max) NULL DEFAULT '',
        [ct_lvl3] varchar(max) NULL DEFAULT '',
        [ct_lvl4] varchar(max) NULL DEFAULT '',
        [ct_lvl5] varchar(max) NULL DEFAULT '',
        [ct_lvl6] varchar(max) NULL DEFAULT '',
        [ct_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmcview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcview', @version, GETDATE())
END
SELECT 'Created table dmcview'
