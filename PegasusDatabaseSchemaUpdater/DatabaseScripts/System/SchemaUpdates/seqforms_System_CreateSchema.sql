-- Creation of table [seqforms] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'BvRqs3XhGeWCkGAqrf/Me4jsD4U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqforms]') IS NULL
    CREATE TABLE [seqforms] (
        [id] int NOT NULL,
        [per_user] nvarchar(max) NULL DEFAULT '',
        [per_resourceid] nvarchar(max) NULL DEFAULT '',
        [per_top] decimal(18,2) NOT NULL DEFAULT 0,
        [per_left] decimal(18,2) NOT NULL DEFAULT 0,
        [per_height] decimal(18,2) NOT NULL DEFAULT 0,
        [per_width] decimal(18,2) NOT NULL DEFAULT 0,
        [per_dockpos] decimal(18,2) NOT NULL DEFAULT 0,
        [per_cargo] nvarchar(max) NULL DEFAULT '',
        [lastused] datetime NULL,
        [sysid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqforms] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqforms'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqforms', @version, GETDATE())
END
SELECT 'Created table seqforms'
