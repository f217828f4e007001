-- Creation of table [cserno] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '12WZ9gvhaLxoJ7+rXpu6TvAZpdc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cserno]') IS NULL
    CREATE TABLE [cserno] (
        [id] int NOT NULL,
        [ce_cnref] nvarchar(max) NULL DEFAULT '',
        [ce_cusref] nvarchar(max) NULL DEFAULT '',
        [ce_cwref] nvarchar(max) NULL DEFAULT '',
        [ce_suppsn] nvarchar(max) NULL DEFAULT '',
        [ce_relsed] bit NOT NULL DEFAULT 0,
        [ce_issued] bit NOT NULL DEFAULT 0,
        [ce_loc] nvarchar(max) NULL DEFAULT '',
        [ce_status] bit NOT NULL DEFAULT 0,
        [ce_return] bit NOT NULL DEFAULT 0,
        [ce_chref] nvarchar(max) NULL DEFAULT '',
        [ce_cgline] decimal(18,2) NOT NULL DEFAULT 0,
        [ce_crref] nvarchar(max) NULL DEFAULT '',
        [ce_crline] decimal(18,2) NOT NULL DEFAULT 0,
        [ce_discard] bit NOT NULL DEFAULT 0,
        [ce_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [ce_takedte] datetime NULL,
        [ce_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cserno_ctitem_stocktraceableitem_id] int NULL DEFAULT 0,
        [_fk_company_cserno_cname_stockitem_cn_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_cserno_cgline_stockgrnline_id] int NULL DEFAULT 0,
        [_fk_company_cserno_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cserno] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cserno'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cserno', @version, GETDATE())
END
SELECT 'Created table cserno'
