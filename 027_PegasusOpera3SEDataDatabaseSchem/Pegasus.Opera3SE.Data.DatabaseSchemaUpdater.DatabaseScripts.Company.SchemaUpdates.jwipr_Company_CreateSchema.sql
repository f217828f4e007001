-- Creation of table [jwipr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VCP8xzGh9HqNNXGlOQIV/70jX3E' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jwipr]') IS NULL
    CREATE TABLE [jwipr] (
        [jw_cstdoc] varchar(max) NULL DEFAULT '',
        [jw_phase] varchar(max) NULL DEFAULT '',
        [jw_line] varchar(max) NULL DEFAULT '',
        [jw_ccode] varchar(max) NULL DEFAULT '',
        [jw_profile] varchar(max) NULL DEFAULT '',
        [jw_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_scode] varchar(max) NULL DEFAULT '',
        [jw_pcode] varchar(max) NULL DEFAULT '',
        [jw_batch] varchar(max) NULL DEFAULT '',
        [jw_csttype] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_desc] varchar(max) NULL DEFAULT '',
        [jw_trtype] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_trdate] datetime NULL,
        [jw_trref] varchar(max) NULL DEFAULT '',
        [jw_comment] varchar(max) NULL DEFAULT '',
        [jw_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_cstunit] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_value] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_ohead] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_year] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_period] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_wgrup] varchar(max) NULL DEFAULT '',
        [jw_wgper] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_wgemp] varchar(max) NULL DEFAULT '',
        [jw_wgpay] varchar(max) NULL DEFAULT '',
        [jw_placc] varchar(max) NULL DEFAULT '',
        [jw_stref] varchar(max) NULL DEFAULT '',
        [jw_stwh] varchar(max) NULL DEFAULT '',
        [jw_subcnt] varchar(max) NULL DEFAULT '',
        [jw_reqdoc] varchar(max) NULL DEFAULT '',
        [jw_invdoc] varchar(max) NULL DEFAULT '',
        [jw_docdoc] varchar(max) NULL DEFAULT '',
        [jw_podoc] varchar(max) NULL DEFAULT '',
        [jw_match] varchar(max) NULL DEFAULT '',
        [jw_confirm] bit NOT NULL DEFAULT 0,
        [jw_alloc] bit NOT NULL DEFAULT 0,
        [jw_trf2wg] bit NOT NULL DEFAULT 0,
        [jw_btchser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [jw_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [jw_frbom] bit NOT NULL DEFAULT 0,
        [jw_wodoc] varchar(max) NULL DEFAULT '',
        [jw_jclinid] int NOT NULL DEFAULT 0,
        [jw_ptax] bit NOT NULL DEFAULT 0,
        [jw_ytax] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jwipr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jwipr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jwipr', @version, GETDATE())
END
SELECT 'Created table jwipr'
