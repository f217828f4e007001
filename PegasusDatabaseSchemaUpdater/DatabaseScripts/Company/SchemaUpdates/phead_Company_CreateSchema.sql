-- Creation of table [phead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Z8csCiOQHt/ZHjNe2aiYt1JFQpI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[phead]') IS NULL
    CREATE TABLE [phead] (
        [id] int NOT NULL,
        [ph_account] nvarchar(max) NULL DEFAULT '',
        [ph_trdate] datetime NULL,
        [ph_trref] nvarchar(max) NULL DEFAULT '',
        [ph_supref] nvarchar(max) NULL DEFAULT '',
        [ph_taxdate] datetime NULL,
        [ph_set1day] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_set1] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_set2day] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_set2] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_dueday] datetime NULL,
        [ph_trtype] nvarchar(max) NULL DEFAULT '',
        [ph_fcurr] nvarchar(max) NULL DEFAULT '',
        [ph_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [ph_fcm] bit NOT NULL DEFAULT 0,
        [ph_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_fcmval] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_supanal] nvarchar(max) NULL DEFAULT '',
        [ph_suptype] nvarchar(max) NULL DEFAULT '',
        [ph_regctry] nvarchar(max) NULL DEFAULT '',
        [ph_regvat] nvarchar(max) NULL DEFAULT '',
        [ph_interbr] bit NOT NULL DEFAULT 0,
        [ph_country] nvarchar(max) NULL DEFAULT '',
        [ph_nrthire] bit NOT NULL DEFAULT 0,
        [ph_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_mval] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_mvat] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_posted] bit NOT NULL DEFAULT 0,
        [ph_author] bit NOT NULL DEFAULT 0,
        [ph_audate] datetime NULL,
        [ph_autime] nvarchar(max) NULL DEFAULT '',
        [ph_auuser] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ph_setmark] bit NOT NULL DEFAULT 0,
        [ph_assto] nvarchar(max) NULL DEFAULT '',
        [ph_asstime] nvarchar(max) NULL DEFAULT '',
        [ph_assdate] datetime NULL,
        [ph_project] nvarchar(max) NULL DEFAULT '',
        [ph_job] nvarchar(max) NULL DEFAULT '',
        [ph_revchrg] bit NOT NULL DEFAULT 0,
        [ph_vatset1] decimal(18,2) NOT NULL DEFAULT 0,
        [ph_vatset2] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_phead_plook_purchaselookup_id] int NULL DEFAULT 0,
        [_fk_company_phead_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_phead_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_phead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'phead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('phead', @version, GETDATE())
END
SELECT 'Created table phead'
