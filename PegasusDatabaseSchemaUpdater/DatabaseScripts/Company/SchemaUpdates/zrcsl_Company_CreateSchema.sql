-- Creation of table [zrcsl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'hbiWTK+vtQi5DVYw2nuAGi9qJ20' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zrcsl]') IS NULL
    CREATE TABLE [zrcsl] (
        [id] int NOT NULL,
        [zr_vatpend] datetime NULL,
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [zr_rcslsub] bit NOT NULL DEFAULT 0,
        [zr_mtdkey] nvarchar(max) NULL DEFAULT '',
        [zr_vatpfr] datetime NULL,
        [zr_vatpdue] datetime NULL,
        [zr_vatpsub] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zrcsl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zrcsl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zrcsl', @version, GETDATE())
END
SELECT 'Created table zrcsl'
