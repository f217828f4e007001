-- Creation of table [ctran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'OlPzlOPO+6l6g4KB8jWagfYXlzQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ctran]') IS NULL
    CREATE TABLE [ctran] (
        [id] int NOT NULL,
        [ct_ref] nvarchar(max) NULL DEFAULT '',
        [ct_loc] nvarchar(max) NULL DEFAULT '',
        [ct_type] nvarchar(max) NULL DEFAULT '',
        [ct_date] datetime NULL,
        [ct_crdate] datetime NULL,
        [ct_quan] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_moved] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_referen] nvarchar(max) NULL DEFAULT '',
        [ct_account] nvarchar(max) NULL DEFAULT '',
        [ct_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_sell] decimal(13,3) NOT NULL DEFAULT 0,
        [ct_due] datetime NULL,
        [ct_ref2] nvarchar(max) NULL DEFAULT '',
        [ct_time] nvarchar(max) NULL DEFAULT '',
        [ct_comnt] nvarchar(max) NULL DEFAULT '',
        [ct_grnref] nvarchar(max) NULL DEFAULT '',
        [ct_lineno] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [ct_jphase] nvarchar(max) NULL DEFAULT '',
        [ct_jccode] nvarchar(max) NULL DEFAULT '',
        [ct_jline] nvarchar(max) NULL DEFAULT '',
        [ct_btchser] nvarchar(max) NULL DEFAULT '',
        [ct_crref] nvarchar(max) NULL DEFAULT '',
        [ct_crline] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_pdf] nvarchar(max) NULL DEFAULT '',
        [ct_woref] nvarchar(max) NULL DEFAULT '',
        [ct_unique] nvarchar(max) NULL DEFAULT '',
        [ct_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [ct_poref] nvarchar(max) NULL DEFAULT '',
        [ct_shipref] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ctran_cgline_stockgrnline_ci_chref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ctran_cgline_stockgrnline_ci_line] decimal(18,2) NULL DEFAULT 0,
        [_fk_company_ctran_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_ctran_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_ctran_cware_warehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ctran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ctran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ctran', @version, GETDATE())
END
SELECT 'Created table ctran'
