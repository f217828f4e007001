-- Creation of table [wesqds] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '++xk5fGwKTcfLdl5LNc8Zwb+xY8' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wesqds]') IS NULL
    CREATE TABLE [wesqds] (
        [id] int NOT NULL,
        [wq_ref] nvarchar(max) NULL DEFAULT '',
        [wq_group] nvarchar(max) NULL DEFAULT '',
        [wq_code] nvarchar(max) NULL DEFAULT '',
        [wq_qdstdt] datetime NULL,
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_amdate] datetime NULL,
        [sq_amtime] nvarchar(max) NULL DEFAULT '',
        [sq_amuser] nvarchar(max) NULL DEFAULT '',
        [wq_memo] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wesqds_wname_employee_id] int NULL DEFAULT 0,
        [_fk_company_wesqds_wsqdhr_sspqualifyingdaypattern_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wesqds] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wesqds'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wesqds', @version, GETDATE())
END
SELECT 'Created table wesqds'
