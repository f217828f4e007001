-- Creation of table [dmcontprps] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'kYFJBlTAoGiMl5H+GNkkvpylDI0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcontprps]') IS NULL
    CREATE TABLE [dmcontprps] (
        [contid] int NOT NULL DEFAULT 0,
        [procprps] varchar(max) NULL DEFAULT '',
        [reviewdate] datetime NULL,
        [cnsntgdate] datetime NULL,
        [cnsntgby] int NOT NULL DEFAULT 0,
        [cnsntgrec] int NOT NULL DEFAULT 0,
        [cnsntwdate] datetime NULL,
        [cnsntwby] int NOT NULL DEFAULT 0,
        [cnsntwrec] int NOT NULL DEFAULT 0,
        [speccnd] varchar(max) NULL DEFAULT '',
        [details] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmcontprps] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcontprps'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcontprps', @version, GETDATE())
END
SELECT 'Created table dmcontprps'
