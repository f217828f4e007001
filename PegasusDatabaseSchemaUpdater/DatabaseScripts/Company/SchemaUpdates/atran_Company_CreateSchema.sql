-- Creation of table [atran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yiwt48iZ/hqYIahOklpaBaKCpoA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[atran]') IS NULL
    CREATE TABLE [atran] (
        [id] int NOT NULL,
        [at_acnt] nvarchar(max) NULL DEFAULT '',
        [at_cntr] nvarchar(max) NULL DEFAULT '',
        [at_cbtype] nvarchar(max) NULL DEFAULT '',
        [at_entry] nvarchar(max) NULL DEFAULT '',
        [at_inputby] nvarchar(max) NULL DEFAULT '',
        [at_type] decimal(18,2) NOT NULL DEFAULT 0,
        [at_pstdate] datetime NULL,
        [at_sysdate] datetime NULL,
        [at_tperiod] bit NOT NULL DEFAULT 0,
        [at_value] decimal(18,2) NOT NULL DEFAULT 0,
        [at_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [at_fcurr] nvarchar(max) NULL DEFAULT '',
        [at_fcexch] decimal(17,6) NOT NULL DEFAULT 0,
        [at_fcmult] bit NOT NULL DEFAULT 0,
        [at_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [at_account] nvarchar(max) NULL DEFAULT '',
        [at_name] nvarchar(max) NULL DEFAULT '',
        [at_comment] nvarchar(max) NULL DEFAULT '',
        [at_payee] nvarchar(max) NULL DEFAULT '',
        [at_payname] nvarchar(max) NULL DEFAULT '',
        [at_sort] nvarchar(max) NULL DEFAULT '',
        [at_number] nvarchar(max) NULL DEFAULT '',
        [at_remove] bit NOT NULL DEFAULT 0,
        [at_chqprn] bit NOT NULL DEFAULT 0,
        [at_chqlst] bit NOT NULL DEFAULT 0,
        [at_bacprn] bit NOT NULL DEFAULT 0,
        [at_ccdprn] bit NOT NULL DEFAULT 0,
        [at_ccdno] nvarchar(max) NULL DEFAULT '',
        [at_ccddate] datetime NULL,
        [at_payslp] decimal(18,2) NOT NULL DEFAULT 0,
        [at_pysprn] bit NOT NULL DEFAULT 0,
        [at_cash] bit NOT NULL DEFAULT 0,
        [at_remit] bit NOT NULL DEFAULT 0,
        [at_unique] nvarchar(max) NULL DEFAULT '',
        [at_postgrp] decimal(18,2) NOT NULL DEFAULT 0,
        [at_ccauth] nvarchar(max) NULL DEFAULT '',
        [at_refer] nvarchar(max) NULL DEFAULT '',
        [at_srcco] nvarchar(max) NULL DEFAULT '',
        [at_ecb] bit NOT NULL DEFAULT 0,
        [at_ecbtype] nvarchar(max) NULL DEFAULT '',
        [at_ecbpayd] datetime NULL,
        [at_atpycd] nvarchar(max) NULL DEFAULT '',
        [at_bsref] nvarchar(max) NULL DEFAULT '',
        [at_bsname] nvarchar(max) NULL DEFAULT '',
        [at_vattycd] nvarchar(max) NULL DEFAULT '',
        [at_project] nvarchar(max) NULL DEFAULT '',
        [at_job] nvarchar(max) NULL DEFAULT '',
        [at_bic] nvarchar(max) NULL DEFAULT '',
        [at_iban] nvarchar(max) NULL DEFAULT '',
        [at_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_atran_aentry_cashbookentry_id] int NULL DEFAULT 0,
        [_fk_company_atran_apname_cashbookpayeename_id] int NULL DEFAULT 0,
        [_fk_company_atran_atype_cashbooktype_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_atran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'atran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('atran', @version, GETDATE())
END
SELECT 'Created table atran'
