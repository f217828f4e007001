-- Creation of table [ndetl] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Fg8tjVJkRM0sOEef2ZxX+sMymZ4' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[ndetl]') IS NULL
    CREATE TABLE [ndetl] (
        [id] int NOT NULL,
        [nd_ref] nvarchar(max) NULL DEFAULT '',
        [nd_account] nvarchar(max) NULL DEFAULT '',
        [nd_dramnt] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_cramnt] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_comm] nvarchar(max) NULL DEFAULT '',
        [nd_recno] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_vattyp] nvarchar(max) NULL DEFAULT '',
        [nd_vatcde] nvarchar(max) NULL DEFAULT '',
        [nd_vatval] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_taxdate] datetime NULL,
        [nd_fcurr] nvarchar(max) NULL DEFAULT '',
        [nd_fvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_fcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [nd_fcmult] bit NOT NULL DEFAULT 0,
        [nd_fcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_tfvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_tfcrate] decimal(17,6) NOT NULL DEFAULT 0,
        [nd_tfcdec] decimal(18,2) NOT NULL DEFAULT 0,
        [nd_tfcmult] bit NOT NULL DEFAULT 0,
        [nd_tfcurr] nvarchar(max) NULL DEFAULT '',
        [nd_project] nvarchar(max) NULL DEFAULT '',
        [nd_job] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_ndetl_nacnt_nominalaccount_na_acnt] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ndetl_nacnt_nominalaccount_na_cntr] nvarchar(max) NULL DEFAULT '',
        [_fk_company_ndetl_njob_nominaldepartment_id] int NULL DEFAULT 0,
        [_fk_company_ndetl_nhead_nominalprejrlheader_id] int NULL DEFAULT 0,
        [_fk_company_ndetl_nproj_nominalproject_id] int NULL DEFAULT 0,
        [_fk_company_ndetl_nacnt_nominalaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_ndetl] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'ndetl'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('ndetl', @version, GETDATE())
END
SELECT 'Created table ndetl'
