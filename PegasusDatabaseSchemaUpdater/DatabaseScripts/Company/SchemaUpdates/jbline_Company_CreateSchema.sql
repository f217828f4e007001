-- Creation of table [jbline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ey4z2oyMAZUEvlZA3Jqw39ahI58' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jbline]') IS NULL
    CREATE TABLE [jbline] (
        [id] int NOT NULL,
        [jb_batch] nvarchar(max) NULL DEFAULT '',
        [jb_cstdoc] nvarchar(max) NULL DEFAULT '',
        [jb_phase] nvarchar(max) NULL DEFAULT '',
        [jb_line] nvarchar(max) NULL DEFAULT '',
        [jb_ccode] nvarchar(max) NULL DEFAULT '',
        [jb_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_scode] nvarchar(max) NULL DEFAULT '',
        [jb_pcode] nvarchar(max) NULL DEFAULT '',
        [jb_csttype] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_desc] nvarchar(max) NULL DEFAULT '',
        [jb_trtype] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_trdate] datetime NULL,
        [jb_trref] nvarchar(max) NULL DEFAULT '',
        [jb_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_cstunit] decimal(18,4) NOT NULL DEFAULT 0,
        [jb_value] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_ohead] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_year] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_period] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_wgrup] nvarchar(max) NULL DEFAULT '',
        [jb_wgper] decimal(18,2) NOT NULL DEFAULT 0,
        [jb_wgemp] nvarchar(max) NULL DEFAULT '',
        [jb_wgpay] nvarchar(max) NULL DEFAULT '',
        [jb_stref] nvarchar(max) NULL DEFAULT '',
        [jb_stwh] nvarchar(max) NULL DEFAULT '',
        [jb_subcnt] nvarchar(max) NULL DEFAULT '',
        [jb_comment] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jbline_jcline_costingjobdetail_id] int NULL DEFAULT 0,
        [_fk_company_jbline_jbhead_costingbatchheader_id] int NULL DEFAULT 0,
        [_fk_company_jbline_jccode_costingcostcode_id] int NULL DEFAULT 0,
        [_fk_company_jbline_wpayd_payrollpayment_id] int NULL DEFAULT 0,
        [_fk_company_jbline_wname_payrollemployee_id] int NULL DEFAULT 0,
        [_fk_company_jbline_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_jbline_ppurch_purchasesupplycode_id] int NULL DEFAULT 0,
        [_fk_company_jbline_ssale_salescode_id] int NULL DEFAULT 0,
        [_fk_company_jbline_jscon_subcontractor_id] int NULL DEFAULT 0,
        [_fk_company_jbline_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_jbline_cware_stockwarehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jbline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jbline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jbline', @version, GETDATE())
END
SELECT 'Created table jbline'
