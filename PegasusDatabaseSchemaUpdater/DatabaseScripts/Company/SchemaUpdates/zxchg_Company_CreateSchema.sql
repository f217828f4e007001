-- Creation of table [zxchg] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ML36juBkNv0Bp5Djc63fKeivvAU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zxchg]') IS NULL
    CREATE TABLE [zxchg] (
        [id] int NOT NULL,
        [xc_curr] nvarchar(max) NULL DEFAULT '',
        [xc_desc] nvarchar(max) NULL DEFAULT '',
        [xc_dec] decimal(18,2) NOT NULL DEFAULT 0,
        [xc_srate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_prate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_snom] nvarchar(max) NULL DEFAULT '',
        [xc_pnom] nvarchar(max) NULL DEFAULT '',
        [xc_mult] bit NOT NULL DEFAULT 0,
        [xc_nrate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_nnom] nvarchar(max) NULL DEFAULT '',
        [xc_slnlco] nvarchar(max) NULL DEFAULT '',
        [xc_plnlco] nvarchar(max) NULL DEFAULT '',
        [xc_dldate] datetime NULL,
        [xc_dltime] nvarchar(max) NULL DEFAULT '',
        [xc_dluser] nvarchar(max) NULL DEFAULT '',
        [xc_home] bit NOT NULL DEFAULT 0,
        [xc_triang] datetime NULL,
        [xc_esrate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_eprate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_enrate] decimal(17,6) NOT NULL DEFAULT 0,
        [xc_passwd] nvarchar(max) NULL DEFAULT '',
        [xc_fstrlng] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zxchg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zxchg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zxchg', @version, GETDATE())
END
SELECT 'Created table zxchg'
