-- Creation of table [pnoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1q22s7q8IyV1WIlf2OmPm25LNcg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pnoml]') IS NULL
    CREATE TABLE [pnoml] (
        [id] int NOT NULL,
        [px_nacnt] nvarchar(max) NULL DEFAULT '',
        [px_ncntr] nvarchar(max) NULL DEFAULT '',
        [px_type] nvarchar(max) NULL DEFAULT '',
        [px_date] datetime NULL,
        [px_value] decimal(18,2) NOT NULL DEFAULT 0,
        [px_tref] nvarchar(max) NULL DEFAULT '',
        [px_comment] nvarchar(max) NULL DEFAULT '',
        [px_done] nvarchar(max) NULL DEFAULT '',
        [px_fcurr] nvarchar(max) NULL DEFAULT '',
        [px_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [px_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [px_fcmult] bit NOT NULL DEFAULT 0,
        [px_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [px_srcco] nvarchar(max) NULL DEFAULT '',
        [px_unique] nvarchar(max) NULL DEFAULT '',
        [px_cdesc] nvarchar(max) NULL DEFAULT '',
        [px_project] nvarchar(max) NULL DEFAULT '',
        [px_job] nvarchar(max) NULL DEFAULT '',
        [px_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [px_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_pnoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pnoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pnoml', @version, GETDATE())
END
SELECT 'Created table pnoml'
