-- Creation of table [pterms] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'm0FQrOidnQTxgCw31T7R7RkMnDo' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[pterms]') IS NULL
    CREATE TABLE [pterms] (
        [id] int NOT NULL,
        [pr_code] nvarchar(max) NULL DEFAULT '',
        [pr_account] nvarchar(max) NULL DEFAULT '',
        [pr_name] nvarchar(max) NULL DEFAULT '',
        [pr_odisc] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_set1day] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_set1pct] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_set2day] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_set2pct] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_termtyp] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_termday] decimal(18,2) NOT NULL DEFAULT 0,
        [pr_sdscdel] bit NOT NULL DEFAULT 0,
        [pr_vatincl] bit NOT NULL DEFAULT 0,
        [pr_lastupd] datetime NULL,
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_pterms_pname_termssupplieraccount_pn_account] nvarchar(max) NULL DEFAULT '',
        CONSTRAINT [PK_pterms] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'pterms'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('pterms', @version, GETDATE())
END
SELECT 'Created table pterms'
