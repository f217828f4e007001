-- Creation of table [wfund] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3NlUHg4sCiEwB//vJfP6ztN0vG4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wfund]') IS NULL
    CREATE TABLE [wfund] (
        [id] int NOT NULL,
        [wv_year] nvarchar(max) NULL DEFAULT '',
        [wv_type] decimal(18,2) NOT NULL DEFAULT 0,
        [wv_dterec] datetime NULL,
        [wv_amount] decimal(18,2) NOT NULL DEFAULT 0,
        [wv_ref] nvarchar(max) NULL DEFAULT '',
        [wv_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wfund] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wfund'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wfund', @version, GETDATE())
END
SELECT 'Created table wfund'
