-- Creation of table [lcprod] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5CVJ85tTPvtFkfz1yMlsCpnMOHA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lcprod]') IS NULL
    CREATE TABLE [lcprod] (
        [lc_cnref] varchar(max) NULL DEFAULT '',
        [lc_snacct] varchar(max) NULL DEFAULT '',
        [lc_prodref] varchar(max) NULL DEFAULT '',
        [lc_desc] varchar(max) NULL DEFAULT '',
        [lc_barcode] varchar(max) NULL DEFAULT '',
        [lc_cusref] varchar(max) NULL DEFAULT '',
        [lc_cswhar] varchar(max) NULL DEFAULT '',
        [lc_pacsize] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lcprod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lcprod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lcprod', @version, GETDATE())
END
SELECT 'Created table lcprod'
