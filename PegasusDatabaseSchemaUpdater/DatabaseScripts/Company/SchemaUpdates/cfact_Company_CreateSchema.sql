-- Creation of table [cfact] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VV3z7ZLaLxhe6m4qHHN2t0bupTE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cfact]') IS NULL
    CREATE TABLE [cfact] (
        [id] int NOT NULL,
        [cf_code] nvarchar(max) NULL DEFAULT '',
        [cf_name] nvarchar(max) NULL DEFAULT '',
        [cf_factor] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_desc] nvarchar(max) NULL DEFAULT '',
        [cf_factdp] nvarchar(max) NULL DEFAULT '',
        [cf_split] bit NOT NULL DEFAULT 0,
        [cf_dps] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_uplift] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_selldps] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_fifo] bit NOT NULL DEFAULT 0,
        [cf_aver] bit NOT NULL DEFAULT 0,
        [cf_stock] bit NOT NULL DEFAULT 0,
        [cf_sellupl] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_isqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cf_moddate] datetime NULL,
        [cf_dfprice] nvarchar(max) NULL DEFAULT '',
        [cf_batch] bit NOT NULL DEFAULT 0,
        [cf_serial] bit NOT NULL DEFAULT 0,
        [cf_labour] bit NOT NULL DEFAULT 0,
        [cf_takepr] nvarchar(max) NULL DEFAULT '',
        [cf_adjfifo] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cfact_ctakepr_stocktakeprofile_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cfact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cfact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cfact', @version, GETDATE())
END
SELECT 'Created table cfact'
