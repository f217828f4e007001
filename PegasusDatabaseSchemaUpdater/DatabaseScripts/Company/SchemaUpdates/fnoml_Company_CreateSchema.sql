-- Creation of table [fnoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'qX5PYTObzqrbgx98FpXBvZRadWs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[fnoml]') IS NULL
    CREATE TABLE [fnoml] (
        [id] int NOT NULL,
        [fx_nacnt] nvarchar(max) NULL DEFAULT '',
        [fx_ncntr] nvarchar(max) NULL DEFAULT '',
        [fx_date] datetime NULL,
        [fx_value] decimal(18,2) NOT NULL DEFAULT 0,
        [fx_tref] nvarchar(max) NULL DEFAULT '',
        [fx_comment] nvarchar(max) NULL DEFAULT '',
        [fx_done] nvarchar(max) NULL DEFAULT '',
        [fx_bsacc] bit NOT NULL DEFAULT 0,
        [fx_nlpdate] datetime NULL,
        [fx_project] nvarchar(max) NULL DEFAULT '',
        [fx_job] nvarchar(max) NULL DEFAULT '',
        [fx_unique] nvarchar(max) NULL DEFAULT '',
        [fx_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_fnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'fnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('fnoml', @version, GETDATE())
END
SELECT 'Created table fnoml'
