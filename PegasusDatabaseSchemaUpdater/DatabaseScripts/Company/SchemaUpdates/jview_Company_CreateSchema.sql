-- Creation of table [jview] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'G/fooSkBX4fwu4aJK5dbPJdvXJw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jview]') IS NULL
    CREATE TABLE [jview] (
        [id] int NOT NULL,
        [jv_code] nvarchar(max) NULL DEFAULT '',
        [jv_name] nvarchar(max) NULL DEFAULT '',
        [jv_sysview] bit NOT NULL DEFAULT 0,
        [jv_lvl1] nvarchar(max) NULL DEFAULT '',
        [jv_lvl2] nvarchar(max) NULL DEFAULT '',
        [jv_lvl3] nvarchar(max) NULL DEFAULT '',
        [jv_lvl4] nvarchar(max) NULL DEFAULT '',
        [jv_lvl5] nvarchar(max) NULL DEFAULT '',
        [jv_lvl6] nvarchar(max) NULL DEFAULT '',
        [jv_default] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jview] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jview'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jview', @version, GETDATE())
END
SELECT 'Created table jview'
