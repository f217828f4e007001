-- Creation of table [zwximf] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'kc7nf7NsauoA5DCp5girlhiBgyw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximf]') IS NULL
    CREATE TABLE [zwximf] (
        [id] int NOT NULL,
        [zf_o3table] nvarchar(max) NULL DEFAULT '',
        [zf_o3field] nvarchar(max) NULL DEFAULT '',
        [zf_frnname] nvarchar(max) NULL DEFAULT '',
        [zf_usememo] bit NOT NULL DEFAULT 0,
        [zf_oldval] nvarchar(max) NULL DEFAULT '',
        [zf_oldvalm] nvarchar(max) NULL DEFAULT '',
        [zf_newval] nvarchar(max) NULL DEFAULT '',
        [zf_newvalm] nvarchar(max) NULL DEFAULT '',
        [zf_op3val] nvarchar(max) NULL DEFAULT '',
        [zf_op3valm] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [zf_pwxcrid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwximf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximf', @version, GETDATE())
END
SELECT 'Created table zwximf'
