-- Creation of table [hsanal] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'TLlsiA4vtTiIxrTDGcCfF4yodpQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hsanal]') IS NULL
    CREATE TABLE [hsanal] (
        [sa_account] varchar(max) NULL DEFAULT '',
        [sa_daccnt] varchar(max) NULL DEFAULT '',
        [sa_trdate] datetime NULL,
        [sa_trref] varchar(max) NULL DEFAULT '',
        [sa_trtype] varchar(max) NULL DEFAULT '',
        [sa_ancode] varchar(max) NULL DEFAULT '',
        [sa_region] varchar(max) NULL DEFAULT '',
        [sa_terr] varchar(max) NULL DEFAULT '',
        [sa_custype] varchar(max) NULL DEFAULT '',
        [sa_cusanal] varchar(max) NULL DEFAULT '',
        [sa_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_product] varchar(max) NULL DEFAULT '',
        [sa_advance] varchar(max) NULL DEFAULT '',
        [sa_desc] varchar(max) NULL DEFAULT '',
        [sa_exten] varchar(max) NULL DEFAULT '',
        [sa_jcstdoc] varchar(max) NULL DEFAULT '',
        [sa_jphase] varchar(max) NULL DEFAULT '',
        [sa_jccode] varchar(max) NULL DEFAULT '',
        [sa_jline] varchar(max) NULL DEFAULT '',
        [sa_project] varchar(max) NULL DEFAULT '',
        [sa_job] varchar(max) NULL DEFAULT '',
        [sa_serv] bit NOT NULL DEFAULT 0,
        [sa_discost] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [sa_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hsanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hsanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hsanal', @version, GETDATE())
END
SELECT 'Created table hsanal'
