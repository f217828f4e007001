-- Creation of table [hsltrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'sSwAdMhubV6fEZf/Egm3Tz5IwZg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hsltrn]') IS NULL
    CREATE TABLE [hsltrn] (
        [id] int NOT NULL,
        [hl_ref] nvarchar(max) NULL DEFAULT '',
        [hl_group] nvarchar(max) NULL DEFAULT '',
        [hl_fdate] datetime NULL,
        [hl_oldsal] decimal(18,2) NOT NULL DEFAULT 0,
        [hl_salary] decimal(18,2) NOT NULL DEFAULT 0,
        [hl_reason] nvarchar(max) NULL DEFAULT '',
        [hl_memo] nvarchar(max) NULL DEFAULT '',
        [hl_review] datetime NULL,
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
        [_fk_company_hsltrn_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_hsltrn_wparm_payrolloption_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hsltrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hsltrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hsltrn', @version, GETDATE())
END
SELECT 'Created table hsltrn'
