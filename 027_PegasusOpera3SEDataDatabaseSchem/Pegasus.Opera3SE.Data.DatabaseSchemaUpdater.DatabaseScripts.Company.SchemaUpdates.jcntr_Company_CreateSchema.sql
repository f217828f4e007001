-- Creation of table [jcntr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'XSNcELIuW0lF2QRBq1dwkyq03sI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jcntr]') IS NULL
    CREATE TABLE [jcntr] (
        [jc_cntract] varchar(max) NULL DEFAULT '',
        [jc_account] varchar(max) NULL DEFAULT '',
        [jc_leader] varchar(max) NULL DEFAULT '',
        [jc_desc] varchar(max) NULL DEFAULT '',
        [jc_custref] varchar(max) NULL DEFAULT '',
        [jc_terms] varchar(max) NULL DEFAULT '',
        [jc_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_stdate] datetime NULL,
        [jc_length] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_xcmp] datetime NULL,
        [jc_astdate] datetime NULL,
        [jc_cmdate] datetime NULL,
        [jc_ttcstbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_ttcstrv] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_ttwofbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_ttwofrv] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_ttrevbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jc_ttrevrv] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [jc_comitval] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jcntr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jcntr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jcntr', @version, GETDATE())
END
SELECT 'Created table jcntr'
