-- Creation of table [sladlopts] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'AK6/pMVI3pduYzi9dnYNeKpe340' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sladlopts]') IS NULL
    CREATE TABLE [sladlopts] (
        [so_useadl] bit NOT NULL DEFAULT 0,
        [so_levels] numeric(20,6) NOT NULL DEFAULT 0,
        [so_frequency] varchar(max) NULL DEFAULT '',
        [so_resetlev] bit NOT NULL DEFAULT 0,
        [so_adlactive] bit NOT NULL DEFAULT 0,
        [so_emcovl] bit NOT NULL DEFAULT 0,
        [so_dldays1] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays2] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays3] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays4] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays5] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays6] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays7] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays8] numeric(20,6) NOT NULL DEFAULT 0,
        [so_dldays9] numeric(20,6) NOT NULL DEFAULT 0,
        [so_adldirty] bit NOT NULL DEFAULT 0,
        [so_mindebt] numeric(20,6) NOT NULL DEFAULT 0,
        [so_genrlev] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_sladlopts] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sladlopts'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sladlopts', @version, GETDATE())
END
SELECT 'Created table sladlopts'
