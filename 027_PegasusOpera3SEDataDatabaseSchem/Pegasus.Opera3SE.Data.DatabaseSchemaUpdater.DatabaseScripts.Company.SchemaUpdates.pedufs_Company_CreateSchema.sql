-- Creation of table [pedufs] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'REU1zNRjb1f8qeFgDRpJnhrK8gU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pedufs]') IS NULL
    CREATE TABLE [pedufs] (
        [chart] varchar(max) NULL DEFAULT '',
        [choices] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [field] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [user] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_pedufs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pedufs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pedufs', @version, GETDATE())
END
SELECT 'Created table pedufs'
