-- Creation of table [dmhelpeq] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '2Ey1GM3uHWCh016R9XKqeaiqiso' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmhelpeq]') IS NULL
    CREATE TABLE [dmhelpeq] (
        [id] int NOT NULL,
        [helpeqid] int NOT NULL DEFAULT 0,
        [helpid] int NOT NULL DEFAULT 0,
        [eregid] int NOT NULL DEFAULT 0,
        [estrucid] int NOT NULL DEFAULT 0,
        [servicekit] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dmhelpeq] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmhelpeq'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmhelpeq', @version, GETDATE())
END
SELECT 'Created table dmhelpeq'
