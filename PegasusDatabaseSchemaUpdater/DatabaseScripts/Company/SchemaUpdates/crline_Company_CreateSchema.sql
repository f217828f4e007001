-- Creation of table [crline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ybqpRgBTHh7KdEHTZikpIxlsGkY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[crline]') IS NULL
    CREATE TABLE [crline] (
        [id] int NOT NULL,
        [ri_rhref] nvarchar(max) NULL DEFAULT '',
        [ri_line] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_cgref] nvarchar(max) NULL DEFAULT '',
        [ri_cgline] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_rnote] nvarchar(max) NULL DEFAULT '',
        [ri_account] nvarchar(max) NULL DEFAULT '',
        [ri_supref] nvarchar(max) NULL DEFAULT '',
        [ri_desc] nvarchar(max) NULL DEFAULT '',
        [ri_cnref] nvarchar(max) NULL DEFAULT '',
        [ri_weight] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_condit] nvarchar(max) NULL DEFAULT '',
        [ri_qtyret] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_retware] nvarchar(max) NULL DEFAULT '',
        [ri_retdate] datetime NULL,
        [ri_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_value] decimal(18,2) NOT NULL DEFAULT 0,
        [ri_status] nvarchar(max) NULL DEFAULT '',
        [ri_btchser] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_crline_crhead_rtv_rh_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_crline_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_crline_cgline_stockgrnline_id] int NULL DEFAULT 0,
        [_fk_company_crline_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_crline_cware_warehousereturnedfrom_id] int NULL DEFAULT 0,
        [_fk_company_crline_crhead_stockrtvheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_crline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'crline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('crline', @version, GETDATE())
END
SELECT 'Created table crline'
