-- Creation of table [wcontacts] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ESK/tppt2SvUD25RbX0RqFVhI4s' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcontacts]') IS NULL
    CREATE TABLE [wcontacts] (
        [id] int NOT NULL,
        [wcn_ref] nvarchar(max) NULL DEFAULT '',
        [wcn_empay] bit NOT NULL DEFAULT 0,
        [wcn_ework] nvarchar(max) NULL DEFAULT '',
        [wcn_ehome] nvarchar(max) NULL DEFAULT '',
        [wcn_pswrd] nvarchar(max) NULL DEFAULT '',
        [wcn_wrkpay] bit NOT NULL DEFAULT 0,
        [wcn_hmepay] bit NOT NULL DEFAULT 0,
        [wcn_wrkpwd] bit NOT NULL DEFAULT 0,
        [wcn_hmepwd] bit NOT NULL DEFAULT 0,
        [wcn_cnfdte] datetime NULL,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [wcn_pencom] bit NOT NULL DEFAULT 0,
        [wcn_wrkpen] bit NOT NULL DEFAULT 0,
        [wcn_hmepen] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wcontacts_wname_employee_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wcontacts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcontacts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcontacts', @version, GETDATE())
END
SELECT 'Created table wcontacts'
