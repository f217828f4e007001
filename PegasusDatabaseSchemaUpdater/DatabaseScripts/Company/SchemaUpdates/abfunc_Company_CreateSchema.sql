-- Creation of table [abfunc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'diHkzAiaeeI/NV1woVnbalZvnSY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[abfunc]') IS NULL
    CREATE TABLE [abfunc] (
        [id] int NOT NULL,
        [af_bksoft] nvarchar(max) NULL DEFAULT '',
        [af_func] nvarchar(max) NULL DEFAULT '',
        [af_name] nvarchar(max) NULL DEFAULT '',
        [af_fileno] nvarchar(max) NULL DEFAULT '',
        [af_type] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_abfunc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'abfunc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('abfunc', @version, GETDATE())
END
SELECT 'Created table abfunc'
