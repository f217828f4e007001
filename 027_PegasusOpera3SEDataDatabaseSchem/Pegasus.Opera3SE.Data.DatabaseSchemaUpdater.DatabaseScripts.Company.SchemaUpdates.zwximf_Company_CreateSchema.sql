-- Creation of table [zwximf] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'J6dNkmqAIuOkNoZCDwtQ7mMj29Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximf]') IS NULL
    CREATE TABLE [zwximf] (
        [zf_o3table] varchar(max) NULL DEFAULT '',
        [zf_o3field] varchar(max) NULL DEFAULT '',
        [zf_frnname] varchar(max) NULL DEFAULT '',
        [zf_usememo] bit NOT NULL DEFAULT 0,
        [zf_oldval] varchar(max) NULL DEFAULT '',
        [zf_oldvalm] varchar(max) NULL DEFAULT '',
        [zf_newval] varchar(max) NULL DEFAULT '',
        [zf_newvalm] varchar(max) NULL DEFAULT '',
        [zf_op3val] varchar(max) NULL DEFAULT '',
        [zf_op3valm] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [zf_pwxcrid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zwximf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximf', @version, GETDATE())
END
SELECT 'Created table zwximf'
