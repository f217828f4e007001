-- Creation of table [cline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Jul/rVaCnVaVZlpNkT+doYaB8u4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cline]') IS NULL
    CREATE TABLE [cline] (
        [id] int NOT NULL,
        [cy_cxref] nvarchar(max) NULL DEFAULT '',
        [cy_cvrecno] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_assembl] nvarchar(max) NULL DEFAULT '',
        [cy_lineno] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_cnref] nvarchar(max) NULL DEFAULT '',
        [cy_desc] nvarchar(max) NULL DEFAULT '',
        [cy_extend] nvarchar(max) NULL DEFAULT '',
        [cy_cwcode] nvarchar(max) NULL DEFAULT '',
        [cy_reqqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_cmplqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_reqdate] datetime NULL,
        [cy_issdate] datetime NULL,
        [cy_price] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_value] decimal(24,6) NOT NULL DEFAULT 0,
        [cy_isassm] bit NOT NULL DEFAULT 0,
        [cy_cxref2] nvarchar(max) NULL DEFAULT '',
        [cy_cvcoref] nvarchar(max) NULL DEFAULT '',
        [cy_path] nvarchar(max) NULL DEFAULT '',
        [cy_subassm] nvarchar(max) NULL DEFAULT '',
        [cy_phassm] bit NOT NULL DEFAULT 0,
        [cy_tomake] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_fromst] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [cy_alloqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_wipqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_coquant] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_toproce] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_assmmin] decimal(18,2) NOT NULL DEFAULT 0,
        [cy_show] bit NOT NULL DEFAULT 0,
        [cy_labour] bit NOT NULL DEFAULT 0,
        [cy_stock] bit NOT NULL DEFAULT 0,
        [cy_cxassm] nvarchar(max) NULL DEFAULT '',
        [cy_wipval] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cline_cname_stockitemassembly_id] int NULL DEFAULT 0,
        [_fk_company_cline_cname_stockitemcomp_id] int NULL DEFAULT 0,
        [_fk_company_cline_chead_worksorder_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cline', @version, GETDATE())
END
SELECT 'Created table cline'
