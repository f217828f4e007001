-- Creation of table [zwximsdd] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'IIygohWrkZxJ9381affKbtgkiRk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximsdd]') IS NULL
    CREATE TABLE [zwximsdd] (
        [id] int NOT NULL,
        [zsd_parent] int NOT NULL DEFAULT 0,
        [zsd_doc] nvarchar(max) NULL DEFAULT '',
        [zsd_stock] nvarchar(max) NULL DEFAULT '',
        [zsd_desc] nvarchar(max) NULL DEFAULT '',
        [zsd_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_qtdps] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_price] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_prdps] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_excvat] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_valdps] decimal(18,2) NOT NULL DEFAULT 0,
        [zsd_povr] bit NOT NULL DEFAULT 0,
        [zsd_dovr] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [zsd_factor] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximsdd_zwximsdh_pegasuswebxchangepwxorderheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximsdd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximsdd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximsdd', @version, GETDATE())
END
SELECT 'Created table zwximsdd'
