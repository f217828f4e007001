-- Creation of table [pmatch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pSpGIdkKJKBEbAArBfBfZcbiRkw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pmatch]') IS NULL
    CREATE TABLE [pmatch] (
        [id] int NOT NULL,
        [pm_plref] nvarchar(max) NULL DEFAULT '',
        [pm_plline] decimal(18,2) NOT NULL DEFAULT 0,
        [pm_dcref] nvarchar(max) NULL DEFAULT '',
        [pm_dcline] decimal(18,2) NOT NULL DEFAULT 0,
        [pm_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [pm_posted] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pmatch_doline_poporderline_id] int NULL DEFAULT 0,
        [_fk_company_pmatch_phead_purchasepirheader_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_pmatch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pmatch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pmatch', @version, GETDATE())
END
SELECT 'Created table pmatch'
