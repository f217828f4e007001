-- Creation of table [zwximt] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '76U4Qs0NsKPGOPkul+csmT+FWgU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximt]') IS NULL
    CREATE TABLE [zwximt] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [zt_keyfld] varchar(max) NULL DEFAULT '',
        [zt_keyval] varchar(max) NULL DEFAULT '',
        [zt_o3table] varchar(max) NULL DEFAULT '',
        [zt_pwxcrid] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_zwximt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximt', @version, GETDATE())
END
SELECT 'Created table zwximt'
