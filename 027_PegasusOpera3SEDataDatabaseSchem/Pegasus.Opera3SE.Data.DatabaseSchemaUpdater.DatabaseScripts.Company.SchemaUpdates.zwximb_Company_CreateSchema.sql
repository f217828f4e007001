-- Creation of table [zwximb] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+BL7BK6kuBHBkicLHVLf9f0rJ64' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwximb]') IS NULL
    CREATE TABLE [zwximb] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [zb_btchcmt] varchar(max) NULL DEFAULT '',
        [zb_faildet] varchar(max) NULL DEFAULT '',
        [zb_failure] bit NOT NULL DEFAULT 0,
        [zb_getxml] varchar(max) NULL DEFAULT '',
        [zb_setcsv] varchar(max) NULL DEFAULT '',
        [zb_svccode] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_zwximb] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwximb'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwximb', @version, GETDATE())
END
SELECT 'Created table zwximb'
