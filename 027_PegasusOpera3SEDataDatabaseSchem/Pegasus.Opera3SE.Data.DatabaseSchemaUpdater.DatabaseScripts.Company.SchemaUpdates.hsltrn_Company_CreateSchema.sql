-- Creation of table [hsltrn] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'EaNBHgki/O//hcNh5eZomh4bF3Q' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hsltrn]') IS NULL
    CREATE TABLE [hsltrn] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [hl_fdate] datetime NULL,
        [hl_group] varchar(max) NULL DEFAULT '',
        [hl_memo] varchar(max) NULL DEFAULT '',
        [hl_oldsal] numeric(20,6) NOT NULL DEFAULT 0,
        [hl_reason] varchar(max) NULL DEFAULT '',
        [hl_ref] varchar(max) NULL DEFAULT '',
        [hl_review] datetime NULL,
        [hl_salary] numeric(20,6) NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        [pwxid] varchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_hsltrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hsltrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hsltrn', @version, GETDATE())
END
SELECT 'Created table hsltrn'
