-- Creation of table [jsctr] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'UPELysYV/bdAZLEj3Uv/uw0n3Kc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jsctr]') IS NULL
    CREATE TABLE [jsctr] (
        [ju_subcnt] varchar(max) NULL DEFAULT '',
        [ju_cstdoc] varchar(max) NULL DEFAULT '',
        [ju_phase] varchar(max) NULL DEFAULT '',
        [ju_line] varchar(max) NULL DEFAULT '',
        [ju_trdate] datetime NULL,
        [ju_payval] numeric(20,6) NOT NULL DEFAULT 0,
        [ju_taxheld] numeric(20,6) NOT NULL DEFAULT 0,
        [ju_ptax] bit NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [ju_ytax] bit NOT NULL DEFAULT 0,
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
        CONSTRAINT [PK_jsctr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jsctr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jsctr', @version, GETDATE())
END
SELECT 'Created table jsctr'
