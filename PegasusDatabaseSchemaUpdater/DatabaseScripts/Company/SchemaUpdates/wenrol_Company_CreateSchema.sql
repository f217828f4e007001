-- Creation of table [wenrol] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Z/rX1kyBduwU5qEhNcjCs2wxT9k' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wenrol]') IS NULL
    CREATE TABLE [wenrol] (
        [id] int NOT NULL,
        [wae_ref] nvarchar(max) NULL DEFAULT '',
        [wae_group] nvarchar(max) NULL DEFAULT '',
        [wae_lcat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_ccat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_ovrcat] bit NOT NULL DEFAULT 0,
        [wae_lstat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_cstat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_pptyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_ppedt] datetime NULL,
        [wae_jndt] datetime NULL,
        [wae_cesdt] datetime NULL,
        [wae_prpsdt] datetime NULL,
        [wae_prpedt] datetime NULL,
        [wae_lejfdt] datetime NULL,
        [wae_cejfdt] datetime NULL,
        [wae_lejrdt] datetime NULL,
        [wae_cejrdt] datetime NULL,
        [wae_lnefdt] datetime NULL,
        [wae_cnefdt] datetime NULL,
        [wae_lewfdt] datetime NULL,
        [wae_cewfdt] datetime NULL,
        [wae_opidt] datetime NULL,
        [wae_oedt] datetime NULL,
        [wae_aedt] datetime NULL,
        [wae_ccdt] datetime NULL,
        [wae_aeidt] datetime NULL,
        [wae_coidt] datetime NULL,
        [wae_oidt] datetime NULL,
        [wae_jnidt] datetime NULL,
        [wae_qsidt] datetime NULL,
        [wae_ambdt] datetime NULL,
        [wae_pnotyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_pnodt] datetime NULL,
        [wae_oposdt] datetime NULL,
        [wae_opoedt] datetime NULL,
        [wae_opodt] datetime NULL,
        [wae_opoinv] bit NOT NULL DEFAULT 0,
        [wae_ovrarn] bit NOT NULL DEFAULT 0,
        [wae_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wae_opmthd] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_oporef] nvarchar(max) NULL DEFAULT '',
        [wae_cpstat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_ppstat] decimal(18,2) NOT NULL DEFAULT 0,
        [wae_raedt] datetime NULL,
        [wae_reidt] datetime NULL,
        [wae_cycdt] datetime NULL,
        [wae_ntcprd] bit NOT NULL DEFAULT 0,
        [wae_nwddt] datetime NULL,
        [pwxid] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wenrol_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_wenrol_wparm_payrolloption_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wenrol] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wenrol'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wenrol', @version, GETDATE())
END
SELECT 'Created table wenrol'
