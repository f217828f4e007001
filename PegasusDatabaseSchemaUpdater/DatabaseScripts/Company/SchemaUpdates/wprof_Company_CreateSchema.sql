-- Creation of table [wprof] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'uh2BGnKYbiaPzPaRZVompV+JVOE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wprof]') IS NULL
    CREATE TABLE [wprof] (
        [id] int NOT NULL,
        [wf_number] decimal(18,2) NOT NULL DEFAULT 0,
        [wf_comp] bit NOT NULL DEFAULT 0,
        [wf_sspdays] decimal(18,2) NOT NULL DEFAULT 0,
        [wf_holent] decimal(18,2) NOT NULL DEFAULT 0,
        [wf_moddate] datetime NULL,
        [wf_descrip] nvarchar(max) NULL DEFAULT '',
        [wf_paymth] nvarchar(max) NULL DEFAULT '',
        [wf_dir] bit NOT NULL DEFAULT 0,
        [wf_car] bit NOT NULL DEFAULT 0,
        [wf_payded] nvarchar(max) NULL DEFAULT '',
        [wf_trf2cb] bit NOT NULL DEFAULT 0,
        [wf_nlcd] nvarchar(max) NULL DEFAULT '',
        [wf_cbtype] nvarchar(max) NULL DEFAULT '',
        [wf_pay] nvarchar(max) NULL DEFAULT '',
        [wf_ded] nvarchar(max) NULL DEFAULT '',
        [wf_qdcode] nvarchar(max) NULL DEFAULT '',
        [wf_trdisp] bit NOT NULL DEFAULT 0,
        [wf_keepnpr] bit NOT NULL DEFAULT 0,
        [wf_keepnjb] bit NOT NULL DEFAULT 0,
        [wf_cptocr] bit NOT NULL DEFAULT 0,
        [wf_holpayd] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wprof] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wprof'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wprof', @version, GETDATE())
END
SELECT 'Created table wprof'
