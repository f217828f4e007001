-- Creation of table [pdbufs] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'b2/+FX111dgMR3pkVWQxdbhJ1RU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdbufs]') IS NULL
    CREATE TABLE [pdbufs] (
        [db_chart] varchar(max) NULL DEFAULT '',
        [db_field] varchar(max) NULL DEFAULT '',
        [db_user] varchar(max) NULL DEFAULT '',
        [db_choices] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_pdbufs] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdbufs'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdbufs', @version, GETDATE())
END
SELECT 'Created table pdbufs'
