-- Creation of table [wcvrlett] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'RROHW5hYoQ/KZqJtAR7zCXrMBFE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcvrlett]') IS NULL
    CREATE TABLE [wcvrlett] (
        [wcl_ref] varchar(max) NULL DEFAULT '',
        [wcl_group] varchar(max) NULL DEFAULT '',
        [wcl_doctyp] varchar(max) NULL DEFAULT '',
        [wcl_lettyp] varchar(max) NULL DEFAULT '',
        [wcl_letter] varchar(max) NULL DEFAULT '',
        [wcl_emlcov] varchar(max) NULL DEFAULT '',
        [wcl_emlsub] varchar(max) NULL DEFAULT '',
        [wcl_lstusd] datetime NULL,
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
        CONSTRAINT [PK_wcvrlett] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcvrlett'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcvrlett', @version, GETDATE())
END
SELECT 'Created table wcvrlett'
