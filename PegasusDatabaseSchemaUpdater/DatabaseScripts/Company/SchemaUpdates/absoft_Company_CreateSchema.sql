-- Creation of table [absoft] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0CLJZyFMOcOfwV/Tax16w7t3o18' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[absoft]') IS NULL
    CREATE TABLE [absoft] (
        [id] int NOT NULL,
        [aw_bksoft] nvarchar(max) NULL DEFAULT '',
        [aw_bsname] nvarchar(max) NULL DEFAULT '',
        [aw_dos] bit NOT NULL DEFAULT 0,
        [aw_win] bit NOT NULL DEFAULT 0,
        [aw_swpath1] nvarchar(max) NULL DEFAULT '',
        [aw_swpath2] nvarchar(max) NULL DEFAULT '',
        [aw_swpath3] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_absoft] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'absoft'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('absoft', @version, GETDATE())
END
SELECT 'Created table absoft'
