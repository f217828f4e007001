-- Creation of table [pdealloch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'V4MHaiMiuZg/PnRB+vN+nwAaG/o' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pdealloch]') IS NULL
    CREATE TABLE [pdealloch] (
        [id] int NOT NULL,
        [pf_account] nvarchar(max) NULL DEFAULT '',
        [pf_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [pf_pnbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [pf_pnbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [pf_aldate] datetime NULL,
        [pf_remove] bit NOT NULL DEFAULT 0,
        [pf_comment] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pdealloch_pname_purchaseaccountspl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_pdealloch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pdealloch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pdealloch', @version, GETDATE())
END
SELECT 'Created table pdealloch'
