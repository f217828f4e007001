-- Creation of table [jcntr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'b8ztdNIGE6Zzpjzw4xmc+0PMwWs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jcntr]') IS NULL
    CREATE TABLE [jcntr] (
        [id] int NOT NULL,
        [jc_cntract] nvarchar(max) NULL DEFAULT '',
        [jc_account] nvarchar(max) NULL DEFAULT '',
        [jc_leader] nvarchar(max) NULL DEFAULT '',
        [jc_desc] nvarchar(max) NULL DEFAULT '',
        [jc_custref] nvarchar(max) NULL DEFAULT '',
        [jc_terms] nvarchar(max) NULL DEFAULT '',
        [jc_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_stdate] datetime NULL,
        [jc_length] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_xcmp] datetime NULL,
        [jc_astdate] datetime NULL,
        [jc_cmdate] datetime NULL,
        [jc_ttcstbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_ttcstrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_ttwofbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_ttwofrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_ttrevbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jc_ttrevrv] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [jc_comitval] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jcntr_sname_salesaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jcntr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jcntr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jcntr', @version, GETDATE())
END
SELECT 'Created table jcntr'
