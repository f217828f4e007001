-- Creation of table [lelem] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4CiFrlAXgeACWxppQpr47SVCwtM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[lelem]') IS NULL
    CREATE TABLE [lelem] (
        [id] int NOT NULL,
        [le_field] nvarchar(max) NULL DEFAULT '',
        [le_desc] nvarchar(max) NULL DEFAULT '',
        [le_length] decimal(18,2) NOT NULL DEFAULT 0,
        [le_dps] decimal(18,2) NOT NULL DEFAULT 0,
        [le_type] nvarchar(max) NULL DEFAULT '',
        [le_valid] nvarchar(max) NULL DEFAULT '',
        [le_mancon] nvarchar(max) NULL DEFAULT '',
        [le_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_lelem] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'lelem'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('lelem', @version, GETDATE())
END
SELECT 'Created table lelem'
