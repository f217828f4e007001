-- Creation of table [nclndd] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'd3T6u/66xJMlx9LHSGy5YjjNyac' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nclndd]') IS NULL
    CREATE TABLE [nclndd] (
        [id] int NOT NULL,
        [ncd_year] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_period] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_stdate] datetime NULL,
        [ncd_endate] datetime NULL,
        [ncd_desc] nvarchar(max) NULL DEFAULT '',
        [ncd_nlstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_slstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_plstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_ststat] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_wgstat] decimal(18,2) NOT NULL DEFAULT 0,
        [ncd_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [ncd_fastat] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_nclndd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nclndd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nclndd', @version, GETDATE())
END
SELECT 'Created table nclndd'
