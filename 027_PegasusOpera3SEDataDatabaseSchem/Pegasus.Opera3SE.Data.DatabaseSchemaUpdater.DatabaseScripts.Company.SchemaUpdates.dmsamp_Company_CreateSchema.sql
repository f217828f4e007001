-- Creation of table [dmsamp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'DdbtHMncKURzsoo3VoRvbu247Lc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmsamp]') IS NULL
    CREATE TABLE [dmsamp] (
        [compid] int NOT NULL DEFAULT 0,
        [contid] int NOT NULL DEFAULT 0,
        [pstk] varchar(max) NULL DEFAULT '',
        [qty] numeric(20,6) NOT NULL DEFAULT 0,
        [date] datetime NULL,
        [ref] varchar(max) NULL DEFAULT '',
        [calldate] datetime NULL,
        [action] bit NOT NULL DEFAULT 0,
        [notes] varchar(max) NULL DEFAULT '',
        [itemval] numeric(20,6) NOT NULL DEFAULT 0,
        [totval] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_dmsamp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmsamp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmsamp', @version, GETDATE())
END
SELECT 'Created table dmsamp'
