-- Creation of table [lmess] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3KI54y9S/3QsOBlfMmVvmY0Vh8I' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lmess]') IS NULL
    CREATE TABLE [lmess] (
        [lm_message] varchar(max) NULL DEFAULT '',
        [lm_desc] varchar(max) NULL DEFAULT '',
        [lm_rdate] datetime NULL,
        [lm_source] varchar(max) NULL DEFAULT '',
        [lm_mtype] varchar(max) NULL DEFAULT '',
        [lm_xtype] varchar(max) NULL DEFAULT '',
        [lm_level1] varchar(max) NULL DEFAULT '',
        [lm_level2] varchar(max) NULL DEFAULT '',
        [lm_level3] varchar(max) NULL DEFAULT '',
        [lm_level4] varchar(max) NULL DEFAULT '',
        [lm_level5] varchar(max) NULL DEFAULT '',
        [lm_level6] varchar(max) NULL DEFAULT '',
        [lm_level7] varchar(max) NULL DEFAULT '',
        [lm_level8] varchar(max) NULL DEFAULT '',
        [lm_level9] varchar(max) NULL DEFAULT '',
        [lm_level1t] varchar(max) NULL DEFAULT '',
        [lm_level2t] varchar(max) NULL DEFAULT '',
        [lm_level3t] varchar(max) NULL DEFAULT '',
        [lm_level4t] varchar(max) NULL DEFAULT '',
        [lm_level5t] varchar(max) NULL DEFAULT '',
        [lm_level6t] varchar(max) NULL DEFAULT '',
        [lm_level7t] varchar(max) NULL DEFAULT '',
        [lm_level8t] varchar(max) NULL DEFAULT '',
        [lm_level9t] varchar(max) NULL DEFAULT '',
        [lm_level1v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level2v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level3v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level4v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level5v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level6v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level7v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level8v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level9v] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level1f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level2f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level3f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level4f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level5f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level6f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level7f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level8f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level9f] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_filler] varchar(max) NULL DEFAULT '',
        [lm_feature] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [lm_slength] numeric(20,6) NOT NULL DEFAULT 0,
        [lm_level1g] varchar(max) NULL DEFAULT '',
        [lm_level2g] varchar(max) NULL DEFAULT '',
        [lm_level3g] varchar(max) NULL DEFAULT '',
        [lm_level4g] varchar(max) NULL DEFAULT '',
        [lm_level5g] varchar(max) NULL DEFAULT '',
        [lm_level6g] varchar(max) NULL DEFAULT '',
        [lm_level7g] varchar(max) NULL DEFAULT '',
        [lm_level8g] varchar(max) NULL DEFAULT '',
        [lm_level9g] varchar(max) NULL DEFAULT '',
        [lm_level1s] varchar(max) NULL DEFAULT '',
        [lm_level2s] varchar(max) NULL DEFAULT '',
        [lm_level3s] varchar(max) NULL DEFAULT '',
        [lm_level4s] varchar(max) NULL DEFAULT '',
        [lm_level5s] varchar(max) NULL DEFAULT '',
        [lm_level6s] varchar(max) NULL DEFAULT '',
        [lm_level7s] varchar(max) NULL DEFAULT '',
        [lm_level8s] varchar(max) NULL DEFAULT '',
        [lm_level9s] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_lmess] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lmess'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lmess', @version, GETDATE())
END
SELECT 'Created table lmess'
