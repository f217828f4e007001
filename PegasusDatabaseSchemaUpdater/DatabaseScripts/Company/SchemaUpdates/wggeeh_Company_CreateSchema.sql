-- Creation of table [wggeeh] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '79K7mf3p8IFXxQH0krkMHnNFdy0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggeeh]') IS NULL
    CREATE TABLE [wggeeh] (
        [id] int NOT NULL,
        [wge_ref] nvarchar(max) NULL DEFAULT '',
        [wge_group] nvarchar(max) NULL DEFAULT '',
        [wge_srvice] nvarchar(max) NULL DEFAULT '',
        [wge_frmtyp] nvarchar(max) NULL DEFAULT '',
        [wge_commt] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wggeeh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggeeh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggeeh', @version, GETDATE())
END
SELECT 'Created table wggeeh'
