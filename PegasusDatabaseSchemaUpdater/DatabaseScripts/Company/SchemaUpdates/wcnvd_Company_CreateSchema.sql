-- Creation of table [wcnvd] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'M9nWYPJyz0ygo1ZVJDA0g4ZOirc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcnvd]') IS NULL
    CREATE TABLE [wcnvd] (
        [id] int NOT NULL,
        [wc_number] decimal(18,2) NOT NULL DEFAULT 0,
        [wc_desc] nvarchar(max) NULL DEFAULT '',
        [wc_amt] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wcnvd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcnvd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcnvd', @version, GETDATE())
END
SELECT 'Created table wcnvd'
