-- Creation of table [cstwh] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'obM+H+XnSMvKYjlfAFU9n3g7l3A' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cstwh]') IS NULL
    CREATE TABLE [cstwh] (
        [cs_whar] varchar(max) NULL DEFAULT '',
        [cs_ref] varchar(max) NULL DEFAULT '',
        [cs_instock] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_freest] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_alloc] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_order] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_saleord] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_exten] varchar(max) NULL DEFAULT '',
        [cs_bin] varchar(max) NULL DEFAULT '',
        [cs_reordl] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_reordq] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_minst] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_delch] varchar(max) NULL DEFAULT '',
        [cs_supp1] varchar(max) NULL DEFAULT '',
        [cs_supp2] varchar(max) NULL DEFAULT '',
        [cs_supp3] varchar(max) NULL DEFAULT '',
        [cs_supcod1] varchar(max) NULL DEFAULT '',
        [cs_supcod2] varchar(max) NULL DEFAULT '',
        [cs_supcod3] varchar(max) NULL DEFAULT '',
        [cs_supcos1] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_supcos2] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_supcos3] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_supltm1] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_supltm2] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_supltm3] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss1] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss2] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss3] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss4] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss5] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss6] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss7] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss8] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss9] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss10] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss11] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss12] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_iss13] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_lastiss] datetime NULL,
        [cs_lastrct] datetime NULL,
        [cs_shelf] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_saletim] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_wardate] datetime NULL,
        [cs_shldcst] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_cost] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_sell] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_lcost] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_woalloc] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_workord] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_compwip] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_matcost] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_labcost] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_lupdate] datetime NULL,
        [cs_luptime] varchar(max) NULL DEFAULT '',
        [cs_takepr] varchar(max) NULL DEFAULT '',
        [cs_takedte] datetime NULL,
        [cs_takeqty] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_takeid] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_takeadj] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_lc] numeric(20,6) NOT NULL DEFAULT 0,
        [cs_llc] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cstwh_cname_stockitem_cn_ref] varchar(max) NULL DEFAULT '',
        [_fk_company_cstwh_cware_stockwarehouse_cw_code] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_cstwh] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cstwh'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cstwh', @version, GETDATE())
END
SELECT 'Created table cstwh'
