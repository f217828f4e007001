-- Creation of table [ldetl] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'AnNhyfwWY5tj8N0fVyziva9IMus' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ldetl]') IS NULL
    CREATE TABLE [ldetl] (
        [ll_code] varchar(max) NULL DEFAULT '',
        [ll_entry] varchar(max) NULL DEFAULT '',
        [ll_desc] varchar(max) NULL DEFAULT '',
        [ll_special] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_ldetl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ldetl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ldetl', @version, GETDATE())
END
SELECT 'Created table ldetl'
