-- Creation of table [ndetl] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JPHaQtWpxkDvIVc8j6Dwrb6y004' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ndetl]') IS NULL
    CREATE TABLE [ndetl] (
        [nd_ref] varchar(max) NULL DEFAULT '',
        [nd_account] varchar(max) NULL DEFAULT '',
        [nd_dramnt] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_cramnt] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_comm] varchar(max) NULL DEFAULT '',
        [nd_recno] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_vattyp] varchar(max) NULL DEFAULT '',
        [nd_vatcde] varchar(max) NULL DEFAULT '',
        [nd_vatval] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_taxdate] datetime NULL,
        [nd_fcurr] varchar(max) NULL DEFAULT '',
        [nd_fvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_fcmult] bit NOT NULL DEFAULT 0,
        [nd_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_tfvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_tfcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_tfcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [nd_tfcmult] bit NOT NULL DEFAULT 0,
        [nd_tfcurr] varchar(max) NULL DEFAULT '',
        [nd_project] varchar(max) NULL DEFAULT '',
        [nd_job] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ndetl_nacnt_nominalaccount_na_acnt] varchar(max) NULL DEFAULT '',
        [_fk_company_ndetl_nacnt_nominalaccount_na_cntr] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_ndetl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ndetl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ndetl', @version, GETDATE())
END
SELECT 'Created table ndetl'
