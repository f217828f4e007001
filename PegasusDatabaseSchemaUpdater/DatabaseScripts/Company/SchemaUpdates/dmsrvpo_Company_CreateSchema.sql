-- Creation of table [dmsrvpo] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YJYUYngidasg25tfRUwfVnIt4sQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsrvpo]') IS NULL
    CREATE TABLE [dmsrvpo] (
        [id] int NOT NULL,
        [servid] int NOT NULL DEFAULT 0,
        [supplier] nvarchar(max) NULL DEFAULT '',
        [trref] nvarchar(max) NULL DEFAULT '',
        [supref] nvarchar(max) NULL DEFAULT '',
        [licence] nvarchar(max) NULL DEFAULT '',
        [startdate] datetime NULL,
        [expiry] datetime NULL,
        [cnotes] nvarchar(max) NULL DEFAULT '',
        [descript] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmsrvpo] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsrvpo'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsrvpo', @version, GETDATE())
END
SELECT 'Created table dmsrvpo'
