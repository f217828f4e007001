-- Creation of table [weiarc] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MpEjz4h3thbUV2p1jD5vxJkCoTE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[weiarc]') IS NULL
    CREATE TABLE [weiarc] (
        [wia_ref] varchar(max) NULL DEFAULT '',
        [wia_nicde] varchar(max) NULL DEFAULT '',
        [wia_nicde_rev] varchar(max) NULL DEFAULT '',
        [wia_year] varchar(max) NULL DEFAULT '',
        [wia_group] varchar(max) NULL DEFAULT '',
        [wia_recrv] bit NOT NULL DEFAULT 0,
        [wia_cnier] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cnier_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cniee] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cniee_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cniern] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cniern_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_clee] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_clee_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_ceee] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_ceee_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cuee] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_cuee_rev] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_dirflg] bit NOT NULL DEFAULT 0,
        [wia_dirflg_rev] bit NOT NULL DEFAULT 0,
        [wia_pperiod] numeric(20,6) NOT NULL DEFAULT 0,
        [wia_pperiod_rev] numeric(20,6) NOT NULL DEFAULT 0,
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
        CONSTRAINT [PK_weiarc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'weiarc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('weiarc', @version, GETDATE())
END
SELECT 'Created table weiarc'
