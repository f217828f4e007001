-- Creation of table [jscon] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'CyWQ97CTEv8qPymJAM8oVPgnW5o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jscon]') IS NULL
    CREATE TABLE [jscon] (
        [id] int NOT NULL,
        [js_subcnt] nvarchar(max) NULL DEFAULT '',
        [js_crtcode] nvarchar(max) NULL DEFAULT '',
        [js_crtregno] decimal(18,2) NOT NULL DEFAULT 0,
        [js_taxref] nvarchar(max) NULL DEFAULT '',
        [js_taxrate] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [js_nicomp] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [js_stdate] datetime NULL,
        [js_expdate] datetime NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [js_search] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jscon] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jscon'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jscon', @version, GETDATE())
END
SELECT 'Created table jscon'
