-- Creation of table [wsqddt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'BNqgrXFQP6/ViAORAL1eT9UuqO8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wsqddt]') IS NULL
    CREATE TABLE [wsqddt] (
        [id] int NOT NULL,
        [wo_code] nvarchar(max) NULL DEFAULT '',
        [wo_sspqdsu] bit NOT NULL DEFAULT 0,
        [wo_sspqdmo] bit NOT NULL DEFAULT 0,
        [wo_sspqdtu] bit NOT NULL DEFAULT 0,
        [wo_sspqdwe] bit NOT NULL DEFAULT 0,
        [wo_sspqdth] bit NOT NULL DEFAULT 0,
        [wo_sspqdfr] bit NOT NULL DEFAULT 0,
        [wo_sspqdsa] bit NOT NULL DEFAULT 0,
        [wo_qdays] decimal(18,2) NOT NULL DEFAULT 0,
        [wo_weekno] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wsqddt_wsqdhr_sspqualifyingdaypatterns_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wsqddt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wsqddt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wsqddt', @version, GETDATE())
END
SELECT 'Created table wsqddt'
