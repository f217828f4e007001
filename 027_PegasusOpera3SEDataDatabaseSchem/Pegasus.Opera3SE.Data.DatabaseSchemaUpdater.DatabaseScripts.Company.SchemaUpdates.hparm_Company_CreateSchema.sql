-- Creation of table [hparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jHNwtsRx2IBK5Xt7QgyZdS0iJks' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hparm]') IS NULL
    CREATE TABLE [hparm] (
        [hs_retain] numeric(20,6) NOT NULL DEFAULT 0,
        [hs_an1titl] varchar(max) NULL DEFAULT '',
        [hs_an2titl] varchar(max) NULL DEFAULT '',
        [hs_an3titl] varchar(max) NULL DEFAULT '',
        [hs_an4titl] varchar(max) NULL DEFAULT '',
        [hs_an5titl] varchar(max) NULL DEFAULT '',
        [hs_an6titl] varchar(max) NULL DEFAULT '',
        [hs_an1seq] varchar(max) NULL DEFAULT '',
        [hs_an2seq] varchar(max) NULL DEFAULT '',
        [hs_an3seq] varchar(max) NULL DEFAULT '',
        [hs_an4seq] varchar(max) NULL DEFAULT '',
        [hs_an5seq] varchar(max) NULL DEFAULT '',
        [hs_an6seq] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hparm', @version, GETDATE())
END
SELECT 'Created table hparm'
