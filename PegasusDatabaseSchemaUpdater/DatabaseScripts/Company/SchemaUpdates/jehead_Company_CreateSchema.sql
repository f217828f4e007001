-- Creation of table [jehead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Otz4xIJIm3qVoIVF/+Vlphkd2UU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jehead]') IS NULL
    CREATE TABLE [jehead] (
        [id] int NOT NULL,
        [jh_estdoc] nvarchar(max) NULL DEFAULT '',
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
        [jh_opntype] bit NOT NULL DEFAULT 0,
        [jh_ttcstbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttwofbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_ttrevbg] decimal(18,2) NOT NULL DEFAULT 0,
        [jh_prevest] bit NOT NULL DEFAULT 0,
        [jh_prevref] nvarchar(max) NULL DEFAULT '',
        [jh_prevphs] nvarchar(max) NULL DEFAULT '',
        [jh_key1] nvarchar(max) NULL DEFAULT '',
        [jh_key2] nvarchar(max) NULL DEFAULT '',
        [jh_key3] nvarchar(max) NULL DEFAULT '',
        [jh_key4] nvarchar(max) NULL DEFAULT '',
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
        [_fk_company_jehead_jcntr_contract_id] int NULL DEFAULT 0,
        [_fk_company_jehead_jdept_costingdepartment_id] int NULL DEFAULT 0,
        [_fk_company_jehead_sname_salesaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jehead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jehead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jehead', @version, GETDATE())
END
SELECT 'Created table jehead'
