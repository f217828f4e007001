-- Creation of table [abprms] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6BepG2fUVNSpK5j6wMm40LAH9ls' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[abprms]') IS NULL
    CREATE TABLE [abprms] (
        [id] int NOT NULL,
        [am_bksoft] nvarchar(max) NULL DEFAULT '',
        [am_func] nvarchar(max) NULL DEFAULT '',
        [am_parm] decimal(18,2) NOT NULL DEFAULT 0,
        [am_name] nvarchar(max) NULL DEFAULT '',
        [am_type] nvarchar(max) NULL DEFAULT '',
        [am_ptr] bit NOT NULL DEFAULT 0,
        [am_retstru] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_abprms] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'abprms'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('abprms', @version, GETDATE())
END
SELECT 'Created table abprms'
