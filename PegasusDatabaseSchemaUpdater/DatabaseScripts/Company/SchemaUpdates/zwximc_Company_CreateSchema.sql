-- Creation of table [zwximc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9qx8uudsDLHfwXVn7cmU3XlliXA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximc]') IS NULL
    CREATE TABLE [zwximc] (
        [id] int NOT NULL,
        [zh_batchid] int NOT NULL DEFAULT 0,
        [zh_pwxcrid] nvarchar(max) NULL DEFAULT '',
        [zh_webpage] nvarchar(max) NULL DEFAULT '',
        [zh_chrqdte] datetime NULL,
        [zh_chrqflg] nvarchar(max) NULL DEFAULT '',
        [zh_chrnflg] nvarchar(max) NULL DEFAULT '',
        [zh_chrqdtl] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [zh_chrqby] nvarchar(max) NULL DEFAULT '',
        [zh_chrqtim] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zwximc_zwximb_systempwxbatchheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zwximc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximc', @version, GETDATE())
END
SELECT 'Created table zwximc'
