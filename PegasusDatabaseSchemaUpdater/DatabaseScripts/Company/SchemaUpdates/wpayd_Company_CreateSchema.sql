-- Creation of table [wpayd] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'AkMwfh59j2Il4KLhI93H+iZ1uYU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wpayd]') IS NULL
    CREATE TABLE [wpayd] (
        [id] int NOT NULL,
        [wy_cde] nvarchar(max) NULL DEFAULT '',
        [wy_desc] nvarchar(max) NULL DEFAULT '',
        [wy_type] nvarchar(max) NULL DEFAULT '',
        [wy_nlcd] nvarchar(max) NULL DEFAULT '',
        [wy_pzero] nvarchar(max) NULL DEFAULT '',
        [wy_mhol] nvarchar(max) NULL DEFAULT '',
        [wy_pbal] nvarchar(max) NULL DEFAULT '',
        [wy_baldes] nvarchar(max) NULL DEFAULT '',
        [wy_algn] nvarchar(max) NULL DEFAULT '',
        [wy_retain] nvarchar(max) NULL DEFAULT '',
        [wy_taxable] nvarchar(max) NULL DEFAULT '',
        [wy_niable] nvarchar(max) NULL DEFAULT '',
        [wy_penable] nvarchar(max) NULL DEFAULT '',
        [wy_sspable] nvarchar(max) NULL DEFAULT '',
        [wy_holable] nvarchar(max) NULL DEFAULT '',
        [wy_balno] decimal(18,2) NOT NULL DEFAULT 0,
        [wy_moddate] datetime NULL,
        [wy_mask] bit NOT NULL DEFAULT 0,
        [wy_negbal] nvarchar(max) NULL DEFAULT '',
        [wy_base] nvarchar(max) NULL DEFAULT '',
        [wy_perc] decimal(12,4) NOT NULL DEFAULT 0,
        [wy_pencd] nvarchar(max) NULL DEFAULT '',
        [wy_attchbl] bit NOT NULL DEFAULT 0,
        [wy_aotype] decimal(18,2) NOT NULL DEFAULT 0,
        [wy_aeable] bit NOT NULL DEFAULT 0,
        [wy_trvtyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wy_salsac] bit NOT NULL DEFAULT 0,
        [wy_salstyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wy_pwxtsht] bit NOT NULL DEFAULT 0,
        [wy_flexpen] bit NOT NULL DEFAULT 0,
        [wy_c1aable] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wpayd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wpayd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wpayd', @version, GETDATE())
END
SELECT 'Created table wpayd'
