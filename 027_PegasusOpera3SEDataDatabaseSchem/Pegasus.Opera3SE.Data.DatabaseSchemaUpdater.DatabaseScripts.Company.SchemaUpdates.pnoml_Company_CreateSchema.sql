-- Creation of table [pnoml] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0nsbQbESOmUjs0WRhOc4UAqdKco' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pnoml]') IS NULL
    CREATE TABLE [pnoml] (
        [px_nacnt] varchar(max) NULL DEFAULT '',
        [px_ncntr] varchar(max) NULL DEFAULT '',
        [px_type] varchar(max) NULL DEFAULT '',
        [px_date] datetime NULL,
        [px_value] numeric(20,6) NOT NULL DEFAULT 0,
        [px_tref] varchar(max) NULL DEFAULT '',
        [px_comment] varchar(max) NULL DEFAULT '',
        [px_done] varchar(max) NULL DEFAULT '',
        [px_fcurr] varchar(max) NULL DEFAULT '',
        [px_fvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [px_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [px_fcmult] bit NOT NULL DEFAULT 0,
        [px_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [px_srcco] varchar(max) NULL DEFAULT '',
        [px_unique] varchar(max) NULL DEFAULT '',
        [px_cdesc] varchar(max) NULL DEFAULT '',
        [px_project] varchar(max) NULL DEFAULT '',
        [px_job] varchar(max) NULL DEFAULT '',
        [px_jrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [px_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_pnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pnoml', @version, GETDATE())
END
SELECT 'Created table pnoml'
