-- Creation of table [zxchg] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yiainCLeXhFG9fpRF7ZNITutl2Y' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zxchg]') IS NULL
    CREATE TABLE [zxchg] (
        [xc_curr] varchar(max) NULL DEFAULT '',
        [xc_desc] varchar(max) NULL DEFAULT '',
        [xc_dec] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_srate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_prate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_snom] varchar(max) NULL DEFAULT '',
        [xc_pnom] varchar(max) NULL DEFAULT '',
        [xc_mult] bit NOT NULL DEFAULT 0,
        [xc_nrate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_nnom] varchar(max) NULL DEFAULT '',
        [xc_slnlco] varchar(max) NULL DEFAULT '',
        [xc_plnlco] varchar(max) NULL DEFAULT '',
        [xc_dldate] datetime NULL,
        [xc_dltime] varchar(max) NULL DEFAULT '',
        [xc_dluser] varchar(max) NULL DEFAULT '',
        [xc_home] bit NOT NULL DEFAULT 0,
        [xc_triang] datetime NULL,
        [xc_esrate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_eprate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_enrate] numeric(20,6) NOT NULL DEFAULT 0,
        [xc_passwd] varchar(max) NULL DEFAULT '',
        [xc_fstrlng] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zxchg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zxchg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zxchg', @version, GETDATE())
END
SELECT 'Created table zxchg'
