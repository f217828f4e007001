-- Creation of table [hewpr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '4cBGKoMgRvRl0KIkGuJuOIjetwU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hewpr]') IS NULL
    CREATE TABLE [hewpr] (
        [id] int NOT NULL,
        [hw_ref] nvarchar(max) NULL DEFAULT '',
        [hw_date] datetime NULL,
        [hw_code] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [hw_memo] nvarchar(max) NULL DEFAULT '',
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_hewpr_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_hewpr_hwkpat_pattern_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hewpr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hewpr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hewpr', @version, GETDATE())
END
SELECT 'Created table hewpr'
