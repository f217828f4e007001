-- Creation of table [dmcname] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'mZfuG3GY/sV5s1t4x2J15lwZLok' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcname]') IS NULL
    CREATE TABLE [dmcname] (
        [id] int NOT NULL,
        [cn_ref] nvarchar(max) NULL DEFAULT '',
        [cn_eimport] bit NOT NULL DEFAULT 0,
        [cn_modcode] nvarchar(max) NULL DEFAULT '',
        [cn_prodtpe] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmcname] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcname'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcname', @version, GETDATE())
END
SELECT 'Created table dmcname'
