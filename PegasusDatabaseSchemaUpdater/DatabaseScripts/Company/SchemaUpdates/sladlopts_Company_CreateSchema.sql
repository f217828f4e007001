-- Creation of table [sladlopts] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+LrIk8N0HASqDtDZJODv4DVnCuI' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sladlopts]') IS NULL
    CREATE TABLE [sladlopts] (
        [id] int NOT NULL,
        [so_useadl] bit NOT NULL DEFAULT 0,
        [so_levels] decimal(18,2) NOT NULL DEFAULT 0,
        [so_frequency] nvarchar(max) NULL DEFAULT '',
        [so_resetlev] bit NOT NULL DEFAULT 0,
        [so_adlactive] bit NOT NULL DEFAULT 0,
        [so_emcovl] bit NOT NULL DEFAULT 0,
        [so_dldays1] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays2] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays3] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays4] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays5] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays6] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays7] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays8] decimal(18,2) NOT NULL DEFAULT 0,
        [so_dldays9] decimal(18,2) NOT NULL DEFAULT 0,
        [so_adldirty] bit NOT NULL DEFAULT 0,
        [so_mindebt] decimal(18,2) NOT NULL DEFAULT 0,
        [so_genrlev] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_sladlopts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sladlopts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sladlopts', @version, GETDATE())
END
SELECT 'Created table sladlopts'
