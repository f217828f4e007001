-- Creation of table [wephld] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '0GcacU2X3jEP/WVpFhktnhmEXhc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wephld]') IS NULL
    CREATE TABLE [wephld] (
        [id] int NOT NULL,
        [wph_ref] nvarchar(max) NULL DEFAULT '',
        [wph_group] nvarchar(max) NULL DEFAULT '',
        [wph_code] nvarchar(max) NULL DEFAULT '',
        [wph_year] nvarchar(max) NULL DEFAULT '',
        [wph_period] nvarchar(max) NULL DEFAULT '',
        [wph_payfrq] nvarchar(max) NULL DEFAULT '',
        [wph_epstdt] datetime NULL,
        [wph_ependt] datetime NULL,
        [wph_memo] nvarchar(max) NULL DEFAULT '',
        [wph_eepen] decimal(18,2) NOT NULL DEFAULT 0,
        [wph_erpen] decimal(18,2) NOT NULL DEFAULT 0,
        [wph_penbl] decimal(18,2) NOT NULL DEFAULT 0,
        [wph_lprel] decimal(18,2) NOT NULL DEFAULT 0,
        [wph_tprel] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wph_prntid] int NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wephld_wepen_payrollemppensiondetail_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wephld] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wephld'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wephld', @version, GETDATE())
END
SELECT 'Created table wephld'
