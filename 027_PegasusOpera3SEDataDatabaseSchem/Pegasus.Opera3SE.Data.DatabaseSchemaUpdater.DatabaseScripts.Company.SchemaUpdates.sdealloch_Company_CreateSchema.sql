-- Creation of table [sdealloch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mrOLj9LZQkppmOFLzVc60JxgBKs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sdealloch]') IS NULL
    CREATE TABLE [sdealloch] (
        [sf_account] varchar(max) NULL DEFAULT '',
        [sf_payflag] numeric(20,6) NOT NULL DEFAULT 0,
        [sf_snbal1] numeric(20,6) NOT NULL DEFAULT 0,
        [sf_snbal2] numeric(20,6) NOT NULL DEFAULT 0,
        [sf_aldate] datetime NULL,
        [sf_remove] bit NOT NULL DEFAULT 0,
        [sf_comment] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_sdealloch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sdealloch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sdealloch', @version, GETDATE())
END
SELECT 'Created table sdealloch'
