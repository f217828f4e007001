-- Creation of table [stran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'NpLO91UwDBZsyqE6akp9kNV+jn4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[stran]') IS NULL
    CREATE TABLE [stran] (
        [id] int NOT NULL,
        [st_account] nvarchar(max) NULL DEFAULT '',
        [st_trdate] datetime NULL,
        [st_trref] nvarchar(max) NULL DEFAULT '',
        [st_custref] nvarchar(max) NULL DEFAULT '',
        [st_trtype] nvarchar(max) NULL DEFAULT '',
        [st_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [st_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [st_trbal] decimal(18,2) NOT NULL DEFAULT 0,
        [jxservid] int NOT NULL DEFAULT 0,
        [st_paid] nvarchar(max) NULL DEFAULT '',
        [st_crdate] datetime NULL,
        [st_advance] nvarchar(max) NULL DEFAULT '',
        [st_memo] nvarchar(max) NULL DEFAULT '',
        [st_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [st_set1day] decimal(18,2) NOT NULL DEFAULT 0,
        [st_set1] decimal(18,2) NOT NULL DEFAULT 0,
        [st_set2day] decimal(18,2) NOT NULL DEFAULT 0,
        [st_set2] decimal(18,2) NOT NULL DEFAULT 0,
        [st_payday] datetime NULL,
        [jxrenewal] bit NOT NULL DEFAULT 0,
        [st_dueday] datetime NULL,
        [st_fcurr] nvarchar(max) NULL DEFAULT '',
        [st_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [st_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [st_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [st_fcbal] decimal(18,2) NOT NULL DEFAULT 0,
        [st_fcmult] bit NOT NULL DEFAULT 0,
        [st_dispute] bit NOT NULL DEFAULT 0,
        [st_edi] bit NOT NULL DEFAULT 0,
        [st_editx] decimal(18,2) NOT NULL DEFAULT 0,
        [st_edivn] decimal(18,2) NOT NULL DEFAULT 0,
        [st_txtrep] nvarchar(max) NULL DEFAULT '',
        [st_binrep] bit NOT NULL DEFAULT 0,
        [st_advallc] decimal(18,2) NOT NULL DEFAULT 0,
        [st_cbtype] nvarchar(max) NULL DEFAULT '',
        [st_entry] nvarchar(max) NULL DEFAULT '',
        [st_unique] nvarchar(max) NULL DEFAULT '',
        [st_region] nvarchar(max) NULL DEFAULT '',
        [st_terr] nvarchar(max) NULL DEFAULT '',
        [st_type] nvarchar(max) NULL DEFAULT '',
        [st_fadval] decimal(18,2) NOT NULL DEFAULT 0,
        [st_delacc] nvarchar(max) NULL DEFAULT '',
        [st_euro] decimal(18,2) NOT NULL DEFAULT 0,
        [st_payadvl] decimal(18,2) NOT NULL DEFAULT 0,
        [st_eurind] nvarchar(max) NULL DEFAULT '',
        [st_origcur] nvarchar(max) NULL DEFAULT '',
        [st_pedate] datetime NULL,
        [st_gateid] decimal(18,2) NOT NULL DEFAULT 0,
        [st_gatetr] decimal(18,2) NOT NULL DEFAULT 0,
        [st_extdate] datetime NULL,
        [st_exttime] nvarchar(max) NULL DEFAULT '',
        [st_lupdate] datetime NULL,
        [st_luptime] nvarchar(max) NULL DEFAULT '',
        [st_fullamt] bit NOT NULL DEFAULT 0,
        [st_fullcb] nvarchar(max) NULL DEFAULT '',
        [st_fullnar] nvarchar(max) NULL DEFAULT '',
        [st_cash] bit NOT NULL DEFAULT 0,
        [st_rcode] nvarchar(max) NULL DEFAULT '',
        [st_ruser] nvarchar(max) NULL DEFAULT '',
        [st_rdate] datetime NULL,
        [st_revchrg] bit NOT NULL DEFAULT 0,
        [st_nlpdate] datetime NULL,
        [st_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [st_lastrec] datetime NULL,
        [st_fcvat] decimal(18,2) NOT NULL DEFAULT 0,
        [st_taxpoin] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_stran_sname_salesaccountssl_id] int NULL DEFAULT 0,
        [_fk_company_stran_sreasn_salesreasonsfordispute_id] int NULL DEFAULT 0,
        [_fk_company_stran_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_stran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'stran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('stran', @version, GETDATE())
END
SELECT 'Created table stran'
