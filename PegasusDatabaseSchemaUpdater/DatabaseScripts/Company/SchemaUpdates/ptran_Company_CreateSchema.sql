-- Creation of table [ptran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+cCyficr1TNn2klWhD6CzJznY0s' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ptran]') IS NULL
    CREATE TABLE [ptran] (
        [id] int NOT NULL,
        [pt_account] nvarchar(max) NULL DEFAULT '',
        [pt_trdate] datetime NULL,
        [pt_trref] nvarchar(max) NULL DEFAULT '',
        [pt_supref] nvarchar(max) NULL DEFAULT '',
        [pt_trtype] nvarchar(max) NULL DEFAULT '',
        [pt_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_trbal] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_paid] nvarchar(max) NULL DEFAULT '',
        [pt_crdate] datetime NULL,
        [pt_advance] nvarchar(max) NULL DEFAULT '',
        [pt_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_set1day] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_set1] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_set2day] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_set2] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_payday] datetime NULL,
        [pt_dueday] datetime NULL,
        [pt_held] nvarchar(max) NULL DEFAULT '',
        [pt_fcurr] nvarchar(max) NULL DEFAULT '',
        [pt_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [pt_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_fcbal] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_memo] nvarchar(max) NULL DEFAULT '',
        [pt_adval] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_fadval] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_fcmult] bit NOT NULL DEFAULT 0,
        [pt_cbtype] nvarchar(max) NULL DEFAULT '',
        [pt_entry] nvarchar(max) NULL DEFAULT '',
        [pt_unique] nvarchar(max) NULL DEFAULT '',
        [pt_suptype] nvarchar(max) NULL DEFAULT '',
        [pt_euro] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_payadvl] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_origcur] nvarchar(max) NULL DEFAULT '',
        [pt_eurind] nvarchar(max) NULL DEFAULT '',
        [pt_pedate] datetime NULL,
        [pt_rcode] nvarchar(max) NULL DEFAULT '',
        [pt_ruser] nvarchar(max) NULL DEFAULT '',
        [pt_rdate] datetime NULL,
        [pt_revchrg] bit NOT NULL DEFAULT 0,
        [pt_nlpdate] datetime NULL,
        [pt_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_vatset1] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_vatset2] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_pyroute] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_lastpay] datetime NULL,
        [pt_fcvat] decimal(18,2) NOT NULL DEFAULT 0,
        [pt_apadoc] nvarchar(max) NULL DEFAULT '',
        [pt_plimage] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ptran_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        [_fk_company_ptran_preasn_purchasereasonsforholding_id] int NULL DEFAULT 0,
        [_fk_company_ptran_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ptran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ptran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ptran', @version, GETDATE())
END
SELECT 'Created table ptran'
