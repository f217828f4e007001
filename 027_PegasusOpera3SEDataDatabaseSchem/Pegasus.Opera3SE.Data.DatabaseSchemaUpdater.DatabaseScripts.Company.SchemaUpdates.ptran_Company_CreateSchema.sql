-- Creation of table [ptran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jJB1tI0h+/67mtnwo1irymgyiuc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ptran]') IS NULL
    CREATE TABLE [ptran] (
        [pt_account] varchar(max) NULL DEFAULT '',
        [pt_trdate] datetime NULL,
        [pt_trref] varchar(max) NULL DEFAULT '',
        [pt_supref] varchar(max) NULL DEFAULT '',
        [pt_trtype] varchar(max) NULL DEFAULT '',
        [pt_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_trbal] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_paid] varchar(max) NULL DEFAULT '',
        [pt_crdate] datetime NULL,
        [pt_advance] varchar(max) NULL DEFAULT '',
        [pt_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_set1day] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_set1] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_set2day] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_set2] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_payday] datetime NULL,
        [pt_dueday] datetime NULL,
        [pt_held] varchar(max) NULL DEFAULT '',
        [pt_fcurr] varchar(max) NULL DEFAULT '',
        [pt_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_fcval] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_fcbal] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_memo] varchar(max) NULL DEFAULT '',
        [pt_adval] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_fadval] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_fcmult] bit NOT NULL DEFAULT 0,
        [pt_cbtype] varchar(max) NULL DEFAULT '',
        [pt_entry] varchar(max) NULL DEFAULT '',
        [pt_unique] varchar(max) NULL DEFAULT '',
        [pt_suptype] varchar(max) NULL DEFAULT '',
        [pt_euro] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_payadvl] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_origcur] varchar(max) NULL DEFAULT '',
        [pt_eurind] varchar(max) NULL DEFAULT '',
        [pt_pedate] datetime NULL,
        [pt_rcode] varchar(max) NULL DEFAULT '',
        [pt_ruser] varchar(max) NULL DEFAULT '',
        [pt_rdate] datetime NULL,
        [pt_revchrg] bit NOT NULL DEFAULT 0,
        [pt_nlpdate] datetime NULL,
        [pt_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_vatset1] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_vatset2] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_pyroute] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_lastpay] datetime NULL,
        [pt_fcvat] numeric(20,6) NOT NULL DEFAULT 0,
        [pt_apadoc] varchar(max) NULL DEFAULT '',
        [pt_plimage] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ptran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ptran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ptran', @version, GETDATE())
END
SELECT 'Created table ptran'
