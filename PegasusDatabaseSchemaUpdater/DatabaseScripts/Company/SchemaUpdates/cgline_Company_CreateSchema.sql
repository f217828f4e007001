-- Creation of table [cgline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4CQWUpEH8YqSMIMBqQea0ii9kho' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cgline]') IS NULL
    CREATE TABLE [cgline] (
        [id] int NOT NULL,
        [ci_chref] nvarchar(max) NULL DEFAULT '',
        [ci_line] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_dnote] nvarchar(max) NULL DEFAULT '',
        [ci_account] nvarchar(max) NULL DEFAULT '',
        [ci_supref] nvarchar(max) NULL DEFAULT '',
        [ci_desc] nvarchar(max) NULL DEFAULT '',
        [ci_cnref] nvarchar(max) NULL DEFAULT '',
        [ci_weight] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_condit] nvarchar(max) NULL DEFAULT '',
        [ci_qtyrcv] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_assgnd] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_qtyrel] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_qtyret] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_qtymat] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_value] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_bkware] nvarchar(max) NULL DEFAULT '',
        [ci_reldate] datetime NULL,
        [ci_towh] nvarchar(max) NULL DEFAULT '',
        [ci_balqty] nvarchar(max) NULL DEFAULT '',
        [ci_relqty] nvarchar(max) NULL DEFAULT '',
        [ci_sfied] bit NOT NULL DEFAULT 0,
        [ci_dcref] nvarchar(max) NULL DEFAULT '',
        [ci_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [ci_delqual] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ci_creator] nvarchar(max) NULL DEFAULT '',
        [ci_woref] nvarchar(max) NULL DEFAULT '',
        [ci_lc] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cgline_ctran_stocktransaction_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cghead_grn_ch_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_cgline_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cware_stockwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_cgline_cghead_stockgrnheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cgline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cgline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cgline', @version, GETDATE())
END
SELECT 'Created table cgline'
