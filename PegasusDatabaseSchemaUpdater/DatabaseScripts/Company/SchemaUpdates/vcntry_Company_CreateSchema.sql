-- Creation of table [vcntry] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'kT4WHKs890QqIXl5dKcKmjkGrxw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[vcntry]') IS NULL
    CREATE TABLE [vcntry] (
        [id] int NOT NULL,
        [vt_country] nvarchar(max) NULL DEFAULT '',
        [vt_altctry] nvarchar(max) NULL DEFAULT '',
        [vt_numctry] nvarchar(max) NULL DEFAULT '',
        [vt_desc] nvarchar(max) NULL DEFAULT '',
        [vt_home] bit NOT NULL DEFAULT 0,
        [vt_member] bit NOT NULL DEFAULT 0,
        [vt_vatregd] bit NOT NULL DEFAULT 0,
        [vt_after] bit NOT NULL DEFAULT 0,
        [vt_basecur] nvarchar(max) NULL DEFAULT '',
        [vt_slcurr] nvarchar(max) NULL DEFAULT '',
        [vt_plcurr] nvarchar(max) NULL DEFAULT '',
        [vt_taxdesc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_vcntry] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'vcntry'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('vcntry', @version, GETDATE())
END
SELECT 'Created table vcntry'
