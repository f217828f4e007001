-- Creation of table [jccode] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'GKwvuw0AdysVN5UmSUihIBJjyFc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jccode]') IS NULL
    CREATE TABLE [jccode] (
        [ja_ccode] varchar(max) NULL DEFAULT '',
        [ja_desc] varchar(max) NULL DEFAULT '',
        [ja_csttype] numeric(20,6) NOT NULL DEFAULT 0,
        [ja_scode] varchar(max) NULL DEFAULT '',
        [ja_pcode] varchar(max) NULL DEFAULT '',
        [ja_stref] varchar(max) NULL DEFAULT '',
        [ja_factor] numeric(20,6) NOT NULL DEFAULT 0,
        [ja_factdps] numeric(20,6) NOT NULL DEFAULT 0,
        [ja_factdsc] varchar(max) NULL DEFAULT '',
        [ja_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [ja_used] bit NOT NULL DEFAULT 0,
        [ja_wgval] bit NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [ja_empyee] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_jccode] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jccode'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jccode', @version, GETDATE())
END
SELECT 'Created table jccode'
