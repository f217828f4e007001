-- Creation of table [dmchanges] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'zjUMo+tHhdt0C0UxapEvRIFF2Vs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmchanges]') IS NULL
    CREATE TABLE [dmchanges] (
        [id] int NOT NULL,
        [tablename] nvarchar(max) NULL DEFAULT '',
        [primarykey] int NOT NULL DEFAULT 0,
        [timestamp] datetime NULL,
        [applied] bit NOT NULL DEFAULT 0,
        [cancelled] bit NOT NULL DEFAULT 0,
        [sessionid] nvarchar(max) NULL DEFAULT '',
        [fieldname] nvarchar(max) NULL DEFAULT '',
        [oldvalue] nvarchar(max) NULL DEFAULT '',
        [newvalue] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmchanges] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmchanges'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmchanges', @version, GETDATE())
END
SELECT 'Created table dmchanges'
