-- Creation of table [nmrdet] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ZxiXjEUDyI8qhU5HUqnnddj59JE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nmrdet]') IS NULL
    CREATE TABLE [nmrdet] (
        [nmd_report] varchar(max) NULL DEFAULT '',
        [nmd_row] varchar(max) NULL DEFAULT '',
        [nmd_col] varchar(max) NULL DEFAULT '',
        [nmd_con] varchar(max) NULL DEFAULT '',
        [nmd_al] varchar(max) NULL DEFAULT '',
        [nmd_fmt] varchar(max) NULL DEFAULT '',
        [nmd_print] varchar(max) NULL DEFAULT '',
        [nmd_commnt] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_nmrdet] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nmrdet'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nmrdet', @version, GETDATE())
END
SELECT 'Created table nmrdet'
