-- Creation of table [phead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vui3WLs4RN5UggAdh23A9TKpVlo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[phead]') IS NULL
    CREATE TABLE [phead] (
        [ph_account] varchar(max) NULL DEFAULT '',
        [ph_trdate] datetime NULL,
        [ph_trref] varchar(max) NULL DEFAULT '',
        [ph_supref] varchar(max) NULL DEFAULT '',
        [ph_taxdate] datetime NULL,
        [ph_set1day] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_set1] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_set2day] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_set2] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_dueday] datetime NULL,
        [ph_trtype] varchar(max) NULL DEFAULT '',
        [ph_fcurr] varchar(max) NULL DEFAULT '',
        [ph_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_fcm] bit NOT NULL DEFAULT 0,
        [ph_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_fcmval] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_supanal] varchar(max) NULL DEFAULT '',
        [ph_suptype] varchar(max) NULL DEFAULT '',
        [ph_regctry] varchar(max) NULL DEFAULT '',
        [ph_regvat] varchar(max) NULL DEFAULT '',
        [ph_interbr] bit NOT NULL DEFAULT 0,
        [ph_country] varchar(max) NULL DEFAULT '',
        [ph_nrthire] bit NOT NULL DEFAULT 0,
        [ph_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_mval] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_mvat] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_posted] bit NOT NULL DEFAULT 0,
        [ph_author] bit NOT NULL DEFAULT 0,
        [ph_audate] datetime NULL,
        [ph_autime] varchar(max) NULL DEFAULT '',
        [ph_auuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [ph_setmark] bit NOT NULL DEFAULT 0,
        [ph_assto] varchar(max) NULL DEFAULT '',
        [ph_asstime] varchar(max) NULL DEFAULT '',
        [ph_assdate] datetime NULL,
        [ph_project] varchar(max) NULL DEFAULT '',
        [ph_job] varchar(max) NULL DEFAULT '',
        [ph_revchrg] bit NOT NULL DEFAULT 0,
        [ph_vatset1] numeric(20,6) NOT NULL DEFAULT 0,
        [ph_vatset2] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_phead_plook_purchaselookup_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_phead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'phead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('phead', @version, GETDATE())
END
SELECT 'Created table phead'
