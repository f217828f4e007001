-- Creation of table [jccode] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QpdrmUV+Y+/iWOpH/fOlzZ5wcY8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jccode]') IS NULL
    CREATE TABLE [jccode] (
        [id] int NOT NULL,
        [ja_ccode] nvarchar(max) NULL DEFAULT '',
        [ja_desc] nvarchar(max) NULL DEFAULT '',
        [ja_csttype] decimal(18,2) NOT NULL DEFAULT 0,
        [ja_scode] nvarchar(max) NULL DEFAULT '',
        [ja_pcode] nvarchar(max) NULL DEFAULT '',
        [ja_stref] nvarchar(max) NULL DEFAULT '',
        [ja_factor] decimal(18,2) NOT NULL DEFAULT 0,
        [ja_factdps] decimal(18,2) NOT NULL DEFAULT 0,
        [ja_factdsc] nvarchar(max) NULL DEFAULT '',
        [ja_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [ja_used] bit NOT NULL DEFAULT 0,
        [ja_wgval] bit NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [ja_empyee] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jccode_ppurch_purchasesupplycode_id] int NULL DEFAULT 0,
        [_fk_company_jccode_ssale_salescode_id] int NULL DEFAULT 0,
        [_fk_company_jccode_jctype_costingtype_id] int NULL DEFAULT 0,
        [_fk_company_jccode_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jccode] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jccode'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jccode', @version, GETDATE())
END
SELECT 'Created table jccode'
