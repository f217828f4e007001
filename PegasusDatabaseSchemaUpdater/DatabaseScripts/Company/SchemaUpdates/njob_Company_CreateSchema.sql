-- Creation of table [njob] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ikasjvCCPqBH42bjGWzGdY3K61k' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[njob]') IS NULL
    CREATE TABLE [njob] (
        [id] int NOT NULL,
        [no_job] nvarchar(max) NULL DEFAULT '',
        [no_desc] nvarchar(max) NULL DEFAULT '',
        [no_crbudg] bit NOT NULL DEFAULT 0,
        [no_extcode] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_njob] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'njob'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('njob', @version, GETDATE())
END
SELECT 'Created table njob'
