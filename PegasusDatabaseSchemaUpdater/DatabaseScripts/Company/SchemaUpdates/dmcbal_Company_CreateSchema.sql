-- Creation of table [dmcbal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4hxovY3ursxrvOLePqDE5QtFvgE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcbal]') IS NULL
    CREATE TABLE [dmcbal] (
        [id] int NOT NULL,
        [servid] int NOT NULL DEFAULT 0,
        [baltype] nvarchar(max) NULL DEFAULT '',
        [startdate] datetime NULL,
        [enddate] datetime NULL,
        [resetbal] bit NOT NULL DEFAULT 0,
        [reference] nvarchar(max) NULL DEFAULT '',
        [poval] decimal(18,2) NOT NULL DEFAULT 0,
        [callcount] decimal(18,2) NOT NULL DEFAULT 0,
        [hourcount] decimal(18,2) NOT NULL DEFAULT 0,
        [roundmins] decimal(18,2) NOT NULL DEFAULT 0,
        [cnotes] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmcbal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcbal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcbal', @version, GETDATE())
END
SELECT 'Created table dmcbal'
