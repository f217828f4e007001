-- Creation of table [salloc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'gBfuzKw5ITLIwwiOIVbHsnbXnmA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[salloc]') IS NULL
    CREATE TABLE [salloc] (
        [id] int NOT NULL,
        [al_account] nvarchar(max) NULL DEFAULT '',
        [al_date] datetime NULL,
        [al_ref1] nvarchar(max) NULL DEFAULT '',
        [al_ref2] nvarchar(max) NULL DEFAULT '',
        [al_type] nvarchar(max) NULL DEFAULT '',
        [al_val] decimal(18,2) NOT NULL DEFAULT 0,
        [al_payind] nvarchar(max) NULL DEFAULT '',
        [al_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [al_payday] datetime NULL,
        [al_fcurr] nvarchar(max) NULL DEFAULT '',
        [al_fval] decimal(18,2) NOT NULL DEFAULT 0,
        [al_fdec] decimal(18,2) NOT NULL DEFAULT 0,
        [al_advind] bit NOT NULL DEFAULT 0,
        [al_acnt] nvarchar(max) NULL DEFAULT '',
        [al_cntr] nvarchar(max) NULL DEFAULT '',
        [al_preprd] bit NOT NULL DEFAULT 0,
        [al_unique] int NOT NULL DEFAULT 0,
        [al_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_salloc_sname_salesaccountssl_id] int NULL DEFAULT 0,
        [_fk_company_salloc_stran_salestransaction_id] int NULL DEFAULT 0,
        [_fk_company_salloc_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_salloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'salloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('salloc', @version, GETDATE())
END
SELECT 'Created table salloc'
