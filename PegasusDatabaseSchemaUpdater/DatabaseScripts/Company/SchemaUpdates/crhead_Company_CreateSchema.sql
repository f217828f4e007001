-- Creation of table [crhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'w4KbqRBeWiFTSjXuPGacxo37hkI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[crhead]') IS NULL
    CREATE TABLE [crhead] (
        [id] int NOT NULL,
        [rh_ref] nvarchar(max) NULL DEFAULT '',
        [rh_status] nvarchar(max) NULL DEFAULT '',
        [rh_dcref] nvarchar(max) NULL DEFAULT '',
        [rh_account] nvarchar(max) NULL DEFAULT '',
        [rh_date] datetime NULL,
        [rh_time] nvarchar(max) NULL DEFAULT '',
        [rh_delchg] decimal(18,2) NOT NULL DEFAULT 0,
        [rh_vat] decimal(18,2) NOT NULL DEFAULT 0,
        [rh_user] nvarchar(max) NULL DEFAULT '',
        [rh_dref] nvarchar(max) NULL DEFAULT '',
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
        [_fk_company_crhead_ccarr_carrier_id] int NULL DEFAULT 0,
        [_fk_company_crhead_pname_purchaseaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_crhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'crhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('crhead', @version, GETDATE())
END
SELECT 'Created table crhead'
