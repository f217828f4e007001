-- Creation of table [panal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'lF5TnpnelqIZqtNjrdgQPem2g5g' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[panal]') IS NULL
    CREATE TABLE [panal] (
        [id] int NOT NULL,
        [pa_account] nvarchar(max) NULL DEFAULT '',
        [pa_daccnt] nvarchar(max) NULL DEFAULT '',
        [pa_trdate] datetime NULL,
        [pa_crdate] datetime NULL,
        [pa_taxdate] datetime NULL,
        [pa_trref] nvarchar(max) NULL DEFAULT '',
        [pa_trtype] nvarchar(max) NULL DEFAULT '',
        [pa_suptype] nvarchar(max) NULL DEFAULT '',
        [pa_supanal] nvarchar(max) NULL DEFAULT '',
        [pa_regctry] nvarchar(max) NULL DEFAULT '',
        [pa_regvat] nvarchar(max) NULL DEFAULT '',
        [pa_advance] nvarchar(max) NULL DEFAULT '',
        [pa_interbr] bit NOT NULL DEFAULT 0,
        [pa_country] nvarchar(max) NULL DEFAULT '',
        [pa_nrthire] bit NOT NULL DEFAULT 0,
        [pa_fcurr] nvarchar(max) NULL DEFAULT '',
        [pa_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_setdisc] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_ancode] nvarchar(max) NULL DEFAULT '',
        [pa_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_fccost] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_vatctry] nvarchar(max) NULL DEFAULT '',
        [pa_vattype] nvarchar(max) NULL DEFAULT '',
        [pa_anvat] nvarchar(max) NULL DEFAULT '',
        [pa_vatrate] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_box7] bit NOT NULL DEFAULT 0,
        [pa_box9] bit NOT NULL DEFAULT 0,
        [pa_box2] bit NOT NULL DEFAULT 0,
        [pa_box4] bit NOT NULL DEFAULT 0,
        [pa_ssdpre] bit NOT NULL DEFAULT 0,
        [pa_ssdpost] bit NOT NULL DEFAULT 0,
        [pa_ssdsupp] bit NOT NULL DEFAULT 0,
        [pa_commod] nvarchar(max) NULL DEFAULT '',
        [pa_netmass] decimal(15,3) NOT NULL DEFAULT 0,
        [pa_suppqty] decimal(15,3) NOT NULL DEFAULT 0,
        [pa_delterm] nvarchar(max) NULL DEFAULT '',
        [pa_transac] nvarchar(max) NULL DEFAULT '',
        [pa_transpt] nvarchar(max) NULL DEFAULT '',
        [pa_ssdval] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_ssdfval] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_ctryorg] nvarchar(max) NULL DEFAULT '',
        [pa_sentvat] bit NOT NULL DEFAULT 0,
        [pa_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [pa_jphase] nvarchar(max) NULL DEFAULT '',
        [pa_jccode] nvarchar(max) NULL DEFAULT '',
        [pa_jline] nvarchar(max) NULL DEFAULT '',
        [pa_project] nvarchar(max) NULL DEFAULT '',
        [pa_job] nvarchar(max) NULL DEFAULT '',
        [pa_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_box1] bit NOT NULL DEFAULT 0,
        [pa_fasset] nvarchar(max) NULL DEFAULT '',
        [pa_fasub] nvarchar(max) NULL DEFAULT '',
        [pa_fadesc] nvarchar(max) NULL DEFAULT '',
        [pa_facatg] nvarchar(max) NULL DEFAULT '',
        [pa_box6] bit NOT NULL DEFAULT 0,
        [pa_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_vatset1] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_vatset2] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_domrc] bit NOT NULL DEFAULT 0,
        [pa_pvaimp] bit NOT NULL DEFAULT 0,
        [pa_fcvat] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_panal_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        [_fk_company_panal_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_panal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'panal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('panal', @version, GETDATE())
END
SELECT 'Created table panal'
