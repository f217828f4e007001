-- Creation of table [wpnpy] (written by DatabaseScripts/generate.py from the ORM's EF6 model).
DECLARE @previewChangesOnly bit
DECLARE @partialUpdate bit
DECLARE @version varchar(40)
SET @previewChangesOnly = 0
SET @partialUpdate = 0
SET @version = 'dvGSz0/5Ox46M6mRLApNpFtM9Q0' + CASE WHEN @partialUpdate = 1 THEN '(P)' ELSE '' END
IF @previewChangesOnly = 0 AND OBJECT_ID('[wpnpy]') IS NULL
    CREATE TABLE [wpnpy] (
        [id] int NOT NULL,
        [wpn_code] nvarchar(max) NULL DEFAULT '',
        [wpn_paycde] nvarchar(max) NULL DEFAULT '',
        [wpn_comment] nvarchar(max) NULL DEFAULT '',
        [datecreated] datetime NULL,
        [datemodified] datetime NULL,
        [state] smallint NOT NULL DEFAULT 0,
        [_fk_company_wpnpy_wpnsc_payrollpaypensionscheme_wps_code] nvarchar(max) NULL DEFAULT '',
        [_fk_company_wpnpy_wpnsc_payrollpaypensionscheme_id] int NULL DEFAULT 0,
        CONSTRAINT [PK_wpnpy] PRIMARY KEY ([id])
    )
IF @previewChangesOnly = 0
BEGIN
    UPDATE [__DatabaseVersion] SET [version_id] = @version, [update_time] = GETDATE() WHERE [item] = 'wpnpy'
    IF @@ROWCOUNT = 0
        INSERT INTO [__DatabaseVersion] ([item], [version_id], [update_time]) VALUES ('wpnpy', @version, GETDATE())
END
SELECT 'Created table wpnpy'
