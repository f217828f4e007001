-- Creation of table [lcprod] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '38VfHhvgBk+tluxDvlF6d2yWPkA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lcprod]') IS NULL
    CREATE TABLE [lcprod] (
        [id] int NOT NULL,
        [lc_cnref] nvarchar(max) NULL DEFAULT '',
        [lc_snacct] nvarchar(max) NULL DEFAULT '',
        [lc_prodref] nvarchar(max) NULL DEFAULT '',
        [lc_desc] nvarchar(max) NULL DEFAULT '',
        [lc_barcode] nvarchar(max) NULL DEFAULT '',
        [lc_cusref] nvarchar(max) NULL DEFAULT '',
        [lc_cswhar] nvarchar(max) NULL DEFAULT '',
        [lc_pacsize] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lcprod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lcprod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lcprod', @version, GETDATE())
END
SELECT 'Created table lcprod'
