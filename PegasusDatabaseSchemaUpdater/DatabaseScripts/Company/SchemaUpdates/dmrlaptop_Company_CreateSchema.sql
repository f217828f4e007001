-- Creation of table [dmrlaptop] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ld9Y6NQHEd2F13xhz3JXzup/aFY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmrlaptop]') IS NULL
    CREATE TABLE [dmrlaptop] (
        [id] int NOT NULL,
        [tablename] nvarchar(max) NULL DEFAULT '',
        [mode] nvarchar(max) NULL DEFAULT '',
        [joinexpr] nvarchar(max) NULL DEFAULT '',
        [primarykey] nvarchar(max) NULL DEFAULT '',
        [updateord] decimal(18,2) NOT NULL DEFAULT 0,
        [fkeys] nvarchar(max) NULL DEFAULT '',
        [docpathfld] nvarchar(max) NULL DEFAULT '',
        [productid] nvarchar(max) NULL DEFAULT '',
        [isopera] bit NOT NULL DEFAULT 0,
        [criteria] bit NOT NULL DEFAULT 0,
        [isdocument] bit NOT NULL DEFAULT 0,
        [docpath] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmrlaptop] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmrlaptop'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmrlaptop', @version, GETDATE())
END
SELECT 'Created table dmrlaptop'
