-- Creation of table [pprfls] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZvJ1VwigzXLP4byvrCtgshoq4Jo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pprfls]') IS NULL
    CREATE TABLE [pprfls] (
        [pc_code] varchar(max) NULL DEFAULT '',
        [pc_account] varchar(max) NULL DEFAULT '',
        [pc_name] varchar(max) NULL DEFAULT '',
        [pc_open] bit NOT NULL DEFAULT 0,
        [pc_currncy] varchar(max) NULL DEFAULT '',
        [pc_banknom] varchar(max) NULL DEFAULT '',
        [pc_crdctrl] varchar(max) NULL DEFAULT '',
        [pc_remit] bit NOT NULL DEFAULT 0,
        [pc_vatcode] varchar(max) NULL DEFAULT '',
        [pc_lastupd] datetime NULL,
        [pc_ovrbank] bit NOT NULL DEFAULT 0,
        [pc_defpay] numeric(20,6) NOT NULL DEFAULT 0,
        [pc_defrfd] numeric(20,6) NOT NULL DEFAULT 0,
        [pc_payname] bit NOT NULL DEFAULT 0,
        [pc_retain] numeric(20,6) NOT NULL DEFAULT 0,
        [pc_retzoom] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pprfls_pname_profilesupplieraccount_pn_account] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_pprfls] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pprfls'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pprfls', @version, GETDATE())
END
SELECT 'Created table pprfls'
