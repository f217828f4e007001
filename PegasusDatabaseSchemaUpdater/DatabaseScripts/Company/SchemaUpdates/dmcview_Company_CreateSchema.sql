-- Creation of table [dmcview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sWU1ehq9IfmA2ni2+WYls1nKm1o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcview]') IS NULL
    CREATE TABLE [dmcview] (
        [id] int NOT NULL,
        [ct_code] nvarchar(max) NULL DEFAULT '',
        [ct_name] nvarchar(max) NULL DEFAULT '',
        [ct_sysview] bit NOT NULL DEFAULT 0,
        [ct_lvl1] nvarchar(max) NULL DEFAULT '',
        [ct_lvl2] nvarchar(max) NULL DEFAULT '',
        [ct_lvl3] nvarchar(max) NULL DEFAULT '',
        [ct_lvl4] nvarchar(max) NULL DEFAULT '',
        [ct_lvl5] nvarchar(max) NULL DEFAULT '',
        [ct_lvl6] nvarchar(max) NULL DEFAULT '',
        [ct_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmcview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcview', @version, GETDATE())
END
SELECT 'Created table dmcview'
