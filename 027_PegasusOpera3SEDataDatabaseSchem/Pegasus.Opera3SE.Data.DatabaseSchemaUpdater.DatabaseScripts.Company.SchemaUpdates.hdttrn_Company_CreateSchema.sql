-- Creation of table [hdttrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ADNNJDnw497I4PRe/MkM5RP2xsE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hdttrn]') IS NULL
    CREATE TABLE [hdttrn] (
        [hp_ref] varchar(max) NULL DEFAULT '',
        [hp_group] varchar(max) NULL DEFAULT '',
        [hp_code] varchar(max) NULL DEFAULT '',
        [hp_date] datetime NULL,
        [hp_rdate] datetime NULL,
        [hp_complet] bit NOT NULL DEFAULT 0,
        [hp_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hdttrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hdttrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hdttrn', @version, GETDATE())
END
SELECT 'Created table hdttrn'
