-- Creation of table [wgonf] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '2UfFsq84eNhx7Y/esMVt0a/nHzk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wgonf]') IS NULL
    CREATE TABLE [wgonf] (
        [id] int NOT NULL,
        [wgo_group] nvarchar(max) NULL DEFAULT '',
        [wgo_fpsst] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_1fpsd] datetime NULL,
        [wgo_1fpst] nvarchar(max) NULL DEFAULT '',
        [wgo_fpsd] datetime NULL,
        [wgo_fpst] nvarchar(max) NULL DEFAULT '',
        [wgo_fpsp] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_1fpsst] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_easst] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_easd] datetime NULL,
        [wgo_east] nvarchar(max) NULL DEFAULT '',
        [wgo_easp] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_nvrst] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_nvrd] datetime NULL,
        [wgo_nvrt] nvarchar(max) NULL DEFAULT '',
        [wgo_nvrp] decimal(18,2) NOT NULL DEFAULT 0,
        [wgo_latersn] nvarchar(max) NULL DEFAULT '',
        [wgo_prfpsy] nvarchar(max) NULL DEFAULT '',
        [wgo_prfpsd] datetime NULL,
        [wgo_prfpst] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wgonf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wgonf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wgonf', @version, GETDATE())
END
SELECT 'Created table wgonf'
