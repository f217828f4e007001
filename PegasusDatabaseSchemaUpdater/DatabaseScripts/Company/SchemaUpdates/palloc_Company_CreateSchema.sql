-- Creation of table [palloc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mX/C/apNwMzFvLdMcqONVyQkf6U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[palloc]') IS NULL
    CREATE TABLE [palloc] (
        [id] int NOT NULL,
        [al_account] nvarchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_ref1] nvarchar(max) NULL DEFAULT '',
        [al_ref2] nvarchar(max) NULL DEFAULT '',
        [al_type] nvarchar(max) NULL DEFAULT '',
        [al_val] decimal(18,2) NOT NULL DEFAULT 0,
        [al_dval] decimal(18,2) NOT NULL DEFAULT 0,
        [al_origval] decimal(18,2) NOT NULL DEFAULT 0,
        [al_payind] nvarchar(max) NULL DEFAULT '',
        [al_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [al_payday] datetime NULL,
        [al_ctype] nvarchar(max) NULL DEFAULT '',
        [al_rem] nvarchar(max) NULL DEFAULT '',
        [al_cheq] nvarchar(max) NULL DEFAULT '',
        [al_payee] nvarchar(max) NULL DEFAULT '',
        [al_fcurr] nvarchar(max) NULL DEFAULT '',
        [al_fval] decimal(18,2) NOT NULL DEFAULT 0,
        [al_fdval] decimal(18,2) NOT NULL DEFAULT 0,
        [al_forigvl] decimal(18,2) NOT NULL DEFAULT 0,
        [al_fdec] decimal(18,2) NOT NULL DEFAULT 0,
        [al_unique] int NOT NULL DEFAULT 0,
        [al_acnt] nvarchar(max) NULL DEFAULT '',
        [al_cntr] nvarchar(max) NULL DEFAULT '',
        [al_advind] bit NOT NULL DEFAULT 0,
        [al_advtran] bit NOT NULL DEFAULT 0,
        [al_preprd] bit NOT NULL DEFAULT 0,
        [al_cnclchq] nvarchar(max) NULL DEFAULT '',
        [al_bacsid] decimal(18,2) NOT NULL DEFAULT 0,
        [al_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_palloc_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        [_fk_company_palloc_ptran_purchasetransaction_id] int NULL DEFAULT 0,
        [_fk_company_palloc_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_palloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'palloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('palloc', @version, GETDATE())
END
SELECT 'Created table palloc'
