-- Creation of table [habtrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '3v+jl/dOCbU34fJI9CaWMMwFKXQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[habtrn]') IS NULL
    CREATE TABLE [habtrn] (
        [id] int NOT NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [hb_ref] nvarchar(max) NULL DEFAULT '',
        [hb_group] nvarchar(max) NULL DEFAULT '',
        [hb_code] nvarchar(max) NULL DEFAULT '',
        [hb_fdate] datetime NULL,
        [hb_tdate] datetime NULL,
        [hb_days] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_notify] nvarchar(max) NULL DEFAULT '',
        [hb_method] nvarchar(max) NULL DEFAULT '',
        [hb_certif] bit NOT NULL DEFAULT 0,
        [hb_expdte] datetime NULL,
        [hb_reason] nvarchar(max) NULL DEFAULT '',
        [hb_edesc] nvarchar(max) NULL DEFAULT '',
        [hb_cost] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_fhalf] bit NOT NULL DEFAULT 0,
        [hb_units] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [hb_sspspc] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_spcdt] datetime NULL,
        [hb_spccmnt] nvarchar(max) NULL DEFAULT '',
        [hb_piwind] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_tssppd] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_lssppd] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_qdays] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_avgern] decimal(16,4) NOT NULL DEFAULT 0,
        [hb_oavgern] decimal(16,4) NOT NULL DEFAULT 0,
        [hb_rpstdt] datetime NULL,
        [hb_rpendt] datetime NULL,
        [hb_tosppd] decimal(18,2) NOT NULL DEFAULT 0,
        [hb_losppd] decimal(18,2) NOT NULL DEFAULT 0,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [_fk_company_habtrn_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_habtrn_wparm_payrolloption_id] int NULL DEFAULT 0,
        [_fk_company_habtrn_hsreas_reason_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_habtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'habtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('habtrn', @version, GETDATE())
END
SELECT 'Created table habtrn'
