-- Creation of table [wggeeh] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RFXsPsTRTki/6+WbcbDsQ3cxL64' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggeeh]') IS NULL
    CREATE TABLE [wggeeh] (
        [wge_ref] varchar(max) NULL DEFAULT '',
        [wge_group] varchar(max) NULL DEFAULT '',
        [wge_srvice] varchar(max) NULL DEFAULT '',
        [wge_frmtyp] varchar(max) NULL DEFAULT '',
        [wge_commt] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wggeeh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggeeh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggeeh', @version, GETDATE())
END
SELECT 'Created table wggeeh'
