-- Creation of table [wgonf] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'r5S4zuuTdg4Cr39EpGpIFMCy12Y' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wgonf]') IS NULL
    CREATE TABLE [wgonf] (
        [wgo_group] varchar(max) NULL DEFAULT '',
        [wgo_fpsst] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_1fpsd] datetime NULL,
        [wgo_1fpst] varchar(max) NULL DEFAULT '',
        [wgo_fpsd] datetime NULL,
        [wgo_fpst] varchar(max) NULL DEFAULT '',
        [wgo_fpsp] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_1fpsst] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_easst] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_easd] datetime NULL,
        [wgo_east] varchar(max) NULL DEFAULT '',
        [wgo_easp] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_nvrst] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_nvrd] datetime NULL,
        [wgo_nvrt] varchar(max) NULL DEFAULT '',
        [wgo_nvrp] numeric(20,6) NOT NULL DEFAULT 0,
        [wgo_latersn] varchar(max) NULL DEFAULT '',
        [wgo_prfpsy] varchar(max) NULL DEFAULT '',
        [wgo_prfpsd] datetime NULL,
        [wgo_prfpst] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wgonf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wgonf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wgonf', @version, GETDATE())
END
SELECT 'Created table wgonf'
