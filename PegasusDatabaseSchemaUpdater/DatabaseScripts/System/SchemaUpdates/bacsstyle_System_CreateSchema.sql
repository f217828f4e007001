-- Creation of table [bacsstyle] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1ik5jhepdRU/HT8gTMPZt53H/m8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[bacsstyle]') IS NULL
    CREATE TABLE [bacsstyle] (
        [id] int NOT NULL,
        [styleid] decimal(18,2) NOT NULL DEFAULT 0,
        [hdrformid] decimal(18,2) NOT NULL DEFAULT 0,
        [bodyformid] decimal(18,2) NOT NULL DEFAULT 0,
        [footformid] decimal(18,2) NOT NULL DEFAULT 0,
        [valuedate] bit NOT NULL DEFAULT 0,
        [volid] bit NOT NULL DEFAULT 0,
        [authid] bit NOT NULL DEFAULT 0,
        [volno] bit NOT NULL DEFAULT 0,
        [validchr] nvarchar(max) NULL DEFAULT '',
        [currencypr] bit NOT NULL DEFAULT 0,
        [replacechr] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_bacsstyle] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'bacsstyle'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('bacsstyle', @version, GETDATE())
END
SELECT 'Created table bacsstyle'
