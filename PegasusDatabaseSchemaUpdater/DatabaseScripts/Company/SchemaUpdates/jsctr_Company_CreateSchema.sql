-- Creation of table [jsctr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'qVsApaC5/kSiIsxPoKAQuIyuGP0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[jsctr]') IS NULL
    CREATE TABLE [jsctr] (
        [id] int NOT NULL,
        [ju_subcnt] nvarchar(max) NULL DEFAULT '',
        [ju_cstdoc] nvarchar(max) NULL DEFAULT '',
        [ju_phase] nvarchar(max) NULL DEFAULT '',
        [ju_line] nvarchar(max) NULL DEFAULT '',
        [ju_trdate] datetime NULL,
        [ju_payval] decimal(18,2) NOT NULL DEFAULT 0,
        [ju_taxheld] decimal(18,2) NOT NULL DEFAULT 0,
        [ju_ptax] bit NOT NULL DEFAULT 0,
        [sq_memo] nvarchar(max) NULL DEFAULT '',
        [ju_ytax] bit NOT NULL DEFAULT 0,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_jsctr_jscon_costingsubcontractor_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_jsctr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'jsctr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('jsctr', @version, GETDATE())
END
SELECT 'Created table jsctr'
