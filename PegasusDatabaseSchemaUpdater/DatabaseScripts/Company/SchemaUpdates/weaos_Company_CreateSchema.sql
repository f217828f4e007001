-- Creation of table [weaos] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'bXnMMd3HCKvru2jvC+upyP0v3+w' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[weaos]') IS NULL
    CREATE TABLE [weaos] (
        [id] int NOT NULL,
        [wao_ref] nvarchar(max) NULL DEFAULT '',
        [wao_group] nvarchar(max) NULL DEFAULT '',
        [wao_type] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_prioty] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_normrt] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_proter] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_proepr] bit NOT NULL DEFAULT 0,
        [wao_tottbp] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_issudt] datetime NULL,
        [wao_ordref] nvarchar(max) NULL DEFAULT '',
        [wao_dedadm] bit NOT NULL DEFAULT 0,
        [wao_tcfded] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_tcfprt] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_ttotd] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_tadmf] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_tcmpl] bit NOT NULL DEFAULT 0,
        [wao_lcfded] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_lcfprt] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_ltotd] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_ladmf] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_latetp] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_lcmpl] bit NOT NULL DEFAULT 0,
        [wao_memo] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wao_cmpldt] datetime NULL,
        [wao_autocm] bit NOT NULL DEFAULT 0,
        [wao_psm03] bit NOT NULL DEFAULT 0,
        [wao_rsn1] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_rsn2] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_ovrsn1] bit NOT NULL DEFAULT 0,
        [wao_ovrsn2] bit NOT NULL DEFAULT 0,
        [wao_deotyp] decimal(18,2) NOT NULL DEFAULT 0,
        [wao_highrt] bit NOT NULL DEFAULT 0,
        [wao_ctatyp] bit NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_weaos_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_weaos_wparm_payrolloption_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_weaos] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'weaos'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('weaos', @version, GETDATE())
END
SELECT 'Created table weaos'
