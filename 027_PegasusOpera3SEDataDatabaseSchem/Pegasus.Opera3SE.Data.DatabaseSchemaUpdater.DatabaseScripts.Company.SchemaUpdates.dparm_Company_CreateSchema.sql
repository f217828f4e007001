-- Creation of table [dparm] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Ocp1JOk8YsYZXoIpoqmaMjnDi8U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dparm]') IS NULL
    CREATE TABLE [dparm] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [dp_crsprod] varchar(max) NULL DEFAULT '',
        [dp_dcref] varchar(max) NULL DEFAULT '',
        [dp_deldel] varchar(max) NULL DEFAULT '',
        [dp_dhref] varchar(max) NULL DEFAULT '',
        [dp_dorspr] varchar(max) NULL DEFAULT '',
        [dp_duref] varchar(max) NULL DEFAULT '',
        [dp_months] int NOT NULL DEFAULT 0,
        [dp_mref] varchar(max) NULL DEFAULT '',
        [dp_noimage] varchar(max) NULL DEFAULT '',
        [dp_overrpo] varchar(max) NULL DEFAULT '',
        [dp_prnseq] varchar(max) NULL DEFAULT '',
        [dp_sprorder] int NOT NULL DEFAULT 0,
        [dp_updcspr] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_memo] varchar(max) NULL DEFAULT '',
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
