-- Creation of table [zwximc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TItaTfxBENf67IPLPKGGuHAwAp0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximc]') IS NULL
    CREATE TABLE [zwximc] (
        [zh_batchid] int NOT NULL DEFAULT 0,
        [zh_pwxcrid] varchar(max) NULL DEFAULT '',
        [zh_webpage] varchar(max) NULL DEFAULT '',
        [zh_chrqdte] datetime NULL,
        [zh_chrqflg] varchar(max) NULL DEFAULT '',
        [zh_chrnflg] varchar(max) NULL DEFAULT '',
        [zh_chrqdtl] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [zh_chrqby] varchar(max) NULL DEFAULT '',
        [zh_chrqtim] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zwximc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximc', @version, GETDATE())
END
SELECT 'Created table zwximc'
