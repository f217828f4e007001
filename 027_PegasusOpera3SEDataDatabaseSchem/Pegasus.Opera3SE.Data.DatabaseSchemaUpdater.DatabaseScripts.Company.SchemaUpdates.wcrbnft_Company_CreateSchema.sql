-- Creation of table [wcrbnft] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'EVp3dfPoAjSvGzE5ccMWqz95vgM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcrbnft]') IS NULL
    CREATE TABLE [wcrbnft] (
        [wcr_ref] varchar(max) NULL DEFAULT '',
        [wcr_group] varchar(max) NULL DEFAULT '',
        [wcr_lmake] varchar(max) NULL DEFAULT '',
        [wcr_lco2] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_lfuelt] varchar(max) NULL DEFAULT '',
        [wcr_lcarid] varchar(max) NULL DEFAULT '',
        [wcr_lprice] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_lavlfr] datetime NULL,
        [wcr_lcashe] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_lavlto] datetime NULL,
        [wcr_lffl] bit NOT NULL DEFAULT 0,
        [wcr_lfflpr] datetime NULL,
        [wcr_lcshef] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_lwthdr] datetime NULL,
        [wcr_lnoco2] bit NOT NULL DEFAULT 0,
        [wcr_cmake] varchar(max) NULL DEFAULT '',
        [wcr_cco2] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_cfuelt] varchar(max) NULL DEFAULT '',
        [wcr_ccarid] varchar(max) NULL DEFAULT '',
        [wcr_cprice] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_cavlfr] datetime NULL,
        [wcr_ccashe] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_cavlto] datetime NULL,
        [wcr_cffl] bit NOT NULL DEFAULT 0,
        [wcr_cfflpr] datetime NULL,
        [wcr_ccshef] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_cwthdr] datetime NULL,
        [wcr_cnoco2] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [wcr_lfrsrg] datetime NULL,
        [wcr_cfrsrg] datetime NULL,
        [wcr_lzerov] bit NOT NULL DEFAULT 0,
        [wcr_czerov] bit NOT NULL DEFAULT 0,
        [wcr_lzerom] numeric(20,6) NOT NULL DEFAULT 0,
        [wcr_czerom] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wcrbnft] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcrbnft'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcrbnft', @version, GETDATE())
END
SELECT 'Created table wcrbnft'
