-- Creation of table [ctrack] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'y/5DC+ps0XdMRdFtnkHsu9i5PVk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctrack]') IS NULL
    CREATE TABLE [ctrack] (
        [id] int NOT NULL,
        [ck_cnref] nvarchar(max) NULL DEFAULT '',
        [ck_cubref] nvarchar(max) NULL DEFAULT '',
        [ck_cusref] nvarchar(max) NULL DEFAULT '',
        [ck_czsplit] decimal(18,2) NOT NULL DEFAULT 0,
        [ck_cwref] nvarchar(max) NULL DEFAULT '',
        [ck_loc] nvarchar(max) NULL DEFAULT '',
        [ck_cttype] nvarchar(max) NULL DEFAULT '',
        [ck_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [ck_ctdate] datetime NULL,
        [ck_referen] nvarchar(max) NULL DEFAULT '',
        [ck_ctcomnt] nvarchar(max) NULL DEFAULT '',
        [ck_account] nvarchar(max) NULL DEFAULT '',
        [ck_grnref] nvarchar(max) NULL DEFAULT '',
        [ck_lineno] decimal(18,2) NOT NULL DEFAULT 0,
        [ck_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [ck_jphase] nvarchar(max) NULL DEFAULT '',
        [ck_sldate] datetime NULL,
        [ck_useby] datetime NULL,
        [ck_crref] nvarchar(max) NULL DEFAULT '',
        [ck_crline] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [ck_delivry] nvarchar(max) NULL DEFAULT '',
        [ck_jccode] nvarchar(max) NULL DEFAULT '',
        [ck_invoice] nvarchar(max) NULL DEFAULT '',
        [ck_jline] nvarchar(max) NULL DEFAULT '',
        [ck_crdnote] nvarchar(max) NULL DEFAULT '',
        [ck_documnt] nvarchar(max) NULL DEFAULT '',
        [ck_slotno] nvarchar(max) NULL DEFAULT '',
        [ck_suppsn] nvarchar(max) NULL DEFAULT '',
        [ck_czpsplit] decimal(18,2) NOT NULL DEFAULT 0,
        [ck_ctranid] int NOT NULL DEFAULT 0,
        [ck_pdf] nvarchar(max) NULL DEFAULT '',
        [ck_dcref] nvarchar(max) NULL DEFAULT '',
        [ck_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [ck_woref] nvarchar(max) NULL DEFAULT '',
        [ck_path] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cbatch_stockbatchnumber_cb_cubref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cserno_stockserialnumber_ce_cnref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cserno_stockserialnumber_ce_cusref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cstwh_stockperwarehouse_cs_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cstwh_stockperwarehouse_cs_whar] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_ihead_sorderpdocument_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cgline_stockgrnline_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_crline_stockrtvline_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_ctran_stocktransaction_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cware_warehouse_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cbatch_stockbatchnumber_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cserno_stockserialnumber_id] int NULL DEFAULT 0,
        [_fk_company_ctrack_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ctrack] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctrack'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctrack', @version, GETDATE())
END
SELECT 'Created table ctrack'
