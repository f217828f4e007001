-- Creation of table [seqefld] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jTZ7YyotLuO+3e6kXYSg/hVzyhI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqefld]') IS NULL
    CREATE TABLE [seqefld] (
        [id] int NOT NULL,
        [ef_group] nvarchar(max) NULL DEFAULT '',
        [ef_fldname] nvarchar(max) NULL DEFAULT '',
        [ef_fldtext] nvarchar(max) NULL DEFAULT '',
        [ef_defexpr] nvarchar(max) NULL DEFAULT '',
        [ef_fldno] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqefld] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqefld'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqefld', @version, GETDATE())
END
SELECT 'Created table seqefld'
