-- Creation of table [cmatch] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'OG2OS03WoUI3DwPANmxfwyWr0Lg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cmatch]') IS NULL
    CREATE TABLE [cmatch] (
        [cm_chref] varchar(max) NULL DEFAULT '',
        [cm_ciline] numeric(20,6) NOT NULL DEFAULT 0,
        [cm_dcref] varchar(max) NULL DEFAULT '',
        [cm_dcline] numeric(20,6) NOT NULL DEFAULT 0,
        [cm_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cmatch_doline_poporderline_id] int NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cmatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cmatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cmatch', @version, GETDATE())
END
SELECT 'Created table cmatch'
