-- Creation of table [vcntry] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'IgkH31GPatE58QfIztva+t1OprU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[vcntry]') IS NULL
    CREATE TABLE [vcntry] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [vt_after] bit NOT NULL DEFAULT 0,
        [vt_altctry] varchar(max) NULL DEFAULT '',
        [vt_basecur] varchar(max) NULL DEFAULT '',
        [vt_country] varchar(max) NULL DEFAULT '',
        [vt_desc] varchar(max) NULL DEFAULT '',
        [vt_home] bit NOT NULL DEFAULT 0,
        [vt_member] bit NOT NULL DEFAULT 0,
        [vt_numctry] varchar(max) NULL DEFAULT '',
        [vt_plcurr] varchar(max) NULL DEFAULT '',
        [vt_slcurr] varchar(max) NULL DEFAULT '',
        [vt_taxdesc] varchar(max) NULL DEFAULT '',
        [vt_vatregd] bit NOT NULL DEFAULT 0,
        CONSTRAINT [PK_vcntry] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'vcntry'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('vcntry', @version, GETDATE())
END
SELECT 'Created table vcntry'
