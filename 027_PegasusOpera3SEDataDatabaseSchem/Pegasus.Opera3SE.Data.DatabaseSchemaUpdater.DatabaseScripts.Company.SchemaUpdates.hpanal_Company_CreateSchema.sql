-- Creation of table [hpanal] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '57cWljRXtyzbpGIb94gLa1zQYEk' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[hpanal]') IS NULL
    CREATE TABLE [hpanal] (
        [pa_account] varchar(max) NULL DEFAULT '',
        [pa_daccnt] varchar(max) NULL DEFAULT '',
        [pa_trdate] datetime NULL,
        [pa_trref] varchar(max) NULL DEFAULT '',
        [pa_trtype] varchar(max) NULL DEFAULT '',
        [pa_ancode] varchar(max) NULL DEFAULT '',
        [pa_suptype] varchar(max) NULL DEFAULT '',
        [pa_supanal] varchar(max) NULL DEFAULT '',
        [pa_trvalue] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_advance] varchar(max) NULL DEFAULT '',
        [pa_jcstdoc] varchar(max) NULL DEFAULT '',
        [pa_jphase] varchar(max) NULL DEFAULT '',
        [pa_jccode] varchar(max) NULL DEFAULT '',
        [pa_jline] varchar(max) NULL DEFAULT '',
        [pa_project] varchar(max) NULL DEFAULT '',
        [pa_job] varchar(max) NULL DEFAULT '',
        [pa_qty] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_box1] bit NOT NULL DEFAULT 0,
        [pa_box6] bit NOT NULL DEFAULT 0,
        [pa_adjsv] numeric(20,6) NOT NULL DEFAULT 0,
        [pa_memo] varchar(max) NULL DEFAULT '',
        [pa_pvaimp] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_hpanal] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'hpanal'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('hpanal', @version, GETDATE())
END
SELECT 'Created table hpanal'
