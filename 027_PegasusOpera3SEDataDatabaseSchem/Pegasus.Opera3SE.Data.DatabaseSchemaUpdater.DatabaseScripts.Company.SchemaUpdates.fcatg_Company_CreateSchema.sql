-- Creation of table [fcatg] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1BuNZ2nXyIOddz/oVqu9i9DtKZ4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fcatg]') IS NULL
    CREATE TABLE [fcatg] (
        [fc_catg] varchar(max) NULL DEFAULT '',
        [fc_desc] varchar(max) NULL DEFAULT '',
        [fc_bsgrp] numeric(20,6) NOT NULL DEFAULT 0,
        [fc_cagrp] varchar(max) NULL DEFAULT '',
        [fc_depmeth] numeric(20,6) NOT NULL DEFAULT 0,
        [fc_dep1st] bit NOT NULL DEFAULT 0,
        [fc_deplst] bit NOT NULL DEFAULT 0,
        [fc_depfull] bit NOT NULL DEFAULT 0,
        [fc_explife] numeric(20,6) NOT NULL DEFAULT 0,
        [fc_deprate] numeric(20,6) NOT NULL DEFAULT 0,
        [fc_nlca] varchar(max) NULL DEFAULT '',
        [fc_nldt] varchar(max) NULL DEFAULT '',
        [fc_nlda] varchar(max) NULL DEFAULT '',
        [fc_nldp] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_fcatg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fcatg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fcatg', @version, GETDATE())
END
SELECT 'Created table fcatg'
