-- Creation of table [cnoml] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'YK3LzsU+/6KsbYJ1jgX8QfWzJVM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cnoml]') IS NULL
    CREATE TABLE [cnoml] (
        [cx_nacnt] varchar(max) NULL DEFAULT '',
        [cx_ncntr] varchar(max) NULL DEFAULT '',
        [cx_type] varchar(max) NULL DEFAULT '',
        [cx_date] datetime NULL,
        [cx_value] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_tref] varchar(max) NULL DEFAULT '',
        [cx_comment] varchar(max) NULL DEFAULT '',
        [cx_done] varchar(max) NULL DEFAULT '',
        [cx_srcco] varchar(max) NULL DEFAULT '',
        [cx_cdesc] varchar(max) NULL DEFAULT '',
        [cx_unique] varchar(max) NULL DEFAULT '',
        [cx_jrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [cx_tranid] varchar(max) NULL DEFAULT '',
        [cx_project] varchar(max) NULL DEFAULT '',
        [cx_job] varchar(max) NULL DEFAULT '',
        [cx_mtype] varchar(max) NULL DEFAULT '',
        [cx_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_cnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cnoml', @version, GETDATE())
END
SELECT 'Created table cnoml'
