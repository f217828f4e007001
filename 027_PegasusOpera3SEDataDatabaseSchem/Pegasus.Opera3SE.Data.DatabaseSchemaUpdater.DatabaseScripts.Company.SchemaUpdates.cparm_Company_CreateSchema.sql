-- Creation of table [cparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9xQtysq+spzxvpq9cJKZznQiC+w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cparm]') IS NULL
    CREATE TABLE [cparm] (
        [cp_grnref] varchar(max) NULL DEFAULT '',
        [cp_track] bit NOT NULL DEFAULT 0,
        [cp_locflag] bit NOT NULL DEFAULT 0,
        [cp_rtvref] varchar(max) NULL DEFAULT '',
        [cp_defware] varchar(max) NULL DEFAULT '',
        [cp_keeptrc] numeric(20,6) NOT NULL DEFAULT 0,
        [cp_process] varchar(max) NULL DEFAULT '',
        [cp_woref] varchar(max) NULL DEFAULT '',
        [cp_bomlev] varchar(max) NULL DEFAULT '',
        [cp_bmisal] varchar(max) NULL DEFAULT '',
        [cp_woprint] bit NOT NULL DEFAULT 0,
        [cp_bmjccst] numeric(20,6) NOT NULL DEFAULT 0,
        [cp_subwko] bit NOT NULL DEFAULT 0,
        [cp_frcgrn] bit NOT NULL DEFAULT 0,
        [cp_asgnrct] numeric(20,6) NOT NULL DEFAULT 0,
        [cp_qrnrel] bit NOT NULL DEFAULT 0,
        [cp_showsp] bit NOT NULL DEFAULT 0,
        [cp_showqty] bit NOT NULL DEFAULT 0,
        [cp_showrf1] bit NOT NULL DEFAULT 0,
        [cp_showrf2] bit NOT NULL DEFAULT 0,
        [cp_incdormant] bit NOT NULL DEFAULT 0,
        [cp_nlcoid] varchar(max) NULL DEFAULT '',
        [cp_opawarn] bit NOT NULL DEFAULT 0,
        [cp_takepr] varchar(max) NULL DEFAULT '',
        [cp_wipvtrc] bit NOT NULL DEFAULT 0,
        [cp_rtnwip] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cparm_ctakepr_stocktakeprofile_ctk_code] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_cparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cparm', @version, GETDATE())
END
SELECT 'Created table cparm'
