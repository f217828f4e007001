-- Creation of table [pmatch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'xTKOZzrPRLCm7AAG0rercpRntqk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pmatch]') IS NULL
    CREATE TABLE [pmatch] (
        [pm_plref] varchar(max) NULL DEFAULT '',
        [pm_plline] numeric(20,6) NOT NULL DEFAULT 0,
        [pm_dcref] varchar(max) NULL DEFAULT '',
        [pm_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [pm_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [pm_posted] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pmatch_doline_poporderline_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_pmatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pmatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pmatch', @version, GETDATE())
END
SELECT 'Created table pmatch'
