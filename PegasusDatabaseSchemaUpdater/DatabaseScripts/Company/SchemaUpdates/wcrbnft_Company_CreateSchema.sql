-- Creation of table [wcrbnft] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'jg/f5oek+QtdL9k0lLAhwZpWuE4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcrbnft]') IS NULL
    CREATE TABLE [wcrbnft] (
        [id] int NOT NULL,
        [wcr_ref] nvarchar(max) NULL DEFAULT '',
        [wcr_group] nvarchar(max) NULL DEFAULT '',
        [wcr_lmake] nvarchar(max) NULL DEFAULT '',
        [wcr_lco2] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_lfuelt] nvarchar(max) NULL DEFAULT '',
        [wcr_lcarid] nvarchar(max) NULL DEFAULT '',
        [wcr_lprice] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_lavlfr] datetime NULL,
        [wcr_lcashe] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_lavlto] datetime NULL,
        [wcr_lffl] bit NOT NULL DEFAULT 0,
        [wcr_lfflpr] datetime NULL,
        [wcr_lcshef] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_lwthdr] datetime NULL,
        [wcr_lnoco2] bit NOT NULL DEFAULT 0,
        [wcr_cmake] nvarchar(max) NULL DEFAULT '',
        [wcr_cco2] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_cfuelt] nvarchar(max) NULL DEFAULT '',
        [wcr_ccarid] nvarchar(max) NULL DEFAULT '',
        [wcr_cprice] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_cavlfr] datetime NULL,
        [wcr_ccashe] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_cavlto] datetime NULL,
        [wcr_cffl] bit NOT NULL DEFAULT 0,
        [wcr_cfflpr] datetime NULL,
        [wcr_ccshef] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_cwthdr] datetime NULL,
        [wcr_cnoco2] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wcr_lfrsrg] datetime NULL,
        [wcr_cfrsrg] datetime NULL,
        [wcr_lzerov] bit NOT NULL DEFAULT 0,
        [wcr_czerov] bit NOT NULL DEFAULT 0,
        [wcr_lzerom] decimal(18,2) NOT NULL DEFAULT 0,
        [wcr_czerom] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wcrbnft_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_wcrbnft_wparm_payrolloption_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wcrbnft] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcrbnft'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcrbnft', @version, GETDATE())
END
SELECT 'Created table wcrbnft'
