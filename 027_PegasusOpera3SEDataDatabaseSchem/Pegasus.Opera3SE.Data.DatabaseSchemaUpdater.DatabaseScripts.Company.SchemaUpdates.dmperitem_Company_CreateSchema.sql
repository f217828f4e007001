-- Creation of table [dmperitem] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sZxXJyV3P1FhaCnv7KUz44q6a0g' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmperitem]') IS NULL
    CREATE TABLE [dmperitem] (
        [peritemid] int NOT NULL DEFAULT 0,
        [servperid] int NOT NULL DEFAULT 0,
        [servitemid] int NOT NULL DEFAULT 0,
        [invref] varchar(max) NULL DEFAULT '',
        [crref] varchar(max) NULL DEFAULT '',
        [value] numeric(20,6) NOT NULL DEFAULT 0,
        [billedby] int NOT NULL DEFAULT 0,
        [fcurr] varchar(max) NULL DEFAULT '',
        [billnote] varchar(max) NULL DEFAULT '',
        [fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [billdate] datetime NULL,
        [fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [fcvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [invdesc] varchar(max) NULL DEFAULT '',
        [sanalysis] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmperitem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmperitem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmperitem', @version, GETDATE())
END
SELECT 'Created table dmperitem'
