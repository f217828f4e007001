-- Creation of table [cfact] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YDgO2sWMlu/SB9CP5TfAeqqD6fg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cfact]') IS NULL
    CREATE TABLE [cfact] (
        [cf_code] varchar(max) NULL DEFAULT '',
        [cf_name] varchar(max) NULL DEFAULT '',
        [cf_factor] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_desc] varchar(max) NULL DEFAULT '',
        [cf_factdp] varchar(max) NULL DEFAULT '',
        [cf_split] bit NOT NULL DEFAULT 0,
        [cf_dps] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_uplift] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_selldps] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_fifo] bit NOT NULL DEFAULT 0,
        [cf_aver] bit NOT NULL DEFAULT 0,
        [cf_stock] bit NOT NULL DEFAULT 0,
        [cf_sellupl] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_isqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cf_moddate] datetime NULL,
        [cf_dfprice] varchar(max) NULL DEFAULT '',
        [cf_batch] bit NOT NULL DEFAULT 0,
        [cf_serial] bit NOT NULL DEFAULT 0,
        [cf_labour] bit NOT NULL DEFAULT 0,
        [cf_takepr] varchar(max) NULL DEFAULT '',
        [cf_adjfifo] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cfact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cfact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cfact', @version, GETDATE())
END
SELECT 'Created table cfact'
