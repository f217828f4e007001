-- Creation of table [zwxtskmp] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '6XshlXrfU3xrPS6whHmvvRkQbL0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zwxtskmp]') IS NULL
    CREATE TABLE [zwxtskmp] (
        [id] int NOT NULL,
        [ztm_taskid] decimal(18,2) NOT NULL DEFAULT 0,
        [ztm_task] nvarchar(max) NULL DEFAULT '',
        [ztm_shiftid] decimal(18,2) NOT NULL DEFAULT 0,
        [ztm_shift] nvarchar(max) NULL DEFAULT '',
        [ztm_payded] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_zwxtskmp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zwxtskmp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zwxtskmp', @version, GETDATE())
END
SELECT 'Created table zwxtskmp'
