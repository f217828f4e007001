-- Creation of table [chead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'efO8iEfLusR/FsTNorD6HOOV6t0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[chead]') IS NULL
    CREATE TABLE [chead] (
        [id] int NOT NULL,
        [cx_ref] nvarchar(max) NULL DEFAULT '',
        [cx_assembl] nvarchar(max) NULL DEFAULT '',
        [cx_cancel] bit NOT NULL DEFAULT 0,
        [cx_cwcode] nvarchar(max) NULL DEFAULT '',
        [cx_cusnam] nvarchar(max) NULL DEFAULT '',
        [cx_cusad1] nvarchar(max) NULL DEFAULT '',
        [cx_cusad2] nvarchar(max) NULL DEFAULT '',
        [cx_cusad3] nvarchar(max) NULL DEFAULT '',
        [cx_cusad4] nvarchar(max) NULL DEFAULT '',
        [cx_cusadpc] nvarchar(max) NULL DEFAULT '',
        [cx_custele] nvarchar(max) NULL DEFAULT '',
        [cx_cusfax] nvarchar(max) NULL DEFAULT '',
        [cx_narr1] nvarchar(max) NULL DEFAULT '',
        [cx_narr2] nvarchar(max) NULL DEFAULT '',
        [cx_cmpdate] datetime NULL,
        [cx_totval] decimal(24,6) NOT NULL DEFAULT 0,
        [cx_matval] decimal(24,6) NOT NULL DEFAULT 0,
        [cx_labval] decimal(24,6) NOT NULL DEFAULT 0,
        [cx_ref2] nvarchar(max) NULL DEFAULT '',
        [cx_ordqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_madeqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_orddate] datetime NULL,
        [cx_duedate] datetime NULL,
        [cx_wostat] nvarchar(max) NULL DEFAULT '',
        [cx_saleacc] nvarchar(max) NULL DEFAULT '',
        [cx_soref] nvarchar(max) NULL DEFAULT '',
        [cx_kitting] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [cx_wipqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_alloqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_price] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_matcost] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [cx_jphase] nvarchar(max) NULL DEFAULT '',
        [cx_jccode] nvarchar(max) NULL DEFAULT '',
        [cx_jline] nvarchar(max) NULL DEFAULT '',
        [cx_desc] nvarchar(max) NULL DEFAULT '',
        [cx_extend] nvarchar(max) NULL DEFAULT '',
        [cx_labcost] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_qcwcode] nvarchar(max) NULL DEFAULT '',
        [cx_revis] nvarchar(max) NULL DEFAULT '',
        [cx_discqty] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_sodoc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_chead_cstwh_stockperwarehouse_cs_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_chead_cstwh_stockperwarehouse_cs_whar] nvarchar(max) NULL DEFAULT '',
        [_fk_company_chead_cname_assembly_id] int NULL DEFAULT 0,
        [_fk_company_chead_cware_stockwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_chead_cstwh_stockperwarehouse_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_chead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'chead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('chead', @version, GETDATE())
END
SELECT 'Created table chead'
