-- Creation of table [znotes] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'B20brkwS42uLHY7NRDf1OsfUg8E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[znotes]') IS NULL
    CREATE TABLE [znotes] (
        [zn_module] varchar(max) NULL DEFAULT '',
        [zn_account] varchar(max) NULL DEFAULT '',
        [zn_extend] varchar(max) NULL DEFAULT '',
        [sq_user] varchar(max) NULL DEFAULT '',
        [sq_date] datetime NULL,
        [sq_time] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [zn_note] varchar(max) NULL DEFAULT '',
        [zn_actreq] varchar(max) NULL DEFAULT '',
        [zn_email] varchar(max) NULL DEFAULT '',
        [zn_actdate] datetime NULL,
        [zn_actcomp] bit NOT NULL DEFAULT 0,
        [zn_compdte] datetime NULL,
        [zn_priority] numeric(20,6) NOT NULL DEFAULT 0,
        [zn_subject] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_znotes_pname_purchaseaccountspl_pn_account] varchar(max) NULL DEFAULT '',
        [_fk_company_znotes_sname_salesaccountssl_sn_account] varchar(max) NULL DEFAULT '',
        [_fk_company_znotes_nacnt_nominalaccounts_na_acnt] varchar(max) NULL DEFAULT '',
        [_fk_company_znotes_nacnt_nominalaccounts_na_cntr] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_znotes] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'znotes'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('znotes', @version, GETDATE())
END
SELECT 'Created table znotes'
