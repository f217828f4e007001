-- Creation of table [ialloc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QwXLnc6gsT/8AOGL35IafrCV5DQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ialloc]') IS NULL
    CREATE TABLE [ialloc] (
        [id] int NOT NULL,
        [it_doc] nvarchar(max) NULL DEFAULT '',
        [it_stock] nvarchar(max) NULL DEFAULT '',
        [it_desc] nvarchar(max) NULL DEFAULT '',
        [it_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [it_date] datetime NULL,
        [it_recno] decimal(18,2) NOT NULL DEFAULT 0,
        [it_priorty] decimal(18,2) NOT NULL DEFAULT 0,
        [it_due] datetime NULL,
        [it_qtyallc] decimal(18,2) NOT NULL DEFAULT 0,
        [it_dteallc] datetime NULL,
        [it_qtypick] decimal(18,2) NOT NULL DEFAULT 0,
        [it_dtepick] datetime NULL,
        [it_qtyorig] decimal(18,2) NOT NULL DEFAULT 0,
        [it_qtyedit] decimal(18,2) NOT NULL DEFAULT 0,
        [it_gash] nvarchar(max) NULL DEFAULT '',
        [it_account] nvarchar(max) NULL DEFAULT '',
        [it_sorder] nvarchar(max) NULL DEFAULT '',
        [it_orddate] datetime NULL,
        [it_cwcode] nvarchar(max) NULL DEFAULT '',
        [it_allodis] nvarchar(max) NULL DEFAULT '',
        [it_anal] nvarchar(max) NULL DEFAULT '',
        [it_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [it_route] nvarchar(max) NULL DEFAULT '',
        [it_bin] nvarchar(max) NULL DEFAULT '',
        [it_pqty] decimal(18,2) NOT NULL DEFAULT 0,
        [it_porder] bit NOT NULL DEFAULT 0,
        [it_worder] bit NOT NULL DEFAULT 0,
        [it_uqalloc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ialloc_sname_salesaccount_id] int NULL DEFAULT 0,
        [_fk_company_ialloc_ssale_salescode_id] int NULL DEFAULT 0,
        [_fk_company_ialloc_ihead_sopheader_id] int NULL DEFAULT 0,
        [_fk_company_ialloc_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_ialloc_cware_warehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ialloc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ialloc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ialloc', @version, GETDATE())
END
SELECT 'Created table ialloc'
