-- Creation of table [wctrl] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '5q785QbqO8LsqDyayGxO77psM28' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wctrl]') IS NULL
    CREATE TABLE [wctrl] (
        [wu_calc] bit NOT NULL DEFAULT 0,
        [wu_bacs] numeric(20,6) NOT NULL DEFAULT 0,
        [wu_bobs] numeric(20,6) NOT NULL DEFAULT 0,
        [wu_nominal] numeric(20,6) NOT NULL DEFAULT 0,
        [wu_group] varchar(max) NULL DEFAULT '',
        [wu_cbtrans] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wctrl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wctrl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wctrl', @version, GETDATE())
END
SELECT 'Created table wctrl'
