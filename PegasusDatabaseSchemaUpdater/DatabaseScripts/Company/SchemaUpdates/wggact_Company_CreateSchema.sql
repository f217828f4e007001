-- Creation of table [wggact] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'J+CAcjjUeMek1/CpKf4oc8L9+qc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wggact]') IS NULL
    CREATE TABLE [wggact] (
        [id] int NOT NULL,
        [wgc_ref] nvarchar(max) NULL DEFAULT '',
        [wgc_group] nvarchar(max) NULL DEFAULT '',
        [wgc_srvice] nvarchar(max) NULL DEFAULT '',
        [wgc_year] nvarchar(max) NULL DEFAULT '',
        [wgc_effdt] datetime NULL,
        [wgc_action] nvarchar(max) NULL DEFAULT '',
        [wgc_state] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wggact] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wggact'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wggact', @version, GETDATE())
END
SELECT 'Created table wggact'
