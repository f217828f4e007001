-- Creation of table [cnoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'l+eISRvnVr8JzMCvLrHHlQRJbxU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cnoml]') IS NULL
    CREATE TABLE [cnoml] (
        [id] int NOT NULL,
        [cx_nacnt] nvarchar(max) NULL DEFAULT '',
        [cx_ncntr] nvarchar(max) NULL DEFAULT '',
        [cx_type] nvarchar(max) NULL DEFAULT '',
        [cx_date] datetime NULL,
        [cx_value] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_tref] nvarchar(max) NULL DEFAULT '',
        [cx_comment] nvarchar(max) NULL DEFAULT '',
        [cx_done] nvarchar(max) NULL DEFAULT '',
        [cx_srcco] nvarchar(max) NULL DEFAULT '',
        [cx_cdesc] nvarchar(max) NULL DEFAULT '',
        [cx_unique] nvarchar(max) NULL DEFAULT '',
        [cx_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [cx_tranid] nvarchar(max) NULL DEFAULT '',
        [cx_project] nvarchar(max) NULL DEFAULT '',
        [cx_job] nvarchar(max) NULL DEFAULT '',
        [cx_mtype] nvarchar(max) NULL DEFAULT '',
        [cx_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_cnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cnoml', @version, GETDATE())
END
SELECT 'Created table cnoml'
