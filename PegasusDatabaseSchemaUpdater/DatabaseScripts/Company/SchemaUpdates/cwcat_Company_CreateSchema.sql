-- Creation of table [cwcat] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'da2NEN12sf618y3xYF1uLp3uI88' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cwcat]') IS NULL
    CREATE TABLE [cwcat] (
        [id] int NOT NULL,
        [cg_code] nvarchar(max) NULL DEFAULT '',
        [cg_desc] nvarchar(max) NULL DEFAULT '',
        [cg_lupdate] datetime NULL,
        [cg_luptime] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cwcat] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cwcat'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cwcat', @version, GETDATE())
END
SELECT 'Created table cwcat'
