-- Creation of table [dmstrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8Nzss250sTSKBVmDF+9Yyr8IKLk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmstrn]') IS NULL
    CREATE TABLE [dmstrn] (
        [id] int NOT NULL,
        [strnid] int NOT NULL DEFAULT 0,
        [contractno] nvarchar(max) NULL DEFAULT '',
        [trancode] nvarchar(max) NULL DEFAULT '',
        [date] datetime NULL,
        [charge] decimal(18,2) NOT NULL DEFAULT 0,
        [hours] decimal(18,2) NOT NULL DEFAULT 0,
        [notes] nvarchar(max) NULL DEFAULT '',
        [minutes] decimal(18,2) NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [addcost] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmstrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmstrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmstrn', @version, GETDATE())
END
SELECT 'Created table dmstrn'
