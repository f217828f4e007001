-- Creation of table [zwximsdd] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'vAhQIefoCKirVUUbkDTogiX5hj8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximsdd]') IS NULL
    CREATE TABLE [zwximsdd] (
        [zsd_parent] int NOT NULL DEFAULT 0,
        [zsd_doc] varchar(max) NULL DEFAULT '',
        [zsd_stock] varchar(max) NULL DEFAULT '',
        [zsd_desc] varchar(max) NULL DEFAULT '',
        [zsd_quan] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_qtdps] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_price] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_prdps] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_excvat] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_valdps] numeric(20,6) NOT NULL DEFAULT 0,
        [zsd_povr] bit NOT NULL DEFAULT 0,
        [zsd_dovr] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [zsd_factor] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zwximsdd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximsdd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximsdd', @version, GETDATE())
END
SELECT 'Created table zwximsdd'
