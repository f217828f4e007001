-- Creation of table [cmatch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'xZuUMBv7GLaqSSycvsu5xkK70CY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cmatch]') IS NULL
    CREATE TABLE [cmatch] (
        [id] int NOT NULL,
        [cm_chref] nvarchar(max) NULL DEFAULT '',
        [cm_ciline] decimal(18,2) NOT NULL DEFAULT 0,
        [cm_dcref] nvarchar(max) NULL DEFAULT '',
        [cm_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [cm_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cmatch_doline_poporderline_id] int NULL DEFAULT 0,
        [_fk_company_cmatch_cgline_stockgrnline_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cmatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cmatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cmatch', @version, GETDATE())
END
SELECT 'Created table cmatch'
