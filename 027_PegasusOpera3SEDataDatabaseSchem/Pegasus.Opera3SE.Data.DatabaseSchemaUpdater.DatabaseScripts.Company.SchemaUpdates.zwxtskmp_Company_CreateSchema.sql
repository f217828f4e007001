-- Creation of table [zwxtskmp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'pd+irBCvaoeswe1vuTWwPF/H02w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwxtskmp]') IS NULL
    CREATE TABLE [zwxtskmp] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [ztm_payded] varchar(max) NULL DEFAULT '',
        [ztm_shift] varchar(max) NULL DEFAULT '',
        [ztm_shiftid] int NOT NULL DEFAULT 0,
        [ztm_task] varchar(max) NULL DEFAULT '',
        [ztm_taskid] int NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwxtskmp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwxtskmp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwxtskmp', @version, GETDATE())
END
SELECT 'Created table zwxtskmp'
