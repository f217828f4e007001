-- Creation of table [dmactcont] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'e2n6cTVRMLMNne/noPK1W/jd/Dk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmactcont]') IS NULL
    CREATE TABLE [dmactcont] (
        [actcontid] int NOT NULL DEFAULT 0,
        [activid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [ctentryid] varchar(max) NULL DEFAULT '',
        [ctstoreid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmactcont] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmactcont'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmactcont', @version, GETDATE())
END
SELECT 'Created table dmactcont'
