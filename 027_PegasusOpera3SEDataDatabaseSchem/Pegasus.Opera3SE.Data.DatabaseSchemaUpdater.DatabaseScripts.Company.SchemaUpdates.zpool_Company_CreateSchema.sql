-- Creation of table [zpool] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'aC5DnDG8jmRG26OtTWatHfacDDg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zpool]') IS NULL
    CREATE TABLE [zpool] (
        [sp_file] varchar(max) NULL DEFAULT '',
        [sp_desc] varchar(max) NULL DEFAULT '',
        [sp_ctime] varchar(max) NULL DEFAULT '',
        [sp_cdate] datetime NULL,
        [sp_cby] varchar(max) NULL DEFAULT '',
        [sp_pdate] datetime NULL,
        [sp_ptime] varchar(max) NULL DEFAULT '',
        [sp_pby] varchar(max) NULL DEFAULT '',
        [sp_printer] varchar(max) NULL DEFAULT '',
        [sp_repwide] numeric(20,6) NOT NULL DEFAULT 0,
        [sp_rephite] numeric(20,6) NOT NULL DEFAULT 0,
        [sp_platfrm] varchar(max) NULL DEFAULT '',
        [sp_origin] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_zpool] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zpool'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zpool', @version, GETDATE())
END
SELECT 'Created table zpool'
