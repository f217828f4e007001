-- Creation of table [frwnitb] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'S7Hgb7N8W4T5o9+RG6z6yawnx9k' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[frwnitb]') IS NULL
    CREATE TABLE [frwnitb] (
        [wt_number] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_weekly] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_monthly] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_annual] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_aer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ber] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_cer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_der] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_eer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_fer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ger] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ser] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_aee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_bee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_cee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_dee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_eee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_fee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_gee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_see] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_jer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_jee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ler] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_lee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_zer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_zee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_her] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_hee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ier] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_iee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_mer] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_mee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ver] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_vee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ner] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_nee] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_ker] numeric(20,6) NOT NULL DEFAULT 0,
        [wt_kee] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [id] int NOT NULL,
        CONSTRAINT [PK_frwnitb] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'frwnitb'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('frwnitb', @version, GETDATE())
END
SELECT 'Created table frwnitb'
