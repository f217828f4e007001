-- Creation of table [zcontacts] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aaDlh1ndbPv0yViPcXKcukFDMe4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zcontacts]') IS NULL
    CREATE TABLE [zcontacts] (
        [id] int NOT NULL,
        [zc_module] nvarchar(max) NULL DEFAULT '',
        [zc_account] nvarchar(max) NULL DEFAULT '',
        [zc_contact] nvarchar(max) NULL DEFAULT '',
        [zc_title] nvarchar(max) NULL DEFAULT '',
        [zc_fornam] nvarchar(max) NULL DEFAULT '',
        [zc_surname] nvarchar(max) NULL DEFAULT '',
        [zc_optcont] decimal(18,2) NOT NULL DEFAULT 0,
        [zc_dob] datetime NULL,
        [zc_allwph] bit NOT NULL DEFAULT 0,
        [zc_phone] nvarchar(max) NULL DEFAULT '',
        [zc_allwfax] bit NOT NULL DEFAULT 0,
        [zc_fax] nvarchar(max) NULL DEFAULT '',
        [zc_allwmob] bit NOT NULL DEFAULT 0,
        [zc_mobile] nvarchar(max) NULL DEFAULT '',
        [zc_allwmal] bit NOT NULL DEFAULT 0,
        [zc_email] nvarchar(max) NULL DEFAULT '',
        [zc_attr1] nvarchar(max) NULL DEFAULT '',
        [zc_attr2] nvarchar(max) NULL DEFAULT '',
        [zc_attr3] nvarchar(max) NULL DEFAULT '',
        [zc_attr4] nvarchar(max) NULL DEFAULT '',
        [zc_attr5] nvarchar(max) NULL DEFAULT '',
        [zc_attr6] nvarchar(max) NULL DEFAULT '',
        [sq_user] nvarchar(max) NULL DEFAULT '',
        [sq_date] datetime NULL,
        [sq_time] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [zc_pos] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zcontacts_pname_purchaseaccountspl_pn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_zcontacts_sname_salesaccountssl_sn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_zcontacts_sname_salesaccount_id] int NULL DEFAULT 0,
        [_fk_company_zcontacts_pname_purchaseaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zcontacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zcontacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zcontacts', @version, GETDATE())
END
SELECT 'Created table zcontacts'
