-- Creation of table [cparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'btT4scQBx7PwQ0Rmdt4U/JekAbM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cparm]') IS NULL
    CREATE TABLE [cparm] (
        [id] int NOT NULL,
        [cp_grnref] nvarchar(max) NULL DEFAULT '',
        [cp_track] bit NOT NULL DEFAULT 0,
        [cp_locflag] bit NOT NULL DEFAULT 0,
        [cp_rtvref] nvarchar(max) NULL DEFAULT '',
        [cp_defware] nvarchar(max) NULL DEFAULT '',
        [cp_keeptrc] decimal(18,2) NOT NULL DEFAULT 0,
        [cp_process] nvarchar(max) NULL DEFAULT '',
        [cp_woref] nvarchar(max) NULL DEFAULT '',
        [cp_bomlev] nvarchar(max) NULL DEFAULT '',
        [cp_bmisal] nvarchar(max) NULL DEFAULT '',
        [cp_woprint] bit NOT NULL DEFAULT 0,
        [cp_bmjccst] decimal(18,2) NOT NULL DEFAULT 0,
        [cp_subwko] bit NOT NULL DEFAULT 0,
        [cp_frcgrn] bit NOT NULL DEFAULT 0,
        [cp_asgnrct] decimal(18,2) NOT NULL DEFAULT 0,
        [cp_qrnrel] bit NOT NULL DEFAULT 0,
        [cp_showsp] bit NOT NULL DEFAULT 0,
        [cp_showqty] bit NOT NULL DEFAULT 0,
        [cp_showrf1] bit NOT NULL DEFAULT 0,
        [cp_showrf2] bit NOT NULL DEFAULT 0,
        [cp_incdormant] bit NOT NULL DEFAULT 0,
        [cp_nlcoid] nvarchar(max) NULL DEFAULT '',
        [cp_opawarn] bit NOT NULL DEFAULT 0,
        [cp_takepr] nvarchar(max) NULL DEFAULT '',
        [cp_wipvtrc] bit NOT NULL DEFAULT 0,
        [cp_rtnwip] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cparm_ctakepr_stocktakeprofile_ctk_code] nvarchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_cparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cparm', @version, GETDATE())
END
SELECT 'Created table cparm'
