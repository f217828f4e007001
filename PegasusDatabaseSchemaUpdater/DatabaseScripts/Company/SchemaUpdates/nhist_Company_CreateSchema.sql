-- Creation of table [nhist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '7c2Knkc9gMbc6fNWDZ53cunnjX0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nhist]') IS NULL
    CREATE TABLE [nhist] (
        [id] int NOT NULL,
        [nh_rectype] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_ntype] nvarchar(max) NULL DEFAULT '',
        [nh_nsubt] nvarchar(max) NULL DEFAULT '',
        [nh_nacnt] nvarchar(max) NULL DEFAULT '',
        [nh_ncntr] nvarchar(max) NULL DEFAULT '',
        [nh_job] nvarchar(max) NULL DEFAULT '',
        [nh_project] nvarchar(max) NULL DEFAULT '',
        [nh_year] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_period] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_bal] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_budg] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_rbudg] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_ptddr] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_ptdcr] decimal(18,2) NOT NULL DEFAULT 0,
        [nh_fbal] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_nhist_nacnt_nominalaccountsnl_id] int NULL DEFAULT 0,
        [_fk_company_nhist_njob_nominaldepartment_id] int NULL DEFAULT 0,
        [_fk_company_nhist_nproj_nominalproject_id] int NULL DEFAULT 0,
        [_fk_company_nhist_nsubt_nominalsubtype_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_nhist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nhist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nhist', @version, GETDATE())
END
SELECT 'Created table nhist'
