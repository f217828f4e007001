-- Creation of table [dmstrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ob9BYGuK1BviVDMdThmKAAXmQL0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmstrn]') IS NULL
    CREATE TABLE [dmstrn] (
        [strnid] int NOT NULL DEFAULT 0,
        [contractno] varchar(max) NULL DEFAULT '',
        [trancode] varchar(max) NULL DEFAULT '',
        [date] datetime NULL,
        [charge] numeric(20,6) NOT NULL DEFAULT 0,
        [hours] numeric(20,6) NOT NULL DEFAULT 0,
        [notes] varchar(max) NULL DEFAULT '',
        [minutes] numeric(20,6) NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [addcost] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmstrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmstrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmstrn', @version, GETDATE())
END
SELECT 'Created table dmstrn'
