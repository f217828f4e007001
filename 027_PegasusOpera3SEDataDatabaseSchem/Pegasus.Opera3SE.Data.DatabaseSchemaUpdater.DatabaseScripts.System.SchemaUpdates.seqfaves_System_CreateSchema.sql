-- Creation of table [seqfaves] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '72moDx1oIq8K4RUZo8x8qXVVxvc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[seqfaves]') IS NULL
    CREATE TABLE [seqfaves] (
        [fav_user] varchar(max) NULL DEFAULT '',
        [fav_group] varchar(max) NULL DEFAULT '',
        [fav_command] varchar(max) NULL DEFAULT '',
        [fav_caption] varchar(max) NULL DEFAULT '',
        [fav_image] varchar(max) NULL DEFAULT '',
        [fav_gord] numeric(20,6) NOT NULL DEFAULT 0,
        [fav_iord] numeric(20,6) NOT NULL DEFAULT 0,
        [sysid] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_seqfaves] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'seqfaves'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('seqfaves', @version, GETDATE())
END
SELECT 'Created table seqfaves'
