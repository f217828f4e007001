-- Creation of table [dmline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'cHDFP7+QzJoAadNqwdCHJgY2yKA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmline]') IS NULL
    CREATE TABLE [dmline] (
        [id] int NOT NULL,
        [do_dmref] nvarchar(max) NULL DEFAULT '',
        [do_dmline] decimal(18,2) NOT NULL DEFAULT 0,
        [do_account] nvarchar(max) NULL DEFAULT '',
        [do_ledger] nvarchar(max) NULL DEFAULT '',
        [do_supref] nvarchar(max) NULL DEFAULT '',
        [do_cnref] nvarchar(max) NULL DEFAULT '',
        [do_desc] nvarchar(max) NULL DEFAULT '',
        [do_extend] nvarchar(max) NULL DEFAULT '',
        [do_cwcode] nvarchar(max) NULL DEFAULT '',
        [do_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [do_jphase] nvarchar(max) NULL DEFAULT '',
        [do_jccode] nvarchar(max) NULL DEFAULT '',
        [do_jline] nvarchar(max) NULL DEFAULT '',
        [do_reqqty] decimal(18,2) NOT NULL DEFAULT 0,
        [do_reqqua] nvarchar(max) NULL DEFAULT '',
        [do_reqdat] datetime NULL,
        [do_quoted] bit NOT NULL DEFAULT 0,
        [do_quodat] datetime NULL,
        [do_price] decimal(18,2) NOT NULL DEFAULT 0,
        [do_value] decimal(18,2) NOT NULL DEFAULT 0,
        [do_discp] decimal(18,2) NOT NULL DEFAULT 0,
        [do_discv] decimal(18,2) NOT NULL DEFAULT 0,
        [do_orddso] bit NOT NULL DEFAULT 0,
        [do_currcy] nvarchar(max) NULL DEFAULT '',
        [do_dplace] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [do_suppcde] nvarchar(max) NULL DEFAULT '',
        [do_delref] nvarchar(max) NULL DEFAULT '',
        [do_comment] nvarchar(max) NULL DEFAULT '',
        [do_fundec] decimal(18,2) NOT NULL DEFAULT 0,
        [do_jlineid] int NOT NULL DEFAULT 0,
        [do_project] nvarchar(max) NULL DEFAULT '',
        [do_job] nvarchar(max) NULL DEFAULT '',
        [do_cntr] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmline_jcline_costingjobdetail_id] int NULL DEFAULT 0,
        [_fk_company_dmline_zxchg_currency_id] int NULL DEFAULT 0,
        [_fk_company_dmline_cware_intendedwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_dmline_dmhead_model_id] int NULL DEFAULT 0,
        [_fk_company_dmline_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_dmline_cname_stockitem_id] int NULL DEFAULT 0,
        [_fk_company_dmline_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmline', @version, GETDATE())
END
SELECT 'Created table dmline'
