-- Creation of table [sdealloch] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'lEX2rwwuhCm0d4DMIM0VOVY7pRY' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sdealloch]') IS NULL
    CREATE TABLE [sdealloch] (
        [id] int NOT NULL,
        [sf_account] nvarchar(max) NULL DEFAULT '',
        [sf_payflag] decimal(18,2) NOT NULL DEFAULT 0,
        [sf_snbal1] decimal(18,2) NOT NULL DEFAULT 0,
        [sf_snbal2] decimal(18,2) NOT NULL DEFAULT 0,
        [sf_aldate] datetime NULL,
        [sf_remove] bit NOT NULL DEFAULT 0,
        [sf_comment] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sdealloch_sname_salesaccountssl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_sdealloch] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sdealloch'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sdealloch', @version, GETDATE())
END
SELECT 'Created table sdealloch'
