-- Creation of table [fgrpcf] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'bwTZ/SuP72JSRMOD/tBpOl6XXbA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fgrpcf]') IS NULL
    CREATE TABLE [fgrpcf] (
        [id] int NOT NULL,
        [fr_cagrp] nvarchar(max) NULL DEFAULT '',
        [fr_field] nvarchar(max) NULL DEFAULT '',
        [fr_type] decimal(18,2) NOT NULL DEFAULT 0,
        [fr_format] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fgrpcf] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fgrpcf'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fgrpcf', @version, GETDATE())
END
SELECT 'Created table fgrpcf'
