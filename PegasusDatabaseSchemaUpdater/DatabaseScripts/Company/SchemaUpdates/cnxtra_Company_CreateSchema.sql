-- Creation of table [cnxtra] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VRhf1m2mofPDfZ1fNW6mjhQTLQI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cnxtra]') IS NULL
    CREATE TABLE [cnxtra] (
        [id] int NOT NULL,
        [cnx_ref] nvarchar(max) NULL DEFAULT '',
        [cnx_type] decimal(18,2) NOT NULL DEFAULT 0,
        [cnx_code01] nvarchar(max) NULL DEFAULT '',
        [cnx_val01] decimal(18,2) NOT NULL DEFAULT 0,
        [cnx_log01] bit NOT NULL DEFAULT 0,
        [cnx_mem01] nvarchar(max) NULL DEFAULT '',
        [cnx_log02] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cnxtra_clndct_stocklandedcosttype_id] int NULL DEFAULT 0,
        [_fk_company_cnxtra_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cnxtra] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cnxtra'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cnxtra', @version, GETDATE())
END
SELECT 'Created table cnxtra'
