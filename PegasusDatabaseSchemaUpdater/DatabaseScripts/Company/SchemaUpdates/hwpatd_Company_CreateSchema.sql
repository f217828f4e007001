-- Creation of table [hwpatd] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'JKcHl86rj27HbophN9vIXWFOLBg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hwpatd]') IS NULL
    CREATE TABLE [hwpatd] (
        [id] int NOT NULL,
        [hx_code] nvarchar(max) NULL DEFAULT '',
        [hx_dayno] decimal(18,2) NOT NULL DEFAULT 0,
        [hx_start] nvarchar(max) NULL DEFAULT '',
        [hx_end] nvarchar(max) NULL DEFAULT '',
        [hx_break] decimal(18,2) NOT NULL DEFAULT 0,
        [hx_wtime] decimal(18,2) NOT NULL DEFAULT 0,
        [hx_comm] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_hwpatd_hwkpat_pattern_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hwpatd] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hwpatd'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hwpatd', @version, GETDATE())
END
SELECT 'Created table hwpatd'
