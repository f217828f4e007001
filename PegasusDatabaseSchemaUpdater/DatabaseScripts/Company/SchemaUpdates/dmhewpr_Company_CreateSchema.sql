-- Creation of table [dmhewpr] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'ttJ2B2UBTmMmnuTm31ns4Lz1x2U' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmhewpr]') IS NULL
    CREATE TABLE [dmhewpr] (
        [id] int NOT NULL,
        [contid] int NOT NULL DEFAULT 0,
        [hw_date] datetime NULL,
        [hw_code] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [hw_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_dmhewpr_dmcont_crmcontacts_contid] int NULL DEFAULT 0,
        [_fk_company_dmhewpr_dmcont_crmcontact_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_dmhewpr] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmhewpr'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmhewpr', @version, GETDATE())
END
SELECT 'Created table dmhewpr'
