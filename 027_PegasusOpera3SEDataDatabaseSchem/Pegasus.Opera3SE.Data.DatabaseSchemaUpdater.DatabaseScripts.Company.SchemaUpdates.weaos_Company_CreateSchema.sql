-- Creation of table [weaos] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 's30AUQRpG0o0jput9rtEWvgPrds' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[weaos]') IS NULL
    CREATE TABLE [weaos] (
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [id] int NOT NULL,
        [sq_amdate] datetime NULL,
        [sq_amtime] varchar(max) NULL DEFAULT '',
        [sq_amuser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [state] smallint NOT NULL DEFAULT 0,
        [wao_autocm] bit NOT NULL DEFAULT 0,
        [wao_cmpldt] datetime NULL,
        [wao_ctatyp] bit NOT NULL DEFAULT 0,
        [wao_dedadm] bit NOT NULL DEFAULT 0,
        [wao_group] varchar(max) NULL DEFAULT '',
        [wao_highrt] bit NOT NULL DEFAULT 0,
        [wao_issudt] datetime NULL,
        [wao_ladmf] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_latetp] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_lcfded] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_lcfprt] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_lcmpl] bit NOT NULL DEFAULT 0,
        [wao_ltotd] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_memo] varchar(max) NULL DEFAULT '',
        [wao_normrt] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_ordref] varchar(max) NULL DEFAULT '',
        [wao_ovrsn1] bit NOT NULL DEFAULT 0,
        [wao_ovrsn2] bit NOT NULL DEFAULT 0,
        [wao_prioty] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_proepr] bit NOT NULL DEFAULT 0,
        [wao_proter] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_psm03] bit NOT NULL DEFAULT 0,
        [wao_ref] varchar(max) NULL DEFAULT '',
        [wao_tadmf] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_tcfded] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_tcfprt] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_tcmpl] bit NOT NULL DEFAULT 0,
        [wao_tottbp] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_ttotd] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_deotyp] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_rsn1] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_rsn2] numeric(20,6) NOT NULL DEFAULT 0,
        [wao_type] numeric(20,6) NOT NULL DEFAULT 0,
        CONSTRAINT [PK_weaos] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'weaos'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('weaos', @version, GETDATE())
END
SELECT 'Created table weaos'
