-- Creation of table [dmphasedet] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'HXKqU0pr1VW7fSGJQOJfWMiY8Tk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmphasedet]') IS NULL
    CREATE TABLE [dmphasedet] (
        [id] int NOT NULL,
        [phasedetid] int NOT NULL DEFAULT 0,
        [phasetplid] int NOT NULL DEFAULT 0,
        [order] decimal(18,2) NOT NULL DEFAULT 0,
        [days] decimal(18,2) NOT NULL DEFAULT 0,
        [phasedesc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmphasedet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmphasedet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmphasedet', @version, GETDATE())
END
SELECT 'Created table dmphasedet'
