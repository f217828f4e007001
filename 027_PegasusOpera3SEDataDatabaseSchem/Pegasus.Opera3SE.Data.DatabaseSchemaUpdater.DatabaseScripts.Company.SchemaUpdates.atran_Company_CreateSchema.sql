-- Creation of table [atran] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'C9yU56Je0r9udjx8hbQcTXtsc3Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[atran]') IS NULL
    CREATE TABLE [atran] (
        [at_acnt] varchar(max) NULL DEFAULT '',
        [at_cntr] varchar(max) NULL DEFAULT '',
        [at_cbtype] varchar(max) NULL DEFAULT '',
        [at_entry] varchar(max) NULL DEFAULT '',
        [at_inputby] varchar(max) NULL DEFAULT '',
        [at_type] numeric(20,6) NOT NULL DEFAULT 0,
        [at_pstdate] datetime NULL,
        [at_sysdate] datetime NULL,
        [at_tperiod] bit NOT NULL DEFAULT 0,
        [at_value] numeric(20,6) NOT NULL DEFAULT 0,
        [at_disc] numeric(20,6) NOT NULL DEFAULT 0,
        [at_fcurr] varchar(max) NULL DEFAULT '',
        [at_fcexch] numeric(20,6) NOT NULL DEFAULT 0,
        [at_fcmult] bit NOT NULL DEFAULT 0,
        [at_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [at_account] varchar(max) NULL DEFAULT '',
        [at_name] varchar(max) NULL DEFAULT '',
        [at_comment] varchar(max) NULL DEFAULT '',
        [at_payee] varchar(max) NULL DEFAULT '',
        [at_payname] varchar(max) NULL DEFAULT '',
        [at_sort] varchar(max) NULL DEFAULT '',
        [at_number] varchar(max) NULL DEFAULT '',
        [at_remove] bit NOT NULL DEFAULT 0,
        [at_chqprn] bit NOT NULL DEFAULT 0,
        [at_chqlst] bit NOT NULL DEFAULT 0,
        [at_bacprn] bit NOT NULL DEFAULT 0,
        [at_ccdprn] bit NOT NULL DEFAULT 0,
        [at_ccdno] varchar(max) NULL DEFAULT '',
        [at_ccddate] datetime NULL,
        [at_payslp] numeric(20,6) NOT NULL DEFAULT 0,
        [at_pysprn] bit NOT NULL DEFAULT 0,
        [at_cash] bit NOT NULL DEFAULT 0,
        [at_remit] bit NOT NULL DEFAULT 0,
        [at_unique] varchar(max) NULL DEFAULT '',
        [at_postgrp] numeric(20,6) NOT NULL DEFAULT 0,
        [at_ccauth] varchar(max) NULL DEFAULT '',
        [at_refer] varchar(max) NULL DEFAULT '',
        [at_srcco] varchar(max) NULL DEFAULT '',
        [at_ecb] bit NOT NULL DEFAULT 0,
        [at_ecbtype] varchar(max) NULL DEFAULT '',
        [at_ecbpayd] datetime NULL,
        [at_atpycd] varchar(max) NULL DEFAULT '',
        [at_bsref] varchar(max) NULL DEFAULT '',
        [at_bsname] varchar(max) NULL DEFAULT '',
        [at_vattycd] varchar(max) NULL DEFAULT '',
        [at_project] varchar(max) NULL DEFAULT '',
        [at_job] varchar(max) NULL DEFAULT '',
        [at_bic] varchar(max) NULL DEFAULT '',
        [at_iban] varchar(max) NULL DEFAULT '',
        [at_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_atran_aentry_cashbookentry_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_atran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'atran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('atran', @version, GETDATE())
END
SELECT 'Created table atran'
