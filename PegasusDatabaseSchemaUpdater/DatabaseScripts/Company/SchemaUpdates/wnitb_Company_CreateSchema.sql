-- Creation of table [wnitb] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ysloStyPdwQ/yzCSUewLcfYXbQs' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wnitb]') IS NULL
    CREATE TABLE [wnitb] (
        [id] int NOT NULL,
        [wt_number] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_weekly] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_monthly] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_annual] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_aer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ber] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_cer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_der] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_eer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_fer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ger] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ser] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_aee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_bee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_cee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_dee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_eee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_fee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_gee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_see] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_jer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_jee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ler] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_lee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_zer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_zee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_her] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_hee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ier] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_iee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_mer] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_mee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ver] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_vee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ner] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_nee] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_ker] decimal(18,2) NOT NULL DEFAULT 0,
        [wt_kee] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        CONSTRAINT [PK_wnitb] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wnitb'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wnitb', @version, GETDATE())
END
SELECT 'Created table wnitb'
