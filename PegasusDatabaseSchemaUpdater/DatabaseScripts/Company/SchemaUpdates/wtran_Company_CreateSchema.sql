-- Creation of table [wtran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ktlTa1CY6PFecNV4hn1S9VnU8TA' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wtran]') IS NULL
    CREATE TABLE [wtran] (
        [id] int NOT NULL,
        [wr_ref] nvarchar(max) NULL DEFAULT '',
        [wr_trncde] nvarchar(max) NULL DEFAULT '',
        [wr_permval] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_tempval] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_units] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_rate] decimal(14,4) NOT NULL DEFAULT 0,
        [wr_payval] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_baltd] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_baltdtp] decimal(18,2) NOT NULL DEFAULT 0,
        [wr_perprm] nvarchar(max) NULL DEFAULT '',
        [wr_pertmp] nvarchar(max) NULL DEFAULT '',
        [wr_group] nvarchar(max) NULL DEFAULT '',
        [wr_tcoride] bit NOT NULL DEFAULT 0,
        [wr_project] nvarchar(max) NULL DEFAULT '',
        [wr_job] nvarchar(max) NULL DEFAULT '',
        [wr_taxyear] nvarchar(max) NULL DEFAULT '',
        [wr_payprd] nvarchar(max) NULL DEFAULT '',
        [wr_payfrq] nvarchar(max) NULL DEFAULT '',
        [wr_paydte] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wtran_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_wtran_wctrl_payrollcontrol_id] int NULL DEFAULT 0,
        [_fk_company_wtran_wpayd_payrollpaymentsdeductn_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wtran', @version, GETDATE())
END
SELECT 'Created table wtran'
