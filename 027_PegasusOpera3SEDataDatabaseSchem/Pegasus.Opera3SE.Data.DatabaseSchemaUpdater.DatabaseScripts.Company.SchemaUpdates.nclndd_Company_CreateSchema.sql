-- Creation of table [nclndd] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'OJ5oTYrjaNkL+VqeGlplzL3gVC0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nclndd]') IS NULL
    CREATE TABLE [nclndd] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [ncd_desc] varchar(max) NULL DEFAULT '',
        [ncd_endate] datetime NULL,
        [ncd_memo] varchar(max) NULL DEFAULT '',
        [ncd_period] int NOT NULL DEFAULT 0,
        [ncd_stdate] datetime NULL,
        [ncd_year] int NOT NULL DEFAULT 0,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [ncd_fastat] int NOT NULL DEFAULT 0,
        [ncd_nlstat] int NOT NULL DEFAULT 0,
        [ncd_plstat] int NOT NULL DEFAULT 0,
        [ncd_slstat] int NOT NULL DEFAULT 0,
        [ncd_ststat] int NOT NULL DEFAULT 0,
        [ncd_wgstat] int NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nclndd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nclndd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nclndd', @version, GETDATE())
END
SELECT 'Created table nclndd'
