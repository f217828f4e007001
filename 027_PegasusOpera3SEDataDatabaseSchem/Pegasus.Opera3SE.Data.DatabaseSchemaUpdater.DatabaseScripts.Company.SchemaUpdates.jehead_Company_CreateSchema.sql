-- Creation of table [jehead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VuIia2xMSKShbZ3vLCno47goJ4Y' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jehead]') IS NULL
    CREATE TABLE [jehead] (
        [jh_estdoc] varchar(max) NULL DEFAULT '',
        [jh_phase] varchar(max) NULL DEFAULT '',
        [jh_cntract] varchar(max) NULL DEFAULT '',
        [jh_account] varchar(max) NULL DEFAULT '',
        [jh_leader] varchar(max) NULL DEFAULT '',
        [jh_prjdept] varchar(max) NULL DEFAULT '',
        [jh_desc] varchar(max) NULL DEFAULT '',
        [jh_custref] varchar(max) NULL DEFAULT '',
        [jh_terms] varchar(max) NULL DEFAULT '',
        [jh_rate] numeric(20,6) NOT NULL DEFAULT 0,
        [jh_stdate] datetime NULL,
        [jh_length] numeric(20,6) NOT NULL DEFAULT 0,
        [jh_xcmp] datetime NULL,
        [jh_opntype] bit NOT NULL DEFAULT 0,
        [jh_ttcstbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jh_ttwofbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jh_ttrevbg] numeric(20,6) NOT NULL DEFAULT 0,
        [jh_prevest] bit NOT NULL DEFAULT 0,
        [jh_prevref] varchar(max) NULL DEFAULT '',
        [jh_prevphs] varchar(max) NULL DEFAULT '',
        [jh_key1] varchar(max) NULL DEFAULT '',
        [jh_key2] varchar(max) NULL DEFAULT '',
        [jh_key3] varchar(max) NULL DEFAULT '',
        [jh_key4] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jehead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jehead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jehead', @version, GETDATE())
END
SELECT 'Created table jehead'
