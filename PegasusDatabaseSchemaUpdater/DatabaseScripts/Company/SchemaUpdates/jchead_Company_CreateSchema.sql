-- Creation of table [jchead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'PmWIg4QmhghYm2cOlUZ9NTfEShA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jchead]') IS NULL
    CREATE TABLE [jchead] (
        [id] int NOT NULL,
        [jh_cstdoc] nvarchar(max) NULL DEFAULT '',
        [jh_phase] nvarchar(max) NULL DEFAULT '',
        [jh_cntract] nvarchar(max) NULL DEFAULT '',
        [jh_account] nvarchar(max) NULL DEFAULT '',
        [jh_leader] nvarchar(max) NULL DEFAULT '',
        [jh_prjdept] nvarchar(max) NULL DEFAULT '',
        [jh_desc] nvarchar(max) NULL DEFAULT '',
        [jh_custref] nvarchar(max) NULL DEFAULT '',
        [jh_terms] nvarchar(max) NULL DEFAULT '',
        [jh_rate] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_stdate] datetime NULL,
        [jh_length] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_xcmp] datetime NULL,
        [jh_astdate] datetime NULL,
        [jh_cmdate] datetime NULL,
        [jh_ccfixed] bit NOT NULL DEFAULT 0,
        [jh_opntype] bit NOT NULL DEFAULT 0,
        [jh_budfix] bit NOT NULL DEFAULT 0,
        [jh_ttcstbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttcstrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttcst] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttcstup] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttwofbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttwofrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttwof] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttwofup] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttrevbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttrevrv] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttrev] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttrevup] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_prevest] bit NOT NULL DEFAULT 0,
        [jh_prevref] nvarchar(max) NULL DEFAULT '',
        [jh_prevphs] nvarchar(max) NULL DEFAULT '',
        [jh_comitval] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_key1] nvarchar(max) NULL DEFAULT '',
        [jh_key2] nvarchar(max) NULL DEFAULT '',
        [jh_key3] nvarchar(max) NULL DEFAULT '',
        [jh_key4] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jchead_jcntr_contract_id] int NULL DEFAULT 0,
        [_fk_company_jchead_jdept_costingdepartment_id] int NULL DEFAULT 0,
        [_fk_company_jchead_sname_salesaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jchead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jchead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jchead', @version, GETDATE())
END
SELECT 'Created table jchead'
