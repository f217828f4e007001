-- Creation of table [cview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'gBfv3Qx9710x5c/JKaC683Lmi0w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cview]') IS NULL
    CREATE TABLE [cview] (
        [id] int NOT NULL,
        [cv_code] nvarchar(max) NULL DEFAULT '',
        [cv_name] nvarchar(max) NULL DEFAULT '',
        [cv_sysview] bit NOT NULL DEFAULT 0,
        [cv_lvl1] nvarchar(max) NULL DEFAULT '',
        [cv_lvl2] nvarchar(max) NULL DEFAULT '',
        [cv_lvl3] nvarchar(max) NULL DEFAULT '',
        [cv_lvl4] nvarchar(max) NULL DEFAULT '',
        [cv_lvl5] nvarchar(max) NULL DEFAULT '',
        [cv_lvl6] nvarchar(max) NULL DEFAULT '',
        [cv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cview', @version, GETDATE())
END
SELECT 'Created table cview'
