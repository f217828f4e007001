-- Creation of table [jcline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'K82rqSV4aSFQ/2jPjBALMPqH+O0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jcline]') IS NULL
    CREATE TABLE [jcline] (
        [id] int NOT NULL,
        [jd_cstdoc] nvarchar(max) NULL DEFAULT '',
        [jd_phase] nvarchar(max) NULL DEFAULT '',
        [jd_line] nvarchar(max) NULL DEFAULT '',
        [jd_ccode] nvarchar(max) NULL DEFAULT '',
        [jd_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_profile] nvarchar(max) NULL DEFAULT '',
        [jd_stref] nvarchar(max) NULL DEFAULT '',
        [jd_desc] nvarchar(max) NULL DEFAULT '',
        [jd_profqty] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_qtybg] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_qtyrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_cstunit] decimal(18,4) NOT NULL DEFAULT 0,
        [jd_cstbg] decimal(18,4) NOT NULL DEFAULT 0,
        [jd_cstrv] decimal(18,4) NOT NULL DEFAULT 0,
        [jd_value] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_valbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_valrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_wipr] bit NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [jd_comitval] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jcline_jccost_costingcostcoderate_id] int NULL DEFAULT 0,
        [_fk_company_jcline_jchead_costingjobheader_id] int NULL DEFAULT 0,
        [_fk_company_jcline_jphead_costingframework_id] int NULL DEFAULT 0,
        [_fk_company_jcline_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jcline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jcline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jcline', @version, GETDATE())
END
SELECT 'Created table jcline'
