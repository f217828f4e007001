-- Creation of table [dmsamp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'WqlbHgMw8JPjneshpn2lelCVC3Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsamp]') IS NULL
    CREATE TABLE [dmsamp] (
        [id] int NOT NULL,
        [compid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [pstk] nvarchar(max) NULL DEFAULT '',
        [qty] decimal(18,2) NOT NULL DEFAULT 0,
        [date] datetime NULL,
        [ref] nvarchar(max) NULL DEFAULT '',
        [calldate] datetime NULL,
        [action] bit NOT NULL DEFAULT 0,
        [notes] nvarchar(max) NULL DEFAULT '',
        [itemval] decimal(18,2) NOT NULL DEFAULT 0,
        [totval] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmsamp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsamp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsamp', @version, GETDATE())
END
SELECT 'Created table dmsamp'
