-- Creation of table [snoml] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'skDwuBjyamQZqsmt0nYnCbcBQy0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[snoml]') IS NULL
    CREATE TABLE [snoml] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [sx_cdesc] varchar(max) NULL DEFAULT '',
        [sx_comment] varchar(max) NULL DEFAULT '',
        [sx_date] datetime NULL,
        [sx_fcdec] smallint NOT NULL DEFAULT 0,
        [sx_fcmult] varchar(max) NULL DEFAULT '',
        [sx_fcrate] smallint NOT NULL DEFAULT 0,
        [sx_fcurr] varchar(max) NULL DEFAULT '',
        [sx_fvalue] smallint NOT NULL DEFAULT 0,
        [sx_job] varchar(max) NULL DEFAULT '',
        [sx_jrnl] smallint NOT NULL DEFAULT 0,
        [sx_nacnt] varchar(max) NULL DEFAULT '',
        [sx_ncntr] varchar(max) NULL DEFAULT '',
        [sx_nlpdate] datetime NULL,
        [sx_project] varchar(max) NULL DEFAULT '',
        [sx_srcco] varchar(max) NULL DEFAULT '',
        [sx_tref] varchar(max) NULL DEFAULT '',
        [sx_unique] varchar(max) NULL DEFAULT '',
        [sx_value] smallint NOT NULL DEFAULT 0,
        [sx_done] varchar(max) NULL DEFAULT '',
        [sx_type] varchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_snoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'snoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('snoml', @version, GETDATE())
END
SELECT 'Created table snoml'
