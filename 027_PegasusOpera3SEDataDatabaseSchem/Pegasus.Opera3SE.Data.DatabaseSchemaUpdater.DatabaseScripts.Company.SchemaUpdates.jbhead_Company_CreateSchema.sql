-- Creation of table [jbhead] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Etn5Q0P3OOqnCYTqsSI1qtuOlJU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jbhead]') IS NULL
    CREATE TABLE [jbhead] (
        [jg_batch] varchar(max) NULL DEFAULT '',
        [jg_desc] varchar(max) NULL DEFAULT '',
        [jg_status] numeric(20,6) NOT NULL DEFAULT 0,
        [jg_btype] numeric(20,6) NOT NULL DEFAULT 0,
        [jg_hrsmin] numeric(20,6) NOT NULL DEFAULT 0,
        [jg_total] numeric(20,6) NOT NULL DEFAULT 0,
        [sq_memo] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_jbhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jbhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jbhead', @version, GETDATE())
END
SELECT 'Created table jbhead'
