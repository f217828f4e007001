-- Creation of table [lsegm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'kRwSpyJ5gfEzgJ8vOsxZi7hFNYc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lsegm]') IS NULL
    CREATE TABLE [lsegm] (
        [id] int NOT NULL,
        [ls_message] nvarchar(max) NULL DEFAULT '',
        [ls_segment] nvarchar(max) NULL DEFAULT '',
        [ls_desc] nvarchar(max) NULL DEFAULT '',
        [ls_segman] nvarchar(max) NULL DEFAULT '',
        [ls_field] nvarchar(max) NULL DEFAULT '',
        [ls_length] nvarchar(max) NULL DEFAULT '',
        [ls_dps] nvarchar(max) NULL DEFAULT '',
        [ls_type] nvarchar(max) NULL DEFAULT '',
        [ls_mancon] nvarchar(max) NULL DEFAULT '',
        [ls_valid] nvarchar(max) NULL DEFAULT '',
        [ls_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lsegm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lsegm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lsegm', @version, GETDATE())
END
SELECT 'Created table lsegm'
