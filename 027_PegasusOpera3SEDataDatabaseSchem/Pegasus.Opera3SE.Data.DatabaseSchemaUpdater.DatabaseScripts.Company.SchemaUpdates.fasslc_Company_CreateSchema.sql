-- Creation of table [fasslc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+Txn7HflYAUWqMApyiZ+mbFhqWA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fasslc]') IS NULL
    CREATE TABLE [fasslc] (
        [fs_asset] varchar(max) NULL DEFAULT '',
        [fs_sub] varchar(max) NULL DEFAULT '',
        [fs_loc] varchar(max) NULL DEFAULT '',
        [fs_cntr] varchar(max) NULL DEFAULT '',
        [fs_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [fs_nldp] varchar(max) NULL DEFAULT '',
        [fs_oldnldp] varchar(max) NULL DEFAULT '',
        [fs_tmpwrk] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_fasslc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fasslc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fasslc', @version, GETDATE())
END
SELECT 'Created table fasslc'
