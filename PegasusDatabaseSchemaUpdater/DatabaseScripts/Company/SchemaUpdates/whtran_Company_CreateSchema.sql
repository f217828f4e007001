-- Creation of table [whtran] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'y3y0w3BiLu7G0iYYVCQxrqYiHHo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[whtran]') IS NULL
    CREATE TABLE [whtran] (
        [id] int NOT NULL,
        [w4_ref] nvarchar(max) NULL DEFAULT '',
        [w4_trncde] nvarchar(max) NULL DEFAULT '',
        [w4_permval] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_tempval] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_units] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_rate] decimal(14,4) NOT NULL DEFAULT 0,
        [w4_payval] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_baltd] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_baltdtp] decimal(18,2) NOT NULL DEFAULT 0,
        [w4_perprm] nvarchar(max) NULL DEFAULT '',
        [w4_pertmp] nvarchar(max) NULL DEFAULT '',
        [w4_group] nvarchar(max) NULL DEFAULT '',
        [w4_project] nvarchar(max) NULL DEFAULT '',
        [w4_job] nvarchar(max) NULL DEFAULT '',
        [w4_taxyear] nvarchar(max) NULL DEFAULT '',
        [w4_payprd] nvarchar(max) NULL DEFAULT '',
        [w4_paydte] datetime NULL,
        [w4_payfrq] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_whtran_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_whtran_wpayd_paymentdeduction_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_whtran] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'whtran'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('whtran', @version, GETDATE())
END
SELECT 'Created table whtran'
