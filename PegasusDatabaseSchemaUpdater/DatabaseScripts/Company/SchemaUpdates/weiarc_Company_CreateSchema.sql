-- Creation of table [weiarc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yvUlGBAAwE1NWdibGBFybzZ/zZg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[weiarc]') IS NULL
    CREATE TABLE [weiarc] (
        [id] int NOT NULL,
        [wia_ref] nvarchar(max) NULL DEFAULT '',
        [wia_nicde] nvarchar(max) NULL DEFAULT '',
        [wia_nicde_rev] nvarchar(max) NULL DEFAULT '',
        [wia_year] nvarchar(max) NULL DEFAULT '',
        [wia_group] nvarchar(max) NULL DEFAULT '',
        [wia_recrv] bit NOT NULL DEFAULT 0,
        [wia_cnier] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cnier_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cniee] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cniee_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cniern] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cniern_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_clee] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_clee_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_ceee] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_ceee_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cuee] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_cuee_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_dirflg] bit NOT NULL DEFAULT 0,
        [wia_dirflg_rev] bit NOT NULL DEFAULT 0,
        [wia_pperiod] decimal(18,2) NOT NULL DEFAULT 0,
        [wia_pperiod_rev] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_weiarc_wenarc_payrolleemainarchive_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_weiarc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'weiarc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('weiarc', @version, GETDATE())
END
SELECT 'Created table weiarc'
