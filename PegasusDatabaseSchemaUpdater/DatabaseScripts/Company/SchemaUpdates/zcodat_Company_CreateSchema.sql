-- Creation of table [zcodat] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'VWWlL0vR6Jua1TYFl3KrJmUmP7M' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zcodat]') IS NULL
    CREATE TABLE [zcodat] (
        [id] int NOT NULL,
        [co_lastvrn] datetime NULL,
        [co_lastesl] datetime NULL,
        [co_lastssd] datetime NULL,
        [co_lstesl2] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zcodat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zcodat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zcodat', @version, GETDATE())
END
SELECT 'Created table zcodat'
