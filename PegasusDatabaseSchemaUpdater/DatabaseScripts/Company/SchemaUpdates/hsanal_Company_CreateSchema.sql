-- Creation of table [hsanal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yHKvqxfkHu0252u/UYhoeamoKl4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hsanal]') IS NULL
    CREATE TABLE [hsanal] (
        [id] int NOT NULL,
        [sa_account] nvarchar(max) NULL DEFAULT '',
        [sa_daccnt] nvarchar(max) NULL DEFAULT '',
        [sa_trdate] datetime NULL,
        [sa_trref] nvarchar(max) NULL DEFAULT '',
        [sa_trtype] nvarchar(max) NULL DEFAULT '',
        [sa_ancode] nvarchar(max) NULL DEFAULT '',
        [sa_region] nvarchar(max) NULL DEFAULT '',
        [sa_terr] nvarchar(max) NULL DEFAULT '',
        [sa_custype] nvarchar(max) NULL DEFAULT '',
        [sa_cusanal] nvarchar(max) NULL DEFAULT '',
        [sa_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_product] nvarchar(max) NULL DEFAULT '',
        [sa_advance] nvarchar(max) NULL DEFAULT '',
        [sa_desc] nvarchar(max) NULL DEFAULT '',
        [sa_exten] nvarchar(max) NULL DEFAULT '',
        [sa_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [sa_jphase] nvarchar(max) NULL DEFAULT '',
        [sa_jccode] nvarchar(max) NULL DEFAULT '',
        [sa_jline] nvarchar(max) NULL DEFAULT '',
        [sa_project] nvarchar(max) NULL DEFAULT '',
        [sa_job] nvarchar(max) NULL DEFAULT '',
        [sa_serv] bit NOT NULL DEFAULT 0,
        [sa_discost] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [sa_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_hsanal_cname_product_id] int NULL DEFAULT 0,
        [_fk_company_hsanal_sname_salesaccountssl_id] int NULL DEFAULT 0,
        [_fk_company_hsanal_ssale_salescode_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hsanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hsanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hsanal', @version, GETDATE())
END
SELECT 'Created table hsanal'
