-- Creation of table [hpanal] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '+K1R8CDVj16jofvZchXVDgeQFRc' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hpanal]') IS NULL
    CREATE TABLE [hpanal] (
        [id] int NOT NULL,
        [pa_account] nvarchar(max) NULL DEFAULT '',
        [pa_daccnt] nvarchar(max) NULL DEFAULT '',
        [pa_trdate] datetime NULL,
        [pa_trref] nvarchar(max) NULL DEFAULT '',
        [pa_trtype] nvarchar(max) NULL DEFAULT '',
        [pa_ancode] nvarchar(max) NULL DEFAULT '',
        [pa_suptype] nvarchar(max) NULL DEFAULT '',
        [pa_supanal] nvarchar(max) NULL DEFAULT '',
        [pa_trvalue] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_advance] nvarchar(max) NULL DEFAULT '',
        [pa_jcstdoc] nvarchar(max) NULL DEFAULT '',
        [pa_jphase] nvarchar(max) NULL DEFAULT '',
        [pa_jccode] nvarchar(max) NULL DEFAULT '',
        [pa_jline] nvarchar(max) NULL DEFAULT '',
        [pa_project] nvarchar(max) NULL DEFAULT '',
        [pa_job] nvarchar(max) NULL DEFAULT '',
        [pa_qty] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_box1] bit NOT NULL DEFAULT 0,
        [pa_box6] bit NOT NULL DEFAULT 0,
        [pa_adjsv] decimal(18,2) NOT NULL DEFAULT 0,
        [pa_memo] nvarchar(max) NULL DEFAULT '',
        [pa_pvaimp] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_hpanal_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        [_fk_company_hpanal_ppurch_purchasesupplycode_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_hpanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hpanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hpanal', @version, GETDATE())
END
SELECT 'Created table hpanal'
