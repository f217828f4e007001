-- Creation of table [htrtrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'gDNXNK5GWvpln+A1o7GA2soIFSA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[htrtrn]') IS NULL
    CREATE TABLE [htrtrn] (
        [id] int NOT NULL,
        [hn_ref] nvarchar(max) NULL DEFAULT '',
        [hn_group] nvarchar(max) NULL DEFAULT '',
        [hn_code] nvarchar(max) NULL DEFAULT '',
        [hn_fdate] datetime NULL,
        [hn_tdate] datetime NULL,
        [hn_days] decimal(18,2) NOT NULL DEFAULT 0,
        [hn_suppl] nvarchar(max) NULL DEFAULT '',
        [hn_venue] nvarchar(max) NULL DEFAULT '',
        [hn_ecosts] decimal(18,2) NOT NULL DEFAULT 0,
        [hn_ccosts] decimal(18,2) NOT NULL DEFAULT 0,
        [hn_memo] nvarchar(max) NULL DEFAULT '',
        [hn_result] nvarchar(max) NULL DEFAULT '',
        [hn_fhalf] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [hn_review] datetime NULL,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_htrtrn_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_htrtrn_wparm_payrolloption_id] int NULL DEFAULT 0,
        [_fk_company_htrtrn_htrain_training_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_htrtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'htrtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('htrtrn', @version, GETDATE())
END
SELECT 'Created table htrtrn'
