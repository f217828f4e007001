-- Creation of table [dmrlaptop] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'tbSXQK6/9iS0vkWMJ13L3G1R17I' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmrlaptop]') IS NULL
    CREATE TABLE [dmrlaptop] (
        [tablename] varchar(max) NULL DEFAULT '',
        [mode] varchar(max) NULL DEFAULT '',
        [joinexpr] varchar(max) NULL DEFAULT '',
        [primarykey] varchar(max) NULL DEFAULT '',
        [updateord] numeric(20,6) NOT NULL DEFAULT 0,
        [fkeys] varchar(max) NULL DEFAULT '',
        [docpathfld] varchar(max) NULL DEFAULT '',
        [productid] varchar(max) NULL DEFAULT '',
        [isopera] bit NOT NULL DEFAULT 0,
        [criteria] bit NOT NULL DEFAULT 0,
        [isdocument] bit NOT NULL DEFAULT 0,
        [docpath] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmrlaptop] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmrlaptop'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmrlaptop', @version, GETDATE())
END
SELECT 'Created table dmrlaptop'
