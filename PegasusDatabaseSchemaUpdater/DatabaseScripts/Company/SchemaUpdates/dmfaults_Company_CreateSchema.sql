-- Creation of table [dmfaults] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'rQjV9ArprTSV9z6CpZkUOotIOGk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmfaults]') IS NULL
    CREATE TABLE [dmfaults] (
        [id] int NOT NULL,
        [code] nvarchar(max) NULL DEFAULT '',
        [descript] nvarchar(max) NULL DEFAULT '',
        [schdhours] decimal(18,2) NOT NULL DEFAULT 0,
        [schdmins] decimal(18,2) NOT NULL DEFAULT 0,
        [workhours] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmfaults] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmfaults'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmfaults', @version, GETDATE())
END
SELECT 'Created table dmfaults'
