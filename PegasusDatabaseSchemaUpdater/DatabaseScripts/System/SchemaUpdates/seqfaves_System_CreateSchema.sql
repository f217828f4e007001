-- Creation of table [seqfaves] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '72moDx1oIq8K4RUZo8x8qXVVxvc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqfaves]') IS NULL
    CREATE TABLE [seqfaves] (
        [id] int NOT NULL,
        [fav_user] nvarchar(max) NULL DEFAULT '',
        [fav_group] nvarchar(max) NULL DEFAULT '',
        [fav_command] nvarchar(max) NULL DEFAULT '',
        [fav_caption] nvarchar(max) NULL DEFAULT '',
        [fav_image] nvarchar(max) NULL DEFAULT '',
        [fav_gord] decimal(18,2) NOT NULL DEFAULT 0,
        [fav_iord] decimal(18,2) NOT NULL DEFAULT 0,
        [sysid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_seqfaves] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqfaves'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqfaves', @version, GETDATE())
END
SELECT 'Created table seqfaves'
