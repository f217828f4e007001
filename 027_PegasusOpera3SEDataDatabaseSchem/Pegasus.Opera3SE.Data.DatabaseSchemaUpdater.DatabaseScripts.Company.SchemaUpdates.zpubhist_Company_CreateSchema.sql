-- Creation of table [zpubhist] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'c5Fl8kB229wG3rvmVz2/Iyve/ww' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[zpubhist]') IS NULL
    CREATE TABLE [zpubhist] (
        [zh_appcode] varchar(max) NULL DEFAULT '',
        [zh_function] numeric(20,6) NOT NULL DEFAULT 0,
        [zh_pubdest] numeric(20,6) NOT NULL DEFAULT 0,
        [zh_date] datetime NULL,
        [zh_keyfield] varchar(max) NULL DEFAULT '',
        [zh_level] numeric(20,6) NOT NULL DEFAULT 0,
        [zh_balance] numeric(20,6) NOT NULL DEFAULT 0,
        [zh_image] varchar(max) NULL DEFAULT '',
        [zh_schid] numeric(20,6) NOT NULL DEFAULT 0,
        [zh_status] varchar(max) NULL DEFAULT '',
        [zh_message] varchar(max) NULL DEFAULT '',
        [zh_actdate] datetime NULL,
        [sq_cruser] varchar(max) NULL DEFAULT '',
        [sq_crdate] datetime NULL,
        [sq_crtime] varchar(max) NULL DEFAULT '',
        [zh_value1] numeric(20,6) NOT NULL DEFAULT 0,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_zpubhist_whist_payrollhistory_id] int NULL DEFAULT 0,
        [_fk_company_zpubhist_webp60_payrollp60history_id] int NULL DEFAULT 0,
        [_fk_company_zpubhist_sname_salesaccountssl_sn_account] varchar(max) NULL DEFAULT '',
        [_fk_company_zpubhist_wname_payrollemployee_wn_ref] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_zpubhist] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'zpubhist'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('zpubhist', @version, GETDATE())
END
SELECT 'Created table zpubhist'
