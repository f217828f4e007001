-- Creation of table [stran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'HksmN/apUvxfWsJkTewkDLE13Uc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[stran]') IS NULL
    CREATE TABLE [stran] (
        [st_account] varchar(max) NULL DEFAULT '',
        [st_trdate] datetime NULL,
        [st_trref] varchar(max) NULL DEFAULT '',
        [st_custref] varchar(max) NULL DEFAULT '',
        [st_trtype] varchar(max) NULL DEFAULT '',
        [st_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [st_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [st_trbal] numeric(20,6) NOT NULL DEFAULT 0,
        [jxservid] int NOT NULL DEFAULT 0,
        [st_paid] varchar(max) NULL DEFAULT '',
        [st_crdate] datetime NULL,
        [st_advance] varchar(max) NULL DEFAULT '',
        [st_memo] varchar(max) NULL DEFAULT '',
        [st_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [st_set1day] numeric(20,6) NOT NULL DEFAULT 0,
        [st_set1] numeric(20,6) NOT NULL DEFAULT 0,
        [st_set2day] numeric(20,6) NOT NULL DEFAULT 0,
        [st_set2] numeric(20,6) NOT NULL DEFAULT 0,
        [st_payday] datetime NULL,
        [jxrenewal] bit NOT NULL DEFAULT 0,
        [st_dueday] datetime NULL,
        [st_fcurr] varchar(max) NULL DEFAULT '',
        [st_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [st_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [st_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [st_fcbal] numeric(20,6) NOT NULL DEFAULT 0,
        [st_fcmult] bit NOT NULL DEFAULT 0,
        [st_dispute] bit NOT NULL DEFAULT 0,
        [st_edi] bit NOT NULL DEFAULT 0,
        [st_editx] numeric(20,6) NOT NULL DEFAULT 0,
        [st_edivn] numeric(20,6) NOT NULL DEFAULT 0,
        [st_txtrep] varchar(max) NULL DEFAULT '',
        [st_binrep] bit NOT NULL DEFAULT 0,
        [st_advallc] numeric(20,6) NOT NULL DEFAULT 0,
        [st_cbtype] varchar(max) NULL DEFAULT '',
        [st_entry] varchar(max) NULL DEFAULT '',
        [st_unique] varchar(max) NULL DEFAULT '',
        [st_region] varchar(max) NULL DEFAULT '',
        [st_terr] varchar(max) NULL DEFAULT '',
        [st_type] varchar(max) NULL DEFAULT '',
        [st_fadval] numeric(20,6) NOT NULL DEFAULT 0,
        [st_delacc] varchar(max) NULL DEFAULT '',
        [st_euro] numeric(20,6) NOT NULL DEFAULT 0,
        [st_payadvl] numeric(20,6) NOT NULL DEFAULT 0,
        [st_eurind] varchar(max) NULL DEFAULT '',
        [st_origcur] varchar(max) NULL DEFAULT '',
        [st_pedate] datetime NULL,
        [st_gateid] numeric(20,6) NOT NULL DEFAULT 0,
        [st_gatetr] numeric(20,6) NOT NULL DEFAULT 0,
        [st_extdate] datetime NULL,
        [st_exttime] varchar(max) NULL DEFAULT '',
        [st_lupdate] datetime NULL,
        [st_luptime] varchar(max) NULL DEFAULT '',
        [st_fullamt] bit NOT NULL DEFAULT 0,
        [st_fullcb] varchar(max) NULL DEFAULT '',
        [st_fullnar] varchar(max) NULL DEFAULT '',
        [st_cash] bit NOT NULL DEFAULT 0,
        [st_rcode] varchar(max) NULL DEFAULT '',
        [st_ruser] varchar(max) NULL DEFAULT '',
        [st_rdate] datetime NULL,
        [st_revchrg] bit NOT NULL DEFAULT 0,
        [st_nlpdate] datetime NULL,
        [st_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [st_lastrec] datetime NULL,
        [st_fcvat] numeric(20,6) NOT NULL DEFAULT 0,
        [st_taxpoin] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_stran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'stran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('stran', @version, GETDATE())
END
SELECT 'Created table stran'
