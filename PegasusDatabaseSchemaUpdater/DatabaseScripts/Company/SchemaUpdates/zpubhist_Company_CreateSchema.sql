-- Creation of table [zpubhist] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'p6yV+NYeMH9rxVytUfqUp9OHqSE' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zpubhist]') IS NULL
    CREATE TABLE [zpubhist] (
        [id] int NOT NULL,
        [zh_appcode] nvarchar(max) NULL DEFAULT '',
        [zh_function] decimal(18,2) NOT NULL DEFAULT 0,
        [zh_pubdest] decimal(18,2) NOT NULL DEFAULT 0,
        [zh_date] datetime NULL,
        [zh_keyfield] nvarchar(max) NULL DEFAULT '',
        [zh_level] decimal(18,2) NOT NULL DEFAULT 0,
        [zh_balance] decimal(18,2) NOT NULL DEFAULT 0,
        [zh_image] nvarchar(max) NULL DEFAULT '',
        [zh_schid] decimal(18,2) NOT NULL DEFAULT 0,
        [zh_status] nvarchar(max) NULL DEFAULT '',
        [zh_message] nvarchar(max) NULL DEFAULT '',
        [zh_actdate] datetime NULL,
        [sq_cruser] nvarchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] nvarchar(max) NULL DEFAULT '',
        [zh_value1] decimal(18,2) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zpubhist_whist_payrollhistory_id] int NULL DEFAULT 0,
        [_fk_company_zpubhist_webp60_payrollp60history_id] int NULL DEFAULT 0,
        [_fk_company_zpubhist_sname_salesaccountssl_sn_account] nvarchar(max) NULL DEFAULT '',
        [_fk_company_zpubhist_wname_payrollemployee_wn_ref] nvarchar(max) NULL DEFAULT '',
        [_fk_company_zpubhist_wname_payrollemployee_id] int NULL DEFAULT 0,
        [_fk_company_zpubhist_sname_salesaccount_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_zpubhist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zpubhist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zpubhist', @version, GETDATE())
END
SELECT 'Created table zpubhist'
