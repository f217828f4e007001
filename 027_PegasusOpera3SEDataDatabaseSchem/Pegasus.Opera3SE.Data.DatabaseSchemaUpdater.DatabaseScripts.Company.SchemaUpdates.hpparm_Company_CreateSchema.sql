-- Creation of table [hpparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+DHWbl9XfCjwnTzH+ilnjdQk8+Y' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hpparm]') IS NULL
    CREATE TABLE [hpparm] (
        [hp_an1titl] varchar(max) NULL DEFAULT '',
        [hp_an2titl] varchar(max) NULL DEFAULT '',
        [hp_an3titl] varchar(max) NULL DEFAULT '',
        [hp_an4titl] varchar(max) NULL DEFAULT '',
        [hp_an5titl] varchar(max) NULL DEFAULT '',
        [hp_an6titl] varchar(max) NULL DEFAULT '',
        [hp_an1seq] varchar(max) NULL DEFAULT '',
        [hp_an2seq] varchar(max) NULL DEFAULT '',
        [hp_an3seq] varchar(max) NULL DEFAULT '',
        [hp_an4seq] varchar(max) NULL DEFAULT '',
        [hp_an5seq] varchar(max) NULL DEFAULT '',
        [hp_an6seq] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hpparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hpparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hpparm', @version, GETDATE())
END
SELECT 'Created table hpparm'
