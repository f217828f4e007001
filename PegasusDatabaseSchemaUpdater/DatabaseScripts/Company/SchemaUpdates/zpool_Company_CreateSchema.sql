-- Creation of table [zpool] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'wI2JPOX0zci3FIxl+UI5ABbQ4TM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zpool]') IS NULL
    CREATE TABLE [zpool] (
        [id] int NOT NULL,
        [sp_file] nvarchar(max) NULL DEFAULT '',
        [sp_desc] nvarchar(max) NULL DEFAULT '',
        [sp_ctime] nvarchar(max) NULL DEFAULT '',
        [sp_cdate] datetime NULL,
        [sp_cby] nvarchar(max) NULL DEFAULT '',
        [sp_pdate] datetime NULL,
        [sp_ptime] nvarchar(max) NULL DEFAULT '',
        [sp_pby] nvarchar(max) NULL DEFAULT '',
        [sp_printer] nvarchar(max) NULL DEFAULT '',
        [sp_repwide] decimal(18,2) NOT NULL DEFAULT 0,
        [sp_rephite] decimal(18,2) NOT NULL DEFAULT 0,
        [sp_platfrm] nvarchar(max) NULL DEFAULT '',
        [sp_origin] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zpool] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zpool'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zpool', @version, GETDATE())
END
SELECT 'Created table zpool'
