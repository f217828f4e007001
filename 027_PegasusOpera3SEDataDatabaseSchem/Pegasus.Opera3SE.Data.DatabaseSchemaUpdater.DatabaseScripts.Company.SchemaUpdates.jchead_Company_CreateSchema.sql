-- Creation of table [jchead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'BWK9SMW6zSPdESHSZUY86ymAjUY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jchead]') IS NULL
    CREATE TABLE [jchead] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [jh_account] varchar(max) NULL DEFAULT '',
        [jh_astdate] datetime NULL,
        [jh_budfix] bit NOT NULL DEFAULT 0,
        [jh_ccfixed] bit NOT NULL DEFAULT 0,
        [jh_cmdate] datetime NULL,
        [jh_cntract] varchar(max) NULL DEFAULT '',
        [jh_comitval] float NOT NULL DEFAULT 0,
        [jh_cstdoc] varchar(max) NULL DEFAULT '',
        [jh_custref] varchar(max) NULL DEFAULT '',
        [jh_desc] varchar(max) NULL DEFAULT '',
        [jh_key1] varchar(max) NULL DEFAULT '',
        [jh_key2] varchar(max) NULL DEFAULT '',
        [jh_key3] varchar(max) NULL DEFAULT '',
        [jh_key4] varchar(max) NULL DEFAULT '',
        [jh_leader] varchar(max) NULL DEFAULT '',
        [jh_length] float NOT NULL DEFAULT 0,
        [jh_opntype] bit NOT NULL DEFAULT 0,
        [jh_phase] varchar(max) NULL DEFAULT '',
        [jh_prevest] bit NOT NULL DEFAULT 0,
        [jh_prevphs] varchar(max) NULL DEFAULT '',
        [jh_prevref] varchar(max) NULL DEFAULT '',
        [jh_prjdept] varchar(max) NULL DEFAULT '',
        [jh_rate] float NOT NULL DEFAULT 0,
        [jh_stdate] datetime NULL,
        [jh_terms] varchar(max) NULL DEFAULT '',
        [jh_ttcst] float NOT NULL DEFAULT 0,
        [jh_ttcstbg] float NOT NULL DEFAULT 0,
        [jh_ttcstrv] float NOT NULL DEFAULT 0,
        [jh_ttcstup] float NOT NULL DEFAULT 0,
        [jh_ttrev] float NOT NULL DEFAULT 0,
        [jh_ttrevbg] float NOT NULL DEFAULT 0,
        [jh_ttrevrv] float NOT NULL DEFAULT 0,
        [jh_ttrevup] float NOT NULL DEFAULT 0,
        [jh_ttwof] float NOT NULL DEFAULT 0,
        [jh_ttwofbg] float NOT NULL DEFAULT 0,
        [jh_ttwofrv] float NOT NULL DEFAULT 0,
        [jh_ttwofup] float NOT NULL DEFAULT 0,
        [jh_xcmp] datetime NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jchead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jchead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jchead', @version, GETDATE())
END
SELECT 'Created table jchead'
