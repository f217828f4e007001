-- Creation of table [hpparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZhUSUIzQ4u9ctzkGUsjglg/TA+4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hpparm]') IS NULL
    CREATE TABLE [hpparm] (
        [id] int NOT NULL,
        [hp_an1titl] nvarchar(max) NULL DEFAULT '',
        [hp_an2titl] nvarchar(max) NULL DEFAULT '',
        [hp_an3titl] nvarchar(max) NULL DEFAULT '',
        [hp_an4titl] nvarchar(max) NULL DEFAULT '',
        [hp_an5titl] nvarchar(max) NULL DEFAULT '',
        [hp_an6titl] nvarchar(max) NULL DEFAULT '',
        [hp_an1seq] nvarchar(max) NULL DEFAULT '',
        [hp_an2seq] nvarchar(max) NULL DEFAULT '',
        [hp_an3seq] nvarchar(max) NULL DEFAULT '',
        [hp_an4seq] nvarchar(max) NULL DEFAULT '',
        [hp_an5seq] nvarchar(max) NULL DEFAULT '',
        [hp_an6seq] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_hpparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hpparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hpparm', @version, GETDATE())
END
SELECT 'Created table hpparm'
