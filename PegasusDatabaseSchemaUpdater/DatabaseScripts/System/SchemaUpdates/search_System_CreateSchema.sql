-- Creation of table [search] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'L8kfscYo9m9az+QjvzjUKPTitE8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[search]') IS NULL
    CREATE TABLE [search] (
        [id] int NOT NULL,
        [table_name] nvarchar(max) NULL DEFAULT '',
        [list_seq] decimal(18,2) NOT NULL DEFAULT 0,
        [field_name] nvarchar(max) NULL DEFAULT '',
        [result_seq] decimal(18,2) NOT NULL DEFAULT 0,
        [ticked] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_search] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'search'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('search', @version, GETDATE())
END
SELECT 'Created table search'
