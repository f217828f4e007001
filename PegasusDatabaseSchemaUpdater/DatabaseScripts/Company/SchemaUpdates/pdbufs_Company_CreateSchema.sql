-- Creation of table [pdbufs] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QleERfTc5/e1Q31/zqO72c+PiBA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdbufs]') IS NULL
    CREATE TABLE [pdbufs] (
        [id] int NOT NULL,
        [db_chart] nvarchar(max) NULL DEFAULT '',
        [db_field] nvarchar(max) NULL DEFAULT '',
        [db_user] nvarchar(max) NULL DEFAULT '',
        [db_choices] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_pdbufs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdbufs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdbufs', @version, GETDATE())
END
SELECT 'Created table pdbufs'
