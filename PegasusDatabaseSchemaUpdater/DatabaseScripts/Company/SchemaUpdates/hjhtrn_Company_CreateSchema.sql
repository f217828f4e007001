-- Creation of table [hjhtrn] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '9Trcwx2dUAp5HzCEz0Thpl9Ua9o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hjhtrn]') IS NULL
    CREATE TABLE [hjhtrn] (
        [id] int NOT NULL,
        [hj_ref] nvarchar(max) NULL DEFAULT '',
        [hj_group] nvarchar(max) NULL DEFAULT '',
        [hj_fdate] datetime NULL,
        [hj_tdate] datetime NULL,
        [hj_dept] nvarchar(max) NULL DEFAULT '',
        [hj_supref] nvarchar(max) NULL DEFAULT '',
        [hj_superv] nvarchar(max) NULL DEFAULT '',
        [hj_prmtmp] bit NOT NULL DEFAULT 0,
        [hj_fulprt] bit NOT NULL DEFAULT 0,
        [hj_hours] decimal(18,2) NOT NULL DEFAULT 0,
        [hj_holent] decimal(18,2) NOT NULL DEFAULT 0,
        [hj_lstrev] datetime NULL,
        [hj_reviewr] nvarchar(max) NULL DEFAULT '',
        [hj_noticer] nvarchar(max) NULL DEFAULT '',
        [hj_noticee] nvarchar(max) NULL DEFAULT '',
        [hj_memo] nvarchar(max) NULL DEFAULT '',
        [hj_nextrev] datetime NULL,
        [hj_drate] decimal(18,2) NOT NULL DEFAULT 0,
        [hj_jcode] nvarchar(max) NULL DEFAULT '',
        [hj_contrac] nvarchar(max) NULL DEFAULT '',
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
        [_fk_company_hjhtrn_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_hjhtrn_wdept_payrolldepartment_id] int NULL DEFAULT 0,
        [_fk_company_hjhtrn_wparm_payrolloption_id] int NULL DEFAULT 0,
        [_fk_company_hjhtrn_hjobs_personneljobsfile_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hjhtrn] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hjhtrn'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hjhtrn', @version, GETDATE())
END
SELECT 'Created table hjhtrn'
