-- Creation of table [drline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ruBplanlcogGoAjguHku93i7Wjs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[drline]') IS NULL
    CREATE TABLE [drline] (
        [id] int NOT NULL,
        [dl_dhref] nvarchar(max) NULL DEFAULT '',
        [dl_lineno] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_onorder] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_account] nvarchar(max) NULL DEFAULT '',
        [dl_supname] nvarchar(max) NULL DEFAULT '',
        [dl_supref] nvarchar(max) NULL DEFAULT '',
        [dl_cnref] nvarchar(max) NULL DEFAULT '',
        [dl_desc] nvarchar(max) NULL DEFAULT '',
        [dl_extend] nvarchar(max) NULL DEFAULT '',
        [dl_reqqty] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_price] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_value] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_discp] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_discv] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_minqty] decimal(18,2) NOT NULL DEFAULT 0,
        [dl_reqqua] nvarchar(max) NULL DEFAULT '',
        [dl_reqdate] datetime NULL,
        [dl_quoted] bit NOT NULL DEFAULT 0,
        [dl_quodate] datetime NULL,
        [dl_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [dl_jphase] nvarchar(max) NULL DEFAULT '',
        [dl_jccode] nvarchar(max) NULL DEFAULT '',
        [dl_jline] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [dl_suppcde] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_drline_pname_purchaseaccount_id] int NULL DEFAULT 0,
        [_fk_company_drline_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_drline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'drline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('drline', @version, GETDATE())
END
SELECT 'Created table drline'
