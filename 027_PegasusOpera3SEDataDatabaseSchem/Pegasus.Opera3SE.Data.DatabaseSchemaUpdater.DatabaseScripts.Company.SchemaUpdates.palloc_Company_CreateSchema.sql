-- Creation of table [palloc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dBnywuaus2dApPQoRPQ3iehjEuE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[palloc]') IS NULL
    CREATE TABLE [palloc] (
        [al_account] varchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_ref1] varchar(max) NULL DEFAULT '',
        [al_ref2] varchar(max) NULL DEFAULT '',
        [al_type] varchar(max) NULL DEFAULT '',
        [al_val] numeric(20,6) NOT NULL DEFAULT 0,
        [al_dval] numeric(20,6) NOT NULL DEFAULT 0,
        [al_origval] numeric(20,6) NOT NULL DEFAULT 0,
        [al_payind] varchar(max) NULL DEFAULT '',
        [al_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [al_payday] datetime NULL,
        [al_ctype] varchar(max) NULL DEFAULT '',
        [al_rem] varchar(max) NULL DEFAULT '',
        [al_cheq] varchar(max) NULL DEFAULT '',
        [al_payee] varchar(max) NULL DEFAULT '',
        [al_fcurr] varchar(max) NULL DEFAULT '',
        [al_fval] numeric(20,6) NOT NULL DEFAULT 0,
        [al_fdval] numeric(20,6) NOT NULL DEFAULT 0,
        [al_forigvl] numeric(20,6) NOT NULL DEFAULT 0,
        [al_fdec] numeric(20,6) NOT NULL DEFAULT 0,
        [al_unique] int NOT NULL DEFAULT 0,
        [al_acnt] varchar(max) NULL DEFAULT '',
        [al_cntr] varchar(max) NULL DEFAULT '',
        [al_advind] bit NOT NULL DEFAULT 0,
        [al_advtran] bit NOT NULL DEFAULT 0,
        [al_preprd] bit NOT NULL DEFAULT 0,
        [al_cnclchq] varchar(max) NULL DEFAULT '',
        [al_bacsid] numeric(20,6) NOT NULL DEFAULT 0,
        [al_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_palloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'palloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('palloc', @version, GETDATE())
END
SELECT 'Created table palloc'
