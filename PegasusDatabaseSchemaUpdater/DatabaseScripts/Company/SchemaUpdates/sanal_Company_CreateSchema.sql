-- Creation of table [sanal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'GGwGLxQQrls5GjRJ/2ECgT+ORy8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sanal]') IS NULL
    CREATE TABLE [sanal] (
        [id] int NOT NULL,
        [sa_account] nvarchar(max) NULL DEFAULT '',
        [sa_daccnt] nvarchar(max) NULL DEFAULT '',
        [sa_trdate] datetime NULL,
        [sa_crdate] datetime NULL,
        [sa_taxdate] datetime NULL,
        [sa_trref] nvarchar(max) NULL DEFAULT '',
        [sa_trtype] nvarchar(max) NULL DEFAULT '',
        [sa_region] nvarchar(max) NULL DEFAULT '',
        [sa_terr] nvarchar(max) NULL DEFAULT '',
        [sa_custype] nvarchar(max) NULL DEFAULT '',
        [sa_cusanal] nvarchar(max) NULL DEFAULT '',
        [sa_regctry] nvarchar(max) NULL DEFAULT '',
        [sa_regvat] nvarchar(max) NULL DEFAULT '',
        [sa_advance] nvarchar(max) NULL DEFAULT '',
        [sa_interbr] bit NOT NULL DEFAULT 0,
        [sa_country] nvarchar(max) NULL DEFAULT '',
        [sa_nrthire] bit NOT NULL DEFAULT 0,
        [sa_fcurr] nvarchar(max) NULL DEFAULT '',
        [sa_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_setdisc] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_ancode] nvarchar(max) NULL DEFAULT '',
        [sa_product] nvarchar(max) NULL DEFAULT '',
        [sa_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_fcval] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_fccost] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_vatctry] nvarchar(max) NULL DEFAULT '',
        [sa_vattype] nvarchar(max) NULL DEFAULT '',
        [sa_anvat] nvarchar(max) NULL DEFAULT '',
        [sa_vatrate] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_box6] bit NOT NULL DEFAULT 0,
        [sa_box8] bit NOT NULL DEFAULT 0,
        [sa_box1] bit NOT NULL DEFAULT 0,
        [sa_eslsupp] bit NOT NULL DEFAULT 0,
        [sa_eslproc] bit NOT NULL DEFAULT 0,
        [sa_ssdpre] bit NOT NULL DEFAULT 0,
        [sa_ssdpost] bit NOT NULL DEFAULT 0,
        [sa_ssdsupp] bit NOT NULL DEFAULT 0,
        [sa_commod] nvarchar(max) NULL DEFAULT '',
        [sa_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_netmass] decimal(15,3) NOT NULL DEFAULT 0,
        [sa_suppqty] decimal(15,3) NOT NULL DEFAULT 0,
        [sa_delterm] nvarchar(max) NULL DEFAULT '',
        [sa_transac] nvarchar(max) NULL DEFAULT '',
        [sa_transpt] nvarchar(max) NULL DEFAULT '',
        [sa_ssdval] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_ssdfval] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_sentvat] bit NOT NULL DEFAULT 0,
        [sa_desc] nvarchar(max) NULL DEFAULT '',
        [sa_exten] nvarchar(max) NULL DEFAULT '',
        [sa_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [sa_jphase] nvarchar(max) NULL DEFAULT '',
        [sa_jccode] nvarchar(max) NULL DEFAULT '',
        [sa_jline] nvarchar(max) NULL DEFAULT '',
        [sa_esltrig] bit NOT NULL DEFAULT 0,
        [sa_project] nvarchar(max) NULL DEFAULT '',
        [sa_job] nvarchar(max) NULL DEFAULT '',
        [sa_serv] bit NOT NULL DEFAULT 0,
        [sa_discost] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_domrc] bit NOT NULL DEFAULT 0,
        [sa_ctryorg] nvarchar(max) NULL DEFAULT '',
        [sa_fcvat] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sanal_vcomm_ecvatcommodity_id] int NULL DEFAULT 0,
        [_fk_company_sanal_vcntry_ecvatcountry_id] int NULL DEFAULT 0,
        [_fk_company_sanal_cname_product_id] int NULL DEFAULT 0,
        [_fk_company_sanal_sname_salesaccountssl_id] int NULL DEFAULT 0,
        [_fk_company_sanal_ssale_salescode_id] int NULL DEFAULT 0,
        [_fk_company_sanal_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        [_fk_company_sanal_ztax_systemvatrate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_sanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sanal', @version, GETDATE())
END
SELECT 'Created table sanal'
