-- Creation of table [dparm] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'uaQiAwP3LAolasqZhnEsHh8eanw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dparm]') IS NULL
    CREATE TABLE [dparm] (
        [id] int NOT NULL,
        [dp_dhref] nvarchar(max) NULL DEFAULT '',
        [dp_duref] nvarchar(max) NULL DEFAULT '',
        [dp_dcref] nvarchar(max) NULL DEFAULT '',
        [dp_crsprod] bit NOT NULL DEFAULT 0,
        [dp_overrpo] bit NOT NULL DEFAULT 0,
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [dp_mref] nvarchar(max) NULL DEFAULT '',
        [dp_noimage] bit NOT NULL DEFAULT 0,
        [dp_prnseq] bit NOT NULL DEFAULT 0,
        [dp_deldel] bit NOT NULL DEFAULT 0,
        [dp_months] decimal(18,2) NOT NULL DEFAULT 0,
        [dp_dorspr] bit NOT NULL DEFAULT 0,
        [dp_updcspr] bit NOT NULL DEFAULT 0,
        [dp_sprorder] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_dparm] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dparm'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dparm', @version, GETDATE())
END
SELECT 'Created table dparm'
