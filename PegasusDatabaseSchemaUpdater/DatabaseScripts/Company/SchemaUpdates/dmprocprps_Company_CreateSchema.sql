-- Creation of table [dmprocprps] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'eLHit2tP1qOt19DSEBDuipu8+Mw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmprocprps]') IS NULL
    CREATE TABLE [dmprocprps] (
        [id] int NOT NULL,
        [code] nvarchar(max) NULL DEFAULT '',
        [descript] nvarchar(max) NULL DEFAULT '',
        [lawbasis] nvarchar(max) NULL DEFAULT '',
        [specialcat] bit NOT NULL DEFAULT 0,
        [crimoffense] bit NOT NULL DEFAULT 0,
        [details] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmprocprps] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmprocprps'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmprocprps', @version, GETDATE())
END
SELECT 'Created table dmprocprps'
