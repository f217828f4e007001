-- Creation of table [nsubt] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Gxk68qAITORfqP7JotNz0fnVvXU' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[nsubt]') IS NULL
    CREATE TABLE [nsubt] (
        [id] int NOT NULL,
        [ns_subt] nvarchar(max) NULL DEFAULT '',
        [ns_desc] nvarchar(max) NULL DEFAULT '',
        [ns_type] nvarchar(max) NULL DEFAULT '',
        [ns_balance] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_nsubt_ntype_nominaltype_nt_type] nvarchar(max) NULL DEFAULT '',
        [_fk_company_nsubt_ntype_nominaltype_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_nsubt] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'nsubt'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('nsubt', @version, GETDATE())
END
SELECT 'Created table nsubt'
