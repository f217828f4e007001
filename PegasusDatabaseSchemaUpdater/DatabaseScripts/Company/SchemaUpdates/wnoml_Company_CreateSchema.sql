-- Creation of table [wnoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7C0UI5SRRCN9fhrnzJeOiyVQ7bo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wnoml]') IS NULL
    CREATE TABLE [wnoml] (
        [id] int NOT NULL,
        [wx_nacnt] nvarchar(max) NULL DEFAULT '',
        [wx_ncntr] nvarchar(max) NULL DEFAULT '',
        [wx_type] nvarchar(max) NULL DEFAULT '',
        [wx_date] datetime NULL,
        [wx_value] decimal(18,2) NOT NULL DEFAULT 0,
        [wx_tref] nvarchar(max) NULL DEFAULT '',
        [wx_comment] nvarchar(max) NULL DEFAULT '',
        [wx_done] nvarchar(max) NULL DEFAULT '',
        [wx_fcurr] nvarchar(max) NULL DEFAULT '',
        [wx_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [wx_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [wx_fcmult] bit NOT NULL DEFAULT 0,
        [wx_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [wx_srcco] nvarchar(max) NULL DEFAULT '',
        [wx_project] nvarchar(max) NULL DEFAULT '',
        [wx_job] nvarchar(max) NULL DEFAULT '',
        [wx_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [wx_unique] nvarchar(max) NULL DEFAULT '',
        [wx_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wnoml', @version, GETDATE())
END
SELECT 'Created table wnoml'
