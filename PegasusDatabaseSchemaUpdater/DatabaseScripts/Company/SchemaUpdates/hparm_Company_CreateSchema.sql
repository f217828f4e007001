-- Creation of table [hparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pvHwjYX4XiDO2eaHyTgEA3PSoLY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hparm]') IS NULL
    CREATE TABLE [hparm] (
        [id] int NOT NULL,
        [hs_retain] decimal(18,2) NOT NULL DEFAULT 0,
        [hs_an1titl] nvarchar(max) NULL DEFAULT '',
        [hs_an2titl] nvarchar(max) NULL DEFAULT '',
        [hs_an3titl] nvarchar(max) NULL DEFAULT '',
        [hs_an4titl] nvarchar(max) NULL DEFAULT '',
        [hs_an5titl] nvarchar(max) NULL DEFAULT '',
        [hs_an6titl] nvarchar(max) NULL DEFAULT '',
        [hs_an1seq] nvarchar(max) NULL DEFAULT '',
        [hs_an2seq] nvarchar(max) NULL DEFAULT '',
        [hs_an3seq] nvarchar(max) NULL DEFAULT '',
        [hs_an4seq] nvarchar(max) NULL DEFAULT '',
        [hs_an5seq] nvarchar(max) NULL DEFAULT '',
        [hs_an6seq] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_hparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hparm', @version, GETDATE())
END
SELECT 'Created table hparm'
