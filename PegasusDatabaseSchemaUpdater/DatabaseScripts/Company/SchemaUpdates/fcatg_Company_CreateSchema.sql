-- Creation of table [fcatg] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'HyPPTmsn4KC8lUgSPKqFH6qf9uc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fcatg]') IS NULL
    CREATE TABLE [fcatg] (
        [id] int NOT NULL,
        [fc_catg] nvarchar(max) NULL DEFAULT '',
        [fc_desc] nvarchar(max) NULL DEFAULT '',
        [fc_bsgrp] decimal(18,2) NOT NULL DEFAULT 0,
        [fc_cagrp] nvarchar(max) NULL DEFAULT '',
        [fc_depmeth] decimal(18,2) NOT NULL DEFAULT 0,
        [fc_dep1st] bit NOT NULL DEFAULT 0,
        [fc_deplst] bit NOT NULL DEFAULT 0,
        [fc_depfull] bit NOT NULL DEFAULT 0,
        [fc_explife] decimal(18,2) NOT NULL DEFAULT 0,
        [fc_deprate] decimal(18,2) NOT NULL DEFAULT 0,
        [fc_nlca] nvarchar(max) NULL DEFAULT '',
        [fc_nldt] nvarchar(max) NULL DEFAULT '',
        [fc_nlda] nvarchar(max) NULL DEFAULT '',
        [fc_nldp] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fcatg] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fcatg'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fcatg', @version, GETDATE())
END
SELECT 'Created table fcatg'
