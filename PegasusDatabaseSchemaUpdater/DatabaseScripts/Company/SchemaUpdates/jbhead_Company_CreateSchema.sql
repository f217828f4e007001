-- Creation of table [jbhead] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Xcs0RPAVaLLsVAX5iv+IwlH4L2A' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jbhead]') IS NULL
    CREATE TABLE [jbhead] (
        [id] int NOT NULL,
        [jg_batch] nvarchar(max) NULL DEFAULT '',
        [jg_desc] nvarchar(max) NULL DEFAULT '',
        [jg_status] decimal(18,2) NOT NULL DEFAULT 0,
        [jg_btype] decimal(18,2) NOT NULL DEFAULT 0,
        [jg_hrsmin] decimal(18,2) NOT NULL DEFAULT 0,
        [jg_total] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_jbhead] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jbhead'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jbhead', @version, GETDATE())
END
SELECT 'Created table jbhead'
