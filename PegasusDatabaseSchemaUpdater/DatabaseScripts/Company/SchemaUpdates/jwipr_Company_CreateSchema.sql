-- Creation of table [jwipr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'rsggpuObM56r+yF31qAQfselYYI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jwipr]') IS NULL
    CREATE TABLE [jwipr] (
        [id] int NOT NULL,
        [jw_cstdoc] nvarchar(max) NULL DEFAULT '',
        [jw_phase] nvarchar(max) NULL DEFAULT '',
        [jw_line] nvarchar(max) NULL DEFAULT '',
        [jw_ccode] nvarchar(max) NULL DEFAULT '',
        [jw_profile] nvarchar(max) NULL DEFAULT '',
        [jw_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_scode] nvarchar(max) NULL DEFAULT '',
        [jw_pcode] nvarchar(max) NULL DEFAULT '',
        [jw_batch] nvarchar(max) NULL DEFAULT '',
        [jw_csttype] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_desc] nvarchar(max) NULL DEFAULT '',
        [jw_trtype] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_trdate] datetime NULL,
        [jw_trref] nvarchar(max) NULL DEFAULT '',
        [jw_comment] nvarchar(max) NULL DEFAULT '',
        [jw_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_cstunit] decimal(18,4) NOT NULL DEFAULT 0,
        [jw_value] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_ohead] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_year] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_period] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_wgrup] nvarchar(max) NULL DEFAULT '',
        [jw_wgper] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_wgemp] nvarchar(max) NULL DEFAULT '',
        [jw_wgpay] nvarchar(max) NULL DEFAULT '',
        [jw_placc] nvarchar(max) NULL DEFAULT '',
        [jw_stref] nvarchar(max) NULL DEFAULT '',
        [jw_stwh] nvarchar(max) NULL DEFAULT '',
        [jw_subcnt] nvarchar(max) NULL DEFAULT '',
        [jw_reqdoc] nvarchar(max) NULL DEFAULT '',
        [jw_invdoc] nvarchar(max) NULL DEFAULT '',
        [jw_docdoc] nvarchar(max) NULL DEFAULT '',
        [jw_podoc] nvarchar(max) NULL DEFAULT '',
        [jw_match] nvarchar(max) NULL DEFAULT '',
        [jw_confirm] bit NOT NULL DEFAULT 0,
        [jw_alloc] bit NOT NULL DEFAULT 0,
        [jw_trf2wg] bit NOT NULL DEFAULT 0,
        [jw_btchser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [jw_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [jw_frbom] bit NOT NULL DEFAULT 0,
        [jw_wodoc] nvarchar(max) NULL DEFAULT '',
        [jw_jclinid] int NOT NULL DEFAULT 0,
        [jw_ptax] bit NOT NULL DEFAULT 0,
        [jw_ytax] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jwipr_jccost_costingcostcoderate_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_jcline_costingjobdetail_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_jchead_costingjobheader_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_wpayd_payrollpayment_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_wname_payrollemployee_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_ppurch_purchasesupplycode_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_ssale_salescode_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_cware_stockwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_jwipr_jscon_subcontractor_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jwipr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jwipr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jwipr', @version, GETDATE())
END
SELECT 'Created table jwipr'
