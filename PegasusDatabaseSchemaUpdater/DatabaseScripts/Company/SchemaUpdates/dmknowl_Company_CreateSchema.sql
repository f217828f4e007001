-- Creation of table [dmknowl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dN9bFNsWYoB7SlEppoCrg4SWgQE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmknowl]') IS NULL
    CREATE TABLE [dmknowl] (
        [id] int NOT NULL,
        [knowlid] int NOT NULL DEFAULT 0,
        [helpid] int NOT NULL DEFAULT 0,
        [pstk] nvarchar(max) NULL DEFAULT '',
        [knowltype] nvarchar(max) NULL DEFAULT '',
        [knowldesc] nvarchar(max) NULL DEFAULT '',
        [knowlnotes] nvarchar(max) NULL DEFAULT '',
        [keywords] nvarchar(max) NULL DEFAULT '',
        [lastedit] datetime NULL,
        [createdid] int NOT NULL DEFAULT 0,
        [changedid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [knowlrtf] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmknowl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmknowl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmknowl', @version, GETDATE())
END
SELECT 'Created table dmknowl'
