-- Creation of table [arline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VkJoO1Fyir0AfFmNW399oGbauoU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[arline]') IS NULL
    CREATE TABLE [arline] (
        [id] int NOT NULL,
        [at_entry] nvarchar(max) NULL DEFAULT '',
        [at_line] decimal(18,2) NOT NULL DEFAULT 0,
        [at_acnt] nvarchar(max) NULL DEFAULT '',
        [at_cntr] nvarchar(max) NULL DEFAULT '',
        [at_account] nvarchar(max) NULL DEFAULT '',
        [at_cbtype] nvarchar(max) NULL DEFAULT '',
        [at_entref] nvarchar(max) NULL DEFAULT '',
        [at_comment] nvarchar(max) NULL DEFAULT '',
        [at_ref2] nvarchar(max) NULL DEFAULT '',
        [at_fcurr] nvarchar(max) NULL DEFAULT '',
        [at_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [at_value] decimal(18,2) NOT NULL DEFAULT 0,
        [at_disc] decimal(18,2) NOT NULL DEFAULT 0,
        [at_discnl] nvarchar(max) NULL DEFAULT '',
        [at_vattyp] nvarchar(max) NULL DEFAULT '',
        [at_vatcde] nvarchar(max) NULL DEFAULT '',
        [at_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [at_remit] bit NOT NULL DEFAULT 0,
        [at_chqprn] bit NOT NULL DEFAULT 0,
        [at_bacprn] bit NOT NULL DEFAULT 0,
        [at_payee] nvarchar(max) NULL DEFAULT '',
        [at_payname] nvarchar(max) NULL DEFAULT '',
        [at_sort] nvarchar(max) NULL DEFAULT '',
        [at_number] nvarchar(max) NULL DEFAULT '',
        [at_ccdno] nvarchar(max) NULL DEFAULT '',
        [at_ccddate] datetime NULL,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [at_ecb] bit NOT NULL DEFAULT 0,
        [at_ecbtype] nvarchar(max) NULL DEFAULT '',
        [at_srcco] nvarchar(max) NULL DEFAULT '',
        [at_atpycd] nvarchar(max) NULL DEFAULT '',
        [at_project] nvarchar(max) NULL DEFAULT '',
        [at_job] nvarchar(max) NULL DEFAULT '',
        [at_unique] nvarchar(max) NULL DEFAULT '',
        [at_bic] nvarchar(max) NULL DEFAULT '',
        [at_iban] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_arline_apname_cashbookpayeename_id] int NULL DEFAULT 0,
        [_fk_company_arline_arhead_cashbookrecurringentry_id] int NULL DEFAULT 0,
        [_fk_company_arline_njob_nominaldepartment_id] int NULL DEFAULT 0,
        [_fk_company_arline_nproj_nominalproject_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_arline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'arline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('arline', @version, GETDATE())
END
SELECT 'Created table arline'
