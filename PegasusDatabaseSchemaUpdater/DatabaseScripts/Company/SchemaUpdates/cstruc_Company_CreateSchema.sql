-- Creation of table [cstruc] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Yux78MKxAPW1ADWYPjz2CtterPQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[cstruc]') IS NULL
    CREATE TABLE [cstruc] (
        [id] int NOT NULL,
        [cv_assembl] nvarchar(max) NULL DEFAULT '',
        [cv_compone] nvarchar(max) NULL DEFAULT '',
        [cv_coquant] decimal(18,2) NOT NULL DEFAULT 0,
        [cv_seqno] nvarchar(max) NULL DEFAULT '',
        [cv_subseq] nvarchar(max) NULL DEFAULT '',
        [cv_coref] nvarchar(max) NULL DEFAULT '',
        [cv_subassm] bit NOT NULL DEFAULT 0,
        [cv_phassm] bit NOT NULL DEFAULT 0,
        [cv_codesc] nvarchar(max) NULL DEFAULT '',
        [cv_notes] nvarchar(max) NULL DEFAULT '',
        [cv_loc] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_cstruc_cware_stockwarehouse_id] int NULL DEFAULT 0,
        [_fk_company_cstruc_cname_assembly_id] int NULL DEFAULT 0,
        [_fk_company_cstruc_cname_component_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_cstruc] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'cstruc'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('cstruc', @version, GETDATE())
END
SELECT 'Created table cstruc'
