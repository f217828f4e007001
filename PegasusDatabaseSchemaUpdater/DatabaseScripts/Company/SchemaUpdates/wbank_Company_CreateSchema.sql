-- Creation of table [wbank] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'KHkQmn+MJMTLmV/MMtbTKcYZjzU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wbank]') IS NULL
    CREATE TABLE [wbank] (
        [id] int NOT NULL,
        [wk_bksort] nvarchar(max) NULL DEFAULT '',
        [wk_bkname] nvarchar(max) NULL DEFAULT '',
        [wk_bkbrch] nvarchar(max) NULL DEFAULT '',
        [wk_addrs1] nvarchar(max) NULL DEFAULT '',
        [wk_addrs2] nvarchar(max) NULL DEFAULT '',
        [wk_addrs3] nvarchar(max) NULL DEFAULT '',
        [wk_addrs4] nvarchar(max) NULL DEFAULT '',
        [wk_addrs5] nvarchar(max) NULL DEFAULT '',
        [wk_pcode] nvarchar(max) NULL DEFAULT '',
        [wk_telno] nvarchar(max) NULL DEFAULT '',
        [wk_contact] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wbank] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wbank'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wbank', @version, GETDATE())
END
SELECT 'Created table wbank'
