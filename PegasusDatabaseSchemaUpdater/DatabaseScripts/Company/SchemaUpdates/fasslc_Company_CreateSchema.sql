-- Creation of table [fasslc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'N5ljBWUadZxrKq71a9yRqYUAS7E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fasslc]') IS NULL
    CREATE TABLE [fasslc] (
        [id] int NOT NULL,
        [fs_asset] nvarchar(max) NULL DEFAULT '',
        [fs_sub] nvarchar(max) NULL DEFAULT '',
        [fs_loc] nvarchar(max) NULL DEFAULT '',
        [fs_cntr] nvarchar(max) NULL DEFAULT '',
        [fs_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [fs_nldp] nvarchar(max) NULL DEFAULT '',
        [fs_oldnldp] nvarchar(max) NULL DEFAULT '',
        [fs_tmpwrk] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fasslc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fasslc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fasslc', @version, GETDATE())
END
SELECT 'Created table fasslc'
