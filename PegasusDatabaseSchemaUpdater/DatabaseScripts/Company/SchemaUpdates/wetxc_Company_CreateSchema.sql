-- Creation of table [wetxc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'yUyVMz/5hDWO0EHaUtT85TlsgD0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wetxc]') IS NULL
    CREATE TABLE [wetxc] (
        [id] int NOT NULL,
        [wb_ref] nvarchar(max) NULL DEFAULT '',
        [wb_group] nvarchar(max) NULL DEFAULT '',
        [wb_tcfrdt] datetime NULL,
        [wb_tctodt] datetime NULL,
        [wb_tcstpdt] datetime NULL,
        [wb_stoprsn] nvarchar(max) NULL DEFAULT '',
        [wb_tcrate] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_tctotam] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_ttcrem] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_ltcrem] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_ttccmpl] bit NOT NULL DEFAULT 0,
        [wb_ltccmpl] bit NOT NULL DEFAULT 0,
        [wb_ttcactv] bit NOT NULL DEFAULT 0,
        [wb_ltcactv] bit NOT NULL DEFAULT 0,
        [wb_tpaydt] datetime NULL,
        [wb_tpaypd] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_lpaydt] datetime NULL,
        [wb_lpaypd] decimal(18,2) NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wb_memo] nvarchar(max) NULL DEFAULT '',
        [wb_tpaid] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_lpaid] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_tdays] decimal(18,2) NOT NULL DEFAULT 0,
        [wb_ldays] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wetxc_wname_employee_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wetxc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wetxc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wetxc', @version, GETDATE())
END
SELECT 'Created table wetxc'
