-- Creation of table [wggusr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '85qPngLfDqyBudZ5EO77bqhQPbk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggusr]') IS NULL
    CREATE TABLE [wggusr] (
        [id] int NOT NULL,
        [wgu_code] nvarchar(max) NULL DEFAULT '',
        [wgu_desc] nvarchar(max) NULL DEFAULT '',
        [wgu_usrid] nvarchar(max) NULL DEFAULT '',
        [wgu_usrpw] nvarchar(max) NULL DEFAULT '',
        [wgu_usrop] nvarchar(max) NULL DEFAULT '',
        [wgu_srvtxc] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wggusr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggusr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggusr', @version, GETDATE())
END
SELECT 'Created table wggusr'
