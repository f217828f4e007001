-- Creation of table [wcvrlett] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'Wwc9pxGmkihl6Uhr6KL6WTCnzpQ' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wcvrlett]') IS NULL
    CREATE TABLE [wcvrlett] (
        [id] int NOT NULL,
        [wcl_ref] nvarchar(max) NULL DEFAULT '',
        [wcl_group] nvarchar(max) NULL DEFAULT '',
        [wcl_doctyp] nvarchar(max) NULL DEFAULT '',
        [wcl_lettyp] nvarchar(max) NULL DEFAULT '',
        [wcl_letter] nvarchar(max) NULL DEFAULT '',
        [wcl_emlcov] nvarchar(max) NULL DEFAULT '',
        [wcl_emlsub] nvarchar(max) NULL DEFAULT '',
        [wcl_lstusd] datetime NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wcvrlett_wname_employee_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wcvrlett] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wcvrlett'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wcvrlett', @version, GETDATE())
END
SELECT 'Created table wcvrlett'
