-- Creation of table [dsprod] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'oQt7juPas99FdnXCC8HY0KmSgEk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dsprod]') IS NULL
    CREATE TABLE [dsprod] (
        [id] int NOT NULL,
        [ds_account] nvarchar(max) NULL DEFAULT '',
        [ds_cnref] nvarchar(max) NULL DEFAULT '',
        [ds_supref] nvarchar(max) NULL DEFAULT '',
        [ds_supdesc] nvarchar(max) NULL DEFAULT '',
        [ds_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_curr] nvarchar(max) NULL DEFAULT '',
        [ds_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_line] bit NOT NULL DEFAULT 0,
        [ds_over] bit NOT NULL DEFAULT 0,
        [ds_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_ldqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_ldcost] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_lddate] datetime NULL,
        [ds_ldqual] nvarchar(max) NULL DEFAULT '',
        [ds_liqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_licost] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_lidate] datetime NULL,
        [ds_liqual] nvarchar(max) NULL DEFAULT '',
        [ds_ecqty] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_lead] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_rating] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ds_fundec] decimal(18,2) NOT NULL DEFAULT 0,
        [ds_fact] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dsprod_zxchg_currency_id] int NULL DEFAULT 0,
        [_fk_company_dsprod_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_dsprod_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_dsprod_cfact_stockprofile_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dsprod] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dsprod'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dsprod', @version, GETDATE())
END
SELECT 'Created table dsprod'
