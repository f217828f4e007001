-- Creation of table [dmperitem] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'O6hqE3xaRJ74ziVO1Wmd4KyrfI8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmperitem]') IS NULL
    CREATE TABLE [dmperitem] (
        [id] int NOT NULL,
        [peritemid] int NOT NULL DEFAULT 0,
        [servperid] int NOT NULL DEFAULT 0,
        [servitemid] int NOT NULL DEFAULT 0,
        [invref] nvarchar(max) NULL DEFAULT '',
        [crref] nvarchar(max) NULL DEFAULT '',
        [value] decimal(18,2) NOT NULL DEFAULT 0,
        [billedby] int NOT NULL DEFAULT 0,
        [fcurr] nvarchar(max) NULL DEFAULT '',
        [billnote] nvarchar(max) NULL DEFAULT '',
        [fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [billdate] datetime NULL,
        [fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [fcvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [invdesc] nvarchar(max) NULL DEFAULT '',
        [sanalysis] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmperitem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmperitem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmperitem', @version, GETDATE())
END
SELECT 'Created table dmperitem'
