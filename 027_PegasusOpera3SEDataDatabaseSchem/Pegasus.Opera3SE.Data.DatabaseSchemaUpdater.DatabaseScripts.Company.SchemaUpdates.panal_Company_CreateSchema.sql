-- Creation of table [panal] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YIZpAk7ZiBppkOF+NH4nbwiN9oo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[panal]') IS NULL
    CREATE TABLE [panal] (
        [pa_account] varchar(max) NULL DEFAULT '',
        [pa_daccnt] varchar(max) NULL DEFAULT '',
        [pa_trdate] datetime NULL,
        [pa_crdate] datetime NULL,
        [pa_taxdate] datetime NULL,
        [pa_trref] varchar(max) NULL DEFAULT '',
        [pa_trtype] varchar(max) NULL DEFAULT '',
        [pa_suptype] varchar(max) NULL DEFAULT '',
        [pa_supanal] varchar(max) NULL DEFAULT '',
        [pa_regctry] varchar(max) NULL DEFAULT '',
        [pa_regvat] varchar(max) NULL DEFAULT '',
        [pa_advance] varchar(max) NULL DEFAULT '',
        [pa_interbr] bit NOT NULL DEFAULT 0,
        [pa_country] varchar(max) NULL DEFAULT '',
        [pa_nrthire] bit NOT NULL DEFAULT 0,
        [pa_fcurr] varchar(max) NULL DEFAULT '',
        [pa_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_setdisc] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_ancode] varchar(max) NULL DEFAULT '',
        [pa_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_fccost] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_vatctry] varchar(max) NULL DEFAULT '',
        [pa_vattype] varchar(max) NULL DEFAULT '',
        [pa_anvat] varchar(max) NULL DEFAULT '',
        [pa_vatrate] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_box7] bit NOT NULL DEFAULT 0,
        [pa_box9] bit NOT NULL DEFAULT 0,
        [pa_box2] bit NOT NULL DEFAULT 0,
        [pa_box4] bit NOT NULL DEFAULT 0,
        [pa_ssdpre] bit NOT NULL DEFAULT 0,
        [pa_ssdpost] bit NOT NULL DEFAULT 0,
        [pa_ssdsupp] bit NOT NULL DEFAULT 0,
        [pa_commod] varchar(max) NULL DEFAULT '',
        [pa_netmass] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_suppqty] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_delterm] varchar(max) NULL DEFAULT '',
        [pa_transac] varchar(max) NULL DEFAULT '',
        [pa_transpt] varchar(max) NULL DEFAULT '',
        [pa_ssdval] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_ssdfval] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_ctryorg] varchar(max) NULL DEFAULT '',
        [pa_sentvat] bit NOT NULL DEFAULT 0,
        [pa_jcstdoc] varchar(max) NULL DEFAULT '',
        [pa_jphase] varchar(max) NULL DEFAULT '',
        [pa_jccode] varchar(max) NULL DEFAULT '',
        [pa_jline] varchar(max) NULL DEFAULT '',
        [pa_project] varchar(max) NULL DEFAULT '',
        [pa_job] varchar(max) NULL DEFAULT '',
        [pa_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_box1] bit NOT NULL DEFAULT 0,
        [pa_fasset] varchar(max) NULL DEFAULT '',
        [pa_fasub] varchar(max) NULL DEFAULT '',
        [pa_fadesc] varchar(max) NULL DEFAULT '',
        [pa_facatg] varchar(max) NULL DEFAULT '',
        [pa_box6] bit NOT NULL DEFAULT 0,
        [pa_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_vatset1] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_vatset2] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_domrc] bit NOT NULL DEFAULT 0,
        [pa_pvaimp] bit NOT NULL DEFAULT 0,
        [pa_fcvat] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_panal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'panal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('panal', @version, GETDATE())
END
SELECT 'Created table panal'
