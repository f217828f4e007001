-- Creation of table [wnoml] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'C1S9Fqf5X3uwqUB9IO/jUrtEkNE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wnoml]') IS NULL
    CREATE TABLE [wnoml] (
        [wx_nacnt] varchar(max) NULL DEFAULT '',
        [wx_ncntr] varchar(max) NULL DEFAULT '',
        [wx_type] varchar(max) NULL DEFAULT '',
        [wx_date] datetime NULL,
        [wx_value] numeric(20,6) NOT NULL DEFAULT 0,
        [wx_tref] varchar(max) NULL DEFAULT '',
        [wx_comment] varchar(max) NULL DEFAULT '',
        [wx_done] varchar(max) NULL DEFAULT '',
        [wx_fcurr] varchar(max) NULL DEFAULT '',
        [wx_fvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [wx_fcrate] numeric(20,6) NOT NULL DEFAULT 0,
        [wx_fcmult] bit NOT NULL DEFAULT 0,
        [wx_fcdec] numeric(20,6) NOT NULL DEFAULT 0,
        [wx_srcco] varchar(max) NULL DEFAULT '',
        [wx_project] varchar(max) NULL DEFAULT '',
        [wx_job] varchar(max) NULL DEFAULT '',
        [wx_jrnl] numeric(20,6) NOT NULL DEFAULT 0,
        [wx_unique] varchar(max) NULL DEFAULT '',
        [wx_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_wnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wnoml', @version, GETDATE())
END
SELECT 'Created table wnoml'
