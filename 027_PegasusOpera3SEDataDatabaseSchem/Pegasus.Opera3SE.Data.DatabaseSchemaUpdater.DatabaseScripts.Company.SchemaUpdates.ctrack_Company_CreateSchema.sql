-- Creation of table [ctrack] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'O6LHWZ/efvstcXPbs0r3Cc6L2hs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctrack]') IS NULL
    CREATE TABLE [ctrack] (
        [ck_cnref] varchar(max) NULL DEFAULT '',
        [ck_cubref] varchar(max) NULL DEFAULT '',
        [ck_cusref] varchar(max) NULL DEFAULT '',
        [ck_czsplit] numeric(20,6) NOT NULL DEFAULT 0,
        [ck_cwref] varchar(max) NULL DEFAULT '',
        [ck_loc] varchar(max) NULL DEFAULT '',
        [ck_cttype] varchar(max) NULL DEFAULT '',
        [ck_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [ck_ctdate] datetime NULL,
        [ck_referen] varchar(max) NULL DEFAULT '',
        [ck_ctcomnt] varchar(max) NULL DEFAULT '',
        [ck_account] varchar(max) NULL DEFAULT '',
        [ck_grnref] varchar(max) NULL DEFAULT '',
        [ck_lineno] numeric(20,6) NOT NULL DEFAULT 0,
        [ck_jcstdoc] varchar(max) NULL DEFAULT '',
        [ck_jphase] varchar(max) NULL DEFAULT '',
        [ck_sldate] datetime NULL,
        [ck_useby] datetime NULL,
        [ck_crref] varchar(max) NULL DEFAULT '',
        [ck_crline] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [ck_delivry] varchar(max) NULL DEFAULT '',
        [ck_jccode] varchar(max) NULL DEFAULT '',
        [ck_invoice] varchar(max) NULL DEFAULT '',
        [ck_jline] varchar(max) NULL DEFAULT '',
        [ck_crdnote] varchar(max) NULL DEFAULT '',
        [ck_documnt] varchar(max) NULL DEFAULT '',
        [ck_slotno] varchar(max) NULL DEFAULT '',
        [ck_suppsn] varchar(max) NULL DEFAULT '',
        [ck_czpsplit] numeric(20,6) NOT NULL DEFAULT 0,
        [ck_ctranid] int NOT NULL DEFAULT 0,
        [ck_pdf] varchar(max) NULL DEFAULT '',
        [ck_dcref] varchar(max) NULL DEFAULT '',
        [ck_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [ck_woref] varchar(max) NULL DEFAULT '',
        [ck_path] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctrack_cbatch_stockbatchnumber_cb_cnref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cbatch_stockbatchnumber_cb_cubref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cserno_stockserialnumber_ce_cnref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cserno_stockserialnumber_ce_cusref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cstwh_stockperwarehouse_cs_ref] varchar(max) NULL DEFAULT '',
        [_fk_company_ctrack_cstwh_stockperwarehouse_cs_whar] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_ctrack] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctrack'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctrack', @version, GETDATE())
END
SELECT 'Created table ctrack'
