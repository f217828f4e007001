-- Creation of table [dmlaptopcf] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'MCnZ/Jjbht0m7gR2HFUpTPcDL/Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmlaptopcf]') IS NULL
    CREATE TABLE [dmlaptopcf] (
        [compdata] varchar(max) NULL DEFAULT '',
        [system] varchar(max) NULL DEFAULT '',
        [downloaded] bit NOT NULL DEFAULT 0,
        [changes] bit NOT NULL DEFAULT 0,
        [sessionid] varchar(max) NULL DEFAULT '',
        [operadata] varchar(max) NULL DEFAULT '',
        [operasys] varchar(max) NULL DEFAULT '',
        [dltasklist] bit NOT NULL DEFAULT 0,
        [dlattach] bit NOT NULL DEFAULT 0,
        [servervfp] varchar(max) NULL DEFAULT '',
        [checksum] varchar(max) NULL DEFAULT '',
        [dlallcont] bit NOT NULL DEFAULT 0,
        [lastupdate] datetime NULL,
        [compcrit] varchar(max) NULL DEFAULT '',
        [contcrit] varchar(max) NULL DEFAULT '',
        [attachdt] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmlaptopcf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmlaptopcf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmlaptopcf', @version, GETDATE())
END
SELECT 'Created table dmlaptopcf'
