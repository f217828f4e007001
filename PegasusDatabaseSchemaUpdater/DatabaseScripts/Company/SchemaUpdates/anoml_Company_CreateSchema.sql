-- Creation of table [anoml] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'KWAoJefDHLVcf4xZ3V0bycroHWM' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[anoml]') IS NULL
    CREATE TABLE [anoml] (
        [id] int NOT NULL,
        [ax_nacnt] nvarchar(max) NULL DEFAULT '',
        [ax_ncntr] nvarchar(max) NULL DEFAULT '',
        [ax_source] nvarchar(max) NULL DEFAULT '',
        [ax_date] datetime NULL,
        [ax_value] decimal(18,2) NOT NULL DEFAULT 0,
        [ax_tref] nvarchar(max) NULL DEFAULT '',
        [ax_comment] nvarchar(max) NULL DEFAULT '',
        [ax_done] nvarchar(max) NULL DEFAULT '',
        [ax_fcurr] nvarchar(max) NULL DEFAULT '',
        [ax_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [ax_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [ax_fcmult] bit NOT NULL DEFAULT 0,
        [ax_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [ax_srcco] nvarchar(max) NULL DEFAULT '',
        [ax_unique] nvarchar(max) NULL DEFAULT '',
        [ax_project] nvarchar(max) NULL DEFAULT '',
        [ax_job] nvarchar(max) NULL DEFAULT '',
        [ax_jrnl] decimal(18,2) NOT NULL DEFAULT 0,
        [ax_nlpdate] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_anoml_nacnt_intendednominalaccount_id] int NULL DEFAULT 0,
        [_fk_company_anoml_njob_nominaldepartment_id] int NULL DEFAULT 0,
        [_fk_company_anoml_nproj_nominalproject_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_anoml] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'anoml'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('anoml', @version, GETDATE())
END
SELECT 'Created table anoml'
