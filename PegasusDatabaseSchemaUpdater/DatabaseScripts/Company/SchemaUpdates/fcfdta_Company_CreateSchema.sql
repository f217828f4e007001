-- Creation of table [fcfdta] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Ue9qXVGiqElaeDKyGtFjKlNatdQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fcfdta]') IS NULL
    CREATE TABLE [fcfdta] (
        [id] int NOT NULL,
        [fd_asset] nvarchar(max) NULL DEFAULT '',
        [fd_sub] nvarchar(max) NULL DEFAULT '',
        [fd_field] nvarchar(max) NULL DEFAULT '',
        [fd_value] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fcfdta] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fcfdta'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fcfdta', @version, GETDATE())
END
SELECT 'Created table fcfdta'
