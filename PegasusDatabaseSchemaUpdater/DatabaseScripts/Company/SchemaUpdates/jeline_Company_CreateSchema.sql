-- Creation of table [jeline] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4vPBduPCRflxTKMJCQkQJSQBMnA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jeline]') IS NULL
    CREATE TABLE [jeline] (
        [id] int NOT NULL,
        [jd_estdoc] nvarchar(max) NULL DEFAULT '',
        [jd_phase] nvarchar(max) NULL DEFAULT '',
        [jd_line] nvarchar(max) NULL DEFAULT '',
        [jd_ccode] nvarchar(max) NULL DEFAULT '',
        [jd_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_profile] nvarchar(max) NULL DEFAULT '',
        [jd_stref] nvarchar(max) NULL DEFAULT '',
        [jd_desc] nvarchar(max) NULL DEFAULT '',
        [jd_profqty] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [jd_cstunit] decimal(18,4) NOT NULL DEFAULT 0,
        [jd_value] decimal(18,2) NOT NULL DEFAULT 0,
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
        [_fk_company_jeline_jccode_costingcostcode_id] int NULL DEFAULT 0,
        [_fk_company_jeline_jehead_costingestimateheader_id] int NULL DEFAULT 0,
        [_fk_company_jeline_jphead_costingframework_id] int NULL DEFAULT 0,
        [_fk_company_jeline_cname_stockitem_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jeline] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jeline'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jeline', @version, GETDATE())
END
SELECT 'Created table jeline'
