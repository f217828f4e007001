-- Creation of table [sprfls] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QuWzq1n4PPZOUkPcX1VG9DmkOhE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sprfls]') IS NULL
    CREATE TABLE [sprfls] (
        [id] int NOT NULL,
        [sc_code] nvarchar(max) NULL DEFAULT '',
        [sc_account] nvarchar(max) NULL DEFAULT '',
        [sc_name] nvarchar(max) NULL DEFAULT '',
        [sc_open] bit NOT NULL DEFAULT 0,
        [sc_statmnt] bit NOT NULL DEFAULT 0,
        [sc_currncy] nvarchar(max) NULL DEFAULT '',
        [sc_banknom] nvarchar(max) NULL DEFAULT '',
        [sc_dbtctrl] nvarchar(max) NULL DEFAULT '',
        [sc_vatcode] nvarchar(max) NULL DEFAULT '',
        [sc_lastupd] datetime NULL,
        [sc_doc] nvarchar(max) NULL DEFAULT '',
        [sc_ovrbank] bit NOT NULL DEFAULT 0,
        [sc_defrec] decimal(18,2) NOT NULL DEFAULT 0,
        [sc_defrfd] decimal(18,2) NOT NULL DEFAULT 0,
        [sc_payname] bit NOT NULL DEFAULT 0,
        [sc_retain] decimal(18,2) NOT NULL DEFAULT 0,
        [sc_retzoom] decimal(18,2) NOT NULL DEFAULT 0,
        [sc_retcred] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sprfls_sname_profilecustomeraccount_sn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_sprfls_zxchg_systemexchangerate_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_sprfls] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sprfls'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sprfls', @version, GETDATE())
END
SELECT 'Created table sprfls'
