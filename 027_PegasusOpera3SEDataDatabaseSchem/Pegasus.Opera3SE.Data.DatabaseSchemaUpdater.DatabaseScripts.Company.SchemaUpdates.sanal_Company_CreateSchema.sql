-- Creation of table [sanal] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'BPEN/GozQxl6fnhJHN1AfEPtOlo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sanal]') IS NULL
    CREATE TABLE [sanal] (
        [sa_account] varchar(max) NULL DEFAULT '',
        [sa_daccnt] varchar(max) NULL DEFAULT '',
        [sa_trdate] datetime NULL,
        [sa_crdate] datetime NULL,
        [sa_taxdate] datetime NULL,
        [sa_trref] varchar(max) NULL DEFAULT '',
        [sa_trtype] varchar(max) NULL DEFAULT '',
        [sa_region] varchar(max) NULL DEFAULT '',
        [sa_terr] varchar(max) NULL DEFAULT '',
        [sa_custype] varchar(max) NULL DEFAULT '',
        [sa_cusanal] varchar(max) NULL DEFAULT '',
        [sa_regctry] varchar(max) NULL DEFAULT '',
        [sa_regvat] varchar(max) NULL DEFAULT '',
        [sa_advance] varchar(max) NULL DEFAULT '',
        [sa_interbr] bit NOT NULL DEFAULT 0,
        [sa_country] varchar(max) NULL DEFAULT '',
        [sa_nrthire] bit NOT NULL DEFAULT 0,
        [sa_fcurr] varchar(max) NULL DEFAULT '',
        [sa_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_setdisc] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_ancode] varchar(max) NULL DEFAULT '',
        [sa_product] varchar(max) NULL DEFAULT '',
        [sa_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_fccost] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_vatctry] varchar(max) NULL DEFAULT '',
        [sa_vattype] varchar(max) NULL DEFAULT '',
        [sa_anvat] varchar(max) NULL DEFAULT '',
        [sa_vatrate] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_box6] bit NOT NULL DEFAULT 0,
        [sa_box8] bit NOT NULL DEFAULT 0,
        [sa_box1] bit NOT NULL DEFAULT 0,
        [sa_eslsupp] bit NOT NULL DEFAULT 0,
        [sa_eslproc] bit NOT NULL DEFAULT 0,
        [sa_ssdpre] bit NOT NULL DEFAULT 0,
        [sa_ssdpost] bit NOT NULL DEFAULT 0,
        [sa_ssdsupp] bit NOT NULL DEFAULT 0,
        [sa_commod] varchar(max) NULL DEFAULT '',
        [sa_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_netmass] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_suppqty] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_delterm] varchar(max) NULL DEFAULT '',
        [sa_transac] varchar(max) NULL DEFAULT '',
        [sa_transpt] varchar(max) NULL DEFAULT '',
        [sa_ssdval] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_ssdfval] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_sentvat] bit NOT NULL DEFAULT 0,
        [sa_desc] varchar(max) NULL DEFAULT '',
        [sa_exten] varchar(max) NULL DEFAULT '',
        [sa_jcstdoc] varchar(max) NULL DEFAULT '',
        [sa_jphase] varchar(max) NULL DEFAULT '',
        [sa_jccode] varchar(max) NULL DEFAULT '',
        [sa_jline] varchar(max) NULL DEFAULT '',
        [sa_esltrig] bit NOT NULL DEFAULT 0,
        [sa_project] varchar(max) NULL DEFAULT '',
        [sa_job] varchar(max) NULL DEFAULT '',
        [sa_serv] bit NOT NULL DEFAULT 0,
        [sa_discost] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_domrc] bit NOT NULL DEFAULT 0,
        [sa_ctryorg] varchar(max) NULL DEFAULT '',
        [sa_fcvat] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_sanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sanal', @version, GETDATE())
END
SELECT 'Created table sanal'
