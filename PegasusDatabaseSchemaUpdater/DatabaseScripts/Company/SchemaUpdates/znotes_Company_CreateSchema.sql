-- Creation of table [znotes] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'LeVpawXmHcAMtZ6fn8IKAZrUjeM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[znotes]') IS NULL
    CREATE TABLE [znotes] (
        [id] int NOT NULL,
        [zn_module] nvarchar(max) NULL DEFAULT '',
        [zn_account] nvarchar(max) NULL DEFAULT '',
        [zn_extend] nvarchar(max) NULL DEFAULT '',
        [sq_user] nvarchar(max) NULL DEFAULT '',
        [sq_date] datetime NULL,
        [sq_time] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [zn_note] nvarchar(max) NULL DEFAULT '',
        [zn_actreq] nvarchar(max) NULL DEFAULT '',
        [zn_email] nvarchar(max) NULL DEFAULT '',
        [zn_actdate] datetime NULL,
        [zn_actcomp] bit NOT NULL DEFAULT 0,
        [zn_compdte] datetime NULL,
        [zn_priority] decimal(18,2) NOT NULL DEFAULT 0,
        [zn_subject] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_znotes_pname_purchaseaccountspl_pn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_znotes_sname_salesaccountssl_sn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_znotes_nacnt_nominalaccounts_na_acnt] nvarchar(max) NULL DEFAULT '',
        [_fk_company_znotes_nacnt_nominalaccounts_na_cntr] nvarchar(max) NULL DEFAULT '',
        [_fk_company_znotes_sname_salesaccount_id] int NULL DEFAULT 0,
        [_fk_company_znotes_nacnt_nominalaccount_id] int NULL DEFAULT 0,
        [_fk_company_znotes_pname_purchaseaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_znotes] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'znotes'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('znotes', @version, GETDATE())
END
SELECT 'Created table znotes'
