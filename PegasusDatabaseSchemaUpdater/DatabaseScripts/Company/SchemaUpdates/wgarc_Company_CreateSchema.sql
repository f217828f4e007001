-- Creation of table [wgarc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '8M8+BZj2U6xwLS7k/A4YXy+91Pw' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wgarc]') IS NULL
    CREATE TABLE [wgarc] (
        [id] int NOT NULL,
        [wga_group] nvarchar(max) NULL DEFAULT '',
        [wga_year] nvarchar(max) NULL DEFAULT '',
        [wga_fnlpyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wga_fnlpyd] datetime NULL,
        [wga_fnlapd] datetime NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wgarc_wgrup_payrollgroup_wg_group] nvarchar(max) NULL DEFAULT '',
        [_fk_company_wgarc_wgrup_payrollgroup_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wgarc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wgarc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wgarc', @version, GETDATE())
END
SELECT 'Created table wgarc'
