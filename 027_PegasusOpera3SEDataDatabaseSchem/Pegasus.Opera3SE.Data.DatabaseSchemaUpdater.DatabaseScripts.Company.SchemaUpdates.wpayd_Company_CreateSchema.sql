-- Creation of table [wpayd] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '/W05OUoMz7i4C7DThcFQhnvLKwI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wpayd]') IS NULL
    CREATE TABLE [wpayd] (
        [wy_cde] varchar(max) NULL DEFAULT '',
        [wy_desc] varchar(max) NULL DEFAULT '',
        [wy_type] varchar(max) NULL DEFAULT '',
        [wy_nlcd] varchar(max) NULL DEFAULT '',
        [wy_pzero] varchar(max) NULL DEFAULT '',
        [wy_mhol] varchar(max) NULL DEFAULT '',
        [wy_pbal] varchar(max) NULL DEFAULT '',
        [wy_baldes] varchar(max) NULL DEFAULT '',
        [wy_algn] varchar(max) NULL DEFAULT '',
        [wy_retain] varchar(max) NULL DEFAULT '',
        [wy_taxable] varchar(max) NULL DEFAULT '',
        [wy_niable] varchar(max) NULL DEFAULT '',
        [wy_penable] varchar(max) NULL DEFAULT '',
        [wy_sspable] varchar(max) NULL DEFAULT '',
        [wy_holable] varchar(max) NULL DEFAULT '',
        [wy_balno] numeric(20,6) NOT NULL DEFAULT 0,
        [wy_moddate] datetime NULL,
        [wy_mask] bit NOT NULL DEFAULT 0,
        [wy_negbal] varchar(max) NULL DEFAULT '',
        [wy_base] varchar(max) NULL DEFAULT '',
        [wy_perc] numeric(20,6) NOT NULL DEFAULT 0,
        [wy_pencd] varchar(max) NULL DEFAULT '',
        [wy_attchbl] bit NOT NULL DEFAULT 0,
        [wy_aotype] numeric(20,6) NOT NULL DEFAULT 0,
        [wy_aeable] bit NOT NULL DEFAULT 0,
        [wy_trvtyp] numeric(20,6) NOT NULL DEFAULT 0,
        [wy_salsac] bit NOT NULL DEFAULT 0,
        [wy_salstyp] numeric(20,6) NOT NULL DEFAULT 0,
        [wy_pwxtsht] bit NOT NULL DEFAULT 0,
        [wy_flexpen] bit NOT NULL DEFAULT 0,
        [wy_c1aable] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wpayd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wpayd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wpayd', @version, GETDATE())
END
SELECT 'Created table wpayd'
