-- Creation of table [dmlaptopcf] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5fBLg8j8tM/pbDp55sUoxLIg9ok' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmlaptopcf]') IS NULL
    CREATE TABLE [dmlaptopcf] (
        [id] int NOT NULL,
        [compdata] nvarchar(max) NULL DEFAULT '',
        [system] nvarchar(max) NULL DEFAULT '',
        [downloaded] bit NOT NULL DEFAULT 0,
        [changes] bit NOT NULL DEFAULT 0,
        [sessionid] nvarchar(max) NULL DEFAULT '',
        [operadata] nvarchar(max) NULL DEFAULT '',
        [operasys] nvarchar(max) NULL DEFAULT '',
        [dltasklist] bit NOT NULL DEFAULT 0,
        [dlattach] bit NOT NULL DEFAULT 0,
        [servervfp] nvarchar(max) NULL DEFAULT '',
        [checksum] nvarchar(max) NULL DEFAULT '',
        [dlallcont] bit NOT NULL DEFAULT 0,
        [lastupdate] datetime NULL,
        [compcrit] nvarchar(max) NULL DEFAULT '',
        [contcrit] nvarchar(max) NULL DEFAULT '',
        [attachdt] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmlaptopcf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmlaptopcf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmlaptopcf', @version, GETDATE())
END
SELECT 'Created table dmlaptopcf'
