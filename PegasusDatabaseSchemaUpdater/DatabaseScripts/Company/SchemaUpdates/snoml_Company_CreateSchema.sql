-- Creation of table [snoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'QQbuKD8W7UTC+ZRZFLHTsq+Hduw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[snoml]') IS NULL
    CREATE TABLE [snoml] (
        [id] int NOT NULL,
        [sx_nacnt] nvarchar(max) NULL DEFAULT '',
        [sx_ncntr] nvarchar(max) NULL DEFAULT '',
        [sx_type] nvarchar(max) NULL DEFAULT '',
        [sx_date] datetime NULL,
        [sx_value] decimal(18,2) NOT NULL DEFAULT 0,
        [sx_tref] nvarchar(max) NULL DEFAULT '',
        [sx_comment] nvarchar(max) NULL DEFAULT '',
        [sx_done] nvarchar(max) NULL DEFAULT '',
        [sx_fcurr] nvarchar(max) NULL DEFAULT '',
        [sx_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [sx_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [sx_fcmult] bit NOT NULL DEFAULT 0,
        [sx_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [sx_srcco] nvarchar(max) NULL DEFAULT '',
        [sx_cdesc] nvarchar(max) NULL DEFAULT '',
        [sx_project] nvarchar(max) NULL DEFAULT '',
        [sx_job] nvarchar(max) NULL DEFAULT '',
        [sx_unique] nvarchar(max) NULL DEFAULT '',
        [sx_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [sx_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_snoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'snoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('snoml', @version, GETDATE())
END
SELECT 'Created table snoml'
