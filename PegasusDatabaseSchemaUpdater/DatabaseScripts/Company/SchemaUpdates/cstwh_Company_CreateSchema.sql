-- Creation of table [cstwh] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mYDiBFmtp8a8I2FR60QxkMiJs2w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cstwh]') IS NULL
    CREATE TABLE [cstwh] (
        [id] int NOT NULL,
        [cs_whar] nvarchar(max) NULL DEFAULT '',
        [cs_ref] nvarchar(max) NULL DEFAULT '',
        [cs_instock] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_freest] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_alloc] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_order] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_saleord] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_exten] nvarchar(max) NULL DEFAULT '',
        [cs_bin] nvarchar(max) NULL DEFAULT '',
        [cs_reordl] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_reordq] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_minst] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_delch] nvarchar(max) NULL DEFAULT '',
        [cs_supp1] nvarchar(max) NULL DEFAULT '',
        [cs_supp2] nvarchar(max) NULL DEFAULT '',
        [cs_supp3] nvarchar(max) NULL DEFAULT '',
        [cs_supcod1] nvarchar(max) NULL DEFAULT '',
        [cs_supcod2] nvarchar(max) NULL DEFAULT '',
        [cs_supcod3] nvarchar(max) NULL DEFAULT '',
        [cs_supcos1] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_supcos2] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_supcos3] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_supltm1] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_supltm2] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_supltm3] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss1] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss2] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss3] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss4] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss5] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss6] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss7] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss8] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss9] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss10] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss11] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss12] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_iss13] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_lastiss] datetime NULL,
        [cs_lastrct] datetime NULL,
        [cs_shelf] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_saletim] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_wardate] datetime NULL,
        [cs_shldcst] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_sell] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_lcost] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_woalloc] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_workord] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_compwip] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_matcost] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_labcost] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_lupdate] datetime NULL,
        [cs_luptime] nvarchar(max) NULL DEFAULT '',
        [cs_takepr] nvarchar(max) NULL DEFAULT '',
        [cs_takedte] datetime NULL,
        [cs_takeqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_takeid] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_takeadj] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [cs_llc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cstwh_cname_stockitem_cn_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_cstwh_cware_stockwarehouse_cw_code] nvarchar(max) NULL DEFAULT '',
        [_fk_company_cstwh_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_cstwh_ctakepr_stocktakeprofile_id] int NULL DEFAULT 0,
        [_fk_company_cstwh_cware_stockwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_cstwh_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cstwh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cstwh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cstwh', @version, GETDATE())
END
SELECT 'Created table cstwh'
