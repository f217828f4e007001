-- Creation of table [pprfls] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zI3vOH7BSuXZVH7Raqjjemwamjc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pprfls]') IS NULL
    CREATE TABLE [pprfls] (
        [id] int NOT NULL,
        [pc_code] nvarchar(max) NULL DEFAULT '',
        [pc_account] nvarchar(max) NULL DEFAULT '',
        [pc_name] nvarchar(max) NULL DEFAULT '',
        [pc_open] bit NOT NULL DEFAULT 0,
        [pc_currncy] nvarchar(max) NULL DEFAULT '',
        [pc_banknom] nvarchar(max) NULL DEFAULT '',
        [pc_crdctrl] nvarchar(max) NULL DEFAULT '',
        [pc_remit] bit NOT NULL DEFAULT 0,
        [pc_vatcode] nvarchar(max) NULL DEFAULT '',
        [pc_lastupd] datetime NULL,
        [pc_ovrbank] bit NOT NULL DEFAULT 0,
        [pc_defpay] decimal(18,2) NOT NULL DEFAULT 0,
        [pc_defrfd] decimal(18,2) NOT NULL DEFAULT 0,
        [pc_payname] bit NOT NULL DEFAULT 0,
        [pc_retain] decimal(18,2) NOT NULL DEFAULT 0,
        [pc_retzoom] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pprfls_pname_profilesupplieraccount_pn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_pprfls_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_pprfls] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pprfls'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pprfls', @version, GETDATE())
END
SELECT 'Created table pprfls'
