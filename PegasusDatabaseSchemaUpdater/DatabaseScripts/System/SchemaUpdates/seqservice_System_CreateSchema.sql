-- Creation of table [seqservice] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DL/Hcs8vqd6qi+M9oX1AkmGkV6U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqservice]') IS NULL
    CREATE TABLE [seqservice] (
        [id] int NOT NULL,
        [sv_system] nvarchar(max) NULL DEFAULT '',
        [sv_company] nvarchar(max) NULL DEFAULT '',
        [sv_service] nvarchar(max) NULL DEFAULT '',
        [sv_usesvc] bit NOT NULL DEFAULT 0,
        [sv_mand] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqservice] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqservice'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqservice', @version, GETDATE())
END
SELECT 'Created table seqservice'
