-- Creation of table [dmcomp] (written by DatabaseScripts/generate.py from the ORM model / data dictionary).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = '1wTZm7XA5HX+RZ/MRwa1EgLuAvg' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[dmcomp]') IS NULL
    CREATE TABLE [dmcomp] (
        [_fk_company_dmcomp_sname_salesaccount_sn_account] varchar(max) NULL DEFAULT '',
        [_fk_company_dmcomp_pname_purchaseaccounts_pn_account] varchar(max) NULL DEFAULT '',
        [id] int NOT NULL,
        CONSTRAINT [PK_dmcomp] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'dmcomp'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('dmcomp', @version, GETDATE())
END
SELECT 'Created table dmcomp'
