-- Creation of table [wgrup] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'K7S2M04A3rOJrM+Fb7BKN/RSQBU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wgrup]') IS NULL
    CREATE TABLE [wgrup] (
        [wg_group] varchar(max) NULL DEFAULT '',
        [wg_name] varchar(max) NULL DEFAULT '',
        [wg_refp] numeric(20,6) NOT NULL DEFAULT 0,
        [pwxid] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_wgrup] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wgrup'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wgrup', @version, GETDATE())
END
SELECT 'Created table wgrup'
