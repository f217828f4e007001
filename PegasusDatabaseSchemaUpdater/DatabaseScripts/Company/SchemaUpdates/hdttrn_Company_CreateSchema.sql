-- Creation of table [hdttrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'OgMeCV9+80iW208K8p8RNgwN43I' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hdttrn]') IS NULL
    CREATE TABLE [hdttrn] (
        [id] int NOT NULL,
        [hp_ref] nvarchar(max) NULL DEFAULT '',
        [hp_group] nvarchar(max) NULL DEFAULT '',
        [hp_code] nvarchar(max) NULL DEFAULT '',
        [hp_date] datetime NULL,
        [hp_rdate] datetime NULL,
        [hp_complet] bit NOT NULL DEFAULT 0,
        [hp_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_hdttrn_hdiscp_discipline_id] int NULL DEFAULT 0,
        [_fk_company_hdttrn_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_hdttrn_wparm_payrolloption_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hdttrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hdttrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hdttrn', @version, GETDATE())
END
SELECT 'Created table hdttrn'
