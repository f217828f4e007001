-- Creation of table [wpngp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'nRsoOWKvD023rPXF6+LEFHP4nx8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wpngp]') IS NULL
    CREATE TABLE [wpngp] (
        [wpg_code] varchar(max) NULL DEFAULT '',
        [wpg_desc] varchar(max) NULL DEFAULT '',
        [wpg_freq] varchar(max) NULL DEFAULT '',
        [wpg_memo] varchar(max) NULL DEFAULT '',
        [wpg_prvdr] numeric(20,6) NOT NULL DEFAULT 0,
        [wpg_schcd] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wpngp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wpngp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wpngp', @version, GETDATE())
END
SELECT 'Created table wpngp'
