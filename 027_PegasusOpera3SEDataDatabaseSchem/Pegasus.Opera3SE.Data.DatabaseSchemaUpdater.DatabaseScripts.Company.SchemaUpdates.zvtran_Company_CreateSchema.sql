-- Creation of table [zvtran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'V07PADTFgK2dH2ZM2c+2VvjBv38' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zvtran]') IS NULL
    CREATE TABLE [zvtran] (
        [va_source] varchar(max) NULL DEFAULT '',
        [va_account] varchar(max) NULL DEFAULT '',
        [va_laccnt] varchar(max) NULL DEFAULT '',
        [va_trdate] datetime NULL,
        [va_taxdate] datetime NULL,
        [va_ovrdate] datetime NULL,
        [va_trref] varchar(max) NULL DEFAULT '',
        [va_trtype] varchar(max) NULL DEFAULT '',
        [va_nrthire] bit NOT NULL DEFAULT 0,
        [va_regctry] varchar(max) NULL DEFAULT '',
        [va_regvat] varchar(max) NULL DEFAULT '',
        [va_interbr] bit NOT NULL DEFAULT 0,
        [va_country] varchar(max) NULL DEFAULT '',
        [va_fcurr] varchar(max) NULL DEFAULT '',
        [va_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [va_setdisc] numeric(20,6) NOT NULL DEFAULT 0,
        [va_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [va_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [va_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [va_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [va_fccost] numeric(20,6) NOT NULL DEFAULT 0,
        [va_vatctry] varchar(max) NULL DEFAULT '',
        [va_vattype] varchar(max) NULL DEFAULT '',
        [va_anvat] varchar(max) NULL DEFAULT '',
        [va_vatrate] numeric(20,6) NOT NULL DEFAULT 0,
        [va_box6] bit NOT NULL DEFAULT 0,
        [va_box7] bit NOT NULL DEFAULT 0,
        [va_box8] bit NOT NULL DEFAULT 0,
        [va_box9] bit NOT NULL DEFAULT 0,
        [va_box1] bit NOT NULL DEFAULT 0,
        [va_box2] bit NOT NULL DEFAULT 0,
        [va_box4] bit NOT NULL DEFAULT 0,
        [va_eslsupp] bit NOT NULL DEFAULT 0,
        [va_eslproc] bit NOT NULL DEFAULT 0,
        [va_ssdpre] bit NOT NULL DEFAULT 0,
        [va_ssdpost] bit NOT NULL DEFAULT 0,
        [va_ssdsupp] bit NOT NULL DEFAULT 0,
        [va_ctryorg] varchar(max) NULL DEFAULT '',
        [va_commod] varchar(max) NULL DEFAULT '',
        [va_netmass] numeric(20,6) NOT NULL DEFAULT 0,
        [va_suppqty] numeric(20,6) NOT NULL DEFAULT 0,
        [va_delterm] varchar(max) NULL DEFAULT '',
        [va_transac] varchar(max) NULL DEFAULT '',
        [va_transpt] varchar(max) NULL DEFAULT '',
        [va_ssdval] numeric(20,6) NOT NULL DEFAULT 0,
        [va_ssdfval] numeric(20,6) NOT NULL DEFAULT 0,
        [va_commvat] datetime NULL,
        [va_commesl] datetime NULL,
        [va_commssd] datetime NULL,
        [va_except] bit NOT NULL DEFAULT 0,
        [va_reverse] bit NOT NULL DEFAULT 0,
        [va_esltrig] bit NOT NULL DEFAULT 0,
        [va_transc2] varchar(max) NULL DEFAULT '',
        [va_commrc] datetime NULL,
        [va_serv] bit NOT NULL DEFAULT 0,
        [va_cmmesl2] datetime NULL,
        [va_servp] bit NOT NULL DEFAULT 0,
        [va_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [va_memo] varchar(max) NULL DEFAULT '',
        [va_domrc] bit NOT NULL DEFAULT 0,
        [va_import] bit NOT NULL DEFAULT 0,
        [va_export] bit NOT NULL DEFAULT 0,
        [va_done] bit NOT NULL DEFAULT 0,
        [va_commadj] bit NOT NULL DEFAULT 0,
        [va_snapdt] datetime NULL,
        [va_snapex] bit NOT NULL DEFAULT 0,
        [va_pvaimp] bit NOT NULL DEFAULT 0,
        [va_fcvat] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zvtran_pname_purchaseaccounts_pn_account] varchar(max) NULL DEFAULT '',
        [_fk_company_zvtran_sname_salesaccounts_sn_account] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_zvtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zvtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zvtran', @version, GETDATE())
END
SELECT 'Created table zvtran'
