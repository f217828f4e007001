-- Creation of table [ascrln] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Qi0i9W6qh/QNnEOLIBXBE8BnkBI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ascrln]') IS NULL
    CREATE TABLE [ascrln] (
        [id] int NOT NULL,
        [al_hook] nvarchar(max) NULL DEFAULT '',
        [al_bksoft] nvarchar(max) NULL DEFAULT '',
        [al_line] decimal(18,2) NOT NULL DEFAULT 0,
        [al_func] nvarchar(max) NULL DEFAULT '',
        [al_jumpcd] nvarchar(max) NULL DEFAULT '',
        [al_jumpto] decimal(18,2) NOT NULL DEFAULT 0,
        [al_exitcd] nvarchar(max) NULL DEFAULT '',
        [al_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_ascrln] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ascrln'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ascrln', @version, GETDATE())
END
SELECT 'Created table ascrln'
