-- Creation of table [sladlett] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Hc5eE/NOCTgJaq1EVz63dsod+go' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[sladlett]') IS NULL
    CREATE TABLE [sladlett] (
        [id] int NOT NULL,
        [sb_account] nvarchar(max) NULL DEFAULT '',
        [sb_level] decimal(18,2) NOT NULL DEFAULT 0,
        [sb_type] nvarchar(max) NULL DEFAULT '',
        [sb_letter] nvarchar(max) NULL DEFAULT '',
        [sb_emlcov] nvarchar(max) NULL DEFAULT '',
        [sb_lastused] datetime NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [sb_emlsub] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_sladlett_sname_salesaccountssl_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_sladlett] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'sladlett'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('sladlett', @version, GETDATE())
END
SELECT 'Created table sladlett'
